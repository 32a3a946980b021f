using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    public class ErroresDATest
    {
        [Fact]
        public void SinServidor_LosEscritoresDevuelvenMenosUnoYLosLectoresNull()
        {
            Assert.Equal(-1, SqlFactory.getDespachantesDA().insert(new Despachante { CUIT_DESPACHANTE = "20111111112", NOMBRE = "X" }));
            Assert.Null(SqlFactory.getDespachantesDA().selectall());
        }
    }
}
