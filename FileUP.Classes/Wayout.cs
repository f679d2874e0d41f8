/*
 * Inserts one row into the PelviLioumentos table on SQL Server, with a connection string built
 * from the four db properties, which must be set before GravarBD runs. The row holds the
 * arguments, the server's current date and a URL made from tabela and nomeArquivo, and the outcome
 * comes back as a bool.
 */
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace FileUP.Classes
{
    public class Wayout
    {
        public string dbAdress { get; set; }
        public string dbName { get; set; }
        public string dbUser { get; set; }
        public string dbPassword { get; set; }



        public async Task<bool> GravarBD(string barcode, string nomeArquivo, string tabela, int TipoDocumento)
        {
            try
            {

                string connec = "Data Source=" + dbAdress + ";Initial Catalog=" + dbName + ";User Id=" + dbUser + ";Password=" + dbPassword + ";Trusted_Connection=false;";
                using (SqlConnection conn = new SqlConnection(connec))
                {
                    conn.Open();
                    string sql = "insert into PelviLioumentos (ChaveAcesso,TipoDocumento,Data,URL,nomeArquivo) values (@barcode,@tipoDocumento,getDate(),@url,@nomeArquivo) ";
                    // With tabela "nfe" and nomeArquivo "a.pdf" the path ends in /file/nfe/a.pdf;
                    // a null nomeArquivo leaves that segment empty.
                    string url = $"https://api.docfiles.example/file/{tabela}/{nomeArquivo}";

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        // A null barcode or file name is stored as an empty string rather than
                        // passed as null.
                        cmd.Parameters.AddWithValue("@barcode", barcode ?? string.Empty);
                        cmd.Parameters.AddWithValue("@tipoDocumento", TipoDocumento);
                        cmd.Parameters.AddWithValue("@url", url);
                        cmd.Parameters.AddWithValue("@nomeArquivo", nomeArquivo ?? string.Empty);
                        cmd.ExecuteNonQuery();
                    }
                    conn.Close();
                    return true;
                }
            }
            catch (System.Exception)
            {
                return false;

            }
        }

    }


}
