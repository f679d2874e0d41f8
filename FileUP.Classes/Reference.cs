/*
 * Maps a Reference node: the URI attribute read from @URI, plus Transforms, DigestMethod and
 * DigestValue.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class Reference
    {
        [JsonProperty("@URI")]
        public string URI { get; set; }
        public Transforms Transforms { get; set; }
        public DigestMethod DigestMethod { get; set; }
        public string DigestValue { get; set; }
    }
}
