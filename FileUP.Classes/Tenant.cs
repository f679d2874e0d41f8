/*
 * Tenant name, database, vers (v1 or v2) and identifier, as GetTenants returns them.
 */
namespace FileUP.Classes
{
    public class Tenant
    {
        public string tenantName { get; set; }
        public string DB { get; set; }

        public string vers { get; set; }

        public string tenantIdentifier { get; set; }
    }
}
