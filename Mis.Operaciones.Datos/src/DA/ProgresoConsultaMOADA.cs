/*
 * Tracks a user's progress on an MOA query. Actualizar writes the percentage, time window and
 * type; Seleccionar reads the row back; Procesando and Cancelado derive yes-or-no answers from
 * that read. CancelarProgreso and EliminarProgreso send the user's ID, plus an error text when
 * cancelling, to their own procedures. All calls go through the clsSQL wrapper in the order
 * InicializarParametros, AgregarParametro, LlamarStoredProcedure, with no exception handling.
 */
using System;
using BaseDatos;
using System.Data;

namespace Mis.Operaciones.Datos.DA
{
   public class ProgresoConsultaMOADA
    {
        public void Actualizar(int UsuarioID, double Progreso, DateTime? FechaInicioConsulta, DateTime? FechaFinConsulta, string Tipo)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.AgregarParametro("Progreso", Progreso, ParameterDirection.Input);
            BD.AgregarParametro("FechaInicioConsulta", FechaInicioConsulta, ParameterDirection.Input);
            BD.AgregarParametro("FechaFinConsulta", FechaFinConsulta, ParameterDirection.Input);
            BD.AgregarParametro("Tipo", Tipo, ParameterDirection.Input);
            BD.LlamarStoredProcedure("ActualizarProgresoConsultaMOA");
        }
        /// <summary>
        /// Returns null when there is no row. Otherwise each column is checked for DBNull first, so
        /// a null column leaves that property at the model's default.
        /// </summary>
        public Modelo.ProgresoConsultaMOA Seleccionar(int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarProgresoConsultaMOA");
            Modelo.ProgresoConsultaMOA Item = new Modelo.ProgresoConsultaMOA();
            if (BD.DataSet.Tables[0].Rows.Count > 0)
            {
                DataRow Fila = BD.DataSet.Tables[0].Rows[0];
                if (!Convert.IsDBNull(Fila["FechaInicioConsulta"]))
                {
                    // The value goes through ToString and back through DateTime.Parse, both of
                    // which use the current culture.
                    Item.FechaInicioConsulta=DateTime.Parse(Fila["FechaInicioConsulta"].ToString());
                }

                if (!Convert.IsDBNull(Fila["FechaFinConsulta"]))
                {
                    Item.FechaFinConsulta = DateTime.Parse(Fila["FechaFinConsulta"].ToString());
                }
                if (!Convert.IsDBNull(Fila["ID"]))
                {
                    Item.ID = int.Parse(Fila["ID"].ToString());
                }
                if (!Convert.IsDBNull(Fila["Progreso"]))
                {
                    Item.Progreso = double.Parse(Fila["Progreso"].ToString());
                }
                if (!Convert.IsDBNull(Fila["UsuarioID"]))
                {
                    Item.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
                }
                if (!Convert.IsDBNull(Fila["Tipo"]))
                {
                    Item.Tipo = Fila["Tipo"].ToString();
                }
                if (!Convert.IsDBNull(Fila["Cancelado"]))
                {
                    // A bit column's ToString gives "True" or "False", which bool.Parse accepts.
                    Item.Cancelado = bool.Parse(Fila["Cancelado"].ToString());
                }
                return Item;
            }
            return null;
        }
        /// <summary>
        /// True only when a row exists and its Progreso is below 100: 99.5 gives true, 100 or more
        /// gives false, and no row gives false.
        /// </summary>
        public bool Procesando(int UsuarioID)
        {
            Modelo.ProgresoConsultaMOA Progreso = Seleccionar(UsuarioID);
            if (Progreso != null)
            {
                if (Progreso.Progreso < 100)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        public void EliminarProgreso(int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("EliminarProgresoConsultaMOA");
        }
        public void CancelarProgreso(int UsuarioID, string Error)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.AgregarParametro("Error", Error, ParameterDirection.Input);
            BD.LlamarStoredProcedure("CancelarProgresoMOA");
        }
        /// <summary>
        /// True only when a row exists and its Cancelado flag is set; a missing row counts as not
        /// cancelled.
        /// </summary>
        public bool Cancelado(int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            Modelo.ProgresoConsultaMOA Progreso = Seleccionar(UsuarioID);
            return Progreso != null && Progreso.Cancelado;
        }
        }
    }
