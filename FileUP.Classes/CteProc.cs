/*
 * Root object exposing the CTe node; infCte sits beneath it.
 */
namespace FileUP.Classes
{
    public class CteProc
    {
        public CTe CTe { get; set; }
    }
}
