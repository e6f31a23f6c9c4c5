/*
 * Maps the boolean "allowed" field of a JSON object through Json.NET.
 */
using Newtonsoft.Json;

namespace Setup
{
    public class JsonDecodedKeyAllowed
    {
        private bool allowed;

        [JsonProperty("allowed")]
        public bool Allowed { get => allowed; set => allowed = value; }
    }
}
