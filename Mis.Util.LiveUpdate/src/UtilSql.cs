/*
 * Runs SQL non-query statements through a connection and transaction kept in static fields, so
 * every caller in the process shares them. A method that finds the connection null takes it from
 * Configuracion and opens it if it is closed. Three of the four methods also begin a transaction
 * when none is held, so later calls join it until SqlTran is replaced through its property.
 * Exceptions are rethrown, and all but the first method log them first.
 */
using Alpha.Util.Log;
using System;
using System.Data.SqlClient;

namespace Mis.Util.LiveUpdate
{
    public static class UtilSql
    {
        /// <summary>
        /// Once set, both fields are reused by every later call until they are reassigned through
        /// the properties.
        /// </summary>
        private static SqlTransaction sqlTran;
        private static SqlConnection sqlConn;
        public static SqlTransaction SqlTran { get => sqlTran; set => sqlTran = value; }
        public static SqlConnection SqlConn { get => sqlConn; set => sqlConn = value; }

        public static int ExecuteNonQueryWithoutTrans(string sql)
        {
            try
            {

                if (sqlConn == null)
                {
                    sqlConn = Mis.Util.LiveUpdate.Configuracion.Connection;
                    if (sqlConn.State == System.Data.ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }

                // The shared transaction is still passed, because a command on a connection with a
                // pending local transaction must name that transaction or ADO.NET rejects it.
                SqlCommand sqlCommand = new SqlCommand(sql, sqlConn, sqlTran);
                return sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The parameter hides the static field, so a null argument gets the configured connection
        /// for this call only, while the transaction still comes from the static field.
        /// </summary>
        public static int ExecuteNonQuerySeguimiento(string sql, SqlConnection sqlConn)
        {
            try
            {

                if (sqlConn == null)
                {
                    sqlConn = Mis.Util.LiveUpdate.Configuracion.Connection;
                    if (sqlConn.State == System.Data.ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }


                if (sqlTran == null)
                {
                    sqlTran = sqlConn.BeginTransaction();
                }

                SqlCommand sqlCommand = new SqlCommand(sql, sqlConn, sqlTran);
                return sqlCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The error message and the SQL text are written as two separate log entries
                // before the exception is rethrown.
                MyLog.getLog().Error(ex.Message);
                MyLog.getLog().Error(sql);
                throw ex;
            }
        }

        public static int ExecuteNonQuerySeguimiento(string sql)
        {
            try
            {

                if (sqlConn == null)
                {
                    sqlConn = Mis.Util.LiveUpdate.Configuracion.Connection;
                    if (sqlConn.State == System.Data.ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }

                if (sqlTran == null)
                {
                    sqlTran = sqlConn.BeginTransaction();
                }

                SqlCommand sqlCommand = new SqlCommand(sql, sqlConn, sqlTran);
                return sqlCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                MyLog.getLog().Error(sql);
                throw ex;
            }
        }

        public static int ExecuteNonQueryGenerica(string sql)
        {
            try
            {

                // ConnectionGenerica is used only when no connection is held yet; a connection
                // left by another method is reused instead.
                if (sqlConn == null)
                {
                    sqlConn = Mis.Util.LiveUpdate.Configuracion.ConnectionGenerica;
                    if (sqlConn.State == System.Data.ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }


                if (sqlTran == null)
                {
                    sqlTran = sqlConn.BeginTransaction();
                }

                SqlCommand sqlCommand = new SqlCommand(sql, sqlConn, sqlTran);
                return sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                MyLog.getLog().Error(sql);
                throw ex;
            }

        }
    }
}
