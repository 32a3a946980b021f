/*
 * One grouped result row: an importer/exporter's CUIT and name with a count, each exposed through
 * a property over a private field.
 */
namespace Mis.Operaciones.Modelo
{
    public class ImportadoresExportadoresAgrupados
    {

        private string cuit_impo_expo;
        private string nombre_impo_expo;
        private int cantidad;

        public string CUIT_IMPO_EXPO
        {
            get { return cuit_impo_expo; }
            set { cuit_impo_expo = value; }
        }

        public string NOMBRE_IMPO_EXPO
        {
            get { return nombre_impo_expo; }
            set { nombre_impo_expo = value; }
        }

        /// <summary>
        /// Holds whatever count the caller stored; nothing here computes it.
        /// </summary>
        public int CANTIDAD
        {
            get { return cantidad; }
            set { cantidad = value; }
        }
    }
}
