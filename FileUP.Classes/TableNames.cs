/*
 * Wraps one tenantName string, matching a result row with that single column.
 */
namespace FileUP.Classes
{
    public class TableNames
    {
        public string tenantName { get; set; }

    }
}
