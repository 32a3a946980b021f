/*
 * Shows a borderless, semi-transparent waiting overlay; built with a calling form, it takes that
 * form's size and location and shifts its image and label by half the size difference to keep them
 * centred.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mis.Operaciones.Apps
{
    public partial class frmWait : Form
    {
        Point mLocationInicialPic = new Point();
        Point mLocationInicialLab = new Point();
        Size mSizeInicialPreload = new Size();
        public bool Finaliza;
        int factorEscalaX = 0;
        int factorEscalaY = 0;

        public frmWait(Form _formInvocador)
        {
            InitializeComponent();
            inicializarPreload(_formInvocador);
        }

        public frmWait()
        {
            InitializeComponent();
        }

        private void frmWait_Load(object sender, EventArgs e)
        {

        }

        private void inicializarPreload(Form _form)
        {

            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowInTaskbar = false;
            mLocationInicialPic = picAjax.Location;
            mLocationInicialLab = lbTextoPreload.Location;
            // Captured before the resize because the shifts use the original size; e.g. a 600x400
            // caller and the 284x261 designer size give shifts of 158 and 69, moving the image
            // from (120,89) to (278,158).
            mSizeInicialPreload = this.Size;
            this.Size = _form.Size;
            this.Location = _form.Location;
            factorEscalaX = (_form.Size.Width - mSizeInicialPreload.Width) / 2;
            factorEscalaY = (_form.Size.Height - mSizeInicialPreload.Height) / 2;
            mLocationInicialPic.X = mLocationInicialPic.X + factorEscalaX;
            mLocationInicialPic.Y = mLocationInicialPic.Y + factorEscalaY;
            mLocationInicialLab.X = mLocationInicialLab.X + factorEscalaX;
            mLocationInicialLab.Y = mLocationInicialLab.Y + factorEscalaY;
            picAjax.Location = new Point(mLocationInicialPic.X, mLocationInicialPic.Y);
            lbTextoPreload.Location = new Point(mLocationInicialLab.X, mLocationInicialLab.Y);
            this.ResumeLayout();
        }

    }
}
