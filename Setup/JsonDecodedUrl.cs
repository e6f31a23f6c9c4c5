/*
 * Maps the string "url" field of a JSON object through Json.NET.
 */
using Newtonsoft.Json;

namespace Setup
{
    public class JsonDecodedUrl
    {
        private string url;

        [JsonProperty("url")]
        public string Url { get => url; set => url = value; }
    }
}
