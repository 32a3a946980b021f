/*
 * Lists every UserProfile record in a grid and lets the user add, open, delete or pick one. The
 * data-access object fills the grid, and each row's Tag holds its UserProfile. Add, open and
 * delete open a modal frmUserProfile, with this form as its IParameters parent and a CRUD mode,
 * then reload the list and rebuild the grid. Before opening the detail window, update and delete
 * store the chosen row in _selectedObject. Picking sends the row to this form's own parent and
 * closes; leaving sets that parent's cancel flag instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alpha.Util.Crud;
using Mis.Operaciones.Modelo;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Web;

namespace Mis.Operaciones.Apps
{
    public partial class frmListUserProfile : Form, IParameters
    {
        /// <summary>
        /// Read again from the database before each refill of the grid, so what the detail window
        /// saves shows in the list.
        /// </summary>
        List<UserProfile> _listUserProfile = null;
        /// <summary>
        /// Created when the form is constructed; Load and each add, open or delete action call
        /// SelectAll on it.
        /// </summary>
        private Datos.DA.UserProfileDA _UserProfileDA = SqlFactory.getUserProfileDA();
        private IParameters _parent = null;
        private Parameters _param = null;
        /// <summary>
        /// Changed only through cancel(). The detail window can call it because it receives this
        /// form as its parent, and frmInsert reads the flag to decide whether to reload.
        /// </summary>
        private bool _isCancel = false;
        /// <summary>
        /// Set only by setParent. In SELECT mode, Load hides the select button, and Enter and
        /// double-click open the row for update; in BROWSE or any other mode they pick the row.
        /// </summary>
        private CRUD _paramMode;
        /// <summary>
        /// Shared slot for the current record. Update and delete fill it before opening the detail
        /// window, frmSelect fills it before handing it to the parent, and setSelectedObject lets
        /// others write it.
        /// </summary>
        private Object _selectedObject = null;

        #region Getter & Setter
        public void setSelectedObject(Object value) { _selectedObject = value; }
        public Object getSelectedObject() { return _selectedObject; }

        public void setParameters(Parameters value) { _param = value; }
        public Parameters getParameters() { return _param; }

        public void setParent(IParameters parent, CRUD paramMode) { _parent = parent; _paramMode = paramMode; }
        public IParameters getParent() { return _parent; }

        public bool isCancel() { return _isCancel; }
        public void cancel(bool value) { _isCancel = value; }
        #endregion

        #region Constructor
        public frmListUserProfile()
        {
            InitializeComponent();
        }
        #endregion

        #region Funciones Generales

        /// <summary>
        /// On a right click over a data row, clears the current selection, selects only that row
        /// and stores its Tag in _selectedObject. Header clicks (RowIndex -1) and left clicks do
        /// nothing.
        /// </summary>
        private void CellMouseClick(DataGridViewCellMouseEventArgs e, DataGridView dgv)
        {
            int celdaAncho = 0;
            int celdaAlto = 0;
            if (e.Button == MouseButtons.Right && e.RowIndex > -1)
            {
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    row.Selected = false;
                }
                dgv.Rows[e.RowIndex].Selected = true;

                // calcular ancho y alto de la celda
                for (var i = 0; i < e.ColumnIndex; i++)
                {
                    if (dgv.Columns[i].Displayed)
                    {
                        celdaAncho += dgv.Columns[i].Width;
                    }
                }
                for (var i = 0; i < e.RowIndex; i++)
                {
                    if (dgv.Rows[i].Displayed)
                    {
                        celdaAlto += dgv.Rows[i].Height;
                    }
                }

                _selectedObject = dgv.Rows[e.RowIndex].Tag;
            }
        }
        
        /// <summary>
        /// Funcion que obtiene el tag de la fila seleccionada, si supone que solo hay una fila seleccionada
        /// </summary>
        /// <returns>Retorna el tag de la fila seleccionada.</returns>
        private UserProfile getTagFromSelectedRow()
        {
            // Reads the row of CurrentCell rather than SelectedRows. On an empty grid it returns
            // null, which callers treat as "nothing selected".
            if (dgv.RowCount > 0)
            {
                UserProfile userprofile;
                DataGridViewCell c = dgv.CurrentCell;
                userprofile = (UserProfile)dgv.Rows[c.RowIndex].Tag;
                return userprofile;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the grid from scratch, with no data binding: clears rows and columns, adds two
        /// text columns, then adds one row per item. A null list leaves only the headers.
        /// </summary>
        private void llenarGrilla(List<UserProfile> _listUserProfile)
        {
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            dgv.AllowUserToAddRows = false;
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;

            DataGridViewTextBoxColumn dgvUserId = new DataGridViewTextBoxColumn();
            dgvUserId.DataPropertyName ="UserId";
            dgvUserId.HeaderText ="UserId";
            dgv.Columns.Add(dgvUserId);
            dgvUserId.Width = 100;
            DataGridViewTextBoxColumn dgvUserName = new DataGridViewTextBoxColumn();
            dgvUserName.DataPropertyName ="UserName";
            dgvUserName.HeaderText ="UserName";
            dgv.Columns.Add(dgvUserName);
            dgvUserName.Width = 100;

            int row = 0;
            if (_listUserProfile != null) 
            {
                foreach (var item in _listUserProfile)
                {
                    dgv.Rows.Add();
                    dgv.Rows[row].Tag = item;
                    int col = 0;
                    // col++ follows the order the columns were added, so a new column must be
                    // added above and set here in the same position.
                    dgv[col++, row].Value = item.UserId;
                    dgv[col++, row].Value = item.UserName;
                    row++;
                }
            }
        }

        private void frmListUserProfile_Resize(object sender, EventArgs e)
        {
            doResize();
        }

        /// <summary>
        /// Lays out the grid and labels from fixed offsets against the outer form size. For a form
        /// 510 wide and 400 high, the grid gets width 475 and height 280, lblShort sits at top 355,
        /// and a 466-wide lblShort gets left 255 - 233 = 22.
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
        #endregion Funciones Generales

        #region eventos form
        private void frmListUserProfile_Load(object sender, EventArgs e)
        {
            _listUserProfile = _UserProfileDA.SelectAll();
            llenarGrilla(_listUserProfile);
            doResize();
            if (_paramMode == CRUD.SELECT)
            {
                // Removes the button by its Name key, "strBtnSelect", so renaming that item in the
                // designer would leave it in place.
                this.toolStripMenu.Items.Remove(this.toolStripMenu.Items["strBtnSelect"]);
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
        /// Opens the detail window in insert mode and reloads only when this form's cancel flag is
        /// false after the dialog closes. Always returns 0.
        /// </summary>
        public int frmInsert()
        {
            frmUserProfile frm = new frmUserProfile();
            frm.setParent(this, CRUD.INSERT);
            frm.ShowDialog();
            if (!isCancel())
            {
                _listUserProfile = _UserProfileDA.SelectAll();
                llenarGrilla(_listUserProfile);
            }

            return 0;
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            frmUpdate();
        }

        /// <summary>
        /// Does nothing when the grid is empty. Otherwise it opens the detail window in update mode
        /// and reloads afterwards, whether or not the dialog was cancelled.
        /// </summary>
        public int frmUpdate()
        {
            _selectedObject = getTagFromSelectedRow();
            if ( _selectedObject != null)
            {
                frmUserProfile frm = new frmUserProfile();
                frm.setParent(this, CRUD.UPDATE);
                frm.ShowDialog();
                _listUserProfile = _UserProfileDA.SelectAll();
                llenarGrilla(_listUserProfile);
            }

            return 0;
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            frmDelete();
        }
        /// <summary>
        /// Same flow as frmUpdate but opens the detail window in DELETE mode; the reload shows
        /// whatever the detail window did.
        /// </summary>
        public void frmDelete()
        {
             _selectedObject = getTagFromSelectedRow();
             if ( _selectedObject != null)
            {
                frmUserProfile frm = new frmUserProfile();
                frm.setParent(this, CRUD.DELETE);
                frm.ShowDialog();
                _listUserProfile = _UserProfileDA.SelectAll();
                llenarGrilla(_listUserProfile);
            }
        }
        /// <summary>
        /// With no row the form stays open. With a row but no parent, it still closes without
        /// handing the row anywhere.
        /// </summary>
        public void frmSelect()
        {
            _selectedObject = getTagFromSelectedRow();
            if (_selectedObject != null) 
            {
                if (_parent != null) _parent.setSelectedObject(_selectedObject);
                if (_parent != null) _parent.cancel(false);
                this.Close();
            }
        }

        /// <summary>
        /// Cierra esta ventana,
        /// Trata de enviar "cancel()" si la ventana padre existe.
        /// </summary>
        public void frmClose()
        {
            // Signals the parent that nothing was picked; frmSelect sets the same flag to false
            // instead.
            if (_parent != null)
            {
                _parent.cancel(true);
            }
            this.Close();
        }
        #endregion

        #region toolstrip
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

        private void dgv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                switch (_paramMode)
                {
                    case CRUD.SELECT:
                        frmUpdate();
                        break;
                    case CRUD.BROWSE:
                        frmSelect();
                        break;
                    default:
                        frmSelect();
                        break;
                }
            }
        }

        /// <summary>
        /// KeyPreview in the designer sends keys here even while the grid has focus. The keys match
        /// the shortcut legend in lblShort.
        /// </summary>
        private void frmListUserProfile_KeyDown(object sender, KeyEventArgs e)
        {
            Keys k = e.KeyCode;
            switch (k)
            {
                case Keys.Escape: frmClose(); e.Handled = true; break;
                case Keys.Enter:
                    // Same mode routing as a double-click on a row.
                    switch (_paramMode)
                    {
                        case CRUD.SELECT:
                            frmUpdate();
                            break;
                        case CRUD.BROWSE:
                            frmSelect();
                            break;
                        default:
                            frmSelect();
                            break;
                    }
                    
                    e.Handled = true; 
                    break;
                case Keys.F6: frmUpdate(); e.Handled = true; break;
                case Keys.Delete: frmDelete(); e.Handled = true; break;
                case Keys.Insert: frmInsert(); e.Handled = true; break;
                default: break;
            }
        }
        
    }
}
