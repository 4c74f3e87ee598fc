using Alpha.DamNet;
using System;
using System.Text.RegularExpressions;

namespace Alpha.Proceso.IXRONEX.DA
{
    /// <summary>
    /// Clase Estática que contiene la cadena global de conexion del sistema
    /// </summary>
    public static class LeerDataAccess
    {
        /// <summary>
        /// Cadena de conexión a la base de datos
        /// </summary>
        public static string Connection;

        private static string tipoDeConexion = "";

        /// <summary>
        /// Resolves the connection settings for the given entity and stores the connection string
        /// in the shared Connection field. Only SQL Server and Access entries set it; any other
        /// type leaves the previous value in place. A failed lookup, or an entity with no entry,
        /// throws to the caller.
        /// </summary>
        public static void Conectar(string Entidad)
        {
            DatosConexionNet dc;
            //Conexion net:
            DamNet.DamNetMain dNC = new DamNet.DamNetMain();
            try
            {
                dc = dNC.getDatosConexion(Entidad);
                if (dc != null && dc.Tipo == Tipos.SQL_SERVER)
                {
                    tipoDeConexion = dc.Tipo.ToString();
                    Connection = dc.ConnectionStringNet;
                }
                // For Access, the %ProgramFiles% placeholder in the connection string is replaced,
                // ignoring case, with this machine's Program Files folder.
                if (dc != null && dc.Tipo == Tipos.ACCESS)
                {
                    tipoDeConexion = dc.Tipo.ToString();
                    Connection = dc.ConnectionStringNet;
                    String pathSoftware = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    Connection = Regex.Replace(Connection, "%ProgramFiles%", pathSoftware, RegexOptions.IgnoreCase);
                }
                if (dc.Equals(""))
                {
                    return;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
