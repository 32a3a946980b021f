/*
 * Tests the main window's Procesar, which reads consultaafip replies still marked unprocessed and
 * turns them into operations, items, state history and error rows. The test seeds replies of type
 * 1 (declarations) and type 4 (DJAI follow-up), including an error reply, malformed XML and a
 * declaration without a number. It then processes them and checks each reply's processed flag and
 * its historialdespachos, historialdespachositems and errorservicio rows. Finally it reads the
 * results through the operations grid and the reports page, and processes later replies to see the
 * stored state change. Procesar is also used by PortalTest.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Mis.Operaciones.Apps;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    /// <summary>The main window's Procesar, on replies of the portal waiting in the database.</summary>
    public class ProcesarTest
    {
        /// <summary>
        /// Dates in the replies use the portal's dd/MM/yyyy text, so today is written in that form.
        /// </summary>
        private static readonly string Hoy = DateTime.Today.ToString("dd/MM/yyyy");

        /// <summary>
        /// True while the reply's procesado flag is still false.
        /// </summary>
        private static bool Pendiente(int consulta)
        {
            return !(bool)Bd.Escalar("SELECT procesado FROM consultaafip WHERE id = @p0", consulta);
        }

        /// <summary>
        /// Saves a type 1 reply with one declaration of PRO001 in the given state and returns the
        /// reply's id; calling it again makes a later reply for the same despacho.
        /// </summary>
        private static int Declaracion(string estado)
        {
            return Bd.Consulta(1, "<Declaraciones><Declaracion><Valor>PRO001</Valor><CuitDespa>20111111112</CuitDespa>"
                + "<Estado>" + estado + "</Estado><FechaOficializacion>" + Hoy + "</FechaOficializacion>"
                + "<FobImporte>2.500,75</FobImporte><Canal>VERDE</Canal><Destinacion>IC04</Destinacion></Declaracion></Declaraciones>");
        }

        /// <summary>
        /// Expects the click to produce exactly that one response text, and no frmWait window to be
        /// left open afterwards.
        /// </summary>
        internal static void Procesar(frmmain principal)
        {
            Assert.Equal(new[] { "Alpha Operaciones " }, Formularios.Respondiendo(() => VentanaPrincipalTest.Pulsar(principal, "bbiProcesar", "rpgProcesos")));
            Assert.Empty(Application.OpenForms.OfType<frmWait>());
        }

        [Fact]
        public void Procesar_LasRespuestasPendientesPasanALasOperacionesYSusItems()
        {
            int declaraciones = Declaracion("OFICIALIZADO");
            int djai = Bd.Consulta(4, "<SeguimientosDjai><SeguimientoDjai><iddtext>PRO001</iddtext><num_item>1</num_item>"
                + "<num_subitem>0</num_subitem><ncm>8471.30.12</ncm><declarado>10,00</declarado><disponible>4,50</disponible>"
                + "<fec_oficializa>" + Hoy + "</fec_oficializa><fec_vencimiento>30/06/2030</fec_vencimiento></SeguimientoDjai></SeguimientosDjai>");
            // An error reply counts as handled: it is marked processed but creates no history
            // rows.
            int conError = Bd.Consulta(1, "<Error><Codigo>12</Codigo><Mensaje>No hay datos</Mensaje></Error>");
            // Malformed XML cannot be read, so the reply stays pending and gets one errorservicio
            // row.
            int malFormada = Bd.Consulta(4, "<SeguimientosDjai><SeguimientoDjai>");
            int sinNumero = Bd.Consulta(1, "<Declaraciones><Declaracion><Canal>ROJO</Canal></Declaracion></Declaraciones>");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Procesar(principal);
                Assert.False(Pendiente(declaraciones) || Pendiente(djai) || Pendiente(conError));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachos WHERE consultaid IN (@p0, @p1) AND NOT procesado", declaraciones, conError));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0 AND NOT procesado", djai));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachos WHERE consultaid = @p0", conError));
                Assert.True(Pendiente(malFormada));
                Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM errorservicio WHERE consultaid = @p0", malFormada));
                // A declaration with no number makes no operation: its error is kept and it stays pending.
                Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM errorservicio e JOIN historialdespachos h ON h.id = e.historialdespachoid"
                    + " WHERE h.consultaid = @p0 AND NOT h.procesado", sinNumero));

                Formularios.Campo<SimpleButton>(principal, "cmdConsultar").PerformClick();
                GridView vista = Formularios.Campo<GridView>(principal, "gridView1");
                var despacho = Enumerable.Range(0, vista.RowCount).Select(i => (DespachoFull)vista.GetRow(i)).Single(d => d.NroDespacho == "PRO001");
                // "2.500,75" is read with '.' as thousands and ',' as decimals, giving 2500.75.
                Assert.Equal(2500.75f, despacho.FOB);
                Assert.Equal("VERDE", despacho.CANAL);
                Assert.Equal("OFICIALIZADO", despacho.Estado);
                Assert.Equal(5, despacho.UsuarioID);

                VentanaPrincipalTest.Pulsar(principal, "bbiReportes", "rpgOperaciones");
                // The reports page shows items, where "4,50" becomes 4.5 and the expiry date is
                // read from dd/MM/yyyy.
                var item = Enumerable.Range(0, vista.RowCount).Select(i => (DespachoItems)vista.GetRow(i)).Single(i => i.NroDespacho == "PRO001");
                Assert.Equal(4.5m, item.Disponible);
                Assert.Equal(new DateTime(2030, 6, 30), item.FechaVencimiento);

                // Later replies of the same despacho change it, and record a new state once.
                Declaracion("SALIDA");
                Declaracion("SALIDA");
                // Running Procesar twice shows that replies already processed are not applied
                // again.
                Procesar(principal);
                Procesar(principal);
                // string_agg over every PRO001 row returning one value shows that only one
                // despacho exists for it.
                Assert.Equal("SALIDA", Bd.Escalar("SELECT string_agg(estado, ',') FROM despacho WHERE nrodespacho = 'PRO001'"));
                Assert.Equal("OFICIALIZADO,SALIDA", Bd.Escalar("SELECT string_agg(e.estado, ',' ORDER BY e.fecha) FROM estadodespacho e"
                    + " JOIN despacho d ON d.id = e.despachoid WHERE d.nrodespacho = 'PRO001'"));
            }
        }
    }
}
