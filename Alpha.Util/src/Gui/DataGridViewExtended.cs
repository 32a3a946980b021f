using System.Windows.Forms;

namespace Alpha.Util.Gui
{
    /// <summary>
    /// The grid of the list forms.
    /// </summary>
    public class DataGridViewExtended : DataGridView
    {
    }
}
