/*
 * Looks up the NF-e numbers stored for one key and records one row per NF-e pointing to a saved
 * receipt file. The steps run in order: construct with the key, call getNFs to fill NFs, then call
 * saveDocuments. Both methods block on the asynchronous query helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class Galneto
    {
        private readonly string chave;
        private readonly Tools t = new Tools();

        public Galneto(string chave)
        {
            this.chave = chave;
            // A key counts as a CT-e only when it is 44 characters long with "57" at offset 20;
            // shorter keys give false.
            isCTe = chave.Length == 44 && chave.Substring(20, 2) == "57";
        }

        // Comprovante de um CT-e (documento do transportador): vale também para as NF-es que ele transporta
        public bool isCTe { get; }

        public List<string> NFs { get; } = new List<string>();

        public void getNFs()
        {
            // Single quotes are doubled before the key goes into the SQL text. The result is
            // parsed as a JSON array of rows.
            string resultado = Task.Run(() => t.GetQueryResult("use Comprovantes select NFs from tbdDados where Chave = '" + chave.Replace("'", "''") + "'", "novaGen")).GetAwaiter().GetResult();
            foreach (dynamic linha in JsonConvert.DeserializeObject<List<dynamic>>(resultado))
            {
                // Each NFs column is split on commas, semicolons and spaces, with empty pieces
                // dropped, so "A, B;C" gives A, B and C. A null column adds nothing. Each call
                // appends to NFs and never clears it.
                NFs.AddRange(((string)linha.NFs ?? string.Empty).Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        // Registra o comprovante do CT-e para cada NF-e transportada
        public void saveDocuments(string nomeArquivo)
        {
            // Builds one value tuple per NF-e, with quotes doubled; getDate() stamps the database
            // server's time.
            string valores = string.Join(",", NFs.Select(nf => "('" + chave.Replace("'", "''") + "', '" + nf.Replace("'", "''") + "', '" + nomeArquivo.Replace("'", "''") + "', getDate())"));
            Task.Run(() => t.GetQueryResult("use Comprovantes insert into tbdDocumentosGalneto (ChaveCTe, ChaveNFe, nomeArquivo, dtCadastro) values " + valores, "novaGen")).GetAwaiter().GetResult();
        }
    }
}
