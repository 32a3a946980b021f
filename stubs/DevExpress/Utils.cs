// STAND-IN for the DevExpress WinForms controls, a commercial product that no registry serves:
// the types and members the program uses, and only those, built on plain System.Windows.Forms
// controls and doing the real work (grid, ribbon, editors, nav bar, export, print preview).
// Cosmetic members are plain properties. This file: DevExpress.Utils and the namespaces the
// program imports without using any of their types.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum ToolTipType { Default, Standard, SuperTip }

    public enum ToolTipLocation { Default, BottomCenter, BottomLeft, BottomRight, TopCenter, TopLeft, TopRight }

    /// <summary>Look of a control or of a grid column's cells.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        internal event EventHandler Cambio;

        public Font Font { get; set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Cambio?.Invoke(this, EventArgs.Empty); }
        }
    }

    /// <summary>The stored images of an ImageCollection; none are stored here.</summary>
    public class ImageCollectionStreamer
    {
    }

    /// <summary>Images by index; the program ships none, so each index gives null.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
            Images = new ImageList();
        }

        public ImageCollection(IContainer container) : this()
        {
            container.Add(this);
        }

        public ImageList Images { get; private set; }
        public Size ImageSize { get; set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>No images are stored here: every index gives null, and key names are not kept.</summary>
        public class ImageList
        {
            public Image this[int index]
            {
                get { return null; }
            }

            public void SetKeyName(int index, string name)
            {
            }
        }
    }

    /// <summary>Tooltips and hints on controls, shown with a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip tip = new ToolTip();

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public ToolTipType ToolTipType { get; set; }
        public DefaultBoolean CloseOnClick { get; set; }

        public int AutoPopDelay
        {
            get { return tip.AutoPopDelay; }
            set { tip.AutoPopDelay = value; }
        }

        public void SetToolTip(Control control, string text)
        {
            tip.SetToolTip(control, text);
        }

        public void ShowHint(string text, Control control, ToolTipLocation location)
        {
            tip.Show(text, control, 0, control.Height, AutoPopDelay);
        }
    }

    /// <summary>A collection that tells its owner when an item is added or the items change.</summary>
    public class Coleccion<T> : Collection<T>
    {
        private readonly Action<T> alAgregar;
        public event EventHandler Cambio;

        public Coleccion() : this(null)
        {
        }

        public Coleccion(Action<T> alAgregar)
        {
            this.alAgregar = alAgregar;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            alAgregar?.Invoke(item);
            Cambio?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Cambio?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Cambio?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Utils.Menu { public static class MenuNamespace { } }
namespace DevExpress.Data.Filtering { public static class FilteringNamespace { } }
namespace DevExpress.XtraEditors.DXErrorProvider { public static class DXErrorProviderNamespace { } }
namespace DevExpress.XtraGrid.Repository { public static class GridRepositoryNamespace { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public static class GridViewInfoNamespace { } }
namespace DevExpress.XtraGrid.Views.Layout { public static class LayoutNamespace { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { public static class LayoutViewInfoNamespace { } }
namespace DevExpress.XtraPrintingLinks { public static class PrintingLinksNamespace { } }
