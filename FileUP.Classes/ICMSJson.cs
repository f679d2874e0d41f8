/*
 * Wraps one ICMS00 object under a JSON key of the same name.
 */
namespace FileUP.Classes
{
    public class ICMSJson
    {
        public ICMS00 ICMS00 { get; set; }
    }
}
