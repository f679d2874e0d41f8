/*
 * Maps the Algorithm attribute, which XML-to-JSON conversion names @Algorithm.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class CanonicalizationMethod
    {
        [JsonProperty("@Algorithm")]
        public string Algorithm { get; set; }
    }
}
