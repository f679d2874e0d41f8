/*
 * Carries tpPer and dProg as plain strings, bound by name.
 */
namespace FileUP.Classes
{
    public class ComData
    {
        public string tpPer { get; set; }
        public string dProg { get; set; }
    }
}
