/*
 * Static helpers shared by the data layer and its forms: error logging through Logger, a KeyPress
 * filter that admits digits, reading and writing appSettings in the executable's config file, and
 * exporting a DevExpress grid to an XLS file the user picks.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using Alpha.Util.Log;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace Alpha.Proceso.IXRONEX.DA
{    
    public static class Utilidades   
    {
        /// <summary>
        /// Logs the exception text and its stack trace as two entries, then the message with the
        /// exception as a third only when the message is not blank after trimming.
        /// </summary>
        public static void setError(Exception error, string message = "")
        {
            Logger.Error(error.ToString());
            Logger.Error(error.StackTrace);
            if (!string.IsNullOrEmpty(message.Trim()))
            {
                Logger.Error(message, error);
            }

        }

        /// <summary>
        /// Sets Handled to true, which suppresses the key, for anything but a digit, control key,
        /// separator or whitespace; for example '5' and Backspace pass while '-' and '.' are
        /// blocked.
        /// </summary>
        public static void ValidarNumero(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar)) //if typed character is Digit then return false..  
                e.Handled = false;
            else if (Char.IsControl(e.KeyChar)) //if typed character is Control key(Del,backspace,arrows...etc then return false)  
                e.Handled = false;
            else if (Char.IsSeparator(e.KeyChar))//if typed character is Separator(like space) then return false  
                e.Handled = false;
            else if (Char.IsWhiteSpace(e.KeyChar))//if typed character is blank space then return false.  
                e.Handled = false;
            else
                e.Handled = true;//else do not allow the charcter to be entered.  

        }

        /// <summary>
        /// Clave must already exist in appSettings, because the indexer returns null for a missing
        /// key; RefreshSection lets later AppSettings reads see the saved value.
        /// </summary>
        public static void guardarAppConfig(string Clave, string Valor)
        {
            System.Configuration.Configuration oconfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection settings = oconfig.AppSettings.Settings;
            settings[Clave].Value = Valor;
            oconfig.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(oconfig.AppSettings.SectionInformation.Name);
        }

        /// <summary>
        /// A missing key yields null, so the ToString call throws.
        /// </summary>
        public static string LeerAppConfig(string valor)
        {            
            return ConfigurationManager.AppSettings[valor].ToString();
        }

        public static void ExportToExcel(GridView dgv, string FileName)
        {
            if (dgv.RowCount == 0)
            {
                MessageBox.Show("No hay datos en la grilla. No hay nada para exportar.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();

            // Slashes in the short date become underscores so the date can form part of the file
            // name.
            sfd.FileName = FileName + "_" + DateTime.Now.ToShortDateString().Replace("/", "_") + ".XLS";
            DialogResult dialog = sfd.ShowDialog();

            if (dialog == DialogResult.OK)
            {
                var opciones = new XlsExportOptions();
                opciones.PageRange = "0,1";
                dgv.ExportToXls(sfd.FileName, opciones);
            }
            else
                return;
        }
    }
}
