/*
 * Holds the infCte object found under a CTe node.
 */
namespace FileUP.Classes
{
    public class CTe
    {
        public InfCte infCte { get; set; }
    }
}
