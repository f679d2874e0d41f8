/*
 * Top-level shape, made of the ?xml declaration key plus the cteProc root node.
 */
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class XMLCTEJSONBRUDAM
    {
        [JsonProperty("?xml")]
        public Xml xml { get; set; }
        public CteProc cteProc { get; set; }
    }
}
