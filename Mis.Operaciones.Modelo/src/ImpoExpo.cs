/*
 * An importer/exporter keyed by an int ID, with its CUIT, name, and the owning user's id and name.
 */
namespace Mis.Operaciones.Modelo
{
    public class ImpoExpo
    {
        public int ID { get; set; }
        public string CUIT_IMPOEXPO { get; set; }
        public string NOMBRE { get; set; }
        public int UsuarioID { get; set; }
        public string UserName { get; set; }
    }
}
