/*
 * Edits one UserProfile record in a dialog whose behaviour depends on a CRUD mode passed through
 * setParent before the form loads. On load it gets the data-access object from SqlFactory, trims
 * the toolbar to the buttons for that mode, sets the captions and, unless inserting, fills the
 * name box from the parent's selected object. Toolbar buttons, hidden buttons and keys all lead to
 * frmInsert, frmUpdate or frmDelete. Those methods and frmLoad clear the parent's cancel flag in
 * their finally blocks when a parent is set, and only frmClose sets that flag to true. Two private
 * grid helpers fill a CuitAFIP list into a grid and read a row's ID back from the row Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mis.Operaciones.Modelo;
using Alpha.Util;
using Alpha.Util.Crud;
using Mis.Operaciones.Datos;

namespace Mis.Operaciones.Apps
{
    public partial class frmUserProfile : Form, IParameters
    {
        #region Atributos privados y metodos set / gets necesarios para el proceso del CRUD.
        /// <summary>
        /// Holds the record last loaded or updated; frmLoad and frmUpdate reassign it from the
        /// parent's selection, while frmInsert builds its own new instance.
        /// </summary>
        private UserProfile _UserProfile;
        /// <summary>
        /// Assigned in frmUserProfile_Load, so the insert, update, delete and load methods depend
        /// on the form having loaded first.
        /// </summary>
        private Datos.DA.UserProfileDA _UserProfileDA;
        /// <summary>
        /// Source of the selected record through getSelectedObject and receiver of the cancel flag;
        /// frmClose does nothing while it is null.
        /// </summary>
        private IParameters _parent;
        private Parameters _param;
        private bool _isCancel;
        /// <summary>
        /// Chooses the toolbar buttons, captions, key handling and frmEnter branch; it must be set
        /// through setParent before Load, and frmLoad switches it to Insert when the parent has no
        /// selection.
        /// </summary>
        private CRUD _paramMode;
        /// <summary>
        /// Kept only for callers through the IParameters accessors; this form reads its record from
        /// the parent's selection, not from this field.
        /// </summary>
        private object _selectedObject;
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
        /// <summary>
        /// Mode and parent are set together because Load reads _paramMode to shape the toolbar and
        /// captions.
        /// </summary>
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

        //constructor .........
        public frmUserProfile()
        {
            InitializeComponent();
        }

        #region  rutinas para los botones de la toorBar

        /// <summary>
        /// True only when every bit of value is also set in _toolbar; e.g. a mask of
        /// btnAdd|btnDelete tested against btnAdd gives true.
        /// </summary>
        private bool isToolBar(eToolBar _toolbar, eToolBar value)
        {
            return (_toolbar & value) == value;
        }
        /// <summary>
        /// Looks the item up by its Name key in toolStripMenu; the designer places only
        /// strBtnInsert, strBtnDelete, strBtnUpdate, strBtnSelect and strBtnSalir there.
        /// </summary>
        private void RemoveItemToolBar(string nameItem)
        {
            this.toolStripMenu.Items.Remove(this.toolStripMenu.Items[nameItem]);
        }
        /// <summary>
        /// Each flag is tested and removed on its own, so one combined mask removes several buttons
        /// in a single call.
        /// </summary>
        protected void RemoveItemToolBar(eToolBar _toolbar)
        {
            //eToolBar Ej: = eToolBar.btnSave|eToolBar.btnPrintGrilla|eToolBar.btnAdd
            if (isToolBar(_toolbar, eToolBar.btnOpen))
                this.RemoveItemToolBar("strBtnOpen");
            if (isToolBar(_toolbar, eToolBar.btnAdd))
                this.RemoveItemToolBar("strBtnInsert");
            if (isToolBar(_toolbar, eToolBar.btnDelete))
                this.RemoveItemToolBar("strBtnDelete");
            if (isToolBar(_toolbar, eToolBar.btnUpdate))
                this.RemoveItemToolBar("strBtnUpdate");
            if (isToolBar(_toolbar, eToolBar.btnSave))
                this.RemoveItemToolBar("strBtnSave");
            if (isToolBar(_toolbar, eToolBar.btnPrintGrilla))
                this.RemoveItemToolBar("");
            if (isToolBar(_toolbar, eToolBar.btnSearch))
                this.RemoveItemToolBar("strBtnSearch");
            if (isToolBar(_toolbar, eToolBar.btnPrint))
                this.RemoveItemToolBar("strBtnPrint");
            if (isToolBar(_toolbar, eToolBar.btnExit))
                this.RemoveItemToolBar("strBtnSalir");
            if (isToolBar(_toolbar, eToolBar.btnSelect))
                this.RemoveItemToolBar("strBtnSelect");
            if (isToolBar(_toolbar, eToolBar.btnEmailGo))
                this.RemoveItemToolBar("strBtnEmailGo");
            if (isToolBar(_toolbar, eToolBar.btnEditSchedule))
                this.RemoveItemToolBar("strBtnEditSchedule");
            if (isToolBar(_toolbar, eToolBar.btnDeleteSchedule))
                this.RemoveItemToolBar("strBtnDeleteSchedule");
            if (isToolBar(_toolbar, eToolBar.btnAddSchedule))
                this.RemoveItemToolBar("strBtnAddSchedule");
        }
        /// <summary>
        /// No mask includes btnExit, so each mode keeps strBtnSalir plus its own action button:
        /// Insert keeps strBtnInsert, Delete keeps strBtnDelete, Update keeps strBtnUpdate and
        /// selectFromGrid keeps strBtnSelect. Any other mode leaves the toolbar as designed.
        /// </summary>
        protected void enableToolbar(ToolStrip toolStripBar)
        {
            switch (_paramMode)
            {
                case CRUD.Insert:
                    RemoveItemToolBar(eToolBar.btnOpen | eToolBar.btnDelete | eToolBar.btnUpdate | eToolBar.btnSave | eToolBar.btnSelect | eToolBar.btnPrintGrilla | eToolBar.btnSearch | eToolBar.btnPrint | eToolBar.btnEmailGo | eToolBar.btnEditSchedule | eToolBar.btnDeleteSchedule | eToolBar.btnAddSchedule);
                    break;
                case CRUD.Delete:
                    RemoveItemToolBar(eToolBar.btnOpen | eToolBar.btnAdd | eToolBar.btnUpdate | eToolBar.btnSave | eToolBar.btnSelect | eToolBar.btnPrintGrilla | eToolBar.btnSearch | eToolBar.btnPrint | eToolBar.btnEmailGo | eToolBar.btnEditSchedule | eToolBar.btnDeleteSchedule | eToolBar.btnAddSchedule);
                    break;
                case CRUD.Update:
                    RemoveItemToolBar(eToolBar.btnOpen | eToolBar.btnAdd | eToolBar.btnDelete | eToolBar.btnSave | eToolBar.btnSelect | eToolBar.btnPrintGrilla | eToolBar.btnSearch | eToolBar.btnPrint | eToolBar.btnEmailGo | eToolBar.btnEditSchedule | eToolBar.btnDeleteSchedule | eToolBar.btnAddSchedule);
                    break;
                case CRUD.selectFromGrid:
                    RemoveItemToolBar(eToolBar.btnOpen | eToolBar.btnAdd | eToolBar.btnDelete | eToolBar.btnUpdate | eToolBar.btnSave | eToolBar.btnPrintGrilla | eToolBar.btnSearch | eToolBar.btnPrint | eToolBar.btnEmailGo | eToolBar.btnEditSchedule | eToolBar.btnDeleteSchedule | eToolBar.btnAddSchedule);
                    break;
            }
        }
        #endregion

        //me fijo si estoy en modo insert, update o delete
        private void setTitulo()
        {
            // Reset first so the mode hint is appended to a fixed prefix; a mode not listed below
            // leaves only the ESC hint and the designer's title text.
            lblShort.Text = "[ESC] Salir ";
            switch (_paramMode)
            {
                case CRUD.Insert:
                    lblShort.Text += "- [F11] Agregar y Salir";
                    lblTitulo.Text = "Agregando Nueva Tarea.";
                    break;

                case CRUD.Delete:
                    lblShort.Text += "- [DEL] Borrar y Salir";
                    lblTitulo.Text = "Borrando la Tarea Seleccionada.";
                    break;

                case CRUD.Update:
                    lblShort.Text += "- [F11] Guardar Cambios y Salir";
                    lblTitulo.Text = "Modificando la Tarea Seleccionada.";
                    break;

                case CRUD.selectFromGrid:
                    lblShort.Text += "- [F11] Guardar Cambios y Salir";
                    lblTitulo.Text = "Modificando la Tarea Seleccionada.";
                    break;

            }
        }
        //fin metodos privados ..................................................

        /****************** empiezo a definir eventos ***************/
        private void frmUserProfile_Load(object sender, EventArgs e)
        {
            // Order matters: the data-access object must exist before frmLoad runs, and the
            // toolbar and captions use the mode from setParent, so a switch to Insert inside
            // frmLoad does not change them.
            _UserProfileDA = SqlFactory.getUserProfileDA();
            enableToolbar(toolStripMenu);
            setTitulo();
            if (_paramMode != CRUD.Insert) frmLoad();
        }
        /// <summary>
        /// Closes even when frmInsert returns -1, whereas frmEnter closes only on a non-negative
        /// result.
        /// </summary>
        private void strBtnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
            this.Close();
        }

        private void strBtnDelete_Click(object sender, EventArgs e)
        {
            frmDelete();
            this.Close();
        }
        private void strBtnOpen_Click(object sender, EventArgs e)
        {
            frmUpdate();
            this.Close();
        }

        /// <summary>
        /// The button is hidden in the designer; its handler repeats what the toolbar Insert button
        /// does.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
            this.Close();
        }
        /// <summary>
        /// Reloads the name from the parent's current selection and keeps the form open.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            frmLoad();
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            
            frmUpdate();
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            frmDelete();
            this.Close();
        }
        //cierro el formulario
        public void frmClose()
        {
            if (_parent != null)
            {
                _parent.cancel(true);
                this.Close();
            }
        }
        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even while a text box
        /// has focus.
        /// </summary>
        private void frmUserProfile_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Return and F11 both go through frmEnter, which picks the action from the mode.
                case Keys.Return:
                    frmEnter();
                    e.Handled = true;
                    break;
                case Keys.Insert:
                    // Outside Insert mode the break leaves e.Handled false, so the key goes on to
                    // the focused control; in Insert mode the record is added but the form stays
                    // open.
                    if (_paramMode != CRUD.Insert) break;
                    frmInsert();
                    e.Handled = true;
                    break;
                // In Delete mode Delete runs frmDelete and closes; otherwise it edits the text.
                case Keys.Delete:
                    if (_paramMode != CRUD.Delete) break;
                    frmDelete();
                    this.Close();
                    e.Handled = true;
                    break;
                // Goes through frmClose, so nothing closes when there is no parent.
                case Keys.Escape:
                    e.Handled = true;
                    frmClose();
                    break;
                case Keys.F11:
                    frmEnter();
                    e.Handled = true;
                    break;
            }
        }

        private void strBtnSalir_Click(object sender, EventArgs e)
        {
            frmClose();
        }

        private void strBtnUpdate_Click(object sender, EventArgs e)
        {
            frmUpdate();
            this.Close();
        }

        private void strBtnSelect_Click(object sender, EventArgs e)
        {
        }

        //me fijo si estoy en modo insert, update o delete y realizo el llamado al metodo correspondiente
        public void frmEnter()
        {
            switch (_paramMode)
            {
                case CRUD.Insert:
                    // Closing without frmClose leaves the parent uncancelled, so it reloads.
                    if (frmInsert() >= 0)
                    {
                        Close();
                    }
                    break;

                case CRUD.Delete:
                    // Delete closes even though frmDelete reports no result.
                    frmDelete();
                    Close();
                    break;

                case CRUD.Update:
                    // frmUpdate returns 1 or -1, so after a failed save the form stays open with
                    // the error already shown.
                    if (frmUpdate() >= 0)
                    {
                        Close();
                    }
                    break;
                // Inserts a new record as Insert mode does, then clears the parent's cancel flag
                // again after Close; this branch calls _parent with no null check.
                case CRUD.selectFromGrid:
                    if (frmInsert() >= 0)
                    {
                        this.Close();
                        this._parent.cancel(false);
                    }
                    break;
            }
        }

        /*eventos para cada una de las grillas asociadas, va un regitro en tal aplicacion, etc*/

        private void dgvCuitAFIP_Click(object sender, EventArgs e)
        {
        }

        private void btnAgregarCuitAFIP_Click(object sender, EventArgs e)
        {
        }
        private void frmInsertCuitAFIP()
        {
        }

        private void btnModificarCuitAFIP_Click(object sender, EventArgs e)
        {
        }
        private void frmUpdateCuitAFIP()
        {
        }

        private void btnEliminarCuitAFIP_Click(object sender, EventArgs e)
        {
            frmDeleteCuitAFIP();
        }
        private void frmDeleteCuitAFIP()
        {
        }

        private void dgvwebpages_UsersInRoles_Click(object sender, EventArgs e)
        {
        }

        private void btnAgregarwebpages_UsersInRoles_Click(object sender, EventArgs e)
        {
        }
        private void frmInsertwebpages_UsersInRoles()
        {
        }

        private void btnModificarwebpages_UsersInRoles_Click(object sender, EventArgs e)
        {
        }
        private void frmUpdatewebpages_UsersInRoles()
        {
        }

        private void btnEliminarwebpages_UsersInRoles_Click(object sender, EventArgs e)
        {
            frmDeletewebpages_UsersInRoles();
        }
        private void frmDeletewebpages_UsersInRoles()
        {
        }

        /// <summary>
        /// Copies the edited name into the parent's selected object and saves it. With no
        /// selection a fresh UserProfile is used instead. Returns 1 on success and -1 after showing
        /// the error. With no parent, the cast line throws and the method returns -1.
        /// </summary>
        public int frmUpdate()
        {
            try
            {
                _UserProfile = (UserProfile)_parent.getSelectedObject();
                if (_UserProfile == null)
                {
                    _UserProfile = new UserProfile();
                }
                _UserProfile.UserName = txtUserName.Text;
                _UserProfileDA.UserProfileUpDate(_UserProfile);
                _parent.cancel(false);
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmUserProfile->frmUpdate()");
                return -1;
            }
            finally
            {
                // Runs on failure too, so the parent receives cancel(false) even after the error
                // box was shown.
                if (_parent != null)
                {
                    _parent.cancel(false);
                }
            }
        }

        /// <summary>
        /// Returns the new UserId, or -1 when the insert fails or throws (the error is then shown).
        /// The finally block clears the parent's cancel flag in every case.
        /// </summary>
        public int frmInsert()
        {
            try
            {
                UserProfile _newUserProfile = new UserProfile();
                _newUserProfile.UserName = txtUserName.Text;
                return _UserProfileDA.UserProfileInsert(_newUserProfile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmUserProfile->frmInsert");
                return -1;
            }
            finally
            {
                if (_parent != null)
                {
                    _parent.cancel(false);
                }
            }
        }

        /// <summary>
        /// There is no catch here: an exception from the lookup or the delete leaves the method
        /// after the finally block, so callers that call Close next never reach it. The selection
        /// is read with as, so a missing or non-UserProfile selection reaches .UserId as null.
        /// </summary>
        public void frmDelete()
        {
            try
            {
                _UserProfileDA.UserProfileDeleteById((_parent.getSelectedObject() as UserProfile).UserId);
            }
            finally
            {
                if (_parent != null)
                {
                    _parent.cancel(false);
                }
            }
        }

        public void frmLoad()
        {
            try
            {
                // Cleared before the cast so that a failed cast leaves _UserProfile null rather
                // than holding the earlier record.
                _UserProfile = null;
                // A selection that is not a UserProfile throws InvalidCastException, which the
                // catch shows; a null selection is accepted and turns the form into Insert mode.
                _UserProfile = (UserProfile)_parent.getSelectedObject();
                if (_UserProfile != null)
                {
                    txtUserName.Text = _UserProfile.UserName;
                }
                else
                {
                    // Only later routing sees this change: frmEnter and the Insert key treat the
                    // form as Insert, while the toolbar and captions keep the original mode.
                    _paramMode = CRUD.Insert;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmUserProfile->frmLoad()");
            }
            finally
            {
                if (_parent != null)
                {
                    _parent.cancel(false);
                }
            }
        }

        public void frmLoadFrom()
        {
            MessageBox.Show("Implementar el load segun la clave foranea", "frmUserProfile->frmLoadFrom()");
        }

        private void LoadCombos()
        {
        }

        /// <summary>
        /// Rebuilds the grid from scratch on every call; with a null list the grid keeps its four
        /// headers and no rows.
        /// </summary>
        private void llenarGrilla(DataGridView dgv, List<CuitAFIP> _listCuitAFIP)
        {
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            dgv.AllowUserToAddRows = false;
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToDeleteRows = false;

            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            colID.DataPropertyName = "ID";
            colID.HeaderText = "ID";
            dgv.Columns.Add(colID);
            // Width is set after Add; all four columns get 45 pixels.
            colID.Width = 45;

            DataGridViewTextBoxColumn colCUIT = new DataGridViewTextBoxColumn();
            colCUIT.DataPropertyName = "CUIT";
            colCUIT.HeaderText = "CUIT";
            dgv.Columns.Add(colCUIT);
            colCUIT.Width = 45;

            DataGridViewTextBoxColumn colDescripcion = new DataGridViewTextBoxColumn();
            colDescripcion.DataPropertyName = "Descripcion";
            colDescripcion.HeaderText = "Descripcion";
            dgv.Columns.Add(colDescripcion);
            colDescripcion.Width = 45;

            DataGridViewTextBoxColumn colUsuarioID = new DataGridViewTextBoxColumn();
            colUsuarioID.DataPropertyName = "UsuarioID";
            colUsuarioID.HeaderText = "UsuarioID";
            dgv.Columns.Add(colUsuarioID);
            colUsuarioID.Width = 45;

            // fila tracks each new row's index, since Rows.Add appends to a grid just cleared; a
            // list of three items fills rows 0, 1 and 2 in order.
            int fila = 0;
            if (_listCuitAFIP != null)
            {
                int columna;
                foreach (CuitAFIP _cuitAFIP in _listCuitAFIP)
                {
                    dgv.Rows.Add();
                    // The ID is kept in the row Tag so getTagFromSelectedRow can recover it
                    // whichever cell is current.
                    dgv.Rows[fila].Tag = _cuitAFIP.ID;
                    // columna restarts at 0 for each row, and the cell order must match the column
                    // add order above: ID, CUIT, Descripcion, UsuarioID.
                    columna = 0;
                    dgv[columna++, fila].Value = _cuitAFIP.ID;
                    dgv[columna++, fila].Value = _cuitAFIP.CUIT;
                    dgv[columna++, fila].Value = _cuitAFIP.Descripcion;
                    dgv[columna++, fila].Value = _cuitAFIP.UsuarioID;
                    fila++;
                }
            }
        }

        /// <summary>
        /// Returns the Tag of the row holding the current cell, or -1 for an empty grid;
        /// Convert.ToInt32 turns a null Tag into 0.
        /// </summary>
        private int getTagFromSelectedRow(DataGridView dgv)
        {
            if (dgv.RowCount > 0)
            {
                DataGridViewCell celda = dgv.CurrentCell;
                int tag = Convert.ToInt32(dgv.Rows[celda.RowIndex].Tag);
                return tag;
            }
            return -1;
        }
    }
}
