/*
 * Deserializes a key check response from JSON, mapping "code" to a KeyStatusEnum status and "hash"
 * to a string.
 */
using Newtonsoft.Json;
using System;

namespace Setup
{
    public class KeyStatus
    {
        private KeyStatusEnum _status;
        private string _hash;
        private string _strExpiration;

        [JsonProperty("code")]
        public KeyStatusEnum Status { get => _status; set => _status = value; }
        [JsonProperty("hash")]
        public string Hash { get => _hash; set => _hash = value; }

        /// <summary>
        /// Returns -1 when the stored text is null or empty. Otherwise Convert.ToInt64 parses it,
        /// which throws on non-numeric text.
        /// </summary>
        public long Expiration
        {
            get
            {
                return (string.IsNullOrEmpty(_strExpiration) == false) ? Convert.ToInt64(_strExpiration) : -1;}
        }

    }
}
