// Part of the DevExpress stand-in (see Utils.cs): print preview and printing of a grid, with a
// header and a footer of three slots each (left, centre, right) whose tokens are filled in on
// every page.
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
        /// <summary>
        /// This stub stores LineAlignment but never reads it, so header and footer lines are drawn
        /// at a fixed height, unlike the library.
        /// </summary>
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

    /// <summary>
    /// Prints a grid's visible columns and rows as they are shown. The preview draws the pages
    /// itself (Mono's preview needs an installed printer); Imprimir sends them to a printer.
    /// </summary>
    public class PrintableComponentLink
    {
        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
            PageHeaderFooter = new PageHeaderFooter();
        }

        /// <summary>
        /// This stub only stores the PrintingSystem: pages are drawn and printed without it.
        /// </summary>
        public PrintingSystem PrintingSystem { get; private set; }
        public object Component { get; set; }
        public object PageHeaderFooter { get; private set; }
        public bool Landscape { get; set; }

        private ColumnView Vista
        {
            // Only a GridControl can be printed in this stub, and any other Component makes this
            // cast throw. The library's link also prints other printable components.
            get { return (ColumnView)((GridControl)Component).MainView; }
        }

        public void ShowPreviewDialog()
        {
            Size hoja = Landscape ? new Size(1169, 827) : new Size(827, 1169);
            var margen = new Rectangle(50, 60, hoja.Width - 100, hoja.Height - 120);
            var paginas = new List<Bitmap>();
            int fila = 0;
            do
            {
                var imagen = new Bitmap(hoja.Width, hoja.Height);
                using (Graphics g = Graphics.FromImage(imagen))
                {
                    g.Clear(Color.White);
                    fila = Dibujar(g, margen, fila, paginas.Count + 1);
                }
                paginas.Add(imagen);
            } while (fila < Vista.RowCount);

            int actual = 0;
            using (var vista = new Form { Text = "Vista Previa", Size = new Size(1000, 720), StartPosition = FormStartPosition.CenterScreen })
            {
                var hojaVista = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Gray, Image = paginas[0] };
                var barra = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
                var numero = new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };
                Action mostrar = () => { hojaVista.Image = paginas[actual]; numero.Text = (actual + 1) + " de " + paginas.Count; };
                var anterior = new Button { Text = "Anterior" };
                anterior.Click += (s, e) => { if (actual > 0) { actual--; mostrar(); } };
                var siguiente = new Button { Text = "Siguiente" };
                siguiente.Click += (s, e) => { if (actual < paginas.Count - 1) { actual++; mostrar(); } };
                var imprimir = new Button { Text = "Imprimir" };
                imprimir.Click += (s, e) => Imprimir();
                barra.Controls.AddRange(new Control[] { imprimir, anterior, siguiente, numero });
                vista.Controls.Add(hojaVista);
                vista.Controls.Add(barra);
                mostrar();
                vista.ShowDialog();
            }
            paginas.ForEach(p => p.Dispose());
        }

        private void Imprimir()
        {
            var documento = new PrintDocument();
            documento.DefaultPageSettings.Landscape = Landscape;
            int fila = 0, pagina = 0;
            documento.PrintPage += (s, e) =>
            {
                fila = Dibujar(e.Graphics, e.MarginBounds, fila, ++pagina);
                e.HasMorePages = fila < Vista.RowCount;
            };
            try
            {
                using (var dialogo = new PrintDialog { Document = documento })
                    if (dialogo.ShowDialog() == DialogResult.OK)
                        documento.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Imprimir");
            }
        }

        /// <summary>Draws one page from row fila on; gives the first row of the next page.</summary>
        private int Dibujar(Graphics g, Rectangle margen, int fila, int pagina)
        {
            ColumnView view = Vista;
            var partes = (PageHeaderFooter)PageHeaderFooter;
            List<GridColumn> columnas = view.Columns.Where(c => c.Visible).ToList();
            using (var letra = new Font("Arial", 8))
            using (var negrita = new Font("Arial", 8, FontStyle.Bold))
            using (var celda = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter })
            {
                float alto = letra.GetHeight(g) + 4;
                int porPagina = Math.Max(1, (int)((margen.Height - 4 * alto) / alto));
                int paginas = Math.Max(1, (view.RowCount + porPagina - 1) / porPagina);
                Franja(g, partes.Header.Content, negrita, margen.Left, margen.Top - alto, margen.Width, pagina, paginas);
                float ancho = columnas.Count == 0 ? margen.Width : (float)margen.Width / columnas.Count;
                float y = margen.Top + alto;
                for (int j = 0; j < columnas.Count; j++)
                    g.DrawString(columnas[j].Caption, negrita, Brushes.Black, new RectangleF(margen.Left + j * ancho, y, ancho, alto), celda);
                for (int n = 0; n < porPagina && fila < view.RowCount; n++, fila++)
                {
                    y += alto;
                    for (int j = 0; j < columnas.Count; j++)
                        g.DrawString(view.GetRowCellDisplayText(fila, columnas[j]), letra, Brushes.Black, new RectangleF(margen.Left + j * ancho, y, ancho, alto), celda);
                }
                Franja(g, partes.Footer.Content, letra, margen.Left, margen.Bottom, margen.Width, pagina, paginas);
            }
            return fila;
        }

        /// <summary>Draws up to three texts at the left, centre and right of a line.</summary>
        private static void Franja(Graphics g, List<string> textos, Font letra, float x, float y, float ancho, int pagina, int paginas)
        {
            StringAlignment[] alineaciones = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < textos.Count && i < 3; i++)
            {
                // Only these three tokens are replaced here. Other tokens the library fills in,
                // such as [Time Printed] or [Page #], print as typed.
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
