/*
 * Shows dialogs in the MaterialDesign DialogHost registered as "RootDialog". Each public method
 * marshals onto the UI thread with Dispatcher.Invoke and calls an async void Run method. Invoke
 * returns once that method reaches its first await, so callers do not wait for the dialog to
 * close. Each Run method catches and logs its own exceptions. The wizard and nested message
 * dialogs take a view model from the container, which is initialised on the calling thread before
 * the dialog opens. The wizard reports its outcome through OnConfigWizardFinished.
 */
using System;
using System.Windows;
using MaterialDesignThemes.Wpf;
using GalaSoft.MvvmLight.Ioc;


using Ralvenor.CIITerminal.Dialog;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.ViewModel;
using Ralvenor.CIITerminal.ViewModel.Dialogs.CfgWizard;
using Ralvenor.CIITerminal.Model.Wizard;
using Ralvenor.Libraries.CIITerminal.Settings.Model;
using Ralvenor.Devices.CII.Dlms.DTO;

namespace Ralvenor.CIITerminal.Services
{
	public class GuiDialogService : IGuiDialogService
	{
		private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

		public event EventHandler<MeterModel> OnConfigWizardFinished;

		public void ShowInfoDialog(string message)
		{
			Application.Current.Dispatcher.Invoke(() => { RunShowInfoDialog(message); });
		}

		public void ShowExceptionDialog(string exceptionMessage)
		{
			Application.Current.Dispatcher.Invoke(() => { RunShowExceptionDialog(exceptionMessage); });
		}

		public void ShowExceptionDialog(Exception exceptionToShow)
		{
			Application.Current.Dispatcher.Invoke(() => { RunShowExceptionDialog(exceptionToShow); });
		}

		public void ShowCloseApplicationDialog()
		{
			Application.Current.Dispatcher.Invoke(() => { RunShowCloseApplicationDialog(); });
		}

		public void ShowDemoLicenseExpiredDialog()
		{
			Application.Current.Dispatcher.Invoke(() => { RunShowDemoLicenseExpiredDialog(); });
		}

		public void ShowConfigWizardDialog(MeterModel meter)
		{
			// The container's shared view model is prepared either to edit the given meter or,
			// when meter is null, to create a new configuration.
			ConfigWizardDialogViewModel vm = SimpleIoc.Default.GetInstance<ConfigWizardDialogViewModel>();
			if (meter != null)
			{
				vm.InitDialogForReconfiguration(meter);
			}
			else
			{
				vm.InitDialogForNewConfiguration();
			}
			Application.Current.Dispatcher.Invoke(() => { RunShowConfigWizardDialog(vm, meter); });
		}

		public void ShowNestedDlmsMessageDialog(PushMessageItemDto messageItem)
		{
			NestedDlmsMessageDialogViewModel vm = SimpleIoc.Default.GetInstance<NestedDlmsMessageDialogViewModel>();
			vm.InitDialog(messageItem);
			Application.Current.Dispatcher.Invoke(() => { RunShowNestedDlmsMessageDialog(vm); });
		}


		private async void RunShowInfoDialog(string message)
		{
			try
			{
				await DialogHost.Show(new InfoDialog(message), "RootDialog", ClosingEventHandler);
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		private async void RunShowExceptionDialog(string exmsg)
		{
			try
			{
				await DialogHost.Show(new ExceptionDialog(exmsg), "RootDialog", ClosingEventHandler);
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		private async void RunShowExceptionDialog(Exception exToShow)
		{
			try
			{
				await DialogHost.Show(new ExceptionDialog(exToShow), "RootDialog", ClosingEventHandler);
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		private async void RunShowCloseApplicationDialog()
		{
			try
			{
				object results = await DialogHost.Show(new CloseAppDialog(), "RootDialog", ClosingEventHandler);
				var result = results.ToString().ToLower();
				// The close result is compared as lower-case text, so a boolean true ("True") or
				// the string "true" both shut the application down. Any other result leaves it
				// running, and a null result makes ToString throw, which the catch logs.
				if (result.Equals("true"))
				{
					Application.Current.Shutdown();
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		private async void RunShowDemoLicenseExpiredDialog()
		{
			try
			{
				await DialogHost.Show(new DemoLicenseExpiredDialog(), "RootDialog", ClosingEventHandler);
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		/// <summary>
		/// Passed to every DialogHost.Show but does nothing, so no closing is cancelled.
		/// </summary>
		private void ClosingEventHandler(object sender, DialogClosingEventArgs eventArgs)
		{
		}

		private async void RunShowConfigWizardDialog(ConfigWizardDialogViewModel vm, MeterModel meter)
		{
			try
			{
				GC.Collect();
				bool editExistingMeter = meter != null;

				// Awaits until the wizard closes; vm.Meter then holds the values entered in it.
				object results = await DialogHost.Show(new ConfigWizardDialog(), "RootDialog", ClosingEventHandler);
				var result = results.ToString().ToLower();
				if (result.Equals("true"))
				{
					// === Aktion FERTIG ===

					if (editExistingMeter)
					{
						// The existing meter object is updated in place rather than replaced, so
						// whatever holds it, such as the settings list, sees the new values; the
						// copy is chosen by the existing meter's connection type.
						if (meter.Connection is ConnectBySerialModel)
						{
							(meter.Connection as ConnectBySerialModel).CopyData(vm.Meter.Connection as ConnectBySerialModel);
						}
						else if (meter.Connection is ConnectByMqttModel)
						{
							(meter.Connection as ConnectByMqttModel).CopyData(vm.Meter.Connection as ConnectByMqttModel);
						}
						else
						{
							// This aborts before the encryption is copied and before
							// OnConfigWizardFinished is raised; the catch below only logs it.
							throw new ApplicationException($"Cannot overtake new values from {meter.Connection.GetType()}");
						}

						meter.Encryption.CopyData(vm.Meter.Encryption);
						OnConfigWizardFinished?.Invoke(this, meter);
					}
					else
					{
						// A new meter is appended to the terminal settings' meter list before
						// subscribers are told of it.
						AppLoader.Instance.TerminalSettings.Meters.Add(vm.Meter);
						OnConfigWizardFinished?.Invoke(this, vm.Meter);
					}
				}
				else
				{
					// === Aktion ABGEBROCHEN ===

					OnConfigWizardFinished?.Invoke(this, null);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
			finally
			{
				GC.Collect();
			}
		}

		private async void RunShowNestedDlmsMessageDialog(NestedDlmsMessageDialogViewModel vm)
		{
			try
			{
				await DialogHost.Show(new NestedDlmsMessageDialog(), "RootDialog", ClosingEventHandler);
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}
	}
}
