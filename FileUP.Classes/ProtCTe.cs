/*
 * Pairs an @versao attribute value with a nested infProt object.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class ProtCTe
    {
        [JsonProperty("@versao")]
        public string versao { get; set; }
        public InfProt infProt { get; set; }
    }
}
