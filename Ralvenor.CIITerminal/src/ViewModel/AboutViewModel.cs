using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Model;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight;
using Ralvenor.CIITerminal.Services;

namespace Ralvenor.CIITerminal.ViewModel
{
    public class AboutViewModel : ViewModelBase
    {
        // ==============================================================================================================================================
        // STATIC DATA
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // PRIVATE DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        
        // ==============================================================================================================================================
        // DATA
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // PRIVATE DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        private IGuiDialogService       _dialogService;

        // ==============================================================================================================================================
        // PROPERTIES
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // PUBLIC PROPERTIES
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        public ICommand             CheckForUpdatesCommand          { get; private set; }
        public ICommand             ShowLicenseFilesCommand         { get; private set; }
        public ICommand             ShowLogFilesCommand             { get; private set; }

        public AboutModel About
        {
            get => _about;
            set
            {
                _about = value;
                RaisePropertyChanged(() => About);
            }
        }
        /// <summary>
        /// Created at field initialisation so it exists before the constructor's InitModel writes
        /// into it. InitModel changes this instance in place rather than replacing it, so the About
        /// setter's notification does not fire for those writes.
        /// </summary>
        private AboutModel          _about                          = new AboutModel();
        
        // ==============================================================================================================================================
        // CONSTRUCTOR & INITIALIZATION
        // ==============================================================================================================================================
        public AboutViewModel(IGuiDialogService dialogService)
        {
            // Used only by the two folder command handlers, to show an exception dialog when
            // opening a folder fails.
            _dialogService              = dialogService;

            // CheckForUpdatesCommandHandler is static, so this command holds no reference to the
            // instance, and the same flow is also reachable through ShowUpdates.
            CheckForUpdatesCommand      = new RelayCommand(CheckForUpdatesCommandHandler);
            ShowLicenseFilesCommand     = new RelayCommand(ShowLicenseFilesCommandHandler);
            ShowLogFilesCommand         = new RelayCommand(ShowLogFilesCommandHandler);
            
            // Runs after the commands exist and fills About once, so license or assembly details
            // that change after construction are not shown.
            InitModel();
        }

        // ==============================================================================================================================================
        // METHODS
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // PUBLIC METHODS STATIC
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        public static void ShowUpdates()
        {
            // Static entry point, so code without an AboutViewModel can start the same interactive
            // update flow as the command, including its possible application shutdown.
            AboutViewModel.CheckForUpdatesCommandHandler();
        }

        public static bool IsUpdateAvailableEx()
        {
            // Each call builds a new updater, so no check state carries over between calls to this
            // overload.
            var checker = new RalvenorAppUpdatorMvvmLight();
            return AboutViewModel.IsUpdateAvailableEx(checker);
        }

        public static bool IsUpdateAvailableEx(RalvenorAppUpdatorMvvmLight updator)
        {
            // Product, file version and company come from the executing assembly's attributes;
            // together with the license functionality they are the four arguments the checker
            // receives.
            var assemblyName = (AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute));
            var assemblyVersion = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute));
            var assemblyCompany = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute));

            // The null-conditional stops at a null License and yields null for the whole chain,
            // which the next line turns into the literal "undef"; for example, a run without a
            // loaded license sends "undef" as functionality.
            var functionality = CIITerminal.Controller.AppLicense.Instance.License?.LicenseValue.Functionality.ToString();
            functionality = functionality == null ? "undef" : functionality;

            try
            {
                // Returns the checker's verdict; because the caller supplies the updater, the
                // caller can read that same instance's UI and Data afterwards.
                return (updator.Checker.CheckForUpdates(assemblyName.Product,  assemblyVersion.Version, functionality.ToString(), assemblyCompany.Company));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

            // ----------------------------------------------------------------------------------------------------------------------------------------------
            // PRIVATE METHODS STATIC
            // ----------------------------------------------------------------------------------------------------------------------------------------------
            // check for updates and ask user which action should be executed
        private static void CheckForUpdatesCommandHandler()
        {
            try
            {
                // One updater instance is shared by the check, both dialogs and the installer
                // launch, so the Data read below belongs to this run only.
                var updator = new RalvenorAppUpdatorMvvmLight();
                // Runs the check on that instance before any dialog is built from it.
                AboutViewModel.IsUpdateAvailableEx(updator);

                // Blocks until the confirmation window closes; only a result of true continues to
                // the download step, and any other result ends the flow without action.
                var result  = AboutViewModel.ShowUserDialog(updator.UI.GetVersionCheckUserControl(), "Update application?");

                if (result == true)
                {
                    // The download window gets a smaller minimum width (300 instead of the default
                    // 450) and receives the updater's Downloader, which the progress control works
                    // with.
                    result  = AboutViewModel.ShowUserDialog(updator.UI.GetDownloadProgressUserControl(updator.Downloader), "Download...", 300, 250);

                // check if download has been finished
                if (result == false && updator.Data.DownloadWasCancelled == false)
                {
                        // Reached only when the download window returned false and
                        // DownloadWasCancelled is false, so a user abort is told apart from a
                        // completed download. A null result matches neither comparison and does
                        // nothing.
                        _logger.Info("Run application update '" + updator.Data.CheckedVersion + "' -> '" + updator.Data.NewVersion + "'");
                        _logger.Info("Installation file: '" + updator.Data.DownloadFilePath + "'");

                      // The downloaded file is opened through the shell so the installer runs with
                      // its registered handler, and the application shuts down right after
                      // starting it.
                      Process.Start(new ProcessStartInfo(updator.Data.DownloadFilePath) { UseShellExecute = true });
                      Application.Current.Shutdown();
                }
            }
            }
            catch (Exception ex)
            {
                // Any failure in the check, the dialogs or the launch is only logged here; unlike
                // the folder commands, the user sees no dialog.
                _logger.Error(ex);
            }
        }



    // ==============================================================================================================================================
    // EVENTS AND COMMAND HANDLER
    // ==============================================================================================================================================
        // show LogFiles folder
        private void ShowLogFilesCommandHandler()
        {
            try
            {
                // A failed path lookup or shell launch throws; the exception is logged and then
                // shown in the exception dialog.
                OpenMyDocFolderInExplorer("Logfiles");
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                _dialogService.ShowExceptionDialog(ex);
            }
        }

        /// show License folder
        private void ShowLicenseFilesCommandHandler()
        {
            try
            {
                // Same flow as the log folder command, for the License subfolder.
                OpenMyDocFolderInExplorer("License");
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                _dialogService.ShowExceptionDialog(ex);
            }
        }



        // ==============================================================================================================================================
        // DATA HANDLING AND MODEL CHANGES / DATA -> UI
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // INITIALIZATION WITH MODEL DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // view -> model start of terminal
        private void InitModel()
        {
            // load general assembly infos
            var assemblyTitle        = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            var assemblyCopyright    = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            var assemblyCompany      = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute));
            var assemblyName         = (AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute));
            var assemblyDesc         = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute));
            var assemblyVersion      = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute));
            
            // registered License infos
            var licensedTo           = CIITerminal.Controller.AppLicense.Instance.License?.LicenseValue.Company;
            
            // add value to model
            About.Registered     = "Registered for " + licensedTo;
            // Registered is prefixed text. A null licensee gives "Registered for " with nothing
            // after it, because concatenating null adds an empty string.
            About.Title          = assemblyTitle.Title;
            About.Company        = assemblyCompany.Company;
            About.Product        = assemblyName.Product;
            About.Description    = assemblyDesc.Description;
            About.Version        = "Version " + assemblyVersion.Version;
            About.Copyright      = assemblyCopyright.Copyright;
        }
        
        
        // ==============================================================================================================================================
        // AUXILIARY / HELPER METHODS
        // ==============================================================================================================================================
        private static bool? ShowUserDialog(UserControl usc, string title, int minwidth = 450, int minheight = 250)
        {
            // Builds a modal window around the given control. It is centred and sized to its
            // content, but clamped between the given minimums and fixed maximums of 800 by 450.
            // For example, the download dialog can be 300 to 800 wide and 250 to 450 high.
            Window window = new Window
            {
                Title                   = title,
                Content                 = usc,
                WindowStartupLocation   = WindowStartupLocation.CenterScreen,
                SizeToContent           = SizeToContent.WidthAndHeight,
                MinWidth                = minwidth,
                MaxWidth                = 800,
                MinHeight               = minheight,
                MaxHeight               = 450
            };

            // ShowDialog blocks the caller until the window closes and returns the window's
            // DialogResult, which the callers compare with true or false.
            return window.ShowDialog();
        }


        /// <summary>
        /// show directory in explorer
        /// </summary>
        /// <param name="foldername">sub-folder of MyDocuments</param>
        private static void OpenMyDocFolderInExplorer(string foldername)
        {
            // Resolves the named subfolder through AppDirectory and adds a trailing backslash when
            // the path ends in neither separator. For example, "C:\Data\Logfiles" becomes
            // "C:\Data\Logfiles\", while "C:\Data\Logfiles/" is kept as it is.
            var path = CIITerminal.Controller.AppDirectory.Instance.GetApplicationDirectory(foldername);
            if ( !(path.EndsWith("\\") || path.EndsWith("/")) )
                path += @"\";

            _logger.Trace("Show MyDocuments directory: " + path);

            // UseShellExecute lets the shell open the folder path in Explorer, since a directory
            // cannot be started as an executable.
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

    }
}
