/*
 * Adds to the configuration form a shared path to a subfolder of the current user's roaming
 * application data folder.
 */
using FileUP.Classes;
using MetroFramework.Forms;
using System;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace FileUP2._5
{
    public partial class FormConfig : MetroForm
    {
        #region Variáveis de Instância

        /// <summary>
        /// Static, so it is built once and shared by every form instance; the literal adds the
        /// backslash on both sides of the subfolder name.
        /// </summary>
        static string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Infordoc Gestão Documental\";


        #endregion


    }
}
