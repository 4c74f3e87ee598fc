/*
 * Reads and deletes rows keyed by interno in the caratulaIXRONEX, articulosIXRONEX and
 * cancelacionesIXRONEX tables, and lists interno and fechaalta pairs from dbo.caratula as Caratula
 * objects. Each method opens its own SqlConnection from the string copied at construction, so
 * LeerDataAccess.Conectar must run before a CaratulaDA is created, and a later change to that
 * shared string does not reach an existing instance. Errors caught in the try blocks are logged
 * through Utilidades.setError and returned as false or null instead of being thrown.
 */
using Alpha.Proceso.IXRONEX.DA.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Alpha.Proceso.IXRONEX.DA.DA
{
    public class CaratulaDA
    {
        /// <summary>
        /// Snapshot of LeerDataAccess.Connection, taken by the constructor.
        /// </summary>
        private string connectionString = "";

        public CaratulaDA()
        {
            this.connectionString = LeerDataAccess.Connection;
        }

        /// <summary>
        /// True only when at least one caratulaIXRONEX row has this interno. A database error is
        /// logged and also returns false, so false does not prove absence.
        /// </summary>
        public bool ExistsInternoInCaratulaIxroNex(string interno)
        {
            SqlDataReader dr = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        // A CommandTimeout of 0 lets the query wait without limit.
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@interno", interno);
                        // Only whether a row exists matters, so top 1 stops at the first match.
                        command.CommandText = "select top 1 * from dbo.caratulaIXRONEX where interno=@interno";
                        dr = command.ExecuteReader();
                        if (dr.Read())
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al verificar existencia del interno en caratulaIXRONEX");
                return false;
            }
        }

        /// <summary>
        /// Removes every row with this interno from articulosIXRONEX, caratulaIXRONEX and
        /// cancelacionesIXRONEX inside one transaction, so all three deletes apply or none do. True
        /// means the commit ran, even when no table had a matching row, since affected-row counts
        /// are not checked. Open and BeginTransaction sit outside the try, so a failure there is
        /// thrown to the caller rather than returned as false.
        /// </summary>
        public bool DeleteInternoByID(string interno)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlTransaction transaction = conn.BeginTransaction("Transaccion");

                try
                {

                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        // Each command must be given the transaction explicitly, because SqlClient
                        // rejects a command on a connection that has a pending local transaction.
                        command.Transaction = transaction;
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@interno", interno);
                        command.CommandText = "delete from dbo.articulosIXRONEX where interno=@interno";
                        command.ExecuteNonQuery();
                    }
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.Transaction = transaction;
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@interno", interno);
                        command.CommandText = "delete from dbo.caratulaIXRONEX where interno=@interno";
                        command.ExecuteNonQuery();
                    }
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.Transaction = transaction;
                        command.CommandType = CommandType.Text;
                        command.Parameters.AddWithValue("@interno", interno);
                        command.CommandText = "delete from dbo.cancelacionesIXRONEX where interno= @interno";
                        command.ExecuteNonQuery();
                    }
                    // Commit runs only after all three deletes succeed; an exception in any of
                    // them jumps to the rollback below.
                    transaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // The blank message makes setError log only the exception text and its stack
                    // trace.
                    Utilidades.setError(ex, "");
                    // Rollback has its own try so that a failing rollback, for example on a broken
                    // connection, still ends in false instead of a new exception.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception)
                    {
                        
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the query finds no rows and null when any step fails, so
        /// callers must tell the two apart.
        /// </summary>
        public List<Caratula> getInternosFromSintia(DateTime desde, DateTime hasta)
        {
            SqlDataReader dr = null;
            List<Caratula> _Internos = new List<Caratula>();
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandTimeout = 90;
                        command.CommandType = CommandType.Text;                        
                        command.Parameters.AddWithValue("@desde", desde);
                        command.Parameters.AddWithValue("@hasta", hasta);
                        // distinct applies to the pair, so an interno with two different fechaalta
                        // values comes back twice; rows are ordered newest fechaalta first.
                        command.CommandText = @"select distinct interno,fechaalta from dbo.caratula order by fechaalta desc";
                        dr = command.ExecuteReader();
                        while (dr.Read())
                        {
                            _Internos.Add(loadInternos(dr));
                        }
                        return _Internos;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al leer los internos");
                return null;
            }
        }

        /// <summary>
        /// Maps the current reader row; a DBNull column leaves its property at the default, so
        /// Interno stays null and FechaAlta stays DateTime.MinValue.
        /// </summary>
        private Caratula loadInternos(IDataReader dr)
        {
            Caratula _Interno = new Caratula();

            if (!Convert.IsDBNull(dr["interno"]))
                _Interno.Interno = dr["interno"].ToString();

            if (!Convert.IsDBNull(dr["fechaalta"]))
                _Interno.FechaAlta = Convert.ToDateTime(dr["fechaalta"]);
            

            return _Interno;
        }
    }
}
