/*
 * A currency entry with its own code and name, a second code and name pair under the SIM prefix,
 * and a Conversor flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mis.Operaciones.Modelo
{
    public class Divisa
    {
        public int ID { get; set; }

        public string Codigo { get; set; }

        public string Nombre { get; set; }

        public string CodigoSIM { get; set; }

        public string NombreSIM { get; set; }

        public bool Conversor { get; set; }
    }
}
