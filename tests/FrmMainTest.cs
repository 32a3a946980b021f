/*
 * Drives the main window against operations seeded by each test. Abrir fixes the start-date
 * setting before building the form, and Despachos reads the grid's NroDespacho texts back through
 * reflection. Other test classes open the main window through Abrir too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Mis.Operaciones.Apps;
using Xunit;

namespace MisOperaciones.Tests
{
    /// <summary>The main window as Main opens it, against the operations in the database.</summary>
    public class FrmMainTest
    {
        /// <summary>
        /// Takes every grid row's display text in the NroDespacho column, keeps those with the
        /// test's prefix and sorts them, so rows left by other tests and the grid's order do not
        /// matter.
        /// </summary>
        private static List<string> Despachos(frmmain formulario, string prefijo)
        {
            var vista = Formularios.Campo<GridView>(formulario, "gridView1");
            return Enumerable.Range(0, vista.RowCount)
                .Select(i => vista.GetRowCellDisplayText(i, vista.Columns["NroDespacho"]))
                .Where(n => n.StartsWith(prefijo)).OrderBy(n => n).ToList();
        }

        internal static frmmain Abrir()
        {
            // Set before the form is built, since the first test expects the opening list to start
            // on day 1 of the current month.
            RegSettings.FechaInicial = (int)FechaInicial.EnumFechaInicial.Mes_Actual_Dia_1;
            var formulario = new frmmain();
            formulario.Show();
            return formulario;
        }

        [Fact]
        public void AlAbrir_ListaLasOperacionesDesdeElPrimerDiaDelMes()
        {
            string hoy = DateTime.Today.ToString("yyyy-MM-dd");
            Bd.Despacho("VEN001A", hoy);
            Bd.Despacho("VEN002B", hoy);
            // Thirteen months back is before day 1 of this month on any date, so VEN003C must be
            // missing from the opening list.
            Bd.Despacho("VEN003C", DateTime.Today.AddMonths(-13).ToString("yyyy-MM-dd"));
            using (frmmain formulario = Abrir())
            {
                Assert.Equal(new[] { "VEN001A", "VEN002B" }, Despachos(formulario, "VEN"));
                Assert.Equal("Nro Despacho", Formularios.Campo<GridView>(formulario, "gridView1").Columns["NroDespacho"].Caption);
            }
        }

        [Fact]
        public void Busqueda_PorFechasPorDespachoYFechasAnterioresA1900()
        {
            Bd.Despacho("BUS001A", DateTime.Today.ToString("yyyy-MM-dd"));
            Bd.Despacho("BUS002B", "2022-06-15");
            Bd.Despacho("BUS003C", "2022-08-01");
            using (frmmain formulario = Abrir())
            {
                var desde = Formularios.Campo<DateEdit>(formulario, "dteDesde");
                var hasta = Formularios.Campo<DateEdit>(formulario, "dteHasta");
                var consultar = Formularios.Campo<SimpleButton>(formulario, "cmdConsultar");

                desde.DateTime = new DateTime(2022, 6, 1);
                hasta.DateTime = new DateTime(2022, 6, 30);
                consultar.PerformClick();
                Assert.Equal(new[] { "BUS002B" }, Despachos(formulario, "BUS"));

                desde.DateTime = new DateTime(2020, 1, 1);
                hasta.DateTime = DateTime.Today;
                // With the range widened to 2020 onward, the dispatch box text 003 narrows the
                // list to BUS003C alone.
                Formularios.Campo<ComboBoxEdit>(formulario, "cboDespacho").Text = "003";
                consultar.PerformClick();
                Assert.Equal(new[] { "BUS003C" }, Despachos(formulario, "BUS"));

                // A start year of 1850 is expected to raise exactly one modal window, and the list
                // keeps the previous result.
                desde.DateTime = new DateTime(1850, 1, 1);
                Assert.Equal(1, Formularios.CerrandoDialogos(consultar.PerformClick));
                Assert.Equal(new[] { "BUS003C" }, Despachos(formulario, "BUS"));

                // Operaciones stopped by that date has no columns: the advanced view still toggles.
                Assert.Equal(1, Formularios.CerrandoDialogos(() => VentanaPrincipalTest.Pulsar(formulario, "bbiOperaciones", "rpgOperaciones")));
                var avanzado = Formularios.Campo<CheckButton>(formulario, "chkAvanzado");
                // Checking then unchecking must bring the button back to its unchecked caption.
                avanzado.Checked = true;
                avanzado.Checked = false;
                Assert.Equal("Vista Avanzada", avanzado.Text);
            }
        }
    }
}
