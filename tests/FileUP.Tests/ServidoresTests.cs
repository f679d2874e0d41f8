/*
 * Calls the program's server-facing classes directly and checks the data they return. The tests
 * cover the tenant list, the exchange of a code for a key for v1 and v2 tenants, a CTe proof
 * upload with a good and a bad token, and the cloud certificate list. Each async call is wrapped
 * in Task.Run and waited with Result.
 */
using System.Linq;
using System.Threading.Tasks;
using FileUP.Classes;
using Xunit;

namespace FileUP.Tests
{
    // As classes do programa contra o stand-in dos servidores
    public class ServidoresTests
    {
        /// <summary>
        /// Must match the v2 tenant the servers return, since the tenant list test compares its
        /// name and identifier.
        /// </summary>
        private static readonly Tenant TenantV2 = new Tenant { tenantName = "Transportes Teste", vers = "v2", tenantIdentifier = "5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a" };

        [Fact]
        public void GetTenants_ListaOsTenantsV1EV2()
        {
            var tenants = Task.Run(() => new Configuracoes().GetTenants()).Result;

            Assert.Contains(tenants, t => t.tenantName == "Legado" && t.vers == "v1");
            Assert.Contains(tenants, t => t.tenantName == TenantV2.tenantName && t.vers == "v2" && t.tenantIdentifier == TenantV2.tenantIdentifier);
        }

        [Fact]
        public void TrocaCod_TrocaOCodigoExternoPelaChave()
        {
            Arquivo a = new Arquivo();
            // Covers a v2 lookup by NF number, a v1 lookup by external code, and an unknown
            // number, which returns the text False instead of a key.
            Assert.Equal("35240512345678000190550010000012351000012350", Task.Run(() => a.TrocaCod("1235", "Transportes Teste", "Chave", "NF", TenantV2)).Result);
            Assert.Equal("41240511222333000144550020000008901000008900", Task.Run(() => a.TrocaCod("L-890", "Legado", "Chave", "CodExterno", new Tenant { vers = "v1" })).Result);
            Assert.Equal("False", Task.Run(() => a.TrocaCod("999999", "Transportes Teste", "Chave", "NF", TenantV2)).Result);
        }

        [Fact]
        public void ESLCloud_UpCompCTe_ComTokenValidoEInvalido()
        {
            ESLCloud esl = new ESLCloud { tenant = "transportesteste", Token = "esl-token-0001", identificador = "Transportes Teste" };
            Assert.True(Task.Run(() => esl.UpCompCTe(Ambiente.ChaveCTe, "comprovante.pdf", new Arquivo())).Result.sucesso);

            // The same upload, with only the token changed, must report failure through sucesso
            // rather than throw.
            esl.Token = "token-errado";
            Assert.False(Task.Run(() => esl.UpCompCTe(Ambiente.ChaveCTe, "comprovante.pdf", new Arquivo())).Result.sucesso);
        }

        [Fact]
        public void CertificadoNuvem_ListaOsCertificadosDoTenant()
        {
            // Unlike the other tests in this class, this one prepares the environment first.
            Ambiente.Novo();
            var certificados = Task.Run(() => CertificadoNuvem.GetCertificados("Transportes Teste")).Result;

            CertificadoNuvem c = Assert.Single(certificados);
            Assert.Equal("98765432", c.cnpjRaiz);
            Assert.True(c.isDefault && c.canSign);
        }
    }
}
