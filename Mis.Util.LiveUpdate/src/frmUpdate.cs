/*
 * Lists the pending update scripts of a Sqls folder under the application path and, on
 * confirmation, runs them through the frmUpdaterProgress dialog. On load it picks the files whose
 * name contains NameFilesUpdate and whose number is above Version. It sorts them by number, shows
 * their names in the grid, and closes itself if there are none. The caller reads Error and
 * getCancel after ShowDialog returns, and both stay false when nothing was pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Alpha.Util.Log;

namespace Mis.Util.LiveUpdate
{
    public class frmUpdate : Form 
    {
        /// <summary>
        /// Scripts picked at load, sorted ascending by number; the progress dialog receives this
        /// same list.
        /// </summary>
        private List<AFileSqlUpdate> _list;
        private Int32 _version;
        private Boolean _error = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgvDirectorio;

        public string NameFilesUpdate
        {
            get { return nameFilesUpdate;}
            set { nameFilesUpdate = value; }
        }

        public Int32 Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public Boolean Error
        {
            get { return _error; }
            set { _error = value; }
        }

        private Boolean _cancel = false;

        public Boolean getCancel()
        {
            return _cancel;
        }

        public void setCancel(Boolean cancel)
        {
            _cancel = cancel;
        }

        private string nameFilesUpdate = "";

        public frmUpdate()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (_list.Count > 0)
                {
                    frmUpdaterProgress frmUpdate = new frmUpdaterProgress();
                    frmUpdate.ListSqlUpdater = _list;
                    frmUpdate.ShowDialog();
                    // Error is read after ShowDialog returns, by which time the worker has
                    // finished and the progress form has closed itself.
                    if (frmUpdate.Error)
                    {
                        MessageBox.Show("No se puedo actualizar la base de datos TalviDex. Comuniquese con soporte. "
                               , "Actualizador Base De Datos Seguimiento"
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        _error = true;
                    }
                    frmUpdate.Dispose();

                }
                this.Close();
            }
            catch (Exception ee)
            {
                MyLog.getLog().Error("Error:" + ee.Message);
                MessageBox.Show(ee.Message, "frmUpdate->btnOk_Click");
                MessageBox.Show(ee.Message, "Error actualizando la base de datos.");
                // On an exception the form stays open, with the cancel flag set.
                setCancel(true);
            }
        }

        private void frmLoadScript(string pathSqlScript)
        {
            // Files numbered at or below Version are skipped, and Sort orders the rest by number
            // through CompareTo.
            _list = FileSqlUpdateDA.getFileSql(pathSqlScript, nameFilesUpdate, _version);
            if (_list.Count > 0)
            {
                _list.Sort();
                llenarGrilla(_list);
            }
        }

        private void frmUpdate_Load(object sender, EventArgs e)
        {
            // The path is built from the folder cached by Configuracion.getAppPath and created if
            // missing, so a new, empty folder gives no scripts rather than an exception.
            string pathSqlScript = Configuracion.getAppPath() + @"\Sqls";
            Logger.Debug(@"pathSqlScript:" + pathSqlScript);
            if (!Directory.Exists(pathSqlScript))
            {
                Directory.CreateDirectory(pathSqlScript);
            }
            doHeaderGrilla();
            frmLoadScript(pathSqlScript);
            if (_list.Count == 0)
            {
                // Closing inside Load ends ShowDialog at once, so the caller sees neither cancel
                // nor error.
                this.Close();
            }
        }

        private void doHeaderGrilla()
        {
            dgvDirectorio.Rows.Clear();
            dgvDirectorio.Columns.Clear();
            dgvDirectorio.AllowUserToAddRows = false;
            dgvDirectorio.AutoGenerateColumns = false;
            dgvDirectorio.AllowUserToDeleteRows = false;

            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Nombre";
            col.HeaderText = "Nombre";
            dgvDirectorio.Columns.Add(col);
            col.Width = 200;
        }

        private void llenarGrilla(List<AFileSqlUpdate> list)
        {
            // Rows are appended after any existing ones; each row's Tag holds its script object
            // and its only cell holds the file name.
            int rowNro = dgvDirectorio.Rows.Count;
            foreach (AFileSqlUpdate file in list)
            {
                dgvDirectorio.Rows.Add();
                dgvDirectorio.Rows[rowNro].Tag = file;
                int col = 0;

                dgvDirectorio[col++, rowNro].Value = file.NameFile;
                rowNro++;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The flag is set after Close, but for a modal form Close ends the dialog only once
            // this handler returns, so the caller still sees it.
            this.Close();
            setCancel(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvDirectorio = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDirectorio)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(69, 293);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 27);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Aceptar";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(236, 293);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgvDirectorio
            // 
            this.dgvDirectorio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDirectorio.Location = new System.Drawing.Point(9, 12);
            this.dgvDirectorio.Name = "dgvDirectorio";
            this.dgvDirectorio.Size = new System.Drawing.Size(394, 265);
            this.dgvDirectorio.TabIndex = 2;
            // 
            // frmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 324);
            this.Controls.Add(this.dgvDirectorio);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "frmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actializador de Base de datos";
            this.Load += new System.EventHandler(this.frmUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDirectorio)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
