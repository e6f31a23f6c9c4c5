/*
 * Maps the "firsttimerun" field of a JSON object to a 64-bit integer through Json.NET.
 */
using Newtonsoft.Json;

namespace Setup
{
    public class JsonDecodedTrialConfig
    {
        private long firsttimerun;

        [JsonProperty("firsttimerun")]
        public long FirstTimeRun { get => firsttimerun; set => firsttimerun = value; }
    }
}
