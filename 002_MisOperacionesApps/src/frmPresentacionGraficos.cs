using System.Windows.Forms;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// The charts shown in the main window's second panel (bbiGraficos).
    /// </summary>
    public class frmPresentacionGraficos : Form
    {
        public frmPresentacionGraficos()
        {
        }
    }
}
