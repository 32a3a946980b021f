/*
 * Records a service error by passing its description, detail, date and three related IDs to the
 * InsertarErrorServicio procedure through a new clsSQL from the shared factory. Nothing is
 * returned or caught here, so a failure in the call reaches the caller.
 */
namespace Mis.Operaciones.Datos.DA
{
    using BaseDatos;
    using Mis.Operaciones.Datos;
    using Mis.Operaciones.Modelo;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class ErrorServicioDA
    {
        public void Insertar(string Descripcion, string Detalle, DateTime? Fecha, int ConsultaID, int HistorialDespachoID, int HistorialItemID)
        {
            clsSQL connection = ConnectionFactory.getInstancia.getConnection();
            connection.InicializarParametros();
            // These names have no @ prefix, unlike the names BorrarDA passes to the same
            // AgregarParametro call.
            connection.AgregarParametro("Descripcion", Descripcion, ParameterDirection.Input);
            connection.AgregarParametro("Detalle", Detalle, ParameterDirection.Input);
            connection.AgregarParametro("Fecha", Fecha, ParameterDirection.Input);
            // The three IDs are plain ints, so callers must always supply a number for each of
            // them.
            connection.AgregarParametro("ConsultaID", ConsultaID, ParameterDirection.Input);
            connection.AgregarParametro("HistorialDespachoID", HistorialDespachoID, ParameterDirection.Input);
            connection.AgregarParametro("HistorialItemID", HistorialItemID, ParameterDirection.Input);
            connection.LlamarStoredProcedure("InsertarErrorServicio");
        }
    }
}
