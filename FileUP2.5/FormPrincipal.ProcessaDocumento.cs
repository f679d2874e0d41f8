/*
 * Takes one scanned delivery-proof file (Arquivo) from a raw barcode reading to a stored, uploaded
 * and integrated document, and returns the object. Unless the file is already processed, the key
 * in a.chave goes through a cascade of barcode readers, optional v2 NF/series resolution, URL
 * normalisation and code translation. Only keys that pass a length gate are renamed, signed,
 * uploaded to the bucket or the central API, and then handed to each enabled integration in turn.
 * Each step writes a.processado, a.status, a.integrado and a.OBS, and an early failure returns at
 * once with Status.Erro_leitura or Status.Erro_FileUP. Integrations run in a fixed order and each
 * overwrites a.integrado and a.status, so the last one that runs decides the final state, which is
 * then written back over HTTP when configured for proofs.
 */
using FileUP.Classes;
using static FileUP.Classes.Enum;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using static FileUP.Classes.SSW;

namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        /// <summary>
        /// Does no processing when a.processado is already true; then only the final status
        /// write-back at the end can run. The object passed in is changed in place, and after the
        /// upload step it is replaced by whatever Arquivo the v1 or v2 upload helper returns.
        /// </summary>
        private async Task<Arquivo> processaDocumento(Arquivo a)
        {
            // The file is looked up in originalPath, by fileName when that is not null and by
            // originalFileName otherwise; info.FullName is what the barcode readers and the
            // default output folder use.
            FileInfo info = new(a.originalPath + "\\" + (a.fileName ?? a.originalFileName));
            // Records whether the latest reading can be handed to the v2 NF/series resolver; while
            // it is true, the reader cascade does not declare a read error.
            bool podeResolverNfSerie = false;
            if (!a.processado)
            {
                // Precedence matters: & binds tighter than &&, and && binds tighter than ||. This
                // therefore reads as chave == "False" OR (the key is shorter than numValidar AND
                // usaTrocaCod, integraESLDesk, leCode39 and documentosDiversos are all off AND
                // configESL is empty). With numValidar 44 and usaTrocaCod off, a 20-character key
                // triggers a fresh read. With usaTrocaCod on, the same key is kept for translation
                // further down.
                if (a.chave == "False" || a.chave.Length < numValidar.Value & !configuracoes.usaTrocaCod && !configuracoes.integraESLDesk
                    && configuracoes.configESL.Count == 0 && !configuracoes.leCode39 && !configuracoes.documentosDiversos)
                {
                    // First reader, readDynamsoftBarcode on the file itself; its result replaces
                    // whatever key the object arrived with.
                    a.chave = t.readDynamsoftBarcode(info.FullName);
                    // A reading qualifies for v2 resolution only when leituraIA is on, the tenant
                    // exists with vers "v2", and the text is non-blank and contains a space; such
                    // readings skip the remaining readers.
                    podeResolverNfSerie = configuracoes.leituraIA && configuracoes.tenant != null && configuracoes.tenant.vers == "v2"
                        && !string.IsNullOrWhiteSpace(a.chave) && a.chave.Contains(" ");

                    // Same short-key gate as above, plus the "*DEMO*" marker check, so a result
                    // carrying that marker also counts as a failed read and falls through to the
                    // next reader.
                    if (!podeResolverNfSerie && ((a.chave == "False" || a.chave.Contains("*DEMO*")) || a.chave.Length < numValidar.Value & !configuracoes.usaTrocaCod && !configuracoes.integraESLDesk
                    && configuracoes.configESL.Count == 0 && !configuracoes.leCode39 && !configuracoes.documentosDiversos))
                    {
                        // Second reader, ScanBarCode, which also receives the whole configuration
                        // object.
                        a.chave = t.ScanBarCode(info.FullName, configuracoes);
                        podeResolverNfSerie = configuracoes.leituraIA && configuracoes.tenant != null && configuracoes.tenant.vers == "v2"
                            && !string.IsNullOrWhiteSpace(a.chave) && a.chave.Contains(" ");

                        // The leCode39 and documentosDiversos conditions are no longer part of the
                        // short-key test here, so a short reading under those modes still goes on
                        // to the API reader.
                        if (!podeResolverNfSerie && ((a.chave == "False" || a.chave.Contains("*DEMO*")) || a.chave.Length < numValidar.Value & !configuracoes.usaTrocaCod && !configuracoes.integraESLDesk
                        && configuracoes.configESL.Count == 0))
                        {
                            // Third reader: an IxleDex instance that needs the tenant table name
                            // and a freshly obtained Supabase token before ScanBarcodeViaApi is
                            // called.
                            IxleDex drLeitura = new();
                            drLeitura.tenant = configuracoes.tabela;
                            drLeitura.token = await SupabaseHelper.GetAuthenticatedTokenAsync();
                            // The PDF is converted to a base64 PNG and sent for remote decoding;
                            // the reply becomes the new key.
                            a.chave = await drLeitura.ScanBarcodeViaApi(t.convertPdfToPngBase64(info.FullName, true));
                            // The grouping differs from the earlier gates: this is
                            // (!podeResolverNfSerie and the result is "False" or holds "*DEMO*")
                            // OR (a short key without usaTrocaCod or integraESLDesk and with an
                            // empty configESL). This block is only reached with
                            // podeResolverNfSerie false, so the first half reduces to the
                            // failed-read test.
                            if (!podeResolverNfSerie && (a.chave == "False" || a.chave.Contains("*DEMO*")) || a.chave.Length < numValidar.Value & !configuracoes.usaTrocaCod && !configuracoes.integraESLDesk
                        && configuracoes.configESL.Count == 0)
                            {
                                // The flag is recomputed from the API result, so a space-separated
                                // answer can still go to resolution instead of failing.
                                podeResolverNfSerie = configuracoes.leituraIA && configuracoes.tenant != null && configuracoes.tenant.vers == "v2"
                                    && !string.IsNullOrWhiteSpace(a.chave) && a.chave.Contains(" ");
                                if (!podeResolverNfSerie)
                                {
                                    // All three readers failed and nothing can be resolved, so the
                                    // document is marked as a read error and the rest of the
                                    // pipeline is skipped.
                                    a.processado = false;
                                    a.status = Status.Erro_leitura;
                                    return a;
                                }
                            }
                        }
                    }
                }

                // On a v2 tenant with leituraIA, any key shorter than 44 characters goes to
                // ResolverChaveNfSerieV2, including keys the readers returned directly. 44 is the
                // length of an NF-e or CT-e access key.
                if (configuracoes.leituraIA && a.chave.Length < 44 && configuracoes.tenant != null && configuracoes.tenant.vers == "v2")
                {
                    var resultadoNfSerie = await ResolverChaveNfSerieV2(a);
                    // Resolvido swaps in the resolved key, while EnviarParaErros, Invalido and
                    // Cancelado end with a read error. Any other status keeps the current key and
                    // carries on.
                    if (resultadoNfSerie.Status == StatusResolucaoNfSerie.Resolvido)
                    {
                        a.chave = resultadoNfSerie.ChaveResolvida;
                    }
                    else if (resultadoNfSerie.Status == StatusResolucaoNfSerie.EnviarParaErros || resultadoNfSerie.Status == StatusResolucaoNfSerie.Invalido
                        || resultadoNfSerie.Status == StatusResolucaoNfSerie.Cancelado)
                    {
                        a.processado = false;
                        a.status = Status.Erro_leitura;
                        // The resolver's own observation takes priority. Without one, a
                        // cancellation gets a fixed message and the other failures keep the
                        // existing OBS.
                        a.OBS = !string.IsNullOrEmpty(resultadoNfSerie.ObservacaoErro)
                            ? resultadoNfSerie.ObservacaoErro
                            : resultadoNfSerie.Status == StatusResolucaoNfSerie.Cancelado
                                ? "PROCESSO CANCELADO PELO USUÁRIO (TROCA COD V2)"
                                : a.OBS;
                        return a;
                    }
                }

                // Over-long readings are passed to VerificaResult to extract a key, except in
                // service-invoice and miscellaneous-document modes; & here is a plain logical AND
                // of two booleans.
                if (a.chave.Length > 44 & !configuracoes.integraNFServico && !configuracoes.documentosDiversos)
                {
                    a.chave = t.VerificaResult(a.chave);

                }
                else if (a.chave.Length > 44 && configuracoes.integraNFServico)
                {
                    if (a.chave.StartsWith("/"))
                    {
                        a.chave = a.chave.Substring(1, a.chave.Length - 1);
                        a.chave = "http://" + a.chave;
                    }
                    // The whole string is lowercased before parsing, so both the path checks below
                    // and the codes they extract are lowercase.
                    Uri myUri = new Uri(a.chave.ToLower());
                    if (myUri.AbsolutePath.Contains("jaboatao"))
                    {
                        string code = myUri.AbsoluteUri.ToLower().Replace("/csp/jaboatao/portal/nfsepdfqr.cspwparam=", "").Replace("/csp/jaboatao/portal/nfsepdfqr.csp?wparam=", "").Split('-')[1];
                        a.chave = "JABOATAO_" + code;
                    }
                    else if (myUri.AbsolutePath.Contains("nfe-escada"))
                    {
                        // Builds "ESCADA_nf" + nf + "_cod" + cod from the values ParseQueryString
                        // finds for nf and cod in the URL path.
                        a.chave = "ESCADA_nf" + HttpUtility.ParseQueryString(myUri.AbsolutePath).Get("nf") + "_cod" + HttpUtility.ParseQueryString(myUri.AbsolutePath).Get("cod");
                    }
                    else
                    {
                        // Any other URL is treated like a plain over-long reading. If
                        // VerificaResult still returns more than 44 characters, the barcode is
                        // rejected as unrecognised.
                        a.chave = t.VerificaResult(a.chave);
                        if (a.chave.Length > 44)
                        {
                            atualizaTextBox(DebugBox, "CÓDIGO DE BARRAS NÃO RECONHECIDO\r\n" + a.originalFileName);
                            a.processado = false;
                            a.status = Status.Erro_leitura;
                            return a;
                        }
                    }

                }

                // Short keys are translated through TrocaCod using the configured key field,
                // external field and tenant, and the method waits on the call through Result. Any
                // exception inside, including the two thrown here, turns into a read error with
                // the message logged.
                if (a.chave.Length < 44 & configuracoes.usaTrocaCod)
                {
                    try
                    {
                        string codigo = a.TrocaCod(a.chave, a.tabela, configuracoes.campoChave, configuracoes.campoExterno, configuracoes.tenant).Result;
                        if (string.IsNullOrEmpty(codigo))
                        {
                            throw new Exception("ERRO AO LOCALIZAR O CÓDIGO VIA TROCA COD (NULO OU VÁZIO)");
                        }
                        // The translated code is accepted only when its length equals numValidar
                        // exactly; any other length is reported with the code itself in the
                        // message.
                        if (codigo.Length == numValidar.Value)
                        {
                            a.chave = codigo;
                        }
                        else
                        {
                            throw new Exception("ERRO AO LOCALIZAR O CÓDIGO VIA TROCA COD: " + codigo);
                        }
                    }
                    catch (Exception ex)
                    {
                        atualizaTextBox(DebugBox, ex.Message);
                        a.processado = false;
                        a.status = Status.Erro_leitura;
                        return a;
                    }
                }
                else if (a.chave.Length == 44 && configuracoes.integraESLDesk)
                {
                    try
                    {
                        // For 44-character keys with integraESLDesk, trocaCod maps the key through
                        // the desk configuration. An unchanged result is an error only when
                        // configESL is empty; otherwise the key is kept for the ESL cloud steps
                        // below.
                        string codigo = configuracoes.configuracoesESLDesk.trocaCod(a.chave);
                        if (codigo == a.chave && configuracoes.configESL.Count == 0)
                        {
                            throw new Exception("ERRO AO LOCALIZAR O CÓDIGO VIA TROCA COD (NÃO LOCALIZADO NA VIEW)");
                        }
                        else if (codigo != a.chave)
                        {
                            a.chave = codigo;
                        }
                        else if (configuracoes.configESL.Count == 0)
                        {
                            throw new Exception("ERRO AO LOCALIZAR O CÓDIGO VIA TROCA COD: " + codigo);
                        }
                    }
                    catch (Exception ex)
                    {
                        atualizaTextBox(DebugBox, ex.Message);
                        a.processado = false;
                        a.status = Status.Erro_leitura;
                        return a;
                    }
                }
                else if (configuracoes.documentosDiversos)
                {
                    try
                    {
                        // Only the part before the first underscore is tested as a Guid, so "id_2"
                        // tests "id"; keys without an underscore are tested whole.
                        Guid.TryParse(a.chave.Contains('_') ? a.chave.Split('_')[0] : a.chave, out Guid guid);
                    }
                    catch (Exception ex)
                    {
                        atualizaTextBox(DebugBox, ex.Message);
                        a.processado = false;
                        a.status = Status.Erro_leitura;
                        return a;
                    }
                }

                // Length gate: a key of exactly numValidar characters always proceeds. A shorter
                // key proceeds only when configESL has entries or integraESLDesk,
                // integraNFServico, leCode39 or documentosDiversos is on. Keys that fail this skip
                // every remaining step, leaving a.status as it was.
                if (a.chave.Length == numValidar.Value || (a.chave.Length < numValidar.Value && configuracoes.configESL.Count > 0)
                    || (a.chave.Length < numValidar.Value && configuracoes.integraESLDesk) || (a.chave.Length < numValidar.Value && configuracoes.integraNFServico)
                    || (a.chave.Length < numValidar.Value && configuracoes.leCode39)
                    || (a.chave.Length < numValidar.Value && configuracoes.documentosDiversos))
                {
                    atualizaTextBox(DebugBox, a.chave);
                    // An empty pastaSaida means output goes to the source file's own folder, with
                    // a trailing backslash added.
                    string caminho = configuracoes.pastaSaida.Length == 0 ? Path.GetDirectoryName(info.FullName) + "\\" : configuracoes.pastaSaida;
                    // The name is base + "_" + Brasilia time as yyyy-MM-dd_HH-mm-ss-fffffff + "_"
                    // + guid + original extension. With nomeiaPeloDoc and a 44-digit key, the base
                    // is the nine-digit document number at positions 25–33 without leading zeros,
                    // so "000012345" gives "12345"; otherwise the whole key is used.
                    string fileName = caminho + ((configuracoes.nomeiaPeloDoc && a.chave.Length == 44) ? Tools.RemoveLeadingZeros(a.chave.Substring(25, 9)) : a.chave) + "_" + NtpClient.GetBrasiliaTime().ToString("yyyy-MM-dd_HH-mm-ss-fffffff") + "_" + a.guid + t.GetExtension(info.FullName);
                    if (configuracoes.integraESLDesk)
                    {
                        // In ESLDesk mode the desk configuration's RenomeiaArquivo supplies the
                        // name instead, still prefixed by the output folder.
                        fileName = caminho + configuracoes.configuracoesESLDesk.RenomeiaArquivo(a.chave, configuracoes.pastaSaida + a.originalFileName, configuracoes);
                    }

                    // Already-signed documents keep their current fileName here; only the rename
                    // branch of the signing step gives them the new name.
                    if (!a.assinado)
                    {
                        a.fileName = Path.GetFileName(fileName);
                    }

                    // The defaults come from the single configured certificate, and the two
                    // branches below may override them. When no match is found, their catch blocks
                    // leave these values untouched.
                    string certificadoPFX = configuracoes.certificadoPFX, senhaCertificado = configuracoes.senhaCertificado;
                    if (configuracoes.multiplosCertificados && a.chave.Length == 44)
                    {
                        try
                        {
                            // Characters 6–13 of an access key are the first eight digits of the
                            // issuer's CNPJ, the root used to pick the certificate.
                            Certificado? c = configuracoes.certificados.Find(e => e.cnpjRaiz == a.chave.Substring(6, 8));
                            if (c?.certificado != null)
                            {
                                certificadoPFX = c.certificado;
                                senhaCertificado = c.senha;
                            }
                            else
                            {
                                throw new Exception("ERRO AO LOCALIZAR CERTIFICADO BASEADO NA CHAVE " + a.chave);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    else if (configuracoes.multiplosCertificados && a.chave.Length < 44 && configuracoes.integraBrudam)
                    {
                        try
                        {
                            Brudam b = configuracoes.brudamConfig;
                            // For short keys under Brudam integration, the minuta is fetched, and
                            // the first eight characters of its first entry's nDocEmit select the
                            // certificate.
                            XMLMinutaBrudam minuta = await b.getXMLMinuta(a.chave);
                            Certificado? c = configuracoes.certificados.Find(e => e.cnpjRaiz == minuta.data[0].minuta.nDocEmit.Substring(0, 8));
                            if (c?.certificado != null)
                            {
                                certificadoPFX = c.certificado;
                                senhaCertificado = c.senha;
                            }
                            else
                            {
                                throw new Exception("ERRO AO LOCALIZAR CERTIFICADO BASEADO NA MINUTA " + a.chave);
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }

                    // Guards against a blank key reaching the point where files are written and
                    // uploaded under it.
                    if (string.IsNullOrEmpty(a.chave) || string.IsNullOrWhiteSpace(a.chave))
                    {
                        atualizaTextBox(DebugBox, "ERRO AO PROCESSAR O DOCUMENTO (" + a.originalFileName + "||" + a.fileName + " -- " + a.chave + ")\r\nCHAVE VAZIA OU NULA");
                        a.processado = false;
                        a.status = Status.Erro_leitura;
                        return a;
                    }

                    try
                    {
                        // Three paths: sign locally, sign through a cloud certificate, or, for
                        // documents already signed, only rename the file.
                        if (!a.assinado && !configuracoes.assinaCertificadoNuvem)
                        {
                            // Local signing reads the original file and writes the signed output
                            // under a.fileName in the output folder, or in the source folder when
                            // none is set. The stored password is base64 text decoded as UTF-8.
                            t.AssinaDoc((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, a.originalPath + "\\" + a.originalFileName, certificadoPFX, Encoding.UTF8.GetString(Convert.FromBase64String(senhaCertificado)), a.guid, "");
                            a.assinado = true;
                        }
                        else if (!a.assinado && configuracoes.assinaCertificadoNuvem)
                        {
                            CertificadoNuvem certNuvem;
                            // Cloud certificate choice: for 44-digit keys, by CNPJ root, falling
                            // back to the certificate flagged isDefault; other keys use the
                            // default directly.
                            if (a.chave.Length == 44)
                            {
                                certNuvem = configuracoes.certificadosNuvem.FirstOrDefault(c => c.cnpjRaiz == a.chave.Substring(6, 8));
                                if (certNuvem == null)
                                    certNuvem = configuracoes.certificadosNuvem.FirstOrDefault(c => c.isDefault);
                            }
                            else
                                certNuvem = configuracoes.certificadosNuvem.FirstOrDefault(c => c.isDefault);
                            // The original file is sent as base64 with the tenant identifier and
                            // the user's e-mail, or a fixed address when that e-mail is null.
                            var novoDocumento = await certNuvem.AssinarDocumento(Convert.ToBase64String(File.ReadAllBytes(a.originalPath + "\\" + a.originalFileName)), configuracoes.tenant.tenantIdentifier, configuracoes.usuario.Email ?? "ixledex@vendor.example");
                            // success and signedPdf are read from the reply and cast. A null reply
                            // or false success is turned into an exception and caught below as a
                            // read error.
                            if (novoDocumento != null && (bool)novoDocumento.success)
                            {
                                if (File.Exists((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName))
                                {
                                    File.Delete((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName);
                                }
                                // Any existing target is removed before the signed bytes are
                                // written, and the original is deleted afterwards, so after
                                // success only the signed copy remains.
                                File.WriteAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, Convert.FromBase64String((string)novoDocumento.signedPdf.data));

                                if (File.Exists(a.originalPath + "\\" + a.originalFileName))
                                {
                                    File.Delete(a.originalPath + "\\" + a.originalFileName);
                                }
                                a.assinado = true;
                            }
                            else
                            {
                                throw new Exception("ERRO AO ASSINAR O DOCUMENTO VIA CERTIFICADO NA NUVEM");
                            }
                        }
                        else
                        {
                            // Already-signed files are renamed to the new name. The rename happens
                            // inside the output folder if a copy with the original name is there;
                            // otherwise the file is moved from the source folder.
                            a.fileName = Path.GetFileName(fileName);
                            if (File.Exists((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.originalFileName))
                            {
                                File.Move((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.originalFileName, (configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName);
                            }
                            else
                            {
                                File.Move(a.originalPath + "\\" + a.originalFileName, (configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName);
                                a.fileName = Path.GetFileName(fileName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        atualizaTextBox(DebugBox, "ERRO AO PROCESSAR O DOCUMENTO (" + a.originalFileName + "||" + a.fileName + " -- " + a.chave + ")\r\n" + ex.Message);
                        a.processado = false;
                        a.status = Status.Erro_leitura;
                        return a;
                    }


                    // The size is taken from the final file and passed to the upload calls.
                    FileInfo fileInfo = new FileInfo((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName);
                    long tamanhoArquivo = fileInfo.Length;
                    try
                    {
                        // uploadDiretoBucket sends the file to object storage; otherwise the
                        // central API matching the tenant's vers is called.
                        if (configuracoes.uploadDiretoBucket)
                        {
                            OCI_Bucket bucket = new OCI_Bucket();
                            // Users with origem 1 are sent with an empty user id. The
                            // delivery-date picker's value and its Visible flag are both passed
                            // on.
                            bool status = await bucket.uploadFile("Comprovantes", configuracoes.tabela, a.fileName, Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)), a.chave, a.guid, configuracoes.usuario.origem == 1 ? "" : configuracoes.usuario.idUsuario.ToString(), a.loteIdentifier, tamanhoArquivo, dtDataEntrega.Value, dtDataEntrega.Visible);
                            a.processado = status;
                            // URLDireta is set only on this path, from the table name and file
                            // name under "baixados"; the URL-based Brudam send further down uses
                            // it.
                            a.URLDireta = "https://objectstorage.sa-vinhedo-1.oraclecloud.com/n/YOUR_OCI_NAMESPACE/b/Comprovantes/o/" + configuracoes.tabela + "/baixados/" + a.fileName;
                            // Upload failures are Erro_FileUP, not read errors, and they stop all
                            // integrations.
                            if (!a.processado)
                            {
                                atualizaTextBox(DebugBox, "ERRO AO PROCESSAR O DOCUMENTO (API CENTRAL - BUCKET OCI) (" + a.originalFileName + "||" + a.fileName + " -- " + a.chave + ")");
                                a.processado = false;
                                a.status = Status.Erro_FileUP;
                                return a;
                            }
                        }
                        else
                        {
                            if (configuracoes.tenant.vers == "v1")
                            {
                                // The v1 helper returns the Arquivo to continue with, and its
                                // processado flag decides success.
                                a = await t.UpCompAPI(a, a.chave, a.fileName, Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)), a.tabela, a.loteIdentifier, a.guid, tamanhoArquivo, dtDataEntrega.Value, dtDataEntrega.Visible, configuracoes.usuario.origem == 1 ? "" : configuracoes.usuario.idUsuario.ToString(), 1, chkDevolucao.Checked);
                                if (!a.processado)
                                {
                                    atualizaTextBox(DebugBox, "ERRO AO PROCESSAR O DOCUMENTO (API CENTRAL) (" + a.originalFileName + "||" + a.fileName + " -- " + a.chave + ")");
                                    a.processado = false;
                                    a.status = Status.Erro_FileUP;
                                    return a;
                                }
                            }
                            else if (configuracoes.tenant.vers == "v2")
                            {
                                // A bearer token is fetched only when loginSupabase is on;
                                // otherwise an empty string is sent.
                                string bearer = string.Empty;
                                if (configuracoes.loginSupabase)
                                {
                                    bearer = await SupabaseHelper.GetAuthenticatedTokenAsync();
                                }
                                // With importaCaixa, the box value is the underscore-separated
                                // piece of originalFileName at index posicaoCaixa: "L1_CX9_a.pdf"
                                // with posicaoCaixa "1" gives "CX9".
                                a = await t.UpCompAPIV2(a, a.chave, a.fileName, Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)), a.tabela, a.loteIdentifier, a.guid, tamanhoArquivo, dtDataEntrega.Value, dtDataEntrega.Visible, configuracoes.usuario.origem == 1 ? "" : configuracoes.usuario.idUsuario.ToString(), 1, chkDevolucao.Checked, bearer, configuracoes.importaCaixa ? a.originalFileName.Split('_')[int.Parse(configuracoes.posicaoCaixa)] : string.Empty);
                                if (!a.processado)
                                {
                                    atualizaTextBox(DebugBox, "ERRO AO PROCESSAR O DOCUMENTO (API CENTRAL) (" + a.originalFileName + "||" + a.fileName + " -- " + a.chave + ")");
                                    a.processado = false;
                                    a.status = Status.Erro_FileUP;
                                    return a;
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Exceptions from either upload path, including file reads and parsing
                        // posicaoCaixa, also end as Erro_FileUP.
                        atualizaTextBox(DebugBox, "ERRO AO PROCESSAR O DOCUMENTO (API CENTRAL || BUCKET OCI) (" + a.originalFileName + "||" + a.fileName + " -- " + a.chave + ")\r\n" + ex.Message);
                        a.processado = false;
                        a.status = Status.Erro_FileUP;
                        return a;
                    }

                    // From here on, each enabled integration sets a.integrado and a.status by
                    // itself. When several apply, the last one that runs decides the outcome, so
                    // the order of these blocks matters.
                    if (configuracoes.integraWayOut)
                    {
                        Wayout? wo = configuracoes.configWayOut;
                        if (wo != null)
                        {
                            // The last argument gives GravarBD the key type: 1 for 44-character
                            // access keys, 2 for anything else.
                            a.integrado = await wo.GravarBD(a.chave, a.fileName, configuracoes.tabela, a.chave.Length == 44 ? 1 : 2);
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            a.OBS += a.integrado ? "\r\nINTEGRADO COM WAYOUT" : "\r\nERRO AO INTEGRAR COM WAYOUT";
                        }
                        else
                        {
                            a.integrado = false;
                        }
                    }

                    if (configuracoes.integraIxleDex && a.chave.Length == 44)
                    {

                        // Picks the IxleDex configuration whose cnpjRaiz matches the key's CNPJ
                        // root; with no match, the state from earlier steps stays as it is.
                        IxleDex? dr = configuracoes.configIxleDex.Where(c => c.cnpjRaiz == a.chave.Substring(6, 8)).FirstOrDefault();
                        if (dr != null)
                        {
                            a.integrado = await dr.UploadComprovante(a.chave, Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)));
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            a.OBS += a.integrado ? "\r\nINTEGRADO COM IXLEDEX (" + dr.tenant + ")" : "\r\nERRO AO INTEGRAR COM IXLEDEX (" + dr.tenant + ")";
                        }
                        else
                        {
                        }
                    }

                    if (configuracoes.integraTranzit && a.processado && a.chave.Length == 44)
                    {
                        Tranzit? tranzit = configuracoes.configTranzit.Where(c => c.cnpjRaiz == a.chave.Substring(6, 8)).FirstOrDefault();
                        if (tranzit != null)
                        {
                            // Sends the document number without leading zeros and the full
                            // 14-digit issuer CNPJ at positions 6–19.
                            a.integrado = await tranzit.integraComprovante(Tools.RemoveLeadingZeros(a.chave.Substring(25, 9)), a.chave.Substring(6, 14), Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)));
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            a.OBS += a.integrado ? "\r\nINTEGRADO COM TRANZIT" : "\r\nERRO AO INTEGRAR COM TRANZIT";
                        }
                        else
                        {
                        }
                    }

                    // Runs only for keys whose CNPJ root equals the fixed root in the condition,
                    // uploading by SFTP with the EasyDoc naming.
                    if (configuracoes.integraLanveren && a.chave.Length == 44 && a.chave.Substring(6, 8) == "55885321")
                    {
                        EasyDoc arquivoEasyDoc = new()
                        {
                            chaveAcesso = a.chave,
                            indexador = configuracoes.configLanveren.indexador,
                            nPaginas = 2,
                            protocolo = "",
                            usuarioFTP = configuracoes.configLanveren.usuarioFTP,
                            senhaFTP = configuracoes.configLanveren.senhaFTP
                        };
                        Console.WriteLine(arquivoEasyDoc.getFileNameWithoutExtension());
                        // The path sent is the fileName built earlier; the result sets integrado
                        // and status but adds nothing to OBS.
                        var integracaoLanveren = arquivoEasyDoc.UploadFileToSftp(fileName, "/home/sftp-user/");
                        if (!integracaoLanveren.sucesso)
                        {
                            a.integrado = false;
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                        }
                        else
                        {
                            a.integrado = true;
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                        }
                    }

                    // Works like the previous block but for two fixed CNPJ roots; it also requires
                    // a processed upload and records the returned message in OBS.
                    if (configuracoes.integraCRM && a.processado && a.chave.Length == 44 && (a.chave.Substring(6, 8) == "21426387" || a.chave.Substring(6, 8) == "61158283"))
                    {
                        EasyDoc arquivoEasyDoc = new()
                        {
                            chaveAcesso = a.chave,
                            indexador = configuracoes.configCRM.indexador,
                            nPaginas = 2,
                            protocolo = "",
                            usuarioFTP = configuracoes.configCRM.usuarioFTP,
                            senhaFTP = configuracoes.configCRM.senhaFTP
                        };
                        Console.WriteLine(arquivoEasyDoc.getFileNameWithoutExtension());
                        var integracaoCRM = arquivoEasyDoc.UploadFileToSftp(fileName, "/home/sftp-user/");
                        if (!integracaoCRM.sucesso)
                        {
                            a.integrado = false;
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            a.OBS += "\r\n" + integracaoCRM.mensagem;
                        }
                        else
                        {
                            a.integrado = true;
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            a.OBS += "\r\nINTEGRADO COM EASYDOC CRM (" + integracaoCRM.mensagem + ")";
                        }
                    }

                    // An empty cnpjCliente accepts every issuer; otherwise only keys with the
                    // matching root are sent.
                    if (configuracoes.integraRuntec && a.chave.Length == 44)
                    {
                        if ((string.IsNullOrEmpty(configuracoes.configRuntec.cnpjCliente) || a.chave.Substring(6, 8) == configuracoes.configRuntec.cnpjCliente))
                        {
                            // The shared configRuntec object is loaded with this document's issuer
                            // CNPJ, number (positions 25–33) and series (positions 22–24) before
                            // uploading. These values stay there until the next document
                            // overwrites them.
                            configuracoes.configRuntec.cnpjEmissor = a.chave.Substring(6, 14);
                            configuracoes.configRuntec.nf = int.Parse(a.chave.Substring(25, 9));
                            configuracoes.configRuntec.serieNF = int.Parse(a.chave.Substring(22, 3));

                            if (!configuracoes.configRuntec.usarAPI)
                            {
                                a.integrado = configuracoes.configRuntec.UploadFileToSftp((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, "/prod/");
                                a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            }
                            else
                            {
                                a.integrado = await configuracoes.configRuntec.UploadFileToAPI(a.chave, a.fileName, Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)));
                                a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            }
                        }
                    }

                    // Galneto saves documents only for CT-e keys that yield at least one NF; this
                    // block does not touch integrado or status.
                    if (configuracoes.integraGalneto)
                    {
                        Galneto galneto = new Galneto(a.chave);
                        if (galneto.isCTe)
                        {
                            galneto.getNFs();
                            if (galneto.NFs.Count > 0)
                            {
                                galneto.saveDocuments(a.fileName);
                            }
                        }
                    }

                    if (configuracoes.integraSSW)
                    {
                        try
                        {
                            // A configuration applies when its cnpjRaizChave is "*" or equals the
                            // key's CNPJ root; the Length >= 14 test keeps Substring(6, 8) in
                            // range. When none match, the single configuracoesSSW is used if it is
                            // set.
                            List<SSW> sswAplicaveis = (configuracoes.configSSW != null && configuracoes.configSSW.Count > 0)
                                ? configuracoes.configSSW.Where(c => c.cnpjRaizChave == "*" || (c.cnpjRaizChave != null && a.chave.Length >= 14 && c.cnpjRaizChave == a.chave.Substring(6, 8))).ToList()
                                : new List<SSW>();
                            if (sswAplicaveis.Count == 0 && configuracoes.configuracoesSSW != null)
                            {
                                sswAplicaveis.Add(configuracoes.configuracoesSSW);
                            }
                            // Success means at least one configuration accepted the document, and
                            // each reply's domain and message is appended to OBS.
                            bool algumSucessoSSW = false;
                            foreach (var sswConfig in sswAplicaveis)
                            {
                                // metodo 1 sends only the key, table and tenant version. Any other
                                // metodo also sends the user name and the file converted to base64
                                // JPG.
                                var retornoSSW = sswConfig.metodo == 1 ? sswConfig.UpCompSSW(a.chave, configuracoes.tabela, configuracoes.tenant.vers).Result
                                : sswConfig.metodo == 2 ? sswConfig.UpCompSSW(a.chave, configuracoes.tabela, configuracoes.usuario.Nome, t.convertPdftoJpgBase64((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, true), configuracoes.tenant.vers).Result
                                : sswConfig.UpCompSSW(a.chave, configuracoes.tabela, configuracoes.usuario.Nome, t.convertPdftoJpgBase64((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, true), configuracoes.tenant.vers).Result;
                                algumSucessoSSW = algumSucessoSSW || retornoSSW.sucesso;
                                a.OBS += sswConfig.domain + " - " + retornoSSW.mensagem;
                            }
                            a.integrado = algumSucessoSSW;
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                        }
                        catch (Exception ex)
                        {
                            a.integrado = false;
                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            a.OBS += ex.Message;
                        }
                    }

                    // Numeric keys shorter than 44 characters are recorded in the desk database
                    // together with the file name.
                    if (configuracoes.integraESLDesk && a.chave.Length < 44 && t.ISNumeric(a.chave))
                    {
                        a.integrado = configuracoes.configuracoesESLDesk.gravaBD(a.chave, a.fileName);
                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                    }

                    if (configuracoes.uploadFTPExterno)
                    {
                        try
                        {
                            // FTP copy failures are only logged; they do not change processado,
                            // integrado or status.
                            configuracoes.ftpExterno.UploadFileToFTP((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, a.fileName);
                        }
                        catch (Exception ex)
                        {
                            atualizaTextBox(DebugBox, "ERRO AO REALIZAR UPLOAD PARA O FTP:\r\n" + ex.Message);
                        }
                    }

                    if (configuracoes.configESL.Count > 0 && a.chave.Length < 44 && t.ISNumeric(a.chave))
                    {
                        // Only active configurations with integraIDFrete are tried, in list order,
                        // and the first success ends the loop. The state starts as an integration
                        // error, so it stays that way when none succeeds.
                        List<ESLCloud>? eslConfigs = configuracoes.configESL.FindAll(c => c.Ativo && c.integraIDFrete);
                        a.integrado = false;
                        a.status = Status.Erro_integracao;
                        foreach (ESLCloud? eslConfig in eslConfigs)
                        {
                            try
                            {
                                RetornoIntegracao integracaoESL = await eslConfig.UpCompIdFrete(a.chave, Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)), a);
                                a.OBS += "\r\n" + integracaoESL.mensagem;
                                if (integracaoESL.sucesso)
                                {
                                    if (eslConfig.aplicaOcorrencia)
                                    {
                                        // On success, an occurrence is also posted when the
                                        // configuration asks for one; that call's result is not
                                        // stored.
                                        await eslConfig.UpOcorrenciaCTe(a.chave,
                                                                        a.dataEntrega,
                                                                        configuracoes.usuario.Nome,
                                                                        a.fileName,
                                                                        "",
                                                                        "",
                                                                        a);
                                    }
                                    a.integrado = true;
                                    a.status = Status.Concluido;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                a.integrado = false;
                                a.status = Status.Erro_integracao;
                                atualizaTextBox(DebugBox, ex.Message);
                            }
                        }
                    }
                    // cnpjRaiz may hold one root or a comma-separated list. The list form loops
                    // and runs the integration for each entry equal to the key's root.
                    if (configuracoes.integraMO && a.chave.Length == 44 && configuracoes.configuracoesMO.cnpjRaiz.Contains(','))
                    {
                        string[] cnpj = configuracoes.configuracoesMO.cnpjRaiz.Split(',');
                        foreach (string item in cnpj)
                        {
                            if (configuracoes.integraMO && a.chave.Substring(6, 8) == item)
                            {
                                MO_TMS moConfig = configuracoes.configuracoesMO;
                                // The MO_TMS object is shared configuration, so its images and
                                // both keys are reset before each document. Without this, the
                                // previous document's key or image would be sent again.
                                moConfig.imagens = new List<Imagen>();
                                moConfig.chave = moConfig.chaveCte = null;
                                // Characters 20–21 of an access key are the model: 57 marks a CT-e
                                // and fills chaveCte, 55 an NF-e and fills chave. Any other model
                                // leaves both null.
                                if (int.Parse(a.chave.Substring(20, 2)) == 57)
                                {
                                    moConfig.chaveCte = a.chave;
                                }
                                else if (int.Parse(a.chave.Substring(20, 2)) == 55)
                                {
                                    moConfig.chave = a.chave;
                                }
                                // One image is attached, named after the file with a ".jpg"
                                // extension.
                                moConfig.imagens.Add(new Imagen
                                {
                                    nomeImagem = Path.GetFileNameWithoutExtension(a.fileName) + ".jpg",
                                    base64 = t.convertPdftoJpgBase64((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, true)
                                });
                                a.integrado = await moConfig.integraCanhoto();
                                a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            }
                        }
                    }
                    else if (configuracoes.integraMO && a.chave.Length == 44 && a.chave.Substring(6, 8) == configuracoes.configuracoesMO.cnpjRaiz)
                    {
                        // Single-root form of the same MO_TMS integration, with the same reset and
                        // model check.
                        MO_TMS moConfig = configuracoes.configuracoesMO;
                        moConfig.imagens = new List<Imagen>();
                        moConfig.chave = moConfig.chaveCte = null;
                        if (int.Parse(a.chave.Substring(20, 2)) == 57)
                        {
                            moConfig.chaveCte = a.chave;
                        }
                        else if (int.Parse(a.chave.Substring(20, 2)) == 55)
                        {
                            moConfig.chave = a.chave;
                        }
                        moConfig.imagens.Add(new Imagen
                        {
                            nomeImagem = Path.GetFileNameWithoutExtension(a.fileName) + ".jpg",
                            base64 = t.convertPdftoJpgBase64((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, true)
                        });
                        a.integrado = await moConfig.integraCanhoto();
                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                    }

                    if (configuracoes.integraMultiCTe && a.chave.Length == 44)
                    {
                        // Every configuration whose comma-separated CNPJRaiz contains the key's
                        // root is used, so one key can go to several configurations, and the last
                        // reply decides the state.
                        foreach (MultiCTe_NFe? configMulti in configuracoes.multiCTe_NFe)
                        {
                            foreach (string item in configMulti.CNPJRaiz.Split(','))
                            {
                                if (a.chave.Substring(6, 8) == item)
                                {
                                    // Two-step send: the image is streamed first. Only if that
                                    // reply's status is "true" is the returned object linked to
                                    // the key and delivery date.
                                    var resultStream = await configMulti.EnviarStreamImagemCanhoto(t.convertPdftoJpgBase64((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName, true), configMulti.usaHttp);
                                    if (resultStream.sEnvelope.sBody.EnviarStreamImagemCanhotoResponse.EnviarStreamImagemCanhotoResult.aStatus == "true")
                                    {
                                        var resultEnviarImagemCanhoto = await configMulti.EnviarImagemCanhoto(resultStream.sEnvelope.sBody.EnviarStreamImagemCanhotoResponse.EnviarStreamImagemCanhotoResult.aObjeto, a.chave, dtDataEntrega.Value, configMulti.usaHttp);
                                        a.integrado = resultEnviarImagemCanhoto.sEnvelope.sBody.EnviarImagemCanhotoResponse.EnviarImagemCanhotoResult.aStatus == "true";
                                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                                    }
                                }
                            }
                        }
                    }

                    try
                    {

                        // Everything inside shares one catch, so any error in the lookup or the
                        // send ends as an integration error with a log message.
                        if (configuracoes.integraBrudam)
                        {
                            Brudam brudam = configuracoes.brudamConfig;
                            string CNPJCliente = string.Empty;

                            if (a.chave.Length == 44)
                            {
                                // For an NF-e (model 55) the client is the issuer taken from the
                                // key itself, positions 6–19; other 44-character keys are looked
                                // up as CT-e.
                                if (a.chave.Substring(20, 2) == "55")
                                {
                                    CNPJCliente = a.chave.Substring(6, 14);
                                }
                                else
                                {
                                    XMLCTEBrudam? cte = await brudam.getXMLCTe(a.chave);
                                    if (cte != null && cte.data != null && cte.data.Count > 0)
                                    {
                                        if (cte.data[0].xml == null || cte.data[0].xml?.Length == 0)
                                        {
                                            throw new Exception("XML DO CTE VAZIO OU CHAVE INVÁLIDA NA BASE BRUDAM\r\n" + cte.data[0].message);
                                        }
                                        // The CT-e XML arrives base64-encoded. It is decoded,
                                        // parsed and converted to JSON with Newtonsoft so that it
                                        // can be read as XMLCTEJSONBRUDAM.
                                        string xml = Encoding.UTF8.GetString(Convert.FromBase64String(cte.data[0].xml));
                                        XmlDocument doc = new XmlDocument();
                                        doc.LoadXml(xml);
                                        string json = Newtonsoft.Json.JsonConvert.SerializeXmlNode(doc, Newtonsoft.Json.Formatting.Indented);
                                        XMLCTEJSONBRUDAM cteBrudam = Newtonsoft.Json.JsonConvert.DeserializeObject<XMLCTEJSONBRUDAM>(json);
                                        if (cteBrudam.cteProc.CTe.infCte.ide.toma3 != null)
                                        {
                                            // toma3.toma selects the CT-e service taker: 0 rem, 1
                                            // exped, 2 receb, 3 dest. A CNPJ is left-padded to 14
                                            // digits and a CPF to 11.
                                            switch (cteBrudam.cteProc.CTe.infCte.ide.toma3.toma)
                                            {
                                                case "0":
                                                    CNPJCliente = cteBrudam.cteProc.CTe.infCte.rem.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.rem.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.rem.CPF.ToString().PadLeft(11, '0');
                                                    break;
                                                case "1":
                                                    CNPJCliente = cteBrudam.cteProc.CTe.infCte.exped.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.exped.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.exped.CPF.ToString().PadLeft(11, '0');
                                                    break;
                                                case "2":
                                                    CNPJCliente = cteBrudam.cteProc.CTe.infCte.receb.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.receb.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.receb.CPF.ToString().PadLeft(11, '0');
                                                    break;
                                                case "3":
                                                    CNPJCliente = cteBrudam.cteProc.CTe.infCte.dest.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.dest.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.dest.CPF.ToString().PadLeft(11, '0');
                                                    break;
                                            }
                                        }
                                        else if (cteBrudam.cteProc.CTe.infCte.ide.toma4 != null)
                                            CNPJCliente = cteBrudam.cteProc.CTe.infCte.ide.toma4.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.ide.toma4.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.ide.toma4.CPF.ToString().PadLeft(11, '0');
                                    }
                                    else
                                    {
                                        throw new Exception("CTE NÃO LOCALIZADO NA BASE BRUDAM OU CHAVE INVÁLIDA\r\n" + cte?.data?.FirstOrDefault()?.message);
                                    }
                                }
                            }
                            else
                            {
                                // Short keys are treated as minutas, and the taker's nDoc from the
                                // first entry is used as it is.
                                XMLMinutaBrudam minuta = await brudam.getXMLMinuta(a.chave);
                                CNPJCliente = minuta.data[0].toma.nDoc;
                            }

                            // Without a client document nothing is sent, and status stays as the
                            // previous integration set it.
                            if (!string.IsNullOrEmpty(CNPJCliente))
                            {
                                switch (brudam.tipoEnvio)
                                {
                                    case 0:
                                        // tipoEnvio 0 sends the file as base64, and 1 sends
                                        // URLDireta instead. Any other value sends nothing but
                                        // still sets status from the current integrado.
                                        var brudamResponse0 = await brudam.registraOcorrenciaComprovanteEntrega(a.chave, CNPJCliente, a.fileName, Convert.ToBase64String(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName)), configuracoes.usuario.Nome);
                                        a.integrado = brudamResponse0.Item1;
                                        a.OBS += brudamResponse0.Item2;
                                        break;
                                    case 1:
                                        var brudamResponse1 = await brudam.registraOcorrenciaComprovanteEntrega(a.chave, CNPJCliente, a.fileName, new Uri(a.URLDireta), configuracoes.usuario.Nome);
                                        a.integrado = brudamResponse1.Item1;
                                        a.OBS += brudamResponse1.Item2;
                                        break;
                                }

                                a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        a.integrado = false;
                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                        a.OBS += ex.Message;
                        atualizaTextBox(DebugBox, "ERRO AO INTEGRAR COM O BRUDAM, VERIFIQUE MANUALMENTE!\r\n" + ex.Message);
                    }

                    if (configuracoes.integraGWCloud)
                    {
                        GWCloud gwCloud = configuracoes.configGWCloud;
                        // This call converts the file's bytes rather than its path.
                        bool integracaoGWCloud = await gwCloud.cadastraOcorrencia(a.chave, configuracoes.usuario.Nome, t.convertPdftoJpgBase64(File.ReadAllBytes((configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : a.originalPath) + "\\" + a.fileName), true));
                        a.integrado = integracaoGWCloud;
                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                        a.OBS += a.integrado ? "" : "\r\nERRO AO INTEGRAR NA API GWCLOUD";
                    }

                    // Cleanup after a successful upload: a leftover copy named fileName in the
                    // source folder is deleted.
                    if (a.processado)
                    {
                        if (File.Exists(a.originalPath + "\\" + a.fileName))
                        {
                            File.Delete(a.originalPath + "\\" + a.fileName);
                        }

                        if (configuracoes.pastaSaida.Length > 0 && configuracoes.nomeiaPeloDoc) // Tratativa para salvar o documento na pasta de saída, em caso de rename
                        {
                            // Renames the output copy in outPath to the document number, so
                            // "000012345" gives "12345.pdf". If that name is taken, the first free
                            // suffix is used: "12345_001.pdf", then "_002".
                            if (File.Exists(a.outPath + a.fileName))
                            {
                                if (!File.Exists(a.outPath + Tools.RemoveLeadingZeros(a.chave.Substring(25, 9)) + ".pdf"))
                                {
                                    File.Move(a.outPath + a.fileName, a.outPath + Tools.RemoveLeadingZeros(a.chave.Substring(25, 9)) + ".pdf");

                                }
                                else
                                {
                                    // x starts at 1 and grows until no file with that three-digit
                                    // suffix exists.
                                    int x = 1;
                                    while (File.Exists(a.outPath + Tools.RemoveLeadingZeros(a.chave.Substring(25, 9)) + "_" + x.ToString().PadLeft(3, '0') + ".pdf"))
                                    {
                                        x++;
                                    }
                                    File.Move(a.outPath + a.fileName, a.outPath + Tools.RemoveLeadingZeros(a.chave.Substring(25, 9)) + "_" + x.ToString().PadLeft(3, '0') + ".pdf");
                                }
                            }
                        }
                    }

                    try
                    {
                        // configLocalizada becomes false only when no ESL configuration matches a
                        // 44-character key, which also skips the XML check further down.
                        bool configLocalizada = true;
                        if (a.processado)
                        {
                            if (configuracoes.configESL.Count > 0 && a.chave.Length == 44)
                            {
                                if (configuracoes.configESL[0].Token != null)
                                {
                                    // Lookup order: first a configuration whose CNPJRaiz contains
                                    // the key's root, otherwise one with no CNPJRaiz whose
                                    // identificador equals the table name, ignoring case.
                                    ESLCloud? config = configuracoes.configESL.Where(c => c.CNPJRaiz != null && c.CNPJRaiz.Contains(a.chave.Substring(6, 8))).FirstOrDefault() ??
                           configuracoes.configESL.Where(c => c.CNPJRaiz == null && c.identificador.ToLower() == configuracoes.tabela.ToLower()).FirstOrDefault();
                                    if (config == null)
                                    {
                                        atualizaTextBox(DebugBox, "ERRO AO LOCALIZAR AS CONFIGURAÇÕES PARA O CNPJ RAIZ: " + a.chave.Substring(6, 8));
                                        a.integrado = false;
                                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                                        configLocalizada = false;
                                    }
                                    else
                                    {
                                        // Model 57 posts a CT-e proof and model 55 an NF-e proof;
                                        // both record their message in OBS.
                                        if (57 == int.Parse(a.chave.Substring(20, 2)))
                                        {
                                            RetornoIntegracao integracaoESL = await config.UpCompCTe(a.chave, a.fileName, a);
                                            a.integrado = integracaoESL.sucesso;
                                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                                            a.OBS += "\r\n" + integracaoESL.mensagem;
                                        }
                                        if (55 == int.Parse(a.chave.Substring(20, 2)))
                                        {
                                            RetornoIntegracao integracaoESL = await config.UpCompNFe(a);
                                            a.integrado = integracaoESL.sucesso;
                                            a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                                            a.OBS += "\r\n" + integracaoESL.mensagem;
                                        }
                                        // With aplicaOcorrencia, the occurrence result overwrites
                                        // the proof result in integrado and status.
                                        if (config.aplicaOcorrencia)
                                        {
                                            if (a.chave.Length == 44)
                                            {
                                                if (57 == int.Parse(a.chave.Substring(20, 2)))
                                                {
                                                    a.integrado = await config.UpOcorrenciaCTe(a.chave,
                                                                                        a.dataEntrega,
                                                                                        configuracoes.usuario.Nome,
                                                                                        a.fileName,
                                                                                        "",
                                                                                        "",
                                                                                        a);
                                                    a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                                                }
                                                else if (55 == int.Parse(a.chave.Substring(20, 2)))
                                                {
                                                    a.integrado = await config.UpOcorrenciaNFe(a.chave,
                                                    a.dataEntrega,
                                                    configuracoes.usuario.Nome,
                                                    a.fileName,
                                                    a);
                                                    a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (configuracoes.configESL.Count > 0 && a.chave.Length < 44 && !t.ISNumeric(a.chave))
                            {
                                // Non-numeric short keys are tried against each configuration in
                                // order until one accepts the CT-e proof; that configuration may
                                // also post an occurrence.
                                if (configuracoes.configESL[0].Token != null)
                                {
                                    foreach (ESLCloud c in configuracoes.configESL)
                                    {
                                        RetornoIntegracao integracaoESL = await c.UpCompCTe(a.chave, a.fileName, a);
                                        a.integrado = integracaoESL.sucesso;
                                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                                        a.OBS += "\r\n" + integracaoESL.mensagem;
                                        if (a.integrado)
                                        {
                                            if (c.aplicaOcorrencia)
                                            {
                                                await c.UpOcorrenciaCTe(a.chave,
                                                    a.dataEntrega,
                                                    configuracoes.usuario.Nome,
                                                    a.fileName,
                                                    "",
                                                    "",
                                                    a);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (configLocalizada && configuracoes.configESL.Count > 0)
                        {
                            // The token and downloadXML flags are read from the first ESL
                            // configuration only.
                            if (configuracoes.configESL[0].Token != null && configuracoes.configESL[0].downloadXML)
                            {
                                if (a.chave.Length == 44)
                                {
                                    if (57 == int.Parse(a.chave.Substring(20, 2)))
                                    {
                                        // When validaXML reports false for a CT-e key, the
                                        // matching configuration is looked up by CNPJ root, or by
                                        // table name for entries without one.
                                        bool validaXMLLocalizado = t.validaXML(a.chave, configuracoes.tabela).Result;
                                        if (!validaXMLLocalizado)
                                        {
                                            ESLCloud? config = configuracoes.configESL.Find(c => c.CNPJRaiz != null ? c.CNPJRaiz.Contains(a.chave.Substring(6, 8)) : c.identificador.ToLower() == configuracoes.tabela.ToLower());
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        // Errors in the ESL steps mark the document as an integration error and
                        // keep the message in OBS.
                        a.integrado = false;
                        a.status = a.integrado ? Status.Concluido : Status.Erro_integracao;
                        a.OBS += ex2.Message;
                    }
                }
            }
            // Runs on every call whose status is Concluido or Erro_integracao, including documents
            // that arrived already processed. It posts a text command that sets integrado to 1 for
            // Concluido and 0 otherwise on the row matching the guid.
            if ((a.status == Status.Concluido || a.status == Status.Erro_integracao) && configuracoes.isComprovantes)
            {
                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, "https://api.vendor.example/novaGen?raw");
                    request.Headers.Add("x-api-key", "YOUR_API_KEY");
                    // Single quotes in the guid text are doubled before it is placed inside the
                    // quoted literal.
                    var content = new StringContent("use comprovantes\r\n" +
                        "update tbdImagens set integrado = " + ((a.status == Status.Concluido) ? 1 : 0) + " where idImagem = '" + Convert.ToString(a.guid)?.Replace("'", "''") + "'", null, "text/plain");
                    request.Content = content;
                    var response = await client.SendAsync(request);
                    // The reply body is written to the console.
                    Console.WriteLine(await response.Content.ReadAsStringAsync());
                }
            }
            return a;

        }
    }
}
