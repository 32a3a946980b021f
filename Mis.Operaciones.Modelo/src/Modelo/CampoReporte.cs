/*
 * Wraps a single report field name, stored in a private field behind Nombre.
 */
namespace Mis.Operaciones.Modelo.Modelo
{
    public class CampoReporte
    {
        private string _Nombre;
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
    }
}
