using Alpha.Util.Log;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Alpha.Proceso.IXRONEX.DA
{
    /// <summary>
    /// Clase para implementar los métodos de acceso a datos para sql server.
    /// </summary>
    public static class SqlDB
    {
        /// <summary>
        /// Reccibe una Query + Interno y Devuelve una Lista de tipo T con los registros resultantes de la Query
        /// </summary>
        /// <typeparam name="T">Clase a devolver</typeparam>
        /// <param name="Query">Query a ejecutar</param>
        /// <param name="Interno">Interno de Sintia</param>
        /// <returns>Lista de tipo T con los registros resultantes de la Query</returns>
        public static List<T> RecuperarRegistros<T>(string Query, string Interno)
        {
            try
            {
                // The connection string is read on every call, so a later Conectar call takes
                // effect here.
                using (SqlConnection conn = new SqlConnection(LeerDataAccess.Connection))
                {
                    conn.Open();
                    // The Interno value is bound as @Interno, so the query text must use that
                    // parameter name.
                    var pa = new DynamicParameters();
                    pa.AddDynamicParams(new { Interno });
                    // Dapper maps result columns to properties of T by name. The command times out
                    // after 90 seconds.
                    var rel = conn.Query<T>(Query, pa, commandTimeout: 90, commandType: CommandType.Text);
                    return rel.ToList();
                }
            }
            catch (Exception ex)
            {
                    // Any failure is logged with the query text, and the caller gets null instead
                    // of an empty list. Callers must check for null.
                    Utilidades.setError(ex, string.Format("ERROR - Ejecutando Query: {0} : {1}", Query, ex.ToString()));
                    return null;
            }
        }
    }
}
