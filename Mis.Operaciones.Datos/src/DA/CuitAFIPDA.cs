/*
 * Reads and writes CUIT records through stored procedures, turning each result row into a CuitAFIP
 * with CUIT, Descripcion, ID and UsuarioID. Two access styles sit side by side. The Spanish-named
 * methods go through the clsSQL object from ConnectionFactory and read their rows from its
 * DataSet; they have no try/catch here, so errors reach the caller. The methods in METODOS_TABLA
 * open their own SqlConnection from that object's connection string and use SqlCommand and
 * SqlDataReader directly. They catch every exception, log it through MyLog and return -1, false or
 * null instead. The class has no fields, so calls do not depend on each other.
 */
using System;
using System.Collections.Generic;
using BaseDatos;
using Alpha.Util.Log;

using Mis.Operaciones.Modelo;
using System.Data.SqlClient;
using System.Data;

namespace Mis.Operaciones.Datos.DA
{
    public class CuitAFIPDA
    {
        /// <summary>
        /// Selecciona los CUIT de la base de datos en función de la empresa.
        /// </summary>
        /// <param name="EmpresaID">ID de la empresa (nullable)</param>
        /// <returns>Lista de objetos de tipo CuitAFIP</returns>
        public List<CuitAFIP> Seleccionar(int? EmpresaID)
        {
            // The calls must run in this order: InicializarParametros, then every
            // AgregarParametro, then LlamarStoredProcedure. Only after that are the rows read from
            // Tables[0] of BD.DataSet.
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            // EmpresaID is passed through as given, including null; what a null selects is decided
            // inside SeleccionarCuitsAFIP, not here.
            BD.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarCuitsAFIP");
            List<CuitAFIP> Lista = new List<CuitAFIP>();
            // Only the first result table is read and every row goes through LlenarObjeto, so an
            // empty table gives an empty list, never null.
            foreach (DataRow Fila in BD.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjeto(Fila));
            }
            return Lista;
        }

        /// <summary>
        /// Selecciona un CUIT de la base de datos en función del ID.
        /// </summary>
        /// <param name="ID">Clave única</param>
        /// <returns>Objeto de tipo CuitAFIP o null en caso de no encontrar ningún resultado</returns>
        public CuitAFIP SeleccionarPorID(int ID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("ID", ID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarCuitAFIP");
            // Only the first row is mapped: extra rows for the same ID are ignored, and no rows
            // gives null.
            if (BD.DataSet.Tables[0].Rows.Count > 0) 
            { 
                return LlenarObjeto(BD.DataSet.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Método específico del comboBox
        /// </summary>
        /// <param name="CUIT">CUIT</param>
        /// <param name="Nombre">Nombre</param>
        /// <returns>Lista de objetos</returns>
        public List<CuitAFIP> SeleccionarComboBox(string CUIT, string Nombre)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            // Both filters are sent as given. The rows still go through LlenarObjeto, so this
            // procedure must return a Descripcion column (not Nombre) along with CUIT, ID and
            // UsuarioID.
            BD.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarCuitsAFIPComboBox");
            List<CuitAFIP> Lista = new List<CuitAFIP>();
            foreach (DataRow fila in BD.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjeto(fila));
            }
            return Lista;
        }

        /// <summary>
        /// Inserta un CUIT AFIP en la base de datos.
        /// </summary>
        /// <param name="Cuit">CUIT</param>
        /// <param name="Nombre">Nombre</param>
        /// <param name="UsuarioID">UsuarioID</param>
        public void Insertar(string Cuit, string Nombre, int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            // Nothing is read back: no generated ID and no status. The insert method below returns
            // the new ID instead.
            BD.LlamarStoredProcedure("InsertarCuitAFIP");
        }

        /// <summary>
        /// Elimina un CUIT AFIP de la base de datos.
        /// </summary>
        /// <param name="ID">Clave única</param>
        public void Eliminar(int ID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("ID", ID, ParameterDirection.Input);
            // No result is read, so an ID that matches no row gives the caller no different
            // outcome from one that does.
            BD.LlamarStoredProcedure("EliminarCuitAFIP");
        }

        /// <summary>
        /// Modifica un CUIT AFIP de la base de datos.
        /// </summary>
        /// <param name="ID">Clave única</param>
        /// <param name="Cuit">CUIT</param>
        /// <param name="Nombre">Nombre</param>
        /// <param name="UsuarioID">UsuarioID</param>
        public void Modificar(int ID, string Cuit, string Nombre, int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("ID", ID, ParameterDirection.Input);
            BD.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            // Unlike Insertar, the ID travels with the new values. Nothing is read back to show
            // whether a row changed.
            BD.LlamarStoredProcedure("ModificarCuitAFIP");
        }

        /// <summary>
        /// Maps one DataRow by column name, so all four columns must be present or the DataRow
        /// indexer throws. The integers are parsed from text: a stored 42 becomes "42" and then 42.
        /// A DBNull becomes an empty string, and int.Parse then throws FormatException. For CUIT
        /// and Descripcion, a DBNull ends up as an empty string rather than null.
        /// </summary>
        private CuitAFIP LlenarObjeto(DataRow Fila)
        {
            CuitAFIP Item = new CuitAFIP();
            Item.CUIT = Fila["CUIT"].ToString();
            Item.Descripcion = Fila["Descripcion"].ToString();
            Item.ID = int.Parse(Fila["ID"].ToString());
            Item.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
            return Item;
        }

        #region METODOS_TABLA

        #region "INSERT METHODS"

        /// <summary>
        /// Return: ID del CUIT generado.
        /// </summary>
        /// <param name="cuitafip"></param>
        /// <returns></returns>
        public int insert(CuitAFIP cuitafip)
        {
            // Returns the new ID taken from the output parameter @ID and also writes it into the
            // passed object's ID. Any failure returns -1.
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                // A fresh SqlConnection is built from the clsSQL connection string instead of
                // using the clsSQL object itself. The using blocks close it on every return path,
                // including the early returns inside.
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_CuitAFIPInsert";
                        // CommandTimeout is in seconds: a procedure still running after 10 seconds
                        // throws, ends in the catch and yields -1.
                        cmd.CommandTimeout = 10;
                        // @ID is output-only; it holds a value only after ExecuteNonQuery has run.
                        SqlParameter outputIdParam = cmd.Parameters.Add("@ID", SqlDbType.Int);
                        outputIdParam.Direction = ParameterDirection.Output;
                        cmd.Parameters.AddWithValue("@CUIT", cuitafip.CUIT);
                        cmd.Parameters.AddWithValue("@Descripcion", cuitafip.Descripcion);
                        cmd.Parameters.AddWithValue("@UsuarioID", cuitafip.UsuarioID);
                        // @Return receives the procedure's RETURN value, the only status this
                        // method checks.
                        SqlParameter returnParam = cmd.Parameters.Add("@Return", SqlDbType.Int);
                        returnParam.Direction = ParameterDirection.ReturnValue;
                        cmd.ExecuteNonQuery();
                        // Any positive return code counts as failure. For example, RETURN 1 gives
                        // -1 and a log entry, and cuitafip.ID stays unchanged. Zero or a negative
                        // code counts as success, and the output @ID is then used.
                        if (Convert.ToInt32(returnParam.Value) > 0)
                        {
                            MyLog.getLog().Error("Error");
                            return -1;
                        }
                        else
                        {
                            // If @ID comes back as DBNull, Convert.ToInt32 throws
                            // InvalidCastException, so the catch returns -1 and the object keeps
                            // its old ID.
                            cuitafip.ID = Convert.ToInt32(outputIdParam.Value);
                            return cuitafip.ID;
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
        /// Sends all four fields, including ID, and returns the affected-row count from
        /// ExecuteNonQuery, or -1 after a caught exception. ExecuteNonQuery itself also yields -1
        /// when the procedure reports no affected rows, so -1 alone does not prove an exception.
        /// </summary>
        public int update(CuitAFIP cuitafip)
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
                        cmd.CommandText = "sp_CuitAFIPUpdate";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", cuitafip.ID);
                        cmd.Parameters.AddWithValue("@CUIT", cuitafip.CUIT);
                        cmd.Parameters.AddWithValue("@Descripcion", cuitafip.Descripcion);
                        cmd.Parameters.AddWithValue("@UsuarioID", cuitafip.UsuarioID);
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
        /// All four values go to sp_CuitAFIPLoadDynamically as given; whether 0 or null means "any"
        /// is up to the procedure. A DBNull column leaves that field at its CuitAFIP default
        /// instead of throwing as LlenarObjeto would. The result is an empty list when nothing
        /// matches and null after an exception, so callers must check for both.
        /// </summary>
        public List<CuitAFIP> SelectBy(int id, string cuit, string descripcion, int usuarioid)
        {
            // The reader is declared outside the try so that finally can close it on every path:
            // the normal return, the early return and the catch.
            SqlDataReader reader = null;
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();
                        List<CuitAFIP> cuitafipCollection = new List<CuitAFIP>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_CuitAFIPLoadDynamically";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
                        cmd.Parameters.AddWithValue("@CUIT", cuit);
                        cmd.Parameters.AddWithValue("@Descripcion", descripcion);
                        cmd.Parameters.AddWithValue("@UsuarioID", usuarioid);
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            CuitAFIP cuitafip = new CuitAFIP();
                            if (!Convert.IsDBNull(reader["ID"]))
                            { cuitafip.ID = Convert.ToInt32(reader["ID"]); }
                            if (!Convert.IsDBNull(reader["CUIT"]))
                            { cuitafip.CUIT = reader["CUIT"].ToString(); }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            { cuitafip.Descripcion = reader["Descripcion"].ToString(); }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            { cuitafip.UsuarioID = Convert.ToInt32(reader["UsuarioID"]); }
                            cuitafipCollection.Add(cuitafip);
                        }
                        return cuitafipCollection;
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
        /// Same row mapping and null checks as SelectBy, with no parameters. No rows gives an empty
        /// list; an exception gives null.
        /// </summary>
        public List<CuitAFIP> SelectAll()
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
                        List<CuitAFIP> cuitafipCollection = new List<CuitAFIP>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "sp_CuitAFIPLoadAll";
                        cmd.CommandTimeout = 10;
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            CuitAFIP cuitafip = new CuitAFIP();
                            if (!Convert.IsDBNull(reader["ID"]))
                            { cuitafip.ID = Convert.ToInt32(reader["ID"]); }
                            if (!Convert.IsDBNull(reader["CUIT"]))
                            { cuitafip.CUIT = reader["CUIT"].ToString(); }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            { cuitafip.Descripcion = reader["Descripcion"].ToString(); }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            { cuitafip.UsuarioID = Convert.ToInt32(reader["UsuarioID"]); }
                            cuitafipCollection.Add(cuitafip);
                        }
                        return cuitafipCollection;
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
        /// Returns the row count that ExecuteNonQuery reports, for example 0 when no row had that
        /// ID. -1 comes from a caught exception, or from a procedure that reports no count.
        /// </summary>
        public int DeleteById(int id)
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
                        cmd.CommandText = "sp_CuitAFIPDelete";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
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
        /// Reads at most one row: the first is mapped with the same DBNull checks as SelectBy, and
        /// any further rows are ignored. Null comes back both when no row matches and when an
        /// exception is caught; only the log tells the two apart.
        /// </summary>
        public CuitAFIP CuitAFIPSelectById(int id)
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
                        cmd.CommandText = "sp_CuitAFIPLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            CuitAFIP cuitafip = new CuitAFIP();
                            if (!Convert.IsDBNull(reader["ID"]))
                            { cuitafip.ID = Convert.ToInt32(reader["ID"]); }
                            if (!Convert.IsDBNull(reader["CUIT"]))
                            { cuitafip.CUIT = reader["CUIT"].ToString(); }
                            if (!Convert.IsDBNull(reader["Descripcion"]))
                            { cuitafip.Descripcion = reader["Descripcion"].ToString(); }
                            if (!Convert.IsDBNull(reader["UsuarioID"]))
                            { cuitafip.UsuarioID = Convert.ToInt32(reader["UsuarioID"]); }
                            return cuitafip;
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
        /// Runs the same procedure as CuitAFIPSelectById but only asks whether a first row exists,
        /// without reading any column.
        /// </summary>
        public bool ExistById(int id)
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
                        cmd.CommandText = "sp_CuitAFIPLoadByPrimaryKey";
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@ID", id);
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
