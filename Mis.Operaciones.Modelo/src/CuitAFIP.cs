/*
 * A CUIT entry with a description, the owning user and its linked Empresa records. Each Empresa in
 * turn lists its CuitAFIP entries, so the link is held from both sides.
 */
namespace Mis.Operaciones.Modelo
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class CuitAFIP
    {
        public int ID { get; set; }
        public string CUIT { get; set; }
        public string Descripcion { get; set; }
        public List<Empresa> Empresas { get; set;}
        public int UsuarioID { get; set; }
        public string UserName { get; set; }

        public CuitAFIP()
        {
            Empresas = new List<Empresa>();
        }

        /// <summary>
        /// Returns Descripcion, so the object prints as its label, or as null if none was set.
        /// </summary>
        public override string ToString()
        {
            return Descripcion;
        }
    }
}
