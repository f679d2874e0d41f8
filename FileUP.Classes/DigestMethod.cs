/*
 * Carries an Algorithm value read from the @Algorithm JSON key.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class DigestMethod
    {
        [JsonProperty("@Algorithm")]
        public string Algorithm { get; set; }
    }
}
