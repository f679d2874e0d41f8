/*
 * Reads @version and @encoding, the keys Newtonsoft gives XML declaration attributes.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class Xml
    {
        [JsonProperty("@version")]
        public string version { get; set; }
        [JsonProperty("@encoding")]
        public string encoding { get; set; }
    }
}
