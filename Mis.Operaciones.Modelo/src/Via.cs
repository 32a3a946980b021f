/*
 * Lookup of transport routes keyed by a 2-character code, the same length as Despacho.VIA, with a
 * description of up to 50 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mis.Operaciones.Modelo
{
    public class Via
    {
        [Key]
        [Column(Order=0)]
        [MaxLength(2)]
        public string VIA { get; set; }
        [MaxLength(50)]
        public string DESCRIPCION { get; set; }
    }
}
