/*
 * Lists the stored batches (Lote) in a grid and lets the user preview a batch as an e-mail or
 * reintegrate its pending files. Settings come from config.json in the user's roaming application
 * data folder, and the caller must fill the public lotes list before the form loads. Reintegration
 * gathers files that were processed but not integrated, sends each to Brudam or ESLCloud depending
 * on which flag is set, and collects them into a new batch with its own GUID and the next batch
 * number. The new batch is then saved to lotes2.5.json, the counter to config.json, and the batch
 * is uploaded, after which the grid is rebuilt from the file just written.
 */
using FileUP.Classes;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FileUP2._5
{
    public partial class FormVisualizaLotes : MetroForm
    {
        /// <summary>
        /// Shared base folder for both JSON files this form reads and writes; it ends with a
        /// backslash so file names are appended directly.
        /// </summary>
        private static string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Infordoc Gestão Documental\\";
        /// <summary>
        /// Set by the caller before the form is shown; the Load handler only fills the grid when it
        /// is non-null, and both row handlers search it, so they expect it to be set.
        /// </summary>
        public List<Lote> lotes = null;
        /// <summary>
        /// Read once when the form is built: the saved settings if config.json exists, otherwise a
        /// default Configuracoes. salvarConfiguracoes later swaps this field for a fresh copy.
        /// </summary>
        Configuracoes configuracoes = File.Exists(folder + "config.json") ?
            Newtonsoft.Json.JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText(folder + "config.json")) : new Configuracoes();

        public FormVisualizaLotes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from lotes; it is also called directly from salvarLotes with null
        /// arguments, which is why it clears any existing rows before adding.
        /// </summary>
        private void FormVisualizaLotes_Load(object sender, EventArgs e)
        {
            if(lotes != null)
            {
                if (dgLotes.Rows.Count > 0)
                {
                    dgLotes.Rows.Clear();
                }
                foreach (var l in lotes)
                {
                    // Each row's text is "Lote {loteID} | {loteIdentifier}", e.g. "Lote 7 |
                    // abc-123". The other handlers recover the identifier from this text by
                    // splitting on the bar, so the format must stay in step with them.
                    dgLotes.Rows.Add(string.Format("Lote {0} | {1}", l.loteID, l.loteIdentifier));
                }

            }
        }

        private void listLotes_DoubleClick(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Previews the selected batch as HTML and, on confirmation, mails the batch report to the
        /// user.
        /// </summary>
        private async void dgLotes_DoubleClick(object sender, EventArgs e)
        {
            if (dgLotes.SelectedCells.Count > 0)
            {
                // Takes the text of the first selected cell, splits on '|', trims the second part
                // and matches it to loteIdentifier; "Lote 7 | abc-123" yields "abc-123".
                var obj = lotes.Find(l => l.loteIdentifier == dgLotes.SelectedCells[0].Value.ToString().Split('|')[1].Trim());
                if (obj != null)
                {
                    Tools t = new Tools();
                    // toHTML builds the preview from the current settings; the result is passed to
                    // the preview form rather than shown here.
                    var htmlout = await obj.toHTML(configuracoes);
                    using FormVisualizaEmail formVisualiza = new FormVisualizaEmail();
                    formVisualiza.configuracoes = configuracoes;
                    formVisualiza.html = htmlout;
                    formVisualiza.ShowDialog();
                    // Only an answer of Yes in the preview form sends the mail, and only when the
                    // user's configured address passes EmailIsValid; otherwise nothing is sent and
                    // no message is shown.
                    if(formVisualiza.result == DialogResult.Yes)
                    {
                        if (t.EmailIsValid(configuracoes.usuario.Email))
                        {
                            await t.sendTransactionalMail(obj, configuracoes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reintegrates the selected batch: retries its pending files against the configured
        /// system, files them into a new batch, saves and uploads it. The form stays disabled
        /// behind a wait window until it ends, and both exit paths re-enable it.
        /// </summary>
        private async void toolReintegrar_ClickAsync(object sender, EventArgs e)
        {
            if (dgLotes.SelectedCells.Count > 0)
            {
                FormAguarde frm = new FormAguarde("Aguarde, reintegrando lote...");
                frm.Show(this);
                this.Enabled = false;
                // Lets the wait window paint before the long awaited work starts.
                Application.DoEvents();
                try
                {
                    var obj = lotes.Find(l => l.loteIdentifier == dgLotes.SelectedCells[0].Value.ToString().Split('|')[1].Trim());
                    // The reintegrated files go into a new batch with a fresh GUID identifier; its
                    // loteID is only assigned once it has at least one file.
                    Lote novoLote = new Lote { loteIdentifier = Guid.NewGuid().ToString() };

                    // Only files already processed but not yet integrated are retried; if neither
                    // the Brudam nor the ESLCloud flag is set, none is added and the warning
                    // branch below runs.
                    foreach (Arquivo a in obj.arquivos.Where(a => a.integrado == false && a.processado == true))
                    {
                        // Brudam takes precedence: when both integraBrudam and integraESLCloud are
                        // set, only this branch runs.
                        if (configuracoes.integraBrudam)
                        {
                            //COMPROVANTES BRUDAM COM CHAVE
                            var novoArquivo = a;
                            var brudam = configuracoes.brudamConfig;
                            Console.WriteLine($"  Arquivo: {a.originalFileName} - Status: {a.status} - Processado: {a.processado} - Integrado: {a.integrado}");
                            // Files whose key is the text "False" skip the integration but are
                            // still added to the new batch below.
                            if (a.integrado == false && a.chave != "False")
                            {
                                try
                                {
                                    string CNPJCliente = string.Empty;
                                    // Direct download address built from the file name, guid and
                                    // table; sending mode 1 below passes it to Brudam instead of
                                    // the file contents.
                                    a.URLDireta = @"https://api.docstore.example/getOCIFile?fileName=" + a.fileName + "&idImagem=" + a.guid + "&tenant=" + a.tabela;
                                    // A 44-character key is an electronic fiscal document access
                                    // key; other lengths are looked up as a Brudam minuta number.
                                    if (a.chave.Length == 44)
                                    {
                                        // Characters 20–21 of the access key are the document
                                        // model; 55 is an NF-e, and then characters 6–19 are the
                                        // issuer's 14-digit CNPJ, used directly as the client.
                                        if (a.chave.Substring(20, 2) == "55")
                                        {
                                            CNPJCliente = a.chave.Substring(6, 14);
                                        }
                                        else
                                        {
                                            // Any other model is treated as a CT-e and its XML is
                                            // fetched from Brudam to find the tomador.
                                            var xmlCTEBrudam = await brudam.getXMLCTe(a.chave);

                                            // An empty or missing answer throws, so the outer
                                            // catch stores the message in OBS and this file stays
                                            // unintegrated.
                                            if (xmlCTEBrudam == null || xmlCTEBrudam.data == null || xmlCTEBrudam.data.Count == 0)
                                            {
                                                throw new Exception("CTE NÃO LOCALIZADO NA BASE BRUDAM OU CHAVE INVÁLIDA\r\n" + xmlCTEBrudam?.data?.FirstOrDefault()?.message);
                                            }
                                            if (xmlCTEBrudam.data[0].xml == null || xmlCTEBrudam.data[0].xml.Length == 0)
                                            {
                                                throw new Exception("XML DO CTE VAZIO OU CHAVE INVÁLIDA NA BASE BRUDAM\r\n" + xmlCTEBrudam.data[0].message);
                                            }
                                            // Brudam returns the XML as Base64; it is decoded as
                                            // UTF-8, parsed, converted to JSON and then bound to
                                            // the typed CT-e model, so nested tags are read as
                                            // properties.
                                            var xml = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xmlCTEBrudam.data[0].xml));
                                            var doc = new System.Xml.XmlDocument();
                                            doc.LoadXml(xml);
                                            var json = Newtonsoft.Json.JsonConvert.SerializeXmlNode(doc, Newtonsoft.Json.Formatting.Indented);
                                            XMLCTEJSONBRUDAM cteBrudam = Newtonsoft.Json.JsonConvert.DeserializeObject<XMLCTEJSONBRUDAM>(json);
                                            // toma3 gives the tomador as a code pointing to one of
                                            // the parties; toma4 carries the tomador's own
                                            // document. A CNPJ is left-padded to 14 digits and a
                                            // CPF to 11, e.g. 1234567000189 becomes
                                            // "01234567000189".
                                            if (cteBrudam.cteProc.CTe.infCte.ide.toma3 != null)
                                            {
                                                switch (cteBrudam.cteProc.CTe.infCte.ide.toma3.toma)
                                                {
                                                    case "0":
                                                        CNPJCliente = cteBrudam.cteProc.CTe.infCte.rem.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.rem.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.rem.CPF.ToString().PadLeft(11, '0'); //remetente
                                                        break;
                                                    case "1":
                                                        CNPJCliente = cteBrudam.cteProc.CTe.infCte.exped.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.exped.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.exped.CPF.ToString().PadLeft(11, '0'); //expedidor
                                                        break;
                                                    case "2":
                                                        CNPJCliente = cteBrudam.cteProc.CTe.infCte.receb.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.receb.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.receb.CPF.ToString().PadLeft(11, '0'); //recebedor
                                                        break;
                                                    case "3":
                                                        CNPJCliente = cteBrudam.cteProc.CTe.infCte.dest.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.dest.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.dest.CPF.ToString().PadLeft(11, '0'); //destinatário
                                                        break;
                                                }
                                            }
                                            else if (cteBrudam.cteProc.CTe.infCte.ide.toma4 != null)
                                            {
                                                CNPJCliente = cteBrudam.cteProc.CTe.infCte.ide.toma4.CNPJ != null ? cteBrudam.cteProc.CTe.infCte.ide.toma4.CNPJ.ToString().PadLeft(14, '0') : cteBrudam.cteProc.CTe.infCte.ide.toma4.CPF.ToString().PadLeft(11, '0'); //tomador
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //BUSCA NA BASE DE MINUTA
                                        var minuta = await brudam.getXMLMinuta(a.chave);
                                        if (minuta != null && minuta.data != null)
                                        {
                                            // The minuta's tomador document number is used as the
                                            // client.
                                            CNPJCliente = minuta.data[0].toma.nDoc;
                                        }

                                    }

                                    // With no client document nothing is sent, and the file keeps
                                    // integrado false.
                                    if (!string.IsNullOrEmpty(CNPJCliente))
                                    {
                                        string base64 = string.Empty;

                                        // tipoEnvio 0 downloads the file and sends its bytes as
                                        // Base64; 1 sends only the direct address. Any other value
                                        // sends nothing and leaves the file's state as it was.
                                        switch (brudam.tipoEnvio)
                                        {
                                            case 0:
                                                HttpClient client = new HttpClient();
                                                HttpRequestMessage request = new HttpRequestMessage();
                                                request.Method = HttpMethod.Get;
                                                request.RequestUri = new Uri(@"https://api.docstore.example/file/" + a.tabela + "/" + a.fileName);

                                                using (HttpResponseMessage response = await client.SendAsync(request))
                                                {
                                                    response.EnsureSuccessStatusCode();
                                                    string body = await response.Content.ReadAsStringAsync();

                                                    // The response body is read twice: as text for the
                                                    // console and as bytes for the Base64 payload.
                                                    base64 = Convert.ToBase64String(await response.Content.ReadAsByteArrayAsync());
                                                    Console.WriteLine(body);
                                                }

                                                // The call returns a pair: Item1 is the success flag
                                                // and Item2 the message stored in OBS; status
                                                // follows the flag, Integrado or Erro.
                                                var brudamResponse = await brudam.registraOcorrenciaComprovanteEntrega(a.chave, CNPJCliente, a.fileName, base64, configuracoes.usuario.Nome);
                                                novoArquivo.integrado = brudamResponse.Item1;
                                                novoArquivo.OBS = brudamResponse.Item2;
                                                novoArquivo.status = novoArquivo.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                                break;
                                            case 1:
                                                var newBrudamResponse = await brudam.registraOcorrenciaComprovanteEntrega(a.chave, CNPJCliente, a.fileName, new Uri(a.URLDireta), configuracoes.usuario.Nome);
                                                novoArquivo.integrado = newBrudamResponse.Item1;
                                                novoArquivo.OBS = newBrudamResponse.Item2;
                                                novoArquivo.status = novoArquivo.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                                break;
                                        }

                                    }
                                    else
                                    {

                                    }
                                    Console.Write(novoArquivo.integrado);
                                }
                                catch (Exception ex)
                                {
                                    // Failures of one file are logged and recorded in OBS, and the
                                    // loop goes on with the next file; status is not changed here.
                                    Console.WriteLine("Erro ao integrar arquivo " + a.originalFileName + ": " + ex.Message);
                                    novoArquivo.integrado = false;
                                    novoArquivo.OBS = ex.Message;
                                }

                            }

                            // Every file reaching this branch is added, integrated or not, so the
                            // new batch can hold files that failed again.
                            novoLote.arquivos.Add(novoArquivo);
                        }
                        else if (configuracoes.integraESLCloud)
                        {
                            Tools t = new Tools();
                            try
                            {
                                // A 44-character key is routed by its model; shorter non-numeric
                                // keys are tried against every ESLCloud config below. Numeric
                                // short keys and longer keys match no branch and are added
                                // unchanged.
                                if (a.processado && configuracoes.configESL.Count > 0 && a.chave.Length == 44)
                                {
                                    // A missing token on the first ESLCloud config skips
                                    // integration for the file, which is still added to the batch.
                                    if (configuracoes.configESL[0].Token != null)
                                    {
                                        // Picks the config whose CNPJRaiz contains characters 6–13
                                        // of the key, the issuer's 8-digit CNPJ root; failing
                                        // that, a config with no CNPJRaiz whose identificador
                                        // matches the settings table name, ignoring case.
                                        ESLCloud config = configuracoes.configESL.Where(c => c.CNPJRaiz != null && c.CNPJRaiz.Contains(a.chave.Substring(6, 8))).FirstOrDefault() ??
                                                          configuracoes.configESL.Where(c => c.CNPJRaiz == null && c.identificador.ToLower() == configuracoes.tabela.ToLower()).FirstOrDefault();
                                        // With no matching config the file is marked as an error
                                        // without contacting ESLCloud.
                                        if (config == null)
                                        {
                                            a.integrado = false;
                                            a.status = a.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                        }
                                        else
                                        {
                                            // Model 57 (CT-e) sends the delivery proof for the
                                            // CT-e; model 55 (NF-e) sends it against the NF-e.
                                            // Each appends the returned message to OBS on a new
                                            // line.
                                            if (57 == Int32.Parse(a.chave.Substring(20, 2)))
                                            {
                                                SSW.RetornoIntegracao integracaoESL = await config.UpCompCTe(a.chave, a.fileName, a);
                                                a.integrado = integracaoESL.sucesso;
                                                a.status = a.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                                a.OBS += "\r\n" + integracaoESL.mensagem;
                                            }

                                            if (55 == Int32.Parse(a.chave.Substring(20, 2)))
                                            {
                                                SSW.RetornoIntegracao integracaoESL = await config.UpCompNFe(a);
                                                a.integrado = integracaoESL.sucesso;
                                                a.status = a.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                                a.OBS += "\r\n" + integracaoESL.mensagem;
                                            }

                                            // When the config also applies an occurrence, the
                                            // occurrence call's result overwrites integrado and
                                            // status, so a proof that was sent but an occurrence
                                            // that failed ends as Erro.
                                            if (config.aplicaOcorrencia)
                                            {
                                                if(a.chave.Length == 44)
                                                {
                                                    if (57 == Int32.Parse(a.chave.Substring(20, 2)))
                                                    {
                                                        a.integrado = await config.UpOcorrenciaCTe(a.chave, a.dataEntrega, configuracoes.usuario.Nome, a.fileName, "", "", a);
                                                        a.status = a.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                                    }

                                                    if (55 == Int32.Parse(a.chave.Substring(20, 2)))
                                                    {
                                                        a.integrado = await config.UpOcorrenciaNFe(a.chave, a.dataEntrega, configuracoes.usuario.Nome, a.fileName, a);
                                                        a.status = a.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                else if (a.processado && configuracoes.configESL.Count > 0 && a.chave.Length < 44 && !t.ISNumeric(a.chave))
                                {
                                    if (configuracoes.configESL[0].Token != null)
                                    {
                                        // Configs are tried in list order; the first that accepts
                                        // the proof ends the loop, after also posting the CT-e
                                        // occurrence if that config applies one. Each attempt
                                        // appends its message to OBS.
                                        foreach (ESLCloud c in configuracoes.configESL)
                                        {
                                            SSW.RetornoIntegracao integracaoESL = await c.UpCompCTe(a.chave, a.fileName, a);
                                            a.integrado = integracaoESL.sucesso;
                                            a.status = a.integrado ? FileUP.Classes.Enum.Status.Integrado : FileUP.Classes.Enum.Status.Erro;
                                            a.OBS += "\r\n" + integracaoESL.mensagem;
                                            if (a.integrado)
                                            {
                                                if (c.aplicaOcorrencia)
                                                {
                                                    await c.UpOcorrenciaCTe(a.chave, a.dataEntrega, configuracoes.usuario.Nome, a.fileName, "", "", a);
                                                    break;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Sits inside the try, so a file whose integration throws is
                                // reported in a message box and left out of the new batch.
                                novoLote.arquivos.Add(a);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show($"ERRO AO INTEGRAR O ARQUIVO {a.originalFileName}:\r\n" + ex.Message, "ERRO DE INTEGRAÇÃO ESLCLOUD\r\n" + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }


                        }
                    }
                    // A batch is only saved and uploaded when at least one file made it in;
                    // otherwise the user gets the two warnings below.
                    if (novoLote.arquivos.Count > 0)
                    {
                        // The batch counter lives in the settings; incrementing it and saving it
                        // right after gives the next reintegration a new number.
                        configuracoes.lotes++;
                        novoLote.loteID = configuracoes.lotes;
                        lotes.Add(novoLote);
                        // Writes the list with the new batch and reloads it from disk, which also
                        // rebuilds the grid.
                        salvarLotes();
                        salvarConfiguracoes();
                        try
                        {
                            //ENVIA O E-MAIL COM RELATÓRIO DE PROCESSAMENTO DO LOTE
                            if (configuracoes.usuario.Email != null)
                            {
                                Tools t = new Tools();
                                // The report mail runs on a pool thread and is not awaited, so its
                                // outcome never reaches the user.
                                Task<Boolean> emailresult = Task.Run(() => t.sendTransactionalMail(novoLote, configuracoes));
                            }

                            FileUP.Classes.Lote.integraLote integraLote = new Lote.integraLote { lote = novoLote, configuracoes = configuracoes };
                            // The batch is searched again by identifier because salvarLotes
                            // replaced lotes with a freshly read list; the upload result is stored
                            // on that copy and saved by the next call.
                            lotes.Find(l => l.loteIdentifier == novoLote.loteIdentifier).integrado = await integraLote.uploadLote();

                            salvarLotes();
                        }
                        catch (Exception ex)
                        {
                            // Rethrows to the outer catch, which closes the wait window and shows
                            // the message.
                            throw;
                        }
                    }
                    else
                    {
                        MessageBox.Show($"NENHUM ARQUIVO VÁLIDO PARA REINTEGRAÇÃO FOI ENCONTRADO NO LOTE SELECIONADO.", $"NENHUM ARQUIVO VÁLIDO PARA REINTEGRAÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        MessageBox.Show($"OPERAÇÃO DISPONÍVEL APENAS PARA INTEGRAÇÃO BRUDAM OU ESLCLOUD, PARA MAIORES INFORMAÇÕES SOLICITE AO SUPORTE", $"ATENÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch(Exception ex)
                {
                    // Any failure here closes the wait window, re-enables the form and returns
                    // before the success message.
                    frm.Dispose();
                    this.Enabled = true;
                    MessageBox.Show($"ERRO AO REINTEGRAR O LOTE:\r\n{ex.Message}", "ERRO NA REINTEGRAÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                frm.Dispose();
                this.Enabled = true;
                MessageBox.Show("REINTEGRAÇÃO CONCLUÍDA COM SUCESSO!", "SUCESSO", MessageBoxButtons.OK, MessageBoxIcon.Information);


            }
        }

        /// <summary>
        /// Writes the whole lotes list to lotes2.5.json, then reads it back, so lotes afterwards
        /// holds objects deserialized from disk rather than the ones just saved.
        /// </summary>
        private void salvarLotes()
        {
            var jsonOutput = Newtonsoft.Json.JsonConvert.SerializeObject(lotes, Newtonsoft.Json.Formatting.Indented);
            // An existing file is deleted before writing; both branches end with the same write.
            if (File.Exists(folder + "lotes2.5.json"))
            {
                File.Delete(folder + "lotes2.5.json");
                File.WriteAllText(folder + "lotes2.5.json", jsonOutput);
            }
            else
            {
                File.WriteAllText(folder + "lotes2.5.json", jsonOutput);
            }
            
            //recarrega grid
            lotes = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Lote>>(File.ReadAllText(folder + "lotes2.5.json"));
            // Calls the Load handler directly to redraw the grid from the reloaded list.
            FormVisualizaLotes_Load(null, null);

        }

        /// <summary>
        /// Saves the settings by copying the listed properties into a new Configuracoes, then
        /// writes it to config.json. Any property not listed here is written with whatever a new
        /// Configuracoes gives it by default.
        /// </summary>
        private async Task salvarConfiguracoes()
        {
            // lotes is clamped at zero, so a negative counter is saved as 0; email is taken from
            // usuario.Email, so it fails if usuario is null.
            Configuracoes c = new Configuracoes
            {
                certificadoPFX = configuracoes.certificadoPFX,
                senhaCertificado = configuracoes.senhaCertificado,
                pastaEntrada = configuracoes.pastaEntrada,
                pastaSaida = configuracoes.pastaSaida,
                tabela = configuracoes.tabela,
                lotes = configuracoes.lotes > 0 ? configuracoes.lotes : 0,
                ocultarProcessados = configuracoes.ocultarProcessados,
                usuario = configuracoes.usuario,
                utilizaCampoExtra = configuracoes.utilizaCampoExtra,
                campoExtra = configuracoes.campoExtra,
                configESL = configuracoes.configESL,
                multiplosCertificados = configuracoes.multiplosCertificados,
                certificados = configuracoes.certificados,
                integraLanveren = configuracoes.integraLanveren,
                configLanveren = configuracoes.configLanveren,
                nomeiaPeloDoc = configuracoes.nomeiaPeloDoc,
                integraGalneto = configuracoes.integraGalneto,
                email = configuracoes.usuario.Email,
                usaTrocaCod = configuracoes.usaTrocaCod,
                campoChave = configuracoes.campoChave,
                campoExterno = configuracoes.campoExterno,
                configuracoesMO = configuracoes.configuracoesMO,
                integraMO = configuracoes.integraMO,
                integraSSW = configuracoes.integraSSW,
                configuracoesSSW = configuracoes.configuracoesSSW,
                configSSW = configuracoes.configSSW,
                configuracoesESLDesk = configuracoes.configuracoesESLDesk,
                ftpExterno = configuracoes.ftpExterno,
                integraESLDesk = configuracoes.integraESLDesk,
                uploadFTPExterno = configuracoes.uploadFTPExterno,
                integraNFServico = configuracoes.integraNFServico,
                firstPageOnly = configuracoes.firstPageOnly,
                leCode39 = configuracoes.leCode39,
                documentosDiversos = configuracoes.documentosDiversos,
                checarDocumentos = configuracoes.checarDocumentos,
                configRuntec = configuracoes.configRuntec,
                integraRuntec = configuracoes.integraRuntec,
                multiCTe_NFe = configuracoes.multiCTe_NFe,
                integraMultiCTe = configuracoes.integraMultiCTe,
                uploadDiretoBucket = configuracoes.uploadDiretoBucket,
                integraBrudam = configuracoes.integraBrudam,
                brudamConfig = configuracoes.brudamConfig,
                isComprovantes = configuracoes.isComprovantes,
                loginSupabase = configuracoes.loginSupabase,
                assinaCertificadoNuvem = configuracoes.assinaCertificadoNuvem,
                certificadosNuvem = configuracoes.certificadosNuvem,
                leituraIA = configuracoes.leituraIA,
                configCRM = configuracoes.configCRM,
                integraCRM = configuracoes.integraCRM,
                integraIxleDex = configuracoes.integraIxleDex,
                integraESLCloud = configuracoes.integraESLCloud,
                integraGWCloud = configuracoes.integraGWCloud,
                configIxleDex = configuracoes.configIxleDex,
                configGWCloud = configuracoes.configGWCloud,
                configTranzit = configuracoes.configTranzit,
                integraTranzit = configuracoes.integraTranzit,
                tenant = configuracoes.tenant,
                integraWayOut = configuracoes.integraWayOut,
                configWayOut = configuracoes.configWayOut,
                integraAPI = configuracoes.integraAPI,
                integraBox = configuracoes.integraBox,
                lerCodigoBarras = configuracoes.lerCodigoBarras,
                moveErro = configuracoes.moveErro,
                verificaDigitos = configuracoes.verificaDigitos,
                splitPrefix = configuracoes.splitPrefix,
                posicaoCaixa = configuracoes.posicaoCaixa,
                importaCaixa = configuracoes.importaCaixa,
                validaSerialScanner = configuracoes.validaSerialScanner,
                serialNumberScanner = configuracoes.serialNumberScanner
            };

            // Replaces the form's settings with the copy, so later reads in this form see exactly
            // what was written.
            configuracoes = c;

            var jsonConfig = Newtonsoft.Json.JsonConvert.SerializeObject(c, Newtonsoft.Json.Formatting.Indented);
            string configFile = folder + "config.json";

            // As with the batches file, an existing config.json is deleted and then written again.
            if (File.Exists(configFile))
            {
                File.Delete(configFile);
                File.WriteAllText(configFile, jsonConfig);

            }
            else
            {
                File.WriteAllText(configFile, jsonConfig);
            }
        }

        private void dgLotes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
