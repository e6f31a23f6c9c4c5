/*
 * Carries user details read from JSON: first and last name, mail, country code and a timestamp,
 * each bound to its lowercase field name by JsonProperty.
 */
using Newtonsoft.Json;
using System;

namespace Setup
{
    public class JsonDecodedUserInfo
    {
        private string firstname;

        private string lastname;

        private string mail;

        private string countrycode;

        private DateTime timestamp;

        [JsonProperty("firstname")]
        public string FirstName { get => firstname; set => firstname = value; }

        [JsonProperty("lastname")]
        public string LastName { get => lastname; set => lastname = value; }

        [JsonProperty("mail")]
        public string Mail { get => mail; set => mail = value; }

        [JsonProperty("countrycode")]
        public string CountryCode { get => countrycode; set => countrycode = value; }

        /// <summary>
        /// Json.NET parses this field as a date; when the field is missing it stays
        /// default(DateTime).
        /// </summary>
        [JsonProperty("timestamp")]
        public DateTime TimeStamp { get => timestamp; set => timestamp = value; }
    }
}
