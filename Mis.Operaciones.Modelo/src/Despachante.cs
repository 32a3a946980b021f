/*
 * Models a despachante keyed by its CUIT string, with a name, an owner user id and the Empresa
 * records linked to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mis.Operaciones.Modelo
{
    public class Despachante
    {
        /// <summary>
        /// The CUIT string itself is the key, at most 15 characters, the same length as
        /// CUIT_DESPACHANTE on Despacho.
        /// </summary>
        [Key]
        [Column(Order=0)]
        [MaxLength(15)]
        public string CUIT_DESPACHANTE { get; set; }

        [MaxLength(100)]
        public string NOMBRE { get; set; }

        public List<Empresa> Empresas { get; set; }

        public int UsuarioID { get; set; }

        /// <summary>
        /// Starts with an empty company list, so callers can add to it without a null check.
        /// </summary>
        public Despachante()
        {
            Empresas = new List<Empresa>();
        }

        public override string ToString()
        {
            return NOMBRE; 
        }
    }
}
