/*
 * Wires the updater together: one UpdateData instance is shared by the checker, downloader and UI,
 * so each one sees what the others write.
 */
using GalaSoft.MvvmLight.Ioc;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Controller;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight
{
    public class RalvenorAppUpdatorMvvmLight
    {
        public UpdateData Data { get; private set; }

        public UpdateChecker Checker { get; private set; }

        public UpdateDownloader Downloader { get; private set; }

        public UpdateUserInterface UI { get; private set; }

        /// <summary>
        ///Default constructor
        /// </summary>
        public RalvenorAppUpdatorMvvmLight()
        {
            // Data must exist before the other three objects, which take it in their constructors.
            Data = new UpdateData();
            Checker = new UpdateChecker(Data);
            Downloader = new UpdateDownloader(Data);
            UI = new UpdateUserInterface(Data);
        }
    }
}
