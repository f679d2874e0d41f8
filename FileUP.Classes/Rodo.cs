/*
 * Holds a single RNTRC string from a rodo JSON node.
 */
namespace FileUP.Classes
{
    public class Rodo
    {
        public string RNTRC { get; set; }
    }
}
