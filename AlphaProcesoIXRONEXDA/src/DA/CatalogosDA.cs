/*
 * Reads catalog and article rows from SQL Server into Catalogos and Articulo entities, using the
 * connection string held by LeerDataAccess. Each public query opens its own connection, runs one
 * command and maps every row through a private loader that skips DBNull columns. Failures are
 * logged through Utilidades.setError and reported as a null list rather than as an exception.
 */
using Alpha.Proceso.IXRONEX.DA.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Alpha.Proceso.IXRONEX.DA.DA
{
    public class CatalogosDA
    {
        /// <summary>
        /// Copied once from LeerDataAccess.Connection in the constructor, so Conectar must run
        /// before an instance is created. Later changes to the shared field do not reach existing
        /// instances.
        /// </summary>
        string connectionString = null;
        public CatalogosDA()
        {
            this.connectionString = LeerDataAccess.Connection;
        }

        /// <summary>
        /// Returns the distinct idcatalogo and descripcion pairs, or null if reading fails.
        /// </summary>
        public List<Catalogos> getCatalogos()
        {
            List<Catalogos> _catalogos = new List<Catalogos>();
            SqlDataReader dr = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;                        
                        // Distinct applies to the pair, so an id with two different descriptions
                        // yields two entries.
                        command.CommandText = "select distinct idcatalogo,descripcion from dbo.catalogo";
                        dr = command.ExecuteReader();
                        while (dr.Read())
                        {
                            _catalogos.Add(loadCatalogos(dr));
                        }
                        return _catalogos;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from opening the connection, running the query or mapping a row all end
                // here.
                Utilidades.setError(ex, "Error al levantar los catalogos desde la base");
                return null;
            }
        }
        /// <summary>
        /// A property whose column is DBNull is left unset.
        /// </summary>
        private Catalogos loadCatalogos(IDataReader dr)
        {
            Catalogos _catalogo = new Catalogos();

            if (!Convert.IsDBNull(dr["idcatalogo"]))
                _catalogo.Idcatalogo = dr["idcatalogo"].ToString();

            if (!Convert.IsDBNull(dr["descripcion"]))
                _catalogo.CatalogoDescripcion = dr["descripcion"].ToString();

            return _catalogo;
        }

        /// <summary>
        /// Maps idarticulo to EIProducto, ncm to EINADE and sufijos to EISufijo1. Null columns
        /// leave the properties null.
        /// </summary>
        private Articulo loadarticulos(IDataReader dr)
        {
            Articulo _articulo = new Articulo();

            if (!Convert.IsDBNull(dr["idarticulo"]))
            _articulo.EIProducto = dr["idarticulo"].ToString();

            if (!Convert.IsDBNull(dr["ncm"]))
                _articulo.EINADE = dr["ncm"].ToString();

            if(!Convert.IsDBNull(dr["sufijos"]))
                _articulo.EISufijo1 = dr["sufijos"].ToString();

            return _articulo;

        }
        

        /// <summary>
        /// Returns one Articulo for each catarticulos row whose idarticulo is among the given
        /// values. Repeated values in the list do not repeat rows. A null list throws before the
        /// try block, so that exception is not logged or turned into null.
        /// </summary>
        public List<Articulo> getArticulosbyCatalogo(List<string> listArticulos)
        {
            List<Articulo> _articulos = new List<Articulo>();
            SqlDataReader dr = null;
            // An empty list matches no article.
            if (listArticulos.Count == 0)
            {
                return _articulos;
            }
            string query = "select idarticulo, ncm, sufijos from catarticulos where idarticulo in (";
            // Builds one placeholder for each item and closes the parenthesis at the last index,
            // where the loop breaks. For three items the query text ends in "@p0,@p1,@p2)".
            for (int i = 0; i <= listArticulos.Count; i++)
            {
                if (i != (listArticulos.Count - 1))
                {
                    query += "@p" + i + ",";
                }
                else
                {
                    query += "@p" + i + ")";
                    break;
                }
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = query;
                        // These parameter names must match the placeholders built above, index for
                        // index.
                        for (int i = 0; i < listArticulos.Count; i++)
                        {
                            // Null entries are sent as DBNull.
                            command.Parameters.AddWithValue("@p" + i, (object)listArticulos[i] ?? DBNull.Value);
                        }
                        dr = command.ExecuteReader();
                        while (dr.Read())
                        {
                            _articulos.Add(loadarticulos(dr));
                        }
                        return _articulos;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al levantar los catalogos desde la base");
                // Returns null on error, so callers must tell that apart from an empty result.
                return null;
            }
        }
    }
}
