/*
 * Provokes one failing write and one failing read through the data-access factory and checks the
 * value each returns in place of an exception.
 */
using System;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    /// <summary>A procedure that fails: writers give -1 and readers null, as the forms expect.</summary>
    public class ErroresDATest
    {
        [Fact]
        public void ProcedimientoQueFalla_EscritorDevuelveMenosUnoYLectorNull()
        {
            var estados = SqlFactory.getEstadoDA();
            // ERR_A exists first, so renaming ERR_B to that name is the update expected to give
            // -1.
            estados.insert(new Estado { Nombre = "ERR_A" });
            int id = estados.insert(new Estado { Nombre = "ERR_B" });
            Assert.Equal(-1, estados.update(new Estado { ID = id, Nombre = "ERR_A" }));

            Assert.Null(SqlFactory.getReportesPersonalizadosDA().getConsultaReportesPersonalizados(-1, DateTime.Today, DateTime.Today));
        }
    }
}
