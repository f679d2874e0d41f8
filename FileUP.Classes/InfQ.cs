/*
 * Holds cUnid, tpMed and qCarga as strings; qCarga is never parsed to a number.
 */
namespace FileUP.Classes
{
    public class InfQ
    {
        public string cUnid { get; set; }
        public string tpMed { get; set; }
        public string qCarga { get; set; }
    }
}
