/*
 * Startup of the desktop application. OnStartup checks the licence first. When the licence is
 * invalid, it shows a message and shuts down without creating a main window. When a registration
 * is pending, it launches the registration tool and likewise shuts down without creating a main
 * window. Only when neither case applies are the configured log levels applied and the main window
 * shown. The shutdown mode starts as explicit and switches to main-window close just before the
 * main window exists.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using NLog;
using Ralvenor.AppStartArguments;
using Ralvenor.AppStartArguments.Model;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.Std.Libraries.Providers.License;

namespace Ralvenor.CIITerminal
{
    /// <summary>
    /// Start of the CII Terminal: licence check, pending registration, log levels, then the main window.
    /// </summary>
    public partial class App : Application
    {
        private const string RegistrationToolExe = "MeldeVel.exe";
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Keeps the application running without any window until Shutdown is called, so the
            // early exits below control when the process ends.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            RalvenorLicenseProvider.LicenseFilesDirectory = AppDirectory.Instance.GetApplicationDirectory("License", true);
            bool isLicenseValid;
            try
            {
                // A LicenseException counts as an invalid licence after its message is logged; any
                // other exception propagates.
                isLicenseValid = AppLicense.Instance.CheckLicense();
            }
            catch (LicenseException ex)
            {
                _logger.Warn(ex.Message);
                isLicenseValid = false;
            }

            if (!isLicenseValid)
            {
                MessageBox.Show("No valid license found in " + RalvenorLicenseProvider.LicenseFilesDirectory, "CII Terminal", MessageBoxButton.OK, MessageBoxImage.Error);
                Shutdown();
                return;
            }

            if (AppLicense.Instance.CheckIsRegistrationPending())
            {
                var license = AppLicense.Instance.License.LicenseValue;
                // The tool is looked for next to this executable and receives this process's path
                // as the application to start after registration; this instance then shuts down.
                AppLauncher.LaunchRegistrationTool(Path.Combine(AppContext.BaseDirectory, RegistrationToolExe), new RegistrationToolStartArguments
                {
                    ApplicationName = license.Product,
                    ApplicationGuid = typeof(AppLicense).GUID.ToString().ToUpper(),
                    MaxNumberOfRegistrations = license.MaxNumberOfRegistrations,
                    CompanyName = license.Company,
                    RegistrationFilesDirectory = AppLicense.GetRegistrationFilesDirectory(),
                    ApplicationToLaunchAfterRegistration = Environment.ProcessPath
                });
                _logger.Info("Registration pending: registration tool started");
                Shutdown();
                return;
            }

            var loggerSettings = AppLoader.Instance.AppSettings.Logger;
            AppLogger.SetLogLevel(LogTargetType.Application, loggerSettings.ApplicationLogLevel, false);
            AppLogger.SetLogLevel(LogTargetType.TextLogFile, loggerSettings.TextFileLogLevel, true);

            // Set before the main window is created so that closing that window ends the
            // application.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow = new MainWindow();
            MainWindow.Show();
        }
    }
}
