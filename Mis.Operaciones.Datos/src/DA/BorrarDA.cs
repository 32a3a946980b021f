/*
 * Sends one @clave value to one of three stored procedures. Each call builds a fresh clsSQL from
 * the shared factory, initializes its parameters, adds @clave and runs the procedure. Nothing is
 * returned or caught here, so any error from clsSQL reaches the caller.
 */
namespace Mis.Operaciones.Datos.DA
{
    using BaseDatos;
    using System.Data;

    public class BorrarDA
    {
        public void ReprocesarItems(string clave)
        {
            clsSQL connection = ConnectionFactory.getInstancia.getConnection();
            connection.InicializarParametros();
            connection.AgregarParametro("@clave", clave, ParameterDirection.Input);
            connection.LlamarStoredProcedure("ReprocesarItems");
        }

        public void ReprocesarBaseDeDatos(string clave)
        {
            clsSQL connection = ConnectionFactory.getInstancia.getConnection();
            connection.InicializarParametros();
            connection.AgregarParametro("@clave", clave, ParameterDirection.Input);
            connection.LlamarStoredProcedure("ReprocesarBaseDeDatos");
        }

        public void BorrarBaseDeDatos(string clave)
        {
            clsSQL connection = ConnectionFactory.getInstancia.getConnection();
            connection.InicializarParametros();
            connection.AgregarParametro("@clave", clave, ParameterDirection.Input);
            // The procedure run here is VaciarBaseDeDatos, not a procedure named after this
            // method.
            connection.LlamarStoredProcedure("VaciarBaseDeDatos");
        }
    }
}
