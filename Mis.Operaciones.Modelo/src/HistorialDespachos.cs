/*
 * A history copy of a dispatch, linked to a ConsultaAFIP by ConsultaID and marked by Procesado.
 * Its columns and MaxLength sizes mirror Despacho. It adds the agent and importer/exporter
 * descriptions and FechaEstado. A row can therefore fill a Despacho field by field without
 * truncation.
 */
namespace Mis.Operaciones.Modelo
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public  class HistorialDespachos
    {
        public int ID { get; set; }

        [MaxLength(15)]
        public string CUIT_DESPACHANTE { get; set; }
        
        [MaxLength(15)]
        public string CUIT_IMPOEXPO { get; set; }
        
        /// <summary>
        /// Plain text names. On Despacho the matching values sit in the NotMapped fields
        /// NombreDespachante and NombreImpoExpo, which are not saved.
        /// </summary>
        public string DescripcionDespachante { get; set; }
        
        public string DescripcionImpoExpo { get; set; }
        
        [MaxLength(2)]
        public string VIA { get; set; }
        /// <summary>
        /// Nullable&lt;System.DateTime&gt; is the same type as the DateTime? used on Despacho.
        /// </summary>
        public Nullable<System.DateTime> FECHA_OFICIALIZACION { get; set; }
        
        public Nullable<System.DateTime> FechaEstado { get; set; }
        
        public string NroDespacho { get; set; }
        public string Estado { get; set; }

        [MaxLength(10)]
        public string CANAL { get; set; }
        
        //VENDEDOR
        [MaxLength(30)]
        public string VENDEDOR { get; set; }
        
        public string CondicionVenta { get; set; }
        public string DescripcionCondicionVenta { get; set; }

        [MaxLength(5)]
        public string FOB_MONEDA { get; set; }
        /// <summary>
        /// Nullable&lt;float&gt; matches Despacho's float?, so a null passes through unchanged;
        /// DespachoFull's plain float cannot hold it.
        /// </summary>
        public Nullable<float> FOB { get; set; }

        [MaxLength(5)]
        public string FLETE_MONEDA { get; set; }
        public Nullable<float> FLETE { get; set; }

        [MaxLength(5)]
        public string SEGURO_MONEDA { get; set; }
        public Nullable<float> SEGURO { get; set; }

        [MaxLength(250)]
        public string AGENTE_TRANSPORTE { get; set; }

        [MaxLength(30)]
        public string NUMERO_TRANSPORTE { get; set; }

        [MaxLength(30)]
        public string DOCUMENTO_TRANSPORTE { get; set; }

        public Nullable<float> TOTAL_BULTOS { get; set; }
        public Nullable<float> PESO_BRUTO { get; set; }
        public Nullable<float> PESO_GUIA { get; set; }
        /// <summary>
        /// A plain int, so every row carries some query id; Consulta is the related object.
        /// </summary>
        public int ConsultaID { get; set; }

        public virtual ConsultaAFIP Consulta { get; set; }

        /// <summary>
        /// False on a new row; nothing in this class sets it.
        /// </summary>
        public bool Procesado { get; set; }

        [MaxLength(4)] // 'Destinación
        public string Destinacion { get; set; }

        public DateTime? FechaArribo { get; set; } // 'Fecha de Arribo'. Nullable

        [MaxLength(50)]
        public string Manifiesto { get; set; } // 'Manifiesto'
        [MaxLength(50)]
        public string MedioTransporte { get; set; } // 'Medio de Transporte'

        [MaxLength(50)]
        public string MotivoDeAnulacion { get; set; } //L 'Motivo de Anulación'

        public int Tipo { get; set; } // 'Tipo'
        public DateTime? VencimientoTemporal { get; set; } // 'Vto Temporal'

    }
}
