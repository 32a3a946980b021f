/*
 * Shows every Estado record in a grid and lets the user add, edit, delete or pick one. On Load the
 * form fetches all records through _EstadoDA, fills the grid and sizes its controls. Add, edit and
 * delete each open frmEstado as a modal dialog with this form as its parent and a CRUD mode, then
 * reload and refill the grid. Picking a row hands its Estado to the form set by setParent and
 * closes this one. The buttons, toolbar, double-click and keyboard all route to the same
 * frmInsert, frmUpdate, frmDelete, frmSelect and frmClose methods, which share _selectedObject.
 */
using Alpha.Util.Crud;
using Mis.Operaciones.Datos.DA;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mis.Operaciones.Apps
{
    public partial class frmListEstado : System.Windows.Forms.Form, IParameters
    {
        /// <summary>
        /// Data access object used for every reload; each insert, update or delete reads the whole
        /// list again rather than editing the grid in place.
        /// </summary>
        private EstadoDA _EstadoDA = SqlFactory.getEstadoDA();
        private List<Estado> _listEstado;
        
        #region "Interface IParameters"
        private IParameters _parent;
        public void setSelectedObject(object value){
            _selectedObject = value;
        }
        public object getSelectedObject(){
            return _selectedObject;
        }
        private Parameters _param;
        public void setParameters(Parameters value){
            _param = value;
        }
        public Parameters getParameters(){
            return _param;
        }
        /// <summary>
        /// Stores the caller and the mode. Load, double-click and Enter all read _paramMode, so
        /// call this before the form is shown.
        /// </summary>
        public void setParent(IParameters parent,CRUD paramMode)
        {
            _parent = parent;
            _paramMode = paramMode;
        }

        public IParameters getParent()
        {
            return _parent;
        }

        /// <summary>
        /// Starts false, so frmInsert reloads unless something calls cancel(true) on this form
        /// while its dialog is open.
        /// </summary>
        private bool _isCancel=false;
        public bool isCancel()
        {
            return _isCancel;
        }

        public void cancel(bool value)
        {
            _isCancel = value;
        }

        private CRUD _paramMode;
        private object _selectedObject;
     
        #endregion
            
        public frmListEstado()
        {
            InitializeComponent();
        }
        /// <summary>
        /// On a right-click on a data row (RowIndex -1 is the header), clears the current
        /// selection, selects only the clicked row and stores that row's Estado in _selectedObject.
        /// The parameter dgv hides the field of the same name.
        /// </summary>
        private void CellMouseClick(DataGridViewCellMouseEventArgs e, DataGridView dgv)
        {
            int X = 0;
            int Y = 0;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.RowIndex > -1)
                {
                    foreach (DataGridViewRow r in ((DataGridView)dgv).SelectedRows)
                    r.Selected = false;
                    dgv.Rows[e.RowIndex].Selected = true;

                    for (int i = 0; i < e.ColumnIndex; i++)
                    {
                        if (((DataGridView)dgv).Columns[i].Displayed == true)
                            X = X + ((DataGridView)dgv).Columns[i].Width;
                    }
                    for (int i = 0; i < e.RowIndex; i++)
                    {
                        if (((DataGridView)dgv).Rows[i].Displayed == true)
                            Y = Y + ((DataGridView)dgv).Rows[i].Height;
                    }
                    _selectedObject = dgv.Rows[e.RowIndex].Tag;

                   
                }
            }
        }

        /// <summary>
        /// Reads the row of the current cell, not SelectedRows, and returns its Tag cast to Estado.
        /// Returns null when the grid has no rows, and the callers take null to mean nothing is
        /// selected.
        /// </summary>
        private Estado getTagFromSelectedRow(){
            if (((DataGridView)dgv).RowCount>0) {
                DataGridViewCell selectedCell = ((DataGridView)dgv).CurrentCell;
                return ((Estado)((DataGridView)dgv).Rows[selectedCell.RowIndex].Tag);
            }
            return null;
        }
        #region "Tools para la grilla"
        /// <summary>
        /// Rebuilds the grid from scratch: it clears rows and columns, then adds four text columns
        /// whose order must match the i++ cell order in the loop below. A null list leaves only the
        /// headers.
        /// </summary>
        private void llenarGrilla(List<Estado> _listEstado)
        {
            
            ((DataGridView)dgv).Rows.Clear();
            ((DataGridView)dgv).Columns.Clear();
            ((DataGridView)dgv).AllowUserToAddRows = false;
            ((DataGridView)dgv).AutoGenerateColumns = false;
            ((DataGridView)dgv).AllowUserToDeleteRows = false;

            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            colID.DataPropertyName = "ID";
            colID.HeaderText = "ID";
            ((DataGridView)dgv).Columns.Add(colID);
            colID.Width = 100;

            DataGridViewTextBoxColumn colNombre = new DataGridViewTextBoxColumn();
            colNombre.DataPropertyName = "Nombre";
            colNombre.HeaderText = "Nombre";
            ((DataGridView)dgv).Columns.Add(colNombre);
            colNombre.Width = 100;
            
            DataGridViewTextBoxColumn colDescripcion = new DataGridViewTextBoxColumn();
            colDescripcion.DataPropertyName = "Descripcion";
            colDescripcion.HeaderText = "Descripcion";
            ((DataGridView)dgv).Columns.Add(colDescripcion);
            colDescripcion.Width = 100;
            
            DataGridViewTextBoxColumn colActualizable = new DataGridViewTextBoxColumn();
            colActualizable.DataPropertyName = "Actualizable";
            colActualizable.HeaderText = "Actualizable";
            ((DataGridView)dgv).Columns.Add(colActualizable);
            colActualizable.Width = 100;
            
            // The grid was just cleared, so each Rows.Add() appends at index fila. The first
            // Estado goes to row 0, the second to row 1, and so on.
            int fila = 0;

            if (_listEstado != null)
            {
                // Each row's Tag keeps the Estado object itself, which is what
                // getTagFromSelectedRow and CellMouseClick later return.
                foreach (Estado s in _listEstado)
                {
                    ((DataGridView)dgv).Rows.Add();
                    ((DataGridView)dgv).Rows[fila].Tag = s;
                    
                    //--Field's Row--//
                    int i = 0;
                    ((DataGridView)dgv)[i++, fila].Value = s.ID;
                    ((DataGridView)dgv)[i++, fila].Value = s.Nombre;
                    ((DataGridView)dgv)[i++, fila].Value = s.Descripcion;
                    ((DataGridView)dgv)[i++, fila].Value = s.Actualizable;
                    
                    fila++;
                }
            }
       

        }
        #endregion 
        #region "Events"
        private void frmListEstado_Resize(object sender, System.EventArgs e)
        {
            doResize();
        }
        /// <summary>
        /// Sizes the grid from the form's outer size. With Height 400 and Width 501, the grid is
        /// 280 high and 466 wide, and lblShort sits at Top 355. Integer division centres the hint:
        /// 501/2 - 466/2 = 250 - 233 = 17.
        /// </summary>
        private void doResize()
        {
            ((Control)dgv).Top = 70;
            ((Control)dgv).Left = 15;            
            ((Control)dgv).Height = (this.Height-120);
            ((Control)dgv).Width = (this.Width-35);
            lblDescripcion.Top = 55;
            lblDescripcion.Left = 15;

            lblShort.Top = this.Height - 45;
            lblShort.Left = (int)(this.Width / 2) - (int)(lblShort.Width / 2);
        }
        /// <summary>
        /// The list must be loaded and shown before the toolbar is trimmed. In Parametro mode the
        /// select button is removed, looked up by the Name "strBtnSelect" set in
        /// InitializeComponent.
        /// </summary>
        private void frmListEstado_Load(object sender, EventArgs e)
        {
            _listEstado = _EstadoDA.selectAll();
            llenarGrilla(_listEstado);
            doResize();
            if (_paramMode==CRUD.Parametro)
            {
                toolStripMenu.Items.Remove(toolStripMenu.Items["strBtnSelect"]);
            }
        }
        private void dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellMouseClick(e,(DataGridView)sender);
        }
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            frmInsert();
        }
        /// <summary>
        /// Reloads only when isCancel() is false after the dialog closes. The dialog can reach it,
        /// because it receives this form as its parent. Always returns 0.
        /// </summary>
        public int frmInsert() {
            frmEstado _frmEstado = new frmEstado();
            _frmEstado.setParent(this, CRUD.Inserta);
            _frmEstado.ShowDialog();
            if (!isCancel()) { 
                _listEstado = _EstadoDA.selectAll();
                llenarGrilla(_listEstado);
            }
            return 0;
        }
        private void btnModificar_Click(object sender, EventArgs e)
        {
            frmUpdate();
        }
        /// <summary>
        /// Stores the chosen row in _selectedObject before opening the dialog. The dialog gets this
        /// form as its parent, so getSelectedObject is how it can reach the record. Unlike
        /// frmInsert, it reloads whatever the dialog's outcome, and it does nothing when no row is
        /// found.
        /// </summary>
        public int frmUpdate()
        {
            _selectedObject = getTagFromSelectedRow();
            if (_selectedObject != null ) { 
               frmEstado _frmEstado = new frmEstado();
               _frmEstado.setParent(this, CRUD.Modifica);
               _frmEstado.ShowDialog();
               _listEstado = _EstadoDA.selectAll();
               llenarGrilla(_listEstado);
            }
            return 0;
        }
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            frmDelete();
        }
        /// <summary>
        /// Same flow as frmUpdate but opens the dialog in Elimina mode. It also reloads the grid
        /// whatever the dialog's outcome.
        /// </summary>
        public void frmDelete()
        {
            _selectedObject = getTagFromSelectedRow();
            if (_selectedObject != null)
            {
                frmEstado _frmEstado = new frmEstado();
                _frmEstado.setParent(this, CRUD.Elimina);
                _frmEstado.ShowDialog();
                _listEstado = _EstadoDA.selectAll();
                llenarGrilla(_listEstado);
            }
        }
        /// <summary>
        /// Passes the chosen Estado to the parent and clears the parent's cancel flag, so the
        /// parent can tell a pick from an exit. With no rows the form stays open. With no parent it
        /// only closes.
        /// </summary>
        public void frmSelect()
        {
            
            _selectedObject = getTagFromSelectedRow();
            if (_selectedObject != null){
                if (_parent != null)
                {
                   _parent.setSelectedObject(_selectedObject);
                }
                if (_parent != null)
                {
                   _parent.cancel(false);
                }
                Close();
            }
        }
        /// <summary>
        /// Sets the parent's cancel flag to true so it knows nothing was picked, then closes.
        /// </summary>
        public void frmClose()
        {
            if (_parent != null)
            {
               _parent.cancel(true);
            }
            Close();
        }
    
        private void strBtnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
        }
        private void strBtnDelete_Click(object sender, EventArgs e)
        {
            frmDelete();
        }
        private void strBtnOpen_Click(object sender, EventArgs e)
        {
            frmUpdate();
        }
        private void strBtnSalir_Click(object sender, EventArgs e)
        {
            frmClose();
        }
        private void strBtnSelect_Click(object sender, EventArgs e)
        {
           frmSelect();
        }
        /// <summary>
        /// Ignores double-clicks on the header (RowIndex -1). In Parametro mode a double-click
        /// edits the row. Buscar and every other mode pick it.
        /// </summary>
        private void dgv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {

               switch (_paramMode)
               {
                    case CRUD.Parametro:
                        frmUpdate();
                        break;
                    case CRUD.Buscar:
                        frmSelect();
                        break;
                    default:
                        frmSelect();
                        break;
               }
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even when the
        /// grid has focus. Each handled case sets Handled to stop further processing of the key.
        /// </summary>
        private void frmListEstado_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F6:
                    frmUpdate();
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    frmDelete();
                    e.Handled = true;
                    break;
                case Keys.Insert:
                    frmInsert();
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    frmClose();
                    e.Handled = true;
                    break;
                // Enter follows the same mode rules as a double-click: edit in Parametro mode,
                // pick in all others.
                case Keys.Return:
                    switch (_paramMode)
                    {
                        case CRUD.Parametro:
                            frmUpdate();
                            break;
                        case CRUD.Buscar:
                            frmSelect();
                            break;
                        default:
                            frmSelect();
                            break;
                    }
                    e.Handled = true;
                    break;
            }
    
        }
        #endregion
    }
}
