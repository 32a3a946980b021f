/*
 * Shows a small modal dialog with a label, a text box and an OK button, and returns the text
 * typed.
 */
using System.Windows.Forms;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// Asks for one line of text.
    /// </summary>
    public static class Prompt
    {
        /// <summary>The text typed and accepted with OK; "" when the dialog is closed otherwise.</summary>
        public static string ShowDialog(string text, string caption)
        {
            // ShowDialog does not dispose a form when it closes, so using frees it. The text is
            // read before that.
            using (var dialogo = new Form())
            {
                dialogo.Text = caption;
                dialogo.ClientSize = new System.Drawing.Size(360, 110);
                dialogo.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialogo.StartPosition = FormStartPosition.CenterScreen;
                dialogo.MaximizeBox = false;
                dialogo.MinimizeBox = false;
                var etiqueta = new Label { Left = 12, Top = 12, Width = 336, Text = text };
                var texto = new TextBox { Left = 12, Top = 38, Width = 336 };
                // The button's DialogResult closes the dialog with OK, and AcceptButton makes
                // Enter do the same.
                var aceptar = new Button { Text = "OK", Left = 268, Top = 72, Width = 80, DialogResult = DialogResult.OK };
                dialogo.Controls.AddRange(new Control[] { etiqueta, texto, aceptar });
                dialogo.AcceptButton = aceptar;
                // Closing by the title bar gives Cancel, so the result is "" and cannot be told
                // apart from OK on an empty box.
                return dialogo.ShowDialog() == DialogResult.OK ? texto.Text : "";
            }
        }
    }
}
