/*
 * An importer/exporter keyed by its CUIT string, listing the Empresa records linked to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mis.Operaciones.Modelo
{
    public class ImportadorExportador
    {
        [Key]
        public string CUIT { get; set; }

        public string Nombre { get; set; }

        public List<Empresa> Empresas { get; set;}

        /// <summary>
        /// Starts with an empty list, so adds need no null check.
        /// </summary>
        public ImportadorExportador()
        {
            Empresas = new List<Empresa>();
        }
    }
}
