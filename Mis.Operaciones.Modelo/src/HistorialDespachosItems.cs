/*
 * A history copy of a dispatch item, tied to a ConsultaAFIP, with a Procesado flag. Field names
 * follow DespachoItems except for the casing of NroSubitem. Disponible and Declarado are float
 * here but decimal in DespachoItems.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class HistorialDespachosItems
    {
        public int ID { get; set; }
        public string NroDespacho { get; set; }
        public string NroItem { get; set; }
        public string NroSubitem { get; set; }
        public System.DateTime FechaOficializacion { get; set; }
        public System.DateTime FechaVencimiento { get; set; }
        public string UnidadMedida { get; set; }
        public string NCM { get; set; }
        public string Estado { get; set; }
        public float Disponible { get; set; }
        public float Declarado { get; set; }
        public string CodProducto { get; set; }
        public bool Procesado { get; set; }

        public int ConsultaID { get; set; }

        public virtual ConsultaAFIP Consulta { get; set; }
    }
}
