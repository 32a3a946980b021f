// Part of the DevExpress stand-in (see Utils.cs): print preview of a grid, with a header and a
// footer of three slots each (left, centre, right) whose tokens are filled in on every page.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment { None, Near, Center, Far }

    public class XlsExportOptions
    {
        public bool ShowGridLines { get; set; }
    }

    public class PrintingSystem : Component
    {
        public PrintingSystem()
        {
        }

        public PrintingSystem(IContainer container)
        {
            container.Add(this);
        }
    }

    public class PageHeaderArea
    {
        public PageHeaderArea()
        {
            Content = new List<string>();
        }

        public List<string> Content { get; private set; }
        public BrickAlignment LineAlignment { get; set; }
    }

    public class PageHeaderFooter
    {
        public PageHeaderFooter()
        {
            Header = new PageHeaderArea();
            Footer = new PageHeaderArea();
        }

        public PageHeaderArea Header { get; private set; }
        public PageHeaderArea Footer { get; private set; }
    }

    /// <summary>Prints a grid's visible columns and rows as they are shown.</summary>
    public class PrintableComponentLink
    {
        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
            PageHeaderFooter = new PageHeaderFooter();
        }

        public PrintingSystem PrintingSystem { get; private set; }
        public object Component { get; set; }
        public object PageHeaderFooter { get; private set; }
        public bool Landscape { get; set; }

        public void ShowPreviewDialog()
        {
            var view = (ColumnView)((GridControl)Component).MainView;
            var partes = (PageHeaderFooter)PageHeaderFooter;
            List<GridColumn> columnas = view.Columns.Where(c => c.Visible).ToList();
            var documento = new PrintDocument();
            documento.DefaultPageSettings.Landscape = Landscape;
            int fila = 0, pagina = 0;
            documento.BeginPrint += (s, e) => { fila = 0; pagina = 0; };
            documento.PrintPage += (s, e) =>
            {
                using (var letra = new Font("Arial", 8))
                using (var negrita = new Font("Arial", 8, FontStyle.Bold))
                {
                    Rectangle margen = e.MarginBounds;
                    float alto = letra.GetHeight(e.Graphics) + 4;
                    int porPagina = Math.Max(1, (int)((margen.Height - 4 * alto) / alto));
                    int paginas = Math.Max(1, (view.RowCount + porPagina - 1) / porPagina);
                    pagina++;
                    Franja(e.Graphics, partes.Header.Content, negrita, margen.Left, margen.Top - alto, margen.Width, pagina, paginas);
                    float ancho = columnas.Count == 0 ? margen.Width : (float)margen.Width / columnas.Count;
                    float y = margen.Top + alto;
                    for (int j = 0; j < columnas.Count; j++)
                        e.Graphics.DrawString(columnas[j].Caption, negrita, Brushes.Black, new RectangleF(margen.Left + j * ancho, y, ancho, alto));
                    for (int n = 0; n < porPagina && fila < view.RowCount; n++, fila++)
                    {
                        y += alto;
                        for (int j = 0; j < columnas.Count; j++)
                            e.Graphics.DrawString(view.GetRowCellDisplayText(fila, columnas[j]), letra, Brushes.Black, new RectangleF(margen.Left + j * ancho, y, ancho, alto));
                    }
                    Franja(e.Graphics, partes.Footer.Content, letra, margen.Left, margen.Bottom, margen.Width, pagina, paginas);
                    e.HasMorePages = fila < view.RowCount;
                }
            };
            using (var vista = new PrintPreviewDialog { Document = documento, Width = 1000, Height = 700 })
                vista.ShowDialog();
        }

        /// <summary>Draws up to three texts at the left, centre and right of a line.</summary>
        private static void Franja(Graphics g, List<string> textos, Font letra, float x, float y, float ancho, int pagina, int paginas)
        {
            StringAlignment[] alineaciones = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < textos.Count && i < 3; i++)
            {
                string texto = textos[i]
                    .Replace("[Date Printed]", DateTime.Now.ToShortDateString())
                    .Replace("[User Name]", Environment.UserName)
                    .Replace("[Page # of Pages #]", pagina + " de " + paginas);
                using (var formato = new StringFormat { Alignment = alineaciones[i] })
                    g.DrawString(texto, letra, Brushes.Black, new RectangleF(x, y, ancho, letra.GetHeight(g) + 4), formato);
            }
        }
    }
}
