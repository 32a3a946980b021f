/*
 * Logs a service error with its date and the ids of the query, dispatch history row and item
 * history row it concerns. Each id defaults to 0 when unset.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public  class ErrorServicio
    {
        public int ID { get; set; }
        public string Descripcion { get; set; }
        public string Detalle { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }
        public int ConsultaID { get; set; }
        public int HistorialDespachoID { get; set; }

        public int HistorialItemID { get; set; }
    }
}
