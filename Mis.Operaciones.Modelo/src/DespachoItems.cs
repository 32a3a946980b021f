/*
 * One item or subitem line of a dispatch, carrying a dispatch id, NCM code, unit, state, declared
 * and available quantities and dates. Quantities are decimal here but float in
 * HistorialDespachosItems. Copying from a history row therefore needs an explicit cast, since C#
 * does not convert float to decimal implicitly.
 */
namespace Mis.Operaciones.Modelo
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class DespachoItems
    {
        private int _ID;
        private string _NroDespacho;
        private string _NroItem;
        private string _NroSubItem;
        /// <summary>
        /// Both dates start at the local clock when the object is built. An item that is never
        /// given dates reports its creation time instead of a missing value.
        /// </summary>
        private DateTime _FechaOficializacion = DateTime.Now;
        private DateTime _FechaVencimiento = DateTime.Now;
        private string _UnidadMedida;
        private string _NCM;
        private string _Estado;
        private decimal _Disponible;
        private decimal _Declarado;
        private string _CodProducto;


        /// <summary>
        /// A plain int, so it is 0 until set; no navigation object accompanies it here.
        /// </summary>
        public int Despacho_ID { get; set; }

        public int UsuarioID { get; set; }

        public string Subregimen { get; set; }

        /// <summary>
        /// Nullable, unlike the two dates above, so it stays null until a caller records an update.
        /// </summary>
        public DateTime? FechaActualizacion { get; set; }


        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// MaxLength caps each number field at 50 characters for validation and schema generation
        /// that read DataAnnotations.
        /// </summary>
        [MaxLength(50)]
        public string NroDespacho
        {
            get { return _NroDespacho; }
            set { _NroDespacho = value; }
        }

        [MaxLength(50)]
        public string NroItem
        {
            get { return _NroItem; }
            set { _NroItem = value; }
        }

        [MaxLength(50)]
        public string NroSubItem
        {
            get { return _NroSubItem; }
            set { _NroSubItem = value; }
        }

        public DateTime FechaOficializacion
        {
            get { return _FechaOficializacion; }
            set { _FechaOficializacion = value; }
        }

        public DateTime FechaVencimiento
        {
            get { return _FechaVencimiento; }
            set { _FechaVencimiento = value; }
        }

        public string UnidadMedida
        {
            get { return _UnidadMedida; }
            set { _UnidadMedida = value; }
        }

        public string NCM
        {
            get { return _NCM; }
            set { _NCM = value; }
        }

        public string Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }

        /// <summary>
        /// Decimal keeps values such as 0.1 exactly, which the float copy in
        /// HistorialDespachosItems cannot do.
        /// </summary>
        public decimal Disponible
        {
            get { return _Disponible; }
            set { _Disponible = value; }
        }

        public decimal Declarado
        {
            get { return _Declarado; }
            set { _Declarado = value; }
        }

        public string CodProducto
        {
            get { return _CodProducto; }
            set { _CodProducto = value; }
        }

        public Empresa Empresa { get; set; }
    }
}
