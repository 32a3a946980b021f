/*
 * A client company with its users, CUITs, importers/exporters and despachantes, plus a client
 * number, an enabled flag and two integer counts. CuitAFIP, Despachante and ImportadorExportador
 * each list their Empresa records, so the links are held from both sides.
 */
namespace Mis.Operaciones.Modelo
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class Empresa
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public List<UserProfile> Usuarios { get; set; }

        [Display(Name = "Cuits de AFIP")]
        public List<CuitAFIP> CuitsAFIP { get; set; }

        [Display(Name = "Importadores/Exportadores")]
        public List<ImportadorExportador> ImportadoresExportadores { get; set; }

        public List<Despachante> Despachantes { get; set; }

        [Display(Name = "Nro. de Cliente")]
        public int NroCliente { get; set; }

        public bool Habilitado { get; set; }

        public int CantidadAdicionales { get; set; }
        public int CantidadAdicionalesAlpha { get; set; }

        /// <summary>
        /// All four lists start empty, so code can add to them without null checks.
        /// </summary>
        public Empresa()
        {
            Usuarios = new List<UserProfile>();
            CuitsAFIP = new List<CuitAFIP>();
            ImportadoresExportadores = new List<ImportadorExportador>();
            Despachantes = new List<Despachante>();
        }
    }
}
