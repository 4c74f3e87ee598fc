/*
 * Drives the internal-number search window through its controls as xUnit tests against a live
 * database. The constructor inserts two caratula rows and a catalogue entry, connects through
 * LeerDataAccess, shows the form, and waits until the grid and the catalogue combo are filled;
 * Dispose closes the form and deletes those rows. Tests choose a file with the "Buscar Archivo"
 * button, select an interno's row, pick a catalogue, and start creation by button or Enter.
 * Respuestas is scoped around each step that raises dialogs, and the answers and the texts in its
 * Mensajes are checked. Results are then read back from caratulaIXRONEX and from the operation row
 * counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alpha.Proceso.IXRONEX.DA;
using Alpha.Proceso.IXRONEX.DA.Entidades;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Alpha.ProcesoIXRONEX.Tests
{
    /// <summary>
    /// The window as the program starts it: the connection set up through DamNet, then the window
    /// shown, with the tests' own internos newest of all and their own catalogue.
    /// </summary>
    public class VentanaPrincipalTests : IDisposable
    {
        /// <summary>
        /// Fresh internos for each test instance, so tests do not see each other's rows; the
        /// catalogue key is one too.
        /// </summary>
        private readonly string viejo = Base.NuevoInterno(), nuevo = Base.NuevoInterno(), catalogo = Base.NuevoInterno();
        private readonly frmBuscarInterno form;
        private readonly GridView vista;
        private readonly DataGridView tabla;
        private readonly ComboBoxEdit combo;

        public VentanaPrincipalTests()
        {
            Base.Ejecutar("insert into dbo.caratula (interno, fechaalta) values (@p0, @p1), (@p2, @p3)", viejo, new DateTime(2099, 1, 1), nuevo, new DateTime(2099, 1, 2));
            Base.Ejecutar("insert into dbo.catalogo values (@p0, 'Catalogo de prueba')", catalogo);
            LeerDataAccess.Conectar("SINTIA");
            form = new frmBuscarInterno();
            form.Show();
            GridControl grilla = Pantalla.Buscar<GridControl>(form, "gridControlMainExpo");
            vista = (GridView)grilla.MainView;
            // Single throws unless the grid control holds exactly one DataGridView, which is the
            // table whose keys and cells the tests drive.
            tabla = grilla.Controls.OfType<DataGridView>().Single();
            combo = Pantalla.Buscar<ComboBoxEdit>(form, "cboCatalogoSeleccionado");
            // Tests read row 0 and the combo items directly, so construction does not finish until
            // both hold data.
            Pantalla.Esperar(() => vista.RowCount > 0 && combo.Properties.Items.Count > 0);
        }

        public void Dispose()
        {
            form.Dispose();
            // The form is disposed before its rows are deleted, and the catalogue row is removed
            // separately because Borrar only receives the internos.
            Base.Borrar(viejo, nuevo);
            Base.Ejecutar("delete from dbo.catalogo where idcatalogo = @p0", catalogo);
        }

        private void Elegir(string archivo, string interno)
        {
            using (new Respuestas(archivo))
            {
                Pantalla.Boton(form, "Buscar Archivo").PerformClick();
            }
            // Finds the GridView row whose Caratula has this interno and selects the DataGridView
            // row at the same index, which relies on both listing rows in the same order; viejo is
            // at index 1 because nuevo is one day newer.
            tabla.CurrentCell = tabla.Rows[Enumerable.Range(0, vista.RowCount).Single(i => ((Caratula)vista.GetRow(i)).Interno == interno)].Cells[0];
        }

        [Fact]
        public void AlIniciarListaLosInternosMasNuevosPrimeroYLosCatalogos()
        {
            // The two fechaalta values are far in the future and nuevo is one day after viejo, so
            // these two rows lead the list in that order.
            Assert.Equal(new[] { nuevo, viejo }, new[] { vista.GetRow(0), vista.GetRow(1) }.Cast<Caratula>().Select(c => c.Interno));
            Assert.Contains(catalogo, combo.Properties.Items.Cast<string>());
            // Pins the table's headers to exactly these three, in this order.
            Assert.Equal(new[] { "Interno", "ERFlete", "ERSubregimen" }, tabla.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
        }

        [Fact]
        public void LaListaSeRecargaAlCerrarUnaFechaOConEnterEnUnaFecha()
        {
            string otro = Base.NuevoInterno(), ultimo = Base.NuevoInterno();
            try
            {
                Base.Ejecutar("insert into dbo.caratula (interno, fechaalta) values (@p0, @p1)", otro, new DateTime(2099, 1, 3));
                // Raises the close-up handler directly. The newly inserted row is a day newer
                // still, so it appearing at row 0 shows the list was reloaded.
                Pantalla.Invocar(Pantalla.Buscar<DateTimePicker>(form, "dtp_desde"), "OnCloseUp", EventArgs.Empty);
                Pantalla.Esperar(() => ((Caratula)vista.GetRow(0)).Interno == otro);

                Base.Ejecutar("insert into dbo.caratula (interno, fechaalta) values (@p0, @p1)", ultimo, new DateTime(2099, 1, 4));
                // Enter on dtp_hasta raises a dialog, answered OK, while the reload brings the
                // next newest row to the top.
                using (new Respuestas("OK"))
                {
                    Pantalla.Tecla(Pantalla.Buscar<DateTimePicker>(form, "dtp_hasta"), Keys.Enter);
                    Pantalla.Esperar(() => ((Caratula)vista.GetRow(0)).Interno == ultimo);
                }
            }
            finally
            {
                // Removes both extra rows even when a wait or assertion above fails.
                Base.Borrar(otro, ultimo);
            }
        }

        [Fact]
        public void CrearOperacionGuardaElArchivoEnElInternoElegidoYCierra()
        {
            Elegir(ArchivoTests.Ejemplo, viejo);
            combo.SelectedItem = catalogo;

            using (Respuestas respuestas = new Respuestas("Yes"))
            {
                Pantalla.Boton(form, "Crear Operacion").PerformClick();
                // Exactly one question is asked before creation, and answering Yes saves the
                // operation and closes the window.
                Assert.Equal("Confirma la creacion de la operacion?", respuestas.Mensajes.Single());
            }

            Assert.True(form.IsDisposed);
            Assert.Equal(catalogo, Base.Leer("select catalogo from dbo.caratulaIXRONEX where interno = @p0", viejo).Single()[0]);
            // The sample file yields four operation rows, all under viejo; nuevo stays without
            // any.
            Assert.Equal(4L, Base.FilasDeOperacion(viejo));
            Assert.Equal(0L, Base.FilasDeOperacion(nuevo));
        }

        [Fact]
        public void UnInternoConOperacionSeReemplazaTrasLaSegundaPregunta()
        {
            // Saves an operation for nuevo under CAT01 beforehand, so choosing it leads to a
            // second question about replacing the existing interno.
            SqlFactoryDA.getDocumentDA().guardarOperacion(nuevo, "CAT01", new DocumentManager().ReadDocument(ArchivoTests.Ejemplo));
            Elegir(ArchivoTests.Ejemplo, nuevo);
            combo.SelectedItem = catalogo;

            using (Respuestas respuestas = new Respuestas("Yes", "Yes"))
            {
                Pantalla.Tecla(tabla, Keys.Enter);
                // Mensajes[1] is that second question, asked after the creation prompt.
                Assert.StartsWith(string.Format("El interno {0} ya existe en el PROCESO IXRONEX", nuevo), respuestas.Mensajes[1]);
            }

            Assert.True(form.IsDisposed);
            Assert.Equal(catalogo, Base.Leer("select catalogo from dbo.caratulaIXRONEX where interno = @p0", nuevo).Single()[0]);
            Assert.Equal(4L, Base.FilasDeOperacion(nuevo));
        }

        [Fact]
        public void SiElReemplazoNoSePuedeGuardarQuedaLaOperacionAnterior()
        {
            SqlFactoryDA.getDocumentDA().guardarOperacion(nuevo, "CAT01", new DocumentManager().ReadDocument(ArchivoTests.Ejemplo));
            // A check constraint named after the catalogue rejects any row whose catalogo equals
            // it, so saving the replacement fails.
            Base.Ejecutar(string.Format("alter table dbo.caratulaIXRONEX add constraint {0} check (catalogo <> '{0}')", catalogo));
            try
            {
                Elegir(ArchivoTests.Ejemplo, nuevo);
                combo.SelectedItem = catalogo;
                using (new Respuestas("Yes", "Yes"))
                {
                    Pantalla.Tecla(tabla, Keys.Enter);
                }
            }
            finally
            {
                // Dropped in finally so later tests can save this catalogue; the asserts then show
                // CAT01 and its four rows survived.
                Base.Ejecutar(string.Format("alter table dbo.caratulaIXRONEX drop constraint {0}", catalogo));
            }
            Assert.Equal("CAT01", Base.Leer("select catalogo from dbo.caratulaIXRONEX where interno = @p0", nuevo).Single()[0]);
            Assert.Equal(4L, Base.FilasDeOperacion(nuevo));
        }

        [Fact]
        public void SinArchivoSinCatalogoOConUnCampoFaltanteSeAvisaYNoSeGuardaNada()
        {
            using (Respuestas respuestas = new Respuestas("OK"))
            {
                // Double-clicks a cell before any file is chosen, which only produces the warning.
                Pantalla.Invocar(tabla, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 1));
                Assert.Equal("Primero debe seleccionar el archivo y luego el interno a vincular.", respuestas.Mensajes.Single());
            }

            string[] lineas = File.ReadAllLines(ArchivoTests.Ejemplo);
            lineas[4] = lineas[4].Substring(0, 153) + "   " + lineas[4].Substring(156);
            string archivo = Path.GetTempFileName();
            File.WriteAllLines(archivo, lineas);
            Elegir(archivo, viejo);
            using (Respuestas respuestas = new Respuestas("OK"))
            {
                // No catalogue is selected yet, so the click stops at the catalogue warning.
                Pantalla.Boton(form, "Crear Operacion").PerformClick();
                Assert.Equal("Debe indicar el catalogo correspondiente antes de avanzar", respuestas.Mensajes.Single());
            }

            combo.SelectedItem = catalogo;
            using (Respuestas respuestas = new Respuestas("Yes", "OK"))
            {
                Pantalla.Boton(form, "Crear Operacion").PerformClick();
                // After the confirmation is answered Yes, the second dialog carries the validation
                // error.
                Assert.Contains("linea Nº 4 del ER", respuestas.Mensajes[1]);
                Assert.Contains("No se encuentra ERMoneda", respuestas.Mensajes[1]);
            }
            // Neither refusal nor the failed validation stores any operation rows for viejo.
            Assert.Equal(0L, Base.FilasDeOperacion(viejo));
        }

        [Fact]
        public void EscapeCierraLaVentana()
        {
            // Escape on the table closes and disposes the window.
            Pantalla.Tecla(tabla, Keys.Escape);
            Assert.True(form.IsDisposed);
        }
    }
}
