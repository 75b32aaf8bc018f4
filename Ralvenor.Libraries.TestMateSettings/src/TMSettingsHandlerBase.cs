/*
 * Base for handlers that wrap the static SettingsWriter and keep the current settings in Settings.
 * Because the writer's path is static, every handler shares the path from the most recent Init
 * call. Save and Load catch exceptions and return false with the message in error.
 */
using Newtonsoft.Json.Linq;

namespace Ralvenor.Libraries.TestMateSettings
{
    public abstract class TMSettingsHandlerBase
    {
        public TMSettingsDefinitionBase Settings { get; set; }
        public abstract string SettingsFileName { get; set; }
        public abstract void Init(string path, bool isFullPath = false);

        public void Init(string file, TMSettingsDefinitionBase defaultSettings)
        {
            Settings = defaultSettings;
            // This writes into the passed object, since Settings is the same reference; a subclass
            // Foo.Bar gives "Foo.Bar".
            Settings.Type = defaultSettings.GetType().ToString();
            SettingsWriter.Init(file);
        }
        public bool Save<T>(T settings, ref string error)
        {
            try
            {
                SettingsWriter.Save(settings);
                return true;
            }
            catch (System.Exception ex)
            {
                // On success error is left as the caller passed it.
                error = ex.Message;
            }
            return false;
        }
        public bool Load<T>(ref string error)
        {
            try
            {
                var ret = SettingsWriter.Load<T>();
                // If the file holds JSON null, this returns false without setting error.
                if (ret != null)
                {
                    // If T does not derive from TMSettingsDefinitionBase, this cast throws, and
                    // the catch below turns it into false plus a message.
                    Settings = (TMSettingsDefinitionBase)(object)ret;
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                error = ex.Message;
            } 
            return false;
        }

        /// <summary>
        /// Unlike Load, this lets a missing file or invalid JSON throw to the caller.
        /// </summary>
        public JObject GetFileAsJsonObjectEx()
        {
            return SettingsWriter.ReadAsJsonObjectEx();
        }
        public string GetSettingsFilePath()
        {
            return SettingsWriter.FilePath;
        }

        public abstract bool Save(ref string error);

        public abstract bool Load(ref string error);
    }
}
