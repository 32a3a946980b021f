// Part of the DevExpress stand-in (see Utils.cs): the grid. GridControl shows its MainView in a
// DataGridView. The view binds a List<T> or a DataTable, creates one column per property or
// DataColumn when it has none, and keeps the focused row and column, the find panel, the column
// chooser, and the export to a real .xls file (through NPOI).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;
        internal readonly DataGridView Tabla;
        internal readonly Panel PanelBuscar;
        internal readonly TextBox TextoBuscar;

        public GridControl()
        {
            ViewCollection = new List<BaseView>();
            Tabla = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                BackgroundColor = SystemColors.Window
            };
            TextoBuscar = new TextBox { Left = 60, Top = 4, Width = 260 };
            PanelBuscar = new Panel { Dock = DockStyle.Top, Height = 28, Visible = false };
            PanelBuscar.Controls.Add(new Label { Text = "Buscar:", Left = 6, Top = 7, AutoSize = true });
            PanelBuscar.Controls.Add(TextoBuscar);
            Controls.Add(Tabla);
            Controls.Add(PanelBuscar);
            Tabla.DoubleClick += (s, e) => OnDoubleClick(e);
            Tabla.Click += (s, e) => OnClick(e);
            Tabla.KeyDown += (s, e) => OnKeyDown(e);
        }

        public List<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                    value.GridControl = this;
            }
        }

        /// <summary>A List&lt;T&gt;, a DataTable or null; the main view shows it.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                var view = mainView as ColumnView;
                if (view != null)
                    view.Enlazar(value);
            }
        }

        /// <summary>Writes the visible columns and rows, as shown, to an Excel 97-2003 workbook.</summary>
        public void ExportToXls(string filePath, XlsExportOptions options)
        {
            // The options argument is ignored and the sheet is always named Datos. In DevExpress,
            // XlsExportOptions settings such as the sheet name shape the file. Numbers are written
            // as numbers and every other cell as its shown text.
            var view = (ColumnView)mainView;
            List<GridColumn> columnas = view.Columns.Where(c => c.Visible).ToList();
            var libro = new HSSFWorkbook();
            ISheet hoja = libro.CreateSheet("Datos");
            IRow encabezado = hoja.CreateRow(0);
            for (int j = 0; j < columnas.Count; j++)
                encabezado.CreateCell(j).SetCellValue(columnas[j].Caption);
            for (int i = 0; i < view.RowCount; i++)
            {
                IRow fila = hoja.CreateRow(i + 1);
                for (int j = 0; j < columnas.Count; j++)
                {
                    object valor = view.GetRowCellValue(i, columnas[j]);
                    if (valor is int || valor is long || valor is short || valor is float || valor is double || valor is decimal)
                        fila.CreateCell(j).SetCellValue(Convert.ToDouble(valor));
                    else
                        fila.CreateCell(j).SetCellValue(view.GetRowCellDisplayText(i, columnas[j]));
                }
            }
            using (FileStream archivo = File.Create(filePath))
                libro.Write(archivo);
        }

        /// <summary>
        /// Both do nothing in this stub, while DevExpress holds back the control's updates between
        /// them as the designer code sets it up.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
        }

        /// <summary>
        /// AllowEdit is only stored here, and whether a cell can be edited depends only on
        /// OptionsBehavior.Editable. In DevExpress a column whose AllowEdit is false cannot be
        /// edited even in an editable view.
        /// </summary>
        public bool AllowEdit { get; set; }
    }

    public class GridColumn
    {
        private string caption;
        private bool visible = true;
        internal ColumnView View;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            AppearanceCell = new AppearanceObject();
            AppearanceCell.Cambio += (s, e) => Actualizar();
            GroupIndex = -1;
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        /// <summary>
        /// MaxWidth, MinWidth, ImageIndex and ColumnEdit are only stored and never reach the shown
        /// column. In DevExpress, ColumnEdit, for example, sets the in-place editor of the column's
        /// cells.
        /// </summary>
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public int ImageIndex { get; set; }
        /// <summary>
        /// GroupIndex is only stored, so rows are never grouped here. In DevExpress a GroupIndex of
        /// 0 or more groups the view by that column.
        /// </summary>
        public int GroupIndex { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Actualizar(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Actualizar(); }
        }

        public void UnGroup()
        {
            GroupIndex = -1;
        }

        public override string ToString()
        {
            return Caption;
        }

        private void Actualizar()
        {
            if (View != null)
                View.ActualizarColumna(this);
        }
    }

    /// <summary>The columns of a view, found by position or by field name (null when absent).</summary>
    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columnas = new List<GridColumn>();

        internal GridColumnCollection(ColumnView view)
        {
            View = view;
        }

        public ColumnView View { get; private set; }

        public int Count
        {
            get { return columnas.Count; }
        }

        public GridColumn this[int index]
        {
            get { return columnas[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get { return columnas.FirstOrDefault(c => c.FieldName == fieldName); }
        }

        public void Clear()
        {
            columnas.Clear();
            View.Mostrar();
        }

        internal void Agregar(GridColumn columna)
        {
            columna.View = View;
            columnas.Add(columna);
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return columnas.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    /// <summary>
    /// These arguments carry nothing in this stub, unlike DevExpress, whose
    /// CellValueChangedEventArgs gives the row handle, the column and the new value.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
    }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }
        public object Tag { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                if (value == null)
                    return;
                if (value.MainView != this)
                    value.MainView = this;
                Conectar(value);
            }
        }

        protected virtual void Conectar(GridControl control)
        {
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Rows and columns of a data source. A row handle is the position of a row among those shown
    /// (after the find panel's filter).
    /// </summary>
    public class ColumnView : BaseView
    {
        private IList lista;
        private PropertyDescriptorCollection propiedades;
        private readonly List<int> filas = new List<int>();
        private int filaFoco;
        private GridColumn columnaFoco;
        private bool mostrando;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }
        public event EventHandler<CellValueChangedEventArgs> CellValueChanged;

        public int RowCount
        {
            get { return filas.Count; }
        }

        /// <summary>int.MinValue when there is no row; setting a handle out of range does nothing.</summary>
        public int FocusedRowHandle
        {
            get { return filas.Count == 0 ? int.MinValue : Math.Max(0, Math.Min(filaFoco, filas.Count - 1)); }
            set
            {
                if (value < 0 || value >= filas.Count)
                    return;
                filaFoco = value;
                MoverCelda();
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (columnaFoco != null && Columns.Contains(columnaFoco))
                    return columnaFoco;
                return Columns.FirstOrDefault(c => c.Visible) ?? Columns.FirstOrDefault();
            }
            set
            {
                columnaFoco = value;
                MoverCelda();
            }
        }

        /// <summary>The find panel's text when it is shown; rows that show no such text are left out.</summary>
        protected virtual string TextoBuscado
        {
            get { return null; }
        }

        internal void Enlazar(object origen)
        {
            lista = origen == null ? null : ListBindingHelper.GetList(origen) as IList;
            propiedades = lista == null ? null : ListBindingHelper.GetListItemProperties(origen);
            if (lista != null && Columns.Count == 0)
            {
                foreach (PropertyDescriptor p in propiedades)
                    Columns.Agregar(new GridColumn { FieldName = p.Name, Name = "col" + p.Name, Caption = p.Name });
            }
            RefreshData();
        }

        /// <summary>Reads the data source again, which raises no change notifications itself.</summary>
        public void RefreshData()
        {
            filas.Clear();
            string buscado = TextoBuscado;
            if (lista != null)
            {
                for (int i = 0; i < lista.Count; i++)
                {
                    object item = lista[i];
                    if (string.IsNullOrEmpty(buscado)
                        || Columns.Any(c => c.Visible && Texto(Valor(item, c)).IndexOf(buscado, StringComparison.CurrentCultureIgnoreCase) >= 0))
                        filas.Add(i);
                }
            }
            Mostrar();
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < filas.Count ? lista[filas[rowHandle]] : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object item = GetRow(rowHandle);
            return item == null || column == null ? null : Valor(item, column);
        }

        /// <summary>The cell's text as shown; "" for no row or no column.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return Texto(GetRowCellValue(rowHandle, column));
        }

        private object Valor(object item, GridColumn column)
        {
            PropertyDescriptor p = propiedades == null ? null : propiedades.Find(column.FieldName, false);
            return p == null ? null : p.GetValue(item);
        }

        private static string Texto(object valor)
        {
            if (valor == null || valor is DBNull)
                return "";
            if (valor is DateTime)
                return ((DateTime)valor).ToShortDateString();
            return Convert.ToString(valor, CultureInfo.CurrentCulture);
        }

        protected override void Conectar(GridControl control)
        {
            DataGridView t = control.Tabla;
            t.CurrentCellChanged += (s, e) =>
            {
                if (mostrando || t.CurrentCell == null)
                    return;
                filaFoco = (int)t.CurrentCell.OwningRow.Tag;
                columnaFoco = (GridColumn)t.CurrentCell.OwningColumn.Tag;
            };
            t.CellEndEdit += (s, e) => Editar(t, e.RowIndex, e.ColumnIndex);
            Mostrar();
        }

        /// <summary>Writes an edited cell back to the row's object.</summary>
        private void Editar(DataGridView t, int fila, int columna)
        {
            var col = (GridColumn)t.Columns[columna].Tag;
            int handle = (int)t.Rows[fila].Tag;
            PropertyDescriptor p = propiedades == null ? null : propiedades.Find(col.FieldName, false);
            try
            {
                string texto = Convert.ToString(t[columna, fila].Value);
                Type tipo = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(GetRow(handle), texto == "" && tipo != typeof(string) ? null : Convert.ChangeType(texto, tipo, CultureInfo.CurrentCulture));
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
            }
            catch (Exception)
            {
            }
            t[columna, fila].Value = GetRowCellDisplayText(handle, col);
        }

        /// <summary>Shows the columns and the rows in the grid control.</summary>
        internal void Mostrar()
        {
            DataGridView t = GridControl == null ? null : GridControl.Tabla;
            if (t == null)
                return;
            mostrando = true;
            try
            {
                t.Rows.Clear();
                t.Columns.Clear();
                foreach (GridColumn c in Columns)
                {
                    var columna = new DataGridViewTextBoxColumn { Name = c.Name, Tag = c };
                    t.Columns.Add(columna);
                    ActualizarColumna(c);
                }
                if (t.Columns.Count > 0)
                {
                    for (int k = 0; k < filas.Count; k++)
                    {
                        object item = lista[filas[k]];
                        int r = t.Rows.Add(Columns.Select(c => (object)Texto(Valor(item, c))).ToArray());
                        t.Rows[r].Tag = k;
                    }
                }
            }
            finally
            {
                mostrando = false;
            }
            MoverCelda();
        }

        internal void ActualizarColumna(GridColumn c)
        {
            DataGridView t = GridControl == null ? null : GridControl.Tabla;
            DataGridViewColumn columna = t == null ? null : t.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == c);
            if (columna == null)
                return;
            columna.HeaderText = c.Caption;
            columna.Visible = c.Visible;
            columna.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
        }

        private void MoverCelda()
        {
            DataGridView t = GridControl == null ? null : GridControl.Tabla;
            GridColumn col = FocusedColumn;
            if (t == null || col == null || !col.Visible || filas.Count == 0)
                return;
            DataGridViewRow fila = t.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (int)r.Tag == FocusedRowHandle);
            DataGridViewColumn columna = t.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == col);
            if (fila == null || columna == null)
                return;
            mostrando = true;
            try
            {
                t.CurrentCell = fila.Cells[columna.Index];
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                mostrando = false;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }

    public class RowStyleEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Every option here is only stored and changes nothing that is shown. In DevExpress,
    /// ShowGroupPanel, for example, shows the group panel and ShowAutoFilterRow shows a filter row
    /// above the data.
    /// </summary>
    public class GridOptionsView
    {
        public bool AllowCellMerge { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ColumnAutoWidth { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowGroupPanel { get; set; }
    }

    public class GridOptionsBehavior
    {
        private readonly GridView view;
        private bool editable = true;

        internal GridOptionsBehavior(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// These three are only stored and the grid behaves the same whatever they hold. In
        /// DevExpress, AllowAddRows and AllowDeleteRows control whether the user can add or delete
        /// rows.
        /// </summary>
        public bool KeepFocusedRowOnUpdate { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }

        /// <summary>Whether the cells can be edited; edits go to the rows' objects.</summary>
        public bool Editable
        {
            get { return editable; }
            set
            {
                editable = value;
                view.Aplicar();
            }
        }
    }

    public class GridOptionsFind
    {
        private readonly GridView view;
        private bool alwaysVisible;

        internal GridOptionsFind(GridView view)
        {
            this.view = view;
        }

        /// <summary>Shows the find panel, whose text filters the rows.</summary>
        public bool AlwaysVisible
        {
            get { return alwaysVisible; }
            set
            {
                alwaysVisible = value;
                view.Aplicar();
                view.RefreshData();
            }
        }
    }

    /// <summary>The column filters of a view; none are kept here.</summary>
    public class ViewFilter
    {
        public void Clear()
        {
        }
    }

    public class GridView : ColumnView
    {
        private Form customizacion;

        public GridView()
        {
            OptionsView = new GridOptionsView();
            OptionsBehavior = new GridOptionsBehavior(this);
            OptionsFind = new GridOptionsFind(this);
            ActiveFilter = new ViewFilter();
            RowHeight = -1;
        }

        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsFind OptionsFind { get; private set; }
        public ViewFilter ActiveFilter { get; private set; }
        /// <summary>
        /// ScrollStyle, HorzScrollVisibility, Images, RowHeight and PreviewFieldName are only
        /// stored and have no effect on the grid here, unlike DevExpress, which uses them in
        /// drawing the view.
        /// </summary>
        public ScrollStyleFlags ScrollStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public object Images { get; set; }
        public int RowHeight { get; set; }
        public string PreviewFieldName { get; set; }
        /// <summary>
        /// Neither RowStyle nor CustomUnboundColumnData is ever raised in this stub, so handlers of
        /// them never run. DevExpress raises RowStyle for each row it paints and
        /// CustomUnboundColumnData for each cell of an unbound column.
        /// </summary>
        public event EventHandler<RowStyleEventArgs> RowStyle;
        public event EventHandler<CustomColumnDataEventArgs> CustomUnboundColumnData;

        /// <summary>The column chooser while it is open, otherwise null.</summary>
        public Form CustomizationForm
        {
            get { return customizacion; }
        }

        protected override string TextoBuscado
        {
            get { return OptionsFind.AlwaysVisible && GridControl != null ? GridControl.TextoBuscar.Text : null; }
        }

        protected override void Conectar(GridControl control)
        {
            control.TextoBuscar.TextChanged += (s, e) => RefreshData();
            base.Conectar(control);
            Aplicar();
        }

        internal void Aplicar()
        {
            if (GridControl == null)
                return;
            GridControl.Tabla.ReadOnly = !OptionsBehavior.Editable;
            GridControl.PanelBuscar.Visible = OptionsFind.AlwaysVisible;
        }

        /// <summary>Opens the column chooser: every column, checked when it is shown.</summary>
        public void ShowCustomization()
        {
            if (customizacion != null)
                return;
            var lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridColumn c in Columns)
                lista.Items.Add(c, c.Visible);
            lista.ItemCheck += (s, e) => ((GridColumn)lista.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
            customizacion = new Form
            {
                Text = "Columnas",
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(200, 300)
            };
            customizacion.Controls.Add(lista);
            customizacion.FormClosed += (s, e) => customizacion = null;
            customizacion.Show(GridControl == null ? null : GridControl.FindForm());
        }

        public void HideCustomization()
        {
            if (customizacion != null)
                customizacion.Close();
        }

        public void ClearColumnsFilter()
        {
        }

        public DataRow GetDataRow(int rowHandle)
        {
            var fila = GetRow(rowHandle) as DataRowView;
            return fila == null ? null : fila.Row;
        }

        public int[] GetSelectedRows()
        {
            // At most the focused row is returned, because the grid here allows no
            // multi-selection. DevExpress returns every selected row when multi-selection is on.
            return RowCount == 0 ? new int[0] : new[] { FocusedRowHandle };
        }

        /// <summary>Removes the row's object from the bound list.</summary>
        public void DeleteRow(int rowHandle)
        {
            object item = GetRow(rowHandle);
            if (item == null)
                return;
            ((IList)ListBindingHelper.GetList(GridControl.DataSource)).Remove(item);
            RefreshData();
        }

        public void Focus()
        {
            if (GridControl != null)
                GridControl.Focus();
        }

        /// <summary>Stores the columns' field names, visibility and captions under HKCU\path.</summary>
        public void SaveLayoutToRegistry(string path)
        {
            // Column order, widths, sorting and filters are not stored, unlike the DevExpress
            // layout, which keeps them too.
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(path))
                clave.SetValue("Layout", string.Join(";", Columns.Select(c => c.FieldName + "|" + c.Visible + "|" + c.Caption)));
        }

        /// <summary>
        /// Gives the columns of the field names stored by SaveLayoutToRegistry under HKCU\path their
        /// stored visibility and caption; nothing changes when nothing is stored there.
        /// </summary>
        public void RestoreLayoutFromRegistry(string path)
        {
            using (RegistryKey clave = Registry.CurrentUser.OpenSubKey(path))
            {
                string layout = clave == null ? null : clave.GetValue("Layout") as string;
                if (string.IsNullOrEmpty(layout))
                    return;
                foreach (string[] partes in layout.Split(';').Select(c => c.Split('|')))
                {
                    GridColumn columna = Columns[partes[0]];
                    if (columna == null || partes.Length < 3)
                        continue;
                    columna.Visible = bool.Parse(partes[1]);
                    columna.Caption = partes[2];
                }
            }
        }
    }
}
