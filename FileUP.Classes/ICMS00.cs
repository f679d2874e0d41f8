/*
 * Holds CST plus the vBC, pICMS and vICMS values as unparsed strings.
 */
namespace FileUP.Classes
{
    public class ICMS00
    {
        public string CST { get; set; }
        public string vBC { get; set; }
        public string pICMS { get; set; }
        public string vICMS { get; set; }
    }
}
