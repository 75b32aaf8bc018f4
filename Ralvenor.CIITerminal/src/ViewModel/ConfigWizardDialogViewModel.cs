/*
 * Drives a four-step meter configuration wizard: start, connection, encryption key and final step.
 * One of the two Init methods must run first; each builds the Meter being edited, creates a fresh
 * ConfigWizardModel and shows the start step. The previous and next commands move _currentView one
 * step through a switch. Each Show_ method stores the step, recomputes the button state in the
 * shared WizardModel, initialises that step's view model from SimpleIoc and publishes it through
 * CurrentWizardViewModel. Every step receives the same WizardModel, and the middle steps receive
 * the Meter's Connection or Encryption.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.Windows.Input;

using Ralvenor.Libraries.CIITerminal.Settings.Model;
using Ralvenor.CIITerminal.Model.Wizard;
using Ralvenor.CIITerminal.ViewModel.Dialogs.CfgWizard;

namespace Ralvenor.CIITerminal.ViewModel
{
    public class ConfigWizardDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// _1_StartView is the enum's default value, so _currentView holds it before any step has
        /// been shown.
        /// </summary>
        private enum CurrentViewType
        {
            _1_StartView,
            _2_SerialConfigView,
            _3_KeyConfigView,
            _4_FinalView,
        };

        // ==============================================================================================================================================
        // PRIVATE DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private CurrentViewType _currentView;
        /// <summary>
        /// Set by StartDialog and passed to the start step so that step can tell a new
        /// configuration from a reconfiguration.
        /// </summary>
        private bool            _startedForReconfiguration;
        

        // ==============================================================================================================================================
        // PROPERTIES
        // ==============================================================================================================================================
        public ICommand                 PreviousWizardStepCommand   { get; private set; }
        public ICommand                 NextWizardStepCommand       { get; private set; }

        /// <summary>
        /// Raises change notification so the hosting view switches to the newly shown step.
        /// </summary>
        public ViewModelBase            CurrentWizardViewModel
        {
            get => _currentWizardViewModel;
            set
            {
                _currentWizardViewModel = value;
                RaisePropertyChanged(() => CurrentWizardViewModel);
            }
        }
        private ViewModelBase           _currentWizardViewModel;


        /// <summary>
        /// Null until one of the Init methods runs, so the step commands must not fire before then;
        /// UpdateWizardModel writes into this object.
        /// </summary>
        public ConfigWizardModel        WizardModel     { get; private set; }
        /// <summary>
        /// Replaced on each Init call; the connection and key steps work on its Connection and
        /// Encryption objects.
        /// </summary>
        public MeterModel               Meter           { get; private set; }

        // ==============================================================================================================================================
        // CONSTRUCTOR & INITIALIZATION
        // ==============================================================================================================================================
        public ConfigWizardDialogViewModel()
        {
            PreviousWizardStepCommand        = new RelayCommand(PreviousWizardStepCommandHandler);
            NextWizardStepCommand            = new RelayCommand(NextWizardStepCommandHandler);

        }
        
        public void InitDialogForNewConfiguration()
        {
            // A new MeterModel with whatever connection and encryption its constructor sets; the
            // wizard then starts with reconfiguration off.
            Meter           = new MeterModel();

            StartDialog(false);
        }
        public void InitDialogForReconfiguration(Libraries.CIITerminal.Settings.Model.MeterModel meter)
        {
            // Builds a new MeterModel whose Encryption and Connection are newly constructed from
            // the given meter's objects, so the wizard works on these new objects rather than the
            // passed-in ones. Only serial and MQTT connections are handled; any other type throws
            // before the dialog starts.
            Meter           = new Libraries.CIITerminal.Settings.Model.MeterModel();

            // copy meter connection data
            Meter.Encryption = new EncryptionModel(meter.Encryption);
            if (meter.Connection is ConnectBySerialModel)
                Meter.Connection = new ConnectBySerialModel(meter.Connection as ConnectBySerialModel);
            else if (meter.Connection is ConnectByMqttModel)
                Meter.Connection = new ConnectByMqttModel(meter.Connection as ConnectByMqttModel);
            else
                throw new Exception(string.Format("Cannot init dialog with connection type {0}", meter.Connection.GetType()));

            StartDialog(true);
        }

        // ==============================================================================================================================================
        // EVENTS AND COMMAND HANDLER
        // ==============================================================================================================================================
        private void PreviousWizardStepCommandHandler()
        {
            // Only steps two to four have a predecessor. From the start step this throws, but
            // UpdateWizardModel disables Previous there, so an enabled button never reaches that
            // case.
            switch (_currentView)
            {
                case CurrentViewType._2_SerialConfigView:
                    Show_1_StartView();
                    break;
                case CurrentViewType._3_KeyConfigView:
                    Show_2_SerialConfigView();
                    break;
                case CurrentViewType._4_FinalView:
                    Show_3_KeyConfigView();
                    break;
                default:
                    throw new NotImplementedException(String.Format("Cannot navigate to previous wizard view! Current view = {0}", _currentView));
            }
        }

        private void NextWizardStepCommandHandler()
        {
            // Mirror of the previous handler: steps one to three advance, and the final step
            // throws. UpdateWizardModel disables Next on the final step.
            switch (_currentView)
            {
                case CurrentViewType._1_StartView:
                    Show_2_SerialConfigView();
                    break;
                case CurrentViewType._2_SerialConfigView:
                    Show_3_KeyConfigView();
                    break;
                case CurrentViewType._3_KeyConfigView:
                    Show_4_FinalView();
                    break;
                default:
                    throw new NotImplementedException(String.Format("Cannot navigate to next wizard view! Current view = {0}", _currentView));
            }
        }
     

        // ==============================================================================================================================================
        private void Show_1_StartView()
        {
            // Fixed to true, so the start step is always told the MQTT interface is enabled.
            bool isMqttIntfEnabled = true;

            // The step is stored before UpdateWizardModel because the button flags are computed
            // from _currentView.
            _currentView = CurrentViewType._1_StartView;
            UpdateWizardModel();

            // The step view model comes from SimpleIoc's default container. It is re-initialised
            // with the current WizardModel, Meter and mode each time this step is shown.
            WizardStartViewModel startView   = SimpleIoc.Default.GetInstance<WizardStartViewModel>();
            startView.InitDialog(WizardModel, Meter, isMqttIntfEnabled, _startedForReconfiguration);

            CurrentWizardViewModel = startView;
        }        

        private void Show_2_SerialConfigView()
        {
            _currentView = CurrentViewType._2_SerialConfigView;
            UpdateWizardModel();

            WizardSerialCfgViewModel serialView   = SimpleIoc.Default.GetInstance<WizardSerialCfgViewModel>();
            // Receives only the connection object, which is either the serial or the MQTT model.
            serialView.InitDialog(WizardModel, Meter.Connection);            

            CurrentWizardViewModel = serialView;
        }

        private void Show_3_KeyConfigView()
        {
            _currentView = CurrentViewType._3_KeyConfigView;
            UpdateWizardModel();

            WizardEncryptionCfgViewModel keyView   = SimpleIoc.Default.GetInstance<WizardEncryptionCfgViewModel>();
            // Receives only the meter's encryption object.
            keyView.InitDialog(WizardModel, Meter.Encryption);
            
            CurrentWizardViewModel = keyView;
        }

        private void Show_4_FinalView()
        {
            _currentView = CurrentViewType._4_FinalView;
            UpdateWizardModel();

            WizardFinalViewModel     finalView   = SimpleIoc.Default.GetInstance<WizardFinalViewModel>();
            // The final step receives only the wizard model, not the meter.
            finalView.InitDialog(WizardModel);

            CurrentWizardViewModel   = finalView;
        }


        private void StartDialog(bool reconfigMode)
        {
            // A fresh WizardModel on every start, so button state from an earlier run does not
            // carry over.
            WizardModel = new ConfigWizardModel();
            _startedForReconfiguration = reconfigMode;

            Show_1_StartView();
        }

        private void UpdateWizardModel()
        {
            // Worked values: on the start step Previous is off and Next is on; on steps two and
            // three both are on; on the final step Previous is on and Next is off.
            WizardModel.IsPreviousButtonEnabled = (_currentView != CurrentViewType._1_StartView);
            WizardModel.IsNextButtonEnabled     = (_currentView != CurrentViewType._4_FinalView);
            
            // switch finish button visible
            WizardModel.ShowFinishButton        = (_currentView == CurrentViewType._4_FinalView);
            // Next and Finish are never shown together: Finish appears only on the final step and
            // Next on every other step.
            WizardModel.ShowNextButton          = !WizardModel.ShowFinishButton;
        }


    }


}
