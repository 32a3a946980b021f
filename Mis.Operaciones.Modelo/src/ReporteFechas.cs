/*
 * Plain data holder with no logic of its own: one report row made of text and numeric fields,
 * followed by a nullable date for each named stage.
 */
using System;

namespace Mis.Operaciones.Modelo
{
    public class ReporteFechas
    {
        /// <summary>
        /// ID is nullable, so a row can exist before any key is assigned.
        /// </summary>
        public int? ID { get; set; }
        public string NroDespacho { get; set; }
        public string CANAL { get; set; }
        public string CUIT_DESPACHANTE { get; set; }
        public string VENDEDOR { get; set; }
        /// <summary>
        /// FOB and PESO_BRUTO are nullable floats, so null stays distinct from a real zero.
        /// </summary>
        public float? FOB { get; set; }
        public string FOB_MONEDA { get; set; }
        public string DOCUMENTO_TRANSPORTE { get; set; }
        public float? PESO_BRUTO { get; set; }
        public string Destinacion { get; set; }
        public string Estado { get; set; }
        /// <summary>
        /// A null stage date means no date was recorded for that stage.
        /// </summary>
        public DateTime? FechaArribo { get; set; }
        public DateTime? FechaOficializado { get; set; }
        public DateTime? FechaPresentado { get; set; }
        public DateTime? FechaAutorizado { get; set; }
        public DateTime? FechaCancelado { get; set; }
        public DateTime? FechaSalida { get; set; }
        public DateTime? FechaBloqueado { get; set; }
        public DateTime? FechaDenunciado { get; set; }
    }
}
