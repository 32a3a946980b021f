/*
 * Declares the ErrorDA class, which has no fields or methods.
 */
namespace Mis.Operaciones.Datos.DA
{
    using BaseDatos;
    using Mis.Operaciones.Datos;
    using Mis.Operaciones.Modelo;
    using System.Data.SqlClient;

    public class ErrorDA
    {
    }
}
