using System.Windows.Forms;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// The items of one despacho, opened from the main grid.
    /// </summary>
    public class frmDetalleDJAI : Form
    {
        public frmDetalleDJAI(string nroDespacho)
        {
        }
    }
}
