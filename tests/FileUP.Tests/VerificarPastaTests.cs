/*
 * Runs the Verificar Pasta button end to end on a real FormPrincipal. Input PDFs are placed in
 * a.Entrada, the button is clicked and the test waits for the log to report completion. It then
 * checks the entry, error and output folders, the saved lote, tbdImagens rows and the served
 * copies. Abrir and VerificarPasta are also called from the other test classes, so their wait
 * conditions decide when every form-based test may go on. Each form runs inside a Dialogos block
 * that collects the message texts shown during processing.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FileUP.Classes;
using FileUP2._5;
using MetroFramework.Controls;
using Newtonsoft.Json;
using Xunit;

namespace FileUP.Tests
{
    // "Verificar Pasta": btnVerificaPasta_Click -> splitPDF -> processaLote(false) -> processaDocumento, contra o stand-in
    public class VerificarPastaTests
    {
        /// <summary>
        /// Written inside scan01.pdf rather than in a file name, so this key can only come from
        /// what Pdfs.Criar puts in the document.
        /// </summary>
        private const string ChaveNFe2 = "35240512345678000190550010000012351000012350";

        /// <summary>
        /// Sets up the interface context, shows the main form and returns once lblTotalArquivos
        /// starts with "Arquivos", which the tests take as the form having finished loading.
        /// </summary>
        internal static FormPrincipal Abrir()
        {
            Ambiente.ContextoDaInterface();
            FormPrincipal form = new FormPrincipal();
            form.Show();
            Ambiente.Esperar(() => Ambiente.Campo<MetroLabel>(form, "lblTotalArquivos").Text.StartsWith("Arquivos"));
            return form;
        }

        internal static string VerificarPasta(FormPrincipal form)
        {
            MetroTextBox log = Ambiente.Campo<MetroTextBox>(form, "DebugBox");
            Ambiente.Campo<MetroButton>(form, "btnVerificaPasta").PerformClick();
            // Stops waiting on either the completion line or the missing-tenant line, so
            // SemTenant_NaoProcessa does not wait for the whole limit; the full log text is
            // returned for callers to assert on.
            Ambiente.Esperar(() => log.Text.Contains("PROCESSO FINALIZADO!") || log.Text.Contains("TENANT NÃO CONFIGURADO"), 300);
            return log.Text;
        }

        [Fact]
        public void ProcessaAPastaDeEntrada()
        {
            Ambiente a = Ambiente.Novo();
            Pdfs.Criar(a.Entrada + Ambiente.ChaveNFe + ".pdf", (string)null);
            Pdfs.Criar(a.Entrada + "scan01.pdf", ChaveNFe2);
            File.WriteAllText(a.Entrada + "corrompido.pdf", "%PDF-1.4 quebrado");
            Pdfs.Criar(a.Entrada + "branco.pdf", (string)null);
            Directory.CreateDirectory(a.Entrada + "_split");
            // Six documents in all: the key-named PDF, scan01, the corrupt file, the blank one and
            // two pages from the split file (1+1+1+1+2 = 6). Three of them end in error: the
            // corrupt file, the blank one and the split page with no key.
            Pdfs.Criar(a.Entrada + "_split/lote.pdf", Ambiente.ChaveCTe, null);

            string log;
            using (new Dialogos())
            {
                FormPrincipal form = Abrir();
                log = VerificarPasta(form);
                // "Arquivos: 0" shows the entry folder was emptied, and "Erros: 3" matches the
                // three files moved to erros.
                Assert.Equal("Arquivos: 0", Ambiente.Campo<MetroLabel>(form, "lblTotalArquivos").Text);
                Assert.Equal("Erros: 3", Ambiente.Campo<MetroLabel>(form, "lblTotalErros").Text);
                form.Dispose();
            }

            Assert.Contains("ERRO ARQUIVO CORROMPIDO! corrompido.pdf", log);
            Assert.Contains("ERRO DE LEITURA!", log);
            Assert.Contains("TOTAL DOCUMENTOS: 6 TOTAL ERROS: 3", log);
            Assert.Empty(Directory.GetFiles(a.Entrada, "*.pdf"));
            Assert.Empty(Directory.GetFiles(a.Entrada + "_split"));
            // Each error file name is cut at its first underscore; ordinal ordering puts the
            // uppercase "IA" before the lowercase names.
            Assert.Equal(new[] { "IA", "branco", "corrompido" }, Directory.GetFiles(a.Entrada + "erros").Select(f => Path.GetFileName(f).Split('_')[0]).OrderBy(n => n, System.StringComparer.Ordinal));

            Lote lote = Assert.Single(Ambiente.Lotes());
            Assert.Equal(6, lote.arquivos.Count);
            string[] saida = Directory.GetFiles(a.Saida).Select(Path.GetFileName).ToArray();
            foreach (string chave in new[] { Ambiente.ChaveNFe, ChaveNFe2, Ambiente.ChaveCTe })
            {
                // Each of the three keys needs exactly one processado file, named key, date, a
                // digits-and-dashes segment, then its guid.
                Arquivo arquivo = Assert.Single(lote.arquivos, x => x.chave == chave && x.processado);
                Assert.Matches("^" + chave + @"_\d{4}-\d\d-\d\d_[\d-]+_" + arquivo.guid + @"\.pdf$", arquivo.fileName);
                Assert.Contains(arquivo.fileName, saida);
                Assert.True(new Tools().VerifyDocSign(a.Saida + arquivo.fileName));
                Assert.Equal(1, Ambiente.Linhas("use Comprovantes select * from tbdImagens where idImagem = '" + arquivo.guid + "' and chave = '" + chave + "'"));
                // The copy served under the tenant path must be byte-identical to the local output
                // file.
                HttpResponseMessage servido = new HttpClient().GetAsync("https://api.docstore.example/file/Transportes Teste/" + arquivo.fileName).Result;
                Assert.Equal(File.ReadAllBytes(a.Saida + arquivo.fileName), servido.Content.ReadAsByteArrayAsync().Result);
            }
            // The other three entries are Erro_leitura and not processado, so 3 + 3 gives the six
            // files of the lote.
            Assert.Equal(3, lote.arquivos.Count(x => !x.processado && x.status == FileUP.Classes.Enum.Status.Erro_leitura));

            // The support email that mentions this loteIdentifier is polled until exactly one
            // exists; the lotes row is then checked once.
            Ambiente.Esperar(() => Ambiente.Linhas("select * from emails where para = 'suporte@pelvilio.example' and html like '%" + lote.loteIdentifier + "%'") == 1);
            Assert.Equal(1, Ambiente.Linhas("select * from lotes where loteIdentifier = '" + lote.loteIdentifier + "'"));
        }
            [Fact]
        public void PdfJaAssinado_NaoEAssinadoDeNovo_ERenomeadoPeloNumeroDaNF_NoBucket()
        {
            // Two files share the NF-e key: _1 is already signed and _2 is not; both must end up
            // named 1234.pdf and 1234_001.pdf.
            Ambiente a = Ambiente.Novo(c => { c.nomeiaPeloDoc = true; c.uploadDiretoBucket = true; });
            string assinado = a.Pasta + "assinado.pdf";
            // Signs a new PDF into assinado.pdf outside the entry folder with the configured
            // certificadoPFX; the path returned by Pdfs.Criar is the source.
            new Tools().AssinaDoc(assinado, Pdfs.Criar(a.Pasta + "original.pdf", (string)null), a.Config.certificadoPFX, "1234", "guid", "");
            File.Copy(assinado, a.Entrada + Ambiente.ChaveNFe + "_1.pdf");
            Pdfs.Criar(a.Entrada + Ambiente.ChaveNFe + "_2.pdf", (string)null);

            using (new Dialogos())
            {
                FormPrincipal form = Abrir();
                VerificarPasta(form);
                form.Dispose();
            }

            // Byte equality with assinado.pdf shows the already signed file was copied as it was,
            // while the unsigned one got a valid signature.
            Assert.Equal(File.ReadAllBytes(assinado), File.ReadAllBytes(a.Saida + "1234.pdf"));
            Assert.True(new Tools().VerifyDocSign(a.Saida + "1234_001.pdf"));
            Lote lote = Assert.Single(Ambiente.Lotes());
            // Every file's URLDireta must start with the bucket prefix for the tenant's baixados
            // folder.
            Assert.All(lote.arquivos, x => Assert.StartsWith("https://objectstorage.sa-vinhedo-1.oraclecloud.com/n/YOUR_OCI_NAMESPACE/b/Comprovantes/o/Transportes Teste/baixados/", x.URLDireta));
            Assert.Equal(2, Ambiente.Linhas("select * from tbdImagens where loteIdentifier = '" + lote.loteIdentifier + "'"));
        }

        [Fact]
        public void TenantV1_ComDataDeEntregaConfirmada()
        {
            const string ChaveV1 = "41240511222333000144550020000008901000008900";
            Ambiente a = Ambiente.Novo(c =>
            {
                c.tabela = "Legado";
                // tabela and tenantName are both "Legado" with vers "v1"; together with
                // integraMultiCTe the run asks to confirm the delivery date.
                c.tenant = new Tenant { tenantName = "Legado", DB = "novaGen", vers = "v1", tenantIdentifier = System.Guid.NewGuid().ToString() };
                c.integraMultiCTe = true;
            });
            Pdfs.Criar(a.Entrada + ChaveV1 + ".pdf", (string)null);

            using (Dialogos dialogos = new Dialogos())
            {
                FormPrincipal form = Abrir();
                VerificarPasta(form);
                // Exactly one dialog appears, the delivery-date question, and its row must then
                // have dtEntrega filled.
                Assert.StartsWith("Deseja prosseguir e realizar as baixas com a data", Assert.Single(dialogos.Mensagens));
                form.Dispose();
            }

            Lote lote = Assert.Single(Ambiente.Lotes());
            Assert.True(Assert.Single(lote.arquivos).processado);
            Assert.Equal(1, Ambiente.Linhas("select * from tbdImagens where tenant = 'Legado' and chave = '" + ChaveV1 + "' and dtEntrega is not null"));
        }

        [Fact]
        public void SemTenant_NaoProcessa()
        {
            // An unknown tabela with no tenant makes the run stop on the missing-tenant message.
            Ambiente a = Ambiente.Novo(c => { c.tabela = "Inexistente"; c.tenant = null; });
            Pdfs.Criar(a.Entrada + Ambiente.ChaveNFe + ".pdf", (string)null);

            using (new Dialogos())
            {
                FormPrincipal form = Abrir();
                Assert.Contains("TENANT NÃO CONFIGURADO, ENTRE EM CONTATO COM O SUPORTE PELVILIO", VerificarPasta(form));
                form.Dispose();
            }

            // The PDF is left untouched in the entry folder.
            Assert.Single(Directory.GetFiles(a.Entrada, "*.pdf"));
        }
    }
}
