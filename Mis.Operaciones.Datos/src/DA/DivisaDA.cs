/*
 * Declares a DivisaDA class with no members, so it holds no behavior.
 */
using System.Data.SqlClient;

using BaseDatos;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
    public class DivisaDA
    {
    }
}
