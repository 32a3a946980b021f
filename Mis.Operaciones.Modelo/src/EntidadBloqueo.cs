/*
 * A lookup row naming a block's entity, referenced by Bloqueo.EntidadID.
 */
namespace Mis.Operaciones.Modelo
{
    public class EntidadBloqueo
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }
}
