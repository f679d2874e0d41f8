/*
 * Carries tpHor and hProg as strings, bound by property name.
 */
namespace FileUP.Classes
{
    public class ComHora
    {
        public string tpHor { get; set; }
        public string hProg { get; set; }
    }
}
