/*
 * Describes one customs dispatch: the agent and importer/exporter CUITs with their related
 * objects, route, values and currencies, transport data, weights, status, item lines and blocks.
 * NotMapped fields carry display names and the last query date. They are not saved with the row.
 * The MaxLength sizes match those on HistorialDespachos, so a history row's strings fit here when
 * copied field by field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mis.Operaciones.Modelo
{
    public class Despacho
    {
        public int ID { get; set; }

        /// <summary>
        /// Same 15-character CUIT string that Despachante uses as its key.
        /// </summary>
        [MaxLength(15)]
        public string CUIT_DESPACHANTE { get; set; }

        /// <summary>
        /// Excluded from database mapping by NotMapped, so code must fill it each time it is
        /// needed; a loaded row leaves it null.
        /// </summary>
        [NotMapped]
        public string NombreDespachante { get; set; }

        public virtual Despachante Despachante { get; set; }

        [MaxLength(15)]
        public string CUIT_IMPOEXPO { get; set; }

        [NotMapped]
        public string NombreImpoExpo { get; set; }

        public virtual ImpoExpo ImpoExpo { get; set; }

        /// <summary>
        /// A two-character code sized like Via's key; the Via object itself is exposed as
        /// ViaDespacho.
        /// </summary>
        [MaxLength(2)]
        public string VIA { get; set; }

        public virtual Via ViaDespacho { get; set; }

        public DateTime? FECHA_OFICIALIZACION { get; set; }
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
        /// Nullable floats: null means no value was given, which stays distinct from a real zero.
        /// </summary>
        public float? FOB { get; set; }

        [MaxLength(5)]
        public string FLETE_MONEDA { get; set; }
        public float? FLETE { get; set; }

        [MaxLength(5)]
        public string SEGURO_MONEDA { get; set; }
        public float? SEGURO { get; set; }

        [MaxLength(250)]
        public string AGENTE_TRANSPORTE { get; set; }

        [MaxLength(30)]
        public string NUMERO_TRANSPORTE { get; set; }

        [MaxLength(30)]
        public string DOCUMENTO_TRANSPORTE { get; set; }

        public float? TOTAL_BULTOS { get; set; }
        public float? PESO_BRUTO { get; set; }
        public float? PESO_GUIA { get; set; }
        public int UsuarioID { get; set; }
        public Empresa Empresa { get; set; }
        public List<DespachoItems> Items { get; set; }

        //Desde qué regimen viene el despacho
        public string Subregimen { get; set; }

        /// <summary>
        /// Not persisted, so it is null on a freshly loaded row until code sets it.
        /// </summary>
        [NotMapped]
        public DateTime? FechaUltimaConsulta { get; set; }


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
        public string Observaciones { get; set; }

        /// <summary>
        /// Not created by the constructor, so it stays null on a new instance until it is assigned
        /// or loaded.
        /// </summary>
        public virtual ICollection<Bloqueo> Bloqueos { get; set; }
        
        /// <summary>
        /// Only Items is initialized here, to an empty list.
        /// </summary>
        public Despacho()
        {
            Items = new List<DespachoItems>();
        }
    }
}
