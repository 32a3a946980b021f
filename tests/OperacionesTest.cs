/*
 * Checks the operation, item and date-report readers of the data layer against rows seeded in each
 * test. Buscar passes null to every SelectSearch filter except the date range and the dispatch
 * fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    public class OperacionesTest
    {
        private static List<DespachoFull> Buscar(DateTime? desde, DateTime? hasta, string despacho)
        {
            return SqlFactory.getDespachoFullDA().SelectSearch(null, null, desde, hasta, null, null, null, null, despacho, null, null, null);
        }

        [Fact]
        public void BusquedaDeOperaciones_SinFiltroPorFechasYPorDespacho()
        {
            Bd.Despacho("OPS001IC04000001A", "2023-03-10 15:30");
            Bd.Despacho("OPS001IC04000002B", "2023-03-20");
            Bd.Despacho("OPS001IC04000003C", "2023-05-01");

            List<DespachoFull> todos = Buscar(null, null, null);
            Assert.Equal(3, todos.Count(d => d.NroDespacho.StartsWith("OPS001")));
            DespachoFull uno = todos.Single(d => d.NroDespacho == "OPS001IC04000001A");
            Assert.Equal(new DateTime(2023, 3, 10, 15, 30, 0), uno.FECHA_OFICIALIZACION);
            // FOB 1500.5 and destination IC04 come from what Bd.Despacho stores, since this test
            // sets neither.
            Assert.Equal(1500.5f, uno.FOB);
            Assert.Equal("IC04", uno.Destinacion);

            // The last day of the range counts whole, whatever the time of the operation.
            List<DespachoFull> marzo = Buscar(new DateTime(2023, 3, 1), new DateTime(2023, 3, 10), null);
            // March 20 and May 1 stay out of this range.
            Assert.Equal(new[] { "OPS001IC04000001A" }, marzo.Select(d => d.NroDespacho).Where(n => n.StartsWith("OPS001")));

            // The fragment 000002 is found inside the number, not only at its start.
            List<DespachoFull> porDespacho = Buscar(null, null, "000002");
            Assert.Equal("OPS001IC04000002B", porDespacho.Single().NroDespacho);
        }

        [Fact]
        public void ItemsEntreDosFechas()
        {
            var items = new[] { "2022-07-01", "2022-07-15", "2022-08-01" };
            // Items dated July 1, July 15 and August 1, numbered 1 to 3, each expiring 90 days
            // after its date.
            for (int i = 0; i < items.Length; i++)
                Bd.Escalar("INSERT INTO despachoitems (nrodespacho, nroitem, nrosubitem, fechaoficializacion, fechavencimiento, disponible, declarado)"
                    + " VALUES ('ITM001', @p0, '1', @p1::timestamp, @p1::timestamp + interval '90 days', 10.25, 20)", (i + 1).ToString(), items[i]);

            // Both bounds fall at midnight: July 1 and July 15 are in, August 1 is out.
            List<DespachoItems> julio = SqlFactory.getDespachoItemsDA().SelectXFechas(new DateTime(2022, 7, 1), new DateTime(2022, 7, 15));
            Assert.Equal(new[] { "1", "2" }, julio.Where(i => i.NroDespacho == "ITM001").Select(i => i.NroItem));
            Assert.Equal(10.25m, julio[0].Disponible);
            // July 1 plus 90 days: 30 days to July 31, 31 to August 31, 29 more gives September
            // 29.
            Assert.Equal(new DateTime(2022, 9, 29), julio[0].FechaVencimiento);
        }

        [Fact]
        public void ReporteDeFechas_UnaFilaPorDespachoConLaFechaDeCadaEstado()
        {
            int id = Bd.Despacho("FEC001", "2021-01-05", "AUTORIZADO");
            // Two status rows with their dates; the report is expected to spread them into one row
            // with a column per status.
            Bd.Escalar("INSERT INTO estadodespacho (despachoid, estado, fecha) VALUES (@p0, 'OFICIALIZADO', '2021-01-05'), (@p0, 'AUTORIZADO', '2021-01-07')", id);

            ReporteFechas r = SqlFactory.getReporteFechasDA().selectAll().Single(x => x.ID == id);
            Assert.Equal(new DateTime(2021, 1, 5), r.FechaOficializado);
            Assert.Equal(new DateTime(2021, 1, 7), r.FechaAutorizado);
            // No cancelled status was recorded, so that date is null.
            Assert.Null(r.FechaCancelado);
            Assert.Equal(1500.5f, r.FOB);
        }
    }
}
