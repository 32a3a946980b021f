/*
 * Lists CuitAFIP records in a grid and lets the user add, edit, delete or pick one, using toolbar
 * buttons, keys or a double-click. On load the form fetches every record through the data-access
 * object and fills the grid, storing each record in its row's Tag. Insert, update and delete each
 * open a modal frmCuitAFIP with this form as its parent and a CRUD mode, then reload the whole
 * list. Update and delete first copy the current row's record into _selectedObject. When another
 * IParameters form opens this one, frmSelect hands the chosen record to that parent and clears the
 * parent's cancel flag, while frmClose sets that flag.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Alpha.Util;
using Alpha.Util.Crud;
using Alpha.Util.Gui;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;

using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Apps
{
    public partial class frmListCuitAFIP : Form, IParameters
    {
        #region Atributos

        /// <summary>
        /// Last result of SelectAll, replaced after every insert, update or delete so the grid
        /// always shows a fresh read rather than local edits.
        /// </summary>
        private List<CuitAFIP> _listCuitAFIP;

        //Parametros generales para la vista.
        private IParameters _parent;
        private Parameters _param;
        /// <summary>
        /// Checked by frmInsert after its dialog closes. It starts false and nothing in this class
        /// sets it, so only a call to cancel(true) from elsewhere stops the reload.
        /// </summary>
        private bool _isCancel = false;
        /// <summary>
        /// Mode received through setParent. It picks what Enter and double-click do, and whether
        /// the Select button stays. If setParent is never called, it keeps the enum's default
        /// value.
        /// </summary>
        private CRUD _paramMode;
        /// <summary>
        /// Record shared with other forms through getSelectedObject and setSelectedObject. It holds
        /// the current row's record while frmCuitAFIP is open, or the record handed back by
        /// frmSelect.
        /// </summary>
        private object _selectedObject;

        /// <summary>
        /// Created during field initialization, so it already exists before the constructor and the
        /// Load handler run.
        /// </summary>
        private CuitAFIPDA _CuitAFIPDA = SqlFactory.getCuitAFIPDA();
        #endregion


        #region Propiedades

        #region Implementacion de la Interface IParameters
        public void setSelectedObject(object value)
        {
            this._selectedObject = value;
        }

        public object getSelectedObject()
        {
            return this._selectedObject;
        }

        public void setParameters(Parameters value)
        {
            this._param = value;
        }

        public Parameters getParameters()
        {
            return this._param;
        }

        /// <summary>
        /// Stores both the form to report back to and the mode that drives this form's buttons and
        /// keys. A caller that opens this form as a picker must call this before showing it.
        /// </summary>
        public void setParent(IParameters parent, CRUD paramMode)
        {
            this._parent = parent;
            this._paramMode = paramMode;
        }

        public IParameters getParent()
        {
            return this._parent;
        }

        public bool isCancel()
        {
            return this._isCancel;
        }

        /// <summary>
        /// Lets another form set the flag that frmInsert reads after its dialog returns.
        /// </summary>
        public void cancel(bool value)
        {
            this._isCancel = value;
        }
        #endregion

        #endregion


        #region Constructores
        public frmListCuitAFIP()
        {
            InitializeComponent();
        }
        #endregion


        #region Eventos
        #region Clic baja del Mouse
        /// <summary>
        /// Right-click makes the clicked row the only selected row and takes its record. Row index
        /// -1 is the header row, so header clicks are ignored.
        /// </summary>
        private void CellMouseClick(DataGridViewCellMouseEventArgs e, DataGridView dgv)
        {
            if ((e.Button == MouseButtons.Right) && (e.RowIndex > -1))
            {
                foreach (DataGridViewRow DataGridViewRow in dgv.SelectedRows)
                    DataGridViewRow.Selected = false;

                //Se selecciona la fila en donde se ha clickeado el control.
                dgv.Rows[e.RowIndex].Selected = true;

                this._selectedObject = dgv.Rows[e.RowIndex].Tag;
            }
        }
        #endregion

        #region Tag de la fila seleccionada
        /// <summary>
        /// Reads the row of CurrentCell, not SelectedRows. It returns null on an empty grid, which
        /// makes update, delete and select do nothing.
        /// </summary>
        private CuitAFIP getTagFromSelectedRow()
        {
            if (this.dgv.RowCount > 0)
            {
                CuitAFIP objeto;
                DataGridViewCell currentCell = this.dgv.CurrentCell;
                objeto = (CuitAFIP)this.dgv.Rows[currentCell.RowIndex].Tag;
                return objeto;
            }
            return null;
        }
        #endregion

        #region Llenar la grilla 
        /// <summary>
        /// Rebuilds the columns on each call, so repeated reloads never stack duplicate columns.
        /// Cell values are written by column index, so the four assignments below must stay in the
        /// same order as col0 to col3.
        /// </summary>
        private void llenarGrilla(List<CuitAFIP> _listCuitAFIP)
        {
            this.dgv.Rows.Clear();
            //Se eliminan todas las columnas del DataGridView
            this.dgv.Columns.Clear();
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AutoGenerateColumns = false;
            this.dgv.AllowUserToDeleteRows = false;
            
            DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
            col0.DataPropertyName = "ID";
            col0.HeaderText = "ID";
            this.dgv.Columns.Add(col0);
            col0.Width = 100;

            DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
            col1.DataPropertyName = "CUIT";
            col1.HeaderText = "CUIT";
            this.dgv.Columns.Add(col1);
            col1.Width = 100;

            DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
            col2.DataPropertyName = "Descripcion";
            col2.HeaderText = "Descripcion";
            this.dgv.Columns.Add(col2);
            col2.Width = 100;

            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
            col3.DataPropertyName = "UsuarioID";
            col3.HeaderText = "UsuarioID";
            this.dgv.Columns.Add(col3);
            col3.Width = 100;

            // Rows.Add appends at the end, and AllowUserToAddRows is off, so there is no
            // placeholder row. That lets cont equal the new row's index: the third record goes to
            // row 2.
            int cont = 0;
            if (_listCuitAFIP != null)
            {
                foreach (CuitAFIP obj in _listCuitAFIP)
                {
                    this.dgv.Rows.Add();
                    this.dgv.Rows[cont].Tag = obj;
                    int colindex = 0;
                    this.dgv[colindex++, cont].Value = obj.ID;
                    this.dgv[colindex++, cont].Value = obj.CUIT;
                    this.dgv[colindex++, cont].Value = obj.Descripcion;
                    this.dgv[colindex++, cont].Value = obj.UsuarioID;
                    
                    cont++;
                }
            }

        }

        #endregion

        #region Resize
        private void frmListCuitAFIP_Resize(object sender, EventArgs e)
        {
            this.doResize();
        }

        /// <summary>
        /// Sizes the grid and bottom label from the form's outer size. For a 500 by 400 form, the
        /// grid is 465 by 280 at (15, 70), and lblShort sits at top 355, centred horizontally.
        /// </summary>
        private void doResize()
        {
            this.dgv.Top = 70;
            this.dgv.Left = 15;
            this.dgv.Height = this.Height - 120;
            this.dgv.Width = this.Width - 35;

            this.lblDescripcion.Top = 55;
            this.lblDescripcion.Left = 15;
            this.lblShort.Top = this.Height - 45;
            this.lblShort.Left = this.Width / 2 - this.lblShort.Width / 2;

        }
        #endregion

        #region Load
        private void frmListCuitAFIP_Load(object sender, EventArgs e)
        {
            _listCuitAFIP = _CuitAFIPDA.SelectAll(); 
            this.llenarGrilla(_listCuitAFIP);
            this.doResize();

            // Removing the item by its name means a LIST-mode window offers no Select button.
            // Enter and double-click also edit instead of selecting in this mode.
            if (this._paramMode == CRUD.LIST)
            {
                this.toolStripMenu.Items.Remove(this.toolStripMenu.Items["strBtnSelect"]);
            }
        }
        #endregion

        #region DataGridView Events
        private void dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.CellMouseClick(e, (DataGridView)sender);
        }
        #endregion

        #region Botones
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            this.frmInsert();
        }

        /// <summary>
        /// Always returns 0. The grid reloads only when the cancel flag is still false after the
        /// dialog closes.
        /// </summary>
        public int frmInsert()
        {
            frmCuitAFIP frm = new frmCuitAFIP();
            frm.setParent((IParameters)this, CRUD.INSERT);
            frm.ShowDialog();
            if (isCancel() == false)
            {
                _listCuitAFIP = _CuitAFIPDA.SelectAll();
                llenarGrilla(_listCuitAFIP);
            }
            return 0;
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            this.frmUpdate();
        }

        /// <summary>
        /// Unlike insert, this reloads whether or not the dialog was cancelled, as long as a row
        /// existed.
        /// </summary>
        public int frmUpdate()
        {
            this._selectedObject = this.getTagFromSelectedRow();
            if (this._selectedObject != null)
            {
                frmCuitAFIP frm = new frmCuitAFIP();
                frm.setParent((IParameters)this, CRUD.UPDATE);
                frm.ShowDialog();
                _listCuitAFIP = _CuitAFIPDA.SelectAll();
                llenarGrilla(_listCuitAFIP);
            }
            return 0;
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            this.frmDelete();
        }

        public void frmDelete()
        {
            this._selectedObject = this.getTagFromSelectedRow();
            if (this._selectedObject != null)
            {
                frmCuitAFIP frm = new frmCuitAFIP();
                frm.setParent((IParameters)this, CRUD.DELETE);
                frm.ShowDialog();
                _listCuitAFIP = _CuitAFIPDA.SelectAll();
                llenarGrilla(_listCuitAFIP);
            }

        }

        /// <summary>
        /// Does nothing on an empty grid. Otherwise it passes the record to the parent, marks the
        /// parent as not cancelled, and closes. Without a parent it just closes.
        /// </summary>
        public void frmSelect()
        {
            _selectedObject = this.getTagFromSelectedRow();
            if (this._selectedObject != null)
            {
                if (this._parent != null)
                {
                    this._parent.setSelectedObject(this._selectedObject);
                }
                if (this._parent != null)
                {
                    this._parent.cancel(false);
                }
                this.Close();
            }

        }

        /// <summary>
        /// Marks the parent as cancelled before closing, so a parent waiting for a choice can tell
        /// that none was made.
        /// </summary>
        public void frmClose()
        {
            if (this._parent != null)
            {
                this._parent.cancel(true);
            }
            this.Close();
        }

        #endregion

        #region ToolStripMenu:
        private void strBtnInsert_Click(object sender, EventArgs e)
        {
            this.frmInsert();
        }

        private void strBtnDelete_Click(object sender, EventArgs e)
        {
            this.frmDelete();
        }

        private void strBtnOpen_Click(object sender, EventArgs e)
        {
            this.frmUpdate();
        }

        private void strBtnSalir_Click(object sender, EventArgs e)
        {
            this.frmClose();
        }

        private void strBtnSelect_Click(object sender, EventArgs e)
        {
            this.frmSelect();
        }
        #endregion

        /// <summary>
        /// Ignores the header row (index -1). In LIST mode it edits the row; in SELECT mode and
        /// every other mode it selects it.
        /// </summary>
        private void dgv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.RowIndex >= 0)
            {
                switch (_paramMode)
                {
                    case CRUD.LIST:
                        this.frmUpdate();
                        break;
                    case CRUD.SELECT:
                        this.frmSelect();
                        break;
                    default:
                        this.frmSelect();
                        break;
                }
            }

        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while the grid has focus. F6, Delete
        /// and Insert are mutually exclusive, while Escape and Return are tested separately.
        /// </summary>
        private void frmListCuitAFIP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                this.frmUpdate();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                this.frmDelete();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Insert)
            {
                this.frmInsert();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.frmClose();
                e.Handled = true;
            }

            // Enter follows the same mode rule as a double-click: LIST edits, and every other mode
            // selects.
            if (e.KeyCode == Keys.Return)
            {
                switch (_paramMode)
                {
                    case CRUD.LIST:
                        this.frmUpdate();
                        break;
                    case CRUD.SELECT:
                        this.frmSelect();
                        break;
                    default:
                        this.frmSelect();
                        break;
                }
                e.Handled = true;
            }
        }

        private void frmListCuitAFIP_Load_1(object sender, EventArgs e)
        {

        } 
        #endregion
    }
}
