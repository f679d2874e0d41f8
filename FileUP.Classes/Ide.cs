/*
 * Groups toma3 and toma4; either stays null when the JSON lacks it.
 */
namespace FileUP.Classes
{
    public class Ide
    {
        public Toma3 toma3 { get; set; }
        public Toma4 toma4 { get; set; }
    }
}
