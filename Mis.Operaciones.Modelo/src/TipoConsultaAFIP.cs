/*
 * A lookup row naming a query type, exposed on ConsultaAFIP as TipoConsultaAFIP.
 */
namespace Mis.Operaciones.Modelo
{
    public class TipoConsultaAFIP
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }
}
