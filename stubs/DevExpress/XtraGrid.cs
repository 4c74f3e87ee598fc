// Stand-in for the DevExpress grid that the forms use (DevExpress is a commercial suite that no
// registry here serves). The control shows its main view's rows in a Windows Forms table, with the
// columns generated from the item type's properties, and a find box over it; the view hides, orders
// and captions its columns, raises DoubleClick and RowCellStyle, and exports to .xls through NPOI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        private object dataSource;

        internal readonly Tabla Tabla = new Tabla();
        internal readonly TextBox Buscar = new TextBox { Location = new System.Drawing.Point(50, 3), Width = 200 };
        internal readonly Panel PanelBuscar = new Panel { Dock = DockStyle.Top, Height = 26, Visible = false };

        public GridControl()
        {
            PanelBuscar.Controls.Add(new Label { Text = "Buscar:", Location = new System.Drawing.Point(3, 6), AutoSize = true });
            PanelBuscar.Controls.Add(Buscar);
            Controls.Add(Tabla);
            Controls.Add(PanelBuscar);
        }

        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                ((GridView)MainView).CargarFilas(value);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// An unsorted table whose columns fill its width and whose Enter key is left to the form, as in
    /// the grid it stands for.
    /// </summary>
    internal class Tabla : DataGridView
    {
        public Tabla()
        {
            Dock = DockStyle.Fill;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            return (keyData & Keys.KeyCode) != Keys.Enter && base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return e.KeyCode != Keys.Enter && base.ProcessDataGridViewKey(e);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component
    {
        public string Name { get; set; }
        public abstract GridControl GridControl { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GridView : BaseView, ISupportInitialize
    {
        private GridControl control;
        private List<object> filas = new List<object>();
        private List<object> visibles = new List<object>();

        /// <summary>
        /// The shown columns, in their order.
        /// </summary>
        internal readonly List<GridColumn> Orden = new List<GridColumn>();

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public event EventHandler DoubleClick;
        public event RowCellStyleEventHandler RowCellStyle;

        public override GridControl GridControl
        {
            get { return control; }
            set
            {
                control = value;
                control.Tabla.CellFormatting += Tabla_CellFormatting;
                // An edit changes only the table's cell text and is not written back to the row
                // object in this stub, unlike DevExpress, which stores the value in the bound
                // property.
                control.Tabla.CellBeginEdit += (s, e) => e.Cancel = !OptionsBehavior.Editable;
                control.Tabla.CellDoubleClick += (s, e) =>
                {
                    // DoubleClick is raised only for a double click on a row's cell in this stub,
                    // unlike DevExpress, which raises it for any double click on the view.
                    if (e.RowIndex >= 0)
                    {
                        DoubleClick?.Invoke(this, e);
                    }
                };
                // Rows are filtered on each change of the find box's text, whatever
                // OptionsFind.FindMode says, unlike DevExpress, where FindMode.FindClick waits for
                // the Find button or Enter.
                control.Buscar.TextChanged += (s, e) => Refrescar();
            }
        }

        public int RowCount => visibles.Count;
        public bool IsFocusedView => control != null && control.MainView == this;

        public int FocusedRowHandle
        {
            get
            {
                int fila = control.Tabla.CurrentCellAddress.Y;
                return fila >= 0 ? fila : GridControl.InvalidRowHandle;
            }
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < visibles.Count ? visibles[rowHandle] : null;
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object fila = GetRow(rowHandle);
            return fila == null || column == null ? "" : Texto(fila, column);
        }

        public void BestFitColumns()
        {
            // This keeps the table sizing its columns to their cells from then on, unlike
            // DevExpress, which fits the widths once.
            control.Tabla.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Writes the shown columns, in their order and under their captions, with each shown row's
        /// display text.
        /// </summary>
        public void ExportToXls(string path, XlsExportOptions options)
        {
            // The options argument is not read in this stub, unlike DevExpress, which applies the
            // given export options.
            HSSFWorkbook libro = new HSSFWorkbook();
            ISheet hoja = libro.CreateSheet();
            IRow cabecera = hoja.CreateRow(0);
            for (int c = 0; c < Orden.Count; c++)
            {
                cabecera.CreateCell(c).SetCellValue(Orden[c].Caption);
            }
            for (int f = 0; f < visibles.Count; f++)
            {
                IRow fila = hoja.CreateRow(f + 1);
                for (int c = 0; c < Orden.Count; c++)
                {
                    fila.CreateCell(c).SetCellValue(Texto(visibles[f], Orden[c]));
                }
            }
            using (FileStream archivo = File.Create(path))
            {
                libro.Write(archivo);
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            Refrescar();
        }

        /// <summary>
        /// Columns are generated from the item type's properties when the view has none.
        /// </summary>
        internal void CargarFilas(object dataSource)
        {
            IList lista = ListBindingHelper.GetList(dataSource) as IList;
            filas = lista == null ? new List<object>() : lista.Cast<object>().ToList();
            if (Columns.Count == 0 && dataSource != null)
            {
                foreach (PropertyDescriptor propiedad in ListBindingHelper.GetListItemProperties(dataSource))
                {
                    GridColumn columna = new GridColumn(this, propiedad);
                    Columns.Add(columna);
                    Orden.Add(columna);
                }
            }
            Refrescar();
        }

        /// <summary>
        /// Fills the table anew with the shown columns and the rows that hold the find box's text
        /// in a shown cell.
        /// </summary>
        internal void Refrescar()
        {
            string buscado = control.Buscar.Text.Trim();
            visibles = filas.Where(f => Orden.Any(c => Texto(f, c).IndexOf(buscado, StringComparison.CurrentCultureIgnoreCase) >= 0) || buscado == "").ToList();
            Tabla tabla = control.Tabla;
            tabla.Columns.Clear();
            foreach (GridColumn columna in Orden)
            {
                // A header click never sorts in this stub, unlike a DevExpress grid view, whose
                // columns sort on a header click by default.
                tabla.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = columna.Caption, Tag = columna, SortMode = DataGridViewColumnSortMode.NotSortable });
            }
            foreach (object fila in visibles)
            {
                tabla.Rows.Add(Orden.Select(c => (object)Texto(fila, c)).ToArray());
            }
            if (tabla.Rows.Count > 0 && tabla.Columns.Count > 0)
            {
                tabla.CurrentCell = tabla.Rows[0].Cells[0];
            }
            // Only the Row, OddRow and FocusedRow colours are applied; other appearances and
            // ShowGroupPanel change nothing in this stub.
            control.PanelBuscar.Visible = OptionsFind.AlwaysVisible;
            if (Appearance.Row.Options.UseBackColor)
            {
                tabla.DefaultCellStyle.BackColor = Appearance.Row.BackColor;
            }
            if (OptionsView.EnableAppearanceOddRow && Appearance.OddRow.Options.UseBackColor)
            {
                tabla.AlternatingRowsDefaultCellStyle.BackColor = Appearance.OddRow.BackColor;
            }
            if (Appearance.FocusedRow.Options.UseBackColor)
            {
                tabla.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
                tabla.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            }
        }

        private static string Texto(object fila, GridColumn columna)
        {
            return string.Format("{0}", columna.Propiedad.GetValue(fila));
        }

        /// <summary>
        /// Each cell that is drawn takes the BackColor that the RowCellStyle handler gives it.
        /// </summary>
        private void Tabla_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            RowCellStyleEventArgs args = new RowCellStyleEventArgs(e.RowIndex, (GridColumn)control.Tabla.Columns[e.ColumnIndex].Tag);
            RowCellStyle?.Invoke(this, args);
            if (!args.Appearance.BackColor.IsEmpty)
            {
                // A ForeColor or Font set by the handler is ignored in this stub, unlike
                // DevExpress, which applies them too.
                e.CellStyle.BackColor = args.Appearance.BackColor;
            }
        }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public FindMode FindMode { get; set; }
    }

    public class GridOptionsView
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Named by a form's using line; nothing of it is called.
    /// </summary>
    internal class GridHitInfo
    {
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>
    /// Named by a form's using line; nothing of it is called.
    /// </summary>
    internal class GridViewMenu
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private readonly GridView view;
        private string caption;

        internal GridColumn(GridView view, PropertyDescriptor propiedad)
        {
            this.view = view;
            Propiedad = propiedad;
            caption = propiedad.Name;
        }

        internal PropertyDescriptor Propiedad { get; }
        public string FieldName => Propiedad.Name;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                view.Refrescar();
            }
        }

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? view.Orden.Count : -1;
                }
            }
        }

        /// <summary>
        /// A column with a VisibleIndex of zero or more is shown at that place; -1 hides it.
        /// </summary>
        public int VisibleIndex
        {
            get { return view.Orden.IndexOf(this); }
            set
            {
                view.Orden.Remove(this);
                if (value >= 0)
                {
                    view.Orden.Insert(Math.Min(value, view.Orden.Count), this);
                }
                view.Refrescar();
            }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        /// <summary>
        /// Null when no column has that field name.
        /// </summary>
        public GridColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptions
    {
        public string PageRange { get; set; }
    }
}
