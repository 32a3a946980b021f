using System.Windows.Forms;
using Alpha.Util.Crud;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// Adds, changes or deletes one CUIT of the list in frmListCuitAFIP.
    /// </summary>
    public class frmCuitAFIP : Form
    {
        public frmCuitAFIP()
        {
        }

        public void setParent(IParameters parent, CRUD paramMode)
        {
        }
    }
}
