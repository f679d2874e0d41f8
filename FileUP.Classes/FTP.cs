using System.IO;
using System.Net;

namespace FileUP.Classes
{
    public class FTP
    {

        public string Servidor { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }

        /// <summary>
        /// Errors surface as exceptions here rather than a false return. remoteFileName is appended
        /// after "/" without encoding.
        /// </summary>
        public void UploadFileToFTP(string localFilePath, string remoteFileName)
        {
            // Cria um objeto FtpWebRequest para fazer o upload do arquivo
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://" + Servidor + "/" + remoteFileName);
            ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpRequest.Credentials = new NetworkCredential(Usuario, Senha);

            // Abre o arquivo e faz o upload
            using (FileStream fileStream = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
            {
                using (Stream ftpStream = ftpRequest.GetRequestStream())
                {
                    fileStream.CopyTo(ftpStream);
                }
            }

            // Fecha o request e a response
            FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
            ftpResponse.Close();
        }

    }
}
