namespace Mis.Operaciones.Apps
{
    partial class frmWait
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picAjax;
        private System.Windows.Forms.Label lbTextoPreload;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWait));
            this.picAjax = new System.Windows.Forms.PictureBox();
            this.lbTextoPreload = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picAjax)).BeginInit();
            this.SuspendLayout();
            // 
            // picAjax
            // 
            this.picAjax.BackColor = System.Drawing.Color.WhiteSmoke;
            this.picAjax.Image = ((System.Drawing.Image)(resources.GetObject("picAjax.Image")));
            this.picAjax.Location = new System.Drawing.Point(120, 89);
            this.picAjax.Name = "picAjax";
            this.picAjax.Size = new System.Drawing.Size(50, 50);
            this.picAjax.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAjax.TabIndex = 10;
            this.picAjax.TabStop = false;
            // 
            // lbTextoPreload
            // 
            this.lbTextoPreload.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTextoPreload.AutoSize = true;
            this.lbTextoPreload.BackColor = System.Drawing.Color.Transparent;
            this.lbTextoPreload.ForeColor = System.Drawing.Color.DimGray;
            this.lbTextoPreload.Location = new System.Drawing.Point(70, 159);
            this.lbTextoPreload.Name = "lbTextoPreload";
            this.lbTextoPreload.Size = new System.Drawing.Size(145, 13);
            this.lbTextoPreload.TabIndex = 11;
            this.lbTextoPreload.Text = "Cargando, espere por favor...";
            // 
            // frmWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.picAjax);
            this.Controls.Add(this.lbTextoPreload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmWait";
            this.Opacity = 0.7D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmWait";
            this.Load += new System.EventHandler(this.frmWait_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAjax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
