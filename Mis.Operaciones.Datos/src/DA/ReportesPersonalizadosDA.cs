/*
 * Reads and writes custom report definitions (ID, creator and modifier with their dates, Nombre,
 * Campos, Notas) through stored procedures, and runs a chosen definition over a date range. Each
 * method takes only the connection string from the clsSQL returned by ConnectionFactory and opens
 * its own SqlConnection and SqlCommand inside using blocks. Every exception is caught and logged,
 * and the method returns null or -1 instead of throwing. SelectFirstBy maps rows inline and
 * selectAll maps them through loadReportesPersonalizados, using the same column list, so a column
 * change must be made in both places. Insert also writes the generated ID back onto the object it
 * receives.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Mis.Operaciones.Modelo;
using System.Data;
using Alpha.Util.Log;
using BaseDatos;

namespace Mis.Operaciones.Datos.DA
{
    public class ReportesPersonalizadosDA
    {
        #region LLAMADAS A BASE

        /// <summary>
        /// Returns the first row's report, or null both when the procedure yields no row and when
        /// any exception occurs.
        /// </summary>
        public ReportesPersonalizados SelectFirstBy(int id)
        {
            SqlDataReader drdata = null;
            ReportesPersonalizados temp = null;
            try
            {
                clsSQL clsCon = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection con = new SqlConnection(clsCon.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        con.Open();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "LoadDynamicallyReportesPersonalizados";
                        // Timeouts in this class are in seconds: 10 for definition reads and
                        // writes, 90 for the report query.
                        command.CommandTimeout = 10;
                        // Only @ID carries a value; every other parameter of this call is sent as
                        // DBNull.Value.
                        command.Parameters.AddWithValue("@ID", id);
                        command.Parameters.AddWithValue("@CreadoPor", DBNull.Value);
                        command.Parameters.AddWithValue("@Creadoel", DBNull.Value);
                        command.Parameters.AddWithValue("@ModificadoPor", DBNull.Value);
                        command.Parameters.AddWithValue("@ModificadoEl", DBNull.Value);
                        command.Parameters.AddWithValue("@Nombre", DBNull.Value);
                        command.Parameters.AddWithValue("@Campos", DBNull.Value);
                        command.Parameters.AddWithValue("@Notas", DBNull.Value);

                        drdata = command.ExecuteReader();
                        // Only the first row is read even if more come back, and temp stays null
                        // when there is none.
                        if (drdata.Read())
                        {
                            temp = new ReportesPersonalizados();

                            // This mapping matches loadReportesPersonalizados column for column; a
                            // property whose column is NULL keeps its default.
                            if (!Convert.IsDBNull(drdata["ID"]))
                                temp.ID = Convert.ToInt32(drdata["ID"]);

                            if (!Convert.IsDBNull(drdata["CreadoPor"]))
                                temp.CreadoPor = Convert.ToInt32(drdata["CreadoPor"]);

                            if (!Convert.IsDBNull(drdata["Creadoel"]))
                                temp.Creadoel = Convert.ToDateTime(drdata["Creadoel"]);

                            if (!Convert.IsDBNull(drdata["ModificadoPor"]))
                                temp.ModificadoPor = Convert.ToInt32(drdata["ModificadoPor"]);

                            if (!Convert.IsDBNull(drdata["ModificadoEl"]))
                                temp.ModificadoEl = Convert.ToDateTime(drdata["ModificadoEl"]);

                            if (!Convert.IsDBNull(drdata["Nombre"]))
                                temp.Nombre = drdata["Nombre"].ToString();

                            if (!Convert.IsDBNull(drdata["Campos"]))
                                temp.Campos = drdata["Campos"].ToString();

                            if (!Convert.IsDBNull(drdata["Notas"]))
                                temp.Notas = drdata["Notas"].ToString();
                        }
                        return temp;

                    }
                }

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                if (drdata != null) drdata.Close();
            }
        }
        /// <summary>
        /// Gives an empty list when there are no rows and null on exception. The finally block
        /// closes the reader on either path.
        /// </summary>
        public List<ReportesPersonalizados> selectAll()
        {
            SqlDataReader drdata = null;
            try
            {


                clsSQL clsCon = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection con = new SqlConnection(clsCon.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        con.Open();

                        List<ReportesPersonalizados> list = new List<ReportesPersonalizados>();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "ReportesPersonalizadosLoadAll";
                        command.CommandTimeout = 10;

                        drdata = command.ExecuteReader();
                        while (drdata.Read())
                        {
                            ReportesPersonalizados dbitem =
                                loadReportesPersonalizados(drdata);
                            list.Add(dbitem);
                        }
                        return list;

                    }
                }

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;
            }
            finally
            {
                if (drdata != null) drdata.Close();
            }
        }
        /// <summary>
        /// Returns the new ID and also sets it on the argument. Returns -1 when the procedure's
        /// return value is positive or when any exception occurs, and in both cases the argument's
        /// ID is left unchanged.
        /// </summary>
        public int Insert(ReportesPersonalizados reportespersonalizados)
        {
            try
            {
                clsSQL clsCon =
                    ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection con = new SqlConnection(clsCon.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        con.Open();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "InsertReportesPersonalizados";
                        command.CommandTimeout = 10;
                        // @ID is output-only: the procedure supplies the generated key, which is
                        // read after ExecuteNonQuery completes.
                        SqlParameter outputIDParam = command.Parameters.Add("@ID", SqlDbType.Int);
                        outputIDParam.Direction = ParameterDirection.Output;
                        command.Parameters.AddWithValue("@CreadoPor", reportespersonalizados.CreadoPor);
                        command.Parameters.AddWithValue("@Creadoel", reportespersonalizados.Creadoel);
                        command.Parameters.AddWithValue("@ModificadoPor", reportespersonalizados.ModificadoPor);
                        command.Parameters.AddWithValue("@ModificadoEl", reportespersonalizados.ModificadoEl);
                        command.Parameters.AddWithValue("@Nombre", reportespersonalizados.Nombre);
                        command.Parameters.AddWithValue("@Campos", reportespersonalizados.Campos);
                        command.Parameters.AddWithValue("@Notas", reportespersonalizados.Notas);
                        // The return status is checked before the output ID. A procedure that ends
                        // without RETURN gives 0, the success path. For example, a return of 0
                        // with @ID set to 42 stores 42 on the object and returns 42, while a
                        // return of 1 gives -1 whatever @ID holds.
                        SqlParameter returnValueParam = command.Parameters.Add("@Return", SqlDbType.Int);
                        returnValueParam.Direction = ParameterDirection.ReturnValue;
                        command.ExecuteNonQuery();
                        if (Convert.ToInt32(returnValueParam.Value) > 0)
                        {
                            return -1;
                        }
                        reportespersonalizados.ID = Convert.ToInt32(outputIDParam.Value);
                        return reportespersonalizados.ID;

                    }
                }

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }
        /// <summary>
        /// Sends every property, with ID as the key, and returns the count ExecuteNonQuery reports;
        /// a caught exception is logged and gives -1.
        /// </summary>
        public int UpDate(ReportesPersonalizados reportespersonalizados)
        {
            try
            {
                clsSQL clsCon =
                    ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection con = new SqlConnection(clsCon.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        con.Open();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "UpdateReportesPersonalizados";
                        command.CommandTimeout = 10;
                        command.Parameters.AddWithValue("@ID", reportespersonalizados.ID);
                        command.Parameters.AddWithValue("@CreadoPor", reportespersonalizados.CreadoPor);
                        command.Parameters.AddWithValue("@Creadoel", reportespersonalizados.Creadoel);
                        command.Parameters.AddWithValue("@ModificadoPor", reportespersonalizados.ModificadoPor);
                        command.Parameters.AddWithValue("@ModificadoEl", reportespersonalizados.ModificadoEl);
                        command.Parameters.AddWithValue("@Nombre", reportespersonalizados.Nombre);
                        command.Parameters.AddWithValue("@Campos", reportespersonalizados.Campos);
                        command.Parameters.AddWithValue("@Notas", reportespersonalizados.Notas);
                        return command.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Public so it can map any reader positioned on a row with these eight columns; selectAll
        /// calls it once per Read. A missing column makes the reader indexer throw.
        /// </summary>
        public ReportesPersonalizados loadReportesPersonalizados(SqlDataReader dr)
        {
            ReportesPersonalizados temp = new ReportesPersonalizados();
            if (!Convert.IsDBNull(dr["ID"]))
                temp.ID = Convert.ToInt32(dr["ID"]);
            if (!Convert.IsDBNull(dr["CreadoPor"]))
                temp.CreadoPor = Convert.ToInt32(dr["CreadoPor"]);
            if (!Convert.IsDBNull(dr["Creadoel"]))
                temp.Creadoel = Convert.ToDateTime(dr["Creadoel"]);
            if (!Convert.IsDBNull(dr["ModificadoPor"]))
                temp.ModificadoPor = Convert.ToInt32(dr["ModificadoPor"]);
            if (!Convert.IsDBNull(dr["ModificadoEl"]))
                temp.ModificadoEl = Convert.ToDateTime(dr["ModificadoEl"]);
            if (!Convert.IsDBNull(dr["Nombre"]))
                temp.Nombre = dr["Nombre"].ToString();
            if (!Convert.IsDBNull(dr["Campos"]))
                temp.Campos = dr["Campos"].ToString();
            if (!Convert.IsDBNull(dr["Notas"]))
                temp.Notas = dr["Notas"].ToString();


            return temp;
        }

        /// <summary>
        /// Returns a DataTable whose columns are whatever the procedure's result set holds, so
        /// callers read cells by column name. Returns null on any exception.
        /// </summary>
        public DataTable getConsultaReportesPersonalizados(int IdReporte, DateTime Fecha_Desde, DateTime Fecha_Hasta)
        {


            // Response is created before the try, but the catch returns null rather than this
            // possibly partly filled table.
            DataTable Response = new DataTable();
            
            SqlDataAdapter sda = null;

            try
            {
                clsSQL clsCon = ConnectionFactory.getInstancia.getConnection();

                using (SqlConnection con = new SqlConnection(clsCon.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        con.Open();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "SelectDespachosReportesPersonalizadosNCargar";
                        command.CommandTimeout = 90;

                        command.Parameters.AddWithValue("@Id", IdReporte);
                        command.Parameters.AddWithValue("@FechaDesde", Fecha_Desde);
                        command.Parameters.AddWithValue("@FechaHasta", Fecha_Hasta);

                        // Fill runs the command on the already open connection and loads every row
                        // of the first result set into Response.
                        sda = new SqlDataAdapter(command);
                        sda.Fill(Response);

                        return Response;
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // This path logs through Logger.Error with only ex.Message, while the other
                // methods log ex.ToString through MyLog, so no stack trace is recorded here.
                Alpha.Util.Log.Logger.Error("Error:" + ex.Message );
                return null;
            }

        }

        #endregion



    }
}
