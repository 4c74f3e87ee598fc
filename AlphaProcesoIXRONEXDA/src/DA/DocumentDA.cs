/*
 * Saves and reads the item data of one operation, keyed by an interno value, in SQL Server through
 * ADO.NET. guardarOperacion replaces everything stored for an interno in one transaction. It first
 * deletes rows from three tables, then runs up to three stored-procedure inserts per Document,
 * chosen by that Document's ER, EI and EA flags. The two read methods query other sources
 * (dbo.articulosIFF and the V_ArticulosIFF_Manual view) and turn each row into a Document by
 * matching column names to property names through reflection. Each method opens and disposes its
 * own connection, so the only state shared between calls is the connection string set in the
 * constructor.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using Alpha.Proceso.IXRONEX.DA.Entidades;

namespace Alpha.Proceso.IXRONEX.DA.DA
{
    /// <summary>
    /// Keeps only a connection string; no connection, transaction or reader outlives a single
    /// method call.
    /// </summary>
    public class DocumentDA
    {
        private string connectionString = null;
        public DocumentDA()
        {
            // The string is copied into the field once, so a later change to
            // LeerDataAccess.Connection does not reach an existing instance.
            connectionString = LeerDataAccess.Connection;
        }

        /// <summary>
        /// Replaces all stored rows for interno with the contents of _articulos as one unit;
        /// catalogo is used only by the ER header insert. Exceptions are not rethrown: on failure
        /// the exception and a message go to Utilidades.setError, the transaction is rolled back,
        /// and the method returns normally, so the caller cannot tell from the call itself whether
        /// the save happened.
        /// </summary>
        public void guardarOperacion(string interno, string catalogo, List<Document> _articulos)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {

                cn.Open();
                // Every command below sets Transaction to this object, because SqlClient refuses
                // to execute a command on a connection with a pending transaction unless the
                // command is enlisted in it.
                SqlTransaction tran = cn.BeginTransaction("Transaccion");
                try
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.Transaction = tran;
                        cmd.CommandType = System.Data.CommandType.Text;


                        cmd.Parameters.AddWithValue("@interno", interno);
                        // The three deletes run before any insert so a repeated save of the same
                        // interno replaces rows instead of adding to them; e.g. saving three EI
                        // items twice leaves three rows in articulosIXRONEX, not six.
                        cmd.CommandText = "delete from dbo.caratulaIXRONEX where interno= @interno";

                        cmd.ExecuteNonQuery();
                    }
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.Transaction = tran;
                        cmd.CommandType = System.Data.CommandType.Text;


                        cmd.Parameters.AddWithValue("@interno", interno);
                        cmd.CommandText = "delete from dbo.articulosIXRONEX where interno = @interno";

                        cmd.ExecuteNonQuery();
                    }
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.Transaction = tran;
                        cmd.CommandType = System.Data.CommandType.Text;


                        cmd.Parameters.AddWithValue("@interno", interno);
                        cmd.CommandText = "delete from dbo.cancelacionesIXRONEX where interno= @interno";

                        cmd.ExecuteNonQuery();
                    }

                    // A Document may have any combination of ER, EI and EA set, and each set flag
                    // adds one insert, so one Document yields zero to three rows. An empty list
                    // runs only the deletes, which still commit and clear the interno.
                    foreach (Document art in _articulos)
                    {
                        // ER Documents go to the header (caratula) procedure; two Documents with
                        // ER set call it twice for the same interno.
                        if (art.ER)
                        {
                            using (SqlCommand cmd = new SqlCommand())
                            {

                                cmd.Connection = cn;
                                cmd.Transaction = tran;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@Interno ", interno);
                                cmd.Parameters.AddWithValue("@Catalogo ", catalogo);
                                cmd.Parameters.AddWithValue("@ER", art.ER);
                                cmd.Parameters.AddWithValue("@ERViaje", art.ERViaje);
                                cmd.Parameters.AddWithValue("@ERSAD_CSL", art.ERSAD_CSL);
                                cmd.Parameters.AddWithValue("@ERPaisDestino", art.ERPaisDestino);
                                cmd.Parameters.AddWithValue("@ERAnaSalida", art.ERAnaSalida);
                                cmd.Parameters.AddWithValue("@ERAnaCons", art.ERAnaCons);
                                cmd.Parameters.AddWithValue("@ERSubregimen", art.ERSubregimen);
                                // Blank or whitespace-only ERVia is stored as NULL. DBNull.Value
                                // is needed because a parameter whose Value is null counts as not
                                // supplied, so the procedure would use its default or fail for a
                                // missing @ERVia.
                                if (!string.IsNullOrWhiteSpace(art.ERVia))
                                {
                                    cmd.Parameters.AddWithValue("@ERVia", art.ERVia);
                                }
                                else
                                {
                                    cmd.Parameters.AddWithValue("@ERVia", DBNull.Value);
                                }
                                cmd.Parameters.AddWithValue("@ERAgenTransp", art.ERAgenTransp);
                                cmd.Parameters.AddWithValue("@ERCuitTransp", art.ERCuitTransp);
                                cmd.Parameters.AddWithValue("@ERNombrTransp", art.ERNombrTransp);
                                cmd.Parameters.AddWithValue("@ERBandera", art.ERBandera);
                                cmd.Parameters.AddWithValue("@ERBanco", art.ERBanco);
                                cmd.Parameters.AddWithValue("@ERCodBultos", art.ERCodBultos);
                                cmd.Parameters.AddWithValue("@ERQtyBultos", art.ERQtyBultos);
                                cmd.Parameters.AddWithValue("@ERCustomQty", art.ERCustomQty);
                                cmd.Parameters.AddWithValue("@ERFOB", art.ERFOB);
                                cmd.Parameters.AddWithValue("@ERPesoNeto", art.ERPesoNeto);
                                cmd.Parameters.AddWithValue("@ERPesoBruto", art.ERPesoBruto);
                                cmd.Parameters.AddWithValue("@ERComision", art.ERComision);
                                cmd.Parameters.AddWithValue("@ERMoneda", art.ERMoneda);
                                cmd.Parameters.AddWithValue("@ERMarcas", art.ERMarcas);
                                cmd.Parameters.AddWithValue("@ERObservaciones", art.ERObservaciones);
                                cmd.Parameters.AddWithValue("@ERProrrateo", art.ERProrrateo);
                                cmd.Parameters.AddWithValue("@ERCVta", art.ERCVta);
                                cmd.Parameters.AddWithValue("@ERPuertoVia", art.ERPuertoVia);
                                // DateTime.Today is the local date at 00:00, so all rows saved on
                                // the same day get the same FechaAlta, whatever the time of the
                                // save.
                                cmd.Parameters.AddWithValue("@FechaAlta", DateTime.Today);
                                cmd.Parameters.AddWithValue("@ERFlete", art.ERFlete);

                                cmd.CommandText = "dbo.SP_INSERT_CARATULA_IXRONEX";
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // EI Documents become item rows through the articulos procedure, which
                        // receives interno but not catalogo.
                        if (art.EI)
                        {
                            using (SqlCommand cmd = new SqlCommand())
                            {
                                cmd.Connection = cn;
                                cmd.Transaction = tran;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.Clear();

                                cmd.Parameters.AddWithValue("@Interno", interno);
                                cmd.Parameters.AddWithValue("@EIViaje", art.EIViaje);
                                cmd.Parameters.AddWithValue("@EICodDoc", art.EICodDoc);
                                cmd.Parameters.AddWithValue("@EINroDoc", art.EINroDoc);
                                cmd.Parameters.AddWithValue("@EILinea", art.EILinea);
                                cmd.Parameters.AddWithValue("@EIFechaPartida", art.EIFechaPartida);
                                cmd.Parameters.AddWithValue("@EIProducto", art.EIProducto);
                                cmd.Parameters.AddWithValue("@EITemp", art.EITemp);
                                cmd.Parameters.AddWithValue("@EIInsumoT", art.EIInsumoT);
                                cmd.Parameters.AddWithValue("@EIInsumoN", art.EIInsumoN);
                                cmd.Parameters.AddWithValue("@EIOrigen", art.EIOrigen);
                                cmd.Parameters.AddWithValue("@EIEstado", art.EIEstado);
                                cmd.Parameters.AddWithValue("@EINADE", art.EINADE);
                                cmd.Parameters.AddWithValue("@EISufijo1", art.EISufijo1);
                                cmd.Parameters.AddWithValue("@EICustomQty", art.EICustomQty);
                                cmd.Parameters.AddWithValue("@EICustomUM", art.EICustomUM);
                                cmd.Parameters.AddWithValue("@EIPrecioUnit", art.EIPrecioUnit);
                                cmd.Parameters.AddWithValue("@EIFob", art.EIFob);
                                cmd.Parameters.AddWithValue("@EIPresoBruto", art.EIPresoBruto);
                                cmd.Parameters.AddWithValue("@EIPresoNeto", art.EIPresoNeto);
                                cmd.Parameters.AddWithValue("@EIQryPackage", art.EIQryPackage);
                                cmd.Parameters.AddWithValue("@EIMarcas", art.EIMarcas);
                                // Only null is mapped to NULL here; unlike ERVia, an empty or
                                // blank EIInvoice is sent as that string.
                                if (art.EIInvoice != null)
                                {
                                    cmd.Parameters.AddWithValue("@EIInvoice", art.EIInvoice);
                                }
                                else
                                {
                                    cmd.Parameters.AddWithValue("@EIInvoice", DBNull.Value);
                                }
                                cmd.Parameters.AddWithValue("@EIProcentajeCom", art.EIProcentajeCom);
                                cmd.Parameters.AddWithValue("@EIIntereses", art.EIIntereses);
                                cmd.Parameters.AddWithValue("@EICalidad", art.EICalidad);
                                cmd.Parameters.AddWithValue("@EIMtoSinGiroDivisas", art.EIMtoSinGiroDivisas);
                                cmd.Parameters.AddWithValue("@EIMtoConGiroDivisas", art.EIMtoConGiroDivisas);
                                cmd.Parameters.AddWithValue("@EIK02Item", art.EIK02Item);
                                cmd.Parameters.AddWithValue("@EIK03Item", art.EIK03Item);
                                cmd.Parameters.AddWithValue("@EIImporteC", art.EIImporteC);
                                cmd.CommandText = "dbo.SP_INSERT_ARTICULOS_IXRONEX";
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // EA Documents become cancellation rows; like the other two branches, this
                        // one depends only on its own flag.
                        if (art.EA)
                        {
                            using (SqlCommand cmd = new SqlCommand())
                            {
                                cmd.Connection = cn;
                                cmd.Transaction = tran;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.Clear();

                                cmd.Parameters.AddWithValue("@Interno", interno);
                                cmd.Parameters.AddWithValue("@EAViaje", art.EAViaje);
                                cmd.Parameters.AddWithValue("@EACodDoc", art.EACodDoc);
                                cmd.Parameters.AddWithValue("@EANroDoc", art.EANroDoc);
                                cmd.Parameters.AddWithValue("@EALinea", art.EALinea);
                                cmd.Parameters.AddWithValue("@EAFechaPartida", art.EAFechaPartida);
                                cmd.Parameters.AddWithValue("@EAProducto", art.EAProducto);
                                cmd.Parameters.AddWithValue("@EANroDIT", art.EANroDIT);
                                cmd.Parameters.AddWithValue("@EAItem", art.EAItem);
                                cmd.Parameters.AddWithValue("@EASubItem", art.EASubItem);
                                cmd.Parameters.AddWithValue("@EAQtyAplicada", art.EAQtyAplicada);
                                cmd.Parameters.AddWithValue("@EAExpediente", art.EAExpediente);
                                cmd.Parameters.AddWithValue("@EAOrden", art.EAOrden);
                                cmd.Parameters.AddWithValue("@EANADE", art.EANADE);
                                cmd.Parameters.AddWithValue("@EACTC", art.EACTC);
                                cmd.Parameters.AddWithValue("@EAHechura", art.EAHechura);
                                cmd.CommandText = "dbo.SP_INSERT_CANCELACIONES_IXRONEX";
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // Reached only when every delete and insert succeeded; any exception skips it,
                    // and the rollback below then undoes the deletes too.
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    Utilidades.setError(ex, "Error al guardar la operacion en el servidor");
                    // Rollback can itself throw, for example when the connection is broken or the
                    // server already ended the transaction. That exception is discarded so the
                    // failure already passed to setError stays the reported one.
                    try
                    {
                        tran.Rollback();
                    }
                    catch (Exception)
                    { }
                }
            }   
        }

        /// <summary>
        /// Loads the items for interno from dbo.articulosIFF, one Document per row. It returns an
        /// empty list when no row matches and null when opening, querying or mapping fails, so
        /// callers must check for null before iterating.
        /// </summary>
        public List<Document> getArticulosByInterno(string interno)
        {
            SqlDataReader dr = null;
            List<Document> _articulos = new List<Document>();
            try
            {

                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    cn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;                        
                        cmd.Parameters.AddWithValue("@interno", interno);
                        cmd.CommandText = "SELECT * FROM dbo.articulosIFF where interno=@interno";
                        // The reader is not disposed on its own; it closes when the connection is
                        // disposed at the end of the using block, after all rows are read.
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // Each row passes through loadDocument, so every returned Document has
                            // EI set unless a column overrides it.
                            _articulos.Add(loadDocument(dr));
                        }
                    }
                }
                return _articulos;
            }catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al obtener los articulos desde la base");
                return null;
            }
        }

        /// <summary>
        /// Works the same way but reads the manual view. DISTINCT drops rows that are equal in
        /// every column, e.g. two identical view rows for the same interno produce one Document.
        /// </summary>
        public List<Document> getArticulosByInternoManual(string interno)
        {
            SqlDataReader dr = null;
            List<Document> _articulos = new List<Document>();
            try
            {

                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    cn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.Parameters.AddWithValue("@interno", interno);
                        cmd.CommandText = "SELECT distinct * FROM dbo.V_ArticulosIFF_Manual where interno=@interno";
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // loadDocumentManual delegates to loadDocument, so rows from the view
                            // map exactly like rows from the table.
                            _articulos.Add(loadDocumentManual(dr));
                        }
                    }
                }
                return _articulos;
            }
            catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al obtener los articulos desde la base");
                return null;
            }
        }

        /// <summary>
        /// Each line is an item (EI) of the interno. Columns fill the Document properties of the
        /// same name, ignoring case; null columns leave the default values.
        /// </summary>
        private Document loadDocument(IDataReader dr)
        {
            Document _document = new Document();
            // EI is set before the column loop, so a non-null column named EI (in any case) still
            // overrides it. The default matters if these Documents are passed back to
            // guardarOperacion, where EI chooses the articulos insert.
            _document.EI = true;
            // The column is read by name, so a result without an interno column throws and the
            // caller returns null. A NULL interno becomes an empty string, because
            // DBNull.ToString() returns an empty string.
            _document.InternoSintia = dr["interno"].ToString();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // The match is by name, ignoring case: a column named eifob sets a public instance
                // property EIFob. Columns with no such property, or whose name matches only a
                // field, are skipped without error.
                PropertyInfo propiedad = typeof(Document).GetProperty(dr.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // Convert.ChangeType converts the column value to the property's type, e.g. an int
                // column holding 5 becomes 5m for a decimal property. If the conversion is not
                // possible it throws, and the calling method's catch turns that into a null result
                // for the whole list.
                if (propiedad != null && !Convert.IsDBNull(dr[i]))
                    propiedad.SetValue(_document, Convert.ChangeType(dr[i], propiedad.PropertyType));
            }
            return _document;
        }

        /// <summary>
        /// Maps rows from the manual view exactly as loadDocument does, including setting EI and
        /// InternoSintia.
        /// </summary>
        private Document loadDocumentManual(IDataReader dr)
        {
            return loadDocument(dr);
        }
    }
}
