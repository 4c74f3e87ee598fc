/*
 * Shows a caller-supplied list of Articulo objects in a read-only DevExpress grid, with an Excel
 * export button and Escape to close. The constructor builds the controls and stores the list. The
 * Load event then binds the list, hides, orders and renames columns by field name, and maximizes
 * the window. While painting, the grid calls the RowCellStyle handler for each cell, which colours
 * the tariff-code and suffix columns by comparing each article value with its catalog counterpart.
 * The export button passes the same configured view to Utilidades.ExportToExcel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Alpha.Proceso.IXRONEX.DA;
using Alpha.Proceso.IXRONEX.DA.Entidades;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;


using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Menu;

namespace Alpha.ProcesoIXRONEX
{
    /// <summary>
    /// Display-only window; the only data it keeps is the list passed to the constructor, which it
    /// never modifies.
    /// </summary>
    public class frmVerArticulos : Form
    {
        /// <summary>
        /// The initializer's empty list is replaced in the constructor, so the grid binds to the
        /// caller's own list object. A List&lt;T&gt; raises no change notifications, so later
        /// changes by the caller do not appear on their own.
        /// </summary>
        private List<Articulo> articulos = new List<Articulo>();
        private IContainer components = null;
        /// <summary>
        /// Hosts the view below as its MainView; both are created and linked in
        /// InitializeComponent.
        /// </summary>
        private GridControl gridControlArticulos;
        private GridView gridViewMainArticulos;
        /// <summary>
        /// Placed inside the grid's area, but added to Controls before the grid, so it is drawn on
        /// top of it.
        /// </summary>
        private SimpleButton btn_Exportar;

        /// <summary>
        /// The list must be non-null; binding happens later, on Load, not here.
        /// </summary>
        public frmVerArticulos(List<Articulo> listArticulos)
        {
            // Must run first: the grid, view and button fields stay null until this call creates
            // them.
            InitializeComponent();
            // Stored after InitializeComponent, but nothing is bound until the Load event.
            this.articulos = listArticulos;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so it runs once, before the form is first shown.
        /// </summary>
        private void frmVerArticulos_Load(object sender, EventArgs e)
        {
            // The grid is filled before the window is maximized, so BestFitColumns measures
            // against the data already bound.
            LoadGrid();
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }

        /// <summary>
        /// Everything here is keyed by string field names, so renaming a property of Articulo
        /// breaks this method at run time, not at compile time.
        /// </summary>
        private void LoadGrid()
        {
            // Columns are generated from Articulo's properties only once the data source is set.
            // Every lookup by field name below depends on this line coming first. If a name has no
            // matching property, the indexer returns null and the following assignment throws.
            gridControlArticulos.DataSource = articulos;
            // The view is read-only; the find panel configured in InitializeComponent stays usable
            // for searching.
            gridViewMainArticulos.OptionsBehavior.Editable = false;
            // Hiding leaves the columns in the Columns collection, so later name lookups here and
            // in the RowCellStyle handler still find them.
            gridViewMainArticulos.Columns["EIViaje"].Visible = false;
            gridViewMainArticulos.Columns["EICodDoc"].Visible = false;
            gridViewMainArticulos.Columns["EILinea"].Visible = false;
            gridViewMainArticulos.Columns["EITemp"].Visible = false;
            gridViewMainArticulos.Columns["EIEstado"].Visible = false;
            gridViewMainArticulos.Columns["EIProcentajeCom"].Visible = false;
            gridViewMainArticulos.Columns["EIIntereses"].Visible = false;
            gridViewMainArticulos.Columns["EICalidad"].Visible = false;
            gridViewMainArticulos.Columns["EIMtoSinGiroDivisas"].Visible = false;
            gridViewMainArticulos.Columns["EIMtoConGiroDivisas"].Visible = false;
            gridViewMainArticulos.Columns["EIK02Item"].Visible = false;
            gridViewMainArticulos.Columns["EIK03Item"].Visible = false;
            gridViewMainArticulos.Columns["EIImporteC"].Visible = false;
            gridViewMainArticulos.Columns["ArticuloValido"].Visible = false;
            gridViewMainArticulos.Columns["EISufijo1_Catalogo"].Visible = false;
            gridViewMainArticulos.Columns["EINADE_Catalogo"].Visible = false;
            gridViewMainArticulos.Columns["Idext"].Visible = false;
           


            // In XtraGrid, a non-negative VisibleIndex makes a column visible. As a result,
            // EINADE_Catalogo, EISufijo1_Catalogo and EIEstado end up shown even though they were
            // hidden above. The order of these two blocks decides which setting wins.
            gridViewMainArticulos.Columns["EIProducto"].VisibleIndex = 0;
            // Columns that are neither hidden above nor placed here, such as EIMarcas, EICustomUM,
            // EIInvoice and IDCatalogo, stay visible and end up after these thirteen.
            gridViewMainArticulos.Columns["EICustomQty"].VisibleIndex = 1;
            gridViewMainArticulos.Columns["EIPrecioUnit"].VisibleIndex = 2;
            gridViewMainArticulos.Columns["EINADE"].VisibleIndex = 3;
            gridViewMainArticulos.Columns["EINADE_Catalogo"].VisibleIndex = 4;
            gridViewMainArticulos.Columns["EIOrigen"].VisibleIndex = 5;
            gridViewMainArticulos.Columns["EIFob"].VisibleIndex = 6;
            gridViewMainArticulos.Columns["EIPresoBruto"].VisibleIndex = 7;
            gridViewMainArticulos.Columns["EIPresoNeto"].VisibleIndex = 8;
            gridViewMainArticulos.Columns["EIQryPackage"].VisibleIndex = 9;
            gridViewMainArticulos.Columns["EISufijo1"].VisibleIndex = 10;
            gridViewMainArticulos.Columns["EISufijo1_Catalogo"].VisibleIndex = 11;
            gridViewMainArticulos.Columns["EIEstado"].VisibleIndex = 12;




            gridViewMainArticulos.Columns["EIEstado"].Caption = "Estado Mercaderia";
            gridViewMainArticulos.Columns["EIProducto"].Caption = "Producto";
            gridViewMainArticulos.Columns["EINADE"].Caption = "NCM";
            gridViewMainArticulos.Columns["EICustomQty"].Caption = "Cantidad";
            gridViewMainArticulos.Columns["EIFob"].Caption = "FOB";
            gridViewMainArticulos.Columns["EIPresoBruto"].Caption = "P. Bruto";
            gridViewMainArticulos.Columns["EIPresoNeto"].Caption = "P. Neto";
            // This overwrites the caption set a few lines up, so the grid shows "Estado".
            gridViewMainArticulos.Columns["EIEstado"].Caption = "Estado";
            gridViewMainArticulos.Columns["EIQryPackage"].Caption = "Bultos";
            gridViewMainArticulos.Columns["EISufijo1"].Caption = "Sufijos";
            gridViewMainArticulos.Columns["EICustomUM"].Caption = "UM";
            gridViewMainArticulos.Columns["EIPrecioUnit"].Caption = "P. Unitario";
            gridViewMainArticulos.Columns["EIMarcas"].Caption = "Marcas";
            gridViewMainArticulos.Columns["EIInvoice"].Caption = "Invoice";
            // IDCatalogo gets a caption but no VisibleIndex, so it keeps an automatic position
            // after the ordered columns.
            gridViewMainArticulos.Columns["IDCatalogo"].Caption = "Catalogo";
            gridViewMainArticulos.Columns["EISufijo1_Catalogo"].Caption = "Sufijo catalogo";
            gridViewMainArticulos.Columns["EINADE_Catalogo"].Caption = "NCM catalogo";

            // Runs last so widths are measured with the final captions and visibility.
            gridViewMainArticulos.BestFitColumns();
        }

        private void btn_Exportar_Click(object sender, EventArgs e)
        {
            // Exports through the view, so the hidden columns, column order and captions set in
            // LoadGrid carry over to the spreadsheet.
            Utilidades.ExportToExcel(this.gridViewMainArticulos, "Reporte articulos");
        }

        /// <summary>
        /// This only fires because KeyPreview is set to true in InitializeComponent. Without it,
        /// the focused grid would take the Escape key first.
        /// </summary>
        private void frmVerArticulos_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape is acted on. e.Handled is never set, so every key still reaches the
            // focused control as usual.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// Colours each pair of tariff-code cells (EINADE and EINADE_Catalogo) and each pair of
        /// suffix cells (EISufijo1 and EISufijo1_Catalogo). Green means the two match and red means
        /// they differ. Both cells of a pair always get the same colour because both run the same
        /// comparison.
        /// </summary>
        private void gridViewMainArticulos_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // This handler is attached only to gridViewMainArticulos in InitializeComponent, so
            // the cast returns that view.
            GridView View = sender as GridView;
            string ncmArticulo = "";
            string ncmCatalogo = "";
            // The handler runs for every painted cell. Cells in any other column match none of the
            // four tests and keep the odd and even row appearance set in InitializeComponent.
            if (e.Column.FieldName == "EINADE")
            {
                // The comparison uses display text, not raw values, so a column format or editor
                // change alters what counts as a match. Two empty cells compare equal and show
                // green.
                ncmArticulo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EINADE"]);
                ncmCatalogo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EINADE_Catalogo"]);
                // Example: "8471.30" against "8471.30" paints green; "8471.30" against "8471.50"
                // paints red. The string comparison is exact, so differences in case or spacing
                // count as a mismatch.
                if (ncmArticulo == ncmCatalogo)
                {
                    // BackColor2 is the gradient end colour drawn with BackColor.
                    e.Appearance.BackColor = System.Drawing.Color.Green;
                    e.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
                }
                else
                {
                    e.Appearance.BackColor = System.Drawing.Color.Red;
                    e.Appearance.BackColor2 = System.Drawing.Color.Orange;
                }
            }
            // Repeats the EINADE test so the catalog cell is coloured too. Keep this block in step
            // with the one above.
            if (e.Column.FieldName == "EINADE_Catalogo")
            {
                // The same two cells are read as in the EINADE branch, so the result for the pair
                // is identical.
                ncmArticulo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EINADE"]);
                ncmCatalogo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EINADE_Catalogo"]);
                if (ncmArticulo == ncmCatalogo)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Green;
                    e.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
                }
                else
                {
                    e.Appearance.BackColor = System.Drawing.Color.Red;
                    e.Appearance.BackColor2 = System.Drawing.Color.Orange;
                }
            }




            string sufijoArticulo = "";
            string sufijoCatalogo = "";
            // Same rule for suffixes, using its own variables so the tariff-code result does not
            // leak into this check.
            if (e.Column.FieldName == "EISufijo1")
            {
                // The suffix test follows the same rule. Example: "A1" against "" paints both
                // suffix cells red.
                sufijoArticulo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EISufijo1"]);
                sufijoCatalogo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EISufijo1_Catalogo"]);
                if (sufijoArticulo == sufijoCatalogo)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Green;
                    e.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
                }
                else
                {
                    e.Appearance.BackColor = System.Drawing.Color.Red;
                    e.Appearance.BackColor2 = System.Drawing.Color.Orange;
                }
            }
            if (e.Column.FieldName == "EISufijo1_Catalogo")
            {
                // This mirrors the EISufijo1 branch so the catalog cell matches it in colour.
                sufijoArticulo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EISufijo1"]);
                sufijoCatalogo = View.GetRowCellDisplayText(e.RowHandle, View.Columns["EISufijo1_Catalogo"]);
                if (sufijoArticulo == sufijoCatalogo)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Green;
                    e.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
                }
                else
                {
                    e.Appearance.BackColor = System.Drawing.Color.Red;
                    e.Appearance.BackColor2 = System.Drawing.Color.Orange;
                }
            }
        }



        /// <summary>
        /// Releases designer-created components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where other managed objects must not be
            // touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout hold back grid and layout updates until the matching EndInit
        /// and ResumeLayout calls at the end, so the many appearance settings are applied as one
        /// batch. This method also attaches every event handler the form uses (RowCellStyle, Click,
        /// KeyDown and Load), sets KeyPreview, and keeps the find panel always visible with
        /// automatic search.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmVerArticulos));
            gridControlArticulos = new GridControl();
            gridViewMainArticulos = new GridView();
            btn_Exportar = new SimpleButton();
            gridControlArticulos.BeginInit();
            gridViewMainArticulos.BeginInit();
            SuspendLayout();
            gridControlArticulos.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            gridControlArticulos.Location = new System.Drawing.Point(1, -1);
            gridControlArticulos.MainView = gridViewMainArticulos;
            gridControlArticulos.Name = "gridControlArticulos";
            gridControlArticulos.Size = new System.Drawing.Size(1129, 499);
            gridControlArticulos.TabIndex = 70;
            gridControlArticulos.ViewCollection.AddRange(new BaseView[]
            {
                gridViewMainArticulos
            });
            gridViewMainArticulos.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(170, 216, 254);
            gridViewMainArticulos.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(170, 216, 254);
            gridViewMainArticulos.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(236, 246, 255);
            gridViewMainArticulos.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.Empty.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(247, 251, 255);
            gridViewMainArticulos.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(247, 251, 255);
            gridViewMainArticulos.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.EvenRow.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.EvenRow.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.EvenRow.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(236, 246, 255);
            gridViewMainArticulos.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.FilterPanel.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.FilterPanel.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(59, 133, 195);
            gridViewMainArticulos.Appearance.FixedLine.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.FocusedCell.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.FocusedCell.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(38, 109, 189);
            gridViewMainArticulos.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(59, 139, 206);
            gridViewMainArticulos.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.FocusedRow.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.FocusedRow.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.FooterPanel.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.FooterPanel.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.FooterPanel.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.GroupButton.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.GroupButton.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(170, 216, 254);
            gridViewMainArticulos.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(170, 216, 254);
            gridViewMainArticulos.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.GroupFooter.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.GroupFooter.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.GroupFooter.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(236, 246, 255);
            gridViewMainArticulos.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.GroupPanel.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.GroupPanel.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(170, 216, 254);
            gridViewMainArticulos.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(170, 216, 254);
            gridViewMainArticulos.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.GroupRow.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.GroupRow.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.GroupRow.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(139, 201, 254);
            gridViewMainArticulos.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(139, 201, 254);
            gridViewMainArticulos.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.HeaderPanel.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.HeaderPanel.Options.UseTextOptions = true;
            gridViewMainArticulos.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridViewMainArticulos.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(105, 170, 225);
            gridViewMainArticulos.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(83, 155, 215);
            gridViewMainArticulos.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(236, 246, 255);
            gridViewMainArticulos.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.HorzLine.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(236, 246, 255);
            gridViewMainArticulos.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(236, 246, 255);
            gridViewMainArticulos.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.OddRow.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.OddRow.Options.UseBorderColor = true;
            gridViewMainArticulos.Appearance.OddRow.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5f);
            gridViewMainArticulos.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(83, 155, 215);
            gridViewMainArticulos.Appearance.Preview.Options.UseFont = true;
            gridViewMainArticulos.Appearance.Preview.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(247, 251, 255);
            gridViewMainArticulos.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            gridViewMainArticulos.Appearance.Row.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.Row.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.Row.Options.UseTextOptions = true;
            gridViewMainArticulos.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridViewMainArticulos.Appearance.RowSeparator.BackColor = System.Drawing.Color.FromArgb(236, 246, 255);
            gridViewMainArticulos.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.RowSeparator.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(83, 155, 215);
            gridViewMainArticulos.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.SelectedRow.Options.UseForeColor = true;
            gridViewMainArticulos.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
            gridViewMainArticulos.Appearance.TopNewRow.Options.UseBackColor = true;
            gridViewMainArticulos.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
            gridViewMainArticulos.Appearance.VertLine.Options.UseBackColor = true;
            gridViewMainArticulos.GridControl = gridControlArticulos;
            gridViewMainArticulos.Name = "gridViewMainArticulos";
            gridViewMainArticulos.OptionsFind.AlwaysVisible = true;
            gridViewMainArticulos.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            gridViewMainArticulos.OptionsView.EnableAppearanceEvenRow = true;
            gridViewMainArticulos.OptionsView.EnableAppearanceOddRow = true;
            gridViewMainArticulos.OptionsView.ShowGroupPanel = false;
            gridViewMainArticulos.RowCellStyle += new RowCellStyleEventHandler(gridViewMainArticulos_RowCellStyle);
            btn_Exportar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btn_Exportar.Location = new System.Drawing.Point(473, 12);
            btn_Exportar.Name = "btn_Exportar";
            btn_Exportar.Size = new System.Drawing.Size(138, 22);
            btn_Exportar.TabIndex = 71;
            btn_Exportar.Text = "Exportar en Excel";
            btn_Exportar.Click += new EventHandler(btn_Exportar_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1131, 498);
            Controls.Add(btn_Exportar);
            Controls.Add(gridControlArticulos);
            Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "frmVerArticulos";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Ver articulos";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVerArticulos_KeyDown);
            Load += new EventHandler(frmVerArticulos_Load);
            gridControlArticulos.EndInit();
            gridViewMainArticulos.EndInit();
            ResumeLayout(false);
        }
    }
}
