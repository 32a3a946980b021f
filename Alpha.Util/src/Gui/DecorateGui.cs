using System.Drawing;
using System.Windows.Forms;

namespace Alpha.Util.Gui
{
    /// <summary>
    /// Behaviour shared by the edit forms' input boxes, applied to every box in a form.
    /// </summary>
    public static class DecorateGui
    {
        /// <summary>The box that has the focus is highlighted.</summary>
        public static void setFocus(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is TextBoxBase || control is ComboBox)
                {
                    control.Enter += (s, e) => ((Control)s).BackColor = Color.LightYellow;
                    control.Leave += (s, e) => ((Control)s).BackColor = SystemColors.Window;
                }
                setFocus(control.Controls);
            }
        }

        /// <summary>Enter in a box moves to the next one, as Tab does.</summary>
        public static void setEnterEventAllControl(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is TextBoxBase || control is ComboBox)
                {
                    control.KeyPress += (s, e) =>
                    {
                        if (e.KeyChar != (char)Keys.Return)
                            return;
                        e.Handled = true;
                        Control box = (Control)s;
                        box.Parent.SelectNextControl(box, true, true, true, true);
                    };
                }
                setEnterEventAllControl(control.Controls);
            }
        }
    }
}
