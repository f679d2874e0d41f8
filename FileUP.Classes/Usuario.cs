/*
 * Holds settable string properties idUsuario, Nome, Email and Token plus an int origem, with an
 * empty parameterless constructor.
 */
namespace FileUP.Classes
{
    public class Usuario
    {        
        public string idUsuario { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }        
        public int origem { get; set; }
        public string Token { get; set; }
        
        public Usuario()
        {
                
        }
      
    }
}
