/*
 * Tests the windows and helpers through Windows Forms, as a user would. Windows are shown, buttons
 * are clicked and keys are sent through the Pantalla helpers. Dialogs are answered by Respuestas,
 * which keeps the texts of the message boxes it answers. Colours are read from pixels on the
 * screen, so these tests need a real display and wait with Pantalla.Esperar until painting is
 * done. The last test checks that a setting saved to the configuration file is read back in a new
 * application domain.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alpha.Proceso.IXRONEX.DA;
using Alpha.Proceso.IXRONEX.DA.Entidades;
using DevExpress.XtraGrid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Alpha.ProcesoIXRONEX.Tests
{
    public class FormulariosTests
    {
        /// <summary>
        /// The two articles are mirror cases: PROD001's NCM matches its catalogue NCM but its
        /// suffix does not, and PROD002's NCM differs but its suffix matches.
        /// </summary>
        private static List<Articulo> Articulos()
        {
            return new List<Articulo>
            {
                new Articulo { EIProducto = "PROD001", EINADE = "8471300000", EINADE_Catalogo = "8471300000", EISufijo1 = "AA-", EISufijo1_Catalogo = "AB-" },
                new Articulo { EIProducto = "PROD002", EINADE = "8471500000", EINADE_Catalogo = "8473300000", EISufijo1 = "CC-", EISufijo1_Catalogo = "CC-" }
            };
        }

        [Fact]
        public void VerArticulosMuestraLasColumnasEnOrdenYColoreaNcmYSufijosSegunElCatalogo()
        {
            using (frmVerArticulos form = new frmVerArticulos(Articulos()))
            {
                form.Show();
                // The rows and cells are reached through the DataGridView held inside the grid
                // control.
                DataGridView tabla = Pantalla.Buscar<GridControl>(form, "gridControlArticulos").Controls.OfType<DataGridView>().Single();
                Pantalla.Esperar(() => tabla.Rows.Count == 2);

                // Sorting by DisplayIndex gives the order on screen, which can differ from the
                // order of the Columns collection.
                string[] columnas = tabla.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray();
                Assert.Equal(new[] { "Producto", "Cantidad", "P. Unitario", "NCM", "NCM catalogo", "EIOrigen", "FOB", "P. Bruto", "P. Neto", "Bultos", "Sufijos", "Sufijo catalogo", "Estado" }, columnas.Take(13));
                Assert.DoesNotContain("EIViaje", columnas);
                Assert.Equal("PROD002", tabla.Rows[1].Cells[0].Value);

                // The second row is not the focused one, so its cells show their own colours.
                Pantalla.Esperar(() => Pantalla.ColorDeCelda(tabla, 3, 1).ToArgb() == Color.Red.ToArgb());
                // PROD002's NCM differs from its catalogue NCM, so columns 3 and 4 are red. Its
                // suffixes are equal, so columns 10 and 11 are green.
                Assert.Equal(Color.Red.ToArgb(), Pantalla.ColorDeCelda(tabla, 4, 1).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), Pantalla.ColorDeCelda(tabla, 10, 1).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), Pantalla.ColorDeCelda(tabla, 11, 1).ToArgb());
                // Moving the current cell to the second row unfocuses the first, so the first
                // row's colours can be read too. Its NCM matches, giving green, and its suffix
                // differs, giving red.
                tabla.CurrentCell = tabla.Rows[1].Cells[0];
                Pantalla.Esperar(() => Pantalla.ColorDeCelda(tabla, 3, 0).ToArgb() == Color.Green.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Pantalla.ColorDeCelda(tabla, 10, 0).ToArgb());
            }
        }

        [Fact]
        public void ExportarEnExcelGuardaLaGrillaComoSeVe()
        {
            // A new file name under the temp folder. Respuestas types it into the save dialog and
            // presses the accept button.
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            using (frmVerArticulos form = new frmVerArticulos(Articulos()))
            {
                form.Show();
                using (new Respuestas(archivo))
                {
                    Pantalla.Boton(form, "Exportar en Excel").PerformClick();
                }
            }

            using (FileStream stream = File.OpenRead(archivo))
            {
                // HSSFWorkbook reads the .xls format. Row 0 holds the headers and row 2 the second
                // article.
                ISheet hoja = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(new[] { "Producto", "Cantidad", "P. Unitario", "NCM", "NCM catalogo" }, hoja.GetRow(0).Cells.Take(5).Select(c => c.StringCellValue));
                // The cells are read as strings, and the quantity and unit price show "0" because
                // these articles never set them.
                Assert.Equal(new[] { "PROD002", "0", "0", "8471500000", "8473300000" }, hoja.GetRow(2).Cells.Take(5).Select(c => c.StringCellValue));
                // No fourth row, so only the header and the two articles were written.
                Assert.Null(hoja.GetRow(3));
            }
        }

        [Fact]
        public void UnaGrillaVaciaNoSeExportaYSeAvisa()
        {
            // Respuestas starts before the click, so the warning box is answered with OK instead
            // of blocking the test.
            using (frmVerArticulos form = new frmVerArticulos(new List<Articulo>()))
            using (Respuestas respuestas = new Respuestas("OK"))
            {
                form.Show();
                Pantalla.Boton(form, "Exportar en Excel").PerformClick();
                Assert.Equal("No hay datos en la grilla. No hay nada para exportar.", respuestas.Mensajes.Single());
            }
        }

        [Fact]
        public void EscapeCierraVerArticulos()
        {
            // The form is not disposed by the test, because Escape is expected to close and
            // dispose it. IsDisposed checks exactly that.
            frmVerArticulos form = new frmVerArticulos(Articulos());
            form.Show();
            Pantalla.Tecla(form, Keys.Escape);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void InputBoxDevuelveElTextoEscritoYElBotonPulsado()
        {
            string valor = "inicial";
            using (new Respuestas("escrito"))
            {
                // The dialog reports OK, and the text typed into its field is written back through
                // the ref argument, replacing "inicial".
                Assert.Equal(DialogResult.OK, InPutBox.InputBox("Interno", "Ingrese el interno", ref valor));
            }
            Assert.Equal("escrito", valor);
        }

        [Theory]
        [InlineData('7', false)]
        [InlineData('\b', false)]
        [InlineData(' ', false)]
        [InlineData('a', true)]
        [InlineData(',', true)]
        public void ValidarNumeroDejaPasarDigitosTeclasDeControlYEspacios(char tecla, bool bloqueada)
        {
            // Handled true means the key is blocked. Digits, backspace and space get through; a
            // letter and a comma do not.
            KeyPressEventArgs e = new KeyPressEventArgs(tecla);
            // Passing null as the sender shows that these cases do not read the sender.
            Utilidades.ValidarNumero(null, e);
            Assert.Equal(bloqueada, e.Handled);
        }

        /// <summary>
        /// Mono does not reload a section on RefreshSection, so the saved value is read as the program
        /// reads it on its next start, in a new application domain.
        /// </summary>
        [Fact]
        public void UnValorGuardadoEnLaConfiguracionSeLeeAlVolverAEmpezar()
        {
            // The current value is read first so the finally block can put it back and leave the
            // configuration file as it was.
            string antes = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["catalogoSeleccionado"].Value;
            // The new domain reuses this domain's setup, so it reads the same configuration file.
            AppDomain inicio = AppDomain.CreateDomain("inicio", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Utilidades.guardarAppConfig("catalogoSeleccionado", "3");
                // DoCallBack runs the read inside the new domain. SetData there and GetData here
                // carry the value back across the domain boundary.
                inicio.DoCallBack(() => AppDomain.CurrentDomain.SetData("valor", Utilidades.LeerAppConfig("catalogoSeleccionado")));
                Assert.Equal("3", inicio.GetData("valor"));
            }
            finally
            {
                AppDomain.Unload(inicio);
                Utilidades.guardarAppConfig("catalogoSeleccionado", antes);
            }
        }
    }
}
