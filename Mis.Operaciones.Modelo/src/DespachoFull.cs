/*
 * A flat copy of a dispatch's fields, each backed by an explicit private field, with no related
 * objects or item list. Unlike Despacho, the amounts, weights and official date are non-nullable.
 * A missing value therefore shows as 0 or as a real date rather than null. It also adds a nullable
 * FechaVencimiento. The properties from Destinacion onward match Despacho's names and types, so
 * those values map across one to one.
 */
namespace Mis.Operaciones.Modelo
{
    using System;

    public class DespachoFull
    {
        private int _ID;
        private string _CUIT_DESPACHANTE;
        private string _CUIT_IMPOEXPO;
        private string _VIA;
        /// <summary>
        /// Set to the local clock when the object is created. A new instance reports its creation
        /// moment as the official date until one is assigned.
        /// </summary>
        private DateTime _FECHA_OFICIALIZACION = DateTime.Now;
        private string _CANAL;
        private string _VENDEDOR;
        /// <summary>
        /// The float fields default to 0. Copying a null FOB from Despacho needs a chosen
        /// replacement, and a 0 here cannot be told apart from a real zero.
        /// </summary>
        private float _FOB;
        private string _FOB_MONEDA;
        private float _FLETE;
        private string _FLETE_MONEDA;
        private float _SEGURO;
        private string _SEGURO_MONEDA;
        private string _AGENTE_TRANSPORTE;
        private string _NUMERO_TRANSPORTE;
        private string _DOCUMENTO_TRANSPORTE;
        private float _TOTAL_BULTOS;
        private float _PESO_BRUTO;
        private float _PESO_GUIA;
        private int _UsuarioID;
        private string _NroDespacho;
        private string _CondicionVenta;
        private string _DescripcionCondicionVenta;
        private string _Estado;
        private string _Subregimen;
        /// <summary>
        /// The only nullable backing field; it stays null until a date is assigned.
        /// </summary>
        private DateTime? _FechaVencimiento = null;


        /// <summary>
        /// Each property below only reads or writes its private field, with no checks, so any value
        /// is accepted, including null strings.
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string CUIT_DESPACHANTE
        {
            get { return _CUIT_DESPACHANTE; }
            set { _CUIT_DESPACHANTE = value; }
        }
        public string CUIT_IMPOEXPO
        {
            get { return _CUIT_IMPOEXPO; }
            set { _CUIT_IMPOEXPO = value; }
        }
        public string VIA
        {
            get { return _VIA; }
            set { _VIA = value; }
        }
        /// <summary>
        /// Non-nullable, unlike Despacho.FECHA_OFICIALIZACION. A DateTime? source must be checked
        /// with HasValue and its Value assigned, or the default from construction is kept.
        /// </summary>
        public DateTime FECHA_OFICIALIZACION
        {
            get { return _FECHA_OFICIALIZACION; }
            set { _FECHA_OFICIALIZACION = value; }
        }
        public string CANAL
        {
            get { return _CANAL; }
            set { _CANAL = value; }
        }
        public string VENDEDOR
        {
            get { return _VENDEDOR; }
            set { _VENDEDOR = value; }
        }
        /// <summary>
        /// Returns the stored float directly. An instance that was never filled reports 0 here, as
        /// do FLETE, SEGURO, TOTAL_BULTOS, PESO_BRUTO and PESO_GUIA.
        /// </summary>
        public float FOB
        {
            get { return _FOB; }
            set { _FOB = value; }
        }
        public string FOB_MONEDA
        {
            get { return _FOB_MONEDA; }
            set { _FOB_MONEDA = value; }
        }
        public float FLETE
        {
            get { return _FLETE; }
            set { _FLETE = value; }
        }
        public string FLETE_MONEDA
        {
            get { return _FLETE_MONEDA; }
            set { _FLETE_MONEDA = value; }
        }
        public float SEGURO
        {
            get { return _SEGURO; }
            set { _SEGURO = value; }
        }
        public string SEGURO_MONEDA
        {
            get { return _SEGURO_MONEDA; }
            set { _SEGURO_MONEDA = value; }
        }
        public string AGENTE_TRANSPORTE
        {
            get { return _AGENTE_TRANSPORTE; }
            set { _AGENTE_TRANSPORTE = value; }
        }
        public string NUMERO_TRANSPORTE
        {
            get { return _NUMERO_TRANSPORTE; }
            set { _NUMERO_TRANSPORTE = value; }
        }
        public string DOCUMENTO_TRANSPORTE
        {
            get { return _DOCUMENTO_TRANSPORTE; }
            set { _DOCUMENTO_TRANSPORTE = value; }
        }
        public float TOTAL_BULTOS
        {
            get { return _TOTAL_BULTOS; }
            set { _TOTAL_BULTOS = value; }
        }
        public float PESO_BRUTO
        {
            get { return _PESO_BRUTO; }
            set { _PESO_BRUTO = value; }
        }
        public float PESO_GUIA
        {
            get { return _PESO_GUIA; }
            set { _PESO_GUIA = value; }
        }
        public int UsuarioID
        {
            get { return _UsuarioID; }
            set { _UsuarioID = value; }
        }
        public string NroDespacho
        {
            get { return _NroDespacho; }
            set { _NroDespacho = value; }
        }
        public string CondicionVenta
        {
            get { return _CondicionVenta; }
            set { _CondicionVenta = value; }
        }
        public string DescripcionCondicionVenta
        {
            get { return _DescripcionCondicionVenta; }
            set { _DescripcionCondicionVenta = value; }
        }
        /// <summary>
        /// Free text; no set of allowed states is enforced here.
        /// </summary>
        public string Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }

        public string Subregimen
        {
            get { return _Subregimen; }
            set { _Subregimen = value; }
        }

        /// <summary>
        /// The one property here that Despacho does not declare, so it has no source there when
        /// copying.
        /// </summary>
        public DateTime? FechaVencimiento
        {
            get { return _FechaVencimiento; }
            set { _FechaVencimiento = value; }
        }

        /// <summary>
        /// From here on the properties are auto-properties without backing fields; they match
        /// Despacho's names and types.
        /// </summary>
        public string Destinacion { get; set; } // 'Destinación'

        public DateTime? FechaArribo { get; set; } // 'Fecha de Arribo'. Nullable

        //'Manifiesto'
        public string Manifiesto { get; set; } // 'Manifiesto'

        //'Medio de Transporte'
        public string MedioTransporte { get; set; } // 'Medio de Transporte'

        //'Motivo de Anulación'
        public string MotivoDeAnulacion { get; set; } //'Motivo de Anulación'

        public int Tipo { get; set; } // 'Tipo'

        //'Vto Temporal'
        public DateTime? VencimientoTemporal { get; set; } // 'Vto Temporal'

    }
}
