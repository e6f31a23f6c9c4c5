using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Setup
{
    public class Backoffice
    {
        // Runs and tests point the client at the backoffice stand-in through this variable; unset,
        // it talks to the label's own server.
        public const string BaseAddressVariable = "BACKOFFICE_BASE_ADDRESS";

        private readonly string _registeredKey;

        public Backoffice() : this(string.Empty)
        {
        }

        public Backoffice(string registeredKey)
        {
            _registeredKey = registeredKey ?? string.Empty;
        }

        internal static string BaseAddress => Environment.GetEnvironmentVariable(BaseAddressVariable) ?? "https://" + LabelSetup.UpdateServerSuffix();

        public LabelConfig RemoteConfig()
        {
            LabelConfig config;
            try
            {
                config = Post<LabelConfig>("config", _registeredKey);
            }
            catch (Exception ex)
            {
                // Without the server the program starts on the config's own defaults, with no phone number.
                Logger.WriteErrorLog(ex.Message);
                config = new LabelConfig { PhoneNum = string.Empty };
            }
            // No expiry from the server means nothing to renew.
            config.ParseExpireDays(config.WillExpireInDaysRemote);
            return config;
        }

        public Tuple<KeyStatusEnum, long> CheckKey(string key)
        {
            try
            {
                var status = Post<KeyStatus>("checkkey", key);
                return Tuple.Create(status.Status, status.Expiration);
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.Message);
                return Tuple.Create(KeyStatusEnum.NetworkError, -1L);
            }
        }

        internal static T Post<T>(string route, string key)
        {
            return JsonConvert.DeserializeObject<T>(Send(route, new NameValueCollection { { "key", key } }));
        }

        // Every request carries the computer id, the label and the version.
        internal static string Send(string route, NameValueCollection values)
        {
            values.Add("computerid", Mutual.ComputerId);
            values.Add("label", LabelSetup.LabelId.ToString());
            values.Add("version", Mutual.VersionString);
            using (var client = new WebClient())
            {
                return Encoding.UTF8.GetString(client.UploadValues(BaseAddress + route, values));
            }
        }
    }
}
