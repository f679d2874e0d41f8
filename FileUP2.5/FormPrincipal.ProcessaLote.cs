/*
 * Processes one batch of PDFs from the input folder, or from its "erros" subfolder when
 * reprocessing, and turns each file into an Arquivo record. It first finds each file's key from
 * its name, a barcode, the AI reader or a v2 resolution step, and can offer the user a manual
 * correction dialog. It then calls processaDocumento and moves failed files into the "erros"
 * subfolder. Files that fail early are also moved there and recorded with an OBS text. Records
 * collect in one Lote, which is saved, optionally mailed in the background, and uploaded once the
 * loop ends.
 */
using FileUP.Classes;
using Microsoft.Web.WebView2.Core;
using MetroFramework.Forms;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        /// <summary>
        /// When erros is true the files come from pastaEntrada + "erros" and every key starts as
        /// "False". pastaEntrada is joined to "erros" with no separator, so it must already end
        /// with one.
        /// </summary>
        private async Task processaLote(bool erros)
        {
            // The confirmation only appears while the delivery-date picker is shown. Answering
            // anything but Yes returns before any UI state or file is touched.
            if (dtDataEntrega.Visible)
            {
                if (MessageBox.Show($"Deseja prosseguir e realizar as baixas com a data {dtDataEntrega.Value.ToString("dd-MM-yyyy")}?", "ATENÇÃO", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            metroProgressBar1.Value = 0;
            // Stays disabled for the whole run and is re-enabled after the loop, whether it ended
            // normally or through a break.
            btnVerificaPasta.Enabled = false;
            // Each main record copies this GUID into loteIdentifier. The numeric loteID is only
            // given once the batch is saved after the loop.
            Lote l = new Lote { loteIdentifier = Guid.NewGuid().ToString() };
            bool perguntarCorrecaoManualIA = true; // controla se deve perguntar pra mover pra erro em caso de problemas na IA ou se faz atomaticamente a partir da ocorrencia escolhida pelo usuario na primeira vez

            // Contar total de arquivos a processar
            metroProgressBar1.Maximum = Directory.GetFiles(!erros ? configuracoes.pastaEntrada : configuracoes.pastaEntrada + "erros", "*.pdf").Length;
            // The maximum is the PDF count at the start. The bar only moves for files that reach
            // processaDocumento, so files sent to errors earlier leave it short of the maximum.
            lblTotalArquivos.Text = string.Format("{0}/{1}", metroProgressBar1.Value, metroProgressBar1.Maximum);
            lblTotalArquivos.Refresh();

            // Directory.GetFiles returns a fixed array. Files moved into the "erros" folder during
            // a reprocessing run are therefore not picked up again by this loop.
            foreach (string file in Directory.GetFiles(!erros ? configuracoes.pastaEntrada : configuracoes.pastaEntrada + "erros", "*.pdf"))
            {
                // Corrupted PDFs skip all key detection. They are moved to errors and recorded
                // with processado false, so they count in the final error total.
                if (t.IsPdfCorrupted(file))
                {
                    atualizaTextBox(DebugBox, $"ERRO ARQUIVO CORROMPIDO! {Path.GetFileName(file)}");
                    if (!Directory.Exists(configuracoes.pastaEntrada + "erros"))
                        Directory.CreateDirectory(configuracoes.pastaEntrada + "erros");
                    if (File.Exists(file))
                    {
                        string guidError = Guid.NewGuid().ToString();
                        // The new GUID suffix keeps two files with the same name from colliding in
                        // the error folder. That GUID is also stored on the error record so the
                        // moved file can be matched to it.
                        File.Move(file, $@"{configuracoes.pastaEntrada}erros\{GetSafeFileNameWithoutExtension(file)}_{guidError}.pdf");
                        // The error label is recounted from the folder after every move. It shows
                        // every PDF in "erros", including ones left from earlier runs.
                        lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
                        lblTotalErros.Refresh();
                        // The key is the part of the file name before the first underscore. For
                        // "123_scan.pdf" that is "123", and for a name with no underscore it is
                        // the whole name with extension.
                        l.arquivos.Add(new Arquivo
                        {
                            assinado = false,
                            chave = Path.GetFileName(file).Split('_')[0],
                            integrado = false,
                            processado = false,
                            status = FileUP.Classes.Enum.Status.Error,
                            guid = guidError,
                            OBS = "ARQUIVO CORROMPIDO"
                        });
                    }
                    continue;
                }
                string guid = Guid.NewGuid().ToString();
                // The key depends on the part of the name before the first underscore. In error
                // mode it is "False". A prefix of "IA" stays "IA". Otherwise the prefix is used if
                // t.ISNumeric accepts it, or if it is not "False" while ESL settings exist or
                // Code39 reading is on. In every other case t.LookBarcode reads it from the PDF.
                Arquivo arquivoOriginal = new Arquivo
                {
                    originalFileName = Path.GetFileName(file),
                    originalPath = Path.GetDirectoryName(file),
                    outPath = configuracoes.pastaSaida.Length > 0 ? configuracoes.pastaSaida : null,
                    tabela = configuracoes.tabela,
                    chave = erros ? "False" : Path.GetFileNameWithoutExtension(file).Split('_')[0] == "IA" ? "IA" : t.ISNumeric(Path.GetFileNameWithoutExtension(file).Split('_')[0]) || Path.GetFileNameWithoutExtension(file).Split('_')[0] != "False" && (configuracoes.configESL.Count > 0 || configuracoes.leCode39) ? Path.GetFileNameWithoutExtension(file).Split('_')[0] : t.LookBarcode(file, configuracoes),
                    assinado = t.VerifyDocSign(file),
                    processado = false,
                    loteID = 0,
                    guid = guid,
                    dataEntrega = new DateTime(),
                    status = FileUP.Classes.Enum.Status.Processing,
                    loteIdentifier = l.loteIdentifier // Adicionar identificador do lote
                };

                // Verificar se o arquivo deve ser lido via IA
               if (arquivoOriginal.chave == "IA" && configuracoes.leituraIA)
                {
                    // The whole PDF is sent to the AI reader as base64. The rebuilt full path is
                    // also passed along.
                    string base64 = Convert.ToBase64String(File.ReadAllBytes(arquivoOriginal.originalPath + "\\" + arquivoOriginal.originalFileName));
                    string caminhoCompleto = arquivoOriginal.originalPath + "\\" + arquivoOriginal.originalFileName;

                    // The flag comes from the local declared above and is passed by value.
                    // ProcessarDocumentoComIA receives whatever value it has at this call.
                    ResultadoProcessamentoIA resultadoIA = await ProcessarDocumentoComIA(base64, arquivoOriginal.originalFileName, caminhoCompleto, perguntarCorrecaoManualIA);
                    if(!perguntarCorrecaoManualIA)
                    {
                        perguntarCorrecaoManualIA = false;
                        atualizaTextBox(DebugBox, "Próximas ocorrências serão movidas automaticamente para erros");
                    }
                    // A failed AI read moves the file to errors. The OBS records whether the
                    // Paddle fallback was also tried, plus the error message.
                    if (!resultadoIA.Sucesso)
                    {
                        atualizaTextBox(DebugBox, $"ERRO: {resultadoIA.MensagemErro}\r\n{arquivoOriginal.originalFileName}");

                        if (!Directory.Exists(configuracoes.pastaEntrada + "erros"))
                            Directory.CreateDirectory(configuracoes.pastaEntrada + "erros");
                        
                        if (File.Exists(file))
                        {
                            string guidError = Guid.NewGuid().ToString();
                            // Same move-and-record pattern as for corrupted files, so the error
                            // entry carries the GUID used in the new file name.
                            File.Move(file, $@"{configuracoes.pastaEntrada}erros\{GetSafeFileNameWithoutExtension(file)}_{guidError}.pdf");
                            lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
                            lblTotalErros.Refresh();
                            l.arquivos.Add(new Arquivo
                            {
                                assinado = false,
                                chave = Path.GetFileName(file).Split('_')[0],
                                integrado = false,
                                processado = false,
                                status = FileUP.Classes.Enum.Status.Error,
                                guid = guidError,
                                OBS = $"ERRO AO PROCESSAR DOCUMENTO VIA IA{(resultadoIA.UsouFallback ? " (TENTOU FALLBACK PADDLE)" : "")} - {resultadoIA.MensagemErro}"
                            });
                        }
                        continue;
                    }

                    // Verificar múltiplas opções
                    if (resultadoIA.DadosCompletos != null &&
                        resultadoIA.DadosCompletos.data.Count > 1)
                    {
                        // Mostrar formulário para seleção
                    using FormSelecaoNF formSelecao = new FormSelecaoNF(
                        resultadoIA.DadosCompletos,
                        arquivoOriginal.originalPath.EndsWith("\\") ?
                            arquivoOriginal.originalPath + arquivoOriginal.originalFileName :
                            arquivoOriginal.originalPath + "\\" + arquivoOriginal.originalFileName,
                        configuracoes
                    );

                        // The dialog only opens when the AI returned more than one candidate. The
                        // using declaration disposes the form when the enclosing block ends.
                        DialogResult resultado = formSelecao.ShowDialog();

                        // Only OK without the Cancelado flag accepts the choice, and the selected
                        // key then replaces "IA".
                        if (resultado == DialogResult.OK && !formSelecao.Cancelado)
                        {
                            // Usuário selecionou uma NF
                            arquivoOriginal.chave = formSelecao.ChaveSelecionada;
                            atualizaTextBox(DebugBox, $"NF Selecionada: {formSelecao.ChaveSelecionada}" + (resultadoIA.UsouFallback ? " (via Paddle)" : ""));
                        }
                        else
                        {
                            // Abort with EnviarParaErros moves just this file to errors. Any other
                            // result, including Abort without that flag, stops the whole run at
                            // the break below.
                            if (resultado == DialogResult.Abort && formSelecao.EnviarParaErros)
                            {
                                // Usuário escolheu enviar para erros
                                atualizaTextBox(DebugBox, $"Arquivo enviado para erros pelo usuário\r\n{arquivoOriginal.originalFileName}");

                                if (!Directory.Exists(configuracoes.pastaEntrada + "erros"))
                                    Directory.CreateDirectory(configuracoes.pastaEntrada + "erros");
                                
                                if (File.Exists(file))
                                {
                                    string guidError = Guid.NewGuid().ToString();
                                    File.Move(file, $@"{configuracoes.pastaEntrada}erros\{GetSafeFileNameWithoutExtension(file)}_{guidError}.pdf");
                                    lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
                                    lblTotalErros.Refresh();
                                    l.arquivos.Add(new Arquivo
                                    {
                                        assinado = false,
                                        chave = Path.GetFileName(file).Split('_')[0],
                                        integrado = false,
                                        processado = false,
                                        status = FileUP.Classes.Enum.Status.Error,
                                        guid = guidError,
                                        OBS = "Enviado para erros pelo usuário (múltiplas opções)"
                                    });
                                }
                                continue;
                            }
                            else
                            {
                                // Usuário cancelou completamente
                                atualizaTextBox(DebugBox, $"Seleção de NF cancelada pelo usuário\r\nPROCESSO CANCELADO!");
                                // The break leaves the foreach, so this file and every later one
                                // stay in the input folder. Files already handled are still saved
                                // and uploaded as a batch.
                                break; // Para completamente o processamento
                            }
                        }
                    }
                    else if (resultadoIA.DadosCompletos != null)
                    {
                        // Apenas uma opção, usar diretamente
                        arquivoOriginal.chave = resultadoIA.ChaveAcesso;
                        // With one candidate, or an empty list, the key comes from ChaveAcesso and
                        // no dialog is shown.
                        atualizaTextBox(DebugBox, $"NF Encontrada: {arquivoOriginal.chave}" + (resultadoIA.UsouFallback ? " (via Paddle)" : ""));
                    }
                    else
                    {
                        // Nenhum dado retornado pela IA
                        atualizaTextBox(DebugBox, $"ERRO: {resultadoIA.MensagemErro}\r\n{arquivoOriginal.originalFileName}");

                        // A successful result with no data is treated like a failed read. The file
                        // is moved to errors with the AI error message.
                        if (!Directory.Exists(configuracoes.pastaEntrada + "erros"))
                            Directory.CreateDirectory(configuracoes.pastaEntrada + "erros");
                        
                        if (File.Exists(file))
                        {
                            string guidError = Guid.NewGuid().ToString();
                            File.Move(file, $@"{configuracoes.pastaEntrada}erros\{GetSafeFileNameWithoutExtension(file)}_{guidError}.pdf");
                            lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
                            lblTotalErros.Refresh();
                            l.arquivos.Add(new Arquivo
                            {
                                assinado = false,
                                chave = Path.GetFileName(file).Split('_')[0],
                                integrado = false,
                                processado = false,
                                status = FileUP.Classes.Enum.Status.Error,
                                guid = guidError,
                                OBS = $"ERRO AO PROCESSAR DOCUMENTO VIA IA{(resultadoIA.UsouFallback ? " (TENTOU FALLBACK PADDLE)" : "")} - {resultadoIA.MensagemErro}"
                            });
                        }
                        continue;
                    }
                }
                
                // Every later step reads chave.Length, so a null or empty key is replaced with the
                // "False" marker first.
                if (string.IsNullOrEmpty(arquivoOriginal.chave))
                    // se a leitura falhou... coloca False markl
                    arquivoOriginal.chave = "False";
                // The v2 resolution runs for any key shorter than 44 characters, including
                // "False". For example, a five-character "False" key still goes to
                // ResolverChaveNfSerieV2 when AI reading is on and the tenant is "v2".
                if (configuracoes.leituraIA && arquivoOriginal.chave.Length < 44 && configuracoes.tenant != null && configuracoes.tenant.vers== "v2")
                {
                    // The outcome decides the next step. Resolvido replaces the key,
                    // EnviarParaErros or Invalido moves the file, and Cancelado stops the run. Any
                    // other status keeps the current key and carries on.
                    ResultadoResolucaoNfSerie resultadoNfSerie = await ResolverChaveNfSerieV2(arquivoOriginal, true);
                    if (resultadoNfSerie.Status == StatusResolucaoNfSerie.Resolvido)
                    {
                        arquivoOriginal.chave = resultadoNfSerie.ChaveResolvida;
                    }
                    else if (resultadoNfSerie.Status == StatusResolucaoNfSerie.EnviarParaErros ||
                             resultadoNfSerie.Status == StatusResolucaoNfSerie.Invalido)
                    {
                        if (!Directory.Exists(configuracoes.pastaEntrada + "erros"))
                            Directory.CreateDirectory(configuracoes.pastaEntrada + "erros");

                        if (File.Exists(file))
                        {
                            string guidError = Guid.NewGuid().ToString();
                            File.Move(file, $@"{configuracoes.pastaEntrada}erros\{GetSafeFileNameWithoutExtension(file)}_{guidError}.pdf");
                            lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
                            lblTotalErros.Refresh();
                            // The error record keeps the resolved key when one was returned,
                            // otherwise the key as it stood. Its OBS text comes from the resolver.
                            l.arquivos.Add(new Arquivo
                            {
                                assinado = false,
                                chave = string.IsNullOrEmpty(resultadoNfSerie.ChaveResolvida) ? arquivoOriginal.chave : resultadoNfSerie.ChaveResolvida,
                                integrado = false,
                                processado = false,
                                status = FileUP.Classes.Enum.Status.Error,
                                guid = guidError,
                                OBS = resultadoNfSerie.ObservacaoErro
                            });
                        }
                        continue;
                    }
                    else if (resultadoNfSerie.Status == StatusResolucaoNfSerie.Cancelado)
                    {
                        // As with the NF selection dialog, cancelling here ends the loop and
                        // leaves the remaining files in place.
                        break;
                    }
                }
                // Keys longer than 44 characters go through t.VerificaResult. Shorter ones are
                // left as they are.
                if (arquivoOriginal.chave.Length > 44)
                {
                    arquivoOriginal.chave = t.VerificaResult(arquivoOriginal.chave);
                }
                // Remover interrogações se existir
                if (arquivoOriginal.chave.Contains('?'))
                {
                    // Every question mark is removed, so a key like "12?34" becomes "1234".
                    arquivoOriginal.chave = arquivoOriginal.chave.Replace("?", "");
                }
                // In error mode, or when document checking is on, each file goes through
                // FormCorrigeErro until it returns a usable key or one of the markers "SKIP",
                // "CLOSE" or "DEL".
                if (erros || configuracoes.checarDocumentos)
                {
                    bool pularArquivo = false;
                    bool correcaoCancelada = false;
                    while(true)
                    {
                        using FormCorrigeErro erro = new FormCorrigeErro { Chave = arquivoOriginal.chave, arquivoAtual = arquivoOriginal };
                        // The dialog reports its outcome through Chave. "False" means an invalid
                        // entry and loops again with a new form. Any other value not among the
                        // markers is taken as the corrected key.
                        erro.ShowDialog();
                        if (erro.Chave != "False" && erro.Chave != "SKIP" && erro.Chave != "CLOSE")
                        {
                            if (erro.Chave == "DEL")
                            {
                              // "DEL" deletes the input file outright. It is then skipped, with no
                              // record added to the batch.
                              File.Delete(arquivoOriginal.originalPath + "\\" + arquivoOriginal.originalFileName);
                              pularArquivo = true;
                            }
                            else
                            arquivoOriginal.chave = erro.Chave;
                            break;
                        }
                        else
                        {
                            if (erro.Chave == "SKIP")
                            {
                                // "SKIP" leaves the file in its folder and adds no record, so it
                                // is neither counted nor moved.
                                pularArquivo = true;
                                break;
                            }
                            if (erro.Chave == "CLOSE")
                            {
                                MessageBox.Show("CORREÇÃO DE ERROS CANCELADA", "ATENÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // "CLOSE" first leaves the dialog loop. The flag then breaks the
                                // outer foreach, so the batch is saved with only the files handled
                                // so far.
                                correcaoCancelada = true;
                                break;
                            }
                            MessageBox.Show("Correção inválida, verifique!", "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        } 
                    }
                    if (correcaoCancelada)
                        break;
                    if (pularArquivo)
                        continue;
                }
                
                 // This is the only path that advances the progress bar. Each file that gets here
                 // adds its record to the batch, whether it worked or not.
                 Arquivo arquivoProcessado = await processaDocumento(arquivoOriginal);
                 
                 metroProgressBar1.Value += 1;
                 metroProgressBar1.Refresh();
                 lblTotalArquivos.Text = string.Format("{0}/{1}", metroProgressBar1.Value, metroProgressBar1.Maximum);
                 lblTotalArquivos.Refresh();
                 
                 if (!arquivoProcessado.processado)
                 {
                    // The label depends on the status: Error becomes "DE LEITURA", API becomes "DE
                    // API", and any other status gets the generic message. The name shown is the
                    // new file name when one was set.
                    atualizaTextBox(DebugBox, "ERRO " + (arquivoProcessado.status == FileUP.Classes.Enum.Status.Error ? "DE LEITURA" : 
                        arquivoProcessado.status == FileUP.Classes.Enum.Status.API ? "DE API" : "AO PROCESSAR O DOCUMENTO") + "!" + $"\r\n{(arquivoProcessado.fileName != null ? arquivoProcessado.fileName : arquivoProcessado.originalFileName)}");

                    if (!Directory.Exists(configuracoes.pastaEntrada + "erros"))
                        Directory.CreateDirectory(configuracoes.pastaEntrada + "erros");

                    // A failed file without an output name gets the original name plus a GUID. For
                    // example, "nota.pdf" becomes "nota_<guid>.pdf", so it cannot overwrite an
                    // earlier error file.
                    if (string.IsNullOrEmpty(arquivoProcessado.fileName))
                        arquivoProcessado.fileName = $@"{Path.GetFileNameWithoutExtension(arquivoProcessado.originalFileName)}_{Guid.NewGuid()}{Path.GetExtension(arquivoProcessado.originalFileName)}";

                    // A file still in the input folder is moved to errors unless the failure was
                    // an API one. With an API failure the file stays where it is.
                    if (File.Exists(arquivoProcessado.originalPath + "\\" + arquivoProcessado.originalFileName) && arquivoProcessado.status != FileUP.Classes.Enum.Status.API)
                    {
                        File.Move(arquivoProcessado.originalPath + "\\" + arquivoProcessado.originalFileName, configuracoes.pastaEntrada + "erros\\" + arquivoProcessado.fileName);
                        lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
                        lblTotalErros.Refresh();
                    }

                    else if (!string.IsNullOrEmpty(arquivoProcessado.outPath) && arquivoProcessado.outPath.Length > 0 && File.Exists(arquivoProcessado.outPath + arquivoProcessado.fileName) && arquivoProcessado.status != FileUP.Classes.Enum.Status.API)
                    {
                        // Otherwise, if the file had already been written to the output folder
                        // under its new name, it is moved from there to errors, again except for
                        // API failures. outPath is joined directly to the file name, so it must
                        // end with a separator.
                        File.Move(arquivoProcessado.outPath + arquivoProcessado.fileName, configuracoes.pastaEntrada + "erros\\" + arquivoProcessado.fileName);
                        lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
                        lblTotalErros.Refresh();
                    }
                    else if (!string.IsNullOrEmpty(arquivoProcessado.outPath) && !arquivoProcessado.processado && arquivoProcessado.outPath.Length > 0)
                    {
                        try
                        {
                            // In the remaining case, which includes API failures, a copy in the
                            // output folder is moved back to the input folder under its original
                            // name. This happens only if neither the original name nor the new
                            // name is already in the input folder.
                            if (arquivoProcessado.outPath.Length > 0 && !File.Exists(arquivoProcessado.originalPath + "\\" + arquivoProcessado.originalFileName) && !File.Exists(arquivoProcessado.originalPath + "\\" + arquivoProcessado.fileName))
                                try
                                {
                                    File.Move(arquivoProcessado.outPath + arquivoProcessado.fileName, arquivoProcessado.originalPath + "\\" + arquivoProcessado.originalFileName);
                                    atualizaTextBox(DebugBox, "ARQUIVO MOVIDO DE VOLTA PARA A PASTA DE ENTRADA");
                                }
                                catch (Exception ex)
                                {
                                    atualizaTextBox(DebugBox, "ERRO AO MOVER ARQUIVO DE VOLTA A PASTA DE ENTRADA\r\n" + ex.Message);
                                }
                        }
                        catch (Exception ex)
                        {
                            atualizaTextBox(DebugBox, "ERRO AO MOVER ARQUIVO DE VOLTA A PASTA DE ENTRADA\r\n" + ex.Message);
                        }
                    }
                 }
                // Records from successful and failed processing both join the batch. The final
                // summary counts the ones with processado false as errors.
                l.arquivos.Add(arquivoProcessado);
            }

            if (l.arquivos.Count > 0)
            {
                // The batch number is a counter saved in the settings. The batch list and the
                // settings are both saved before the upload, so the batch and its number stay on
                // record even if the upload throws.
                configuracoes.lotes++;
                l.loteID = configuracoes.lotes;
                lotes.Add(l);
                salvarLotes();
                salvarConfiguracoes();

                // Errors from the mail setup or the upload are caught and logged. They do not stop
                // the final summary or the re-enabling of the button.
                try
                {
                    if (configuracoes.usuario.Email != null)
                    {
                        // The mail is sent on a background task that is not awaited here. It is
                        // stored in _tasks, and it only runs when the user has an email set.
                        var task1 = Task.Run(() => t.sendTransactionalMail(l, configuracoes));
                        _tasks.Add(task1);
                    }

                    Lote.integraLote il = new Lote.integraLote { lote = l, configuracoes = configuracoes };
                    // The upload result sets the integrado flag on the stored batch, and the list
                    // is saved a second time to keep it.
                    lotes[lotes.IndexOf(l)].integrado = await il.uploadLote();
                    salvarLotes();
                }
                catch (Exception e) { atualizaTextBox(DebugBox, "ERRO AO INTEGRAR O LOTE\r\n" + e.Message); }
            }
            btnVerificaPasta.Enabled = true;
            // The totals cover every record in the batch, including early error entries. An
            // integration error is a record whose status is IntegraError.
            atualizaTextBox(DebugBox, $"PROCESSO FINALIZADO!\r\n" +
                $"TOTAL DOCUMENTOS: {l.arquivos.Count} " +
                $"TOTAL ERROS: {l.arquivos.Where(c => !c.processado).Count()}\r\n" +
                $"TOTAL ERROS DE INTEGRAÇÃO: {l.arquivos.Where(c => c.status == FileUP.Classes.Enum.Status.IntegraError).Count()}");
            // The counters show the folder contents again, replacing the "done/total" text used
            // during the run.
            lblTotalArquivos.Text = $"Arquivos: {Directory.GetFiles(configuracoes.pastaEntrada, "*.pdf").Length}";
            lblTotalErros.Text = $"Erros: {Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length}";
        }
    }
}
