/*
 * Drives the document pipeline through IntegracoesTests.Processar with integrations that move
 * files over FTP, SFTP or SQL Server rather than HTTP, and checks the scanner serial gate on the
 * main form. Each test first builds a fresh Ambiente through a configuration lambda and processes
 * one PDF. It then checks the delivered copy's signature or counts database rows. Next it breaks
 * one password through a.Config, persists it with a.Salvar() and processes again to see the
 * failure. Database checks go through LinhasSQL, which only counts rows.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using FileUP.Classes;
using FileUP2._5;
using MetroFramework.Controls;
using Xunit;

namespace FileUP.Tests
{
    // Integrações que não falam HTTP (FTP, SFTP, SQL Server) e a verificação do scanner
    public class TransferenciaEBancoTests
    {
        /// <summary>
        /// Drops the third element of the tuple from IntegracoesTests.Processar, keeping only the
        /// batch and the log text these tests inspect.
        /// </summary>
        private static (Lote lote, string log) Processar(Ambiente a, string arquivo)
        {
            var (lote, log, _) = IntegracoesTests.Processar(a, arquivo);
            return (lote, log);
        }

        [Fact]
        public void FTPExterno_EnviaOArquivoERecusaLoginInvalido()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.uploadFTPExterno = true;
                c.ftpExterno = new FTP { Servidor = Environment.GetEnvironmentVariable("FILEUP_FTP"), Usuario = "fileup", Senha = "ftp-senha" };
            });

            var (lote, _) = Processar(a, Ambiente.ChaveNFe + ".pdf");
            // The upload is looked for on disk under Ambiente.Run + "/ftp/", named after the first
            // processed file's fileName.
            string enviado = Ambiente.Run + "/ftp/" + lote.arquivos[0].fileName;
            Assert.True(new Tools().VerifyDocSign(enviado));

            // Only the password changes and the same file is processed again, so the failure comes
            // from the login alone; the error is asserted in the log, not in a file's OBS.
            a.Config.ftpExterno.Senha = "senha-errada";
            a.Salvar();
            var (_, log) = Processar(a, Ambiente.ChaveNFe + ".pdf");
            Assert.Contains("ERRO AO REALIZAR UPLOAD PARA O FTP:", log);
        }

        [Fact]
        public void EasyDoc_ChegaComONomeDoEasyDocESenhaErradaFicaNoOBS()
        {
            // The name format is checked on its own first: indexador, key, page count and
            // protocolo joined by underscores, with nPaginas 2 written as "002".
            Assert.Equal("IDX_" + Ambiente.ChaveNFe + "_002_P9", new EasyDoc { indexador = "IDX", chaveAcesso = Ambiente.ChaveNFe, nPaginas = 2, protocolo = "P9" }.getFileNameWithoutExtension());

            const string chaveCRM = "35240521426387000100550010000001111000001110";
            // The expected remote name has no protocolo segment, unlike the direct check above;
            // deleting it first means the later signature check proves this run delivered it.
            string recebido = "/srv/fileup-sftp/home/sftp-user/IDX_" + chaveCRM + "_002.pdf";
            File.Delete(recebido);
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraCRM = true;
                c.configCRM = new EasyDoc { usuarioFTP = "crm", senhaFTP = "crm-senha", indexador = "IDX" };
            });

            var (lote, _) = Processar(a, chaveCRM + ".pdf");
            Arquivo arquivo = Assert.Single(lote.arquivos);
            Assert.True(arquivo.integrado);
            // OBS begins with CRLF and names the file without its extension.
            Assert.Equal("\r\nINTEGRADO COM EASYDOC CRM (IDX_" + chaveCRM + "_002)", arquivo.OBS);
            Assert.True(new Tools().VerifyDocSign(recebido));

            a.Config.configCRM.senhaFTP = "senha-errada";
            a.Salvar();
            // With the wrong SFTP password the file is still processado but not integrado, and OBS
            // starts with the error text plus the server's Permission denied reply.
            var (recusado, _) = Processar(a, chaveCRM + ".pdf");
            arquivo = Assert.Single(recusado.arquivos);
            Assert.True(arquivo.processado);
            Assert.False(arquivo.integrado);
            Assert.StartsWith("\r\nERRO AO ENVIAR O ARQUIVO PARA O EASYDOC: Permission denied", arquivo.OBS);
        }

        // Quantas linhas a consulta traz do stand-in do SQL Server
        private static int LinhasSQL(string sql)
        {
            // Opens a new connection per call to the fileup catalog on the FILEUP_SQLSERVER server
            // and counts rows by reading to the end, so any select works whatever its columns; the
            // using blocks close reader and connection even if the query throws.
            using (SqlConnection con = new SqlConnection("Data Source=" + SQLServer + ";Initial Catalog=fileup;User ID=fileup;Password=sql-senha"))
            {
                con.Open();
                using (SqlDataReader leitor = new SqlCommand(sql, con).ExecuteReader())
                {
                    int linhas = 0;
                    while (leitor.Read())
                        linhas++;
                    return linhas;
                }
            }
        }

        /// <summary>
        /// Shared by LinhasSQL and by the WayOut and ESL Desktop settings below, so the test writes
        /// and reads on the same server.
        /// </summary>
        private static readonly string SQLServer = Environment.GetEnvironmentVariable("FILEUP_SQLSERVER");

        [Fact]
        public void WayOutEESLDesktop_GravamNoSQLServer()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraWayOut = true;
                c.configWayOut = new Wayout { dbAdress = SQLServer, dbName = "wayout", dbUser = "fileup", dbPassword = "sql-senha" };
            });
            var (lote, _) = Processar(a, Ambiente.ChaveNFe + ".pdf");
            Arquivo wayout = Assert.Single(lote.arquivos);
            Assert.True(wayout.integrado);
            Assert.Equal("\r\nINTEGRADO COM WAYOUT", wayout.OBS);
            // Exactly one row must match the key, TipoDocumento 1, the processed file name and a
            // URL made of a fixed prefix plus that same name.
            Assert.Equal(1, LinhasSQL("select * from PelviLioumentos where ChaveAcesso = '" + Ambiente.ChaveNFe + "' and TipoDocumento = 1 and nomeArquivo = '" + wayout.fileName
                + "' and URL = 'https://api.docfiles.example/file/Transportes Teste/" + wayout.fileName + "'"));

            // ESL Desktop: a chave do CT-e vira o movimento da view, o arquivo é renomeado e gravado em tbdMovimentoComprovante
            a.Config.integraWayOut = false;
            // WayOut is switched off first so the second run's outcome comes from ESL Desktop
            // alone, on the same server but the esl database.
            a.Config.integraESLDesk = true;
            a.Config.configuracoesESLDesk = new ESLDesk { IP = SQLServer, BD = "esl", usuarioBD = "fileup", senhaBD = "sql-senha" };
            a.Salvar();
            var (eslDesk, _) = Processar(a, Ambiente.ChaveCTe + ".pdf");
            Arquivo movimento = Assert.Single(eslDesk.arquivos);
            Assert.True(movimento.integrado);
            // The CT-e key resolves to movement 9071, so the output becomes 9071A.pdf;
            // ds_NomeArquivo holds the same name without extension.
            Assert.Equal("9071A.pdf", movimento.fileName);
            Assert.True(File.Exists(a.Saida + "9071A.pdf"));
            Assert.Equal(1, LinhasSQL("select * from tbdMovimentoComprovante where id_Movimento = 9071 and ds_Arquivo = '9071A.pdf' and ds_NomeArquivo = '9071A'"));

            // senha do banco errada: nem WayOut nem ESL Desktop integram
            a.Config.integraWayOut = true;
            // The chained assignment gives both database settings the same wrong password in one
            // statement.
            a.Config.configWayOut.dbPassword = a.Config.configuracoesESLDesk.senhaBD = "senha-errada";
            a.Salvar();
            // 9063.pdf carries its number in the name instead of an access key; with both
            // integrations on, OBS reports only the WayOut error, and no row for movement 9063 may
            // appear.
            var (recusado, _) = Processar(a, "9063.pdf");
            Arquivo naoIntegrado = Assert.Single(recusado.arquivos);
            Assert.True(naoIntegrado.processado && !naoIntegrado.integrado);
            Assert.Equal("\r\nERRO AO INTEGRAR COM WAYOUT", naoIntegrado.OBS);
            Assert.Equal(0, LinhasSQL("select * from tbdMovimentoComprovante where id_Movimento = 9063"));
        }

        [Fact]
        public void RuntecSFTP_EnviaParaProdECredencialErradaNaoIntegra()
        {
            // Removing the expected remote file first means the signature check below proves this
            // run sent it; the name starts with cnpjTransportadora.
            string recebido = "/srv/fileup-sftp/prod/98765432000110_12345678000190_1234_1.pdf";
            File.Delete(recebido);
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraRuntec = true;
                c.configRuntec = new Runtec { usarAPI = false, enderecoFTP = Environment.GetEnvironmentVariable("FILEUP_SFTP"), usuarioFTP = "runtec", senhaFTP = "runtec-senha",
                    cnpjTransportadora = "98765432000110", cnpjCliente = "12345678" };
            });

            var (lote, _) = Processar(a, Ambiente.ChaveNFe + ".pdf");
            Assert.True(Assert.Single(lote.arquivos).integrado);
            Assert.True(new Tools().VerifyDocSign(recebido));

            a.Config.configRuntec.senhaFTP = "senha-errada";
            a.Salvar();
            var (recusado, _) = Processar(a, Ambiente.ChaveNFe + ".pdf");
            // A wrong password is only expected to leave the file not integrado; no log or OBS
            // text is asserted.
            Assert.False(Assert.Single(recusado.arquivos).integrado);
        }

        [Fact]
        public void ScannerNaoAutorizado_BloqueiaOProcessamento()
        {
            // The returned Ambiente is not needed: the serial check runs while the form opens,
            // before any click.
            Ambiente.Novo(c => { c.validaSerialScanner = true; c.serialNumberScanner = "ABC123"; });

            using (Dialogos dialogos = new Dialogos())
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                MetroTextBox log = Ambiente.Campo<MetroTextBox>(form, "DebugBox");
                Assert.Contains("SCANNER NÃO AUTORIZADO! Serial esperado: ABC123", log.Text);
                // Opening alone must disable both processing buttons.
                Assert.False(Ambiente.Campo<MetroButton>(form, "btnVerificaPasta").Enabled);
                Assert.False(Ambiente.Campo<MetroButton>(form, "btnCorrigeErros").Enabled);

                // The handler is called by name through Ambiente.Invocar because the button is
                // disabled; the run must still stop with the block message and exactly one dialog.
                Ambiente.Invocar(form, "btnVerificaPasta_Click");
                Ambiente.Esperar(() => log.Text.Contains("Processamento bloqueado."));
                Assert.StartsWith("SCANNER NÃO AUTORIZADO!", Assert.Single(dialogos.Mensagens));
                form.Dispose();
            }
        }
    }
}
