using System.Windows.Forms;

namespace Mis.Operaciones.Apps.Forms
{
    /// <summary>
    /// Downloads the declarations from the customs portal (Sincronizar).
    /// </summary>
    public class frmObternerInformacion : Form
    {
        public frmObternerInformacion()
        {
        }
    }
}
