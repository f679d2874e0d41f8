/*
 * Holds two string values, xOrig and xDest, from one JSON node.
 */
namespace FileUP.Classes
{
    public class Fluxo
    {
        public string xOrig { get; set; }
        public string xDest { get; set; }
    }
}
