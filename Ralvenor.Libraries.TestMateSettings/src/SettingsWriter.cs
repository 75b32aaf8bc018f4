/*
 * Reads and writes one settings object as JSON at a single static file path shared by every caller
 * in the process. Init sets that path, and Load, Save and ReadAsJsonObjectEx all use it, so Init
 * must run first. Load and Save use TypeNameHandling.Auto, so subtypes stored in base-typed
 * members round-trip with their concrete type.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralvenor.Libraries.TestMateSettings
{
    public static class SettingsWriter
    {
        /// <summary>
        /// Until Init is called this holds a fixed message rather than a path, so Load's not-found
        /// error shows that text.
        /// </summary>
        public static string FilePath { get; private set; } = "settingsfile path not defined";

        public static void Init(string file)
        {
            FilePath = file;
        }

        public static T Load<T>()
        {
            if (!File.Exists(FilePath))
            {
                throw new ApplicationException("Settings file not found: " + FilePath);
            }

            // Auto reads "$type" entries that Save wrote, so a subclass stored under a base-typed
            // property comes back as that subclass.
            var jsonSettings = new JsonSerializerSettings {TypeNameHandling = TypeNameHandling.Auto};
            using (var sr = new StreamReader(FilePath))
            {
                return JsonConvert.DeserializeObject<T>(sr.ReadToEnd(), jsonSettings);
            }
        }

        public static void Save<T>(T settings)
        {
            string dir = Path.GetDirectoryName(FilePath);
            // A bare file name gives an empty directory, meaning the current one, and
            // CreateDirectory is skipped for it.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            var jsonSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented
            };
            // The file is created or overwritten in full, not merged with existing content.
            using (var sw = new StreamWriter(FilePath))
            {
                string data = JsonConvert.SerializeObject(settings, jsonSettings);
                sw.Write(data);
            }
        }

        public static JObject ReadAsJsonObjectEx()
        {
            // This reads the raw file without type handling or deserialization to T, and any
            // exception reaches the caller.
            return JObject.Parse(File.ReadAllText(FilePath));
        }
    }
}
