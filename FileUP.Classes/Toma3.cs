/*
 * Holds a single toma string value from one JSON node.
 */
namespace FileUP.Classes
{
    public class Toma3
    {
        public string toma { get; set; }
    }
}
