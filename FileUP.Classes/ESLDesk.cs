/*
 * Works against a SQL Server database reached through IP, BD, usuarioBD and senhaBD, with each
 * query opening its own connection. trocaCod maps a document key to its movement id.
 * RenomeiaArquivo finds a free output file name by stepping a letter suffix. gravaBD records a
 * file against a movement and reports failure as false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace FileUP.Classes
{
    public class ESLDesk
    {
        public string usuarioBD { get; set; }
        public string senhaBD { get; set; }
        public string BD { get; set; }
        public string IP { get; set; }

        /// <summary>
        /// Inserts one proof row whose next id is computed in the same statement. Any exception
        /// returns false, for example an id_Movimento that the BigInt parameter cannot convert.
        /// </summary>
        public Boolean gravaBD(string id_Movimento, string ds_Arquivo)
        {
            try
            {
                using (SqlConnection con = new SqlConnection($@"Data Source=tcp:{this.IP};Initial Catalog={this.BD};User ID={usuarioBD};Password={senhaBD};"))
                {
                    // MAX+1 under UPDLOCK and HOLDLOCK stops concurrent inserts from reading the
                    // same maximum, and an empty table yields id 1. The extension column is always
                    // pdf, and the name column gets ds_Arquivo without its extension, so 123A.pdf
                    // gives 123A.
                    string sql = @"INSERT INTO tbdMovimentoComprovante (id_MovimentoComprovante, id_Movimento, ds_Arquivo, ds_NomeArquivo, ds_ExtensaoArquivo, dt_Criacao, ds_UsuarioCadastro, tp_Documento)
VALUES
((SELECT COALESCE(Max(id_MovimentoComprovante), 0)+1 FROM tbdMovimentoComprovante WITH (UPDLOCK, HOLDLOCK)),@id_Movimento, @nomeArquivo, @nomeArquivoSemExt, 'pdf', getDate(),'PELVILIO','1')";
                    using (SqlCommand cmd = new SqlCommand(sql))
                    {
                        cmd.Connection = con;

                        cmd.Parameters.Add("@id_Movimento", SqlDbType.BigInt).Value = id_Movimento;
                        cmd.Parameters.Add("@nomeArquivo", SqlDbType.VarChar).Value = ds_Arquivo;
                        cmd.Parameters.Add("@nomeArquivoSemExt", SqlDbType.VarChar).Value = Path.GetFileNameWithoutExtension(ds_Arquivo);
                        con.Open();
                        cmd.ExecuteNonQuery();
                    }
                    con.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Strips the base name from the file name, leaving the extension with its dot: "123.pdf"
        /// gives ".pdf", and a name with no extension gives an empty string.
        /// </summary>
        private string GetExtension(string text)
        {
            return Path.GetFileName(text).Replace(Path.GetFileNameWithoutExtension(text), "");
        }

        /// <summary>
        /// Returns the first name of the form Movimento plus a letter plus the path's extension
        /// that does not exist in c.pastaSaida. That folder is joined by plain concatenation, so it
        /// must end with a separator. Suffixes run A to Z, then a to z, then another letter is
        /// appended, giving 12A ... 12Z, 12a ... 12z, 12zA.
        /// </summary>
        public string RenomeiaArquivo(string Movimento, string path, Configuracoes c)
        {
            char c1;
            char c2;
            string nomeArquivo = Movimento + "A" + GetExtension(path);

            while (File.Exists(c.pastaSaida + nomeArquivo))
            {
                c1 = System.Convert.ToChar(Path.GetFileNameWithoutExtension(nomeArquivo).Substring(Path.GetFileNameWithoutExtension(nomeArquivo).Length - 1, 1));
                if (c1 == 'z')
                {
                    c2 = 'A';
                    nomeArquivo = Path.GetFileNameWithoutExtension(nomeArquivo);
                    nomeArquivo = nomeArquivo + c2;
                    nomeArquivo = nomeArquivo + GetExtension(path);
                }
                else if (c1 == 'Z')
                {
                    c2 = 'a';
                    nomeArquivo = Path.GetFileNameWithoutExtension(nomeArquivo);
                    // Replace changes every occurrence of that character in the base name, not
                    // only the last one.
                    nomeArquivo = nomeArquivo.Replace(c1, c2);
                    nomeArquivo = nomeArquivo + GetExtension(path);
                }
                else
                {
                    c2 = (char)(c1 + 1);
                    nomeArquivo = Path.GetFileNameWithoutExtension(nomeArquivo);
                    nomeArquivo = nomeArquivo.Replace(c1, c2);
                    nomeArquivo = nomeArquivo + GetExtension(path);
                }
            }

            return nomeArquivo;

        }

        /// <summary>
        /// Returns the movement id of the first matching row in the view. If nothing matches, the
        /// key itself comes back unchanged.
        /// </summary>
        public string trocaCod(string chave)
        {

            using (SqlConnection con = new SqlConnection($@"Data Source=tcp:{this.IP};Initial Catalog={this.BD};User ID={usuarioBD};Password={senhaBD};"))
            {
                con.Open();
                // Characters 20 and 21 of the key choose the column: 57 searches ChaveCTe, any
                // other number ChaveNFe. A key shorter than 22 characters, or with non-digits
                // there, throws here uncaught.
                SqlCommand cmd = new SqlCommand($@"SELECT id_Movimento FROM vw_pelvilio_fileup WHERE {(57 == int.Parse(chave.Substring(20, 2)) ? "ChaveCTe" : "ChaveNFe")} = @chave", con);
                cmd.Parameters.AddWithValue("@chave", chave);

                using (var reader = cmd.ExecuteReader())
                {

                    if (reader.Read())
                    {
                        chave = reader["id_Movimento"].ToString();
                    }
                }

                con.Close();
                return chave;
            }
        }


    }
}
