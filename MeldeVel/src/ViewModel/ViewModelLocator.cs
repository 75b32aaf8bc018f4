/*
 * Sets up dependency injection for the whole UI. Its constructor makes SimpleIoc the common
 * service locator and registers the dialog, navigation and data services plus every view model;
 * its properties let XAML bindings fetch those view models. Because ServiceLocator.Current
 * resolves through SimpleIoc.Default, a property here and a direct SimpleIoc.Default.GetInstance
 * call in a view model return the same cached instance.
 */
using MeldeVel.Services.Interfaces;
using MeldeVel.Services;
using MeldeVel.Services.DesignMode;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;

using CommonServiceLocator;

namespace MeldeVel.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class ViewModelLocator
    {
        #region Public properties

        /// <summary>
        /// SimpleIoc creates each registered view model on its first request, injecting registered
        /// services by constructor parameter type; later reads return the cached object.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<MainViewModel>();
            }
        }

        public StartViewModel StartViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<StartViewModel>();
            }
        }

        public AddressFormViewModel AddressFormViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<AddressFormViewModel>();
            }
        }

        public RegistrationCodeViewModel RegistrationCodeViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<RegistrationCodeViewModel>();
            }
        }

        public WebrequestDialogViewModel WebrequestDialogViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<WebrequestDialogViewModel>();
            }
        }

        public WebrequestRunningViewModel WebrequestRunningViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<WebrequestRunningViewModel>();
            }
        }

        public WebrequestPassedViewModel WebrequestPassedViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<WebrequestPassedViewModel>();
            }
        }

        public WebrequestFailedViewModel WebrequestFailedViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<WebrequestFailedViewModel>();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // This must run before any property is read, since ServiceLocator.Current has no
            // provider until this call.
            ServiceLocator.SetLocatorProvider(()=>SimpleIoc.Default);

            // Register services
            SimpleIoc.Default.Register<IGuiDialogService, GuiDialogService>();
            SimpleIoc.Default.Register<IGuiNavigationService, GuiNavigationService>();

            // In the XAML designer, IGuiDataService resolves to GuiDataServiceDesignMode instead
            // of GuiDataService.
            if (ViewModelBase.IsInDesignModeStatic)
            {
                SimpleIoc.Default.Register<IGuiDataService, GuiDataServiceDesignMode>();
            }
            else
            {
                // GuiDataService keeps one model, and registering it as a single service is what
                // lets every view model share that model.
                SimpleIoc.Default.Register<IGuiDataService, GuiDataService>();
            }
            

            // Register view models
            SimpleIoc.Default.Register<MainViewModel>();
            // Registering only records the types. MainViewModel can resolve StartViewModel in its
            // constructor because all registrations finish here before any view model is
            // requested.
            SimpleIoc.Default.Register<StartViewModel>();
            SimpleIoc.Default.Register<AddressFormViewModel>();
            SimpleIoc.Default.Register<RegistrationCodeViewModel>();
            SimpleIoc.Default.Register<WebrequestDialogViewModel>();
            SimpleIoc.Default.Register<WebrequestRunningViewModel>();
            SimpleIoc.Default.Register<WebrequestPassedViewModel>();
            SimpleIoc.Default.Register<WebrequestFailedViewModel>();
        }

        #endregion

        #region Methods

        public static void Cleanup()
        {
        }

        #endregion
    }
}
