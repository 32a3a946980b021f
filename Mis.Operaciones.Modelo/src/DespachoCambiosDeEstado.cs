/*
 * A flat record of one dispatch state change. It is identified by agent CUIT, importer/exporter
 * CUIT, official date, number and destinacion, and carries the new ESTADO and when it changed.
 */
using System;

namespace Mis.Operaciones.Modelo
{
    public class DespachoCambiosDeEstado
    {
        public int ID { get; set; }
        public string CUIT_DESPACHANTE { get; set; }
        public string CUIT_IMPOEXPO { get; set; }
        public DateTime? FECHA_OFICIALIZACION { get; set; }
        public string NroDespacho { get; set; }
        public string Destinacion { get; set; }
        public DateTime? FechaCambioEstado { get; set; }
        public string ESTADO { get; set; }
    }
}
