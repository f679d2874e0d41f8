/*
 * Saves the form's current settings: it copies the shared configuracoes field into a new
 * Configuracoes object, makes that copy the form's live settings, and writes it as indented JSON
 * to config.json in the directory held by the folder field. The copy also adjusts two values,
 * clamping lotes at zero and taking email from the user's Email.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using FileUP.Classes;
using MetroFramework;
using Newtonsoft.Json;

namespace FileUP2._5
{
    public partial class FormPrincipal : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Nothing here is awaited, so the work runs synchronously and the task is already finished
        /// when returned; any exception, from the copy or the file calls, is stored in the task
        /// rather than thrown at the call.
        /// </summary>
        private async Task salvarConfiguracoes()
        {
            // Field-by-field copy: members of reference type end up pointing at the same objects
            // as before, not at clones, so later edits to those objects also reach the saved
            // instance.
            Configuracoes dados = new Configuracoes()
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
                tenant = configuracoes.tenant,
                loginSupabase = configuracoes.loginSupabase,
                assinaCertificadoNuvem = configuracoes.assinaCertificadoNuvem,
                certificadosNuvem = configuracoes.certificadosNuvem,
                leituraIA = configuracoes.leituraIA,
                configCRM = configuracoes.configCRM,
                integraCRM = configuracoes.integraCRM,
                integraESLCloud = configuracoes.integraESLCloud,
                configGWCloud = configuracoes.configGWCloud,
                integraGWCloud = configuracoes.integraGWCloud,
                integraIxleDex = configuracoes.integraIxleDex,
                configIxleDex = configuracoes.configIxleDex,
                configTranzit = configuracoes.configTranzit,
                integraTranzit = configuracoes.integraTranzit,
                configWayOut = configuracoes.configWayOut,
                integraWayOut = configuracoes.integraWayOut,
                splitPrefix = configuracoes.splitPrefix,
                importaCaixa = configuracoes.importaCaixa,
                posicaoCaixa = configuracoes.posicaoCaixa,
                validaSerialScanner = configuracoes.validaSerialScanner,
                serialNumberScanner = configuracoes.serialNumberScanner
            };
            // Replaces the live settings so the rest of the form sees the clamped lotes and the
            // refreshed email.
            configuracoes = dados;
            var jsonConfig = JsonConvert.SerializeObject(dados, Formatting.Indented);

            // Plain concatenation with no separator added, so folder must already end with one:
            // "data\" gives "data\config.json".
            var configFile = folder + @"config.json";

            // Both branches end with the file holding only the new JSON.
            if (File.Exists(configFile))
            {
                // Once the old file is deleted, a failure in the write that follows leaves no
                // config.json on disk.
                File.Delete(configFile);

                File.WriteAllText(configFile, jsonConfig);
            }
            else
            {
                // Creates the file when it does not exist yet; the directory itself must already
                // exist.
                File.WriteAllText(configFile, jsonConfig);
            }
        }
    }

}
