/*
 * Records and reads a user's service progress through the clsSQL wrapper, calling
 * InicializarParametros, then AgregarParametro per input, then LlamarStoredProcedure. Actualizar
 * writes the integer progress, the optional start and end dates and a description. Seleccionar
 * maps the first returned row, and Procesando asks a separate procedure for a count for an
 * EmpresaID. Exceptions are not caught and reach the caller.
 */
using System;
using BaseDatos;
using System.Data;

namespace Mis.Operaciones.Datos.DA
{
    public class ProgresoServicioDA
    {
        public void Actualizar(int Progreso, DateTime? FechaInicio, DateTime? FechaFin, string Descripcion, int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("Progreso", Progreso, ParameterDirection.Input);
            BD.AgregarParametro("FechaInicio", FechaInicio, ParameterDirection.Input);
            BD.AgregarParametro("FechaFin", FechaFin, ParameterDirection.Input);
            BD.AgregarParametro("Descripcion", Descripcion, ParameterDirection.Input);
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("ActualizarProgresoServicio");
        }
        /// <summary>
        /// The user's progress row. Returns null when there is no row.
        /// </summary>
        public Modelo.ProgresoServicio Seleccionar(int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarProgresoServicio");
            Modelo.ProgresoServicio Item = new Modelo.ProgresoServicio();
            if (BD.DataSet.Tables[0].Rows.Count > 0)
            {
                DataRow Fila = BD.DataSet.Tables[0].Rows[0];
                // Descripcion, Progreso and UsuarioID are read without DBNull checks. A null
                // Descripcion becomes an empty string, while a null Progreso or UsuarioID makes
                // int.Parse throw FormatException.
                Item.Descripcion = Fila["Descripcion"].ToString();
                if (!Convert.IsDBNull(Fila["FechaInicio"]))
                {
                    Item.FechaInicio=DateTime.Parse(Fila["FechaInicio"].ToString());
                }
                if (!Convert.IsDBNull(Fila["FechaFin"]))
                {
                    Item.FechaFin = DateTime.Parse(Fila["FechaFin"].ToString());
                }
                Item.Progreso = int.Parse(Fila["Progreso"].ToString());
                Item.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
                return Item;
            }
            return null;
        }
        /// <summary>
        /// Takes the first column of the first row as a count and answers true when it is above
        /// zero: 3 gives true, while 0 or no row gives false. A DBNull count makes int.Parse throw.
        /// </summary>
        public bool Procesando(int EmpresaID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarCantidadProcesando");
            if (BD.DataSet.Tables[0].Rows.Count > 0)
            {
                int Cantidad = int.Parse(BD.DataSet.Tables[0].Rows[0][0].ToString());
                if (Cantidad > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        }
    }
