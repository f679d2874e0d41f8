/*
 * Reads the #cdata-section key, where Newtonsoft's XML conversion places CDATA text.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class QrCodCTe
    {
        [JsonProperty("#cdata-section")]
        public string cdatasection { get; set; }
    }
}
