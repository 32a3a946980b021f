/*
 * Looks up, adds, changes and removes Despachante records through stored procedures, keyed by the
 * CUIT_DESPACHANTE string rather than a numeric ID. The two search methods at the top go through
 * the clsSQL object from ConnectionFactory and fill only CUIT_DESPACHANTE and NOMBRE. The
 * METODOS_TABLA methods open their own SqlConnection from that object's connection string and read
 * or write all three fields. Those methods catch every exception, log it through MyLog and return
 * -1, false or null. The search methods have no try/catch here. The class holds no fields, so each
 * call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alpha.Util.Log;
using BaseDatos;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
    public class DespachantesDA
    {
        #region ALGORITMO DE BÚSQUEDA

        /// <summary>
        /// Consulta específica del comboBox.
        /// </summary>
        /// <param name="CUIT">CUIT</param>
        /// <param name="Nombre">Nombre</param>
        /// <returns>Lista de Despachantes</returns>
        public List<Despachante> SeleccionarComboBox(string CUIT, string Nombre)
        {
            // The calls must run in this order: InicializarParametros, then both filters, then
            // LlamarStoredProcedure. Only after that are the rows read from Tables[0] of
            // BD.DataSet.
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarDespachantesComboBox");
            List<Despachante> Lista = new List<Despachante>();
            // An empty first table gives an empty list, never null.
            foreach (DataRow fila in BD.DataSet.Tables[0].Rows)
            {
                Despachante item = new Despachante();
                // Only these two columns are mapped, so UsuarioID keeps its default. A DBNull
                // becomes an empty string, and a missing column makes the DataRow indexer throw.
                item.CUIT_DESPACHANTE = fila["CUIT_DESPACHANTE"].ToString();
                item.NOMBRE = fila["NOMBRE"].ToString();
                Lista.Add(item);
            }
            return Lista;
        }

        /// <summary>
        /// Consulta específica del comboBox.
        /// </summary>
        /// <param name="EmpresaID">EmpresaID</param>
        /// <returns>Lista de Despachantes</returns>
        public List<Despachante> SeleccionarPorEmpresa(int EmpresaID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            // EmpresaID is a plain int here, unlike Seleccionar in CuitAFIPDA, so a concrete value
            // is always sent.
            BD.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarDespachantesPorEmpresa");
            List<Despachante> Lista = new List<Despachante>();
            foreach (DataRow fila in BD.DataSet.Tables[0].Rows)
            {
                Despachante item = new Despachante();
                item.CUIT_DESPACHANTE = fila["CUIT_DESPACHANTE"].ToString();
                item.NOMBRE = fila["NOMBRE"].ToString();
                Lista.Add(item);
            }
            return Lista;
        }

        #endregion

        #region METODOS_TABLA

        #region "INSERT METHODS"

        /// <summary>
        /// Return: 0-> OK error -1
        /// </summary>
        /// <param name="despachante"></param>
        /// <returns></returns>
        public int insert(Despachante despachante)
        {
            // Returns the procedure's RETURN value when it is zero or negative, and -1 when it is
            // positive or an exception occurs. For example, RETURN 0 gives 0 and RETURN 2 gives -1
            // with a log entry. RETURN -3 comes back as -3, so a procedure returning -1 looks the
            // same as a failure. No key is read back, since the caller already supplies
            // CUIT_DESPACHANTE.
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                // The SqlConnection is created per call from the clsSQL connection string; the
                // using blocks close it on every return path.
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteInsert";
                        // CommandTimeout is in seconds: a procedure running longer than 10 seconds
                        // throws and the catch returns -1.
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", despachante.CUIT_DESPACHANTE);
                        cmd.Parameters.AddWithValue("@NOMBRE", despachante.NOMBRE);
                        cmd.Parameters.AddWithValue("@UsuarioID", despachante.UsuarioID);
                        SqlParameter returnParam = cmd.Parameters.Add("@Return", SqlDbType.Int);
                        returnParam.Direction = ParameterDirection.ReturnValue;
                        cmd.ExecuteNonQuery();
                        if (System.Convert.ToInt32(returnParam.Value) > 0)
                        {
                            MyLog.getLog().Error("El valor retornado no se poudo convertir a entero.");
                            return -1;
                        }
                        else
                        {
                            return System.Convert.ToInt32(returnParam.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return -1;
            }
        }

        #endregion

        #region "UPDATE METHODS"

        /// <summary>
        /// Only the three entity fields are sent; the procedure gets no separate parameter for a
        /// previous key. The result is the affected-row count from ExecuteNonQuery, or -1 after a
        /// caught exception. ExecuteNonQuery can also return -1 itself when the procedure reports
        /// no count.
        /// </summary>
        public int update(Despachante despachante)
        {
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteUpdate";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", despachante.CUIT_DESPACHANTE);
                        cmd.Parameters.AddWithValue("@NOMBRE", despachante.NOMBRE);
                        cmd.Parameters.AddWithValue("@UsuarioID", despachante.UsuarioID);
                        return cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return -1;
            }
        }

        #endregion

        #region "SELECT METHODS"

        /// <summary>
        /// The three values go to sp_DespachanteLoadDynamically as given; how each one filters is
        /// up to the procedure. DBNull columns leave the Despachante defaults instead of throwing.
        /// No matches gives an empty list, and an exception gives null.
        /// </summary>
        public List<Despachante> selectBy(string cuit_despachante, string nombre, int usuarioid)
        {
            // Declared outside the try so that finally can close the reader after a normal return,
            // an early return or the catch.
            SqlDataReader reader = null;
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<Despachante> despachanteCollection = new List<Despachante>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadDynamically";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        cmd.Parameters.AddWithValue("@NOMBRE", nombre);
                        cmd.Parameters.AddWithValue("@UsuarioID", usuarioid);
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            Despachante despachante = new Despachante();
                            if (!System.Convert.IsDBNull(reader["CUIT_DESPACHANTE"]))
                            { despachante.CUIT_DESPACHANTE = reader["CUIT_DESPACHANTE"].ToString(); }
                            if (!System.Convert.IsDBNull(reader["NOMBRE"]))
                            { despachante.NOMBRE = reader["NOMBRE"].ToString(); }
                            if (!System.Convert.IsDBNull(reader["UsuarioID"]))
                            { despachante.UsuarioID = System.Convert.ToInt32(reader["UsuarioID"]); }
                            despachanteCollection.Add(despachante);
                        }
                        return despachanteCollection;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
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

        /// <summary>
        /// Same mapping and DBNull checks as selectBy, with no parameters. No rows gives an empty
        /// list; an exception gives null.
        /// </summary>
        public List<Despachante> selectall()
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<Despachante> despachanteCollection = new List<Despachante>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadAll";
                        cmd.CommandTimeout = 10;
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            Despachante despachante = new Despachante();
                            if (!System.Convert.IsDBNull(reader["CUIT_DESPACHANTE"]))
                            { despachante.CUIT_DESPACHANTE = reader["CUIT_DESPACHANTE"].ToString(); }
                            if (!System.Convert.IsDBNull(reader["NOMBRE"]))
                            { despachante.NOMBRE = reader["NOMBRE"].ToString(); }
                            if (!System.Convert.IsDBNull(reader["UsuarioID"]))
                            { despachante.UsuarioID = System.Convert.ToInt32(reader["UsuarioID"]); }
                            despachanteCollection.Add(despachante);
                        }
                        return despachanteCollection;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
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

        #endregion

        #region "DELETE METHODS"

        /// <summary>
        /// Return: 1->OK -1-> ERROR
        /// </summary>
        public int deleteById(string cuit_despachante)
        {
            // Despite the method name, the key is the CUIT string. The result is the row count
            // from ExecuteNonQuery, so a CUIT with no row gives 0 rather than the 1 or -1 the
            // summary lists. -1 also comes from any caught exception.
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteDelete";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        return cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                return -1;
            }
        }

        #endregion

        #region "SELECT BY SP METHODS"

        /// <summary>
        /// The first row is mapped and any further rows are ignored. Null comes back both for a
        /// CUIT with no row and after an exception; only the log tells the two apart.
        /// </summary>
        public Despachante selectById(string cuit_despachante)
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            Despachante despachante = new Despachante();
                            if (!System.Convert.IsDBNull(reader["CUIT_DESPACHANTE"]))
                            { despachante.CUIT_DESPACHANTE = reader["CUIT_DESPACHANTE"].ToString(); }
                            if (!System.Convert.IsDBNull(reader["NOMBRE"]))
                            { despachante.NOMBRE = reader["NOMBRE"].ToString(); }
                            if (!System.Convert.IsDBNull(reader["UsuarioID"]))
                            { despachante.UsuarioID = System.Convert.ToInt32(reader["UsuarioID"]); }
                            return despachante;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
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

        #endregion

        #region "EXIST METHODS"

        /// <summary>
        /// Uses the same procedure as selectById but only checks whether a first row exists; no
        /// column is read.
        /// </summary>
        public bool existById(string cuit_despachante)
        {
            SqlDataReader reader = null;
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_DespachanteLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuit_despachante);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed check cannot confirm the row, so it does not report it as existing.
                MyLog.getLog().Error("Error:" + ex.Message);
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

        #endregion

        #endregion

    }
}
