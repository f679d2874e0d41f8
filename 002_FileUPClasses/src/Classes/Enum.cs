using System;

namespace FileUP.Classes
{
    public class Enum
    {
        public enum Status { Não_Validado, Válido, Inválido, Não_Integrado, NA, Integrado, Erro_API };
    }
}
