/*
 * Holds per-label settings read from JSON, such as links, banners, popup data and splash timing,
 * plus local hardware details that get appended to purchase links. String helpers turn raw server
 * values into flags, dates and day counts. They use 1900-01-01 as the fallback date and 1000 as
 * the fallback day count. Reading WillExpireInDays or calling ParseExpireDays can clear
 * NeedsRenewal, and nothing here sets it back to true, so the order of calls affects its value.
 */
using System;
using Newtonsoft.Json;
using System.Drawing;
using System.Windows.Forms;

namespace Setup
{
    public class LabelConfig
    {
        [JsonProperty("locale")] public string Locale;
        [JsonProperty("buylink")] public string Buylink;
        [JsonProperty("aboutus")] public string Aboutus;
        [JsonProperty("support")] public string Support;
        [JsonProperty("linkafterinstall")] public string Linkafterinstall;
        [JsonProperty("linkafteruninstall")] public string Linkafteruninstall;
        [JsonProperty("buyrenew")] public string Buyrenew;
        [JsonProperty("splashpopuptime")] public DateTime Splashpopuptime;
        /// <summary>
        /// Private but marked with JsonProperty, so Json.NET still fills it. It is read only
        /// through ShowSplash.
        /// </summary>
        [JsonProperty("showsplash")] private bool _showsplash;
        [JsonProperty("forceupdate")] public bool ForceUpdate;
        [JsonProperty("pushupdate")] public bool PushUpdate;
        [JsonProperty("phonenum")] public string PhoneNum;
        [JsonProperty("willexpireindays")] public String WillExpireInDaysRemote;
        [JsonProperty("forcepopupimage")] public string ForcePopupImage;
        [JsonProperty("forcepopuplink")] public string ForcePopupLink;
        [JsonProperty("forcepopupguid")] public string ForcePopupGuid;
        [JsonProperty("forcepopuptime")] public DateTime? ForcePopupTime;
        [JsonProperty("bannerhometrial")] public string Bannerhometrial;
        [JsonProperty("bannerhomelinktrial")] public string Bannerhomelinktrial;
        [JsonProperty("bannerhomepremium")] public string Bannerhomepremium;
        [JsonProperty("bannerhomelinkpremium")] public string Bannerhomelinkpremium;
        [JsonProperty("bannerfix")] public string Bannerfix;
        [JsonProperty("bannerlinkfix")] public string Bannerlinkfix;
        [JsonProperty("homeimage")] public Image HomeImage;
        [JsonProperty("afterimage")] public Image AfterImage;

        /// <summary>
        /// Starts true and is only ever set to false, by WillExpireInDays and ParseExpireDays, when
        /// the server gives no usable day count.
        /// </summary>
        public bool NeedsRenewal = true;

        /// <summary>
        /// The hardware details default to empty strings, which appear as empty parameters in the
        /// fingerprint links until callers fill them.
        /// </summary>
        public string Model = string.Empty;
        public string Memory = string.Empty;
        public string Processor = string.Empty;
        public string NameOs = string.Empty;
        public string BitsCpu = string.Empty;
        public string CompName = string.Empty;
        public string Manufacturer = string.Empty;

        /// <summary>
        /// A year of 1900 or earlier covers both default(DateTime) and the 1900-01-01 fallback that
        /// SplashTimeStr writes. A missing or unparsed time therefore suppresses the splash
        /// whatever _showsplash holds.
        /// </summary>
        public bool ShowSplash
        {
            get
            {
                //no splash if no date
                if (Splashpopuptime.Year <= 1900)
                {
                    return false;
                }
                return _showsplash;
            }
        }

        /// <summary>
        /// Only "true" in any letter case, or exactly "1", enables the splash. Null or any other
        /// text disables it.
        /// </summary>
        public void ShowSplashStr(string show)
        {
            if (show != null)
            {
                if (show.ToLower() == "true" || show == "1")
                {
                    _showsplash = true;
                    return;
                }
            }
            _showsplash = false;
        }

        /// <summary>
        /// Applies the same rule as ShowSplashStr but returns the flag instead of storing it.
        /// </summary>
        public bool ToBool(string b)
        {
            if (b != null)
            {
                if (b.ToLower() == "true" || b == "1")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// DateTime.Parse uses the current culture. Null or unparsable text lands in the catch and
        /// stores the 1900-01-01 fallback.
        /// </summary>
        public void SplashTimeStr(string timeStr)
        {
            try
            {
                Splashpopuptime = DateTime.Parse(timeStr);
            }
            catch
            {
                Splashpopuptime = new DateTime(1900, 1, 1, 0, 0, 0);
            }
        }

        /// <summary>
        /// Uses the same fallback as SplashTimeStr, so this method never leaves ForcePopupTime
        /// null, even for null input.
        /// </summary>
        public void PushPopupTimeStr(string timeStr)
        {
            try
            {
                ForcePopupTime = DateTime.Parse(timeStr);
            }
            catch
            {
                ForcePopupTime = new DateTime(1900, 1, 1, 0, 0, 0);
            }
        }

        /// <summary>
        /// Null, empty or "NULL" return 1000 and clear NeedsRenewal, and numeric text such as "30"
        /// returns 30. Other text returns 1000 but leaves NeedsRenewal unchanged, unlike the
        /// WillExpireInDays getter.
        /// </summary>
        internal int ParseExpireDays(string val)
        {
            if(string.IsNullOrEmpty(val) || val == "NULL")
            {
                NeedsRenewal = false;
                return 1000;
            }
            var test = 0;
            if (int.TryParse(val, out test))
                return test;

            return 1000;
        }

        /// <summary>
        /// Will Expire In Days default value is 1000
        /// </summary>
        public int WillExpireInDays
        {
            // Treats whitespace-only text like empty, unlike ParseExpireDays. It clears
            // NeedsRenewal whenever it falls back to 1000, so merely reading the property has a
            // side effect.
            get
            {
                //default if not provided from server
                if (String.IsNullOrWhiteSpace(WillExpireInDaysRemote) || WillExpireInDaysRemote == "NULL")
                {
                    NeedsRenewal = false;
                    return 1000;
                }

                int willExpire;
                var res = Int32.TryParse(WillExpireInDaysRemote, out willExpire);

                if (!res)
                {
                    //set it to 1000 if cannot be parsed to int
                    NeedsRenewal = false;
                    return 1000;
                }
                
                return willExpire;
            }

            set
            {
                // Stores the number as text for the getter to parse again; it does not set
                // NeedsRenewal back to true.
                WillExpireInDaysRemote = value.ToString();
            }
        }

        public string BuyLinkWithFingerprint
        {
            get { return GenerateFingerprintLink(Buylink); }
        }

        public string BuyRenewWithFingerprint
        {
            get { return GenerateFingerprintLink(Buyrenew); }
        }

        /// <summary>
        /// Returns null or empty links unchanged, so no parameters are appended to an empty link.
        /// </summary>
        private string GenerateFingerprintLink(string url)
        {
            if (string.IsNullOrEmpty(url)) { return url; }
            return AppendHardwareParameters(url);
        }

        private string AppendHardwareParameters(string url)
        {
            // Joins each parameter with &, so the link must already carry a query. For example, a
            // link ending in ?id=1 becomes ?id=1&Model=...&Manufacturer=..., with the values
            // inserted as they are.
            return string.Format("{0}&Model={1}&Memory={2}&Processor={3}&NameOs={4}&BitsCpu={5}&CompName={6}&Manufacturer={7}", url, Model, Memory, Processor, NameOs, BitsCpu,
                CompName, Manufacturer);
        }
    }
}
