/*
 * Records one change of a block's state, with the type, new state, dispatch and both dates held as
 * full objects rather than ids.
 */
using System;

namespace Mis.Operaciones.Modelo
{
    public class CambioEstadoBloqueo
    {
        public int ID { get; set; }
        public TipoBloqueo Tipo { get; set; }
        public EstadoBloqueo Estado { get; set; }
        public Despacho Despacho { get; set; }
        public DateTime? FechaIntervencion { get; set; }
        public DateTime? Fecha { get; set; }
    }
}
