/*
 * Maps the boolean "allowed" field of a JSON object through Json.NET; a missing field reads as
 * false.
 */
using Newtonsoft.Json;

namespace Setup
{
    public class JsonDecodedUpdateAllowed
    {
        private bool allowed;

        [JsonProperty("allowed")]
        public bool Allowed { get => allowed; set => allowed = value; }
    }
}
