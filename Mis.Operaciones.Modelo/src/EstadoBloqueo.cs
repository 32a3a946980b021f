/*
 * A lookup row giving a block state's code and description, referenced by Bloqueo.EstadoID.
 */
namespace Mis.Operaciones.Modelo
{
    public class EstadoBloqueo
    {
        public int ID { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
