/*
 * Runs a list of update scripts on a BackgroundWorker while showing a percentage bar, and closes
 * itself when the worker finishes. The scripts run one by one in list order, each reporting batch
 * progress through its GenerateProgress event. This form turns those reports into ReportProgress
 * calls that are handled on the UI thread. The first script that returns false stops the run and
 * sets Error, while each earlier script has already committed its own transaction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;
using Mis.Util.LiveUpdate;
using Alpha.Util.Log;
using System.Collections.Generic;

namespace Mis.Util.LiveUpdate
{
    public class frmUpdaterProgress : Form
    {
        private Boolean  _error = false;

        public Boolean Error
        {
            get { return _error; }
            set { _error = value; }
        }
        private SqlConnection _conn = null;
        private List<AFileSqlUpdate> listSqlUpdater;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPorcentaje;
        private System.Windows.Forms.Label lblArchivo;
        private System.Windows.Forms.ProgressBar pbCopiandoArchivo;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        public SqlConnection Conexion
        {
            get { return _conn; }
            set { _conn = value; }
        }



        public List<AFileSqlUpdate> ListSqlUpdater
        {
            get { return listSqlUpdater; }
            set { listSqlUpdater = value; }
        }



        public frmUpdaterProgress()
        {
            InitializeComponent();
        }

        private void frmGenerarReporte_Load(object sender, EventArgs e)
        {
            // Starting the worker from Load means the scripts run only once the dialog is being
            // shown.
            backgroundWorker1.RunWorkerAsync();
        }

        public void GenerateProgressEventHandler(object sender, GenerateProgressEventArgs e)
        {
            int porcentaje = 0;
            if (e.TotalProcesado == 0)
            {
                porcentaje = 0;
            }
            else
            {
                // Only the current script's batches count: with 2 scripts and 5 batches in the
                // current one, 3 processed gives 300 / 10 = 30, and each new script starts again
                // from 0.
                porcentaje = (e.TotalProcesado * 100) / (e.TotalSqls * e.TotalScripts);
            }
            // This runs on the worker thread, since ActualizarBD raises the event there;
            // ReportProgress hands the value to ProgressChanged on the UI thread.
            backgroundWorker1.ReportProgress(porcentaje);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                foreach (AFileSqlUpdate afile in listSqlUpdater)
                {
                    // Every script gets the list length as its total, which scales the percentage
                    // above.
                    afile.GenerateProgress +=new AFileSqlUpdate. CopyProgressEventHandler(GenerateProgressEventHandler);
                    if (!afile.ActualizarBD(listSqlUpdater.Count))
                    {
                        MessageBox.Show("No se pudo actualizar la base de datos. Por favor comuniquese con soporte técnico de Velvanor al 555-0100."
                               , "Actualizacion Base De Datos Seguimiento"
                               , MessageBoxButtons.OK
                               , MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        throw new Exception("Error al actualizar la base de datos TalviDex");
                    }
                }
                _error = false;
            }
            catch (Exception ee)
            {
                MyLog.getLog().Error("Error:" + ee.Message);
                MessageBox.Show(ee.Message, "frmUpdaterProgress->backgroundWorker1_DoWork");
                _error = true;
                // Rethrowing ends the worker with the exception in RunWorkerCompleted's Error, and
                // _error is already set for the owner.
                throw ee;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closes on success and failure alike; the owner learns the outcome from Error.
            this.Close();
        }

      

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // The bar keeps its default 0 to 100 range, and any exception while updating it or
                // the label is shown in a message box.
                pbCopiandoArchivo.Value = e.ProgressPercentage;
                lblPorcentaje.Text = e.ProgressPercentage.ToString() + " %";
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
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
            this.lblPorcentaje = new System.Windows.Forms.Label();
            this.lblArchivo = new System.Windows.Forms.Label();
            this.pbCopiandoArchivo = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblPorcentaje
            // 
            this.lblPorcentaje.AutoSize = true;
            this.lblPorcentaje.Location = new System.Drawing.Point(301, 35);
            this.lblPorcentaje.Name = "lblPorcentaje";
            this.lblPorcentaje.Size = new System.Drawing.Size(33, 13);
            this.lblPorcentaje.TabIndex = 6;
            this.lblPorcentaje.Text = "100%";
            // 
            // lblArchivo
            // 
            this.lblArchivo.AutoSize = true;
            this.lblArchivo.Location = new System.Drawing.Point(22, 8);
            this.lblArchivo.Name = "lblArchivo";
            this.lblArchivo.Size = new System.Drawing.Size(42, 13);
            this.lblArchivo.TabIndex = 5;
            this.lblArchivo.Text = "archivo";
            // 
            // pbCopiandoArchivo
            // 
            this.pbCopiandoArchivo.Location = new System.Drawing.Point(23, 28);
            this.pbCopiandoArchivo.Name = "pbCopiandoArchivo";
            this.pbCopiandoArchivo.Size = new System.Drawing.Size(272, 20);
            this.pbCopiandoArchivo.TabIndex = 4;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // frmGenerarReporte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 72);
            this.Controls.Add(this.lblPorcentaje);
            this.Controls.Add(this.lblArchivo);
            this.Controls.Add(this.pbCopiandoArchivo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmGenerarReporte";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmGenerarReporte";
            this.Load += new System.EventHandler(this.frmGenerarReporte_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
