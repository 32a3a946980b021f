/*
 * A lookup row naming a subregimen; Despacho and DespachoItems store the subregimen as plain text.
 */
namespace Mis.Operaciones.Modelo
{
    public class Subregimen
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }
}
