/*
 * Gathers the ide, exped, rem, receb and dest nodes of one JSON object.
 */
namespace FileUP.Classes
{
    public class InfCte
    {
        public Ide ide { get; set; }
        public ExpedJson exped { get; set; }
        public RemJson rem { get; set; }
        public RecebJson receb { get; set; }
        public DestJson dest { get; set; }
    }
}
