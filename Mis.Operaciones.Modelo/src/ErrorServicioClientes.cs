/*
 * Logs a clients-service error with the method name, description, detail, date and the company id
 * it concerns.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class ErrorServicioClientes
    {
        public int ID { get; set; }
        public string Descripcion { get; set; }
        public string Detalle { get; set; }
        public string Metodo { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }

        public int EmpresaID { get; set; }

    }
}
