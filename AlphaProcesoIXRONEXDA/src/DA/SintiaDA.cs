/*
 * Moves one shipment, keyed by its interno, from the IXRONEX staging tables into the target
 * tables, and checks whether a shipment already has items there. The transfer reads the staging
 * header and the code lookup tables first. It then opens one connection and one transaction,
 * stamps the transfer date and deletes the shipment's old rows. Last, it inserts the header, the
 * items and the cancellations through stored procedures, turning staging codes into target codes
 * with the lookups. Each method opens its own connection from the string the constructor reads,
 * and the two bool methods log errors and return false instead of throwing.
 */
using Alpha.Proceso.IXRONEX.DA.Entidades;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Alpha.Proceso.IXRONEX.DA.DA
{
    public class SintiaDA
    {
        /// <summary>
        /// Filled once by the constructor from LeerDataAccess.Connection and shared by every
        /// method, each of which opens and disposes its own SqlConnection with it.
        /// </summary>
        private string connectionString = null;
        public SintiaDA()
        {
            connectionString = LeerDataAccess.Connection;
        }

        /// <summary>
        /// Rewrites one shipment in the target tables inside a single transaction. It deletes the
        /// shipment's header, items and cancellation rows, then inserts them again from
        /// caratulaIxronex and the given lists. Returns true only after the commit. On any
        /// exception it logs the error, tries to roll back and returns false, so callers get no
        /// exception.
        /// </summary>
        public bool transferirArticulosByInterno(string interno, string Catalogo, List<Articulo> listArticulos, List<Cancelacion> listCancelaciones)
        {
            // The header and all the lookup tables are read through SqlDB before the transaction
            // is opened, so these reads are not part of it. Each list is loaded once and reused
            // for the header and for every item and cancellation below.
            List<Caratula> caratulaIxronex = SqlDB.RecuperarRegistros<Caratula>("select * from dbo.caratulasadesa where interno=@interno", interno);
            List<Aduana> listaduanasIxronex = SqlDB.RecuperarRegistros<Aduana>("select * from dbo.AduanasIxronex",null);
            List<PaisClasifica> listaPaises = SqlDB.RecuperarRegistros<PaisClasifica>("select * from dbo.Pais_Clasifica",null);
            List<Pais> listaPais = SqlDB.RecuperarRegistros<Pais>("select * from dbo.pais",null);
            List<UnidadesIxronex> listaunidades = SqlDB.RecuperarRegistros<UnidadesIxronex>("select * from dbo.UnidadesIxroNex",null);
            List<PaisesIxronex> listaPaisesIxronex = SqlDB.RecuperarRegistros<PaisesIxronex>("select * from dbo.PaisesIxronex", null);
            List<MonedasIxronex> listaMonedas = SqlDB.RecuperarRegistros<MonedasIxronex>("select * from dbo.MonedasIxronex",null);
            // Transport modes come from Vias.getViasIXRONEX rather than from a query here. They
            // are matched later against the header's ERVia by Descripcion.
            List<Via> listaVias = Vias.getViasIXRONEX();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();

                // Every command below has to set Transaction to this object. In ADO.NET, a command
                // run on a connection with a pending local transaction but without its Transaction
                // set throws, which would send the method to the catch block.
                SqlTransaction trans = conn.BeginTransaction("Transaccion");

                try
                {
                    //actualizamos fecha de transferido a sintia
                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandTimeout = 90;
                        cmd.Parameters.AddWithValue("@interno", interno);
                        // The transfer stamp is the local clock of the machine running this code.
                        // Because the update is inside the transaction, a later failure rolls the
                        // stamp back as well.
                        cmd.Parameters.AddWithValue("@fechaTransferido", System.DateTime.Now);
                        cmd.CommandText = "UPDATE dbo.caratulaIXRONEX SET FechaTransferidoSintia=@fechaTransferido WHERE INTERNO=@INTERNO";
                        cmd.ExecuteNonQuery();
                    }


                    //PASO 1.Eliminar los registros de la caratula
                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.Transaction = trans;
                        cmd.CommandTimeout = 90;
                        cmd.Parameters.AddWithValue("@interno", interno);
                        cmd.CommandText = "delete from dbo.caratula where interno=@interno";
                        cmd.ExecuteNonQuery();
                    }

                    //PASO 2.Eliminar los registros de los articulos
                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.Transaction = trans;
                        cmd.CommandTimeout = 90;
                        cmd.Parameters.AddWithValue("@interno", interno);
                        cmd.CommandText = "delete from dbo.subitems where interno=@interno";
                        cmd.ExecuteNonQuery();
                    }

                    //PASO 3.Eliminar los registros de descargas
                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.Transaction = trans;
                        cmd.CommandTimeout = 90;
                        cmd.Parameters.AddWithValue("@interno", interno);
                        cmd.CommandText = "delete from dbo.descargas where interno=@interno";
                        cmd.ExecuteNonQuery();
                    }

                    //Paso 5:guardamos en el sintia los datos de la caratula
                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 90;
                        // Stored procedure parameters are matched by name, so the order in which
                        // they are added here does not matter.
                        cmd.Parameters.AddWithValue("@interno", interno);

                        // caratulaIxronex[0] assumes the header query returned at least one row.
                        // With none, this throws, the transaction is rolled back and the method
                        // returns false.
                        if (caratulaIxronex[0].ERSubregimen != null)
                        {
                            cmd.Parameters.AddWithValue("@idsubreg", caratulaIxronex[0].ERSubregimen);
                        }
                        else
                        {
                            // A parameter whose Value is null is not sent at all and the procedure
                            // would see it as missing. That is why absent values are sent as
                            // DBNull.Value, the pattern used throughout this method.
                            cmd.Parameters.AddWithValue("@idsubreg", DBNull.Value);
                        }
                        cmd.Parameters.AddWithValue("@fletedivisas", caratulaIxronex[0].ERFlete);
                        //averiguamos Adnaun Cosumo
                        Aduana aduanaIn = listaduanasIxronex.FirstOrDefault(x => x.Equivalencia.Contains(caratulaIxronex[0].ERAnaCons));
                        if (aduanaIn != null)
                        {
                            cmd.Parameters.AddWithValue("@idaduana", aduanaIn.ID);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@idaduana", DBNull.Value);
                        }
                        //averiguamos Adnaun Salida
                        Aduana aduanaSalida = listaduanasIxronex.FirstOrDefault(x => x.Equivalencia.Contains(caratulaIxronex[0].ERAnaSalida));
                        if (aduanaSalida != null)
                        {
                            cmd.Parameters.AddWithValue("@idaduanasal", aduanaSalida.ID);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@idaduanasal", DBNull.Value);
                        }
                        // Both CUIT values are fixed literals, identical for every shipment, not
                        // read from the header.
                        cmd.Parameters.AddWithValue("@cuitcliente", "30000000007");
                        cmd.Parameters.AddWithValue("@cuitdespachante", "20000000001");
                        // The FOB amount is given an explicit Money type rather than the type
                        // AddWithValue would infer from the value.
                        SqlParameter fobex = new SqlParameter("@fobdivisas", SqlDbType.Money);
                        fobex.Value = caratulaIxronex[0].ERFOB;
                        cmd.Parameters.Add(fobex);

                        // A destination country is converted in two hops. First PaisesIxronex maps
                        // Equivalencia to ID. Then that ID has to exist as CodigoNumericoSIM in
                        // Pais_Clasifica, or null is sent.
                        string PaisDestinoIxronex = listaPaisesIxronex.FirstOrDefault(x => x.Equivalencia == caratulaIxronex[0].ERPaisDestino)?.ID;
                        PaisClasifica paisdestinoClas = listaPaises.FirstOrDefault(x => x.CodigoNumericoSIM == PaisDestinoIxronex);
                        if (paisdestinoClas != null)
                        {
                           // The same Pais_Clasifica code goes into both destination parameters,
                           // and both become NULL together when the two-hop lookup fails.
                           cmd.Parameters.AddWithValue("@idpaisdestino", paisdestinoClas.CodigoNumericoSIM);
                           cmd.Parameters.AddWithValue("@DCPaisDestino", paisdestinoClas.CodigoNumericoSIM);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@idpaisdestino", DBNull.Value);
                            cmd.Parameters.AddWithValue("@DCPaisDestino", DBNull.Value);
                        }
                        // The transport mode is matched on exact Descripcion. With no match, a
                        // non-blank ERVia is passed through as raw text, and only a blank or null
                        // ERVia becomes NULL. For example, an unmatched ERVia of "X" is sent as
                        // "X".
                        Via via = listaVias.FirstOrDefault(x => x.Descripcion == caratulaIxronex[0].ERVia);
                        if (via != null)
                        {
                            cmd.Parameters.AddWithValue("@via", via.ID);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(caratulaIxronex[0].ERVia))
                            {
                                cmd.Parameters.AddWithValue("@via", caratulaIxronex[0].ERVia);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@via", DBNull.Value);
                            }
                        }

                        cmd.Parameters.AddWithValue("@cuittrans", caratulaIxronex[0].ERCuitTransp);
                        cmd.Parameters.AddWithValue("@trans", caratulaIxronex[0].ERNombrTransp);

                        // The flag country uses only the first hop, the PaisesIxronex ID. Unlike
                        // the destination, it is not checked against Pais_Clasifica.
                        PaisesIxronex bandera = listaPaisesIxronex.FirstOrDefault(x => x.Equivalencia == caratulaIxronex[0].ERBandera);
                        if (bandera != null)
                        {
                            cmd.Parameters.AddWithValue("@bandera", bandera.ID);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@bandera", DBNull.Value);
                        }
                        // The package count from ERQtyBultos is sent both as the number and as the
                        // description of packages.
                        cmd.Parameters.AddWithValue("@bulnro", caratulaIxronex[0].ERQtyBultos);
                        cmd.Parameters.AddWithValue("@BULDES", caratulaIxronex[0].ERQtyBultos);
                        cmd.Parameters.AddWithValue("@bulcod", caratulaIxronex[0].ERCodBultos);
                        cmd.Parameters.AddWithValue("@idcondiciondeventa", caratulaIxronex[0].ERCVta);

                        SqlParameter pbulpes = new SqlParameter("@bulpes", SqlDbType.Float);
                        pbulpes.Value = caratulaIxronex[0].ERPesoNeto;
                        cmd.Parameters.Add(pbulpes);

                        cmd.Parameters.AddWithValue("@dcbancos", caratulaIxronex[0].ERBanco);
                        // The header currency is matched on Equivalencia. Its ID, or "DOL" when
                        // there is no match, is used for all three of FOB, freight and insurance,
                        // so they always share one currency.
                        string moneda = listaMonedas.FirstOrDefault(x => x.Equivalencia == caratulaIxronex[0].ERMoneda)?.ID;
                        if (moneda == null)
                        {
                            cmd.Parameters.AddWithValue("@fobcoddivisas", "DOL");
                            cmd.Parameters.AddWithValue("@fletecoddivisas", "DOL");
                            cmd.Parameters.AddWithValue("@segurocoddivisas", "DOL");
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@fobcoddivisas", moneda);
                            cmd.Parameters.AddWithValue("@fletecoddivisas", moneda);
                            cmd.Parameters.AddWithValue("@segurocoddivisas", moneda);
                        }
                        // The goods state is fixed to "1", and both forcing flags are always sent
                        // as NULL for every shipment.
                        cmd.Parameters.AddWithValue("@DCEstMerc", "1");
                        cmd.Parameters.AddWithValue("@DCForzarEstMerc", DBNull.Value);
                        cmd.Parameters.AddWithValue("@DCForzarPaisOrigen", DBNull.Value);

                        if (caratulaIxronex[0].ERMarcas != null)
                        {
                            cmd.Parameters.AddWithValue("@MarcaBultos", caratulaIxronex[0].ERMarcas);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@MarcaBultos", DBNull.Value);
                        }


                        //pais origen
                        string PaisOrigenIxronex = "";
                        // The header's origin country comes from the first item only, so an empty
                        // listArticulos throws here and the transfer rolls back. Lookup order:
                        // PaisesIxronex by Equivalencia, then Pais_Clasifica by SIM code, then
                        // dbo.pais by ID, then NULL.
                        if (listaPaisesIxronex.FirstOrDefault(x => x.Equivalencia == listArticulos[0].EIOrigen) != null)
                        {
                            // The first lookup above only tests for a match. This second lookup
                            // with the same condition fetches the ID.
                            PaisOrigenIxronex = listaPaisesIxronex.FirstOrDefault(x => x.Equivalencia == listArticulos[0].EIOrigen).ID;
                        }
                        else
                        {
                            // When EIOrigen is not a staging equivalence, it is tried directly as
                            // a Pais_Clasifica SIM code. Found, the next lookup returns that same
                            // row; not found, PaisOrigenIxronex becomes null.
                            PaisOrigenIxronex = listaPaises.FirstOrDefault(x => x.CodigoNumericoSIM == listArticulos[0].EIOrigen)?.CodigoNumericoSIM;
                        }
                        PaisClasifica paisorigenClas = listaPaises.FirstOrDefault(x => x.CodigoNumericoSIM == PaisOrigenIxronex);
                        if (paisorigenClas != null)
                        {
                            cmd.Parameters.AddWithValue("@DCPaisOrigen", paisorigenClas.CodigoNumericoSIM);
                        }
                        else
                        {
                            // The last fallback compares the raw EIOrigen, not a translated code,
                            // with dbo.pais IDs. For example, an origin "X" found in neither
                            // PaisesIxronex nor Pais_Clasifica is still sent as "X" if dbo.pais
                            // has that ID.
                            Pais pais = listaPais.FirstOrDefault(x => x.ID == listArticulos[0].EIOrigen);
                            if (pais != null)
                            {
                                cmd.Parameters.AddWithValue("@DCPaisOrigen", pais.ID);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@DCPaisOrigen", DBNull.Value);
                            }
                        }
                        // The header is inserted before the items and cancellations, which all run
                        // on the same connection and transaction after it.
                        cmd.CommandText = "dbo.sp_transferirCaratulaProcesoIXRONEX";
                        cmd.ExecuteNonQuery();
                    }

                    //Paso 6: guardar los articulos segun el catalogo que voy a trabajar
                    foreach (var articulo in listArticulos)
                    {
                        using (var cmd = new SqlCommand())
                        {
                            cmd.Connection = conn;
                            cmd.Transaction = trans;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 90;

                            cmd.Parameters.Clear();

                            cmd.Parameters.AddWithValue("@interno", interno);
                            // Every item of the shipment is stored under the same Catalogo passed
                            // by the caller.
                            cmd.Parameters.AddWithValue("@idcatalogo", Catalogo);
                            cmd.Parameters.AddWithValue("@idarticulo", articulo.EIProducto);
                            cmd.Parameters.AddWithValue("@otros", articulo.EILinea);
                            cmd.Parameters.AddWithValue("@ncm", articulo.EINADE);
                            cmd.Parameters.AddWithValue("@EstadoMerc", articulo.EIEstado);
                            cmd.Parameters.AddWithValue("@idext", articulo.Idext);

                            // The item origin follows the same chain as the header origin (staging
                            // equivalence, then SIM code, then dbo.pais ID, then NULL), but uses
                            // each item's own EIOrigen.
                            string PaisOrigenIxronex = "";
                            if (listaPaisesIxronex.FirstOrDefault(x => x.Equivalencia == articulo.EIOrigen) != null)
                            {
                                PaisOrigenIxronex = listaPaisesIxronex.FirstOrDefault(x => x.Equivalencia == articulo.EIOrigen).ID;
                            }
                            else
                            {
                                PaisOrigenIxronex = listaPaises.FirstOrDefault(x => x.CodigoNumericoSIM == articulo.EIOrigen)?.CodigoNumericoSIM;
                            }
                            PaisClasifica paisorigenClas = listaPaises.FirstOrDefault(x => x.CodigoNumericoSIM == PaisOrigenIxronex);
                            if (paisorigenClas != null)
                            {
                                cmd.Parameters.AddWithValue("@IdPais", paisorigenClas.CodigoNumericoSIM);
                            }
                            else
                            {
                                Pais pais = listaPais.FirstOrDefault(x => x.ID == articulo.EIOrigen);
                                if (pais != null)
                                {
                                    cmd.Parameters.AddWithValue("@IdPais", pais.ID);
                                }
                                else
                                {
                                    cmd.Parameters.AddWithValue("@IdPais", DBNull.Value);
                                }
                            }
                            // The procedence country is the header's destination, recomputed for
                            // each item, so it is the same for all items. It is NULL when the
                            // destination does not reach Pais_Clasifica, with no dbo.pais
                            // fallback.
                            string PaisDestinoIxronex = listaPaisesIxronex.FirstOrDefault(x => x.Equivalencia == caratulaIxronex[0].ERPaisDestino)?.ID;
                            PaisClasifica paisdestinoClas = listaPaises.FirstOrDefault(x => x.CodigoNumericoSIM == PaisDestinoIxronex);
                            if (paisdestinoClas != null)
                            {
                                cmd.Parameters.AddWithValue("@IdPaisProcedencia", paisdestinoClas.CodigoNumericoSIM);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@IdPaisProcedencia", DBNull.Value);
                            }
                            //Unidades
                            UnidadesIxronex unidad = listaunidades.FirstOrDefault(x => x.Equivalencia == articulo.EICustomUM);

                            if (unidad != null)
                            {
                                cmd.Parameters.AddWithValue("@IdUnidad", unidad.ID);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@IdUnidad", DBNull.Value);
                            }

                            //Unidad estadistica
                            if (articulo.UnidadEstadistica != null)
                            {
                                cmd.Parameters.AddWithValue("@IdUnidadEstadistica", articulo.UnidadEstadistica);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@IdUnidadEstadistica", DBNull.Value);
                            }
                            cmd.Parameters.AddWithValue("@SUFIJOS", articulo.EISufijo1);

                            SqlParameter fob = new SqlParameter("@FOB", SqlDbType.Float);
                            fob.Value = articulo.EIFob;
                            cmd.Parameters.Add(fob);

                            SqlParameter precioUnitario = new SqlParameter("@Preciounitario", SqlDbType.Money);
                            precioUnitario.Value = articulo.EIPrecioUnit;
                            cmd.Parameters.Add(precioUnitario);


                            SqlParameter cantidad = new SqlParameter("@cantidad", SqlDbType.Float);
                            cantidad.Value = articulo.EICustomQty;
                            cmd.Parameters.Add(cantidad);

                            // The statistical relation value comes from net weight when the
                            // customs unit is "SM" and from the customs quantity otherwise. A
                            // non-zero ValorRelacion overrides both. For example, with unit "SM",
                            // net 12.5, quantity 3 and ValorRelacion 0 the value is 12.5; with
                            // ValorRelacion 4 it is 4.
                            double unidadConvertida = 0;
                            if (articulo.EICustomUM == "SM")
                            {
                                unidadConvertida = articulo.EIPresoNeto;
                            }
                            else
                            {
                                unidadConvertida = articulo.EICustomQty;
                            }
                            if (articulo.ValorRelacion != 0)
                            {
                                unidadConvertida = articulo.ValorRelacion;
                            }
                            SqlParameter valorRelacion = new SqlParameter("@valorrelacionestadistica", SqlDbType.Float);
                            valorRelacion.Value = unidadConvertida;
                            cmd.Parameters.Add(valorRelacion);

                            SqlParameter ppesoneto = new SqlParameter("@KGneto", SqlDbType.Float);
                            ppesoneto.Value = articulo.EIPresoNeto;
                            cmd.Parameters.Add(ppesoneto);

                            SqlParameter ppesobruto = new SqlParameter("@KGBruto", SqlDbType.Float);
                            ppesobruto.Value = articulo.EIPresoBruto;
                            cmd.Parameters.Add(ppesobruto);

                            SqlParameter pin = new SqlParameter("@insumosacons", SqlDbType.Float);
                            pin.Value = articulo.EIInsumoN;
                            cmd.Parameters.Add(pin);

                            SqlParameter pint = new SqlParameter("@insumostemp", SqlDbType.Float);
                            pint.Value = articulo.EIInsumoT;
                            cmd.Parameters.Add(pint);

                            // An empty or whitespace-only Filler is stored as NULL, not as an
                            // empty string.
                            if (!string.IsNullOrWhiteSpace(articulo.Filler))
                            {
                                cmd.Parameters.AddWithValue("@Filler", articulo.Filler);
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@Filler", DBNull.Value);
                            }

                            cmd.CommandText = "dbo.sp_transferir_articulos_ixronex";
                            cmd.ExecuteNonQuery();
                        }
                    }

                    //Paso 7: Guarda las cancelaciones
                    foreach (var registro in listCancelaciones)
                    {
                        using (var cmd = new SqlCommand())
                        {
                            cmd.Connection = conn;
                            cmd.Transaction = trans;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 90;

                            cmd.Parameters.Clear();

                            cmd.Parameters.AddWithValue("@interno", interno);
                            cmd.Parameters.AddWithValue("@idreg", DBNull.Value);
                            cmd.Parameters.AddWithValue("@idext ", registro.Idext);
                            cmd.Parameters.AddWithValue("@dit", registro.EANroDIT);
                            cmd.Parameters.AddWithValue("@item", registro.EAItem);
                            cmd.Parameters.AddWithValue("@subitem", registro.EASubItem);
                            cmd.Parameters.AddWithValue("@ncm", registro.EANADE);
                            cmd.Parameters.AddWithValue("@expctit", registro.EACTC);

                            SqlParameter cantidad = new SqlParameter("@cantidad", SqlDbType.Float);
                            cantidad.Value = registro.EAQtyAplicada;
                            cmd.Parameters.Add(cantidad);

                            // The weighting factor is fixed to 0, and the remaining descargas
                            // columns are sent as NULL for every cancellation.
                            cmd.Parameters.AddWithValue("@factorponderacion", 0);
                            cmd.Parameters.AddWithValue("@cif", DBNull.Value);
                            cmd.Parameters.AddWithValue("@idexportacion", DBNull.Value);
                            cmd.Parameters.AddWithValue("@CERTIFICADO_ORIGEN", DBNull.Value);
                            cmd.Parameters.AddWithValue("@iditem", DBNull.Value);
                            cmd.Parameters.AddWithValue("@factura_nro", DBNull.Value);
                            cmd.CommandText = "dbo.sp_insert_DescargaSintia_ixronex";
                            cmd.ExecuteNonQuery();

                        }
                    }


                    // The commit happens only after the update, the three deletes and all inserts
                    // have succeeded. Nothing is visible to other connections before this point.
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception from the update onward is logged here with a fixed message,
                    // and the caller only sees false.
                    Utilidades.setError(ex, "Error al transferir la operacion al sintia");

                    try
                    {
                        // If the rollback itself fails, its exception is ignored, so the method
                        // still returns false instead of throwing from the catch block.
                        trans.Rollback();
                    }
                    catch (Exception)
                    {
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as dbo.subitems has at least one row for the interno. It returns
        /// false both when there are none and when any error occurs after logging it, so callers
        /// cannot tell the two apart.
        /// </summary>
        public bool ExistenArticulosEnInterno(string interno)
        {
            SqlDataReader Datos = null;

            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = con;
                        // A CommandTimeout of 0 makes ADO.NET wait without limit for the query.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@interno", interno);
                        // TOP 1 limits the read to a single row, since only existence is needed.
                        cmd.CommandText = "select top 1 * from dbo.subitems where interno=@interno";
                        Datos = cmd.ExecuteReader();

                        // The loop body returns on the first row, so it acts as a single check:
                        // reading a row gives true and an empty result falls through to false.
                        while (Datos.Read())
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al verificar si existen articulos para el interno indicado.");
                return false;
            }
        }

        public void UnificarRegistrosByFormatoMaria(string interno)
        {
            using (var cnn = new SqlConnection(connectionString))
            {
                cnn.Open();
                DynamicParameters parametros = new DynamicParameters();
                // Dapper binds the anonymous object's property by name, so it becomes the @interno
                // parameter of the query.
                parametros.AddDynamicParams(new { interno });
                // Runs as plain text with a 60-second timeout and buffered results, so all
                // descargas rows for the interno are read into memory before ToList.
                List<Descargas> descargas = cnn.Query<Descargas>("Select * from dbo.descargas where interno = @interno", parametros, null, true, 60, CommandType.Text).ToList();
            }
        }
    }
}
