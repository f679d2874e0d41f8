/*
 * Holds the vTPrest and vRec values as unparsed strings.
 */
namespace FileUP.Classes
{
    public class VPrest
    {
        public string vTPrest { get; set; }
        public string vRec { get; set; }
    }
}
