/*
 * Edits one ImpoExpo record (CUIT_IMPOEXPO, NOMBRE, UsuarioID) in a mode (Insert, Update, Delete
 * or Load) that the parent sets through setParent before the form is shown. On Load the form gets
 * its data access object from SqlFactory, trims the toolbar to the mode's action plus Exit, sets
 * the hint and title labels, and in every mode but Insert takes the record from the parent's
 * getSelectedObject. The toolbar, the hidden buttons and the keys all lead into frmInsert,
 * frmUpdate or frmDelete, which copy the text boxes into an ImpoExpo and call ImpoExpoDA. Each of
 * those calls parent.cancel(false) in its finally block, while Escape and Salir go through
 * frmClose, which calls cancel(true), so the parent can read isCancel to tell a save from an
 * abandoned dialog.
 */
using Alpha.Util.Crud;
using Alpha.Util.Gui;
using Alpha.Util.Log;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;
using Mis.Operaciones.Modelo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mis.Operaciones.Apps
{
    public partial class frmImpoExpo : Form, IParameters
    {
        /// <summary>
        /// The record on screen; it is reassigned from the parent's selection in Load, frmLoad and
        /// frmUpdate.
        /// </summary>
        private ImpoExpo _ImpoExpo;
        /// <summary>
        /// Assigned in frmImpoExpo_Load, so the insert, update and delete methods rely on the form
        /// having loaded first.
        /// </summary>
        private ImpoExpoDA _ImpoExpoDA = null;

        /// <summary>
        /// The caller; the Load handler, frmUpdate, frmDelete and frmLoad read its selected object,
        /// and the save and close paths set its cancel flag.
        /// </summary>
        private IParameters _parent = null;
        private Parameters _param = null;
        private bool _isCancel;
        /// <summary>
        /// The mode chosen by the parent; frmLoad changes it to Insert when the parent has no
        /// selection.
        /// </summary>
        private CRUD _paramMode;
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
        /// Must run before the form is shown, because frmImpoExpo_Load reads both _parent and
        /// _paramMode.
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

        public frmImpoExpo()
        {
            InitializeComponent();
        }

        //sirve para detectar si la toolbar del formulario tiene opciones
        private bool isToolBar(eToolBar _toolbar, eToolBar value)
        {
            return (_toolbar & value) == value;
        }

        /// <summary>
        /// Looks the item up by its Name property, which is the designer field name such as
        /// "strBtnInsert".
        /// </summary>
        private void RemoveItemToolBar(string nameItem)
        {
            toolStripMenu.Items.Remove(toolStripMenu.Items[nameItem]);
        }

        /// <summary>
        /// Each flag set in the mask removes the item with the matching name; of the names listed,
        /// only strBtnInsert, strBtnDelete, strBtnUpdate, strBtnSelect and strBtnSalir are designer
        /// items on this toolbar.
        /// </summary>
        protected void RemoveItemToolBar(eToolBar _toolbar)
        {
            if (isToolBar(_toolbar, eToolBar.Open))
            { this.RemoveItemToolBar("strBtnOpen"); }

            if (isToolBar(_toolbar, eToolBar.Insert))
            { this.RemoveItemToolBar("strBtnInsert"); }

            if (isToolBar(_toolbar, eToolBar.Delete))
            { this.RemoveItemToolBar("strBtnDelete"); }

            if (isToolBar(_toolbar, eToolBar.Update))
            { this.RemoveItemToolBar("strBtnUpdate"); }

            if (isToolBar(_toolbar, eToolBar.Save))
            { this.RemoveItemToolBar("strBtnSave"); }

            if (isToolBar(_toolbar, eToolBar.Cancel))
            { this.RemoveItemToolBar(""); }

            if (isToolBar(_toolbar, eToolBar.Search))
            { this.RemoveItemToolBar("strBtnSearch"); }

            if (isToolBar(_toolbar, eToolBar.Print))
            { this.RemoveItemToolBar("strBtnPrint"); }

            if (isToolBar(_toolbar, eToolBar.Exit))
            { this.RemoveItemToolBar("strBtnSalir"); }

            if (isToolBar(_toolbar, eToolBar.Select))
            { this.RemoveItemToolBar("strBtnSelect"); }

            if (isToolBar(_toolbar, eToolBar.EmailGo))
            { this.RemoveItemToolBar("strBtnEmailGo"); }

            if (isToolBar(_toolbar, eToolBar.EditSchedule))
            { this.RemoveItemToolBar("strBtnEditSchedule"); }

            if (isToolBar(_toolbar, eToolBar.DeleteSchedule))
            { this.RemoveItemToolBar("strBtnDeleteSchedule"); }

            if (isToolBar(_toolbar, eToolBar.AddSchedule))
            { this.RemoveItemToolBar("strBtnAddSchedule"); }
        }

        protected void enableToolbar(ToolStrip toolStripBar)
        {
            // A mode without a case here leaves all five toolbar buttons in place.
            switch (_paramMode)
            {
                case CRUD.Insert:
                    // The complement clears only the Insert and Exit bits, so isToolBar is false
                    // for those two and true for every other flag. In Insert mode this removes
                    // Delete, Update and Select and keeps Insert and Salir.
                    this.RemoveItemToolBar(~(eToolBar.Insert | eToolBar.Exit));
                    break;

                case CRUD.Delete:
                    this.RemoveItemToolBar(~(eToolBar.Delete | eToolBar.Exit));
                    break;

                case CRUD.Update:
                    this.RemoveItemToolBar(~(eToolBar.Update | eToolBar.Exit));
                    break;

                case CRUD.Load:
                    this.RemoveItemToolBar(~(eToolBar.Select | eToolBar.Exit));
                    break;
            }
        }

        private void setTitulo()
        {
            // The base hint is rebuilt on each call and the mode's shortcut text is appended to
            // it; Load and Update use the same wording.
            lblShort.Text = "[ESC] Salir ";
            switch (_paramMode)
            {
                case CRUD.Load:
                    lblShort.Text += "- [F11] Guardar Cambios y Salir";
                    lblTitulo.Text = "Modificando la Tarea Seleccionada.";
                    break;

                case CRUD.Insert:
                    lblShort.Text += "- [F11] Agregar y Salir";
                    lblTitulo.Text = "Agregando Nueva Tarea.";
                    break;

                case CRUD.Update:
                    lblShort.Text += "- [F11] Guardar Cambios y Salir";
                    lblTitulo.Text = "Modificando la Tarea Seleccionada.";
                    break;

                case CRUD.Delete:
                    lblShort.Text += "- [DEL] Borrar y Salir";
                    lblTitulo.Text = "Borrando la Tarea Seleccionada.";
                    break;
            }
        }

        private void frmImpoExpo_Load(object sender, EventArgs e)
        {
            // Obtained before anything else, because the save methods reached from the toolbar and
            // keys use it.
            _ImpoExpoDA = SqlFactory.getImpoExpoDA();

            LoadCombos();
            enableToolbar(toolStripMenu);
            DecorateGui.setFocus(this.Controls);
            DecorateGui.setEnterEventAllControl(this.Controls);
            setTitulo();

            // The direct cast lets a null selection through but throws if the parent holds some
            // other type; Insert mode starts with blank fields instead.
            if (_paramMode != CRUD.Insert)
            {
                _ImpoExpo = (ImpoExpo)_parent.getSelectedObject();
            }

            // The plain buttons stay hidden in every mode, so the toolbar and the keys are the
            // only way to act.
            btnInsert.Visible = false;
            btnDelete.Visible = false;
            btnUpdate.Visible = false;

            switch (_paramMode)
            {
                case CRUD.Load:
                    // frmLoadFrom only shows a message and fills no fields.
                    this.frmLoadFrom();
                    break;

                case CRUD.Insert:
                    break;

                case CRUD.Update:
                    if (_paramMode == CRUD.Insert) return;
                    // Update and Delete fill the text boxes from the selection; frmLoad switches
                    // the mode to Insert if the selection is null.
                    this.frmLoad();
                    break;

                case CRUD.Delete:
                    this.frmLoad();
                    break;
            }
        }

        /// <summary>
        /// The toolbar and button handlers close whatever the save returns, unlike frmEnter, which
        /// keeps the form open on a negative result.
        /// </summary>
        private void strBtnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
            Close();
        }

        private void strBtnDelete_Click(object sender, EventArgs e)
        {
            frmDelete();
            Close();
        }

        private void strBtnOpen_Click(object sender, EventArgs e)
        {
            frmUpdate();
            Close();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
            Close();
        }

        /// <summary>
        /// Reloads the fields from the parent's selection without closing the form.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            this.frmLoad();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            frmUpdate();
            Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.frmDelete();
            Close();
        }

        /// <summary>
        /// Flags the parent as cancelled so it skips reloading; with no parent nothing happens and
        /// the form stays open.
        /// </summary>
        public void frmClose()
        {
            if (_parent != null)
            {
                _parent.cancel(true);
                Close();
            }
        }

        private void frmImpoExpo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    frmClose();
                    break;

                // Return and F11 both commit through frmEnter, which picks the action from the
                // mode.
                case Keys.Return:
                    this.frmEnter();
                    e.Handled = true;
                    break;

                // Unlike the toolbar and button handlers, the Insert key keeps the dialog open
                // after saving, so repeated presses add further records; only in Insert mode.
                case Keys.Insert:
                    if (_paramMode != CRUD.Insert) break;
                    this.frmInsert();
                    e.Handled = true;
                    break;

                // With KeyPreview on, the form sees Delete before the focused text box, so only in
                // Delete mode does this key delete the selected record; otherwise it edits text.
                case Keys.Delete:
                    if (_paramMode != CRUD.Delete) break;
                    this.frmDelete();
                    Close();
                    e.Handled = true;
                    break;

                case Keys.F11:
                    this.frmEnter();
                    e.Handled = true;
                    break;
            }
            return;
        }

        private void strBtnSalir_Click(object sender, EventArgs e)
        {
            this.frmClose();
        }

        private void strBtnUpdate_Click(object sender, EventArgs e)
        {
            frmUpdate();
            Close();
        }

        private void strBtnSelect_Click(object sender, EventArgs e)
        {
        }

        public void frmEnter()
        {
            switch (_paramMode)
            {
                case CRUD.Insert:
                    // The dialog stays open on a negative result so the user can correct the
                    // fields after the error message; on success it closes without frmClose, so
                    // the parent sees no cancel and reloads.
                    if (frmInsert() >= 0) { Close(); }
                    break;

                case CRUD.Update:
                    if (frmUpdate() >= 0) { Close(); }
                    break;

                case CRUD.Delete:
                    frmDelete();
                    Close();
                    break;

                case CRUD.Load:
                    // Load mode saves as an insert and, on success, clears the parent's cancel
                    // flag again after closing.
                    if (frmInsert() >= 0) { Close(); _parent.cancel(false); }
                    break;
            }
        }

        /// <summary>
        /// Returns 1 on success and -1 after showing the error. Because the finally block clears
        /// the parent's cancel flag, a failed update still reports "not cancelled" to the parent.
        /// </summary>
        public int frmUpdate()
        {
            try
            {
                _ImpoExpo = (ImpoExpo)_parent.getSelectedObject();
                // With no selection a fresh ImpoExpo is built, so the update still runs using only
                // the typed values.
                if (_ImpoExpo==null) { _ImpoExpo = new ImpoExpo(); }
                   _ImpoExpo.CUIT_IMPOEXPO = this.txtCUIT_IMPOEXPO.Text;
                _ImpoExpo.NOMBRE = this.txtNOMBRE.Text;
                // An empty box leaves UsuarioID as it was. "42" becomes 42, while "abc" throws a
                // FormatException that the catch turns into -1.
                if (txtUsuarioID.Text != "")
                { _ImpoExpo.UsuarioID = Convert.ToInt32(txtUsuarioID.Text); }

   
                _ImpoExpoDA.ImpoExpoUpDate(_ImpoExpo);

                _parent.cancel(false);
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmImpoExpo->frmUpdate()");
                return -1;
            }
            finally
            {
                if (_parent != null) { _parent.cancel(false); }
            }
        }

        public int frmInsert()
        {
            // A new item on each call, so repeated Insert key presses never share a record.
            ImpoExpo item = new ImpoExpo();

            try
            {
                item.CUIT_IMPOEXPO = this.txtCUIT_IMPOEXPO.Text;
                item.NOMBRE = this.txtNOMBRE.Text;
                if (txtUsuarioID.Text != "")
                { item.UsuarioID = Convert.ToInt32(txtUsuarioID.Text); }

                // Returns the data layer's result as it is; frmEnter treats any value of 0 or more
                // as success.
                return _ImpoExpoDA.ImpoExpoInsert(item);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmImpoExpo->frmInsert");
                return -1;
            }
            finally
            {
                if (_parent != null) { _parent.cancel(false); }
            }
        }

        /// <summary>
        /// Deletes by the pair CUIT_IMPOEXPO and UsuarioID taken from the parent's selection. If
        /// the selection is null or not an ImpoExpo, the as cast yields null and the resulting
        /// NullReferenceException is logged and shown. Callers close the form either way.
        /// </summary>
        public void frmDelete()
        {
            try
            {
                string _CUIT_IMPOEXPO = (_parent.getSelectedObject() as ImpoExpo).CUIT_IMPOEXPO;
                int _UsuarioID = (_parent.getSelectedObject() as ImpoExpo).UsuarioID;

                _ImpoExpoDA.ImpoExpoDeleteById( _CUIT_IMPOEXPO , _UsuarioID );
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("frmImpoExpo->frmDelete() error:" + e.Message);
                MessageBox.Show(e.Message, "frmImpoExpo->frmDelete()");
            }
            finally
            {
                if (_parent != null) { _parent.cancel(false); }
            }
        }

        /// <summary>
        /// Copies the parent's selection into the text boxes. When there is no selection it
        /// switches to Insert mode, so a later frmEnter inserts instead of updating.
        /// </summary>
        public void frmLoad()
        {
            try
            {
                _ImpoExpo = null;
                _ImpoExpo = (ImpoExpo)_parent.getSelectedObject();
                if (_ImpoExpo != null)
                {
                       txtCUIT_IMPOEXPO.Text = _ImpoExpo.CUIT_IMPOEXPO;
                   txtNOMBRE.Text = _ImpoExpo.NOMBRE;
                   // The integer is shown as text, for example 7 as "7", which frmUpdate and
                   // frmInsert parse back with Convert.ToInt32.
                   txtUsuarioID.Text = _ImpoExpo.UsuarioID.ToString();
                   
                }
                else
                {
                    _paramMode = CRUD.Insert;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "frmImpoExpo->frmLoad()");
            }
            finally
            {
                if (_parent != null) { _parent.cancel(false); }
            }
        }

        public void frmLoadFrom()
        {
            MessageBox.Show("Implementar el load segun la clave foranea", "frmImpoExpo->frmLoadFrom()");
        }

        private void LoadCombos()
        {
        }

        /// <summary>
        /// Reads the Tag of the row holding the current cell as an int, and returns -1 for an empty
        /// grid. A null Tag converts to 0.
        /// </summary>
        private int getTagFromSelectedRow(DataGridView dgv)
        {
            if (dgv.RowCount > 0)
            {
                int tag;
                DataGridViewCell cell = dgv.CurrentCell;
                tag = Convert.ToInt32(dgv.Rows[cell.RowIndex].Tag);
                return tag;
            }
            else
            {
                return -1;
            }
        }
    }
}
