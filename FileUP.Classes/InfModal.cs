/*
 * Pairs an @versaoModal attribute value with a nested rodo object.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class InfModal
    {
        [JsonProperty("@versaoModal")]
        public string versaoModal { get; set; }
        public Rodo rodo { get; set; }
    }
}
