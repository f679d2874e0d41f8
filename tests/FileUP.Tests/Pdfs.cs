/*
 * Builds test inputs on disk: temporary folders, PDFs with barcode images drawn by PdfSharp from
 * ZXing output, PDFs with real text written object by object, and a PKCS#12 certificate made by
 * calling openssl. Each builder writes to the path it is given and returns it, so calls can be
 * inlined in test setup.
 */
using System;
using System.Collections.Generic;
using System.Text;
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
        /// <summary>
        /// Unique folder under the system temp path, returned with a trailing separator so that
        /// callers append file names directly.
        /// </summary>
        public static string NovaPasta()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "fileup_teste_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        // Uma página por código; null deixa a página sem código de barras
        public static string Criar(string arquivo, params string[] codigos)
        {
            return Criar(BarcodeFormat.CODE_128, arquivo, codigos);
        }

        /// <summary>
        /// Each code becomes one page. QR codes are rendered at 400×400 px and drawn at 200×200
        /// points; other formats are rendered at 1200×200 px and drawn at 540×90 points, both at
        /// (30, 60).
        /// </summary>
        public static string Criar(BarcodeFormat formato, string arquivo, params string[] codigos)
        {
            using (PdfDocument doc = new PdfDocument())
            {
                foreach (string codigo in codigos)
                {
                    PdfPage pagina = doc.AddPage();
                    // The page is added before this check, so null yields a blank page and page
                    // numbers stay aligned with the arguments.
                    if (codigo == null)
                        continue;
                    bool qr = formato == BarcodeFormat.QR_CODE;
                    BarcodeWriter writer = new BarcodeWriter { Format = formato, Options = { Width = qr ? 400 : 1200, Height = qr ? 400 : 200, Margin = 20, PureBarcode = true } };
                    MemoryStream png = new MemoryStream();
                    writer.Write(codigo).Save(png, ImageFormat.Png);
                    // The stream is rewound after Save so that XImage reads the PNG from its
                    // start.
                    png.Position = 0;
                    using (XGraphics g = XGraphics.FromPdfPage(pagina))
                    using (XImage imagem = XImage.FromStream(png))
                    {
                        g.DrawImage(imagem, 30, 60, qr ? 200 : 540, qr ? 200 : 90);
                    }
                }
                doc.Save(arquivo);
            }
            return arquivo;
        }

        // PDF com texto (fonte Helvetica padrão), uma página por texto ('\n' separa as linhas): o que o serviço de IA lê
        public static string ComTexto(string arquivo, params string[] paginas)
        {
            // Objects are numbered by list index plus one: 1 is the catalog, 2 the page tree
            // filled in after the loop, and 3 the Helvetica font.
            List<string> objetos = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            List<string> kids = new List<string>();
            foreach (string texto in paginas)
            {
                // Each '\n' closes the current string and moves to the next line with T*. For
                // example, "A\nB" becomes (A) Tj T* (B) Tj, with 14-point leading starting at (40,
                // 800).
                string conteudo = "BT /F1 10 Tf 14 TL 40 800 Td (" + texto.Replace("\n", ") Tj T* (") + ") Tj ET";
                // Length is the character count, which equals the byte count because the file is
                // written as ASCII.
                objetos.Add("<< /Length " + conteudo.Length + " >>\nstream\n" + conteudo + "\nendstream");
                // After the content stream is added, objetos.Count is its object number, and after
                // the page is added it is the page's number; for the first page these are 4 and 5.
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objetos.Count + " 0 R >>");
                kids.Add(objetos.Count + " 0 R");
            }
            // The null placeholder is replaced only once every page number is known.
            objetos[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> posicoes = new List<int>();
            for (int i = 0; i < objetos.Count; i++)
            {
                // Byte offset of each object; string length serves as the offset because every
                // character is one ASCII byte.
                posicoes.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // The cross-reference table has one entry per object plus free entry 0, and the
            // offsets are padded to 10 digits.
            pdf.Append("xref\n0 ").Append(objetos.Count + 1).Append("\n0000000000 65535 f \n");
            posicoes.ForEach(p => pdf.Append(p.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size ").Append(objetos.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(arquivo, pdf.ToString(), Encoding.ASCII);
            return arquivo;
        }

        /// <summary>
        /// Creates a self-signed RSA 2048 key and certificate with CN set to nome, then packs them
        /// into certificado.pfx protected by senha, with SHA1-3DES encryption and a SHA1 MAC.
        /// </summary>
        public static string CriarCertificado(string pasta, string senha, string nome = "FileUP Teste")
        {
            string chave = pasta + "chave.pem", cert = pasta + "cert.pem", pfx = pasta + "certificado.pfx";
            Executar("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 365 -subj \"/CN={nome}\" -keyout \"{chave}\" -out \"{cert}\"");
            Executar("openssl", $"pkcs12 -export -inkey \"{chave}\" -in \"{cert}\" -out \"{pfx}\" -passout pass:{senha} -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            return pfx;
        }

        private static void Executar(string programa, string argumentos)
        {
            using (Process p = Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Standard error is read to the end before waiting, so the child process cannot
                // stall on a full pipe.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }
    }
}
