/*
 * Tests the data access for portal replies and what is derived from them. Pending replies are
 * selected by type until they are marked processed, and long XML reads back whole. Declarations,
 * items and errors are each saved against a reply id, and a declaration tied to a missing reply
 * raises an error to the caller.
 */
using System;
using System.Data.SqlClient;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    public class RespuestasTest
    {
        [Fact]
        public void Pendientes_PorTipoHastaMarcarseProcesadas()
        {
            // 6000 characters check that the XML column stores and returns a long reply without
            // cutting it.
            string xmlLargo = new string('x', 6000);
            int declaraciones = Bd.Consulta(1, xmlLargo);
            int djai = Bd.Consulta(4, "<djai/>");
            var da = SqlFactory.getConsultaAFIPDA();

            ConsultaAFIP pendiente = da.SeleccionarPendientes(1).Find(c => c.ID == declaraciones);
            Assert.Equal(xmlLargo, pendiente.XML);
            Assert.Equal(1, pendiente.Tipo);
            Assert.False(pendiente.Procesado);
            Assert.Equal(new DateTime(2024, 1, 1), pendiente.FechaDesde);
            // The type 4 reply is absent from a type 1 query, so the pending list is filtered by
            // type.
            Assert.Null(da.SeleccionarPendientes(1).Find(c => c.ID == djai));

            da.ConsultaAFIPProcesada(djai);
            // After ConsultaAFIPProcesada the reply no longer shows up even under its own type.
            Assert.Null(da.SeleccionarPendientes(4).Find(c => c.ID == djai));
        }

        [Fact]
        public void Historial_GuardaDeclaracionesItemsYErrores()
        {
            int consulta = Bd.Consulta(1, "");
            SqlFactory.getHistorialDespachoDA().Insertar(new HistorialDespachos
            {
                ConsultaID = consulta, NroDespacho = "HIS001", FOB = 10.5f, FECHA_OFICIALIZACION = new DateTime(2024, 2, 3), Tipo = 2
            });
            // 10.5 is exact as a float, so comparing the stored value with Equal is reliable; new
            // rows start with procesado false.
            Assert.Equal(10.5f, Bd.Escalar("SELECT fob FROM historialdespachos WHERE consultaid = @p0 AND nrodespacho = 'HIS001' AND NOT procesado", consulta));

            // Items take the reply id as a separate argument instead of a property.
            SqlFactory.getHistorialDespachoItemDA().Insertar(new DespachoItems { NroDespacho = "HIS001", NroItem = "1", Disponible = 3.75m }, consulta);
            Assert.Equal(3.75m, Bd.Escalar("SELECT disponible FROM historialdespachositems WHERE consultaid = @p0", consulta));

            SqlFactory.getErrorServicioDA().Insertar("falló", "detalle", DateTime.Now, consulta, 0, 0);
            Assert.Equal("falló", Bd.Escalar("SELECT descripcion FROM errorservicio WHERE consultaid = @p0", consulta));

            // A declaration for a query that does not exist is refused, and the caller sees it.
            Assert.Throws<SqlException>(() => SqlFactory.getHistorialDespachoDA().Insertar(new HistorialDespachos { ConsultaID = -1 }));
        }
    }
}
