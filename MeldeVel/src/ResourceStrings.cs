/*
 * Fixed strings returned by parameterless methods: message fragments and a two-placeholder format
 * for unhandled exceptions, the source names AppDomain, Dispatcher and TaskScheduler, and XAML
 * paths, two of them pack component paths inside the assembly.
 */
namespace MeldeVel
{
    /// <summary>
    /// Start URI, component URIs and the texts of the unhandled-exception handling of App and MainWindow.
    /// </summary>
    internal static class ResourceStrings
    {
        /// <summary>
        /// The trailing space here and the leading space in GetString21 let a name sit between
        /// them, giving "An unhandled X exception occurred."
        /// </summary>
        internal static string GetString20() => "An unhandled ";
        internal static string GetString21() => " exception occurred.";
        internal static string GetString22() => "Unhandled exception in {0} {1}";
        internal static string GetString23() => "The exception dialog could not be shown.";
        internal static string GetString24() => "MainWindow.xaml";
        internal static string GetString25() => "/MeldeVel;component/src/App.xaml";
        internal static string GetString26() => "AppDomain";
        internal static string GetString27() => "Dispatcher";
        internal static string GetString28() => "TaskScheduler";
        internal static string GetString29() => "/MeldeVel;component/src/MainWindow.xaml";
    }
}
