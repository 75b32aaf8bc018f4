/*
 * Starts the WPF application from Main, which loads the application's resources and startup window
 * and then runs it. On startup, errors from three global sources (the AppDomain, the UI dispatcher
 * and the task scheduler) are routed to one handler. That handler shows an error dialog through a
 * service resolved from SimpleIoc and logs the error with the assembly's name and version. If
 * registering the handlers throws, the error is logged and shown in a message box, and the
 * application shuts down. MainWindow loads its own content once and can switch the thread's UI
 * culture, formatting culture and resource culture together.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.Windows.Interop;
using System.Security.AccessControl;
using MeldeVel.Properties;
using System.Globalization;



// Application's namespace is MeldeVel.
namespace MeldeVel
{
    /// <summary>
    /// MeldeVel Application class.
    /// </summary>
    public class App : System.Windows.Application
    {
        /// <summary>
        /// Shared logger for startup failures and for every exception passed to HandleException.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Guards InitializeComponent so the Startup handler is attached and the resources are
        /// loaded only once per instance.
        /// </summary>
        private bool _contentLoaded;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;

                this.Startup += new System.Windows.StartupEventHandler(this.OnStartup);

                this.StartupUri = new System.Uri(ResourceStrings.GetString24(), System.UriKind.Relative);

                System.Uri resourceLocater = new System.Uri(ResourceStrings.GetString25(), System.UriKind.Relative);

                System.Windows.Application.LoadComponent(this, resourceLocater);

            }
        }

        /// <summary>
        /// Runs when Run starts the app; it needs InitializeComponent to have attached it first.
        /// </summary>
        private void OnStartup(object sender, System.Windows.StartupEventArgs e)
        {
            try
            {
                // Any exception while attaching the handlers is logged and shown, and then the
                // application shuts down.
                this.RegisterExceptionHandlers();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);

                MessageBox.Show(ex.Message);

                System.Windows.Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Called when the app is launched.
        /// Adds exception handling for the application.
        /// </summary>
        private void RegisterExceptionHandlers()
        {
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(OnDispatcherUnhandledException);
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += new EventHandler<System.Threading.Tasks.UnobservedTaskExceptionEventArgs>(OnUnobservedTaskException);
        }

        /// <summary>
        /// The process still ends after this handler returns, because AppDomain unhandled
        /// exceptions cannot be cancelled.
        /// </summary>
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException((Exception)e.ExceptionObject, ResourceStrings.GetString26());
        }

        private void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e.Exception, ResourceStrings.GetString27());
            // Marking the error handled stops WPF from ending the application after a UI-thread
            // exception.
            e.Handled = true;
        }

        private void OnUnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            HandleException(e.Exception, ResourceStrings.GetString28());
            // Marking the exception observed keeps the runtime's escalation policy from treating
            // it as unhandled.
            e.SetObserved();
        }

        /// <summary>
        /// The message starts as a default built from the exception kind and is replaced by the
        /// name-and-version text once the assembly name is read. If the dialog fails, that failure
        /// is logged first. The finally block always logs the original exception, whether or not
        /// the dialog worked.
        /// </summary>
        private void HandleException(Exception e, string exceptionType)
        {
            string formattedException = ResourceStrings.GetString20() + exceptionType + ResourceStrings.GetString21();

            try
            {
                System.Reflection.AssemblyName name = System.Reflection.Assembly.GetExecutingAssembly().GetName();

                formattedException = string.Format(ResourceStrings.GetString22(), name.Name, name.Version);

                // The dialog service must already be registered in SimpleIoc; if it is not,
                // GetInstance throws and the catch below logs it.
                GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MeldeVel.Services.Interfaces.IGuiDialogService>().ShowExceptionDialog(e);
            }

            catch (Exception dialogException)
            {
                Logger.Error(dialogException, ResourceStrings.GetString23());
            }
            finally
            {
                Logger.Error(e, formattedException);
            }
        }


        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.STAThreadAttribute()]
        public static void Main()
        {
            // Run blocks on the dispatcher loop until the application shuts down.
            MeldeVel.App app = new MeldeVel.App();

            app.InitializeComponent();


            app.Run();

        }
    }

}


namespace MeldeVel
{
    public class MainWindow : Window, System.Windows.Markup.IComponentConnector

    {
        private bool _contentLoaded;

        /// <summary>
        /// MainWindows Constructor
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        #region Translation
        /// <summary>
        /// Applies one culture name to the UI culture, the formatting culture and the resource
        /// lookup culture of the current thread only. An unknown name makes the CultureInfo
        /// constructor throw.
        /// </summary>
        static private void SetCulture(string culture)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);

            Properties.Resources.Culture = new CultureInfo(culture);
        }
        #endregion Translation


        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;

            System.Uri resourceLocater = new System.Uri(ResourceStrings.GetString29(), System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);

        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateHandlerDelegate(System.Type delegateType, string handler)
        {
            // Builds a delegate to this window's instance method with the given name;
            // CreateDelegate throws if no matching method exists.
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0"), global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            // Wires no elements or events and only records that the content was loaded.
            _contentLoaded = true;
        }
    }
}
