/*
 * Stores one query run: its XML text, the date window and the two CUITs it covered, the user and
 * company behind it, a type, and whether it has been processed.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class ConsultaAFIP
    {
        public int ID { get; set; }
        public string XML { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }
        public bool Procesado { get; set; }
        public Nullable<DateTime> FechaDesde { get; set; }
        public Nullable<DateTime> FechaHasta { get; set; }
        public string CuitDespachante { get; set; }
        public string CuitImpoExpo { get; set; }
        public int UsuarioID { get; set; }
        public Empresa Empresa { get; set; }
        public int Tipo { get; set; }
        public virtual TipoConsultaAFIP TipoConsultaAFIP { get; set; }
    }
}
