/*
 * Groups the application settings and the terminal settings into one definition; each starts as a
 * new empty instance, so neither is null before loading.
 */
namespace Ralvenor.Libraries.CIITerminal.Settings
{
    public class CIITerminalSettingsDefinition : TestMateSettings.TMSettingsDefinitionBase
    {
        public Settings.SettingsDTO.ApplicationSettings AppSettings { get; private set; } =
            new SettingsDTO.ApplicationSettings();

        public Settings.SettingsDTO.CIITerminalSettings CIITerminalSettings { get; private set; } =
            new SettingsDTO.CIITerminalSettings();
    }
}
