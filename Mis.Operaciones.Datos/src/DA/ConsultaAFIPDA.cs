/*
 * Wraps stored procedures for queued AFIP queries. Insertar adds a query and returns the number
 * the procedure yields. SeleccionarPendientes and SeleccionarPorID read rows back through
 * LlenarObjeto, ConsultaAFIPProcesada marks one query, BorrarHistorial clears stored reply data,
 * and SeleccionarUltimaFecha returns a user's latest date. Every method follows the same order:
 * get a clsSQL from ConnectionFactory.getInstancia, call InicializarParametros, add named input
 * parameters, run one procedure, then read the first table of objSQL.DataSet. The class holds no
 * fields, so nothing is carried between calls.
 */
using System;
using System.Collections.Generic;
using BaseDatos;
using System.Data;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
    /// <summary>
    /// Description: Clase para el acceso de datos
    /// </summary>
    public class ConsultaAFIPDA
    {

        #region INSERTAR

        /// <summary>
        /// insertar la consulta de mias en cola para enviar a AFIP
        /// </summary>
        public int Insertar(int UsuarioID, int EmpresaID, string XML, int Tipo, DateTime? FechaDesde, DateTime? FechaHasta, string CuitDespachante, string CuitImpoExpo)
        {
            // Parameter names must match the procedure's parameter names. They are added after
            // InicializarParametros and before LlamarStoredProcedure, and the nullable dates are
            // passed exactly as given.
            clsSQL objSQL = ConnectionFactory.getInstancia.getConnection();

            objSQL.InicializarParametros();

            objSQL.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            objSQL.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            objSQL.AgregarParametro("XML", XML, ParameterDirection.Input);
            objSQL.AgregarParametro("Tipo", Tipo, ParameterDirection.Input);
            objSQL.AgregarParametro("FechaDesde", FechaDesde, ParameterDirection.Input);
            objSQL.AgregarParametro("FechaHasta", FechaHasta, ParameterDirection.Input);
            objSQL.AgregarParametro("CuitDespachante", CuitDespachante, ParameterDirection.Input);
            objSQL.AgregarParametro("CuitImpoExpo", CuitImpoExpo, ParameterDirection.Input);

            objSQL.LlamarStoredProcedure("InsertarConsultaAFIP");
            // The procedure is expected to return a row whose first cell is integer text. The
            // value goes through ToString and int.Parse, so an empty result or a non-numeric cell
            // throws instead of returning.
            return int.Parse(objSQL.DataSet.Tables[0].Rows[0][0].ToString());
        }

        #endregion

        #region SELECCIONAR

        /// <summary>
        /// seleccionar las consultas Pendientes de proceso
        /// </summary>
        public List<ConsultaAFIP> SeleccionarPendientes(int? TipoID)
        {
            clsSQL objSQL = ConnectionFactory.getInstancia.getConnection();

            objSQL.InicializarParametros();

            // TipoID may be null and is passed unchanged; how a null type is treated is left to
            // the procedure.
            objSQL.AgregarParametro("Tipo", TipoID, ParameterDirection.Input);

            objSQL.LlamarStoredProcedure("SeleccionarConsultasAFIPPendientes");

            // No rows gives an empty list, never null, and LlenarObjeto maps each row in result
            // order.
            List<ConsultaAFIP> response = new List<ConsultaAFIP>();

            foreach (DataRow item in objSQL.DataSet.Tables[0].Rows)
            {
                response.Add(LlenarObjeto(item));
            }

            return response;
        }

        /// <summary>
        /// actualizar la tabla de Consulta AFIP para indicar que  la consulta fue procesada
        /// </summary>
        public void ConsultaAFIPProcesada(int ID)
        {
            clsSQL objSQL = ConnectionFactory.getInstancia.getConnection();

            objSQL.InicializarParametros();

            objSQL.AgregarParametro("ID", ID, ParameterDirection.Input);

            objSQL.LlamarStoredProcedure("ConsultaAFIPProcesada");
        }

        /// <summary>
        /// Removes the declarations and DJAI items stored from the query's reply, so that a reply
        /// that failed partway leaves nothing behind to be stored again when it is retried.
        /// </summary>
        public void BorrarHistorial(int ConsultaID)
        {
            clsSQL objSQL = ConnectionFactory.getInstancia.getConnection();
            objSQL.InicializarParametros();
            objSQL.AgregarParametro("ConsultaID", ConsultaID, ParameterDirection.Input);
            objSQL.LlamarStoredProcedure("BorrarHistorialConsultaAFIP");
        }

        /// <summary>
        /// seleccionar la consulta AFIP por ID
        /// </summary>
        public ConsultaAFIP SeleccionarPorID(int ID)
        {
            clsSQL objSQL = ConnectionFactory.getInstancia.getConnection();

            objSQL.InicializarParametros();

            objSQL.AgregarParametro("ID", ID, ParameterDirection.Input);

            objSQL.LlamarStoredProcedure("SeleccionarConsultaAFIP");

            // Only the first row is used, and no rows returns null, so callers must check before
            // use.
            if (objSQL.DataSet.Tables[0].Rows.Count > 0)
                return LlenarObjeto(objSQL.DataSet.Tables[0].Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// llenar un objeto con los datos de un DataRow
        /// </summary>
        private ConsultaAFIP LlenarObjeto(DataRow Fila)
        {
            // Columns are read by name, so every procedure feeding this method must return all of
            // them; a missing column makes the row indexer throw.
            ConsultaAFIP item = new ConsultaAFIP();

            // CuitDespachante, CuitImpoExpo and XML have no DBNull check. A NULL arrives as
            // DBNull's string form instead of leaving the property unset.
            item.CuitDespachante = Fila["CuitDespachante"].ToString();
            item.CuitImpoExpo = Fila["CuitImpoExpo"].ToString();

            // Each checked column leaves its property at the default when NULL. Non-null values
            // are turned to text and parsed back, so dates round-trip through the current
            // culture's format.
            if (!Convert.IsDBNull(Fila["Fecha"]))
                item.Fecha = DateTime.Parse(Fila["Fecha"].ToString());
            if (!Convert.IsDBNull(Fila["FechaDesde"]))
                item.FechaDesde = DateTime.Parse(Fila["FechaDesde"].ToString());
            if (!Convert.IsDBNull(Fila["FechaHasta"]))
                item.FechaHasta = DateTime.Parse(Fila["FechaHasta"].ToString());
            if (!Convert.IsDBNull(Fila["ID"]))
                item.ID = int.Parse(Fila["ID"].ToString());
            // bool.Parse accepts only text such as True or False, which is what a boolean cell's
            // ToString yields.
            if (!Convert.IsDBNull(Fila["Procesado"]))
                item.Procesado = bool.Parse(Fila["Procesado"].ToString());
            // Tipo is filled from the TipoConsultaAFIP_ID column, not from a column named Tipo.
            if (!Convert.IsDBNull(Fila["TipoConsultaAFIP_ID"]))
                item.Tipo = int.Parse(Fila["TipoConsultaAFIP_ID"].ToString());
            if (!Convert.IsDBNull(Fila["UsuarioID"]))
                item.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());

            item.XML = Fila["XML"].ToString();

            return item;

        }

        /// <summary>
        /// seleccionar la fecha de la última consulta del usuario
        /// </summary>
        public DateTime? SeleccionarUltimaFecha(int UsuarioID)
        {
            clsSQL objSQL = ConnectionFactory.getInstancia.getConnection();

            objSQL.InicializarParametros();

            objSQL.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);

            objSQL.LlamarStoredProcedure("SeleccionarUltimaFechaConsultaAFIP");

            // No row gives null. When a row exists, its first cell is parsed as a date through its
            // text form.
            if (objSQL.DataSet.Tables[0].Rows.Count > 0)
                return DateTime.Parse(objSQL.DataSet.Tables[0].Rows[0][0].ToString());
            else
                return null;
        }

        #endregion
    }
}
