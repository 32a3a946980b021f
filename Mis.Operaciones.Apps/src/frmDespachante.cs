/*
 * Edits one Despachante record (CUIT, name and user id) in a dialog that a parent window drives
 * through IParameters. The parent calls setParent with itself and a CRUD mode before the form is
 * shown. On Load the form gets its data-access object, trims the toolbar and sets its captions for
 * that mode, then fills the text boxes from the parent's selected object. Toolbar buttons and the
 * Insert, Delete, Return and F11 keys lead to frmInsert, frmUpdate or frmDelete, which write
 * through the data-access object and report back by calling cancel on the parent. Escape and the
 * exit button mark the parent as cancelled instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Alpha.Util.Crud;
using DevExpress.XtraGrid.Columns;
using Mis.Operaciones.Modelo;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;

namespace Mis.Operaciones.Apps
{
    public partial class frmDespachante : Form, IParameters
    {
        /// <summary>
        /// Record taken from the parent's selected object. Load sets it in every mode except
        /// INSERT, and frmLoad and frmUpdate set it again.
        /// </summary>
        private Despachante _Despachante = null;
        /// <summary>
        /// Data-access object for Despachante, created in frmDespachante_Load. frmInsert, frmUpdate
        /// and frmDelete can only succeed after the form has loaded.
        /// </summary>
        private DespachantesDA _DespachanteDA = null;

        /// <summary>
        /// Window that opened this one. It supplies the record through getSelectedObject and
        /// receives the outcome through cancel. Load reads it without a null check, so setParent
        /// must run before the form is shown.
        /// </summary>
        private IParameters _parent;
        /// <summary>
        /// Stores an object for callers that read it back with getSelectedObject. This form reads
        /// its own record from the parent, not from this field.
        /// </summary>
        public void setSelectedObject(object value)
        {
                _selectedObject = value;
        }

        /// <summary>
        /// Kept for the IParameters contract; nothing in this class reads it.
        /// </summary>
        private Alpha.Util.Crud.Parameters _param;
        public void setParameters(Alpha.Util.Crud.Parameters value)
        {
            _param = value;
        }
        public object getSelectedObject() { return _selectedObject; }
        public Alpha.Util.Crud.Parameters getParameters() { return _param; }
        /// <summary>
        /// Sets the parent and the mode in one call. The mode then decides the toolbar, the
        /// captions, the initial load and what Return and F11 do.
        /// </summary>
        public void setParent(Alpha.Util.Crud.IParameters parent, Alpha.Util.Crud.CRUD paramMode)
        { _parent = parent; _paramMode = paramMode; }
        public Alpha.Util.Crud.IParameters getParent() { return _parent; }
        /// <summary>
        /// Exposed through isCancel and cancel. This form reports its own outcome by calling cancel
        /// on _parent, not by setting this field.
        /// </summary>
        private bool _isCancel = false;
        /// <summary>
        /// Current CRUD mode. frmLoad can switch it to INSERT when the parent has no selected
        /// record.
        /// </summary>
        private Alpha.Util.Crud.CRUD _paramMode;
        private object _selectedObject = null;
        public bool isCancel() { return _isCancel; }
        public void cancel(bool value) { _isCancel = value; }

        #region "Seguridad"

        public frmDespachante()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bit-flag test that is true only when every bit of value is also set in _toolbar. For
        /// example, with a mask of Insert | Delete, testing Delete gives true and testing Update
        /// gives false.
        /// </summary>
        private bool isToolBar(Alpha.Util.Crud.eToolBar _toolbar, Alpha.Util.Crud.eToolBar value)
        {
            return (_toolbar & value) == value;
        }

        /// <summary>
        /// Finds the item through the strip's item collection by its Name property, not by its
        /// position.
        /// </summary>
        private void RemoveItemToolBar(string nameItem)
        {
            toolStripMenu.Items.Remove(toolStripMenu.Items[nameItem]);
        }

        /// <summary>
        /// Goes through the flags one after another and removes the named item for each flag set in
        /// the mask. Each flag maps to one fixed item name.
        /// </summary>
        protected void RemoveItemToolBar(Alpha.Util.Crud.eToolBar _toolbar)
        {
            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Open))
                RemoveItemToolBar("strBtnOpen");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Insert))
                RemoveItemToolBar("strBtnInsert");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Delete))
                RemoveItemToolBar("strBtnDelete");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Update))
                RemoveItemToolBar("strBtnUpdate");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Save))
                RemoveItemToolBar("strBtnSave");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Edit))
                RemoveItemToolBar("");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Search))
                RemoveItemToolBar("strBtnSearch");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Print))
                RemoveItemToolBar("strBtnPrint");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Exit))
                RemoveItemToolBar("strBtnSalir");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.Select))
                RemoveItemToolBar("strBtnSelect");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.EmailGo))
                RemoveItemToolBar("strBtnEmailGo");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.EditSchedule))
                RemoveItemToolBar("strBtnEditSchedule");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.DeleteSchedule))
                RemoveItemToolBar("strBtnDeleteSchedule");

            if (isToolBar(_toolbar, Alpha.Util.Crud.eToolBar.AddSchedule))
                RemoveItemToolBar("strBtnAddSchedule");
        }

        /// <summary>
        /// Trims toolStripMenu so each mode keeps only its own action plus exit. EDIT keeps Select
        /// and Exit, INSERT keeps Insert and Exit, UPDATE keeps Update and Exit, and DELETE keeps
        /// Delete and Exit. A mode outside these four leaves every designer item in place. The
        /// method works on toolStripMenu directly.
        /// </summary>
        protected void enableToolbar(ToolStrip toolStripBar)
        {
            switch (_paramMode)
            {
                case Alpha.Util.Crud.CRUD.EDIT:
                    RemoveItemToolBar(eToolBar.Open | eToolBar.Edit | eToolBar.Update | eToolBar.Save |
                                    eToolBar.Delete | eToolBar.Insert | eToolBar.Print | eToolBar.Search | eToolBar.EmailGo |
                                    eToolBar.AddSchedule | eToolBar.EditSchedule | eToolBar.DeleteSchedule);
                    break;
                case Alpha.Util.Crud.CRUD.INSERT:
                    RemoveItemToolBar(eToolBar.Edit | eToolBar.Select | eToolBar.Open | eToolBar.Update | eToolBar.Save |
                                    eToolBar.Delete | eToolBar.Print | eToolBar.Search | eToolBar.EmailGo |
                                    eToolBar.AddSchedule | eToolBar.EditSchedule | eToolBar.DeleteSchedule);
                    break;
                case Alpha.Util.Crud.CRUD.UPDATE:
                    RemoveItemToolBar(eToolBar.Edit | eToolBar.Select | eToolBar.Open | eToolBar.Save |
                                    eToolBar.Delete | eToolBar.Insert | eToolBar.Print | eToolBar.Search | eToolBar.EmailGo |
                                    eToolBar.AddSchedule | eToolBar.EditSchedule | eToolBar.DeleteSchedule);
                    break;
                case Alpha.Util.Crud.CRUD.DELETE:
                    RemoveItemToolBar(eToolBar.Edit | eToolBar.Select | eToolBar.Open | eToolBar.Save |
                                    eToolBar.Update | eToolBar.Insert | eToolBar.Print | eToolBar.Search | eToolBar.EmailGo |
                                    eToolBar.AddSchedule | eToolBar.EditSchedule | eToolBar.DeleteSchedule);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Rewrites the key hint and the title for the current mode. For example, INSERT gives the
        /// hint "[ESC] Salir - [F11] Agregar y Salir". A mode outside these four leaves the title
        /// as designed and the hint as just "[ESC] Salir ".
        /// </summary>
        private void setTitulo()
        {
            lblShort.Text = "[ESC] Salir ";
            switch (_paramMode)
            {
                case Alpha.Util.Crud.CRUD.EDIT:
                    lblShort.Text += "- [F11] Guardar Cambios y Salir";
                    lblTitulo.Text = "Modificando la Tarea Seleccionada.";
                    break;
                case Alpha.Util.Crud.CRUD.INSERT:
                    lblShort.Text += "- [F11] Agregar y Salir";
                    lblTitulo.Text = "Agregando Nueva Tarea.";
                    break;
                case Alpha.Util.Crud.CRUD.UPDATE:
                    lblShort.Text += "- [F11] Guardar Cambios y Salir";
                    lblTitulo.Text = "Modificando la Tarea Seleccionada.";
                    break;
                case Alpha.Util.Crud.CRUD.DELETE:
                    lblShort.Text += "- [DEL] Borrar y Salir";
                    lblTitulo.Text = "Borrando la Tarea Seleccionada.";
                    break;
            }
        }

        /// <summary>
        /// The data-access object is created before anything else, because the keys and buttons
        /// that reach the CRUD methods depend on it. Toolbar and captions follow the mode set by
        /// setParent, and only then is the record loaded and the field state set.
        /// </summary>
        private void frmDespachante_Load(object sender, EventArgs e)
        {
            _DespachanteDA = SqlFactory.getDespachantesDA();

            LoadCombos();

            enableToolbar(toolStripMenu);

            Alpha.Util.Gui.DecorateGui.setFocus(Controls);
            Alpha.Util.Gui.DecorateGui.setEnterEventAllControl(Controls);
            setTitulo();

            // INSERT starts from empty fields, so only the other modes take the parent's current
            // selection.
            if (_paramMode != Alpha.Util.Crud.CRUD.INSERT)
            {
                _Despachante = (Despachante)_parent.getSelectedObject();
            }
            // The designer already hides these buttons. They are hidden again here so the toolbar
            // and the keys stay the only visible ways to act.
            btnInsert.Visible = false;
            btnDelete.Visible = false;
            btnUpdate.Visible = false;

            switch (_paramMode)
            {
                case Alpha.Util.Crud.CRUD.EDIT: // Se hace el load desde un tabla foranea
                    frmLoadFrom();
                    break;
                case Alpha.Util.Crud.CRUD.INSERT:
                case Alpha.Util.Crud.CRUD.UPDATE:
                    // The CUIT box is editable only when inserting. In UPDATE it is locked after
                    // frmLoad fills it, so the loaded record's CUIT, the value frmDelete passes to
                    // deleteById, is not edited.
                    if (_paramMode == Alpha.Util.Crud.CRUD.INSERT)
                        txtCUIT_DESPACHANTE.Enabled = true;
                    else
                    {
                        txtCUIT_DESPACHANTE.Enabled = false;
                        frmLoad();
                        }
                    break;
                // DELETE only shows the record. The CUIT box stays enabled as designed, but
                // frmDelete ignores the text boxes.
                case Alpha.Util.Crud.CRUD.DELETE:
                    frmLoad();

                    break;
            }
        }

        #region Toolbar and Buttons

        /// <summary>
        /// Closes right after the insert whether it succeeded or returned -1. frmInsert's finally
        /// block has already reported cancel(false) to the parent.
        /// </summary>
        private void strBtnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
            Close();
        }

        /// <summary>
        /// frmDelete logs and shows its own errors, so the window closes here whatever the outcome.
        /// </summary>
        private void strBtnDelete_Click(object sender, EventArgs e)
        {
            frmDelete();
            Close();
        }

        /// <summary>
        /// Updates from the current fields and closes. frmUpdate returns -1 on failure, but this
        /// handler does not check the result.
        /// </summary>
        private void strBtnOpen_Click(object sender, EventArgs e)
        {
            frmUpdate();
            Close();
        }

        /// <summary>
        /// The button is hidden on load, so this runs only if the button is made visible again; it
        /// does the same as strBtnInsert_Click.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
            Close();
        }

        /// <summary>
        /// Reloads the fields from the parent's selected record without closing. If there is no
        /// selection, the mode switches to INSERT.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            frmLoad();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            frmUpdate();
            Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            frmDelete();
            Close();
        }


        /// <summary>
        /// Closes only when a parent is set. With no parent the call does nothing and the window
        /// stays open.
        /// </summary>
        public void frmClose()
        {
            if (this._parent != null)
            {
                // Reports the window as cancelled.
                _parent.cancel(true);
                this.Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Setting
        /// e.Handled keeps the control from processing them as well. Keys not listed here, and
        /// Insert or Delete outside their mode, go on to the control unchanged.
        /// </summary>
        private void frmDespachante_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape: // Salir
                    e.Handled = true;
                    frmClose();
                    return;
                // Insert works only in INSERT mode. Unlike F11, it saves without closing the
                // window, so the fields stay on screen after the save.
                case Keys.Insert:
                    if (_paramMode != Alpha.Util.Crud.CRUD.INSERT)
                        return;
                    frmInsert();
                    e.Handled = true;
                    return;
                // In DELETE mode Delete removes the selected record, then closes the window even
                // when the delete failed; in the other modes it edits the focused text box.
                case Keys.Delete:
                    if (_paramMode != Alpha.Util.Crud.CRUD.DELETE)
                        return;
                    frmDelete();
                    this.Close();
                    e.Handled = true;
                    return;
                // Return is caught at form level and commits the current mode's action through
                // frmEnter, exactly as F11 does.
                case Keys.Return:
                    frmEnter();
                    e.Handled = true;
                    return;
                case Keys.F11:
                    frmEnter();
                    e.Handled = true;
                    return;
            }
        }

        private void strBtnSalir_Click(object sender, EventArgs e)
        {
            this.frmClose();
        }

        /// <summary>
        /// Same as the Open handler: it updates and closes without checking frmUpdate's result.
        /// </summary>
        private void strBtnUpdate_Click(object sender, EventArgs e)
        {
            frmUpdate();
            Close();
        }

        /// <summary>
        /// Does nothing when clicked, although EDIT mode keeps this button on the toolbar.
        /// </summary>
        private void strBtnSelect_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Commits according to _paramMode. INSERT and UPDATE close only when the save returns zero
        /// or more, so after a failure the window stays open with its fields intact. DELETE closes
        /// whatever the outcome.
        /// </summary>
        public void frmEnter()
        {
            switch (_paramMode)
            {
                // A successful insert closes without frmClose, so the list sees no cancel and
                // reloads.
                case Alpha.Util.Crud.CRUD.INSERT:
                    if (this.frmInsert() >= 0)
                        this.Close();
                    break;
                case Alpha.Util.Crud.CRUD.UPDATE:
                    if (frmUpdate() >= 0)
                        this.Close();
                    break;
                case Alpha.Util.Crud.CRUD.DELETE:
                    this.frmDelete();
                    this.Close();
                    break;
                // EDIT inserts a new record from the fields. After a success it closes and then
                // sets the parent's cancel flag to false once more.
                case Alpha.Util.Crud.CRUD.EDIT:
                    if (this.frmInsert() >= 0)
                    {
                        Close();
                        _parent.cancel(false);
                    }
                    break;
            }
        }

        #endregion

        #region "Otros Controles de la Forma"

        private void dgvDespacho_Click(object sender, EventArgs e)
        {
        }

        private void btnAgregarDespacho_Click(object sender, EventArgs e)
        {
        }

        private void frmInsertDespacho()
        {
        }

        private void btnModificarDespacho_Click(object sender, EventArgs e)
        {
        }

        private void frmUpdateDespacho()
        {
        }

        private void btnEliminarDespacho_Click(object sender, EventArgs e)
        {
            frmDeleteDespacho();
        }

        private void frmDeleteDespacho()
        {
        }

        #endregion

        #region "CRUD Despachante"

        /// <summary>
        /// Realiza la modificacion del modelo solicitado.
        /// </summary>
        public int frmUpdate()
        {
            // Writes the text boxes onto the parent's selected object, or onto a new Despachante
            // when there is none, and passes it to update. Returns 1 on success and -1 when
            // anything throws, for example a non-numeric UsuarioID; in that case the message is
            // logged and shown.
            try
            {
                _Despachante = (Despachante)_parent.getSelectedObject();
                if (_Despachante == null)
                    _Despachante = new Despachante();

                _Despachante.CUIT_DESPACHANTE = this.txtCUIT_DESPACHANTE.Text;
                _Despachante.NOMBRE = this.txtNOMBRE.Text;
                // A blank UsuarioID leaves the property as it already was on the object instead of
                // clearing it.
                if (this.txtUsuarioID.Text != "")
                    _Despachante.UsuarioID = Convert.ToInt32(this.txtUsuarioID.Text);

                _DespachanteDA.update(_Despachante);
                // Reports success before returning. The finally block makes the same call again.
                _parent.cancel(false);
                return 1;
            }
            catch (Exception e)
            {
                Alpha.Util.Log.MyLog.getLog().Error("frmDespachante->frmUpdate() error:" + e.Message);
                MessageBox.Show(e.Message, "frmDespachante->frmUpdate()");
                return -1;
            }
            finally
            {
                // Runs on success and on failure, so with a parent set, any attempted update
                // leaves the parent marked as not cancelled.
                if (this._parent != null)
                    _parent.cancel(false);
            }
        }

        /// <summary>
        /// Realiza la insercion de un nuevo modelo.
        /// </summary>
        public int frmInsert()
        {
            // Builds a new Despachante from the fields, so nothing carries over from a loaded
            // record. The value from insert is returned unchanged, and frmEnter treats any value
            // of zero or more as success. On an exception the method logs it, shows the message
            // and returns -1.
            try
            {
                Despachante item = new Despachante();
                item.CUIT_DESPACHANTE = this.txtCUIT_DESPACHANTE.Text;
                item.NOMBRE = this.txtNOMBRE.Text;
                // A blank UsuarioID leaves the new object's default value in place.
                if (this.txtUsuarioID.Text != "")
                    item.UsuarioID = Convert.ToInt32(this.txtUsuarioID.Text);
                return _DespachanteDA.insert(item);
            }
            catch (Exception e)
            {
                Alpha.Util.Log.MyLog.getLog().Error("frmDespachante->frmInsert() error:" + e.Message);
                MessageBox.Show(e.Message, "frmDespachante->frmInsert");
                return -1;
            }
            finally
            {
                if (this._parent != null)
                    _parent.cancel(false);
            }
        }

        /// <summary>
        /// Realiza la eliminación del modelo seleccionado.
        /// </summary>
        public void frmDelete()
        {
            // Deletes by the CUIT of the parent's selected object, not by the text box, so editing
            // the CUIT field does not change which record is removed. If the selection is not a
            // Despachante, the as cast gives null; the resulting exception is logged and shown
            // like any other failure.
            try
            {
                _DespachanteDA.deleteById((_parent.getSelectedObject() as Despachante).CUIT_DESPACHANTE);
            }
            catch (Exception e)
            {
                Alpha.Util.Log.MyLog.getLog().Error("frmDespachante->frmDelete() error:" + e.Message);
                MessageBox.Show(e.Message, "frmDespachante->frmDelete()");
            }
            finally
            {
                if (this._parent != null)
                    _parent.cancel(false);
            }
        }

        public void frmLoad()
        {

            // Copies the parent's selected record into the three text boxes; with no selection it
            // switches _paramMode to INSERT. During Load this runs after the toolbar and captions
            // are set, so they keep the earlier mode while frmEnter and the Insert key follow
            // INSERT.
            try
            {
                _Despachante = null;
                _Despachante = (Despachante)_parent.getSelectedObject();
                if (_Despachante != null)
                {
                    this.txtCUIT_DESPACHANTE.Text = _Despachante.CUIT_DESPACHANTE;
                    this.txtNOMBRE.Text = _Despachante.NOMBRE;
                    // The text of UsuarioID is shown here, and frmUpdate later parses it back with
                    // Convert.ToInt32.
                    this.txtUsuarioID.Text = _Despachante.UsuarioID.ToString();
                }
                else
                    _paramMode = Alpha.Util.Crud.CRUD.INSERT;
            }
            catch (Exception e)
            {
                Alpha.Util.Log.MyLog.getLog().Error("frmDespachante->frmLoad() error:" + e.Message);
                MessageBox.Show(e.Message, "frmDespachante->frmLoad()");
            }
            finally
            {
                // The parent is marked as not cancelled even after a plain load, before anything
                // has been saved.
                if (this._parent != null)
                    _parent.cancel(false);
            }
        }

        /// <summary>
        /// Load path for EDIT mode: it only shows a notice and leaves the fields empty.
        /// </summary>
        public void frmLoadFrom()
        {
            MessageBox.Show("Implementar el load segun la clave foranea", "frmDespachante->frmLoadFrom()");
        }

        private void LoadCombos()
        {
        }

        #endregion
        /// <summary>
        /// Rebuilds the grid from scratch. It clears rows and columns, adds 25 text columns of
        /// width 45 in a fixed order, then writes each Despacho into one row by column position.
        /// Cells are set with a running index, so the order of the value assignments below must
        /// match the order in which columns are added. A column added in only one of the two places
        /// shifts every later value into the wrong column.
        /// </summary>
        private void llenarGrilla(DataGridView dgv, List<Despacho> _listDespacho)
        {
            dgv.Rows.Clear();
            dgv.Columns.Clear();
           
            // With the new-row placeholder off, RowCount counts only data rows, and
            // getTagFromSelectedRow relies on that to detect an empty grid.
            dgv.AllowUserToAddRows = false; // No agrega filas
            dgv.AutoGenerateColumns = false; // No genero Columnas
            dgv.AllowUserToDeleteRows = false;

           
                                   // DataPropertyName is set, but the rows below are filled by
                                   // hand and no data source is set, so it matters only if the
                                   // grid is later bound.
                                   DataGridViewTextBoxColumn n4dgvID = new DataGridViewTextBoxColumn();
                n4dgvID.DataPropertyName = "ID";
                n4dgvID.HeaderText = "ID";
                dgv.Columns.Add(n4dgvID);

                    n4dgvID.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvCUIT_DESPACHANTE = new DataGridViewTextBoxColumn();
                n4dgvCUIT_DESPACHANTE.DataPropertyName = "CUIT_DESPACHANTE";
                n4dgvCUIT_DESPACHANTE.HeaderText = "CUIT_DESPACHANTE";
                dgv.Columns.Add(n4dgvCUIT_DESPACHANTE);

                    n4dgvCUIT_DESPACHANTE.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvCUIT_IMPOEXPO = new DataGridViewTextBoxColumn();
                n4dgvCUIT_IMPOEXPO.DataPropertyName = "CUIT_IMPOEXPO";
                n4dgvCUIT_IMPOEXPO.HeaderText = "CUIT_IMPOEXPO";
                dgv.Columns.Add(n4dgvCUIT_IMPOEXPO);

                    n4dgvCUIT_IMPOEXPO.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvVIA = new DataGridViewTextBoxColumn();
                n4dgvVIA.DataPropertyName = "VIA";
                n4dgvVIA.HeaderText = "VIA";
                dgv.Columns.Add(n4dgvVIA);

                    n4dgvVIA.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvFECHA_OFICIALIZACION = new DataGridViewTextBoxColumn();
                n4dgvFECHA_OFICIALIZACION.DataPropertyName = "FECHA_OFICIALIZACION";
                n4dgvFECHA_OFICIALIZACION.HeaderText = "FECHA_OFICIALIZACION";
                dgv.Columns.Add(n4dgvFECHA_OFICIALIZACION);

                    n4dgvFECHA_OFICIALIZACION.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvCANAL = new DataGridViewTextBoxColumn();
                n4dgvCANAL.DataPropertyName = "CANAL";
                n4dgvCANAL.HeaderText = "CANAL";
                dgv.Columns.Add(n4dgvCANAL);

                    n4dgvCANAL.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvVENDEDOR = new DataGridViewTextBoxColumn();
                n4dgvVENDEDOR.DataPropertyName = "VENDEDOR";
                n4dgvVENDEDOR.HeaderText = "VENDEDOR";
                dgv.Columns.Add(n4dgvVENDEDOR);

                    n4dgvVENDEDOR.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvFOB = new DataGridViewTextBoxColumn();
                n4dgvFOB.DataPropertyName = "FOB";
                n4dgvFOB.HeaderText = "FOB";
                dgv.Columns.Add(n4dgvFOB);

                    n4dgvFOB.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvFOB_MONEDA = new DataGridViewTextBoxColumn();
                n4dgvFOB_MONEDA.DataPropertyName = "FOB_MONEDA";
                n4dgvFOB_MONEDA.HeaderText = "FOB_MONEDA";
                dgv.Columns.Add(n4dgvFOB_MONEDA);

                    n4dgvFOB_MONEDA.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvFLETE = new DataGridViewTextBoxColumn();
                n4dgvFLETE.DataPropertyName = "FLETE";
                n4dgvFLETE.HeaderText = "FLETE";
                dgv.Columns.Add(n4dgvFLETE);

                    n4dgvFLETE.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvFLETE_MONEDA = new DataGridViewTextBoxColumn();
                n4dgvFLETE_MONEDA.DataPropertyName = "FLETE_MONEDA";
                n4dgvFLETE_MONEDA.HeaderText = "FLETE_MONEDA";
                dgv.Columns.Add(n4dgvFLETE_MONEDA);

                    n4dgvFLETE_MONEDA.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvSEGURO = new DataGridViewTextBoxColumn();
                n4dgvSEGURO.DataPropertyName = "SEGURO";
                n4dgvSEGURO.HeaderText = "SEGURO";
                dgv.Columns.Add(n4dgvSEGURO);

                    n4dgvSEGURO.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvSEGURO_MONEDA = new DataGridViewTextBoxColumn();
                n4dgvSEGURO_MONEDA.DataPropertyName = "SEGURO_MONEDA";
                n4dgvSEGURO_MONEDA.HeaderText = "SEGURO_MONEDA";
                dgv.Columns.Add(n4dgvSEGURO_MONEDA);

                    n4dgvSEGURO_MONEDA.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvAGENTE_TRANSPORTE = new DataGridViewTextBoxColumn();
                n4dgvAGENTE_TRANSPORTE.DataPropertyName = "AGENTE_TRANSPORTE";
                n4dgvAGENTE_TRANSPORTE.HeaderText = "AGENTE_TRANSPORTE";
                dgv.Columns.Add(n4dgvAGENTE_TRANSPORTE);

                    n4dgvAGENTE_TRANSPORTE.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvNUMERO_TRANSPORTE = new DataGridViewTextBoxColumn();
                n4dgvNUMERO_TRANSPORTE.DataPropertyName = "NUMERO_TRANSPORTE";
                n4dgvNUMERO_TRANSPORTE.HeaderText = "NUMERO_TRANSPORTE";
                dgv.Columns.Add(n4dgvNUMERO_TRANSPORTE);

                    n4dgvNUMERO_TRANSPORTE.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvDOCUMENTO_TRANSPORTE = new DataGridViewTextBoxColumn();
                n4dgvDOCUMENTO_TRANSPORTE.DataPropertyName = "DOCUMENTO_TRANSPORTE";
                n4dgvDOCUMENTO_TRANSPORTE.HeaderText = "DOCUMENTO_TRANSPORTE";
                dgv.Columns.Add(n4dgvDOCUMENTO_TRANSPORTE);

                    n4dgvDOCUMENTO_TRANSPORTE.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvTOTAL_BULTOS = new DataGridViewTextBoxColumn();
                n4dgvTOTAL_BULTOS.DataPropertyName = "TOTAL_BULTOS";
                n4dgvTOTAL_BULTOS.HeaderText = "TOTAL_BULTOS";
                dgv.Columns.Add(n4dgvTOTAL_BULTOS);

                    n4dgvTOTAL_BULTOS.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvPESO_BRUTO = new DataGridViewTextBoxColumn();
                n4dgvPESO_BRUTO.DataPropertyName = "PESO_BRUTO";
                n4dgvPESO_BRUTO.HeaderText = "PESO_BRUTO";
                dgv.Columns.Add(n4dgvPESO_BRUTO);

                    n4dgvPESO_BRUTO.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvPESO_GUIA = new DataGridViewTextBoxColumn();
                n4dgvPESO_GUIA.DataPropertyName = "PESO_GUIA";
                n4dgvPESO_GUIA.HeaderText = "PESO_GUIA";
                dgv.Columns.Add(n4dgvPESO_GUIA);

                    n4dgvPESO_GUIA.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvUsuarioID = new DataGridViewTextBoxColumn();
                n4dgvUsuarioID.DataPropertyName = "UsuarioID";
                n4dgvUsuarioID.HeaderText = "UsuarioID";
                dgv.Columns.Add(n4dgvUsuarioID);

                    n4dgvUsuarioID.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvNroDespacho = new DataGridViewTextBoxColumn();
                n4dgvNroDespacho.DataPropertyName = "NroDespacho";
                n4dgvNroDespacho.HeaderText = "NroDespacho";
                dgv.Columns.Add(n4dgvNroDespacho);

                    n4dgvNroDespacho.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvCondicionVenta = new DataGridViewTextBoxColumn();
                n4dgvCondicionVenta.DataPropertyName = "CondicionVenta";
                n4dgvCondicionVenta.HeaderText = "CondicionVenta";
                dgv.Columns.Add(n4dgvCondicionVenta);

                    n4dgvCondicionVenta.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvDescripcionCondicionVenta = new DataGridViewTextBoxColumn();
                n4dgvDescripcionCondicionVenta.DataPropertyName = "DescripcionCondicionVenta";
                n4dgvDescripcionCondicionVenta.HeaderText = "DescripcionCondicionVenta";
                dgv.Columns.Add(n4dgvDescripcionCondicionVenta);

                    n4dgvDescripcionCondicionVenta.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvEstado = new DataGridViewTextBoxColumn();
                n4dgvEstado.DataPropertyName = "Estado";
                n4dgvEstado.HeaderText = "Estado";
                dgv.Columns.Add(n4dgvEstado);

                    n4dgvEstado.Width = 45;
  

                                   DataGridViewTextBoxColumn n4dgvSubregimen = new DataGridViewTextBoxColumn();
                n4dgvSubregimen.DataPropertyName = "Subregimen";
                n4dgvSubregimen.HeaderText = "Subregimen";
                dgv.Columns.Add(n4dgvSubregimen);

                    n4dgvSubregimen.Width = 45;
  
            /*********************************** Fin de la Creacion de Columnas del Grid del Aplicativo **************/

            /*********************************** Inicio de la Creacion / Carga de Columnas del Grid del Aplicativo **************/
            int irow = 0;

            // A null list leaves the grid with its columns and no rows.
            if (_listDespacho != null)
            {
                foreach (Despacho item in _listDespacho)
                {
                                           // Rows were cleared and one row is appended per item,
                                           // so irow is always the index of the row just added.
                                           dgv.Rows.Add();
                    // The row's Tag keeps the item's ID, so getTagFromSelectedRow can find the
                    // record without reading a cell.
                    dgv.Rows[irow].Tag = item.ID;
                    int i = 0;
                
			// i restarts at 0 for each row and moves up once per assignment, so ID lands in column
			// 0 and Subregimen in column 24.
			dgv[i++, irow].Value = item.ID; // ID
			dgv[i++, irow].Value = item.CUIT_DESPACHANTE; // CUIT_DESPACHANTE
			dgv[i++, irow].Value = item.CUIT_IMPOEXPO; // CUIT_IMPOEXPO
			dgv[i++, irow].Value = item.VIA; // VIA
			dgv[i++, irow].Value = item.FECHA_OFICIALIZACION; // FECHA_OFICIALIZACION
			dgv[i++, irow].Value = item.CANAL; // CANAL
			dgv[i++, irow].Value = item.VENDEDOR; // VENDEDOR
			dgv[i++, irow].Value = item.FOB; // FOB
			dgv[i++, irow].Value = item.FOB_MONEDA; // FOB_MONEDA
			dgv[i++, irow].Value = item.FLETE; // FLETE
			dgv[i++, irow].Value = item.FLETE_MONEDA; // FLETE_MONEDA
			dgv[i++, irow].Value = item.SEGURO; // SEGURO
			dgv[i++, irow].Value = item.SEGURO_MONEDA; // SEGURO_MONEDA
			dgv[i++, irow].Value = item.AGENTE_TRANSPORTE; // AGENTE_TRANSPORTE
			dgv[i++, irow].Value = item.NUMERO_TRANSPORTE; // NUMERO_TRANSPORTE
			dgv[i++, irow].Value = item.DOCUMENTO_TRANSPORTE; // DOCUMENTO_TRANSPORTE
			dgv[i++, irow].Value = item.TOTAL_BULTOS; // TOTAL_BULTOS
			dgv[i++, irow].Value = item.PESO_BRUTO; // PESO_BRUTO
			dgv[i++, irow].Value = item.PESO_GUIA; // PESO_GUIA
			dgv[i++, irow].Value = item.UsuarioID; // UsuarioID
			dgv[i++, irow].Value = item.NroDespacho; // NroDespacho
			dgv[i++, irow].Value = item.CondicionVenta; // CondicionVenta
			dgv[i++, irow].Value = item.DescripcionCondicionVenta; // DescripcionCondicionVenta
			dgv[i++, irow].Value = item.Estado; // Estado
			dgv[i++, irow].Value = item.Subregimen; // Subregimen
                    irow++;
                }
            }
            /*********************************** Fin de la Creacion / Carga de Columnas del Grid del Aplicativo **************/
        }

        /// <summary>
        /// Returns the Tag of the current cell's row as an int, or -1 when the grid has no rows, so
        /// -1 means nothing is selected. For example, if the current cell is in a row whose item
        /// had ID 57, the result is 57.
        /// </summary>
        private int getTagFromSelectedRow(DataGridView dgv)
        {
            int id = -1;
            if (dgv.RowCount > 0)
            {
                DataGridViewCell cell = dgv.CurrentCell;
                id = Convert.ToInt32(dgv.Rows[cell.RowIndex].Tag);
            }
            return id;
        }

    }
}
