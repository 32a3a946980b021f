/*
 * Records one dispatch state, at most 15 characters, with its date. It points to the dispatch it
 * belongs to by DespachoID and by a navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace Mis.Operaciones.Modelo
{

    public class EstadoDespacho
    {
        public int ID { get; set; }


        public DateTime? FECHA { get; set; }

        [MaxLength(15)]
        public string ESTADO { get; set; }

        public int DespachoID { get; set; }

        public virtual Despacho Despacho { get; set; }
    }
}
