/*
 * Tests the custom reports data access end to end. It creates a report whose Campos list (field
 * names separated by " ,") decides the result columns and their order, updates and reloads it,
 * then runs it over a date range that keeps one of two seeded despachos.
 */
using System;
using System.Data;
using System.Linq;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    public class ReportesTest
    {
        [Fact]
        public void ReportePersonalizado_AltaModificacionListaYEjecucion()
        {
            var da = SqlFactory.getReportesPersonalizadosDA();
            Assert.Contains(SqlFactory.getCampoReporteDA().getCampos(), c => c.Nombre == "NroDespacho");

            var reporte = new ReportesPersonalizados { Nombre = "Por canal", Campos = "NroDespacho ,CANAL ", Notas = "" };
            int id = da.Insert(reporte);
            Assert.True(id > 0);
            reporte.Campos = "CANAL ,NroDespacho ,FOB ";
            // UpDate returns the number of rows changed, so 1 means the report with that ID was
            // found.
            Assert.Equal(1, da.UpDate(reporte));
            Assert.Equal("CANAL ,NroDespacho ,FOB ", da.selectAll().Single(r => r.ID == id).Campos);
            Assert.Equal("Por canal", da.SelectFirstBy(id).Nombre);

            Bd.Despacho("REP001", "2020-02-02");
            Bd.Despacho("REP002", "2020-04-04");
            // February 2020 includes REP001 (2 Feb) and excludes REP002 (4 Apr).
            DataTable tabla = da.getConsultaReportesPersonalizados(id, new DateTime(2020, 2, 1), new DateTime(2020, 2, 28));
            Assert.Equal(new[] { "CANAL", "NroDespacho", "FOB" }, tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Only REP rows are compared because other tests may leave despachos in the same
            // range.
            Assert.Equal(new object[] { "REP001" }, tabla.Rows.Cast<DataRow>().Select(f => f["NroDespacho"]).Where(n => n.ToString().StartsWith("REP")));
        }
    }
}
