/*
 * Looks up the updater's localized strings in the resources embedded under the name
 * "Ralvenor.Std.Libraries.Providers.Updator.Properties.Resources". One ResourceManager is created
 * on first use and shared by every property, and each lookup passes Culture.
 */
namespace Ralvenor.Std.Libraries.Providers.Updator.Properties
{
    /// <summary>
    ///   A strongly-typed resource class for the strings in Resources.resx.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralvenor.Std.Libraries.Providers.Updator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// When left null, ResourceManager falls back to the current UI culture for every lookup.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString gives null if the key exists in neither the chosen culture nor the neutral
        /// resources.
        /// </summary>
        public static string CaptionVersionCheckError => ResourceManager.GetString("CaptionVersionCheckError", Culture);

        public static string TextNewVersionAvailable => ResourceManager.GetString("TextNewVersionAvailable", Culture);
    }
}
