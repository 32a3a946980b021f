/*
 * A dialog that edits one custom report: its name, its notes and an ordered set of fields. The
 * fields are moved between an available-fields grid and a selected-fields grid. On load, the
 * available fields come from the data layer. For a report whose ID is nonzero, its stored
 * comma-separated Campos text is split, and each named field is taken off the available list.
 * Saving checks the input, joins the selected names back into Campos, then inserts or updates. The
 * replaced ShowDialog returns the report object, or null after Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using Mis.Operaciones.Modelo.Modelo;
using Mis.Operaciones.Datos;

namespace Mis.Operaciones.Apps
{
    public partial class frmReportesPersonalizados : Form
    {
        /// <summary>
        /// Both lists are bound as grid data sources. Rows added to a list directly need
        /// RefreshData on their grid, and rows removed through a view leave its bound list.
        /// </summary>
        private List<CampoReporte> _ListCamposReportesDisponibles;
        private List<CampoReporte> _ListCamposReportesSeleccionados;
        /// <summary>
        /// This starts as a fresh instance, and a null constructor argument keeps it. Load and save
        /// treat ID 0 as a report not yet stored.
        /// </summary>
        private Mis.Operaciones.Modelo.ReportesPersonalizados _reportes_Personalizados = new Mis.Operaciones.Modelo.ReportesPersonalizados();

        public frmReportesPersonalizados()
        {
            InitializeComponent();
        }
        public frmReportesPersonalizados(Mis.Operaciones.Modelo.ReportesPersonalizados reportes_PersonalizadosObj)
        {
            InitializeComponent();
            if (reportes_PersonalizadosObj != null)
            {
                _reportes_Personalizados = reportes_PersonalizadosObj;
            }
        }
        private void CargarDatos()
        {
            if (_reportes_Personalizados != null)
            {
                txNombre.Text = _reportes_Personalizados.Nombre;
                txNotas.Text = _reportes_Personalizados.Notas;
                // If getCampos returns null, gridControl1 stays unbound and the available list
                // stays null.
                _ListCamposReportesDisponibles = SqlFactory.getCampoReporteDA().getCampos();
                if (_ListCamposReportesDisponibles != null)
                {
                    gridControl1.DataSource = _ListCamposReportesDisponibles;
                    gridView1.GridControl = gridControl1;
                    gridControl1.Refresh();
                }
            }
        }

        private void frmReportesPersonalizados_Load(object sender, EventArgs e)
        {
            CargarDatos();
            // This runs after CargarDatos on purpose. descomponerCampo takes fields off the
            // available list, so that list must already be loaded.
            if (_reportes_Personalizados.ID != 0)
            {
                descomponerCampo(_reportes_Personalizados.Campos);
            }
            else
            {
                _ListCamposReportesSeleccionados = new List<CampoReporte>();
                gridControl2.DataSource = _ListCamposReportesSeleccionados;
                gridView2.GridControl = gridControl2;
            }
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsFind.AlwaysVisible = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowAutoFilterRow = false;
            gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            gridView2.OptionsBehavior.Editable = false;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsView.ShowAutoFilterRow = false;
        }

        /// <summary>
        /// Splits on commas and trims each piece, skipping blank ones. For example, "Cliente ,Fecha
        /// " gives "Cliente" and "Fecha". Each selected entry is a new CampoReporte that carries
        /// only Nombre.
        /// </summary>
        private void descomponerCampo(string queCampos)
        {
            _ListCamposReportesSeleccionados = new List<CampoReporte>();
            string[] l_cadena;
            l_cadena = queCampos.Split(',');
            CampoReporte l_campo;
            foreach (string l_cadena1 in l_cadena)
            {
                if (l_cadena1.Trim() != "")
                {
                    l_campo = new CampoReporte();
                    l_campo.Nombre = l_cadena1.Trim();
                    _ListCamposReportesSeleccionados.Add(l_campo);
                    borrar_CampoDisponible(l_campo);
                }
            }
            gridControl2.DataSource = _ListCamposReportesSeleccionados;
            gridView2.GridControl = gridControl2;
        }

        private void borrar_CampoDisponible(Mis.Operaciones.Modelo.Modelo.CampoReporte campoReporte_Param)
        {
            if (_ListCamposReportesDisponibles == null)
                return;
            // Only the first entry with the same Nombre is removed. The break is needed because
            // the loop must not continue over a list it just changed.
            foreach (CampoReporte queCampo in _ListCamposReportesDisponibles)
            {
                if (campoReporte_Param.Nombre == queCampo.Nombre)
                {
                    _ListCamposReportesDisponibles.Remove(queCampo);
                    break;
                }
            }
        }

        private void NuevaSeleccion_Click(object sender, EventArgs e)
        {
            if (_ListCamposReportesDisponibles.Count > 0)
            {
                // With no row shown (the find panel hides them all) the focused handle gives no row.
                CampoReporte l_CampoReporte = (CampoReporte)gridView1.GetRow(gridView1.FocusedRowHandle);
                if (l_CampoReporte != null)
                {
                    _ListCamposReportesSeleccionados.Add(l_CampoReporte);
                    // DeleteRow takes the row out of the bound available list. The object was
                    // already added to the selected list, so only gridView2 needs a refresh.
                    gridView1.DeleteRow(gridView1.FocusedRowHandle);
                    gridView2.RefreshData();
                }
            }
        }

        private void EliminarSeleccion_Click(object sender, EventArgs e)
        {
            if (_ListCamposReportesSeleccionados.Count > 0)
            {
                CampoReporte l_CampoReporte = (CampoReporte)gridView2.GetRow(gridView2.FocusedRowHandle);
                if (l_CampoReporte != null)
                {
                    // This mirrors NuevaSeleccion_Click: the row goes back to the available list,
                    // and DeleteRow takes it out of the selected list.
                    _ListCamposReportesDisponibles.Add(l_CampoReporte);
                    gridView2.DeleteRow(gridView2.FocusedRowHandle);
                    gridView1.RefreshData();
                }
            }
        }

        private void sbCancelarEdicion_Click(object sender, EventArgs e)
        {
            // Null here makes ShowDialog return null, which tells the caller the edit was
            // cancelled.
            _reportes_Personalizados = null;
            Close();
        }

        /// <summary>
        /// Each name gets " ," added after it, and then the final comma is cut. For example,
        /// ["A","B"] becomes "A ,B ,", then "A ,B ". The spaces that remain are removed by the Trim
        /// in descomponerCampo. An empty list gives an empty string.
        /// </summary>
        private string componerCampo()
        {
            string l_campo = string.Empty;
            if (_ListCamposReportesSeleccionados.Count > 0)
            {
                foreach (CampoReporte queCampo in _ListCamposReportesSeleccionados)
                {
                    l_campo += queCampo.Nombre+" ,";
                }
                if (l_campo.Substring(l_campo.Length - 1, 1) == ",")
                {
                    l_campo = l_campo.Substring(0, l_campo.Length - 1);
                }
            }
            return l_campo;
        }

        private void sbGuardarEdicion_Click(object sender, EventArgs e)
        {
            // Only a fully empty name is rejected, so a name made of spaces passes.
            if (txNombre.Text == string.Empty)
            {
                MessageBox.Show("Complete el nombre del reporte", "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (_ListCamposReportesSeleccionados.Count == 0)
            {
                MessageBox.Show("Seleccione los campos a incluir en el reporte", "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _reportes_Personalizados.Nombre = txNombre.Text;
            _reportes_Personalizados.Notas = txNotas.Text;
            _reportes_Personalizados.Campos = componerCampo();
            _reportes_Personalizados.ModificadoEl = DateTime.Now;
            // An ID of 0 means insert. The returned ID is stored, so saving the same object again
            // updates it. A result of -1 counts as failure, and the form stays open.
            if (_reportes_Personalizados.ID == 0)
            {
                int l_id = SqlFactory.getReportesPersonalizadosDA().Insert(_reportes_Personalizados);
                if (l_id == -1)
                {
                    MessageBox.Show("No se pudo completar la grabacion", "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                _reportes_Personalizados.ID = l_id;
            }
            else
            {
                int l_update = SqlFactory.getReportesPersonalizadosDA().UpDate(_reportes_Personalizados);
                if (l_update == -1)
                {
                    MessageBox.Show("No se pudo completar la grabacion", "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                    
                }
            }
            Close();
        }

        /// <summary>
        /// This hides Form.ShowDialog and returns the report object instead of a DialogResult.
        /// Closing the window without Cancel returns the object, whether or not it was saved.
        /// </summary>
        public new object ShowDialog()
        {
            base.ShowDialog();
            return _reportes_Personalizados;
        }
    }
}
