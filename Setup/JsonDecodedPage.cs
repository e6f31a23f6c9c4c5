/*
 * Maps the string "page" field of a JSON object through Json.NET.
 */
using Newtonsoft.Json;

namespace Setup
{
    public class JsonDecodedPage
    {
        private string page;

        [JsonProperty("page")]
        public string Page { get => page; set => page = value; }
    }
}
