// Part of the DevExpress stand-in (see Utils.cs): bar items and the ribbon. The ribbon shows a
// tab per visible page and, for the selected page, its groups with a button or an editor per
// item link; a click raises the item's ItemClick with the link, whose LinkedObject is the link
// collection of the group the link sits in.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public class ItemCancelEventArgs : CancelEventArgs
    {
    }

    /// <summary>One place where an item is shown.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, object linkedObject)
        {
            Item = item;
            LinkedObject = linkedObject;
        }

        public BarItem Item { get; private set; }
        public object LinkedObject { get; private set; }
    }

    public class BarItem : Component
    {
        private bool enabled = true;
        private BarItemVisibility visibility;
        private string caption;
        internal readonly List<BarItemLink> Links = new List<BarItemLink>();
        internal event EventHandler Cambio;

        public string Name { get; set; }
        public int Id { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value; Avisar(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Avisar(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Avisar(); }
        }

        protected void Avisar()
        {
            Cambio?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>What a click on the link does: ItemClick with the item and that link.</summary>
        public void PerformClick(BarItemLink link)
        {
            if (Enabled)
                ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>An editor on a bar; EditValue is the typed value (a date, or the chosen item).</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;

        public BarEditItem()
        {
            Width = 120;
        }

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// Neither event is ever raised in this stub. DevExpress raises ShowingEditor before an
        /// item's editor opens, and a handler can cancel it there. It raises ShownEditor once the
        /// editor is open.
        /// </summary>
        public event EventHandler<ItemCancelEventArgs> ShowingEditor;
        public event EventHandler<ItemClickEventArgs> ShownEditor;

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; Avisar(); }
        }
    }

    /// <summary>A panel shown as a popup; here it is only hidden.</summary>
    public class PopupControlContainer : Panel
    {
        public void HidePopup()
        {
            Visible = false;
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>The links of a group; each link's LinkedObject is this collection.</summary>
    public class RibbonPageGroupItemLinkCollection : List<BarItemLink>
    {
        internal RibbonPageGroupItemLinkCollection(RibbonPageGroup pageGroup)
        {
            PageGroup = pageGroup;
        }

        public RibbonPageGroup PageGroup { get; private set; }

        public BarItemLink Add(BarItem item)
        {
            var link = new BarItemLink(item, this);
            Add(link);
            item.Links.Add(link);
            return link;
        }
    }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup()
        {
            ItemLinks = new RibbonPageGroupItemLinkCollection(this);
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public RibbonPageGroupItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonPage : Component
    {
        private bool visible = true;
        internal RibbonControl Ribbon;

        public RibbonPage()
        {
            Groups = new Coleccion<RibbonPageGroup>();
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public Coleccion<RibbonPageGroup> Groups { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Ribbon?.Armar(); }
        }
    }

    /// <summary>A set of pages shown together, such as the detail pages.</summary>
    public class RibbonPageCategory : Component
    {
        private bool visible = true;
        internal RibbonControl Ribbon;

        public RibbonPageCategory()
        {
            Pages = new Coleccion<RibbonPage>(p => { p.Ribbon = Ribbon; Ribbon?.Armar(); });
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public Coleccion<RibbonPage> Pages { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Ribbon?.Armar(); }
        }
    }

    public class RibbonControl : Control
    {
        private readonly FlowLayoutPanel pestanas = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, WrapContents = false };
        private readonly FlowLayoutPanel grupos = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
        private readonly List<Control> controlesDeLinks = new List<Control>();
        private readonly HashSet<BarItem> vigilados = new HashSet<BarItem>();
        private RibbonPage selectedPage;
        private bool refrescando;

        public RibbonControl()
        {
            Height = 130;
            Controls.Add(grupos);
            Controls.Add(pestanas);
            Pages = new Coleccion<RibbonPage>(p => { p.Ribbon = this; Armar(); });
            PageCategories = new Coleccion<RibbonPageCategory>(c =>
            {
                c.Ribbon = this;
                foreach (RibbonPage p in c.Pages)
                    p.Ribbon = this;
                Armar();
            });
        }

        /// <summary>The pages of the default category.</summary>
        public Coleccion<RibbonPage> Pages { get; private set; }
        public Coleccion<RibbonPageCategory> PageCategories { get; private set; }

        private IEnumerable<RibbonPage> PaginasVisibles
        {
            get
            {
                return Pages.Where(p => p.Visible)
                    .Concat(PageCategories.Where(c => c.Visible).SelectMany(c => c.Pages.Where(p => p.Visible)));
            }
        }

        /// <summary>The selected page; when it is hidden, the first visible page is selected.</summary>
        public RibbonPage SelectedPage
        {
            get
            {
                if (selectedPage == null || !PaginasVisibles.Contains(selectedPage))
                    selectedPage = PaginasVisibles.FirstOrDefault();
                return selectedPage;
            }
            set
            {
                selectedPage = value;
                Armar();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Armar();
        }

        /// <summary>Builds the tabs of the visible pages and the groups of the selected one.</summary>
        internal void Armar()
        {
            RibbonPage actual = SelectedPage;
            SuspendLayout();
            foreach (Control c in pestanas.Controls.Cast<Control>().Concat(grupos.Controls.Cast<Control>()).ToList())
                c.Dispose();
            controlesDeLinks.Clear();
            foreach (RibbonPage pagina in PaginasVisibles)
            {
                RibbonPage p = pagina;
                var pestana = new RadioButton { Text = p.Text, Appearance = Appearance.Button, Checked = p == actual, TextAlign = ContentAlignment.MiddleCenter };
                pestana.Size = new Size(TextRenderer.MeasureText(p.Text ?? "", pestana.Font).Width + 24, 24);
                pestana.Click += (s, e) => SelectedPage = p;
                pestanas.Controls.Add(pestana);
            }
            if (actual != null)
            {
                foreach (RibbonPageGroup grupo in actual.Groups)
                    grupos.Controls.Add(ArmarGrupo(grupo));
            }
            ResumeLayout();
        }

        private Control ArmarGrupo(RibbonPageGroup grupo)
        {
            var cuadro = new GroupBox { Text = grupo.Text, Height = 95 };
            var fila = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            cuadro.Controls.Add(fila);
            foreach (BarItemLink link in grupo.ItemLinks)
            {
                Control control = link.Item is BarEditItem ? ArmarEditor(link) : ArmarBoton(link);
                control.Tag = link;
                controlesDeLinks.Add(control);
                fila.Controls.Add(control);
                if (vigilados.Add(link.Item))
                    link.Item.Cambio += (s, e) => Refrescar((BarItem)s);
                Refrescar(control);
            }
            cuadro.Width = fila.GetPreferredSize(Size.Empty).Width + 12;
            return cuadro;
        }

        private Control ArmarBoton(BarItemLink link)
        {
            var boton = new Button { Text = link.Item.Caption, Size = new Size(76, 60) };
            boton.Click += (s, e) => link.Item.PerformClick(link);
            return boton;
        }

        private Control ArmarEditor(BarItemLink link)
        {
            var item = (BarEditItem)link.Item;
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            panel.Controls.Add(new Label { Text = item.Caption, AutoSize = true });
            Control editor;
            var combo = item.Edit as RepositoryItemComboBox;
            if (combo != null)
            {
                var lista = new ComboBox { Width = item.Width };
                EventHandler llenar = (s, e) =>
                {
                    refrescando = true;
                    combo.Llenar(lista);
                    refrescando = false;
                };
                llenar(null, EventArgs.Empty);
                combo.Items.Cambio += llenar;
                combo.Cambio += llenar;
                lista.Disposed += (s, e) =>
                {
                    combo.Items.Cambio -= llenar;
                    combo.Cambio -= llenar;
                };
                lista.SelectedIndexChanged += (s, e) =>
                {
                    if (!refrescando)
                        item.EditValue = lista.SelectedItem;
                };
                lista.TextUpdate += (s, e) => item.EditValue = lista.Text;
                editor = lista;
            }
            else
            {
                // Any repository item other than a combo gets a plain text box whose text is read
                // as a date. In DevExpress each repository item type brings its own editor, such
                // as the calendar drop-down of RepositoryItemDateEdit.
                var fecha = new TextBox { Width = item.Width };
                fecha.TextChanged += (s, e) =>
                {
                    if (!refrescando)
                        item.EditValue = DateEdit.Fecha(fecha.Text);
                };
                editor = fecha;
            }
            panel.Controls.Add(editor);
            return panel;
        }

        private void Refrescar(BarItem item)
        {
            foreach (Control control in controlesDeLinks.Where(c => ((BarItemLink)c.Tag).Item == item).ToList())
                Refrescar(control);
        }

        /// <summary>Shows the item's state: enabled, visible, and an editor's value.</summary>
        private void Refrescar(Control control)
        {
            BarItem item = ((BarItemLink)control.Tag).Item;
            (item is BarEditItem ? control.Controls[0] : control).Text = item.Caption;
            control.Enabled = item.Enabled;
            // Only Never hides the control. OnlyInCustomizing and OnlyInRuntime are shown here
            // just like Always, while DevExpress shows an OnlyInCustomizing item only while the
            // bars are being customized.
            control.Visible = item.Visibility != BarItemVisibility.Never;
            var editItem = item as BarEditItem;
            if (editItem == null)
                return;
            refrescando = true;
            try
            {
                MostrarValor(editItem, control.Controls[1]);
            }
            finally
            {
                refrescando = false;
            }
        }

        private static void MostrarValor(BarEditItem editItem, Control editor)
        {
            var lista = editor as ComboBox;
            if (lista != null)
            {
                if (editItem.EditValue == null)
                    lista.SelectedIndex = -1;
                else if (lista.Items.Contains(editItem.EditValue))
                    lista.SelectedItem = editItem.EditValue;
                else if (lista.DropDownStyle == ComboBoxStyle.DropDown)
                    lista.Text = editItem.EditValue.ToString();
                return;
            }
            if (!editor.Focused)
                editor.Text = editItem.EditValue is DateTime ? ((DateTime)editItem.EditValue).ToShortDateString() : "";
        }
    }
}
