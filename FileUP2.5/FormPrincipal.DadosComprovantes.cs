/*
 * Turns a sequence of dynamic records into an object whose data property lists one flat record per
 * item, with all fields as strings.
 */
using System.Collections.Generic;
using System.Dynamic;
using MetroFramework.Forms;

namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {


        private object MontarDadosCompletosDeComprovantes(dynamic comprovantes)
        {
            dynamic resultado = new ExpandoObject();
            List<dynamic> lista = new List<dynamic>();

        // The input is dynamic, so a non-enumerable argument fails only at runtime.
        foreach (var item in comprovantes)
                {
                    dynamic d = new ExpandoObject();

                    // Null source fields become "" instead of null, so every output key is always
                    // a string; several fields are renamed, such as Tomador to DESTINATARIO.
                    d.CHAVE_DE_ACESSO = item.ChaveIndex?.ToString() ?? "";
                    d.NF = item.NF?.ToString() ?? "";
                    d.Serie = item.Serie?.ToString() ?? "";
                    d.REMETENTE = item.Rem?.ToString() ?? "";
                    d.DESTINATARIO = item.Tomador?.ToString() ?? "";
                    d.CNPJRem = item.CNPJRem?.ToString() ?? "";
                    d.CNPJTomador = item.CNPJTomador?.ToString() ?? "";
                    d.DtEmissao = item.DtEmissao?.ToString() ?? "";

                    lista.Add(d);
                }

                // Empty input yields an empty data list.
                resultado.data = lista;

            return resultado;
        }
    }
}
