/*
 * Pairs an image name with its base64 content; MO_TMS sends lists of these.
 */
namespace FileUP.Classes
{
    public class Imagen
    {
        public string nomeImagem { get; set; }
        public string base64 { get; set; }
    }
}
