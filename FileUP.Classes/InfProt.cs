/*
 * Holds protocol fields chCTe, dhRecbto, nProt, cStat and xMotivo as strings, exactly as received.
 */
namespace FileUP.Classes
{
    public class InfProt
    {
        public string chCTe { get; set; }
        public string dhRecbto { get; set; }
        public string nProt { get; set; }
        public string cStat { get; set; }
        public string xMotivo { get; set; }
    }
}
