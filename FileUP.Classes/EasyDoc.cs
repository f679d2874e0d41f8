/*
 * Uploads a local file over SFTP under a composed remote name and reports the outcome as an
 * SSW.RetornoIntegracao. The server is read once from an environment variable, with a default, as
 * host[:port]. The caller sets the credentials and naming fields before calling UploadFileToSftp.
 */
using System;
using System.IO;
using Renci.SshNet;

namespace FileUP.Classes
{
    public class EasyDoc
    {
        // servidor:porta do SFTP do EasyDoc; a variável FILEUP_EASYDOC_SFTP, quando dada, aponta para outro servidor
        private static readonly string servidorSFTP = Environment.GetEnvironmentVariable("FILEUP_EASYDOC_SFTP") ?? "sftp.easydoc.example";

        public string chaveAcesso { get; set; }
        public string indexador { get; set; }
        public int nPaginas { get; set; }
        public string protocolo { get; set; }
        public string usuarioFTP { get; set; }
        public string senhaFTP { get; set; }

        // Nome exigido pelo EasyDoc: indexador_chave_páginas[_protocolo]
        public string getFileNameWithoutExtension()
        {
            // With indexador "IDX", chaveAcesso "K" and nPaginas 3, the name is "IDX_K_003", or
            // "IDX_K_003_P" when protocolo is "P". Counts above 999 print in full, for example
            // "1234".
            return indexador + "_" + chaveAcesso + "_" + nPaginas.ToString("000") + (string.IsNullOrEmpty(protocolo) ? "" : "_" + protocolo);
        }

        public SSW.RetornoIntegracao UploadFileToSftp(string arquivo, string pastaRemota)
        {
            try
            {
                // Without a colon the port defaults to 22. A non-numeric port throws, and the
                // catch below reports it.
                string[] endereco = servidorSFTP.Split(':');
                using (SftpClient sftp = new SftpClient(endereco[0], endereco.Length > 1 ? int.Parse(endereco[1]) : 22, usuarioFTP, senhaFTP))
                {
                    sftp.Connect();
                    using (FileStream fs = File.OpenRead(arquivo))
                    {
                        // pastaRemota is concatenated directly, so it needs a trailing slash. The
                        // extension comes from the local file.
                        sftp.UploadFile(fs, pastaRemota + getFileNameWithoutExtension() + Path.GetExtension(arquivo));
                    }
                    sftp.Disconnect();
                }
                // On success the message carries the remote name without its extension.
                return new SSW.RetornoIntegracao { sucesso = true, mensagem = getFileNameWithoutExtension() };
            }
            catch (Exception ex)
            {
                // Connection, authentication and local file errors all become sucesso = false with
                // the exception text.
                return new SSW.RetornoIntegracao { sucesso = false, mensagem = "ERRO AO ENVIAR O ARQUIVO PARA O EASYDOC: " + ex.Message };
            }
        }
    }
}
