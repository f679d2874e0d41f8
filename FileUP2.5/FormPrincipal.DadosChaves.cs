/*
 * Builds a dynamic object whose data property lists one record per access key. When receipt
 * objects are supplied, each record copies eight of their fields as text; otherwise records are
 * built from the bare key strings with blank text fields.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Windows.Forms;
using FileUP.Classes;
using Microsoft.Web.WebView2.Core;
using MetroFramework;
using MetroFramework.Forms;
using Newtonsoft.Json;
namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        private object MontarDadosCompletosDeChaves(List<string> chaves, dynamic comprovantes)
        {
            dynamic dadosCompletos = new System.Dynamic.ExpandoObject();
            var dataArray = new List<dynamic>();

            // A non-null but empty comprovantes yields an empty list, because chaves is ignored
            // whenever comprovantes is not null.
            if (comprovantes != null)
            {
                foreach (var comprovante in comprovantes)
                {
                    dynamic register = new System.Dynamic.ExpandoObject();

                    // Each missing field becomes an empty string and others become their ToString
                    // text, so an NF of 123 is stored as "123".
                    register.CHAVE_DE_ACESSO = comprovante.ChaveIndex?.ToString() ?? "";
                    register.NF = comprovante.NF?.ToString() ?? "";
                    register.Serie = comprovante.Serie?.ToString() ?? "";
                    register.REMETENTE = comprovante.Rem?.ToString() ?? "";
                    register.DESTINATARIO = comprovante.Tomador?.ToString() ?? "";
                    register.CNPJRem = comprovante.CNPJRem?.ToString() ?? "";
                    register.CNPJTomador = comprovante.CNPJTomador?.ToString() ?? "";
                    register.DtEmissao = comprovante.DtEmissao?.ToString() ?? "";
                    dataArray.Add(register);
                }
            }
            else
            {
                // If chaves is also null, this foreach throws NullReferenceException.
                foreach (var chave in chaves)
                {
                    dynamic register = new System.Dynamic.ExpandoObject();

                    // These records carry only five properties and lack CNPJRem, CNPJTomador and
                    // DtEmissao.
                    register.CHAVE_DE_ACESSO = chave;
                    register.NF = "";
                    register.Serie = "";
                    register.REMETENTE = "";
                    register.DESTINATARIO = "";

                    dataArray.Add(register);
                }
            }

            dadosCompletos.data = dataArray;

            return dadosCompletos;
        }
    }
}
