// Part of the DevExpress stand-in (see Utils.cs): the nav bar, groups stacked top-down, each
// with a header that folds it, and either a container of controls or a list of link items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; private set; }
    }

    public class NavBarItem : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public event EventHandler<NavBarLinkEventArgs> LinkClicked;

        internal void Pulsar()
        {
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(this));
        }
    }

    /// <summary>Holds the controls shown inside a group.</summary>
    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarGroup : Component
    {
        private bool visible = true;
        private bool expanded = true;
        internal NavBarControl Owner;

        public NavBarGroup()
        {
            // In this stub, ItemLinks holds the NavBarItem objects themselves, while the library's
            // ItemLinks holds NavBarItemLink objects made when an item is added. Adding an item
            // lays out the bar again here, but removing one does not.
            ItemLinks = new Coleccion<NavBarItem>(i => Owner?.Armar());
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public Coleccion<NavBarItem> ItemLinks { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Owner?.Armar(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Owner?.Armar(); }
        }
    }

    public class NavBarControl : Panel
    {
        public NavBarControl()
        {
            AutoScroll = true;
            // In this stub, removing a group keeps it on screen until something else triggers a
            // layout, because only adding calls Armar. The library updates the bar at once.
            Groups = new Coleccion<NavBarGroup>(g => { g.Owner = this; Armar(); });
        }

        public Coleccion<NavBarGroup> Groups { get; private set; }

        /// <summary>Lays out the visible groups top-down.</summary>
        internal void Armar()
        {
            SuspendLayout();
            foreach (Control c in Controls.Cast<Control>().Where(c => !(c is NavBarGroupControlContainer)).ToList())
                c.Dispose();
            foreach (Control c in Controls)
                c.Visible = false;
            int y = 0;
            int ancho = ClientSize.Width;
            foreach (NavBarGroup grupo in Groups.Where(g => g.Visible))
            {
                NavBarGroup g = grupo;
                var encabezado = new Button { Text = g.Caption, Bounds = new Rectangle(0, y, ancho, 24), TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat, BackColor = SystemColors.ControlDark };
                encabezado.Click += (s, e) => g.Expanded = !g.Expanded;
                Controls.Add(encabezado);
                y += 24;
                if (!g.Expanded)
                    continue;
                if (g.ControlContainer != null)
                {
                    NavBarGroupControlContainer contenedor = g.ControlContainer;
                    int alto = contenedor.Controls.Cast<Control>().Select(c => c.Bottom).DefaultIfEmpty(0).Max() + 6;
                    if (contenedor.Parent != this)
                        Controls.Add(contenedor);
                    contenedor.Bounds = new Rectangle(0, y, ancho, alto);
                    contenedor.Visible = true;
                    y += alto;
                }
                foreach (NavBarItem item in g.ItemLinks)
                {
                    NavBarItem i = item;
                    var enlace = new LinkLabel { Text = i.Caption, Bounds = new Rectangle(12, y + 2, ancho - 12, 20) };
                    enlace.LinkClicked += (s, e) => i.Pulsar();
                    Controls.Add(enlace);
                    y += 24;
                }
            }
            ResumeLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Groups != null)
                Armar();
        }
    }
}
