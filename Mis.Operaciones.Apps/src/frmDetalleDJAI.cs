/*
 * Shows the items of one despacho, read-only, in a grid that fills the window. The constructor
 * only keeps the number and builds the grid. The Load handler asks the data layer for that
 * despacho's items and binds them. Escape closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// The items of one despacho, opened from the main grid.
    /// </summary>
    public class frmDetalleDJAI : Form
    {
        private readonly string _nroDespacho;
        private readonly DataGridView dgvItems;

        public frmDetalleDJAI(string nroDespacho)
        {
            _nroDespacho = nroDespacho;
            dgvItems = new DataGridView
            {
                Name = "dgvItems",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false
            };
            Controls.Add(dgvItems);
            Text = "Detalle del despacho " + nroDespacho;
            ClientSize = new System.Drawing.Size(900, 400);
            StartPosition = FormStartPosition.CenterParent;
            // Lets the form see Escape even while the grid has focus.
            KeyPreview = true;
            // The query runs on Load, when the window is first shown, not in the constructor.
            Load += frmDetalleDJAI_Load;
            KeyDown += frmDetalleDJAI_KeyDown;
        }

        private void frmDetalleDJAI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void frmDetalleDJAI_Load(object sender, EventArgs e)
        {
            List<DespachoItems> items = SqlFactory.getDespachoItemsDA().SelectByNroDespacho(_nroDespacho);
            // Null is a failed query; the data layer has logged it.
            if (items == null)
            {
                MessageBox.Show("No se pudieron leer los items del despacho " + _nroDespacho);
                // The window stays open with an empty grid.
                return;
            }
            // Binding the list makes one column per public property of DespachoItems.
            dgvItems.DataSource = items;
            // Hides Empresa. The loop then sends each listed column to the last place in turn, so
            // they end in that order, with FechaActualizacion last.
            dgvItems.Columns["Empresa"].Visible = false;
            // The item's own fields first, what ties it to the despacho last.
            foreach (string columna in new[] { "Despacho_ID", "UsuarioID", "Subregimen", "FechaActualizacion" })
                dgvItems.Columns[columna].DisplayIndex = dgvItems.Columns.Count - 1;
        }
    }
}
