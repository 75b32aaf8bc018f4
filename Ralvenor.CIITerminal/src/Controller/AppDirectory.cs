using System;
using System.IO;

using NLog;
using Ralvenor.Libraries.CIITerminal.Settings;

#nullable enable

namespace Ralvenor.CIITerminal.Controller
{
    /// <summary>
    /// Liefert Directories für die Applikation
    /// (Die Klasse ist ein Singleton)
    /// </summary>
    public class AppDirectory
    {
        /// <summary>
        /// Subverzeichnis für die CSV Profil Daten
        /// </summary>
        public const string CONST_DIRECTORY_CSVDATA = "CsvData";
        /// <summary>
        /// Subverzeichnis für die Profile
        /// </summary>
        public const string CONST_DIRECTORY_DATAPROFILES = "DataProfiles";



        /// <summary>
        /// Sigelton-Instanz von dieser Klasse
        /// </summary>
        private static AppDirectory? _instance = null;

        /// <summary>
        /// Liefert die Instanz von dieser Klasse
        /// </summary>
        public static AppDirectory Instance
        {
            get
            {
                lock (_lockobj)
                {
                    if (_instance == null)
                    {
                        _instance = new AppDirectory();
                    }
                    return _instance;
                }
            }
        }

        private static readonly object _lockobj = new object();

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Konstructor ist privat weil diese Klasse als Singleton implementiert ist
        /// </summary>
        private AppDirectory()
        {
        }


        /// <summary>
        /// Liefert das Application Directory
        /// und falls vorhanden ein Unterverzeichnis
        /// </summary>
        /// <returns></returns>
        public string GetApplicationDirectory(string? subfolder = null, bool createIfNotExisting = false)
        {
            // Das Application Directory liegt im MyDocuments Folder
            // des Anwenders
            string mydocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            mydocs = Path.Combine(mydocs, "RALVENOR Engineering AG\\CII-Terminal\\");

            string path = string.IsNullOrEmpty(subfolder) ? mydocs : Path.Combine(mydocs, subfolder);
            if (createIfNotExisting && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
