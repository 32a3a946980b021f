/*
 * Loads DespachoCambiosDeEstado records by running sp_DespachoCambiosDeEstadoLoadSearch with no
 * parameters and mapping each row through loadDespachoCambiosDeEstado, which copies only non-NULL
 * columns. selectAll owns the connection, command and reader. On any exception it logs the full
 * exception text and returns null, and its finally block closes the reader on every path.
 */
namespace Mis.Operaciones.Datos.DA
{
    using Alpha.Util.Log;
    using BaseDatos;
    using Mis.Operaciones.Modelo;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class DespachoCambiosDeEstadoDA
    {
        public List<DespachoCambiosDeEstado> selectAll()
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        conn.Open();
                        List<DespachoCambiosDeEstado> list = new List<DespachoCambiosDeEstado>();
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "sp_DespachoCambiosDeEstadoLoadSearch";
                        command.CommandTimeout = 10;
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            DespachoCambiosDeEstado item = this.loadDespachoCambiosDeEstado(reader);
                            list.Add(item);
                        }
                        return list;
                    }
                }
            }
            catch (Exception exception)
            {
                MyLog.getLog().Error(exception.ToString());
                return null;
            }
            finally
            {
                // reader is still null when the failure happens before ExecuteReader, for example
                // in conn.Open, so this check keeps finally from throwing NullReferenceException.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Expects the reader to be positioned on a row by Read. All eight column names must exist
        /// in the result, because SqlDataReader's name indexer throws IndexOutOfRangeException for
        /// a missing name before the NULL test can run.
        /// </summary>
        public DespachoCambiosDeEstado loadDespachoCambiosDeEstado(SqlDataReader dr)
        {
            DespachoCambiosDeEstado estado = new DespachoCambiosDeEstado();
            if (!Convert.IsDBNull(dr["ID"]))
            {
                // Convert.ToInt32 also accepts other integral column types such as smallint or
                // bigint, and throws OverflowException only for values outside the Int32 range.
                estado.ID = Convert.ToInt32(dr["ID"]);
            }
            if (!Convert.IsDBNull(dr["NroDespacho"]))
            {
                estado.NroDespacho = dr["NroDespacho"].ToString();
            }
            if (!Convert.IsDBNull(dr["CUIT_IMPOEXPO"]))
            {
                estado.CUIT_IMPOEXPO = dr["CUIT_IMPOEXPO"].ToString();
            }
            if (!Convert.IsDBNull(dr["CUIT_DESPACHANTE"]))
            {
                estado.CUIT_DESPACHANTE = dr["CUIT_DESPACHANTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["Destinacion"]))
            {
                estado.Destinacion = dr["Destinacion"].ToString();
            }
            if (!Convert.IsDBNull(dr["FECHA_OFICIALIZACION"]))
            {
                // Dates that are present are wrapped as DateTime?; a NULL leaves the property at
                // whatever default DespachoCambiosDeEstado gives it.
                estado.FECHA_OFICIALIZACION = new DateTime?(Convert.ToDateTime(dr["FECHA_OFICIALIZACION"]));
            }
            if (!Convert.IsDBNull(dr["FechaCambioEstado"]))
            {
                estado.FechaCambioEstado = new DateTime?(Convert.ToDateTime(dr["FechaCambioEstado"]));
            }
            if (!Convert.IsDBNull(dr["ESTADO"]))
            {
                estado.ESTADO = dr["ESTADO"].ToString();
            }
            return estado;
        }
    }
}
