/*
 * Checks three rules of the program in isolation: how Tools.VerificaResult takes the 44-character
 * key out of a longer reading, how ESLDesk.RenomeiaArquivo picks an unused output name, and how
 * Lote.toHTML reports each file with its status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FileUP.Classes;
using Xunit;

namespace FileUP.Tests
{
    public class RegrasTests
    {
        private const string ChaveNFe = "35240512345678000190550010000012341000012345";

        [Fact]
        public void VerificaResult_TiraAChaveDeUmaLeituraMaisLonga()
        {
            Tools t = new Tools();
            // A QR code URL with the key followed by pipe-separated fields, and the key with two
            // extra digits, must both give back only the key.
            Assert.Equal(ChaveNFe, t.VerificaResult("https://www.fazenda.sp.gov.br/nfce/qrcode?p=" + ChaveNFe + "|2|1|1|ABCDEF"));
            Assert.Equal(ChaveNFe, t.VerificaResult(ChaveNFe + "99"));
        }

        [Fact]
        public void RenomeiaArquivo_EscolheOProximoNomeLivre()
        {
            string saida = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(saida);
            // With 123A and 123B already taken in the output folder, the next free letter is C.
            File.WriteAllText(saida + "123A.pdf", "");
            File.WriteAllText(saida + "123B.pdf", "");

            string nome = new ESLDesk().RenomeiaArquivo("123", "scan.pdf", new Configuracoes { pastaSaida = saida });

            Assert.Equal("123C.pdf", nome);
        }

        [Fact]
        public void RelatorioDoLote_ListaCadaArquivoComSeuStatus()
        {
            Lote lote = new Lote { loteID = 7, loteIdentifier = "lote-7" };
            lote.arquivos.Add(new Arquivo { originalFileName = "scan01.pdf", chave = ChaveNFe, processado = true, integrado = true, status = FileUP.Classes.Enum.Status.Concluido });
            lote.arquivos.Add(new Arquivo { originalFileName = "scan02.pdf", chave = "False", status = FileUP.Classes.Enum.Status.Erro_leitura, OBS = "ARQUIVO CORROMPIDO" });

            // toHTML is run on a pool thread and waited with Result. The first row must show
            // Integrado even though its status field is Concluido, while the second shows its
            // status name.
            string html = System.Threading.Tasks.Task.Run(() => lote.toHTML(new Configuracoes { tabela = "Tenant", usuario = new Usuario { Nome = "Operador" } })).Result;

            Assert.Contains("<td>scan01.pdf</td><td>" + ChaveNFe + "</td><td>Integrado</td>", html);
            Assert.Contains("<td>scan02.pdf</td><td>False</td><td>Erro_leitura</td>", html);
            Assert.Contains("ARQUIVO CORROMPIDO", html);
        }
    }
}
