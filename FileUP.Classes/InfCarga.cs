/*
 * Holds one node's string values and an infQ list of InfQ items, with scalar fields kept as
 * unparsed strings.
 */
using System.Collections.Generic;

namespace FileUP.Classes
{
    public class InfCarga
    {
        public string vCarga { get; set; }
        public string proPred { get; set; }
        public string xOutCat { get; set; }
        public List<InfQ> infQ { get; set; }
        public string vCargaAverb { get; set; }
    }
}
