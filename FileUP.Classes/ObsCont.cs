/*
 * Pairs an @xCampo attribute value with its xTexto element text.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class ObsCont
    {
        [JsonProperty("@xCampo")]
        public string xCampo { get; set; }
        public string xTexto { get; set; }
    }
}
