/*
 * Resolves a document key that holds only an invoice number and series into a full access key, but
 * only when AI reading is on and the tenant version is "v2". ResolverChaveNfSerieV2 splits the key
 * and calls trocaCodV2 to look up matches. One match resolves directly, several open a selection
 * dialog that can lead to a manual search dialog, and none marks the file to be sent to errors.
 * Each outcome comes back as a ResultadoResolucaoNfSerie whose Status tells the caller what to do
 * next, and each branch that sets a status also logs a line to DebugBox.
 */
using FileUP.Classes;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Configuration;
using System.Windows.Forms;


namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        /// <summary>
        /// Outcome codes for the resolution; NaoAplicavel means the key is returned untouched, and
        /// Falhou is set only on a first try whose key has no space.
        /// </summary>
        private enum StatusResolucaoNfSerie
        {
            NaoAplicavel = 0,
            Resolvido = 1,
            EnviarParaErros = 2,
            Cancelado = 3,
            Invalido = 4,
            Falhou = 5
        }

        /// <summary>
        /// firstTry changes only the case of a key without a space: Falhou when true, NaoAplicavel
        /// when false.
        /// </summary>
        private async Task<ResultadoResolucaoNfSerie> ResolverChaveNfSerieV2(Arquivo arquivo, bool firstTry = false)
        {
            // Starts as NaoAplicavel with both keys equal to the original, so a caller whose
            // configuration fails the gate below gets the key back unchanged.
            var resultadoResolucao = new ResultadoResolucaoNfSerie
            {
                Status = StatusResolucaoNfSerie.NaoAplicavel,
                ChaveResolvida = arquivo.chave,
                ChaveOriginal = arquivo.chave,
                ObservacaoErro = string.Empty
            };

            // tenant is checked for null before reading vers, so a missing tenant skips resolution
            // instead of throwing.
            if (configuracoes.leituraIA && configuracoes.tenant != null && configuracoes.tenant.vers == "v2")
            {
                //Verifica se a chave contém apenas número NF e série
                if (!string.IsNullOrWhiteSpace(arquivo.chave) && arquivo.chave.Contains(" "))
                {
                    // Extrair número NF e série da chave original
                    var partes = arquivo.chave.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // RemoveEmptyEntries drops repeated spaces, so "1234  5" gives nf "1234" and
                    // serie "5", while " 1234 " gives one part and is reported invalid; parts
                    // after the second are ignored.
                    if (partes.Length >= 2 && !string.IsNullOrWhiteSpace(partes[0]) && !string.IsNullOrWhiteSpace(partes[1]))
                    {
                        string nf = partes[0];
                        string serie = partes[1];

                        // The result is read dynamically: success as a bool, then data with Count
                        // and each entry's CHAVE_DE_ACESSO.
                        var result = await trocaCodV2(nf, serie, true);

                        // A lookup that reports no success is treated the same as an unusable
                        // number or series, giving Invalido.
                        if ((bool)result.success)
                        {
                            if (result.data.Count > 1)
                            {
                                // Mostra janela de escolha da NF
                                using FormSelecaoNF formSelecao = new FormSelecaoNF(result, (arquivo.originalPath.EndsWith("\\") ? arquivo.originalPath : arquivo.originalPath + "\\") + arquivo.originalFileName, configuracoes);
                                DialogResult resultado = formSelecao.ShowDialog();
                                // OK counts only when the dialog's Cancelado flag is false; OK
                                // with Cancelado set falls through to the cancel branch below.
                                if (resultado == DialogResult.OK && !formSelecao.Cancelado)
                                {
                                    resultadoResolucao.Status = StatusResolucaoNfSerie.Resolvido;
                                    resultadoResolucao.ChaveResolvida = formSelecao.ChaveSelecionada;
                                    atualizaTextBox(DebugBox, $"NF Selecionada: {formSelecao.ChaveSelecionada}");
                                    return resultadoResolucao;
                                }
                                else if (resultado == DialogResult.Abort && formSelecao.EnviarParaErros)
                                {
                                    atualizaTextBox(DebugBox, $"Arquivo enviado para erros pelo usuário\r\n{arquivo.originalFileName}");
                                    resultadoResolucao.Status = StatusResolucaoNfSerie.EnviarParaErros;
                                    // The error key is rebuilt as number and series with one
                                    // space, normalising any extra spacing from the original key.
                                    resultadoResolucao.ChaveResolvida = $"{nf} {serie}";
                                    resultadoResolucao.ObservacaoErro = "Enviado para erros pelo usuário (múltiplas opções - trocaCodV2)";
                                    return resultadoResolucao;
                                }
                                else if (resultado == DialogResult.Retry && formSelecao.PesquisarManualmente)
                                {
                                    // The manual search form is prefilled with the parsed number
                                    // and series.
                                    using var formBusca = new FormBuscaChave();
                                    formBusca.txtNF.Text = nf;
                                    formBusca.txtSerie.Text = serie;

                                    try
                                    {
                                        // Opens the document with its default application so the
                                        // user can read it during the search; any failure to open
                                        // is swallowed so the search still runs.
                                        System.Diagnostics.Process.Start((arquivo.originalPath.EndsWith("\\") ? arquivo.originalPath : arquivo.originalPath + "\\") + arquivo.originalFileName);
                                    }
                                    catch { }

                                    var resultBusca = formBusca.ShowDialog();

                                    // Closing with Cancel is also accepted as long as the form
                                    // produced a non-empty key.
                                    if ((resultBusca == DialogResult.OK || resultBusca == DialogResult.Cancel) && !string.IsNullOrEmpty(formBusca.chave))
                                    {
                                        resultadoResolucao.Status = StatusResolucaoNfSerie.Resolvido;
                                        resultadoResolucao.ChaveResolvida = formBusca.chave;
                                        atualizaTextBox(DebugBox, $"✓ Chave selecionada manualmente: {formBusca.chave}");

                                        return resultadoResolucao;
                                    }
                                    atualizaTextBox(DebugBox, $"Busca manual cancelada pelo usuário\r\nPROCESSO CANCELADO!");
                                    resultadoResolucao.Status = StatusResolucaoNfSerie.Cancelado;
                                    return resultadoResolucao;
                                }
                                // Any other dialog result or flag combination ends the process as
                                // cancelled.
                                atualizaTextBox(DebugBox, $"Seleção de NF cancelada pelo usuário\r\nPROCESSO CANCELADO!");
                                resultadoResolucao.Status = StatusResolucaoNfSerie.Cancelado;
                                return resultadoResolucao;
                            }
                            else if (result.data.Count == 1)
                            {
                                resultadoResolucao.Status = StatusResolucaoNfSerie.Resolvido;
                                resultadoResolucao.ChaveResolvida = result.data[0].CHAVE_DE_ACESSO;
                                atualizaTextBox(DebugBox, $"NF Encontrada: {resultadoResolucao.ChaveResolvida}");

                                return resultadoResolucao;
                            }
                            else
                            {
                                // No return here; the EnviarParaErros result falls through to the
                                // final return.
                                atualizaTextBox(DebugBox, "Nenhuma NF encontrada na consulta");
                                resultadoResolucao.Status = StatusResolucaoNfSerie.EnviarParaErros;
                                resultadoResolucao.ChaveResolvida = $"{nf} {serie}";
                                resultadoResolucao.ObservacaoErro = "NENHUMA NF ENCONTRADA NA CONSULTA (TROCA COD V2)";
                            }
                        }
                        else
                        {
                            atualizaTextBox(DebugBox, "Número ou série da NF inválidos para consulta");
                            resultadoResolucao.Status = StatusResolucaoNfSerie.Invalido;
                            resultadoResolucao.ObservacaoErro = "NÚMERO OU SÉRIE DA NF INVÁLIDOS PARA CONSULTA";
                        }
                    }
                    else
                    {
                        atualizaTextBox(DebugBox, "Número ou série da NF inválidos para consulta");
                        resultadoResolucao.Status = StatusResolucaoNfSerie.Invalido;
                        resultadoResolucao.ObservacaoErro = "NÚMERO OU SÉRIE DA NF INVÁLIDOS PARA CONSULTA";
                    }
                }
                else
                {
                    // A key without a space is not a number-series pair.
                    resultadoResolucao.Status = firstTry ? StatusResolucaoNfSerie.Falhou : StatusResolucaoNfSerie.NaoAplicavel;
                }
            }

            // Reached for the gate-off case, the no-match case and all invalid cases.
            return resultadoResolucao;
        }

    }
}
