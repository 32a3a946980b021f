/*
 * Edits one Estado record (Nombre, Descripcion, Actualizable) in one of four CRUD modes chosen by
 * a parent form that implements IParameters. The parent must call setParent with itself and the
 * mode before the form loads. On Load the form gets an EstadoDA from SqlFactory, strips the
 * toolbar buttons that do not fit the mode, sets the title and key hints, and, outside Insert
 * mode, copies the parent's selected Estado into the text boxes. Toolbar clicks, Enter and F11
 * then route to frmInsert, frmUpdate or frmDelete, which write through EstadoDA and set the
 * parent's cancel flag to false. Escape and Salir set that flag to true instead, so the parent can
 * tell a finished action from an abandoned one.
 */
using Alpha.Util.Gui;
using Alpha.Util.Crud;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mis.Operaciones.Modelo;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;

namespace Mis.Operaciones.Apps
{
    public class frmEstado : Form, IParameters
    {
        /// <summary>
        /// Record being edited. Load fills it from the parent outside Insert mode, and frmUpdate
        /// reads the parent's selection again before saving.
        /// </summary>
        Estado _Estado;
        EstadoDA _EstadoDA;
        /// <summary>
        /// Load, frmUpdate, frmDelete and frmLoad dereference it directly, so setParent must have
        /// run before the form is shown.
        /// </summary>
        IParameters _parent;
        Parameters _param;
        /// <summary>
        /// Backs isCancel and cancel. This form only writes the cancel flag of its parent, never
        /// this one.
        /// </summary>
        bool _isCancel;
        /// <summary>
        /// Decides which toolbar buttons survive, the title text, what Load fills in and what
        /// Enter, Insert and Delete keys do.
        /// </summary>
        CRUD _paramMode;
        object _selectedObject;

        /// <summary>
        /// Designer container that owns errorProvider1 and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtNombre;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.TextBox txtDescripcion;
        private System.Windows.Forms.Label lblDescripcion;
        private System.Windows.Forms.TextBox txtActualizable;
        private System.Windows.Forms.Label lblActualizable;
        private System.Windows.Forms.Label lblShort;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton strBtnInsert;
        private System.Windows.Forms.ToolStripButton strBtnDelete;
        private System.Windows.Forms.ToolStripButton strBtnSalir;
        private System.Windows.Forms.ToolStripButton strBtnUpdate;
        private System.Windows.Forms.ToolStripButton strBtnSelect;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ErrorProvider errorProvider1;

        #region IParameters Members

        public void setSelectedObject(object value) { _selectedObject = value; }
        public object getSelectedObject() { return _selectedObject; }

        public void setParameters(Parameters value) { _param = value; }
        public Parameters getParameters() { return _param; }

        /// <summary>
        /// The mode stored here is read in Load, so it must be set before the form is shown.
        /// </summary>
        public void setParent(IParameters parent, CRUD paramMode) { _parent = parent; _paramMode = paramMode; }
        public IParameters getParent() { return _parent; }


        /// <summary>
        /// Reports the flag set through cancel(); other code can use it to learn whether a form
        /// ended without saving.
        /// </summary>
        public bool isCancel() { return _isCancel; }
        public void cancel(bool value) { _isCancel = value; }

        #endregion

        //---------------------------------------
        public frmEstado()
        {
            InitializeComponent();
        }
        //---------------------------------------
        #region Manejo del Toolbar
        //---------------------------------------
        bool isToolBar(eToolBar _toolbar, eToolBar value)
        {
            // Flag test that needs every bit of value to be set. Example: with _toolbar =
            // Insert|Delete, value Delete gives (Insert|Delete)&Delete = Delete, so true; value
            // Update gives 0, so false.
            return ((_toolbar & value) == value);
        }
        //---------------------------------------
        void RemoveItemToolBar(string nameItem)
        {
            // Looks the item up by its Name property, so each string passed in must match a Name
            // assigned in InitializeComponent.
            toolStripMenu.Items.Remove(toolStripMenu.Items[nameItem]);
        }
        //---------------------------------------
        protected void RemoveItemToolBar(eToolBar _toolbar)
        {
            // Each flag is tested on its own, so a single call with several flags OR-ed together
            // removes several buttons.
            if (isToolBar(_toolbar, eToolBar.Open)) { RemoveItemToolBar("strBtnOpen"); }
            if (isToolBar(_toolbar, eToolBar.Insert)) { RemoveItemToolBar("strBtnInsert"); }
            if (isToolBar(_toolbar, eToolBar.Delete)) { RemoveItemToolBar("strBtnDelete"); }
            if (isToolBar(_toolbar, eToolBar.Update)) { RemoveItemToolBar("strBtnUpdate"); }
            if (isToolBar(_toolbar, eToolBar.Save)) { RemoveItemToolBar("strBtnSave"); }
            if (isToolBar(_toolbar, eToolBar.Close)) { RemoveItemToolBar("strBtnClose"); }
            if (isToolBar(_toolbar, eToolBar.Search)) { RemoveItemToolBar("strBtnSearch"); }
            if (isToolBar(_toolbar, eToolBar.Print)) { RemoveItemToolBar("strBtnPrint"); }
            if (isToolBar(_toolbar, eToolBar.Exit)) { RemoveItemToolBar("strBtnSalir"); }
            if (isToolBar(_toolbar, eToolBar.Select)) { RemoveItemToolBar("strBtnSelect"); }
            if (isToolBar(_toolbar, eToolBar.Email)) { RemoveItemToolBar("strBtnEmailGo"); }
            if (isToolBar(_toolbar, eToolBar.EditSchedule)) { RemoveItemToolBar("strBtnEditSchedule"); }
            if (isToolBar(_toolbar, eToolBar.DeleteSchedule)) { RemoveItemToolBar("strBtnDeleteSchedule"); }
            if (isToolBar(_toolbar, eToolBar.AddSchedule)) { RemoveItemToolBar("strBtnAddSchedule"); }
        }
        //---------------------------------------
        protected void enableToolbar(ToolStrip toolStripBar)
        {
            // Each mode removes every flag except its own action and Exit. View also keeps Select.
            // Example: Insert leaves only strBtnInsert and strBtnSalir. A mode not listed removes
            // nothing and leaves all five buttons.
            switch (_paramMode)
            {
                case CRUD.View: //consulta
                    RemoveItemToolBar(eToolBar.Open |
                                      eToolBar.Delete |
                                      eToolBar.Insert |
                                      eToolBar.Update |
                                      eToolBar.Save |
                                      eToolBar.Close |
                                      eToolBar.Search |
                                      eToolBar.Print |
                                      eToolBar.Email |
                                      eToolBar.AddSchedule |
                                      eToolBar.EditSchedule |
                                      eToolBar.DeleteSchedule);
                    break;
                case CRUD.Insert://insercion
                    RemoveItemToolBar(eToolBar.Delete |
                                      eToolBar.Update |
                                      eToolBar.Open |
                                      eToolBar.Save |
                                      eToolBar.Select |
                                      eToolBar.Close |
                                      eToolBar.Search |
                                      eToolBar.Print |
                                      eToolBar.Email |
                                      eToolBar.AddSchedule |
                                      eToolBar.EditSchedule |
                                      eToolBar.DeleteSchedule);
                    break;
                case CRUD.Update:
                    RemoveItemToolBar(eToolBar.Insert |
                                      eToolBar.Delete |
                                      eToolBar.Open |
                                      eToolBar.Save |
                                      eToolBar.Select |
                                      eToolBar.Close |
                                      eToolBar.Search |
                                      eToolBar.Print |
                                      eToolBar.Email |
                                      eToolBar.AddSchedule |
                                      eToolBar.EditSchedule |
                                      eToolBar.DeleteSchedule);
                    break;
                case CRUD.Delete:
                    RemoveItemToolBar(eToolBar.Insert |
                                      eToolBar.Open |
                                      eToolBar.Update |
                                      eToolBar.Save |
                                      eToolBar.Select |
                                      eToolBar.Close |
                                      eToolBar.Search |
                                      eToolBar.Print |
                                      eToolBar.Email |
                                      eToolBar.AddSchedule |
                                      eToolBar.EditSchedule |
                                      eToolBar.DeleteSchedule);
                    break;
            }//switch
        }
        //---------------------------------------
        #endregion
        //---------------------------------------
        private void setTitulo()
        {
            // Resets the text on every call so the += below appends exactly one hint. For example,
            // Update gives "[ESC] Salir - [F11] Guardar Cambios y Salir".
            lblShort.Text = "[ESC] Salir ";
            switch (_paramMode)
            {
                case CRUD.View:
                    lblShort.Text += "- [F11] Salir";
                    lblTitulo.Text = "Modificando la Tarea Seleccionada.";
                    break;
                case CRUD.Insert: //Insert:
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
        //---------------------------------------
        private void frmEstado_Load(object sender, EventArgs e)
        {
            // The data-access object is created here and not in the constructor, so frmInsert,
            // frmUpdate and frmDelete work only after the form has loaded.
            _EstadoDA = SqlFactory.getEstadoDA();
            LoadCombos();
            //---------------------------------------
            enableToolbar(this.toolStripMenu);
            DecorateGui.setFocus(this.Controls);
            DecorateGui.setEnterEventAllControl(this.Controls);
            //---------------------------------------
            setTitulo();
            // Insert mode has no existing record. Every other mode casts the parent's selection to
            // Estado, which throws if the selection is another type.
            if (_paramMode != CRUD.Insert)
            {
                _Estado = (Estado)_parent.getSelectedObject();
            }
            // Keeps the plain buttons hidden whatever the designer set. Actions go through the
            // toolbar and the keys.
            btnInsert.Visible = false;
            btnDelete.Visible = false;
            btnUpdate.Visible = false;

            // View calls frmLoadFrom instead of filling the text boxes. Delete also fills them, so
            // the record being removed is visible.
            switch (_paramMode)
            {
                case CRUD.View:
                    frmLoadFrom();
                    break;
                case CRUD.Insert:
                case CRUD.Update:
                    // Insert shares this label with Update only to leave the boxes empty. Update
                    // goes on to frmLoad.
                    if (_paramMode == CRUD.Insert) break;
                    frmLoad();
                    break;
                case CRUD.Delete:
                    frmLoad();
                    break;
            }//switch
        }
        //---------------
        #region Botonera
        //
        private void strBtnInsert_Click(object sender, EventArgs e) { if (frmInsert() >= 0) Close(); }
        /// <summary>
        /// Closes whatever happened, since frmDelete returns no result to test.
        /// </summary>
        private void strBtnDelete_Click(object sender, EventArgs e) { frmDelete(); Close(); }
        private void strBtnOpen_Click(object sender, EventArgs e) { frmUpdate(); Close(); }
        private void btnInsert_Click(object sender, EventArgs e) { frmInsert(); Close(); }
        private void btnLoad_Click(object sender, EventArgs e) { frmLoad(); }
        private void btnUpdate_Click(object sender, EventArgs e) { frmUpdate(); Close(); }
        private void btnDelete_Click(object sender, EventArgs e) { frmDelete(); Close(); }
        //--------------------
        /// <summary>
        /// Cierra la form actual
        /// </summary>
        public void frmClose()
        {
            // Without a parent, Escape and Salir leave the form open.
            if (_parent != null)
            {
                // Marking the parent cancelled tells it nothing was saved. The CRUD methods set
                // the flag to false instead.
                _parent.cancel(true);
                //---------------------------------------
                Close();
            }
        }
        //---------------
        #endregion
        //---------------

        private void frmEstado_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so these keys reach the form even while a
            // text box has focus.
            switch (e.KeyCode)
            {
                case Keys.Escape://[Escape] Salir
                    frmClose();
                    e.Handled = true;
                    break;
                // Return and F11 both commit the current mode through frmEnter.
                case Keys.Return:
                    frmEnter();
                    e.Handled = true;
                    break;
                case Keys.Insert:
                    // The Insert key acts only in Insert mode and, unlike frmEnter, leaves the
                    // form open after inserting.
                    if (_paramMode != CRUD.Insert) break;
                    frmInsert();
                    e.Handled = true;
                    break;
                // The Delete key deletes and closes in Delete mode; in the others it edits text.
                case Keys.Delete:
                    if (_paramMode != CRUD.Delete) break;
                    frmDelete();
                    this.Close();
                    e.Handled = true;
                    break;
                case Keys.F11:
                    frmEnter();
                    e.Handled = true;
                    break;
            }//switch
        }
        //---------------
        private void strBtnSalir_Click(object sender, EventArgs e) { frmClose(); }
        private void strBtnUpdate_Click(object sender, EventArgs e) { frmUpdate(); Close(); }
        private void strBtnSelect_Click(object sender, EventArgs e)
        {
        }
        //--------------------
        public void frmEnter()
        {
            // Picks the action for the current mode and closes the form only when that action ends
            // in a state the parent should pick up.
            switch (_paramMode)
            {
                case CRUD.Insert:
                    // The form closes only on a result of zero or more. A failed insert returns -1
                    // and keeps the form open with the user's input. Closing without frmClose
                    // leaves the parent uncancelled, so it reloads.
                    if (frmInsert() >= 0) { Close(); }
                    break;
                case CRUD.Update:
                    // Same rule as Insert: frmUpdate returns 1 on success and -1 after a logged
                    // error, which keeps the form open.
                    if (frmUpdate() >= 0) { Close(); }
                    break;
                case CRUD.Delete:
                    // frmDelete has no result, so the form closes even after an error was shown.
                    frmDelete();  Close();
                    break;
                case CRUD.View:
                    // View only shows the record: nothing is saved, the form closes as cancelled.
                    frmClose();
                    break;
            }
        }
        //---------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and the components it holds before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //---------------------------------------
        #region Metodos CRUD
        //---------------------------------------
        //---------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.lblDescripcion = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.lblActualizable = new System.Windows.Forms.Label();
            this.txtActualizable = new System.Windows.Forms.TextBox();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblShort = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.strBtnInsert = new System.Windows.Forms.ToolStripButton();
            this.strBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.strBtnUpdate = new System.Windows.Forms.ToolStripButton();
            this.strBtnSelect = new System.Windows.Forms.ToolStripButton();
            this.strBtnSalir = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.toolStripMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new System.Drawing.Point(39, 62);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(44, 13);
            this.lblNombre.TabIndex = 2;
            this.lblNombre.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(129, 59);
            this.txtNombre.MaxLength = 1073741823;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(150, 20);
            this.txtNombre.TabIndex = 3;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new System.Drawing.Point(39, 92);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(63, 13);
            this.lblDescripcion.TabIndex = 4;
            this.lblDescripcion.Text = "Descripcion";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(129, 89);
            this.txtDescripcion.MaxLength = 50;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(150, 20);
            this.txtDescripcion.TabIndex = 5;
            // 
            // lblActualizable
            // 
            this.lblActualizable.AutoSize = true;
            this.lblActualizable.Location = new System.Drawing.Point(39, 122);
            this.lblActualizable.Name = "lblActualizable";
            this.lblActualizable.Size = new System.Drawing.Size(64, 13);
            this.lblActualizable.TabIndex = 6;
            this.lblActualizable.Text = "Actualizable";
            // 
            // txtActualizable
            // 
            this.txtActualizable.Location = new System.Drawing.Point(129, 119);
            this.txtActualizable.Name = "txtActualizable";
            this.txtActualizable.Size = new System.Drawing.Size(150, 20);
            this.txtActualizable.TabIndex = 7;
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new System.Drawing.Point(285, 83);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(130, 31);
            this.btnInsert.TabIndex = 50;
            this.btnInsert.Text = "Agregar";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Visible = false;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(285, 46);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(130, 31);
            this.btnLoad.TabIndex = 50;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Visible = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(285, 118);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(130, 31);
            this.btnUpdate.TabIndex = 50;
            this.btnUpdate.Text = "Actualizar";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(285, 155);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(130, 31);
            this.btnDelete.TabIndex = 50;
            this.btnDelete.Text = "Borrar";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lblShort
            // 
            this.lblShort.AutoSize = true;
            this.lblShort.Location = new System.Drawing.Point(75, 155);
            this.lblShort.Name = "lblShort";
            this.lblShort.Size = new System.Drawing.Size(168, 13);
            this.lblShort.TabIndex = 125;
            this.lblShort.Text = "[ESC] Salir  xxxxxxxxxxxxxxxxxxxxx";
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Location = new System.Drawing.Point(7, 39);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(181, 13);
            this.lblTitulo.TabIndex = 123;
            this.lblTitulo.Text = "Modificando xxxxxxxx Seleccionadas";
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.strBtnInsert,
            this.strBtnDelete,
            this.strBtnUpdate,
            this.strBtnSelect,
            this.strBtnSalir});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(314, 39);
            this.toolStripMenu.TabIndex = 126;
            this.toolStripMenu.Text = "toolStripMenu";
            // 
            // strBtnInsert
            // 
            this.strBtnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.strBtnInsert.Image = global::Mis.Operaciones.Apps.Resources.Agregar_32;
            this.strBtnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.strBtnInsert.Name = "strBtnInsert";
            this.strBtnInsert.Size = new System.Drawing.Size(36, 36);
            this.strBtnInsert.Text = "toolStripButton1";
            this.strBtnInsert.ToolTipText = "Agregar";
            this.strBtnInsert.Click += new System.EventHandler(this.strBtnInsert_Click);
            // 
            // strBtnDelete
            // 
            this.strBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.strBtnDelete.Image = global::Mis.Operaciones.Apps.Resources.Borrar_32;
            this.strBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.strBtnDelete.Name = "strBtnDelete";
            this.strBtnDelete.Size = new System.Drawing.Size(36, 36);
            this.strBtnDelete.Text = "toolStripButton2";
            this.strBtnDelete.ToolTipText = "Borrar";
            this.strBtnDelete.Click += new System.EventHandler(this.strBtnDelete_Click);
            // 
            // strBtnUpdate
            // 
            this.strBtnUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.strBtnUpdate.Image = global::Mis.Operaciones.Apps.Resources.Actualizar_32;
            this.strBtnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.strBtnUpdate.Name = "strBtnUpdate";
            this.strBtnUpdate.Size = new System.Drawing.Size(36, 36);
            this.strBtnUpdate.Text = "Actualizar";
            this.strBtnUpdate.Click += new System.EventHandler(this.strBtnUpdate_Click);
            // 
            // strBtnSelect
            // 
            this.strBtnSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.strBtnSelect.Image = global::Mis.Operaciones.Apps.Resources.Select_32;
            this.strBtnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.strBtnSelect.Name = "strBtnSelect";
            this.strBtnSelect.Size = new System.Drawing.Size(36, 36);
            this.strBtnSelect.Text = "toolStripButton1";
            this.strBtnSelect.ToolTipText = "Actualizar el item seleccionado";
            this.strBtnSelect.Click += new System.EventHandler(this.strBtnSelect_Click);
            // 
            // strBtnSalir
            // 
            this.strBtnSalir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.strBtnSalir.Image = global::Mis.Operaciones.Apps.Resources.Salir_32;
            this.strBtnSalir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.strBtnSalir.Name = "strBtnSalir";
            this.strBtnSalir.Size = new System.Drawing.Size(36, 36);
            this.strBtnSalir.Text = "toolStripButton4";
            this.strBtnSalir.ToolTipText = "Salir";
            this.strBtnSalir.Click += new System.EventHandler(this.strBtnSalir_Click);
            // 
            // frmEstado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 187);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblActualizable);
            this.Controls.Add(this.txtActualizable);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.lblShort);
            this.Controls.Add(this.lblTitulo);
            this.KeyPreview = true;
            this.Name = "frmEstado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Estado";
            this.Load += new System.EventHandler(this.frmEstado_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEstado_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Update: 
        /// Actualiza las columnas de un Resultado de base de datos
        /// </summary>
        public int frmUpdate()
        {
            try
            {
                // Takes the parent's current selection again rather than relying on what Load
                // stored. If there is none, a fresh Estado is passed to update.
                _Estado = (Estado)_parent.getSelectedObject();
                if (_Estado == null) _Estado = new Estado();
                _Estado.Nombre = txtNombre.Text;
                _Estado.Descripcion = txtDescripcion.Text;
                // An empty Actualizable box leaves the record's value as it was. Text such as
                // "abc" makes Convert.ToInt32 throw a FormatException, which the catch logs and
                // shows before returning -1.
                if (txtActualizable.Text != "") _Estado.Actualizable = Convert.ToInt32(txtActualizable.Text);
                _EstadoDA.update(_Estado);
                _parent.cancel(false);
                return 1;
            }
            catch (Exception ex)
            {
                // Errors are both logged and shown to the user. The -1 that follows keeps the form
                // open in frmEnter.
                Alpha.Util.Log.MyLog.getLog().Error("frmEstado->frmUpdate() error:" + ex.Message);
                MessageBox.Show(ex.Message, "frmEstado->frmUpdate()");
                return -1;
            }
            finally
            {
                // Runs on success and on failure, so after any update attempt the parent's flag
                // reads not cancelled.
                if (_parent != null) { _parent.cancel(false); }
            }
        }
        /// <summary>
        /// Insert: 
        /// Agrega las columnas a un Resultado de base de datos
        /// </summary>
        public int frmInsert()
        {
            try
            {
                // This local shadows the _Estado field, so the inserted object is not kept on the
                // form after the call.
                Estado _Estado = new Estado();
                _Estado.Nombre = txtNombre.Text;
                _Estado.Descripcion = txtDescripcion.Text;
                if (txtActualizable.Text != "") _Estado.Actualizable = Convert.ToInt32(txtActualizable.Text);
                // EstadoDA's result is passed straight through. Only an exception turns into -1.
                return _EstadoDA.insert(_Estado);
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("frmEstado->frmInsert() error:" + ex.Message);
                MessageBox.Show(ex.Message, "frmEstado->frmInsert");
                return -1;
            }
            finally
            {
                // Clears the parent's cancel flag after every insert attempt, including a failed
                // one.
                if (_parent != null) { _parent.cancel(false); }
            }
        }
        /// <summary>
        /// Delete: 
        /// Borra las columnas de un Resultado de base de datos
        /// </summary>
        public void frmDelete()
        {
            try
            {
                // If the selection is not an Estado, the as-cast yields null and the resulting
                // exception is logged and shown like any other failure.
                _EstadoDA.deleteById((_parent.getSelectedObject() as Estado).ID);
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("frmEstado->frmDelete() error:" + ex.Message);
                MessageBox.Show(ex.Message, "frmEstado->frmDelete()");
            }
            finally
            {
                // Clears the parent's cancel flag whether or not the delete went through.
                if (_parent != null) { _parent.cancel(false); }
            }
        }
        /// <summary>
        /// Load: 
        /// Obtiene un Resultado de la base de datos a través del ID recibido
        /// </summary>
        public void frmLoad()
        {
            try
            {
                // Clears the field first, so a failed cast below leaves it null rather than
                // holding an older record.
                _Estado = null;
                //obtengo el item seleccionado
                _Estado = (Estado)_parent.getSelectedObject();
                if (_Estado != null)
                {
                    txtNombre.Text = _Estado.Nombre;
                    txtDescripcion.Text = _Estado.Descripcion;
                    txtActualizable.Text = _Estado.Actualizable.ToString();
                }
                else
                {
                    // With no selection the form switches itself to Insert mode. The toolbar and
                    // title already set in Load are not changed.
                    _paramMode = CRUD.Insert;
                }
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("frmEstado->frmLoad() error:" + ex.Message);
                MessageBox.Show(ex.Message, "frmEstado->frmLoad()");
            }
            finally
            {
                // Loading a record also leaves the parent marked as not cancelled.
                if (_parent != null) { _parent.cancel(false); }
            }
        }

        //---------------
        public void frmLoadFrom()
        {
            MessageBox.Show("Implementar el load segun la clave foranea", "frmEstado->frmLoadFrom()");
        }
        #endregion

        //---------------
        private void LoadCombos()
        { 
        
        }
        //---------------
        int getTagFromSelectedRow(DataGridView dgv)
        {
            // Returns the Tag of the row that holds the current cell, converted to int, or -1 for
            // an empty grid. Example: current cell in row 2 whose Tag is 7 gives 7.
            if (dgv.RowCount > 0)
            {
                int ID;
                DataGridViewCell cell = dgv.CurrentCell;
                ID = Convert.ToInt32(dgv.Rows[cell.RowIndex].Tag);
                return ID;
            }
            return -1;
        }
        //---------------

    }
}
