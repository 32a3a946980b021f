/*
 * Holds two data shapes. Estado is a named state with a description and an integer Actualizable
 * value. Bloqueo is a block on a dispatch, with nullable type, state and entity links and its
 * dates.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class Estado
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public int Actualizable { get; set; }
    }

    public class Bloqueo
    {
        public int ID { get; set; }
        public Nullable<int> TipoID { get; set; }
        public virtual TipoBloqueo Tipo { get; set; }
        public Nullable<int> EstadoID { get; set; }
        public virtual EstadoBloqueo Estado { get; set; }
        public Nullable<DateTime> FechaIntervencion { get; set; }
        public Nullable<DateTime> FechaVencimiento { get; set; }
        public bool MostrarMotivo { get; set; }
        public Nullable<int> EntidadID { get; set; }
        public virtual EntidadBloqueo Entidad { get; set; }
        /// <summary>
        /// Unlike the nullable ids above, DespachoID cannot be null, so each block names some
        /// dispatch.
        /// </summary>
        public int DespachoID { get; set; }
        public string DescripcionRech { get; set; }
        public string DescripcionRechPart { get; set; }
    }
}
