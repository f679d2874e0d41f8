/*
 * Drives the main window through its startup. Each test prepares an environment with Ambiente.Novo
 * and opens FormPrincipal through VerificarPastaTests.Abrir inside a Dialogos scope. It then reads
 * private controls through Ambiente.Campo and checks labels, button states, the debug log and the
 * files left in Ambiente.PastaDados. The first class covers a rejected certificate password and a
 * lots file that does not parse. The second class, placed in the Ordem.Ultima collection, closes
 * the window and checks what is written on close.
 */
using System.IO;
using System.Windows.Forms;
using FileUP2._5;
using MetroFramework.Controls;
using Xunit;

namespace FileUP.Tests
{
    public class JanelaPrincipalTests
    {
        [Fact]
        public void CertificadoComSenhaErrada_BloqueiaOProcessamento()
        {
            // The configured certificate password is replaced, so validation of the certificate
            // fails as the form opens.
            Ambiente.Novo(c => c.senhaCertificado = "ZXJyYWRh");

            using (Dialogos dialogos = new Dialogos())
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                // The validation error arrives as a dialog, so the test waits until Dialogos has
                // captured at least one message before it asserts.
                Ambiente.Esperar(() => dialogos.Mensagens.Count > 0);

                Assert.StartsWith("ERRO AO VALIDAR O CERTIFICADO!", dialogos.Mensagens[0]);
                Assert.False(Ambiente.Campo<MetroButton>(form, "btnVerificaPasta").Enabled);
                Assert.False(Ambiente.Campo<MetroButton>(form, "btnCorrigeErros").Enabled);
                form.Dispose();
            }
        }

        [Fact]
        public void LotesCorrompidos_GuardaUmaCopiaACadaAbertura()
        {
            Ambiente.Novo();
            // Backup copies from earlier runs may already sit in the shared data folder, so the
            // count is taken first and the last assertion expects it plus two.
            int copias = Directory.GetFiles(Ambiente.PastaDados, "lotes2.5_old*.json").Length;

            using (new Dialogos())
                for (int i = 0; i < 2; i++)
                {
                    // An unterminated JSON array is written before every opening, so each of the
                    // two openings hits the parse error and must add its own backup copy.
                    File.WriteAllText(Ambiente.PastaDados + "lotes2.5.json", "[{");
                    FormPrincipal form = VerificarPastaTests.Abrir();
                    Assert.Contains("Erro ao pegar arquivo de lotes atual", Ambiente.Campo<MetroTextBox>(form, "DebugBox").Text);
                    form.Dispose();
                }

            Assert.Equal(copias + 2, Directory.GetFiles(Ambiente.PastaDados, "lotes2.5_old*.json").Length);
        }
    }

    // Fechar a janela principal chama Application.Exit, que o Mono deixa na fila da thread:
    // esta coleção roda por último (Ordem)
    [Collection(Ordem.Ultima)]
    public class FechamentoTests
    {
        [Fact]
        public void AbreComAConfiguracaoDeExemplo_ESalvaAoFechar()
        {
            Ambiente a = Ambiente.Novo();
            Pdfs.Criar(a.Entrada + "scan01.pdf", Ambiente.ChaveNFe);
            Pdfs.Criar(a.Entrada + "scan02.pdf", Ambiente.ChaveNFe);
            // The file under erros/ only counts toward the error total, which is why the labels
            // must read 2 files and 1 error.
            Pdfs.Criar(a.Entrada + "erros/scan03.pdf", Ambiente.ChaveNFe);

            using (new Dialogos())
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                MetroLabel arquivos = Ambiente.Campo<MetroLabel>(form, "lblTotalArquivos");

                Assert.Equal("FileUP 2.5", form.Text);
                Assert.Equal("Arquivos: 2", arquivos.Text);
                Assert.Equal("Erros: 1", Ambiente.Campo<MetroLabel>(form, "lblTotalErros").Text);
                Assert.True(Ambiente.Campo<MetroButton>(form, "btnVerificaPasta").Enabled);

                form.Close();
            }

            // Nothing was processed, so the lots list saved on close is empty, while the
            // configuration is written with the example setting kept.
            Assert.Equal("[]", File.ReadAllText(Ambiente.PastaDados + "lotes2.5.json").Trim());
            Assert.Contains("\"isComprovantes\": true", File.ReadAllText(Ambiente.PastaDados + "config.json"));
        }
    }
}
