/*
 * Declares the UsuarioDA data-access class, which has no members.
 */
using Mis.Operaciones.Modelo;
using BaseDatos;
using System.Data.SqlClient;
using Alpha.Util.Log;

namespace Mis.Operaciones.Datos.DA
{
    public class UsuarioDA
    {
    }
}
