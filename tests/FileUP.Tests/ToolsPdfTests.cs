/*
 * Exercises the PDF routines of Tools on files built by Pdfs: barcode reading from a rendered
 * page, signing with a generated certificate, splitting into one file per page, and detecting a
 * broken PDF.
 */
using System.IO;
using System.Linq;
using FileUP.Classes;
using Xunit;

namespace FileUP.Tests
{
    public class ToolsPdfTests
    {
        private const string ChaveNFe = "35240512345678000190550010000012341000012345";
        private readonly Tools t = new Tools();

        [Fact]
        public void LeituraDoCodigoDeBarras_DaPaginaRenderizada()
        {
            string pasta = Pdfs.NovaPasta();
            string comCodigo = Pdfs.Criar(pasta + "scan01.pdf", ChaveNFe);
            string semCodigo = Pdfs.Criar(pasta + "branco.pdf", (string)null);
            Configuracoes c = new Configuracoes();

            Assert.Equal(ChaveNFe, t.LookBarcode(comCodigo, c));
            // With no barcode on the page, all three readers return the text False rather than
            // null or an empty string.
            Assert.Equal("False", t.LookBarcode(semCodigo, c));
            Assert.Equal("False", t.readDynamsoftBarcode(semCodigo));
            Assert.Equal("False", t.ScanBarCode(semCodigo, c));
        }

        [Fact]
        public void AssinaDoc_GravaOPdfAssinadoESemCopiaDaEntrada()
        {
            string pasta = Pdfs.NovaPasta();
            string entrada = Pdfs.Criar(pasta + "scan01.pdf", ChaveNFe);
            string pfx = Pdfs.CriarCertificado(pasta, "1234");
            // The unsigned input must fail the check first, so the later True can only come from
            // signing.
            Assert.False(t.VerifyDocSign(entrada));

            t.AssinaDoc(pasta + "assinado.pdf", entrada, pfx, "1234", "guid-1", "");

            // AssinaDoc removes the input after writing the signed copy.
            Assert.False(File.Exists(entrada));
            Assert.True(t.VerifyDocSign(pasta + "assinado.pdf"));
        }

        [Fact]
        public void SplitPDF_UmArquivoPorPaginaComOPrefixo()
        {
            string pasta = Pdfs.NovaPasta();
            // Two pages with the second blank; each page becomes its own file named
            // prefix_source_page, numbered from 1.
            string origem = Pdfs.Criar(pasta + "lote.pdf", ChaveNFe, null);
            Directory.CreateDirectory(pasta + "entrada");

            Assert.True(System.Threading.Tasks.Task.Run(() => t.splitPDF(origem, pasta + "entrada" + Path.DirectorySeparatorChar, "IA")).Result);

            Assert.Equal(new[] { "IA_lote_1.pdf", "IA_lote_2.pdf" }, Directory.GetFiles(pasta + "entrada").Select(Path.GetFileName).OrderBy(n => n));
            Assert.False(t.IsPdfCorrupted(pasta + "entrada" + Path.DirectorySeparatorChar + "IA_lote_1.pdf"));
        }

        [Fact]
        public void IsPdfCorrupted_ArquivoQueNaoEPdf()
        {
            string arquivo = Pdfs.NovaPasta() + "corrompido.pdf";
            // The file starts with a PDF header but has no objects or cross-reference table, so it
            // must be reported as corrupted.
            File.WriteAllText(arquivo, "%PDF-1.4 isto não é um pdf");
            Assert.True(t.IsPdfCorrupted(arquivo));
        }
    }
}
