/*
 * Runs folder verification with IA reading turned on against generated PDFs and checks which key
 * each file ends up with. Responder is handed to Dialogos as the handler for forms that open
 * during processing. In FormSelecaoNF it picks an action according to the file name prefix; in
 * FormBuscaChave it runs the search and double-clicks a row. The first test then reads the saved
 * lot through Ambiente.Lotes and the files moved to erros. The second test cancels the selection
 * and checks that nothing was saved or moved.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using FileUP.Classes;
using FileUP2._5;
using MetroFramework.Controls;
using Xunit;

namespace FileUP.Tests
{
    // Leitura pelo serviço de IA (arquivos IA_...) e chaves lidas como "NF SÉRIE" (ResolverChaveNfSerieV2/trocaCodV2)
    public class LeituraIATests
    {
        private const string ChaveNFe2 = "35240512345678000190550010000012351000012350";
        private const string ChaveDistribuidora = "35240522333444000155550010000012341000012346";

        /// <summary>
        /// Finds the first row whose cell in the given column has text exactly equal to valor and
        /// makes it the only selected row; First throws when no row matches, which fails the test.
        /// </summary>
        private static void Selecionar(DataGridView grade, int coluna, string valor)
        {
            DataGridViewRow linha = grade.Rows.Cast<DataGridViewRow>().First(r => r.Cells[coluna].Value?.ToString() == valor);
            grade.ClearSelection();
            linha.Selected = true;
        }

        /// <summary>
        /// async void lets the handler return to its caller at once while the search form is still
        /// filling; the action depends on the name of the file being processed, read from the
        /// private caminhoArquivo field.
        /// </summary>
        private static async void Responder(Form f)
        {
            if (f is FormSelecaoNF selecao)
            {
                string arquivo = Path.GetFileName(Ambiente.Campo<string>(f, "caminhoArquivo"));
                // IA_dois picks the first key, IA_enviar sends the file to errors, manual opens
                // the manual search, and every other name, such as IA_cancelar, cancels.
                if (arquivo.StartsWith("IA_dois"))
                {
                    Selecionar(Ambiente.Campo<DataGridView>(f, "dgNotas"), 0, Ambiente.ChaveNFe);
                    Ambiente.Campo<Button>(f, "btnSelecionar").PerformClick();
                }
                else if (arquivo.StartsWith("IA_enviar"))
                    Ambiente.Campo<Button>(f, "btnEnviarErros").PerformClick();
                else if (arquivo.StartsWith("manual"))
                    Ambiente.Campo<Button>(f, "btnPesquisarManualmente").PerformClick();
                else
                    Ambiente.Campo<Button>(f, "btnCancelar").PerformClick();
            }
            else if (f is FormBuscaChave busca)
            {
                DataGridView grade = Ambiente.Campo<DataGridView>(f, "dgDados");
                Ambiente.Campo<Button>(f, "btnBuscar").PerformClick();
                // The search fills the grid asynchronously, so the loop yields every 50 ms until
                // rows appear before selecting one.
                while (grade.Rows.Count == 0)
                    await Task.Delay(50);
                // Column 6 is matched against the distributor key, and the private double-click
                // handler is invoked by name to confirm that row.
                Selecionar(grade, 6, ChaveDistribuidora);
                Ambiente.Invocar(busca, "dgDados_DoubleClick");
            }
        }

        [Fact]
        public void LeituraIA_EscolheUsaOReservaEEnviaParaErros()
        {
            Ambiente a = Ambiente.Novo(c => c.leituraIA = true);
            // ChaveNFe2 has 44 characters, so 11 slices of 4 give the key spaced into groups, such
            // as "3524 0512 ...", which the reading must join back.
            Pdfs.ComTexto(a.Entrada + "IA_um.pdf", "CHAVE DE ACESSO " + string.Join(" ", Enumerable.Range(0, 11).Select(i => ChaveNFe2.Substring(i * 4, 4))));
            Pdfs.ComTexto(a.Entrada + "IA_dois.pdf", "CHAVES\n" + Ambiente.ChaveNFe + "\n" + ChaveNFe2);
            // Two pages with the key only on the second, so the reading has to look past the first
            // page.
            Pdfs.ComTexto(a.Entrada + "IA_pagina2.pdf", "COMPROVANTE DE ENTREGA", "CHAVE " + Ambiente.ChaveCTe);
            Pdfs.ComTexto(a.Entrada + "IA_nada.pdf", "COMPROVANTE SEM DADOS");
            Pdfs.ComTexto(a.Entrada + "IA_enviar.pdf", "CHAVES\n" + Ambiente.ChaveNFe + "\n" + ChaveNFe2);
            // These carry barcodes with a number and a series instead of a key: 1235 1 resolves to
            // ChaveNFe2, 1234 1 goes through the manual search to the distributor key, and 9999 1
            // finds nothing.
            Pdfs.Criar(a.Entrada + "nfserie.pdf", "1235 1");
            Pdfs.Criar(a.Entrada + "manual.pdf", "1234 1");
            Pdfs.Criar(a.Entrada + "nenhuma.pdf", "9999 1");

            string log;
            using (new Dialogos(formulario: Responder))
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                log = VerificarPastaTests.VerificarPasta(form);
                // a busca pelo número e série da NF (BuscarDocumentoNaAPI) acha a chave
                Task busca = (Task)typeof(FormPrincipal).GetMethod("BuscarDocumentoNaAPI", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { "1235", "1" });
                Ambiente.Esperar(() => busca.IsCompleted);
                object achado = busca.GetType().GetProperty("Result").GetValue(busca);
                Assert.Equal(ChaveNFe2, achado.GetType().GetProperty("ChaveAcesso").GetValue(achado));
                form.Dispose();
            }

            // The log must show the principal endpoint failing and the fallback then succeeding.
            Assert.Contains("Erro no endpoint principal. Tentando fallback...", log);
            Assert.Contains("Documento processado com sucesso via Fallback", log);
            Lote lote = Assert.Single(Ambiente.Lotes());
            foreach (var (arquivo, chave) in new[] { ("IA_um.pdf", ChaveNFe2), ("IA_dois.pdf", Ambiente.ChaveNFe), ("IA_pagina2.pdf", Ambiente.ChaveCTe),
                ("nfserie.pdf", ChaveNFe2), ("manual.pdf", ChaveDistribuidora) })
            {
                Arquivo processado = Assert.Single(lote.arquivos, x => x.originalFileName == arquivo);
                Assert.True(processado.processado, arquivo);
                Assert.Equal(chave, processado.chave);
            }
            // One file keeps the placeholder key IA with an IA processing error, one was sent to
            // errors by the user, and 9999 1 keeps its unresolved text as its key.
            Assert.StartsWith("ERRO AO PROCESSAR DOCUMENTO VIA IA", Assert.Single(lote.arquivos, x => x.chave == "IA" && x.OBS.Contains("VIA IA")).OBS);
            Assert.Single(lote.arquivos, x => x.OBS == "Enviado para erros pelo usuário (múltiplas opções)");
            Assert.Single(lote.arquivos, x => x.chave == "9999 1" && x.OBS == "NENHUMA NF ENCONTRADA NA CONSULTA (TROCA COD V2)");
            // Files in erros are grouped by the part of the name before the first underscore;
            // ordinal order puts the two IA entries before nenhuma.
            Assert.Equal(new[] { "IA", "IA", "nenhuma" }, Directory.GetFiles(a.Entrada + "erros").Select(f => Path.GetFileName(f).Split('_')[0]).OrderBy(n => n, System.StringComparer.Ordinal));
        }

        [Fact]
        public void LeituraIA_CancelarASelecaoParaOProcesso()
        {
            Ambiente a = Ambiente.Novo(c => c.leituraIA = true);
            Pdfs.ComTexto(a.Entrada + "IA_cancelar.pdf", "CHAVES\n" + Ambiente.ChaveNFe + "\n" + ChaveNFe2);

            using (new Dialogos(formulario: Responder))
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                MetroTextBox log = Ambiente.Campo<MetroTextBox>(form, "DebugBox");
                Ambiente.Campo<MetroButton>(form, "btnVerificaPasta").PerformClick();
                // The cancellation is logged before the end of the run, so both messages are
                // awaited in that order.
                Ambiente.Esperar(() => log.Text.Contains("PROCESSO CANCELADO!"));
                Ambiente.Esperar(() => log.Text.Contains("PROCESSO FINALIZADO!"));
                Assert.True(Ambiente.Campo<MetroButton>(form, "btnVerificaPasta").Enabled);
                form.Dispose();
            }

            // Cancelling must leave the PDF in the input folder and write no lots file at all.
            Assert.True(File.Exists(a.Entrada + "IA_cancelar.pdf"));
            Assert.False(File.Exists(Ambiente.PastaDados + "lotes2.5.json"));
        }
    }
}
