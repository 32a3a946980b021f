using System;
using System.Windows.Forms;
using Alpha.Util.Crud;
using Alpha.Util.Gui;
using Alpha.Util.Log;
using Mis.Operaciones.Modelo;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// Adds, changes or deletes one CUIT of the list in frmListCuitAFIP, which passes itself and
    /// the mode (INSERT, UPDATE or DELETE); in UPDATE and DELETE the CUIT is the list's selected
    /// object.
    /// </summary>
    public partial class frmCuitAFIP : Form, IParameters
    {
        private CuitAFIP _CuitAFIP = null;
        private CuitAFIPDA _CuitAFIPDA = null;
        private IParameters _parent;
        private Parameters _param;
        private bool _isCancel = false;
        private CRUD _paramMode;
        private object _selectedObject = null;

        public void setSelectedObject(object value) { _selectedObject = value; }
        public object getSelectedObject() { return _selectedObject; }
        public void setParameters(Parameters value) { _param = value; }
        public Parameters getParameters() { return _param; }
        public void setParent(IParameters parent, CRUD paramMode) { _parent = parent; _paramMode = paramMode; }
        public IParameters getParent() { return _parent; }
        public bool isCancel() { return _isCancel; }
        public void cancel(bool value) { _isCancel = value; }

        public frmCuitAFIP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each mode keeps only its own button and Salir.
        /// </summary>
        private void enableToolbar()
        {
            if (_paramMode != CRUD.INSERT) toolStripMenu.Items.Remove(strBtnInsert);
            if (_paramMode != CRUD.UPDATE) toolStripMenu.Items.Remove(strBtnUpdate);
            if (_paramMode != CRUD.DELETE) toolStripMenu.Items.Remove(strBtnDelete);
        }

        private void setTitulo()
        {
            lblShort.Text = "[ESC] Salir ";
            switch (_paramMode)
            {
                case CRUD.INSERT:
                    lblShort.Text += "- [F11] Agregar y Salir";
                    lblTitulo.Text = "Agregando Nuevo CUIT.";
                    break;
                case CRUD.UPDATE:
                    lblShort.Text += "- [F11] Guardar Cambios y Salir";
                    lblTitulo.Text = "Modificando el CUIT Seleccionado.";
                    break;
                case CRUD.DELETE:
                    lblShort.Text += "- [DEL] Borrar y Salir";
                    lblTitulo.Text = "Borrando el CUIT Seleccionado.";
                    break;
            }
        }

        private void frmCuitAFIP_Load(object sender, EventArgs e)
        {
            _CuitAFIPDA = SqlFactory.getCuitAFIPDA();
            enableToolbar();
            DecorateGui.setFocus(Controls);
            DecorateGui.setEnterEventAllControl(Controls);
            setTitulo();
            if (_paramMode != CRUD.INSERT)
            {
                frmLoad();
            }
        }

        private void strBtnInsert_Click(object sender, EventArgs e)
        {
            frmInsert();
            Close();
        }

        private void strBtnUpdate_Click(object sender, EventArgs e)
        {
            frmUpdate();
            Close();
        }

        private void strBtnDelete_Click(object sender, EventArgs e)
        {
            frmDelete();
            Close();
        }

        private void strBtnSalir_Click(object sender, EventArgs e)
        {
            frmClose();
        }

        public void frmClose()
        {
            if (_parent != null)
            {
                _parent.cancel(true);
                Close();
            }
        }

        private void frmCuitAFIP_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    frmClose();
                    break;
                case Keys.Delete:
                    if (_paramMode != CRUD.DELETE) break;
                    frmDelete();
                    Close();
                    e.Handled = true;
                    break;
                case Keys.Return:
                case Keys.F11:
                    frmEnter();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Runs the mode's action; after an insert or update the window closes only when it
        /// succeeded, so the user can correct the boxes.
        /// </summary>
        public void frmEnter()
        {
            switch (_paramMode)
            {
                case CRUD.INSERT:
                    // Closing without frmClose leaves the list uncancelled, so it reloads.
                    if (frmInsert() >= 0) Close();
                    break;
                case CRUD.UPDATE:
                    if (frmUpdate() >= 0) Close();
                    break;
                case CRUD.DELETE:
                    frmDelete();
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Copies the boxes into the CUIT. An empty CUIT or a UsuarioID that is not a number
        /// throws before anything changes; an empty UsuarioID keeps the value it had.
        /// </summary>
        private void leerCampos(CuitAFIP cuitAFIP)
        {
            if (txtCUIT.Text.Trim() == "")
                throw new ApplicationException("Ingrese el CUIT.");
            int usuarioID = txtUsuarioID.Text == "" ? cuitAFIP.UsuarioID : Convert.ToInt32(txtUsuarioID.Text);
            cuitAFIP.CUIT = txtCUIT.Text.Trim();
            cuitAFIP.Descripcion = txtDescripcion.Text;
            cuitAFIP.UsuarioID = usuarioID;
        }

        /// <summary>
        /// Saves the boxes into the selected CUIT; gives the rows changed, or -1 when it failed.
        /// </summary>
        public int frmUpdate()
        {
            try
            {
                _CuitAFIP = (CuitAFIP)_parent.getSelectedObject();
                leerCampos(_CuitAFIP);
                return _CuitAFIPDA.update(_CuitAFIP);
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("frmCuitAFIP->frmUpdate() error:" + e.Message);
                MessageBox.Show(e.Message, "frmCuitAFIP->frmUpdate()");
                return -1;
            }
            finally
            {
                if (_parent != null) _parent.cancel(false);
            }
        }

        /// <summary>
        /// Adds a CUIT from the boxes; gives its new ID, or -1 when it failed.
        /// </summary>
        public int frmInsert()
        {
            try
            {
                CuitAFIP item = new CuitAFIP();
                leerCampos(item);
                return _CuitAFIPDA.insert(item);
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("frmCuitAFIP->frmInsert() error:" + e.Message);
                MessageBox.Show(e.Message, "frmCuitAFIP->frmInsert");
                return -1;
            }
            finally
            {
                if (_parent != null) _parent.cancel(false);
            }
        }

        public void frmDelete()
        {
            try
            {
                _CuitAFIPDA.DeleteById((_parent.getSelectedObject() as CuitAFIP).ID);
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("frmCuitAFIP->frmDelete() error:" + e.Message);
                MessageBox.Show(e.Message, "frmCuitAFIP->frmDelete()");
            }
            finally
            {
                if (_parent != null) _parent.cancel(false);
            }
        }

        /// <summary>
        /// Shows the selected CUIT in the boxes.
        /// </summary>
        public void frmLoad()
        {
            _CuitAFIP = (CuitAFIP)_parent.getSelectedObject();
            txtCUIT.Text = _CuitAFIP.CUIT;
            txtDescripcion.Text = _CuitAFIP.Descripcion;
            txtUsuarioID.Text = _CuitAFIP.UsuarioID.ToString();
        }
    }
}
