/*
 * A block row tied to its ConsultaAFIP, with every value kept as text, including the dates and the
 * MostrarMotivo flag.
 */
namespace Mis.Operaciones.Modelo
{
    public class HistorialBloqueos
    {
        public int ID { get; set; }
        public string NroDespacho { get; set; }
        public string CodigoBloqueo { get; set; }
        public string DescripcionBloqueo { get; set; }
        public string CodigoEstado { get; set; }
        public string DescripcionEstado { get; set; }
        public string FechaIntervencion { get; set; }
        public string FechaVencimiento { get; set; }
        public string MostrarMotivo { get; set; }
        public string EntidadBloqueo { get; set; }
        public string DescripcionRech { get; set; }
        public string DescripcionRechPart { get; set; }
        public ConsultaAFIP Consulta { get; set; }
        public bool Procesado { get; set; }

        /// <summary>
        /// Starts unprocessed. Turning these strings into a Bloqueo needs parsing, since there the
        /// dates are DateTime? and MostrarMotivo is bool.
        /// </summary>
        public HistorialBloqueos()
        {
            Procesado = false;
        }
    }
}
