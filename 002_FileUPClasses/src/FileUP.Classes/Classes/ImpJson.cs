namespace FileUP.Classes
{
    public class ImpJson
    {
        public ICMS ICMS { get; set; }
    }
}
