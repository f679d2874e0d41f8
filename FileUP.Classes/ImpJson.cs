/*
 * Wraps an ICMSJson object, read from the JSON key ICMS.
 */
namespace FileUP.Classes
{
    public class ImpJson
    {
        public ICMSJson ICMS { get; set; }
    }
}
