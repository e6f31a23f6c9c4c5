using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace Setup
{
    public static partial class Mutual
    {
        public static string RegisteredKey => Registry.GetValue(LicenseState.KeyName, "Key", null) as string;

        // Only the backoffice can tell whether the saved key is still valid.
        public static bool KeyValid(bool a, bool b, out string emailInfo)
        {
            emailInfo = string.Empty;
            if (string.IsNullOrEmpty(RegisteredKey))
            {
                return false;
            }
            try
            {
                return Backoffice.Post<JsonDecodedKeyAllowed>("keyvalid", RegisteredKey).Allowed;
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
                return false;
            }
        }

        // A key is four groups of five letters or digits joined by '-'.
        public static bool CheckKey(string key)
        {
            var parts = key.Split('-');
            return parts.Length == 4 && parts.All(part => part.Length == 5 && part.All(char.IsLetterOrDigit));
        }

        public static RegistrationStatus SaveRegistrationLocalAndRemote(string key)
        {
            var status = new RegistrationStatus { Status = RegStatusEnum.Error };
            try
            {
                status = Backoffice.Post<RegistrationStatus>("register", key);
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
            }
            // The key is kept only once the backoffice has taken the registration.
            if (status.Status == RegStatusEnum.Ok)
            {
                LicenseState.Write("Key", key, RegistryValueKind.String);
            }
            return status;
        }

        // Records this machine's network address, which the activation window shows with the key.
        public static void GetReviverConfig()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            if (nic != null)
            {
                LicenseState.Write("Mac", nic.GetPhysicalAddress().ToString(), RegistryValueKind.String);
            }
        }

        public static bool UpdateAvailable()
        {
            try
            {
                return Backoffice.Post<JsonDecodedUpdateAllowed>("update", RegisteredKey).Allowed;
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
                return false;
            }
        }

        // Downloads the setup the backoffice names and starts it with the given switch.
        public static void Update(string arg, bool silent)
        {
            try
            {
                var url = Backoffice.Post<JsonDecodedUrl>("update", RegisteredKey).Url;
                var setup = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(url).LocalPath));
                using (var client = new WebClient())
                {
                    client.DownloadFile(url, setup);
                }
                Process.Start(setup, arg);
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
            }
        }
    }
}
