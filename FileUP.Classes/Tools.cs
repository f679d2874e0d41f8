/*
 * Collects helpers the upload flow shares: input checks, barcode reading from PDFs rendered by
 * Ghostscript, PDF-to-image conversion, PDF splitting and signing, and calls to the central API.
 * Barcode reading and image conversion both go through RenderizarPaginas, which renders pages into
 * a temporary folder and returns their bytes sorted by file name. Signing takes two passes:
 * PDFsharp saves the document with a reserved signature field, and AssinadorPKCS7 then writes a
 * detached CMS signature over the saved bytes into that field. Every central API call goes through
 * EnviarAPI, which adds the API-key header and an optional bearer token.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Utilities.Collections;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;
using ZXing;
using X509CertificateBC = Org.BouncyCastle.X509.X509Certificate;

namespace FileUP.Classes
{
    public class Tools
    {
        private const string urlAPI = "https://api.pelvilio.example/";
        private const string apiKey = "API_KEY_PLACEHOLDER";

        /// <summary>
        /// A PDF counts as corrupt when PDFsharp cannot open it for import, for any exception, or
        /// when it has zero pages.
        /// </summary>
        public bool IsPdfCorrupted(string file)
        {
            try
            {
                using (PdfDocument doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                {
                    return doc.PageCount == 0;
                }
            }
            catch
            {
                return true;
            }
        }

        public bool ISNumeric(string valor)
        {
            // Only ASCII digits count: "0123" is true, while null, "", "-1", "1.5" and " 12" are
            // false.
            return !string.IsNullOrEmpty(valor) && valor.All(c => c >= '0' && c <= '9');
        }

        public bool EmailIsValid(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            try
            {
                // MailAddress accepts display-name forms, so the parsed address must equal the
                // trimmed input. A value with a name and angle brackets therefore fails, because
                // Address holds only the bare part.
                return new MailAddress(email).Address == email.Trim();
            }
            catch
            {
                return false;
            }
        }

        public string GetExtension(string file)
        {
            return Path.GetExtension(file);
        }

        public static string RemoveLeadingZeros(string valor)
        {
            // "000" becomes "0" rather than empty, and "00120" becomes "120".
            string resultado = valor.TrimStart('0');
            return resultado.Length == 0 ? "0" : resultado;
        }

        // Leitura maior que 44 posições (QR Code, código com dígitos extras): extrai a chave de acesso contida nela
        public string VerificaResult(string result)
        {
            // The leftmost run of 44 digits wins, so a run of 50 digits yields its first 44. Input
            // with no such run is returned unchanged, and null stays null.
            Match chave = Regex.Match(result ?? string.Empty, @"\d{44}");
            return chave.Success ? chave.Value : result;
        }

        public void atualizaTextBox(TextBox textBox, string value)
        {
            // Off the UI thread, Invoke marshals the assignment to the control's thread and waits
            // for it to finish.
            if (textBox.InvokeRequired)
                textBox.Invoke(new Action(() => textBox.Text = value));
            else
                textBox.Text = value;
        }

        #region Leitura de código de barras
        public string LookBarcode(string file, Configuracoes configuracoes)
        {
            // Reads at 200 dpi in a single pass, with no rotation or inverted-image attempts,
            // using the configured formats and page choice.
            return LerCodigo(file, 200, Formatos(configuracoes), false, configuracoes.firstPageOnly);
        }

        // O motor Dynamsoft não está disponível: a leitura é feita pelo ZXing, em todos os formatos
        public string readDynamsoftBarcode(string file)
        {
            // Reads every page at 300 dpi with rotation and inverted-image attempts. A null format
            // list leaves the reader's own defaults in place.
            return LerCodigo(file, 300, null, true, false);
        }

        public string ScanBarCode(string file, Configuracoes configuracoes)
        {
            // Reads at 400 dpi with rotation and inversion, using the configured formats and page
            // choice.
            return LerCodigo(file, 400, Formatos(configuracoes), true, configuracoes.firstPageOnly);
        }

        private static List<BarcodeFormat> Formatos(Configuracoes configuracoes)
        {
            // ITF and CODE_128 are always included. CODE_39 is added when leCode39 is set, and
            // QR_CODE when either service-invoice or miscellaneous-document handling is on.
            List<BarcodeFormat> formatos = new List<BarcodeFormat> { BarcodeFormat.ITF, BarcodeFormat.CODE_128 };
            if (configuracoes.leCode39)
                formatos.Add(BarcodeFormat.CODE_39);
            if (configuracoes.integraNFServico || configuracoes.documentosDiversos)
                formatos.Add(BarcodeFormat.QR_CODE);
            return formatos;
        }

        // Retorna a primeira chave de 44 dígitos encontrada, senão o primeiro código lido, senão "False"
        private static string LerCodigo(string file, int dpi, List<BarcodeFormat> formatos, bool exaustivo, bool primeiraPagina)
        {
            // TryHarder is always on, while AutoRotate and TryInverted apply only in exhaustive
            // mode.
            BarcodeReader leitor = new BarcodeReader { AutoRotate = exaustivo };
            leitor.Options.TryHarder = true;
            leitor.Options.TryInverted = exaustivo;
            if (formatos != null)
                leitor.Options.PossibleFormats = formatos;

            string primeiro = null;
            try
            {
                // The pnggray device renders grayscale pages, one at a time, in name order.
                foreach (byte[] pagina in RenderizarPaginas(file, dpi, "pnggray", primeiraPagina))
                {
                    using (Bitmap imagem = new Bitmap(new MemoryStream(pagina)))
                    {
                        foreach (Result r in leitor.DecodeMultiple(imagem) ?? new Result[0])
                        {
                            // The first 44-digit result ends the search at once, even with later
                            // pages still unread. Other results only fill primeiro if it is still
                            // empty.
                            if (r.Text.Length == 44 && r.Text.All(char.IsDigit))
                                return r.Text;
                            primeiro = primeiro ?? r.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rendering or decoding errors are logged. Codes read before the error still count
                // toward the result.
                Console.WriteLine(ex.Message);
            }
            return primeiro ?? "False";
        }
        #endregion

        #region Conversão de PDF em imagem (Ghostscript)
        public string convertPdfToPngBase64(string file, bool primeiraPagina)
        {
            // Renders at 150 dpi in color and stacks all pages, or only the first, into one PNG.
            return Convert.ToBase64String(UnirPaginas(RenderizarPaginas(file, 150, "png16m", primeiraPagina), ImageFormat.Png));
        }

        public string convertPdftoJpgBase64(string file, bool primeiraPagina)
        {
            return Convert.ToBase64String(UnirPaginas(RenderizarPaginas(file, 150, "jpeg", primeiraPagina), ImageFormat.Jpeg));
        }

        public string convertPdftoJpgBase64(byte[] pdf, bool primeiraPagina)
        {
            // The GUID-named temp file is deleted in finally, even when the conversion throws.
            string temporario = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            File.WriteAllBytes(temporario, pdf);
            try
            {
                return convertPdftoJpgBase64(temporario, primeiraPagina);
            }
            finally
            {
                File.Delete(temporario);
            }
        }

        private static List<byte[]> RenderizarPaginas(string file, int dpi, string device, bool primeiraPagina)
        {
            // A unique folder per call keeps concurrent renders from mixing their pages.
            string pasta = Path.Combine(Path.GetTempPath(), "fileup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            try
            {
                // gs runs on Unix and gswin64c elsewhere. -dSAFER limits Ghostscript's file
                // access, and -dBATCH -dNOPAUSE make it exit without prompting. The output pattern
                // gives pagina001.img, pagina002.img and so on, and backslashes are converted so
                // Windows-style paths also work on Unix.
                ProcessStartInfo gs = new ProcessStartInfo(Environment.OSVersion.Platform == PlatformID.Unix ? "gs" : "gswin64c",
                    $"-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE={device} -r{dpi} {(primeiraPagina ? "-dFirstPage=1 -dLastPage=1 " : "")}" +
                    $"-sOutputFile=\"{Path.Combine(pasta, "pagina%03d.img")}\" \"{file.Replace('\\', Path.DirectorySeparatorChar)}\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (Process processo = Process.Start(gs))
                {
                    // The result is judged only by the files produced, so a failed run shows up as
                    // zero pages.
                    processo.WaitForExit();
                }
                // The zero-padded names make name order match page order.
                List<byte[]> paginas = Directory.GetFiles(pasta).OrderBy(p => p).Select(File.ReadAllBytes).ToList();
                if (paginas.Count == 0)
                    throw new Exception("ERRO AO CONVERTER O PDF EM IMAGEM: " + Path.GetFileName(file));
                return paginas;
            }
            finally
            {
                // The folder is removed in finally, including after the exception above, once the
                // bytes are already in memory.
                Directory.Delete(pasta, true);
            }
        }

        private static byte[] UnirPaginas(List<byte[]> paginas, ImageFormat formato)
        {
            // A single page is returned as rendered, because each caller's Ghostscript device
            // already produces the requested format.
            if (paginas.Count == 1)
                return paginas[0];
            List<Bitmap> imagens = paginas.Select(p => new Bitmap(new MemoryStream(p))).ToList();
            // Pages of 1240x1754 and 1000x1754 make a 1240x3508 canvas. The white fill covers the
            // strip to the right of the narrower page.
            using (Bitmap resultado = new Bitmap(imagens.Max(i => i.Width), imagens.Sum(i => i.Height)))
            {
                using (Graphics g = Graphics.FromImage(resultado))
                {
                    g.Clear(Color.White);
                    int y = 0;
                    foreach (Bitmap imagem in imagens)
                    {
                        g.DrawImage(imagem, 0, y, imagem.Width, imagem.Height);
                        y += imagem.Height;
                        // Each page bitmap is disposed as soon as it has been drawn.
                        imagem.Dispose();
                    }
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    resultado.Save(ms, formato);
                    return ms.ToArray();
                }
            }
        }
        #endregion

        #region PDF: divisão e assinatura
        public Task<bool> splitPDF(string file, string pasta, string prefixo)
        {
            try
            {
                // Import mode is what allows pages to be added to another document.
                using (PdfDocument origem = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                {
                    for (int i = 0; i < origem.PageCount; i++)
                    {
                        using (PdfDocument pagina = new PdfDocument())
                        {
                            pagina.AddPage(origem.Pages[i]);
                            // pasta is concatenated directly. With pasta "out/", prefixo "L1" and
                            // file "doc.pdf", page 1 becomes "out/L1_doc_1.pdf".
                            pagina.Save(pasta + prefixo + "_" + Path.GetFileNameWithoutExtension(file) + "_" + (i + 1) + ".pdf");
                        }
                    }
                }
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // An error midway leaves the pages already saved on disk and returns false.
                return Task.FromResult(false);
            }
        }

        public bool VerifyDocSign(string file)
        {
            try
            {
                using (PdfDocument doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                {
                    if (doc.AcroForm == null)
                        return false;
                    for (int i = 0; i < doc.AcroForm.Fields.Count; i++)
                    {
                        // A signature field with a /V value holds an applied signature; empty
                        // signature fields lack /V.
                        if (doc.AcroForm.Fields[i].Elements.GetName("/FT") == "/Sig" && doc.AcroForm.Fields[i].Elements.ContainsKey("/V"))
                            return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        // Assina o PDF de entrada com o certificado PFX e grava em saída; a entrada não é mantida
        public void AssinaDoc(string saida, string entrada, string certificado, string senha, string guid, string extra)
        {
            // The certificate is loaded before the PDF is opened, so a wrong password throws
            // before any output is written.
            AssinadorPKCS7 assinador = new AssinadorPKCS7(certificado, senha);
            using (PdfDocument doc = PdfReader.Open(entrada, PdfDocumentOpenMode.Modify))
            {
                DigitalSignatureHandler.ForDocument(doc, assinador, new DigitalSignatureOptions
                {
                    AppName = "FileUP",
                    ContactInfo = guid,
                    Location = "Brasil",
                    Reason = "Certificação Comprovante" + extra
                });
                // This save writes the reserved signature field, which still holds only the empty
                // placeholder from GetSignatureAsync.
                doc.Save(saida);
            }
            // Must run after the document is saved and disposed, because it reads the output file
            // back from disk.
            assinador.GravarAssinatura(saida);
            // The input is deleted only when the paths differ, so signing in place keeps the
            // result.
            if (saida != entrada)
                File.Delete(entrada);
        }

        // O PDFsharp reserva o campo /Contents e o /ByteRange; a assinatura PKCS#7 (BouncyCastle) é gravada depois,
        // sobre os bytes do arquivo salvo (o RangedStream do PDFsharp não é legível no Mono)
        private class AssinadorPKCS7 : IDigitalSigner
        {
            private readonly AsymmetricKeyParameter chave;
            private readonly List<X509CertificateBC> cadeia;

            public AssinadorPKCS7(string certificado, string senha)
            {
                using (FileStream fs = File.OpenRead(certificado))
                {
                    Pkcs12Store store = new Pkcs12StoreBuilder().Build();
                    store.Load(fs, senha.ToCharArray());
                    // Takes the first alias that holds a private key; a store with none makes
                    // First throw.
                    string alias = store.Aliases.First(store.IsKeyEntry);
                    chave = store.GetKey(alias).Key;
                    // The chain's first certificate belongs to that key and is used both as the
                    // signer and for CertificateName.
                    cadeia = store.GetCertificateChain(alias).Select(c => c.Certificate).ToList();
                }
                CertificateName = cadeia[0].SubjectDN.ToString();
            }

            public string CertificateName { get; }

            public Task<int> GetSignatureSizeAsync()
            {
                // This is the size reported for the reserved signature, so the real signature
                // written later must fit within the space reserved for it.
                return Task.FromResult(8192);
            }

            public Task<byte[]> GetSignatureAsync(Stream stream)
            {
                // Returning no bytes leaves the reserved field unfilled until GravarAssinatura
                // fills it.
                return Task.FromResult(new byte[0]);
            }

            public void GravarAssinatura(string arquivo)
            {
                byte[] pdf = File.ReadAllBytes(arquivo);
                // ASCII decoding maps one byte to one character, so the match offsets are byte
                // offsets. The last ByteRange in the file is taken, and a file with none makes
                // Last throw.
                Match faixa = Regex.Matches(Encoding.ASCII.GetString(pdf), @"/ByteRange\s*\[\s*0\s+(\d+)\s+(\d+)\s+\d+\s*\]").Cast<Match>().Last();
                // inicio is where the first range ends, at the '<' of /Contents, and fim is where
                // the second range starts, just after the '>'.
                int inicio = int.Parse(faixa.Groups[1].Value), fim = int.Parse(faixa.Groups[2].Value);
                CmsSignedDataGenerator gerador = new CmsSignedDataGenerator();
                gerador.AddSigner(chave, cadeia[0], CmsSignedGenerator.DigestSha256);
                gerador.AddCertificates(CollectionUtilities.CreateStore(cadeia));
                // SHA-256 covers every byte outside the gap, and false makes the signature
                // detached, without the content embedded.
                byte[] assinatura = gerador.Generate(new CmsProcessableByteArray(pdf.Take(inicio).Concat(pdf.Skip(fim)).ToArray()), false).GetEncoded();
                // The signature becomes uppercase hex without dashes, padded with '0' to the gap
                // minus its two delimiters. With inicio 1000 and fim 2000, 998 characters are
                // written at offsets 1001 to 1998.
                byte[] campo = Encoding.ASCII.GetBytes(BitConverter.ToString(assinatura).Replace("-", "").PadRight(fim - inicio - 2, '0'));
                Buffer.BlockCopy(campo, 0, pdf, inicio + 1, campo.Length);
                // The file length does not change, so every byte offset in the PDF stays valid.
                File.WriteAllBytes(arquivo, pdf);
            }
        }
        #endregion

        #region API central
        private static async Task<HttpResponseMessage> EnviarAPI(string rota, string corpo, string contentType, string bearer = null)
        {
            HttpClient client = new HttpClient();
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, urlAPI + rota);
            // The API key is added on every call, and Authorization only when a bearer token is
            // given.
            request.Headers.Add("x-api-key", apiKey);
            if (!string.IsNullOrEmpty(bearer))
                request.Headers.Add("Authorization", "Bearer " + bearer);
            request.Content = new StringContent(corpo, Encoding.UTF8, contentType);
            return await client.SendAsync(request).ConfigureAwait(false);
        }

        public async Task<string> GetQueryResult(string query, string db)
        {
            // The query text is posted as the plain body to the route named by db with "?raw".
            HttpResponseMessage response = await EnviarAPI(db + "?raw", query, "text/plain").ConfigureAwait(false);
            // A non-2xx reply throws HttpRequestException instead of returning an error body.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        // Indica se o XML do documento já está na base do tenant
        public async Task<bool> validaXML(string chave, string tabela)
        {
            // The table name is built from the tenant, so tabela "abc" queries [XMLabc]. Quotes in
            // the key are doubled.
            string resultado = await GetQueryResult("select Chave from [XML" + tabela + "] where Chave = '" + chave?.Replace("'", "''") + "'", "novaGen").ConfigureAwait(false);
            // A JSON null result gives a count of 0, so the method returns false.
            return (JsonConvert.DeserializeObject<List<dynamic>>(resultado)?.Count ?? 0) > 0;
        }

        public Task<Arquivo> UpCompAPI(Arquivo a, string chave, string nomeArquivo, string base64, string tabela, string loteIdentifier, string guid, long fileSize,
            DateTime dtEntrega, bool usaDataEntrega, string userID, int idTipoDocumento, bool isDevolucao)
        {
            // Version 1 sends no bearer token and no box value.
            return EnviarComprovante(a, "uploadComprovante?tenant=" + Uri.EscapeDataString(tabela), null, ComprovanteUpload(chave, nomeArquivo, base64, tabela, loteIdentifier,
                guid, fileSize, dtEntrega, usaDataEntrega, userID, idTipoDocumento, isDevolucao, null));
        }

        public Task<Arquivo> UpCompAPIV2(Arquivo a, string chave, string nomeArquivo, string base64, string tabela, string loteIdentifier, string guid, long fileSize,
            DateTime dtEntrega, bool usaDataEntrega, string userID, int idTipoDocumento, bool isDevolucao, string bearer, string caixa)
        {
            // Version 2 adds the bearer token and the caixa box value on its own route.
            return EnviarComprovante(a, "v2/uploadComprovante?tenant=" + Uri.EscapeDataString(tabela), bearer, ComprovanteUpload(chave, nomeArquivo, base64, tabela, loteIdentifier,
                guid, fileSize, dtEntrega, usaDataEntrega, userID, idTipoDocumento, isDevolucao, caixa));
        }

        private static Arquivo.UploadFile ComprovanteUpload(string chave, string nomeArquivo, string base64, string tabela, string loteIdentifier, string guid, long fileSize,
            DateTime dtEntrega, bool usaDataEntrega, string userID, int idTipoDocumento, bool isDevolucao, string caixa)
        {
            // endArquivo is tabela/nomeArquivo. When usaDataEntrega is false, both dtEntrega and
            // isDevolucao go as null, so the return flag is sent only together with a delivery
            // date.
            return new Arquivo.UploadFile
            {
                chave = chave,
                nomeArquivo = nomeArquivo,
                endArquivo = tabela + "/" + nomeArquivo,
                Caixa = caixa,
                idImagem = guid,
                base64 = base64,
                idTipoDocumento = idTipoDocumento,
                userID = userID,
                loteIdentifier = loteIdentifier,
                fileSize = fileSize,
                dtEntrega = usaDataEntrega ? dtEntrega : (DateTime?)null,
                isDevolucao = usaDataEntrega ? isDevolucao : (bool?)null
            };
        }

        private static async Task<Arquivo> EnviarComprovante(Arquivo a, string rota, string bearer, Arquivo.UploadFile upload)
        {
            HttpResponseMessage response = await EnviarAPI(rota, JsonConvert.SerializeObject(upload), "application/json", bearer);
            string resposta = await response.Content.ReadAsStringAsync();
            Console.WriteLine(resposta);
            // processado mirrors the HTTP status, and the caller gets back the same Arquivo
            // instance, changed.
            a.processado = response.IsSuccessStatusCode;
            if (a.processado)
                a.URLDireta = (string)JsonConvert.DeserializeObject<JObject>(resposta)?["url"] ?? a.URLDireta;
            else
                a.OBS += "\r\n" + resposta;
            return a;
        }

        public async Task<bool> sendTransactionalMail(Lote lote, Configuracoes configuracoes)
        {
            try
            {
                // A missing or invalid user email returns false before the report is built.
                if (!EmailIsValid(configuracoes.usuario?.Email))
                    return false;
                var email = new
                {
                    to = configuracoes.usuario.Email,
                    subject = "FileUP - Relatório do Lote " + lote.loteID,
                    html = await lote.toHTML(configuracoes)
                };
                HttpResponseMessage response = await EnviarAPI("sendTransactionalMail", JsonConvert.SerializeObject(email), "application/json");
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        #endregion
    }
}
