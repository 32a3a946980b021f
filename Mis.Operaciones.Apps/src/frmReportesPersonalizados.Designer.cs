namespace Mis.Operaciones.Apps
{
    partial class frmReportesPersonalizados
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportesPersonalizados));
            this.bEiFechaDesde = new DevExpress.XtraBars.BarEditItem();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txNombre = new DevExpress.XtraEditors.TextEdit();
            this.txNotas = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sbCancelarEdicion = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.sbGuardarEdicion = new DevExpress.XtraEditors.SimpleButton();
            this.NuevaSeleccion = new DevExpress.XtraEditors.SimpleButton();
            this.EliminarSeleccion = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txNombre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txNotas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // bEiFechaDesde
            // 
            this.bEiFechaDesde.Caption = "Fecha Desde";
            this.bEiFechaDesde.Edit = null;
            this.bEiFechaDesde.Id = 31;
            this.bEiFechaDesde.Name = "bEiFechaDesde";
            this.bEiFechaDesde.Width = 120;
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(7, 136);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(315, 403);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(13, 61);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(116, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Nombre del Reporte:";
            // 
            // txNombre
            // 
            this.txNombre.Location = new System.Drawing.Point(135, 58);
            this.txNombre.Name = "txNombre";
            this.txNombre.Properties.MaxLength = 80;
            this.txNombre.Size = new System.Drawing.Size(621, 20);
            this.txNombre.TabIndex = 2;
            // 
            // txNotas
            // 
            this.txNotas.Location = new System.Drawing.Point(135, 83);
            this.txNotas.Name = "txNotas";
            this.txNotas.Properties.MaxLength = 250;
            this.txNotas.Size = new System.Drawing.Size(621, 40);
            this.txNotas.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(13, 85);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(86, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Observaciones:";
            // 
            // gridControl2
            // 
            this.gridControl2.Location = new System.Drawing.Point(441, 141);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(315, 398);
            this.gridControl2.TabIndex = 0;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            // 
            // sbCancelarEdicion
            // 
            this.sbCancelarEdicion.ImageIndex = 10;
            this.sbCancelarEdicion.ImageList = this.imageCollection1;
            this.sbCancelarEdicion.Location = new System.Drawing.Point(135, 9);
            this.sbCancelarEdicion.Name = "sbCancelarEdicion";
            this.sbCancelarEdicion.Size = new System.Drawing.Size(95, 34);
            this.sbCancelarEdicion.TabIndex = 5;
            this.sbCancelarEdicion.Text = "Cancelar";
            this.sbCancelarEdicion.Click += new System.EventHandler(this.sbCancelarEdicion_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "AddToLibrary_32x32.png");
            this.imageCollection1.Images.SetKeyName(1, "Edit_32x32.png");
            this.imageCollection1.Images.SetKeyName(2, "Remove_32x32.png");
            this.imageCollection1.Images.SetKeyName(3, "GenerateData_32x32.png");
            this.imageCollection1.Images.SetKeyName(4, "Back_32x32.png");
            this.imageCollection1.Images.SetKeyName(5, "Forward_32x32.png");
            this.imageCollection1.Images.SetKeyName(6, "Export_32x32.png");
            this.imageCollection1.Images.SetKeyName(7, "Print_32x32.png");
            this.imageCollection1.Images.SetKeyName(8, "Close_32x32.png");
            this.imageCollection1.Images.SetKeyName(9, "Preview_32x32.png");
            this.imageCollection1.Images.SetKeyName(10, "CloseDetails_32x32.png");
            this.imageCollection1.Images.SetKeyName(12, "SaveAndClose_32x32.png");
            this.imageCollection1.Images.SetKeyName(13, "save-as-32x32.png");
            this.imageCollection1.Images.SetKeyName(14, "close-32x32.png");
            this.imageCollection1.Images.SetKeyName(15, "folder.png");
            this.imageCollection1.Images.SetKeyName(16, "CustomerInfoCards_32x32.png");
            this.imageCollection1.Images.SetKeyName(17, "row_preferences.png");
            this.imageCollection1.Images.SetKeyName(18, "dot-chart.png");
            this.imageCollection1.Images.SetKeyName(19, "form_blue.png");
            this.imageCollection1.Images.SetKeyName(20, "cubes.png");
            this.imageCollection1.Images.SetKeyName(21, "search-button.png");
            this.imageCollection1.Images.SetKeyName(22, "save.png");
            this.imageCollection1.Images.SetKeyName(23, "table_view.png");
            this.imageCollection1.Images.SetKeyName(24, "search-button2.png");
            // 
            // sbGuardarEdicion
            // 
            this.sbGuardarEdicion.ImageIndex = 6;
            this.sbGuardarEdicion.ImageList = this.imageCollection1;
            this.sbGuardarEdicion.Location = new System.Drawing.Point(12, 9);
            this.sbGuardarEdicion.Name = "sbGuardarEdicion";
            this.sbGuardarEdicion.Size = new System.Drawing.Size(95, 34);
            this.sbGuardarEdicion.TabIndex = 4;
            this.sbGuardarEdicion.Text = "Guardar";
            this.sbGuardarEdicion.Click += new System.EventHandler(this.sbGuardarEdicion_Click);
            // 
            // NuevaSeleccion
            // 
            this.NuevaSeleccion.ImageIndex = 5;
            this.NuevaSeleccion.ImageList = this.imageCollection1;
            this.NuevaSeleccion.Location = new System.Drawing.Point(327, 221);
            this.NuevaSeleccion.Name = "NuevaSeleccion";
            this.NuevaSeleccion.Size = new System.Drawing.Size(38, 34);
            this.NuevaSeleccion.TabIndex = 4;
            this.NuevaSeleccion.Click += new System.EventHandler(this.NuevaSeleccion_Click);
            // 
            // EliminarSeleccion
            // 
            this.EliminarSeleccion.ImageIndex = 4;
            this.EliminarSeleccion.ImageList = this.imageCollection1;
            this.EliminarSeleccion.Location = new System.Drawing.Point(397, 221);
            this.EliminarSeleccion.Name = "EliminarSeleccion";
            this.EliminarSeleccion.Size = new System.Drawing.Size(38, 34);
            this.EliminarSeleccion.TabIndex = 4;
            this.EliminarSeleccion.Click += new System.EventHandler(this.EliminarSeleccion_Click);
            // 
            // frmReportesPersonalizados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 544);
            this.Controls.Add(this.sbCancelarEdicion);
            this.Controls.Add(this.EliminarSeleccion);
            this.Controls.Add(this.NuevaSeleccion);
            this.Controls.Add(this.sbGuardarEdicion);
            this.Controls.Add(this.txNotas);
            this.Controls.Add(this.txNombre);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.gridControl2);
            this.Controls.Add(this.gridControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReportesPersonalizados";
            this.ShowIcon = false;
            this.Text = "Editar Reporte";
            this.Load += new System.EventHandler(this.frmReportesPersonalizados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txNombre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txNotas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarEditItem bEiFechaDesde;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txNombre;
        private DevExpress.XtraEditors.MemoEdit txNotas;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SimpleButton sbCancelarEdicion;
        private DevExpress.XtraEditors.SimpleButton sbGuardarEdicion;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton NuevaSeleccion;
        private DevExpress.XtraEditors.SimpleButton EliminarSeleccion;
    }
}
