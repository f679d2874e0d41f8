using System;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using System.Security.Policy;
using System.Drawing;
using System.Drawing.Text;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System.Net.Http;
using System.Drawing.Printing;
using Newtonsoft.Json.Linq;
using FileUP.Classes;
using System.Threading.Tasks;


using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using System.Diagnostics.Eventing.Reader;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Reflection.Emit;
using System.Security;
using System.Net.Security;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Data.OleDb;
namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        /// <summary>
        /// Tries the primary endpoint first, then the fallback endpoint. Each response is resolved
        /// from Chaves first, then from Comprovantes, then by a lookup on NF number and series. The
        /// fallback runs whatever perguntarAoUsuario is.
        /// </summary>
        private async Task<ResultadoProcessamentoIA> ProcessarDocumentoComIA(string base64, string nomeArquivo, string caminhoArquivo, bool perguntarAoUsuario)
        {
            // Tentar endpoint principal primeiro
            var resultado = await TentarProcessarDocumentoIA(base64, "https://ia-service.example/api/ia/process-document-paddle", false);

            // A primary success that carries no NF number counts as a failure and goes straight to
            // the fallback.
            if (resultado.Sucesso && !string.IsNullOrEmpty(resultado.NumeroNotaFiscal))
            {

                // Chaves take precedence over Comprovantes. When both are present, the returned
                // key is Chaves[0].
                if (resultado.Chaves != null && resultado.Chaves.Count > 0)
                {
                    // Montar os dados completos a partir das chaves
                    resultado.DadosCompletos = MontarDadosCompletosDeChaves(resultado.Chaves, resultado.Comprovantes);

                    // Obtém a primeira chave encontrada
                    resultado.ChaveAcesso = resultado.Chaves[0];

                    atualizaTextBox(DebugBox, $"✓ Documento processado com sucesso (Chave obtida diretamente da IA)");
                    return resultado;
                }
                



                // Verificar se há Comprovantes
                if (resultado.Comprovantes != null && resultado.Comprovantes.Count > 0)
                {
                    // Montar os dados completos a partir dos Comprovantes
                    resultado.DadosCompletos = MontarDadosCompletosDeComprovantes(resultado.Comprovantes);

                    // Preencher ChaveAcesso a partir dos dados completos
                    if (resultado.DadosCompletos.data.Count > 0)
                    {
                        // If no data row was built, ChaveAcesso keeps whatever the IA call set,
                        // and the result is still returned as a success.
                        resultado.ChaveAcesso = resultado.DadosCompletos.data[0].CHAVE_DE_ACESSO;
                    }




                    atualizaTextBox(DebugBox, $"✓ Documento processado com sucesso (Comprovantes obtidos diretamente da IA)");
                    return resultado;
                }
                else
                {
                    // Falhou - tentar buscar documento usando número da nota e série
                    var documentoEncontrado = await BuscarDocumentoNaAPI(resultado.NumeroNotaFiscal, resultado.SerieNF);
                    
                    // Only ChaveAcesso and DadosCompletos come from the lookup. Every other field
                    // stays as the IA returned it.
                    if (documentoEncontrado.Sucesso)
                    {
                        // Documento encontrado na busca
                        resultado.ChaveAcesso = documentoEncontrado.ChaveAcesso;
                        resultado.DadosCompletos = documentoEncontrado.DadosCompletos;
                        return resultado;
                    }
                    else
                    {
                        // Documento não localizado mesmo após busca - continuar com fallback
                        atualizaTextBox(DebugBox, $"Documento processado mas não localizado. Tentando fallback...\r\n{nomeArquivo}");
                    }
                }
            }
            else
            {
                // Falha no endpoint principal - tentar fallback independente do código de erro
                atualizaTextBox(DebugBox, $"Erro no endpoint principal. Tentando fallback...\r\n{nomeArquivo}");
            }
            
            // Se chegou aqui é porque houve falha no endpoint principal
            resultado.Sucesso = false;
            // Tentar usar o endpoint fallback (independente de perguntarAoUsuario)
            var resultadoFallback = await TentarProcessarDocumentoIA(base64, "https://ia-service.example/api/ia/process-document", true);
            
            // The fallback, unlike the primary path, needs no NF number before using Chaves or
            // Comprovantes. The lookup below may therefore receive an empty number.
            if (resultadoFallback.Sucesso)
            {
                
                if (resultadoFallback.Chaves != null && resultadoFallback.Chaves.Count > 0)
                {
                    // Montar os dados completos a partir das chaves no Fallback
                    resultadoFallback.DadosCompletos = MontarDadosCompletosDeChaves(resultadoFallback.Chaves, resultadoFallback.Comprovantes);

                    // Obtém a primeira chave encontrada
                    resultadoFallback.ChaveAcesso = resultadoFallback.Chaves[0];

                    atualizaTextBox(DebugBox, $"✓ Documento processado com sucesso via Fallback (Chave obtida diretamente da IA)");
                    return resultadoFallback;
                }


                
                // No fallback, logo após o sucesso da requisição:
                if (resultadoFallback.Comprovantes != null && resultadoFallback.Comprovantes.Count > 0)
                {
                    // Montar os dados completos a partir dos Comprovantes no Fallback
                    resultadoFallback.DadosCompletos = MontarDadosCompletosDeComprovantes(resultadoFallback.Comprovantes);


                    // Preencher ChaveAcesso a partir dos dados completos
                    if (resultadoFallback.DadosCompletos.data.Count > 0)
                    {
                        resultadoFallback.ChaveAcesso = resultadoFallback.DadosCompletos.data[0].CHAVE_DE_ACESSO;
                    }

                    atualizaTextBox(DebugBox, $"✓ Documento processado com sucesso via Fallback (Comprovantes obtidos diretamente da IA)");
                    return resultadoFallback;
                }
                else
                {
                    // Falhou - tentar buscar documento usando número da nota e série
                    var documentoEncontrado = await BuscarDocumentoNaAPI(resultadoFallback.NumeroNotaFiscal, resultadoFallback.SerieNF);
                    
                    if (documentoEncontrado.Sucesso)
                    {
                        // Documento encontrado na busca
                        resultadoFallback.ChaveAcesso = documentoEncontrado.ChaveAcesso;
                        resultadoFallback.DadosCompletos = documentoEncontrado.DadosCompletos;
                        atualizaTextBox(DebugBox, $"✓ Documento processado com sucesso via Fallback");
                        return resultadoFallback;
                    }
                    else
                    {
                        // Ambos falharam
                        if (!perguntarAoUsuario)
                        {
                            // The note is logged only in non-interactive mode and only when both
                            // NF number and series are known. This method itself moves no file.
                            if (!string.IsNullOrEmpty(resultadoFallback.NumeroNotaFiscal) && !string.IsNullOrEmpty(resultadoFallback.SerieNF))
                            {
                                atualizaTextBox(DebugBox, $"Documento não localizado (NF: {resultadoFallback.NumeroNotaFiscal}, Série: {resultadoFallback.SerieNF}) - Movendo para erros automaticamente");

                            }
                        }
                        // Every successful fallback path has already returned. From here the
                        // caller gets the primary result, already marked failed, and this
                        // MensagemErro does not travel with it.
                        resultadoFallback.Sucesso = false;
                        resultadoFallback.MensagemErro = "Documento não localizado após processamento fallback";
                    }
                }
            }
            
            return resultadoFallback.Sucesso ? resultadoFallback : resultado;
        }
    }
}
