/*
 * Tracks a service run for a user with an integer progress value, start and end dates and a
 * description.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class ProgresoServicio
    {
        public int ID { get; set; }
        public int Progreso { get; set; }
        public Nullable<System.DateTime> FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaFin { get; set; }
        public string Descripcion { get; set; }
        public int UsuarioID { get; set; }
    }
}
