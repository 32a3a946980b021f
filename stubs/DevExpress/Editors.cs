// Part of the DevExpress stand-in (see Utils.cs): editors, their repository items, and the
// vertical grid types the main form declares.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class ChangingEventArgs : CancelEventArgs
    {
    }

    /// <summary>The items of a combo.</summary>
    public class ComboBoxItemCollection : Coleccion<object>
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor, shared by the editors that use it.</summary>
    public class RepositoryItem : Component
    {
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            DropDownRows = 7;
        }

        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; }
        internal event EventHandler Cambio;

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; Cambio?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Fills a WinForms combo with the items, as a drop-down list when the text cannot be edited.</summary>
        internal void Llenar(ComboBox combo)
        {
            object elegido = combo.SelectedItem;
            combo.Items.Clear();
            combo.Items.AddRange(Items.ToArray());
            combo.DropDownStyle = TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            combo.MaxDropDownItems = Math.Max(1, DropDownRows);
            if (elegido != null && combo.Items.Contains(elegido))
                combo.SelectedItem = elegido;
        }
    }

    public class RepositoryItemDateEdit : RepositoryItem { }
    public class RepositoryItemCheckEdit : RepositoryItem { }
    public class RepositoryItemLookUpEdit : RepositoryItem { }
    public class RepositoryItemTrackBar : RepositoryItem { }
    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
        public Image Image { get; set; }
        public bool SingleClick { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem, ISupportInitialize
    {
        public int MaxLength { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
}

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        public new ImageCollection ImageList { get; set; }
        public new int ImageIndex { get; set; }
    }

    /// <summary>A button that stays pressed: a click flips Checked.</summary>
    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public class PanelControl : Panel { }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties { get; private set; }
    }

    public class MemoEdit : TextBox
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            Properties = new RepositoryItemMemoEdit();
        }

        public RepositoryItemMemoEdit Properties { get; private set; }
    }

    /// <summary>
    /// A date typed in the culture's short format; DateTime is DateTime.MinValue while the text is
    /// not a date.
    /// </summary>
    public class DateEdit : TextBox
    {
        public System.DateTime DateTime
        {
            get { return Fecha(Text) ?? System.DateTime.MinValue; }
            set { Text = value.ToShortDateString(); }
        }

        /// <summary>The date a text holds, or null.</summary>
        public static System.DateTime? Fecha(string texto)
        {
            System.DateTime fecha;
            return System.DateTime.TryParse(texto, out fecha) ? fecha : (System.DateTime?)null;
        }
    }

    /// <summary>A combo whose items are those of Properties; its text can be typed too.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox();
            Properties.Items.Cambio += (s, e) => Properties.Llenar(this);
        }

        public RepositoryItemComboBox Properties { get; private set; }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : Control { }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class CategoryRow { }
    public class EditorRow { }
}
