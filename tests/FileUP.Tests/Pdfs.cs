using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ZXing;

namespace FileUP.Tests
{
    // PDFs e certificado feitos pelos testes
    internal static class Pdfs
    {
        public static string NovaPasta()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "fileup_teste_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        // Uma página por código; null deixa a página sem código de barras
        public static string Criar(string arquivo, params string[] codigos)
        {
            using (PdfDocument doc = new PdfDocument())
            {
                foreach (string codigo in codigos)
                {
                    PdfPage pagina = doc.AddPage();
                    if (codigo == null)
                        continue;
                    BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = { Width = 1200, Height = 200, Margin = 20, PureBarcode = true } };
                    MemoryStream png = new MemoryStream();
                    writer.Write(codigo).Save(png, ImageFormat.Png);
                    png.Position = 0;
                    using (XGraphics g = XGraphics.FromPdfPage(pagina))
                    using (XImage imagem = XImage.FromStream(png))
                    {
                        g.DrawImage(imagem, 30, 60, 540, 90);
                    }
                }
                doc.Save(arquivo);
            }
            return arquivo;
        }

        public static string CriarCertificado(string pasta, string senha)
        {
            string chave = pasta + "chave.pem", cert = pasta + "cert.pem", pfx = pasta + "certificado.pfx";
            Executar("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 365 -subj \"/CN=FileUP Teste\" -keyout \"{chave}\" -out \"{cert}\"");
            Executar("openssl", $"pkcs12 -export -inkey \"{chave}\" -in \"{cert}\" -out \"{pfx}\" -passout pass:{senha} -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            return pfx;
        }

        private static void Executar(string programa, string argumentos)
        {
            using (Process p = Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }
    }
}
