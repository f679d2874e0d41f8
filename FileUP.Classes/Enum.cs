/*
 * Status values for Arquivo.status.
 */
using System;

namespace FileUP.Classes
{
    public class Enum
    {
        /// <summary>
        /// Names after Processing are aliases: Concluido equals Integrado (5), and Erro equals
        /// Erro_integracao (8).
        /// </summary>
        public enum Status { Não_Validado, Válido, Inválido, Não_Integrado, NA, Integrado, Erro_API, Erro_leitura, Erro_integracao, Processing, Concluido = Integrado, Erro_FileUP = Erro_API, API = Erro_API, Error = Erro_leitura, Erro = Erro_integracao, IntegraError = Erro_integracao };
    }
}
