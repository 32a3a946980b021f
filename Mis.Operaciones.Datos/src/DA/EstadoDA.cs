/*
 * Reads and writes the Estado catalogue (ID, Nombre, Descripcion, Actualizable) through stored
 * procedures on the default connection. Seleccionar works through clsSQL's DataSet and lets
 * exceptions propagate. Every other method opens its own SqlConnection and SqlCommand from the
 * same connection string, runs one sp_Estado procedure and maps the reader rows by hand.
 * EstadoSelectById and ExistById both call sp_EstadoLoadByPrimaryKey; the first maps the row and
 * the second only detects it.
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

    /// <summary>
    /// Data access for the status catalogue. Most methods return -1 or null on error after logging;
    /// ExistById returns false on error.
    /// </summary>
    public class EstadoDA
    {
        public List<Mis.Operaciones.Modelo.Estado> Seleccionar()
        {
            // There is no try/catch in this method, so a database error from clsSQL propagates to
            // the caller.
            clsSQL connection = ConnectionFactory.getInstancia.getConnection();
            connection.InicializarParametros();
            connection.LlamarStoredProcedure("SeleccionarEstados");
            List<Mis.Operaciones.Modelo.Estado> list = new List<Mis.Operaciones.Modelo.Estado>();
            // Only the first table of the DataSet filled by LlamarStoredProcedure is read, and
            // only its ID and Nombre columns, so Descripcion and Actualizable stay at their
            // defaults in these items.
            foreach (DataRow row in connection.DataSet.Tables[0].Rows)
            {
                Mis.Operaciones.Modelo.Estado item = new Mis.Operaciones.Modelo.Estado();
                // int.Parse works on the text form, so a NULL ID, whose text is empty, throws
                // FormatException, and nothing here catches it.
                item.ID = int.Parse(row["ID"].ToString());
                // A NULL Nombre becomes an empty string through DBNull.ToString.
                item.Nombre = row["Nombre"].ToString();
                list.Add(item);
            }
            return list;
        }

        public int insert(Mis.Operaciones.Modelo.Estado estado)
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
                        command.CommandText = "sp_EstadoInsert";
                        // If a call here runs past 10 seconds, SqlException is raised, which the
                        // catch logs and turns into -1.
                        command.CommandTimeout = 10;
                        // @ID is output-only: the procedure sets it to the new key, which is
                        // copied onto estado after execution.
                        command.Parameters.Add("@ID", SqlDbType.Int).Direction = ParameterDirection.Output;
                        command.Parameters.AddWithValue("@Nombre", estado.Nombre);
                        command.Parameters.AddWithValue("@Descripcion", estado.Descripcion);
                        command.Parameters.AddWithValue("@Actualizable", estado.Actualizable);
                        // This parameter receives the procedure's RETURN code. It is bound by its
                        // direction, not by its position in the collection.
                        SqlParameter parameter = command.Parameters.Add("@Return", SqlDbType.Int);
                        parameter.Direction = ParameterDirection.ReturnValue;
                        command.ExecuteNonQuery();
                        // A positive return code means failure and gives -1 without changing
                        // estado.ID. For example, RETURN 1 gives -1, while RETURN 0 with @ID set
                        // to 7 makes estado.ID 7 and returns 7.
                        if (Convert.ToInt32(parameter.Value) > 0)
                        {
                            return -1;
                        }
                        estado.ID = Convert.ToInt32(command.Parameters["@ID"].Value);
                        return estado.ID;
                    }
                }
            }
            catch (Exception exception)
            {
                // exception.ToString() logs the exception type and stack trace as well as the
                // message, whereas the Logger.Error calls in other classes log only Message.
                MyLog.getLog().Error(exception.ToString());
                // This is the same -1 as the positive-return-code path, so callers cannot tell the
                // two failures apart.
                return -1;
            }
        }

        public int update(Mis.Operaciones.Modelo.Estado estado)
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
                        command.CommandText = "sp_EstadoUpdate";
                        command.CommandTimeout = 10;
                        // @ID picks the row to change, and all three remaining fields are sent on
                        // every call, including ones the caller did not change.
                        command.Parameters.AddWithValue("@ID", estado.ID);
                        command.Parameters.AddWithValue("@Nombre", estado.Nombre);
                        command.Parameters.AddWithValue("@Descripcion", estado.Descripcion);
                        command.Parameters.AddWithValue("@Actualizable", estado.Actualizable);
                        // Returns the rows-affected count reported by the procedure's statements,
                        // so 0 means no row matched @ID. If the procedure uses SET NOCOUNT ON,
                        // this returns -1, the same value the catch returns.
                        return command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exception)
            {
                MyLog.getLog().Error(exception.ToString());
                return -1;
            }
        }

        public List<Mis.Operaciones.Modelo.Estado> selectBy(int id, string nombre, string descripcion, int actualizable)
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
                        List<Mis.Operaciones.Modelo.Estado> list = new List<Mis.Operaciones.Modelo.Estado>();
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "sp_EstadoLoadDynamically";
                        command.CommandTimeout = 10;
                        // All four values are always sent, and sp_EstadoLoadDynamically decides
                        // which of them act as filters.
                        command.Parameters.AddWithValue("@ID", id);
                        command.Parameters.AddWithValue("@Nombre", nombre);
                        command.Parameters.AddWithValue("@Descripcion", descripcion);
                        command.Parameters.AddWithValue("@Actualizable", actualizable);
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // Each column is copied only when it is not NULL, so NULL fields keep
                            // the Estado defaults; selectAll and EstadoSelectById repeat the same
                            // mapping.
                            Mis.Operaciones.Modelo.Estado item = new Mis.Operaciones.Modelo.Estado();
                            if (!Convert.IsDBNull(reader["ID"]))
                            {
                                item.ID = Convert.ToInt32(reader["ID"]);
                            }
                            if (!Convert.IsDBNull(reader["Nombre"]))
                            {
                                item.Nombre = reader["Nombre"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            {
                                item.Descripcion = reader["Descripcion"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Actualizable"]))
                            {
                                // Convert.ToInt32 also maps a bit column, turning true into 1 and
                                // false into 0.
                                item.Actualizable = Convert.ToInt32(reader["Actualizable"]);
                            }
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
                // reader is null when the failure came before ExecuteReader.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        public List<Mis.Operaciones.Modelo.Estado> selectAll()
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
                        List<Mis.Operaciones.Modelo.Estado> list = new List<Mis.Operaciones.Modelo.Estado>();
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        // Takes no parameters and returns every row of sp_EstadoLoadAll, in the
                        // order the procedure gives them.
                        command.CommandText = "sp_EstadoLoadAll";
                        command.CommandTimeout = 10;
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Mis.Operaciones.Modelo.Estado item = new Mis.Operaciones.Modelo.Estado();
                            if (!Convert.IsDBNull(reader["ID"]))
                            {
                                item.ID = Convert.ToInt32(reader["ID"]);
                            }
                            if (!Convert.IsDBNull(reader["Nombre"]))
                            {
                                item.Nombre = reader["Nombre"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            {
                                item.Descripcion = reader["Descripcion"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Actualizable"]))
                            {
                                item.Actualizable = Convert.ToInt32(reader["Actualizable"]);
                            }
                            list.Add(item);
                        }
                        // An empty catalogue gives an empty list; null signals only an exception.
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
                // Because the try encloses the using blocks, this runs after the command and
                // connection have already been disposed.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        public int deleteById(int id)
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
                        command.CommandText = "sp_EstadoDelete";
                        command.CommandTimeout = 10;
                        command.Parameters.AddWithValue("@ID", id);
                        // The count works the same way as in update: 0 means no row had this ID.
                        return command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exception)
            {
                MyLog.getLog().Error(exception.ToString());
                return -1;
            }
        }

        public Mis.Operaciones.Modelo.Estado EstadoSelectById(int id)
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
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "sp_EstadoLoadByPrimaryKey";
                        command.CommandTimeout = 10;
                        command.Parameters.AddWithValue("@ID", id);
                        reader = command.ExecuteReader();
                        // Only the first row is read. No row returns null, which is the same value
                        // an error returns.
                        if (reader.Read())
                        {
                            // estado is created only after Read succeeds, so a missing row never
                            // produces a half-filled object.
                            Mis.Operaciones.Modelo.Estado estado = new Mis.Operaciones.Modelo.Estado();
                            if (!Convert.IsDBNull(reader["ID"]))
                            {
                                estado.ID = Convert.ToInt32(reader["ID"]);
                            }
                            if (!Convert.IsDBNull(reader["Nombre"]))
                            {
                                estado.Nombre = reader["Nombre"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            {
                                estado.Descripcion = reader["Descripcion"].ToString();
                            }
                            if (!Convert.IsDBNull(reader["Actualizable"]))
                            {
                                estado.Actualizable = Convert.ToInt32(reader["Actualizable"]);
                            }
                            return estado;
                        }
                        return null;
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
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        public bool ExistById(int id)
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
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "sp_EstadoLoadByPrimaryKey";
                        command.CommandTimeout = 10;
                        command.Parameters.AddWithValue("@ID", id);
                        reader = command.ExecuteReader();
                        // Read returns true as soon as one row comes back, and no columns are
                        // inspected.
                        return reader.Read();
                    }
                }
            }
            catch (Exception exception)
            {
                MyLog.getLog().Error(exception.ToString());
                // A failed check cannot confirm the row, so it does not report it as existing.
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
