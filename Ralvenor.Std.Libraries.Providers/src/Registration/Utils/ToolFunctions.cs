using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Ralvenor.Std.Libraries.Providers.Registration.Model;

namespace Ralvenor.Std.Libraries.Providers.Registration.Utils
{
    /// <summary>
    /// The registration tool's actions on the registration files folder.
    /// </summary>
    public class ToolFunctions
    {
        private const string LastRequestFileName = "LastRequestParameters.json";

        private readonly string _registrationFilesDirectory;

        public ToolFunctions(string registrationFilesDirectory)
        {
            _registrationFilesDirectory = registrationFilesDirectory ?? string.Empty;
        }

        private string LastRequestFile => Path.Combine(_registrationFilesDirectory, LastRequestFileName);

        /// <summary>
        /// True when the parameters of an earlier request are stored.
        /// </summary>
        public bool ScanSystemFoldersForRegistrationData()
        {
            return GetUserRegistrationData() != null;
        }

        /// <summary>
        /// The address data of the last request, or null when none is stored or it can't be read.
        /// </summary>
        public RalvenorRegistrationData GetUserRegistrationData()
        {
            try
            {
                return File.Exists(LastRequestFile) ? JsonConvert.DeserializeObject<LastRequestParameters>(File.ReadAllText(LastRequestFile))?.RegistrationData : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Identifies this machine and user for the given application: the SHA-256 of machine name, user name
        /// and application GUID, as hex groups.
        /// </summary>
        public string GetMachineFingerprint(string applicationGuid)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes($"{Environment.MachineName}|{Environment.UserName}|{applicationGuid?.ToUpper()}"));
            return string.Join("-", Enumerable.Range(0, 4).Select(i => Convert.ToHexString(hash, i * 4, 4)));
        }

        /// <summary>
        /// The code that identifies a registration request: this machine's fingerprint for the application.
        /// </summary>
        public string GetRequestCode(string applicationGuid)
        {
            return GetMachineFingerprint(applicationGuid);
        }

        public void SaveLastRequestParameters(RalvenorRegistrationData registrationData, string applicationGuid, int maxNumberOfRegistrations)
        {
            Directory.CreateDirectory(_registrationFilesDirectory);
            var parameters = new LastRequestParameters { RegistrationData = registrationData, ApplicationGuid = applicationGuid, MaxNumberOfRegistrations = maxNumberOfRegistrations };
            File.WriteAllText(LastRequestFile, JsonConvert.SerializeObject(parameters, Formatting.Indented));
        }

        /// <summary>
        /// Checks a registration code. No code scheme exists in this project, so no code is accepted.
        /// </summary>
        public bool HandleRegistrationCode(long registrationCode, string applicationGuid, int maxNumberOfRegistrations)
        {
            return false;
        }

        private class LastRequestParameters
        {
            public RalvenorRegistrationData RegistrationData { get; set; }
            public string ApplicationGuid { get; set; }
            public int MaxNumberOfRegistrations { get; set; }
        }
    }
}
