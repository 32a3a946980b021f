/*
 * A free-text log entry from the clients service, with an optional date.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class LogServicioClientes
    {
        public int ID { get; set; }
        public string Log { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }
    }
}
