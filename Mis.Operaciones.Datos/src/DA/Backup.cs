/*
 * Runs the sp_Backup_Base stored procedure on the default connection and returns the directory
 * that the procedure writes to its @Directorio output parameter. It returns null both when the
 * procedure's return code is positive and when any exception occurs; in the exception case it logs
 * the message first.
 */
namespace Mis.Operaciones.Datos.DA
{
    using Alpha.Util.Log;
    using BaseDatos;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public static class Backup
    {
        public static string doBackup()
        {
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        conn.Open();
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "sp_Backup_Base";
                        // If the call runs past these 90 seconds, SqlException is raised and
                        // handled by the catch, which returns null.
                        command.CommandTimeout = 90;
                        // @Directorio is output-only and declared as VarChar(255), so its value
                        // can only be read back after ExecuteNonQuery.
                        command.Parameters.Add("@Directorio", SqlDbType.VarChar, 255).Direction = ParameterDirection.Output;
                        SqlParameter parameter = command.Parameters.Add("@Return", SqlDbType.Int);
                        parameter.Direction = ParameterDirection.ReturnValue;
                        command.ExecuteNonQuery();
                        // A positive return code counts as failure. For example, RETURN 1 gives
                        // null, while RETURN 0 gives the @Directorio text as a string.
                        if (Convert.ToInt32(parameter.Value) > 0)
                        {
                            return null;
                        }
                        return command.Parameters["@Directorio"].Value.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message);
                return null;
            }
        }
    }
}
