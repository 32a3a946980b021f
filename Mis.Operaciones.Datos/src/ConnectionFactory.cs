/*
 * Builds clsSQL objects from the DefaultConnection or AlphaConnection entries in the application's
 * connectionStrings configuration, and callers reach them through one lazily created shared
 * factory instance.
 */
namespace Mis.Operaciones.Datos
{
    using BaseDatos;
    using System.Configuration;

    public class ConnectionFactory
    {
        private static ConnectionFactory Instancia = null;

        private ConnectionFactory()
        {
        }

        public static ConnectionFactory getInstancia
        {
            get
            {
                // The instance is created on the first read of getInstancia and reused after that,
                // but each getConnection call still returns a new clsSQL.
                if (Instancia == null)
                {
                    Instancia = new ConnectionFactory();
                }
                return Instancia;
            }
        }

        public clsSQL getConnection()
        {
            return new clsSQL(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString);
        }

        public clsSQL getConnectionAlpha()
        {
            return new clsSQL(ConfigurationManager.ConnectionStrings["AlphaConnection"].ConnectionString);
        }
    }
}
