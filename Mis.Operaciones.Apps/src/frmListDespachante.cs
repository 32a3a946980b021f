/*
 * Shows every Despachante returned by the data-access object in a read-only grid and serves either
 * as a maintenance screen or as a picker for a calling form. Through IParameters, the caller hands
 * in a parent and a CRUD mode with setParent, which should happen before the form loads because
 * Load and the Enter and double-click handlers branch on that mode. Insert, update and delete each
 * open a modal frmDespachante with this form as its parent, then reload the list. Selecting writes
 * the chosen object and a cleared cancel flag back to the parent before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alpha.Util.Gui;
using Alpha.Util.Crud;
using Mis.Operaciones.Modelo;
using Mis.Operaciones.Datos;

namespace Mis.Operaciones.Apps
{
    public partial class frmListDespachante : Form, IParameters
    {
        /// <summary>
        /// Latest result of selectall; each grid row's Tag points at one of these objects.
        /// </summary>
        private List<Despachante>              _listDespachante;
        private Datos.DA.DespachantesDA    _DespachanteDA = SqlFactory.getDespachantesDA();

        #region Notificacion

        /// <summary>
        /// Other forms use these accessors to pass the current record and the cancel flag in either
        /// direction.
        /// </summary>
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
        /// Stores the mode that decides what Enter and double-click do and whether the select
        /// button is shown.
        /// </summary>
        public void setParent(IParameters parent,CRUD  paramMode) 
        {
            this._parent    = parent;
            this._paramMode = paramMode;
        }

        public IParameters getParent() 
        {
            return this._parent;
        }

        public Boolean isCancel() 
        {
            return this._isCancel;
        }

        public void cancel(Boolean value) 
        {
            this._isCancel = value;
        }
        #endregion
        #region Construct/Destruc
        public frmListDespachante()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Method

        /// <summary>
        /// On a right click over a data row, clears any earlier selection, selects only the clicked
        /// row and records its Despachante in _selectedObject. Header clicks (row index -1) and
        /// other buttons change nothing.
        /// </summary>
        private void CellMouseClick(DataGridViewCellMouseEventArgs e, DataGridView dgv)
        {
            Int32 xPos = 0;
            Int32 yPos = 0;

            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex > -1)
                {
                    foreach (DataGridViewRow row in dgv.SelectedRows)
                    {
                        row.Selected = false;
                    }
                    dgv.Rows[e.RowIndex].Selected = true;

                    for (int i = 0; i < e.ColumnIndex; i++)
                    {
                        if (dgv.Columns[i].Displayed) { xPos += dgv.Columns[i].Width; }
                    }

                    for (int i = 0; i < e.RowIndex; i++)
                    {
                        if (dgv.Rows[i].Displayed) { yPos += dgv.Rows[i].Height; }
                    }
                    _selectedObject = dgv.Rows[e.RowIndex].Tag;
                }
            }
        }

        /// <summary>
        /// Takes the row of the grid's current cell, not the highlighted selection, and returns its
        /// Tag. Returns null when the grid has no rows, which callers use as the "nothing to act
        /// on" case.
        /// </summary>
        private Despachante getTagFromSelectedRow()
        {
            if (dgv.RowCount > 0)
            {
                Despachante o;
                DataGridViewCell cell = dgv.CurrentCell;
                o = (Despachante)dgv.Rows[cell.RowIndex].Tag;
                return o;
            }
            return null;
        }
        
        /// <summary>
        /// Rebuilds the grid from scratch, dropping columns as well as rows, so repeated calls do
        /// not stack duplicate columns. A null list leaves just the three headers.
        /// </summary>
        private void llenarGrilla(List<Despachante> _listDespachante)
        {
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            dgv.AllowUserToAddRows = false;
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;

            DataGridViewTextBoxColumn cCUIT_DESPACHANTE = new DataGridViewTextBoxColumn();
            cCUIT_DESPACHANTE.DataPropertyName = "CUIT_DESPACHANTE";
            cCUIT_DESPACHANTE.HeaderText = "CUIT_DESPACHANTE";
            dgv.Columns.Add(cCUIT_DESPACHANTE);
            cCUIT_DESPACHANTE.Width = 100;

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

            // Cells are filled by position, so the column order above must match these
            // assignments: columnIndex runs 0, 1, 2 for CUIT, name and user ID. For a two-item
            // list, rows 0 and 1 are added and i ends at 2.
            int i = 0;
            Int32 columnIndex;
            if (_listDespachante != null)
            {
                foreach (Despachante d in _listDespachante)
                {
                    dgv.Rows.Add();
                    dgv.Rows[i].Tag = d;
                    columnIndex = 0;


                    dgv[columnIndex++, i].Value = d.CUIT_DESPACHANTE;
                    dgv[columnIndex++, i].Value = d.NOMBRE;
                    dgv[columnIndex++, i].Value = d.UsuarioID;

                    i++;
                }
            }
        }

        private void frmListDespachante_Resize(object sender, EventArgs e)
        {
            doResize();
        }

        /// <summary>
        /// Layout follows the form's outer size. For a 600×400 form, the grid is 565 wide and 280
        /// high at (15, 70), and the shortcut label sits at top 355, centred horizontally.
        /// </summary>
        private void doResize()
        {
            dgv.Top = 70;
            dgv.Left = 15;
            dgv.Height = this.Height - 120;
            dgv.Width = this.Width - 35;
            lblDescripcion.Top = 55;
            lblDescripcion.Left = 15;
            lblShort.Top = this.Height - 45;
            lblShort.Left = (this.Width / 2) - (lblShort.Width / 2);
        }
        #endregion

        #region Events

        /// <summary>
        /// Loads data and lays out the controls on first show. In CONSULT mode, the select button
        /// is removed by its Name key, since a consult-only screen has nothing to return.
        /// </summary>
        private void frmListDespachante_Load(object sender, EventArgs e)
        {
            _listDespachante = _DespachanteDA.selectall();
            llenarGrilla(_listDespachante);
            doResize();

            if (this._paramMode == CRUD.CONSULT)
            {
                this.toolStripMenu.Items.Remove(this.toolStripMenu.Items["strBtnSelect"]);
            }
        }

        private void dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellMouseClick(e, (DataGridView)sender);
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            this.frmInsert();
        }

        /// <summary>
        /// Always returns 0. The list is reloaded only if this form's cancel flag is false once the
        /// modal dialog returns, and the dialog can reach that flag through the parent reference it
        /// is given.
        /// </summary>
        public Int32 frmInsert()
        {
            frmDespachante oForm = new frmDespachante(); 
            oForm.setParent(this, CRUD.INSERT);
            oForm.ShowDialog();
            if (isCancel() == false)
            {
                _listDespachante = _DespachanteDA.selectall();
                llenarGrilla(_listDespachante);
            }
            return 0;
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            this.frmUpdate();
        }

        public Int32 frmUpdate()
        {
            // The record is stored before the dialog opens so the dialog can read it from its
            // parent through getSelectedObject. Unlike insert, the list is reloaded whether or not
            // the edit was cancelled.
            _selectedObject = this.getTagFromSelectedRow();
            if (_selectedObject != null)
            {
                frmDespachante oForm = new frmDespachante(); 
                oForm.setParent(this, CRUD.UPDATE);
                oForm.ShowDialog();
                
                _listDespachante = _DespachanteDA.selectall();
                llenarGrilla(_listDespachante);
            }
            return 0;
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            frmDelete();
        }

        public void frmDelete()
        {
            // Same flow as update, but in DELETE mode; does nothing when the grid is empty.
            _selectedObject = this.getTagFromSelectedRow();
            if (_selectedObject != null)
            {
                frmDespachante oForm = new frmDespachante();
                oForm.setParent(this, CRUD.DELETE);
                oForm.ShowDialog();
                _listDespachante = _DespachanteDA.selectall();
                llenarGrilla(_listDespachante);
            }
        }

        /// <summary>
        /// Pushes the current row's object to the parent and clears the parent's cancel flag before
        /// closing. With no rows, the form stays open and the parent is untouched.
        /// </summary>
        public void frmSelect()
        {
            _selectedObject = this.getTagFromSelectedRow();
            if (_selectedObject != null)
            {
                if (_parent != null)
                {
                    this._parent.setSelectedObject(_selectedObject);
                }
                if (_parent != null)
                {
                    this._parent.cancel(false);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Marks the parent as cancelled so it can tell a plain close from a selection.
        /// </summary>
        public void frmClose()
        {
            if (_parent != null)
            {
                this._parent.cancel(true);
            }
            this.Close();
        }
        #endregion

        /// <summary>
        /// After frmInsert finishes, the list is fetched and the grid refilled again here.
        /// </summary>
        private void strBtnInsert_Click(object sender, EventArgs e)
        {
            this.frmInsert();
            this._listDespachante = _DespachanteDA.selectall();

            llenarGrilla(_listDespachante);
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

        /// <summary>
        /// Ignores header double-clicks. CONSULT mode opens the record for editing; every other
        /// mode, SELECT included, returns it to the caller.
        /// </summary>
        private void dgv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                switch (this._paramMode)
                {
                    case CRUD.CONSULT:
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
        /// KeyPreview is set on the form, so these keys reach it even while the grid has focus.
        /// Handled keeps the grid from also acting on them. Enter follows the same mode rules as a
        /// double-click.
        /// </summary>
        private void frmListDespachante_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape: this.frmClose(); e.Handled = true; break;
                case Keys.Return:
                    switch (this._paramMode)
                    {
                        case CRUD.CONSULT: this.frmUpdate(); break;
                        case CRUD.SELECT: this.frmSelect(); break;
                        default: this.frmSelect(); break;
                    }
                    e.Handled = true;
                    break;
                case Keys.F6: this.frmUpdate(); e.Handled = true; break;
                case Keys.Delete: this.frmDelete(); e.Handled = true; break;
                case Keys.Insert: this.frmInsert(); e.Handled = true; break;
                default: break;
            }
        }

        private void toolStripMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }


        #region MiembrosDatos

        private Parameters _param;
        private IParameters _parent;
        private Boolean _isCancel = false;
        /// <summary>
        /// Stays at the enum's default value if setParent is never called.
        /// </summary>
        private CRUD _paramMode;
        Object _selectedObject;
        #endregion



    }
}
