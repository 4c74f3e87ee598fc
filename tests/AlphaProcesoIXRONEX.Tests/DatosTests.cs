/*
 * Tests the data-access classes against the live database named by the "SINTIA" connection entry.
 * Each test works on its own internos from Base.NuevoInterno, or on codes that start with "T", and
 * removes them in a finally block. This keeps tests independent of each other and of rows already
 * in the tables. Most tests first store the sample file with guardarOperacion and then check the
 * rows that the DA method under test reads or writes. Tests run one at a time, because the
 * assembly turns off xUnit parallelization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alpha.Proceso.IXRONEX.DA;
using Alpha.Proceso.IXRONEX.DA.Entidades;
using Xunit;

namespace Alpha.ProcesoIXRONEX.Tests
{
    public class DatosTests
    {
        public DatosTests()
        {
            // xUnit creates a new instance for every test, so the connection is set up before each
            // one. The name matches the entry that Base reads, so both sides use the same
            // database.
            LeerDataAccess.Conectar("SINTIA");
        }

        private static List<Document> Archivo()
        {
            return new DocumentManager().ReadDocument(ArchivoTests.Ejemplo);
        }

        [Fact]
        public void ConectarFallaSiLaEntidadNoTieneConexion()
        {
            // Any exception type passes; the test only requires that an unknown entry does not
            // connect silently.
            Assert.ThrowsAny<Exception>(() => LeerDataAccess.Conectar("NOEXISTE"));
        }

        [Fact]
        public void GetCatalogosDevuelveCadaCatalogoConSuDescripcion()
        {
            string catalogo = Base.NuevoInterno();
            // The id is "T" plus 15 hex characters, so it cannot clash with a real catalogue row.
            // The finally block deletes it even when the assertion fails.
            Base.Ejecutar("insert into dbo.catalogo values (@p0, 'Catalogo de prueba')", catalogo);
            try
            {
                Assert.Equal("Catalogo de prueba", SqlFactoryDA.getCatalogosDA().getCatalogos().Single(c => c.Idcatalogo == catalogo).CatalogoDescripcion);
            }
            finally
            {
                Base.Ejecutar("delete from dbo.catalogo where idcatalogo = @p0", catalogo);
            }
        }

        [Fact]
        public void GetArticulosbyCatalogoDevuelveNcmYSufijosDeLosArticulosPedidos()
        {
            string[] ids = { Base.NuevoInterno(), Base.NuevoInterno(), Base.NuevoInterno() };
            // Three articles are inserted but only the first and third are requested, so the
            // result must leave out ids[1].
            Base.Ejecutar("insert into dbo.catarticulos values ('TC', @p0, '1111', 'AA-'), ('TC', @p1, '2222', 'BB-'), ('TC', @p2, '3333', 'CC-')", ids[0], ids[1], ids[2]);
            try
            {
                List<Articulo> articulos = SqlFactoryDA.getCatalogosDA().getArticulosbyCatalogo(new List<string> { ids[0], ids[2] });
                // OrderBy on a bool puts false before true, so the ids[0] entry comes first. For
                // example, ids[0]'s string gives false and ids[2]'s gives true. This makes the
                // check independent of the order in which the query returns rows.
                Assert.Equal(new[] { ids[0] + " 1111 AA-", ids[2] + " 3333 CC-" }, articulos.Select(a => a.EIProducto + " " + a.EINADE + " " + a.EISufijo1).OrderBy(a => a != ids[0] + " 1111 AA-"));
            }
            finally
            {
                Base.Ejecutar("delete from dbo.catarticulos where idarticulo = any(@p0)", (object)ids);
            }
        }

        [Fact]
        public void GetInternosFromSintiaDevuelveLosInternosMasNuevosPrimero()
        {
            string viejo = Base.NuevoInterno(), nuevo = Base.NuevoInterno();
            // Dates in 2099 make these the newest rows in caratula, so with newest first they are
            // the first two results whatever else is stored.
            Base.Ejecutar("insert into dbo.caratula (interno, fechaalta) values (@p0, @p1), (@p2, @p3)", viejo, new DateTime(2099, 1, 1), nuevo, new DateTime(2099, 1, 2));
            try
            {
                List<Caratula> internos = SqlFactoryDA.getCaratulaDA().getInternosFromSintia(DateTime.Today.AddMonths(-1), DateTime.Today);
                Assert.Equal(new[] { nuevo, viejo }, internos.Take(2).Select(c => c.Interno));
                Assert.Equal(new DateTime(2099, 1, 2), internos[0].FechaAlta);
            }
            finally
            {
                Base.Borrar(viejo, nuevo);
            }
        }

        [Fact]
        public void GuardarOperacionEscribeLasTresTablasYUnaSegundaVezLasReemplaza()
        {
            string interno = Base.NuevoInterno();
            try
            {
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT01", Archivo());
                // Saving the same interno a second time with CAT02 must replace the first save
                // rather than add to it. The Single() calls below fail on a duplicate header or
                // cancellation.
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT02", Archivo());

                object[] caratula = Base.Leer("select catalogo, erfob, ersubregimen, fechaalta, erflete from dbo.caratulaIXRONEX where interno = @p0", interno).Single();
                // Assert.Equal on object arrays compares the boxed values, so the types matter:
                // erfob comes back as a double, 575.0, and erflete as a decimal, 120.5m. fechaalta
                // is stored as today's date with no time, the day of the save.
                Assert.Equal(new object[] { "CAT02", 575.0, "EC01", DateTime.Today, 120.5m }, caratula);
                // SelectMany flattens the two rows, ordered by product, into one sequence of
                // product and quantity: PROD001, 10.0, PROD002, 4.5.
                Assert.Equal(new object[] { "PROD001", 10.0, "PROD002", 4.5 }, Base.Leer("select eiproducto, eicustomqty from dbo.articulosIXRONEX where interno = @p0 order by eiproducto", interno).SelectMany(f => f));
                Assert.Equal(new object[] { "23001IT14000123A", 5.5 }, Base.Leer("select eanrodit, eaqtyaplicada from dbo.cancelacionesIXRONEX where interno = @p0", interno).Single());
            }
            finally
            {
                Base.Borrar(interno);
            }
        }

        [Fact]
        public void ExistsInternoInCaratulaIxroNexEsCiertoSoloParaUnInternoConOperacion()
        {
            string interno = Base.NuevoInterno();
            try
            {
                // Checked before any save, so true here would mean the method finds internos that
                // have no operation.
                Assert.False(SqlFactoryDA.getCaratulaDA().ExistsInternoInCaratulaIxroNex(interno));
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT01", Archivo());
                Assert.True(SqlFactoryDA.getCaratulaDA().ExistsInternoInCaratulaIxroNex(interno));
            }
            finally
            {
                Base.Borrar(interno);
            }
        }

        [Fact]
        public void DeleteInternoByIDBorraLaOperacionDelInternoYNoLaDeOtro()
        {
            string interno = Base.NuevoInterno(), otro = Base.NuevoInterno();
            try
            {
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT01", Archivo());
                SqlFactoryDA.getDocumentDA().guardarOperacion(otro, "CAT01", Archivo());

                // FilasDeOperacion adds up the header, item and cancellation rows. The sample
                // gives 1 + 2 + 1 = 4 for the untouched interno and 0 for the deleted one.
                Assert.True(SqlFactoryDA.getCaratulaDA().DeleteInternoByID(interno));

                Assert.Equal(0L, Base.FilasDeOperacion(interno));
                Assert.Equal(4L, Base.FilasDeOperacion(otro));
            }
            finally
            {
                Base.Borrar(interno, otro);
            }
        }

        [Fact]
        public void GetArticulosByInternoYManualDevuelvenLasLineasGuardadas()
        {
            string interno = Base.NuevoInterno();
            try
            {
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT01", Archivo());

                // Both readers have to return the same two saved EI lines, so the same assertions
                // run over each list in turn.
                foreach (List<Document> lineas in new[] { SqlFactoryDA.getDocumentDA().getArticulosByInterno(interno), SqlFactoryDA.getDocumentDA().getArticulosByInternoManual(interno) })
                {
                    Document linea = lineas.Single(d => d.EIProducto == "PROD001");
                    Assert.Equal(2, lineas.Count);
                    Assert.True(linea.EI);
                    Assert.Equal(interno, linea.InternoSintia);
                    Assert.Equal(new DateTime(2024, 3, 15), linea.EIFechaPartida);
                    // Mixing an int with doubles makes a double[], so EIQryPackage's 10 is
                    // compared as 10.0.
                    Assert.Equal(new[] { 10, 125, 48.0 }, new[] { linea.EIQryPackage, linea.EIFob, linea.EIPresoNeto });
                    Assert.Equal("AA-BB-", linea.EISufijo1);
                }
                // An interno with nothing saved gives an empty list, not null.
                Assert.Empty(SqlFactoryDA.getDocumentDA().getArticulosByInterno(Base.NuevoInterno()));
            }
            finally
            {
                Base.Borrar(interno);
            }
        }

        [Fact]
        public void TransferirEscribeCaratulaSubitemsYDescargasConLasEquivalencias()
        {
            string interno = Base.NuevoInterno();
            List<Document> archivo = Archivo();
            Document er = archivo[4];
            // The ER codes are replaced by Z codes, each of which gets a row in an equivalence
            // table. This lets the test see every code translated to its T code: Z91 to T91, Z92
            // to T92, and so on.
            er.ERAnaCons = "Z91";
            er.ERAnaSalida = "Z92";
            er.ERPaisDestino = er.ERBandera = "Z93";
            er.ERMoneda = "Z94";
            Base.Ejecutar("insert into dbo.AduanasIxronex values ('T91', 'CONSUMO', 'Z91'), ('T92', 'SALIDA', 'Z92')");
            Base.Ejecutar("insert into dbo.PaisesIxronex values ('T93', 'DESTINO', 'Z93'), ('T95', 'ORIGEN', 'Z95')");
            // Both country codes also need a Pais_Clasifica row. These are removed by ID in the
            // finally block.
            Base.Ejecutar("insert into dbo.Pais_Clasifica (ID, CodigoNumericoSIM) values (93, 'T93'), (95, 'T95')");
            Base.Ejecutar("insert into dbo.MonedasIxronex values ('T94', 'MONEDA', 'Z94')");
            // Every inserted equivalence ID starts with "T9", which is what the cleanup's like
            // pattern relies on.
            Base.Ejecutar("insert into dbo.UnidadesIxroNex values ('T96', 'UNIDAD', 'Z96')");
            try
            {
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT01", archivo);
                // Idext 7 ties the article to its cancellation. Origin Z95 and unit Z96 are file
                // codes, so the subitem should carry T95 and T96.
                List<Articulo> articulos = new List<Articulo> { new Articulo { EIProducto = "PROD001", EILinea = "000001", EINADE = "8471300000", EIEstado = "1", EIOrigen = "Z95", EICustomUM = "Z96", EISufijo1 = "AA-", EICustomQty = 10, EIFob = 125, EIPrecioUnit = 12.5, EIPresoNeto = 48, Idext = 7 } };
                List<Cancelacion> cancelaciones = new List<Cancelacion> { new Cancelacion { Idext = 7, EANroDIT = "23001IT14000123A", EAItem = "0001", EASubItem = "0002", EANADE = "8471300000", EACTC = "CTC1", EAQtyAplicada = 5.5 } };

                Assert.True(SqlFactoryDA.getSintiaDA().transferirArticulosByInterno(interno, "CAT01", articulos, cancelaciones));

                // The header takes its customs offices, countries and currency from the
                // equivalence tables. FOB, freight and subregime come from the saved ER line.
                Assert.Equal(new object[] { "T91", "T92", "T93", "T93", "T94", "8", "T95", 575.0, 120.5m, "EC01" },
                    Base.Leer("select idaduana, idaduanasal, idpaisdestino, bandera, fobcoddivisas, via, DCPaisOrigen, fobdivisas, fletedivisas, idsubreg from dbo.caratula where interno = @p0", interno).Single());
                Assert.Equal(new object[] { "CAT01", "PROD001", "T95", "T93", "T96", 10.0, 7 },
                    Base.Leer("select idcatalogo, idarticulo, IdPais, IdPaisProcedencia, IdUnidad, valorrelacionestadistica, idext from dbo.subitems where interno = @p0", interno).Single());
                // descargas gives idext back as the text "7", while subitems gives it as the
                // number 7. The weighting factor comes back as 0.0.
                Assert.Equal(new object[] { "7", "23001IT14000123A", 5.5, 0.0 }, Base.Leer("select idext, dit, cantidad, factorponderacion from dbo.descargas where interno = @p0", interno).Single());
                // A successful transfer stamps FechaTransferidoSintia on the saved header.
                Assert.IsType<DateTime>(Base.Leer("select FechaTransferidoSintia from dbo.caratulaIXRONEX where interno = @p0", interno).Single()[0]);
                Assert.True(SqlFactoryDA.getSintiaDA().ExistenArticulosEnInterno(interno));
            }
            finally
            {
                Base.Borrar(interno);
                foreach (string tabla in new[] { "AduanasIxronex", "PaisesIxronex", "MonedasIxronex", "UnidadesIxroNex" })
                {
                    Base.Ejecutar("delete from dbo." + tabla + " where ID like 'T9%'");
                }
                Base.Ejecutar("delete from dbo.Pais_Clasifica where ID in (93, 95)");
            }
        }

        [Fact]
        public void TransferirSinArticulosDevuelveFalseYNoCambiaNada()
        {
            string interno = Base.NuevoInterno();
            // An existing caratula row dated 2099 shows whether a transfer with nothing to send
            // touches the header.
            Base.Ejecutar("insert into dbo.caratula (interno, fechaalta) values (@p0, @p1)", interno, new DateTime(2099, 1, 1));
            try
            {
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT01", Archivo());

                Assert.False(SqlFactoryDA.getSintiaDA().transferirArticulosByInterno(interno, "CAT01", new List<Articulo>(), new List<Cancelacion>()));

                Assert.Equal(new DateTime(2099, 1, 1), Base.Leer("select fechaalta from dbo.caratula where interno = @p0", interno).Single()[0]);
                // The transfer stamp stays null because nothing was transferred.
                Assert.Equal(DBNull.Value, Base.Leer("select FechaTransferidoSintia from dbo.caratulaIXRONEX where interno = @p0", interno).Single()[0]);
                Assert.False(SqlFactoryDA.getSintiaDA().ExistenArticulosEnInterno(interno));
            }
            finally
            {
                Base.Borrar(interno);
            }
        }

        [Fact]
        public void UnificarRegistrosByFormatoMariaLeeLasDescargasSinCambiarlas()
        {
            string interno = Base.NuevoInterno();
            // A single descargas row is inserted straight into the table, without a transfer.
            Base.Ejecutar("insert into dbo.descargas values (@p0, '7', 'DIT', '1', '2', 'NCM', 'CTC', 5.5, 0)", interno);
            try
            {
                SqlFactoryDA.getSintiaDA().UnificarRegistrosByFormatoMaria(interno);
                // Exactly one row must remain afterwards.
                Assert.Single(Base.Leer("select * from dbo.descargas where interno = @p0", interno));
            }
            finally
            {
                Base.Borrar(interno);
            }
        }

        [Fact]
        public void RecuperarRegistrosDevuelveLasFilasComoElTipoONullSiLaConsultaFalla()
        {
            string interno = Base.NuevoInterno();
            try
            {
                SqlFactoryDA.getDocumentDA().guardarOperacion(interno, "CAT01", Archivo());

                // The query names its parameter @interno and passes one value. "USA" and 120.5m
                // are the destination and freight stored from the sample file's ER line.
                Caratula caratula = SqlDB.RecuperarRegistros<Caratula>("select * from dbo.caratulasadesa where interno=@interno", interno).Single();
                Assert.Equal(new object[] { "CAT01", "USA", 120.5m, DateTime.Today }, new object[] { caratula.Catalogo, caratula.ERPaisDestino, caratula.ERFlete, caratula.FechaAlta });
                // A failing query gives null rather than throwing, which the test relies on to
                // tell it apart from an empty result.
                Assert.Null(SqlDB.RecuperarRegistros<Caratula>("select * from dbo.noexiste", null));
            }
            finally
            {
                Base.Borrar(interno);
            }
        }
    }
}
