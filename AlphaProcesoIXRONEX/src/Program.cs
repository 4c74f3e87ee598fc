using Alpha.Proceso.IXRONEX.DA;
using System;
using System.Windows.Forms;

namespace Alpha.ProcesoIXRONEX
{
    static class Program
    {
        /// <summary>
        /// Sets up the connection of the customs system's entity, then opens the window; the program
        /// ends when it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LeerDataAccess.Conectar("SINTIA");
            Application.Run(new frmBuscarInterno());
        }
    }
}
