using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using CfgWizard = Ralvenor.CIITerminal.ViewModel.Dialogs.CfgWizard;
using Ralvenor.CIITerminal.Services;

namespace Ralvenor.CIITerminal.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {

        #region BINDINGS

        /// <summary>
        /// Gets the NavigationViewModel property binding.
        /// </summary>
        public NavigationViewModel NavigationViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<NavigationViewModel>();
            }
        }

        /// <summary>
        /// Gets the MainViewModel property binding.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<MainViewModel>();
            }
        }

        /// <summary>
        /// Gets the HomeMainViewModel property binding.
        /// </summary>
        public HomeMainViewModel HomeMainViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<HomeMainViewModel>();
            }
        }


        /// <summary>
        /// Gets the HomeConnectionViewModel property binding.
        /// </summary>
        public HomeConnectionViewModel HomeConnectionViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<HomeConnectionViewModel>();
            }
        }


        /// <summary>
        /// Gets the HomeDataloggerViewModel property binding.
        /// </summary>
        public HomeDataloggerViewModel HomeDataloggerViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<HomeDataloggerViewModel>();
            }
        }


        /// <summary>
        /// Gets the SettingsMainViewModel property binding.
        /// </summary>
        public SettingsMainViewModel SettingsMainViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<SettingsMainViewModel>();
            }
        }

        /// <summary>
        /// Gets the SettingsGuiViewModel property binding.
        /// </summary>
        public SettingsGuiViewModel SettingsGuiViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<SettingsGuiViewModel>();
            }
        }


        /// <summary>
        /// Gets the LoggerViewModel property binding.
        /// </summary>
        public LoggerViewModel LoggerViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<LoggerViewModel>();
            }
        }


        /// <summary>
        /// Gets the AboutViewModel property binding.
        /// </summary>
        public AboutViewModel AboutViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<AboutViewModel>();
            }
        }


        /// <summary>
        /// Gets the LoggerDetailMainViewModel property binding.
        /// </summary>
        public LoggerDetailMainViewModel LoggerDetailMainViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<LoggerDetailMainViewModel>();
            }
        }

        /// <summary>
        /// Gets the SubMenuEntryViewModel property binding.
        /// </summary>
        /// <remarks>
        /// This is only a property to use in the XAML binding.
        /// Implement the sub menu entry view model as a singleton,
        /// to use it, use the factory method GetInstance as in main
        /// view model for the top level menu entries.
        /// </remarks>
        public SubMenuEntryViewModel SubMenuHomeConnectionViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<SubMenuEntryViewModel>(System.Guid.NewGuid().ToString());
            }
        }


        /// <summary>
        /// Gets the SubMenuEntryViewModel property binding.
        /// </summary>
        /// <remarks>
        /// This is only a property to use in the XAML binding.
        /// Implement the sub menu entry view model as a singleton,
        /// to use it, use the factory method GetInstance as in main
        /// view model for the top level menu entries.
        /// </remarks>
        public SubMenuEntryViewModel SubMenuHomeDataloggerViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<SubMenuEntryViewModel>(System.Guid.NewGuid().ToString());
            }
        }


        /// <summary>
        /// Gets the SubMenuEntryViewModel property binding.
        /// </summary>
        /// <remarks>
        /// This is only a property to use in the XAML binding.
        /// Implement the sub menu entry view model as a singleton,
        /// to use it, use the factory method GetInstance as in main
        /// view model for the top level menu entries.
        /// </remarks>
        public SubMenuEntryViewModel SubMenuGuiSettingsViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<SubMenuEntryViewModel>(System.Guid.NewGuid().ToString());
            }
        }


        /// <summary>
        /// Gets the SubMenuEntryViewModel property binding.
        /// </summary>
        /// <remarks>
        /// This is only a property to use in the XAML binding.
        /// Implement the sub menu entry view model as a singleton,
        /// to use it, use the factory method GetInstance as in main
        /// view model for the top level menu entries.
        /// </remarks>
        public SubMenuEntryViewModel SubMenuConnectionSettingsViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<SubMenuEntryViewModel>(System.Guid.NewGuid().ToString());
            }
        }


        /// <summary>
        /// Gets the ConfigWizardDialogViewModel property binding.
        /// </summary>
        public ConfigWizardDialogViewModel ConfigWizardDialogViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<ConfigWizardDialogViewModel>();
            }
        }


        /// <summary>
        /// Gets the SerialConfigDialogViewModel property binding.
        /// </summary>
        public SerialConfigDialogViewModel SerialConfigDialogViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<SerialConfigDialogViewModel>();
            }
        }


        /// <summary>
        /// Gets the KeysConfigDialogViewModel property binding.
        /// </summary>
        public KeysConfigDialogViewModel KeysConfigDialogViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<KeysConfigDialogViewModel>();
            }
        }


        /// <summary>
        /// Gets the NestedDlmsMessageDialogViewModel property binding.
        /// </summary>
        public NestedDlmsMessageDialogViewModel NestedDlmsMessageDialogViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<NestedDlmsMessageDialogViewModel>();
            }
        }


        /// <summary>
        /// Gets the WizardStartViewModel property binding.
        /// </summary>
        public CfgWizard.WizardStartViewModel WizardStartViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<CfgWizard.WizardStartViewModel>();
            }
        }


        /// <summary>
        /// Gets the WizardSerialCfgViewModel property binding.
        /// </summary>
        public CfgWizard.WizardSerialCfgViewModel WizardSerialCfgViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<CfgWizard.WizardSerialCfgViewModel>();
            }
        }


        /// <summary>
        /// Gets the WizardEncryptionCfgViewModel property binding.
        /// </summary>
        public CfgWizard.WizardEncryptionCfgViewModel WizardEncryptionCfgViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<CfgWizard.WizardEncryptionCfgViewModel>();
            }
        }


        /// <summary>
        /// Gets the WizardFinalViewModel property binding.
        /// </summary>
        public CfgWizard.WizardFinalViewModel WizardFinalViewModel
        {
            get
            {
                return SimpleIoc.Default.GetInstance<CfgWizard.WizardFinalViewModel>();
            }
        }


        #endregion



        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // common services (singletons)
            SimpleIoc.Default.Register<IGuiDialogService, GuiDialogService>();
            SimpleIoc.Default.Register<IGuiNavigationService, GuiNavigationService>();

            //
            // data service is a selectable provider
            //
            if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
            {
                SimpleIoc.Default.Register<IGuiDataService, GuiDataServiceDesignMode>();
            }
            else
            {
                SimpleIoc.Default.Register<IGuiDataService, GuiDataService>();
            }


            // view model singletons
            SimpleIoc.Default.Register<NavigationViewModel>();
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<HomeMainViewModel>();
            SimpleIoc.Default.Register<HomeConnectionViewModel>();
            SimpleIoc.Default.Register<HomeDataloggerViewModel>();
            SimpleIoc.Default.Register<SettingsMainViewModel>();
            SimpleIoc.Default.Register<SettingsGuiViewModel>();
            SimpleIoc.Default.Register<LoggerViewModel>();
            SimpleIoc.Default.Register<AboutViewModel>();
            SimpleIoc.Default.Register<LoggerDetailMainViewModel>();
            SimpleIoc.Default.Register<SubMenuEntryViewModel>();


            // dialogs
            SimpleIoc.Default.Register<ConfigWizardDialogViewModel>();
            SimpleIoc.Default.Register<SerialConfigDialogViewModel>();
            SimpleIoc.Default.Register<KeysConfigDialogViewModel>();
            SimpleIoc.Default.Register<NestedDlmsMessageDialogViewModel>();
            SimpleIoc.Default.Register<CfgWizard.WizardStartViewModel>();
            SimpleIoc.Default.Register<CfgWizard.WizardSerialCfgViewModel>();
            SimpleIoc.Default.Register<CfgWizard.WizardEncryptionCfgViewModel>();
            SimpleIoc.Default.Register<CfgWizard.WizardFinalViewModel>();
        }


        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {           
        }
    }
}
