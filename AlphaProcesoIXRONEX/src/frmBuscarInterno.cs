/*
 * Lists internos (Caratula rows) for a date range and turns a chosen text file into an operation
 * saved for the selected interno. The date pickers drive loadInternos, which runs the query off
 * the UI thread and binds the result to a read-only grid. The file button fills pathFile, and a
 * double-click, Enter or the ribbon button fills interno from the focused row. When both are set
 * and a catalog is picked, levantarArchivo reads the file and saves it through the document DA,
 * asking first if the interno already exists.
 */
using Alpha.Proceso.IXRONEX.DA;
using Alpha.Proceso.IXRONEX.DA.Entidades;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Alpha.ProcesoIXRONEX
{
    public partial class frmBuscarInterno : Form
    {
        /// <summary>
        /// Replaced by loadCatalogos on load; the combo shows each entry's Idcatalogo.
        /// </summary>
        private List<Catalogos> _listCatalogos = new List<Catalogos>();
        private DocumentManager DocMan = new DocumentManager();
        /// <summary>
        /// Result of the last ReadDocument call; null until a file is read.
        /// </summary>
        private List<Document> _Archivo = null;
        /// <summary>
        /// Stays null until a file is picked, which is what seleccionarInterno and
        /// btn_CrearOperacion_ItemClick test before going on.
        /// </summary>
        private string pathFile = null;
        /// <summary>
        /// Holds the Interno of the last row selected; it is not cleared when a later selection
        /// finds no focused row, so the earlier value is used.
        /// </summary>
        private string interno = null;


        public frmBuscarInterno()
        {
            InitializeComponent();
        }

        private void btn_SALIR_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The start date is moved back one month before the first query, so the first load covers
        /// the last month up to the end picker's value. Catalogs load only after the internos
        /// finish.
        /// </summary>
        private async void frmBuscarInterno_Load(object sender, EventArgs e)
        {
            dtp_desde.Value = DateTime.Now.AddMonths(-1);
            await loadInternos();
            await loadCatalogos();
        }

        private async Task loadCatalogos()
        {
            try
            {
                // The catalog query runs on a worker thread; after the await, execution is back on
                // the UI thread, so loadCombo can touch the control directly.
                _listCatalogos = await Task.Run(() => SqlFactoryDA.getCatalogosDA().getCatalogos());
                loadCombo(_listCatalogos);
             
            }
            catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al cargar los catalogos desde la base");
                MessageBox.Show("Error al intentar cargar los catalogos");
            }
        }

        /// <summary>
        /// Items are appended without clearing the combo; loadCatalogos runs only from Load here.
        /// </summary>
        private void loadCombo(List<Catalogos> list)
        {
            foreach (var x in list)
            {
                cboCatalogoSeleccionado.Properties.Items.Add(x.Idcatalogo);
            }

            cboCatalogoSeleccionado.Focus();
        }

        private void guardarConfiguracion()
        {
            // Stores the index, not the catalog id. Both callers of levantarArchivo check
            // SelectedIndex != -1 first, so "-1" is not stored by this path.
            Utilidades.guardarAppConfig("catalogoSeleccionado", cboCatalogoSeleccionado.SelectedIndex.ToString());
        }

        private async Task loadInternos()
        {
            try
            {
                // The bar is set to marquee and shown before the query, because the query gives no
                // progress count to report.
                SetIndeterminado(true);
                SetVisible(true);
                // On failure the catch hides the bar and the grid keeps whatever data it had.
                List<Caratula> reporte = await Task.Run(() => SqlFactoryDA.getCaratulaDA().getInternosFromSintia(dtp_desde.Value, dtp_hasta.Value));
                cargarGrilla(reporte);
                SetVisible(false);
            }
            catch (Exception ex)
            {
                Utilidades.setError(ex, "Error al cargar los internos desde la base");
                SetVisible(false);
                MessageBox.Show("Error al intentar cargar los internos");
            }
        }

        /// <summary>
        /// Off the UI thread the style change is posted with BeginInvoke and the method returns
        /// without waiting; on the UI thread it is set at once.
        /// </summary>
        public void SetIndeterminado(bool esIndeterminado)
        {
            if (esIndeterminado)
            {
                if (this.progressBar1.InvokeRequired)
                    this.progressBar1.BeginInvoke((Action)(() => {
                        this.progressBar1.Style = ProgressBarStyle.Marquee;
                    }));
                else
                    this.progressBar1.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                if (this.progressBar1.InvokeRequired)
                    this.progressBar1.BeginInvoke((Action)(() => {
                        this.progressBar1.Style = ProgressBarStyle.Blocks;
                    }));
                else
                    this.progressBar1.Style = ProgressBarStyle.Blocks;
            }
        }

        /// <summary>
        /// The bar and the "loading" label are always shown and hidden together. Off the UI thread
        /// each change uses Invoke, which waits until it is applied.
        /// </summary>
        private void SetVisible(bool yesNo)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => progressBar1.Visible = yesNo));
                this.Invoke(new Action(() => this.lbl_Espere.Visible = yesNo));
            }
            else
            {
                this.progressBar1.Visible = yesNo;
                this.lbl_Espere.Visible = yesNo;
            }
        }

        /// <summary>
        /// DataSource is set first so the grid builds its columns from the Caratula properties;
        /// each hidden column is then looked up by that property name. Editable = false keeps the
        /// grid read-only, so Enter and double-click act as selection rather than editing.
        /// </summary>
        private void cargarGrilla(System.Collections.IList list)
        {
            gridControlMainExpo.DataSource = list;
            gridViewMainExpo.Columns[nameof(Caratula.ERViaje)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERSAD_CSL)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERPaisDestino)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERAnaSalida)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERAnaCons)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERVia)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERAgenTransp)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERCuitTransp)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERNombrTransp)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERBandera)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERBanco)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERQtyBultos)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERCodBultos)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERCustomQty)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERFOB)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERPesoNeto)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERPesoBruto)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERComision)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERMoneda)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERMarcas)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERObservaciones)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERProrrateo)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERCVta)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.ERPuertoVia)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.Catalogo)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.FechaAlta)].Visible = false;
            gridViewMainExpo.Columns[nameof(Caratula.FechaTransferidoSintia)].Visible = false;
            gridViewMainExpo.OptionsBehavior.Editable = false;
        }

      

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach this handler before the focused
        /// control.
        /// </summary>
        private async void frmBuscarInterno_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter in a date picker only reloads the list; Enter elsewhere only selects.
                    if (dtp_desde.Focused || dtp_hasta.Focused)
                    {
                        await loadInternos();
                    }
                    else
                    {
                        seleccionarInterno();
                    }
                    break;

                case Keys.Escape:
                    Close();
                    break;

            }
        }

        /// <summary>
        /// On cancel FileName is empty, so pathFile keeps its earlier value: picking a.txt, then
        /// opening the dialog and cancelling, still leaves a.txt selected.
        /// </summary>
        private void btn_BuscarArchivo_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.ShowDialog();

            if (!string.IsNullOrEmpty(openFileDialog1.FileName))
            {
                pathFile = openFileDialog1.FileName;
            }
            openFileDialog1.Dispose();
        }

        /// <summary>
        /// Runs with no await, so the read and the save run on the UI thread.
        /// </summary>
        private async void levantarArchivo()
        {
            // The catalog index is stored before the confirmation, so it is saved even if the user
            // answers No.
            guardarConfiguracion();

            DialogResult Confirmacion = MessageBox.Show("Confirma la creacion de la operacion?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (Confirmacion == DialogResult.Yes)
            {
                // A null result ends here without a message, and the form stays open.
                _Archivo = DocMan.ReadDocument(pathFile);

                if (_Archivo != null)
                {

                    var listInternos = _Archivo.GroupBy(x => x.InternoSintia).Select(y => y.First()).ToList();

                    // The existence check uses the interno field set by seleccionarInterno. The
                    // replace question defaults to No (Button2), so pressing Enter there cancels.
                    if (SqlFactoryDA.getCaratulaDA().ExistsInternoInCaratulaIxroNex(interno))
                    {
                        DialogResult pregunta = MessageBox.Show(String.Format("El interno {0} ya existe en el PROCESO IXRONEX ¿Desea reemplazarlo?\n", interno), "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (pregunta == DialogResult.Yes)
                        {
                            // guardarOperacion deletes the earlier rows of the interno in the
                            // same transaction as the new ones, so a failed save keeps them.
                            SqlFactoryDA.getDocumentDA().guardarOperacion(interno, cboCatalogoSeleccionado.SelectedItem.ToString().Trim(), _Archivo);
                        }
                        else
                            return;
                    }
                   


                   
                    else
                    {
                        // The combo text is trimmed before it is used as the catalog for the new
                        // operation.
                        SqlFactoryDA.getDocumentDA().guardarOperacion(interno, cboCatalogoSeleccionado.SelectedItem.ToString().Trim(), _Archivo);
                    }

                    // Reached only after a save: after a new interno, or after the user accepted
                    // the replacement.
                    Close();
                }
                else
                { 
                }

            }
            
        }

        private void btn_CrearOperacion_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (pathFile != null)
            {
                // levantarArchivo closes the form itself once the operation is saved.
                if (cboCatalogoSeleccionado.SelectedIndex != -1)
                {
                    levantarArchivo();
                }
                else
                {
                    MessageBox.Show("Debe indicar el catalogo correspondiente antes de avanzar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show("Para iniciar la operacion. Primero debe buscar el archivo de texto (.txt)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        private void btn_EXPORTAR_ItemClick(object sender, ItemClickEventArgs e)
        {
            Utilidades.ExportToExcel(gridViewMainExpo, "Internos");
        }

        private void EnviarInfo()
        {

        }

        /// <summary>
        /// Returns null when no row is focused, for example on an empty grid; seleccionarInterno
        /// checks for it.
        /// </summary>
        private Caratula getFocusedItemRow()
        {
            return (Caratula)gridViewMainExpo.GetRow(gridViewMainExpo.FocusedRowHandle);
        }

        /// <summary>
        /// Example: with a file picked, a catalog chosen and row 3 focused, interno becomes that
        /// row's Interno and levantarArchivo runs. If no file is picked, only the file message is
        /// shown. If a file is picked but no interno was ever selected, nothing happens.
        /// </summary>
        private void seleccionarInterno()
        {
            if (gridViewMainExpo.IsFocusedView)
            {
                Caratula caratula = getFocusedItemRow();

                if (caratula != null)
                {
                    interno = caratula.Interno;
                }

                if (pathFile != null && interno != null)
                {
                    if (cboCatalogoSeleccionado.SelectedIndex != -1)
                    {
                        levantarArchivo();
                    }
                    else
                    {
                        MessageBox.Show("Debe indicar el catalogo correspondiente antes de avanzar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                  
                   
                }
                else
                {
                    if (pathFile == null)
                    {
                        MessageBox.Show("Primero debe seleccionar el archivo y luego el interno a vincular.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            else
            {
                MessageBox.Show("Debe indicar los datos solicitados antes de avanzar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        private void gridViewMainExpo_DoubleClick(object sender, EventArgs e)
        {
            seleccionarInterno();
        }

        /// <summary>
        /// The ribbon's "Crear Operacion" button takes the same path as a double-click on the grid.
        /// </summary>
        private void btn_crearOperacion_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            seleccionarInterno();
        }

        /// <summary>
        /// CloseUp fires when the calendar dropdown closes, so picking a date reloads the list; a
        /// date typed into the field needs Enter to reload.
        /// </summary>
        private async void dtp_desde_CloseUp(object sender, EventArgs e)
        {
            await loadInternos();
        }

        private async void dtp_hasta_CloseUp(object sender, EventArgs e)
        {
            await loadInternos();
        }

        private void ribbonControl1_Click(object sender, EventArgs e)
        {

        }
    }
}
