/*
 * Lists every ImpoExpo record and lets the user pick one or open add, modify and delete dialogs
 * for it. On load the data-access object's SelectAll result is drawn into the grid, and each row's
 * Tag holds its model object. The grid is rebuilt from a fresh SelectAll after each dialog closes.
 * The form implements IParameters in both directions: a caller hands it a parent and a mode
 * through setParent, and this form passes itself as parent to each frmImpoExpo dialog. Results go
 * back only through setSelectedObject and cancel on the parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alpha.Util.Crud;
using Mis.Operaciones.Apps;
using Mis.Operaciones.Modelo;
using Mis.Operaciones.Datos.DA;
using Mis.Operaciones.Datos;

namespace Mis.Operaciones.Apps
{
    public partial class frmListImpoExpo : Form, IParameters {
        /// <summary>
        /// Latest SelectAll result; it is replaced, never edited in place, on each refresh.
        /// </summary>
        List<ImpoExpo> _listImpoExpo;
        ImpoExpoDA _ImpoExpoDA = SqlFactory.getImpoExpoDA();

        public frmListImpoExpo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caller that receives the chosen object and the cancel flag; it may be null when the form
        /// is opened standalone.
        /// </summary>
        IParameters _parent;
        Parameters _param;

        /// <summary>
        /// Changed only through cancel(), so frmInsert's refresh depends on what the dialog it
        /// opened reports back through this form's IParameters interface.
        /// </summary>
        bool _isCancel = false;
        /// <summary>
        /// Mode given by the caller in setParent. It must be set before the form loads, because
        /// Load and the Enter and double-click handlers branch on it.
        /// </summary>
        CRUD _paramMode;

        /// <summary>
        /// Shared with child dialogs: frmUpdate and frmDelete store the chosen row's object here
        /// before opening the dialog, so the dialog can read it through getSelectedObject.
        /// </summary>
        object _selectedObject;

        #region iPara Members

        public void setSelectedObject(object value)
        {
            _selectedObject = value;
        }

        public object getSelectedObject()
        {
            return _selectedObject;
        }

        public void setParameters(Parameters value)
        {
            _param = value;
        }

        public Parameters getParameters()
        {
            return _param;
        }

        public void setParent(IParameters parent, CRUD paramMode)
        {
            _parent = parent;
            _paramMode = paramMode;
        }

        public IParameters getParent()
        {
            return _parent;
        }

        public bool isCancel()
        {
            return _isCancel;
        }

        public void cancel(bool value)
        {
            _isCancel = value;
        }

        #endregion

        #region Rutinas para Grilla y Controles

        /// <summary>
        /// On a right-click over a data row (RowIndex above -1, which excludes the header), clears
        /// every selected row, selects only the clicked row and records its Tag as the selected
        /// object.
        /// </summary>
        private void CellMouseClick(DataGridViewCellMouseEventArgs e,DataGridView dgv)
        {
            int W=0, H=0;
            if (e.Button == MouseButtons.Right && e.RowIndex > -1)
            {
                foreach (DataGridViewRow oRow in dgv.SelectedRows)
                {
                    oRow.Selected = false;
                }
                dgv.Rows[e.RowIndex].Selected = true;

                for (int colId = 0; colId < e.ColumnIndex; colId++)
                {
                    if (dgv.Columns[colId].Displayed)
                    {
                        W += dgv.Columns[colId].Width;
                    }
                }

                for (int rowId = 0; rowId < e.RowIndex; rowId++)
                {
                    if (dgv.Rows[rowId].Displayed)
                    {
                        H += dgv.Rows[rowId].Height;
                    }
                }
                _selectedObject = dgv.Rows[e.RowIndex].Tag;
            }
        }
        /// <summary>
        /// Uses the row of the current cell rather than SelectedRows, and returns null for an empty
        /// grid so callers can skip their action.
        /// </summary>
        private Mis.Operaciones.Modelo.ImpoExpo getTagFromSelectedRow()
        {
            if (dgv.RowCount > 0)
            { 
                Mis.Operaciones.Modelo.ImpoExpo obj;             
                DataGridViewCell oCell = dgv.CurrentCell;
                obj = (Mis.Operaciones.Modelo.ImpoExpo)dgv.Rows[oCell.RowIndex].Tag;
                return obj;
            }

            return null;
        }

      

        /// <summary>
        /// Drops every row and column and rebuilds them, so repeated calls never stack columns.
        /// Values are written cell by cell rather than through data binding, so the order in which
        /// columns are added must match the colId order below.
        /// </summary>
        private void llenarGrilla(List<ImpoExpo> _listImpoExpo)
        {   
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            dgv.AllowUserToAddRows = false;
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;
			
			DataGridViewTextBoxColumn cCUIT_IMPOEXPO = new DataGridViewTextBoxColumn();
			cCUIT_IMPOEXPO.DataPropertyName = "CUIT_IMPOEXPO";
            cCUIT_IMPOEXPO.HeaderText = "CUIT_IMPOEXPO"; 
            dgv.Columns.Add(cCUIT_IMPOEXPO);
            cCUIT_IMPOEXPO.Width = 100;
			
			DataGridViewTextBoxColumn cNOMBRE = new DataGridViewTextBoxColumn();
			cNOMBRE.DataPropertyName = "NOMBRE";
            cNOMBRE.HeaderText = "NOMBRE"; 
            dgv.Columns.Add(cNOMBRE);
            cNOMBRE.Width = 100;
			
			DataGridViewTextBoxColumn cUsuarioID = new DataGridViewTextBoxColumn();
			cUsuarioID.DataPropertyName = "UsuarioID";
            cUsuarioID.HeaderText = "UsuarioID"; 
            dgv.Columns.Add(cUsuarioID);
            cUsuarioID.Width = 100;
			
			DataGridViewTextBoxColumn cID = new DataGridViewTextBoxColumn();
			cID.DataPropertyName = "ID";
            cID.HeaderText = "ID"; 
            dgv.Columns.Add(cID);
            cID.Width = 100;
			
            // Rows are appended to an emptied grid, so the loop counter equals each new row's
            // index: a two-item list fills rows 0 and 1. A null list leaves only the headers.
            int i=0;
            if (_listImpoExpo != null)
            {
                foreach (Mis.Operaciones.Modelo.ImpoExpo obj in _listImpoExpo)
                {
                    dgv.Rows.Add();
                    // The Tag keeps the model object so that selection, update and delete work on
                    // the object itself rather than on the cell text.
                    dgv.Rows[i].Tag = obj;
                    int colId=0;
                    dgv[colId++, i].Value = obj.CUIT_IMPOEXPO;
                    dgv[colId++, i].Value = obj.NOMBRE;
                    dgv[colId++, i].Value = obj.UsuarioID;
                    dgv[colId++, i].Value = obj.ID;

                    i = i + 1;
                }
            }
    
        }

          private void frmListImpoExpo_Resize(object sender, EventArgs e)
        {
            doResize();
        }

        /// <summary>
        /// Overrides the designer positions with offsets from the form's outer size. For a 600x400
        /// form the grid becomes 565 wide and 280 high, and the shortcut label sits at top 355,
        /// centred horizontally.
        /// </summary>
        private void doResize()
        {
            dgv.Top = 70;
            dgv.Left = 15;         
            dgv.Height = this.Height-120;
            dgv.Width = this.Width-35;  

            lblDescripcion.Top = 55;
            lblDescripcion.Left = 15;

            lblShort.Top = this.Height -45;
            lblShort.Left = this.Width/2 - lblShort.Width / 2;
        }

        #endregion

        private void frmListImpoExpo_Load(object sender, EventArgs e)
        {
            // Loads and draws the data before the first resize, so the grid is already full when
            // it is sized.
            _listImpoExpo = _ImpoExpoDA.SelectAll();
            llenarGrilla(_listImpoExpo);


            doResize();

            //si estoy en una llamada de solo Consulta quito el breaBtnSeleccionar        
            if (_paramMode == CRUD.ConsultaInterna)
            {
                toolStripMenu.Items.Remove(toolStripMenu.Items["strBtnSelect"]);
            }



        }

        private void dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellMouseClick(e, (DataGridView)sender);
           
        }

     
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            frmInsert();
        }

        /// <summary>
        /// Always returns 0. The grid is reloaded only when the cancel flag is false after the
        /// dialog closes.
        /// </summary>
        public int frmInsert()
        {
            frmImpoExpo nuevoForm = new frmImpoExpo();
            nuevoForm.setParent(this,CRUD.Insert);
            nuevoForm.ShowDialog();
            if (!isCancel())
            { 
                _listImpoExpo = _ImpoExpoDA.SelectAll();
                llenarGrilla(_listImpoExpo);
            }

            return 0;

        }
        private void btnModificar_Click(object sender, EventArgs e)
        {
            frmUpdate();
        }

        /// <summary>
        /// Does nothing when no row is current. Otherwise the grid is reloaded after the dialog
        /// closes, whatever the dialog's outcome.
        /// </summary>
        public int frmUpdate()
        {
            _selectedObject = getTagFromSelectedRow();
            if (_selectedObject != null)
            { 
                frmImpoExpo olfrmImpoExpo = new frmImpoExpo();
                olfrmImpoExpo.setParent(this, CRUD.Update);
                olfrmImpoExpo.ShowDialog();

                _listImpoExpo = _ImpoExpoDA.SelectAll();
                llenarGrilla(_listImpoExpo);
            }

            return 0;
        }


        private void btnEliminar_Click(object sender, EventArgs e)
        {
            frmDelete();
        }

        public void frmDelete()
        {
            _selectedObject = getTagFromSelectedRow();
            if (_selectedObject != null)
            {
                frmImpoExpo olfrmImpoExpo = new frmImpoExpo();                
                olfrmImpoExpo.setParent(this,CRUD.Delete);
                olfrmImpoExpo.ShowDialog();

                _listImpoExpo = _ImpoExpoDA.SelectAll();
                llenarGrilla(_listImpoExpo);
            }

        }

        /// <summary>
        /// Passes the current row's object to the parent, marks the parent as not cancelled and
        /// closes. Without a current row the form stays open.
        /// </summary>
        public void frmSelect()
        {
            _selectedObject = getTagFromSelectedRow();

            if (_selectedObject != null)
            {
                if (_parent != null)
                { 
                    _parent.setSelectedObject(_selectedObject);
                }
                if (_parent != null)
                {
                    _parent.cancel(false);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Marks the parent as cancelled before closing, so the caller can tell a close apart from
        /// a selection.
        /// </summary>
        public void frmClose()
        {
            if (_parent != null)
            {
                _parent.cancel(true);
            }
            this.Close();
        }




        #region Eventos del toolStrip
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
        #endregion

        #region Eventos de la forma

        /// <summary>
        /// Header double-clicks (RowIndex -1) are ignored. In ConsultaInterna mode a double-click
        /// opens the editor, and in every other mode it selects the row and returns it.
        /// </summary>
        private void dgv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;

            switch (_paramMode)
            {
                case CRUD.ConsultaInterna:
                    frmUpdate();
                    break;
                case CRUD.Consulta:
                    frmSelect();
                    break;
                default:
                    frmSelect();
                    break;
            }
        }

        /// <summary>
        /// The form receives these keys before the grid because KeyPreview is on. Setting Handled
        /// keeps the grid from acting on the same key as well, for example moving down a row on
        /// Enter.
        /// </summary>
        private void frmListImpoExpo_KeyDown(object sender, KeyEventArgs e)
        {

            switch (e.KeyCode)
            { 
                case Keys.Escape :
                    frmClose();
                    e.Handled = true;
                    break;
                case Keys.Return:
                    // Same mode rule as the double-click: ConsultaInterna edits the row, and any
                    // other mode selects it.
                    switch (_paramMode)
                    {
                        case CRUD.ConsultaInterna:
                            frmUpdate();
                            break;
                        case CRUD.Consulta:
                            frmSelect();
                            break;
                        default:
                            frmSelect();
                            break;
                    }
                    e.Handled = true;
                    break;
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
            }
            
        }

        
        #endregion
    }




}
