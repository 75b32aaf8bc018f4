/*
 * Starts an external tool executable, passing one start-arguments object serialized to JSON and
 * wrapped between two copies of a cached delimiter string.
 */
using System.Diagnostics;
using System.IO;
using StringLookup;
using Ralvenor.AppStartArguments.Model;

namespace Ralvenor.AppStartArguments
{
    public class AppLauncher
    {
        public static void LaunchRegistrationTool(string pathOfRegistrationToolExe, RegistrationToolStartArguments args)
        {
            LaunchTool(pathOfRegistrationToolExe, args);
        }

        private static void LaunchTool(string pathOfToolExe, StartArgumentsBase args)
        {
            var dataJson = args.GetDataAsJson();

            // GetDataAsJson replaces the delimiter inside the JSON, leaving only the two wrapping
            // copies.
            var processStartInfo = new ProcessStartInfo
            {
                FileName = Path.GetFullPath(pathOfToolExe),
                Arguments = LazyStringTable.GetCachedString0() + dataJson + LazyStringTable.GetCachedString0(),
                WindowStyle = ProcessWindowStyle.Normal,
                WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(pathOfToolExe))
            };

            // The returned process is not kept or awaited.
            Process.Start(processStartInfo);
        }
    }
}
