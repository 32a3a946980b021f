/*
 * Simple record pairing a non-nullable integer ID with a code and description.
 */
namespace Mis.Operaciones.Modelo
{
    public class TipoBloqueo
    {
        public int ID { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
