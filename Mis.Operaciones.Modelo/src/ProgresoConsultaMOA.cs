/*
 * Tracks one user's running query: a double progress value, start and end dates, a type label, a
 * cancel flag and any error text.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class ProgresoConsultaMOA
    {
        public int ID { get; set; }
        public int UsuarioID { get; set; }
        public double Progreso { get; set; }
        public Nullable<System.DateTime> FechaInicioConsulta { get; set; }
        public Nullable<System.DateTime> FechaFinConsulta { get; set; }
        public string Tipo { get; set; }

        public bool Cancelado { get; set; }

        public string Error { get; set; }
    }
}
