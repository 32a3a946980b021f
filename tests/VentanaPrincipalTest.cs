/*
 * Tests the main window by clicking its ribbon items, grid and dialogs as a user would, with
 * despachos and states seeded in the database first. Pulsar clicks an item through the link of a
 * given ribbon group. Vista and Textos read the shared grid view by field, and EditarCelda types
 * into that grid's cells. The tests cover the items detail, the chart, state editing, the
 * incomplete-despachos and date reports, custom reports, and saved column layouts. Anything a test
 * changes outside its own rows, such as a renamed database function or a registry key, is restored
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Microsoft.Win32;
using Mis.Operaciones.Apps;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using Xunit;
using GraphPane = ZedGraph.GraphPane;
using ZedGraphControl = ZedGraph.ZedGraphControl;

namespace MisOperaciones.Tests
{
    /// <summary>The main window's ribbon pages and buttons, clicked as the user clicks them.</summary>
    public class VentanaPrincipalTest
    {
        /// <summary>A click on the item where the group shows it.</summary>
        internal static void Pulsar(frmmain principal, string item, string grupo)
        {
            // Both the item and the group are looked up by field name; Single throws when the item
            // has no link in that group, or more than one.
            var boton = Formularios.Campo<BarItem>(principal, item);
            boton.PerformClick(Formularios.Campo<RibbonPageGroup>(principal, grupo).ItemLinks.Single(l => l.Item == boton));
        }

        private static GridView Vista(frmmain principal)
        {
            // Every page of the main window shows its rows in this one view, so tests reuse it
            // after switching pages.
            return Formularios.Campo<GridView>(principal, "gridView1");
        }

        private static List<string> Textos(GridView vista, string campo)
        {
            // Row i is read as row handle i, so IndexOf on the result gives a handle that can be
            // focused directly; a missing value gives -1.
            return Enumerable.Range(0, vista.RowCount).Select(i => vista.GetRowCellDisplayText(i, vista.Columns[campo])).ToList();
        }

        /// <summary>Types the text into a cell of the grid, as an edit in place does.</summary>
        private static void EditarCelda(frmmain principal, int fila, string campo, string texto)
        {
            // Finds the DataGridView inside gridControl1, whose columns are named "col" followed
            // by the field.
            DataGridView tabla = Formularios.Campo<GridControl>(principal, "gridControl1").Controls.OfType<DataGridView>().Single();
            tabla.CurrentCell = tabla.Rows[fila].Cells["col" + campo];
            // false keeps the current text unselected; EndEdit then commits the typed value to the
            // row.
            tabla.BeginEdit(false);
            tabla.EditingControl.Text = texto;
            tabla.EndEdit();
        }

        [Fact]
        public void DobleClicEnUnaOperacion_MuestraSusItems()
        {
            Bd.Despacho("DET001", DateTime.Today.ToString("yyyy-MM-dd"));
            // DET002's item must not appear, so the detail shows only the items of the
            // double-clicked despacho.
            Bd.Escalar("INSERT INTO despachoitems (nrodespacho, nroitem, ncm) VALUES ('DET001', '1', '8471'), ('DET001', '2', '8517'), ('DET002', '1', '0000')");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                GridView vista = Vista(principal);
                vista.FocusedRowHandle = Textos(vista, "NroDespacho").IndexOf("DET001");
                List<string> items = null;
                // Raises DoubleClick on the grid with DET001 focused; the handler reads the form
                // that opens, as item:NCM pairs, then closes it.
                Formularios.Respondiendo(() => Formularios.Provocar(Formularios.Campo<GridControl>(principal, "gridControl1"), "DoubleClick", EventArgs.Empty), detalle =>
                {
                    items = ((DataGridView)detalle.Controls["dgvItems"]).Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells["NroItem"].Value + ":" + r.Cells["NCM"].Value).ToList();
                    detalle.Close();
                });
                Assert.Equal(new[] { "1:8471", "2:8517" }, items);
            }
        }

        [Fact]
        public void Graficos_CuentanLosDespachosDeCadaEstado()
        {
            // Five states exist but only two have despachos, so each bar is looked up by label
            // instead of by position.
            Bd.Escalar("INSERT INTO estado (nombre) VALUES ('GRA_UNO'), ('GRA_DOS'), ('GRA_DEMORA'), ('GRA_CANCELADO'), ('GRA_OFICIAL')");
            Bd.Despacho("GRA001", "2021-01-01", "GRA_UNO");
            Bd.Despacho("GRA002", "2021-01-02", "GRA_UNO");
            Bd.Despacho("GRA003", "2021-01-03", "GRA_DOS");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Pulsar(principal, "bbiGraficos", "rpgOperaciones");
                GraphPane panel = Formularios.Campo<frmPresentacionGraficos>(principal, "frmpresentaciongraficos")
                    .Controls.OfType<ZedGraphControl>().Single().GraphPane;
                string[] estados = panel.XAxis.Scale.TextLabels;
                // Two despachos are in GRA_UNO and one in GRA_DOS, so those are the heights of
                // their bars.
                Assert.Equal(2, panel.CurveList[0].Points[Array.IndexOf(estados, "GRA_UNO")].Y);
                Assert.Equal(1, panel.CurveList[0].Points[Array.IndexOf(estados, "GRA_DOS")].Y);
                // With more than three states too, ZedGraph writes a name under every bar (every MajorStep-th).
                Assert.Equal(1, panel.XAxis.Scale.MajorStep);
            }
        }

        [Fact]
        public void EstadosDeOperaciones_GuardaElCambioDeEstadoYLasObservaciones()
        {
            Bd.Escalar("INSERT INTO estado (nombre, actualizable) VALUES ('EOP_ABIERTO', 1), ('EOP_PUERTO', 1)");
            int id = Bd.Despacho("EOP001", "2021-03-03", "EOP_ABIERTO");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Pulsar(principal, "bbiEstadosOperaciones", "rpgOperaciones");
                GridView vista = Vista(principal);
                int fila = Textos(vista, "NroDespacho").IndexOf("EOP001");
                // Editing is switched on before typing, and the row is focused before saving
                // because the save acts on the focused row.
                Pulsar(principal, "bbiEditar", "rpgEstadosDespachosAdministracion");
                EditarCelda(principal, fila, "Estado", "EOP_PUERTO");
                EditarCelda(principal, fila, "Observaciones", "En depósito fiscal");
                vista.FocusedRowHandle = fila;
                Pulsar(principal, "bbiSaveG", "rpgEstadosDespachosAdministracion");

                Pulsar(principal, "bbiRefrescar", "rpgEstadosDespachosNavegacion");
                // The row is looked up again after refreshing, since reloading can change its
                // position.
                fila = Textos(vista, "NroDespacho").IndexOf("EOP001");
                Assert.Equal("EOP_PUERTO", vista.GetRowCellDisplayText(fila, vista.Columns["Estado"]));
                Assert.Equal("En depósito fiscal", vista.GetRowCellDisplayText(fila, vista.Columns["Observaciones"]));
                // The state change is also written to estadodespacho as a history row.
                Assert.Equal("EOP_PUERTO", Bd.Escalar("SELECT estado FROM estadodespacho WHERE despachoid = @p0", id));

                // Saving again with the same state records no second change.
                vista.FocusedRowHandle = fila;
                Pulsar(principal, "bbiSaveG", "rpgEstadosDespachosAdministracion");
                Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM estadodespacho WHERE despachoid = @p0", id));
            }
        }

        [Fact]
        public void DespachosIncompletos_LosDeEstadoActualizable()
        {
            // Only despachos in an actualizable state count as incomplete, so INC002 in
            // INC_CERRADO is left out.
            Bd.Escalar("INSERT INTO estado (nombre, actualizable) VALUES ('INC_ABIERTO', 1), ('INC_CERRADO', 0)");
            Bd.Despacho("INC001", "2021-05-05", "INC_ABIERTO");
            Bd.Despacho("INC002", "2021-05-06", "INC_CERRADO");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Pulsar(principal, "bbiReporteDatosIncompletos", "rpgOperaciones");
                Pulsar(principal, "bbiConsultar", "rpgReporteDespachosIncompletosParametros");
                Assert.Equal(new[] { "INC001" }, Textos(Vista(principal), "NroDespacho").Where(n => n.StartsWith("INC")));
            }
        }

        [Fact]
        public void ConsultarTrasElReporteDeFechas_LoRecargaYOperacionesVuelveALaLista()
        {
            Bd.Despacho("RFE001", "2021-04-04");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Pulsar(principal, "bbiReporteGeneral", "rpgOperaciones");
                // RFE002 is added after the window opened, so seeing it proves Consultar reloads
                // from the database.
                Bd.Despacho("RFE002", DateTime.Today.ToString("yyyy-MM-dd"));
                // The dates are not used by the query; an empty one does not stop it.
                Formularios.Campo<BarEditItem>(principal, "bEiFechaDesde").EditValue = null;
                Pulsar(principal, "bbiConsultar", "rpgReportesConsultar");
                GridView vista = Vista(principal);
                Assert.IsType<ReporteFechas>(vista.GetRow(0));
                Assert.Contains("RFE002", Textos(vista, "NroDespacho"));

                // Switching back to Operaciones replaces the report rows with DespachoFull rows,
                // which are also fresh.
                Pulsar(principal, "bbiOperaciones", "rpgOperaciones");
                Assert.IsType<DespachoFull>(vista.GetRow(0));
                Assert.Contains("RFE002", Textos(vista, "NroDespacho"));
            }
        }

        [Fact]
        public void ReporteDeFechas_SiLaConsultaFallaAvisaYSePuedeReintentar()
        {
            // Renaming the function makes the report query fail without touching data; the finally
            // block restores the name even when an assert fails, so later tests find it.
            Bd.Escalar("ALTER FUNCTION sp_despachofechasloadsearch() RENAME TO sp_despachofechasloadsearch_fuera");
            try
            {
                using (frmmain principal = FrmMainTest.Abrir())
                {
                    // The failure shows exactly one dialog, and Consultar stays enabled so the
                    // user can retry.
                    Assert.Equal(1, Formularios.CerrandoDialogos(() => Pulsar(principal, "bbiReporteGeneral", "rpgOperaciones")));
                    Assert.True(Formularios.Campo<BarItem>(principal, "bbiConsultar").Enabled);
                }
            }
            finally
            {
                Bd.Escalar("ALTER FUNCTION sp_despachofechasloadsearch_fuera() RENAME TO sp_despachofechasloadsearch");
            }
        }

        [Fact]
        public void ReportesPersonalizados_ElegirConsultarYEditar()
        {
            int id = SqlFactory.getReportesPersonalizadosDA().Insert(new ReportesPersonalizados { Nombre = "RP canal", Campos = "NroDespacho ,CANAL ", Notas = "" });
            Bd.Despacho("RPE001", DateTime.Today.ToString("yyyy-MM-dd"));
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Pulsar(principal, "bbiReportesPersonalizados", "rpgOperaciones");
                // No report chosen: the message, and an empty grid.
                Assert.Equal(1, Formularios.CerrandoDialogos(() => Pulsar(principal, "bbiConsultar", "rpgReportesPersonalizadosReporte")));
                Assert.Null(Formularios.Campo<GridControl>(principal, "gridControl1").DataSource);

                // The report is chosen by putting its own object from the combo's items into the
                // edit value.
                Formularios.Campo<BarEditItem>(principal, "bEiReporte").EditValue = Formularios.Campo<RepositoryItemComboBox>(principal, "repositoryItemComboBox1")
                    .Items.Cast<ReportesPersonalizados>().Single(r => r.ID == id);
                Pulsar(principal, "bbiConsultar", "rpgReportesPersonalizadosReporte");
                var tabla = (DataTable)Formularios.Campo<GridControl>(principal, "gridControl1").DataSource;
                // The columns follow the order stored in Campos.
                Assert.Equal(new[] { "NroDespacho", "CANAL" }, tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Contains("RPE001", tabla.Rows.Cast<DataRow>().Select(f => f["NroDespacho"]));

                // A search that hides every field, then the add button: nothing is added, no error.
                Exception error = null;
                Formularios.Respondiendo(() => Pulsar(principal, "bbiEditarReporte", "rpgReportesPersonalizadosReporte"), editor =>
                {
                    Formularios.Campo<TextBox>(Formularios.Campo<GridControl>(editor, "gridControl1"), "TextoBuscar").Text = "ningún campo";
                    // An exception from the add button is caught so it can be checked after the
                    // dialog closes, instead of being lost inside the handler.
                    try { Formularios.Campo<SimpleButton>(editor, "NuevaSeleccion").PerformClick(); } catch (Exception e) { error = e; }
                    Formularios.Campo<TextEdit>(editor, "txNombre").Text = "RP por canal";
                    Formularios.Campo<SimpleButton>(editor, "sbGuardarEdicion").PerformClick();
                });
                Assert.Null(error);
                Assert.Equal("RP por canal", SqlFactory.getReportesPersonalizadosDA().SelectFirstBy(id).Nombre);
            }
        }

        [Fact]
        public void Columnas_LasGrabadasVuelvenAlAbrirYRestablecerMuestraLasDeOmision()
        {
            try
            {
                using (frmmain principal = FrmMainTest.Abrir())
                {
                    // Hides one column and saves the layout, which the next window reads back when
                    // it opens.
                    Vista(principal).Columns["VENDEDOR"].Visible = false;
                    Formularios.Campo<SimpleButton>(principal, "cmdGrabarColumnas").PerformClick();
                }
                using (frmmain principal = FrmMainTest.Abrir())
                {
                    GridView vista = Vista(principal);
                    Assert.False(vista.Columns["VENDEDOR"].Visible);
                    Assert.True(vista.Columns["CANAL"].Visible);

                    var restablecer = Formularios.Campo<NavBarItem>(principal, "nbiResetColumns");
                    // The reset is reached through the item's non-public instance method Pulsar,
                    // called by reflection.
                    restablecer.GetType().GetMethod("Pulsar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(restablecer, null);
                    // After the reset, only the default columns are visible, in this order.
                    Assert.Equal(new[] { "CUIT_IMPOEXPO", "FECHA_OFICIALIZACION", "VENDEDOR", "NroDespacho", "Estado", "Destinacion" },
                        vista.Columns.Where(c => c.Visible).Select(c => c.FieldName));
                }
            }
            finally
            {
                // Deletes the saved layout under the current user so other tests open with the
                // default columns; false means no error when the key was never written.
                Registry.CurrentUser.DeleteSubKeyTree("Alpha.ConsultaOperaciones.Grilla1", false);
            }
        }
    }
}
