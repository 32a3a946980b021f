/*
 * Reads and writes ImpoExpo records through stored procedures, using two styles of access side by
 * side. The methods outside the region open their own SqlConnection from the connection string of
 * the clsSQL that ConnectionFactory hands out. Each runs one procedure with a ten-second timeout
 * and turns any exception into a logged message plus a sentinel: -1 for writes, null for reads,
 * false for the existence check. The region methods instead drive the clsSQL object itself:
 * InicializarParametros, then AgregarParametro for each input, then LlamarStoredProcedure, after
 * which results are read from its DataSet; their exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using BaseDatos;
using Alpha.Util.Log;
using System.Data.SqlClient;
using System.Data;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
    public class ImpoExpoDA
    {
        public int ImpoExpoInsert(Mis.Operaciones.Modelo.ImpoExpo impoexpo)
        {
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                // A fresh connection per call; both using blocks close the connection and the
                // command on every exit path, including the early returns and exceptions.
                using (SqlConnection SqlCon = new SqlConnection(BD.ConnectionString))
                using (SqlCommand SqlCom = new SqlCommand())
                {
                    SqlCon.Open();
                    SqlCom.Connection = SqlCon;
                    SqlCom.CommandType = CommandType.StoredProcedure;
                    SqlCom.CommandText = "sp_ImpoExpoInsert";
                    // Ten seconds; a procedure that runs longer raises a SqlException, which the
                    // catch turns into -1.
                    SqlCom.CommandTimeout = 10;

                    SqlCom.Parameters.AddWithValue("@CUIT_IMPOEXPO", impoexpo.CUIT_IMPOEXPO);
                    SqlCom.Parameters.AddWithValue("@NOMBRE", impoexpo.NOMBRE);
                    SqlCom.Parameters.AddWithValue("@UsuarioID", impoexpo.UsuarioID);

                    //PARAMETROS DE RETORNO=========================================
                    SqlParameter paramId = SqlCom.Parameters.Add("@ID", System.Data.SqlDbType.Int);
                    // @ID is filled in by the procedure and is only read after ExecuteNonQuery has
                    // returned.
                    paramId.Direction = System.Data.ParameterDirection.Output;

                    SqlParameter RETURN = SqlCom.Parameters.Add("@Return", System.Data.SqlDbType.Int);
                    // Captures the integer the procedure passes to RETURN; the check below treats
                    // any positive value as failure and zero or a negative value as success.
                    RETURN.Direction = System.Data.ParameterDirection.ReturnValue;
                    //==============================================================


                    SqlCom.ExecuteNonQuery();

                    if (Convert.ToInt32(RETURN.Value) > 0)
                    {
                        MyLog.getLog().Error("Error");
                        return -1;
                    }
                    // Convert.ToInt32 throws on a DBNull @ID, so a procedure that reports success
                    // without setting it ends in the catch and returns -1.
                    impoexpo.ID = Convert.ToInt32(paramId.Value);

                    return impoexpo.ID;
                }
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error("Error:" + Ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Updates the row identified by impoexpo.ID with its CUIT, name and user. It returns the
        /// rows-affected figure that ExecuteNonQuery reports, or -1 after logging an exception.
        /// </summary>
        public int ImpoExpoUpDate(Mis.Operaciones.Modelo.ImpoExpo impoexpo)
        {
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection SqlCon = new SqlConnection(BD.ConnectionString))
                using (SqlCommand SqlCom = new SqlCommand())
                {
                    SqlCon.Open();
                    SqlCom.Connection = SqlCon;
                    SqlCom.CommandType = CommandType.StoredProcedure;
                    SqlCom.CommandText = "sp_ImpoExpoUpdate";
                    SqlCom.CommandTimeout = 10;

                    SqlCom.Parameters.AddWithValue("@CUIT_IMPOEXPO", impoexpo.CUIT_IMPOEXPO);
                    SqlCom.Parameters.AddWithValue("@NOMBRE", impoexpo.NOMBRE);
                    SqlCom.Parameters.AddWithValue("@UsuarioID", impoexpo.UsuarioID);
                    SqlCom.Parameters.AddWithValue("@ID", impoexpo.ID);

                    // A count of 0 is passed back as is, not treated as an error here.
                    return SqlCom.ExecuteNonQuery();

                }
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error("Error:" + Ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Returns every row that sp_ImpoExpoLoadDynamically yields for the four filters, all of
        /// which are always sent exactly as given. The result is an empty list when nothing matches
        /// and null after a logged exception, so callers have to handle both cases.
        /// </summary>
        public List<ImpoExpo> SelectBy(string cuit_impoexpo, string nombre, int usuarioid, int id)
        {
            // Declared outside the try so that the finally block can close it whether the loop
            // ends normally or throws.
            SqlDataReader SqlDr = null;
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection SqlCon = new SqlConnection(BD.ConnectionString))
                using (SqlCommand SqlCom = new SqlCommand())
                {
                    SqlCon.Open();
                    List<ImpoExpo> ListaImpoExpo = new List<ImpoExpo>();
                    SqlCom.Connection = SqlCon;
                    SqlCom.CommandType = CommandType.StoredProcedure;
                    SqlCom.CommandText = "sp_ImpoExpoLoadDynamically";
                    SqlCom.CommandTimeout = 10;

                    SqlCom.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                    SqlCom.Parameters.AddWithValue("@NOMBRE", nombre);
                    SqlCom.Parameters.AddWithValue("@UsuarioID", usuarioid);
                    SqlCom.Parameters.AddWithValue("@ID", id);

                    SqlDr = SqlCom.ExecuteReader();

                    // Each column is copied only when it is not DBNull, so a null column leaves
                    // that property at the model's default.
                    while (SqlDr.Read())
                    {
                        ImpoExpo item = new ImpoExpo();
                        if (!Convert.IsDBNull(SqlDr["CUIT_IMPOEXPO"]))
                        {
                            item.CUIT_IMPOEXPO = SqlDr["CUIT_IMPOEXPO"].ToString();
                        }
                        if (!Convert.IsDBNull(SqlDr["NOMBRE"]))
                        {
                            item.NOMBRE = SqlDr["NOMBRE"].ToString();
                        }
                        if (!Convert.IsDBNull(SqlDr["UsuarioID"]))
                        {
                            item.UsuarioID = Convert.ToInt32(SqlDr["UsuarioID"]);
                        }
                        if (!Convert.IsDBNull(SqlDr["ID"]))
                        {
                            item.ID = Convert.ToInt32(SqlDr["ID"]);
                        }

                        ListaImpoExpo.Add(item);
                    };

                    return ListaImpoExpo;
                }
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error("Error:" + Ex.Message);
                return null;
            }
            finally
            {
                if (SqlDr != null)
                {
                    SqlDr.Close();
                }
            }
        }

        /// <summary>
        /// Same row mapping as SelectBy but with no parameters: all rows from sp_ImpoExpoLoadAll,
        /// an empty list when there are none, and null on error.
        /// </summary>
        public List<ImpoExpo> SelectAll()
        {
            SqlDataReader SqlDr = null;
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection SqlCon = new SqlConnection(BD.ConnectionString))
                using (SqlCommand SqlCom = new SqlCommand())
                {
                    SqlCon.Open();
                    List<ImpoExpo> ListaImpoExpo = new List<ImpoExpo>();
                    SqlCom.Connection = SqlCon;
                    SqlCom.CommandType = CommandType.StoredProcedure;
                    SqlCom.CommandText = "sp_ImpoExpoLoadAll";
                    SqlCom.CommandTimeout = 10;
                    SqlDr = SqlCom.ExecuteReader();

                    while (SqlDr.Read())
                    {
                        ImpoExpo item = new ImpoExpo();
                        if (!Convert.IsDBNull(SqlDr["CUIT_IMPOEXPO"]))
                        {
                            item.CUIT_IMPOEXPO = SqlDr["CUIT_IMPOEXPO"].ToString();
                        }
                        if (!Convert.IsDBNull(SqlDr["NOMBRE"]))
                        {
                            item.NOMBRE = SqlDr["NOMBRE"].ToString();
                        }
                        if (!Convert.IsDBNull(SqlDr["UsuarioID"]))
                        {
                            item.UsuarioID = Convert.ToInt32(SqlDr["UsuarioID"]);
                        }
                        if (!Convert.IsDBNull(SqlDr["ID"]))
                        {
                            item.ID = Convert.ToInt32(SqlDr["ID"]);
                        }

                        ListaImpoExpo.Add(item);
                    };

                    return ListaImpoExpo;
                }
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error("Error:" + Ex.Message);
                return null;
            }
            finally
            {
                if (SqlDr != null)
                {
                    SqlDr.Close();
                }
            }
        }
        /// <summary>
        /// Deletes by the CUIT and user pair rather than by ID. It returns the affected-row count
        /// from ExecuteNonQuery, or -1 after a logged exception.
        /// </summary>
        public int ImpoExpoDeleteById(string cuit_impoexpo, int usuarioid)
        {
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection SqlCon = new SqlConnection(BD.ConnectionString))
                using (SqlCommand SqlCom = new SqlCommand())
                {
                    SqlCon.Open();
                    SqlCom.Connection = SqlCon;
                    SqlCom.CommandType = CommandType.StoredProcedure;
                    SqlCom.CommandText = "sp_ImpoExpoDelete";
                    SqlCom.CommandTimeout = 10;

                    SqlCom.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                    SqlCom.Parameters.AddWithValue("@UsuarioID", usuarioid);

                    return SqlCom.ExecuteNonQuery();

                }
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error("Error:" + Ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Looks up one record by CUIT and user and maps only the first row the procedure returns.
        /// The result is null both when there is no row and when an exception was logged, so null
        /// alone does not tell the two cases apart.
        /// </summary>
        public ImpoExpo ImpoExpoSelectById(string cuit_impoexpo, int usuarioid)
        {
            SqlDataReader SqlDr = null;
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection SqlCon = new SqlConnection(BD.ConnectionString))
                using (SqlCommand SqlCom = new SqlCommand())
                {
                    SqlCon.Open();
                    SqlCom.Connection = SqlCon;
                    SqlCom.CommandType = CommandType.StoredProcedure;
                    SqlCom.CommandText = "sp_ImpoExpoLoadByPrimaryKey";
                    SqlCom.CommandTimeout = 10;

                    SqlCom.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                    SqlCom.Parameters.AddWithValue("@UsuarioID", usuarioid);

                    SqlDr = SqlCom.ExecuteReader();

                    // Only the first row is read; any further rows are ignored.
                    if (SqlDr.Read())
                    {
                        ImpoExpo item = new ImpoExpo();
                        if (!Convert.IsDBNull(SqlDr["CUIT_IMPOEXPO"]))
                        {
                            item.CUIT_IMPOEXPO = SqlDr["CUIT_IMPOEXPO"].ToString();
                        }
                        if (!Convert.IsDBNull(SqlDr["NOMBRE"]))
                        {
                            item.NOMBRE = SqlDr["NOMBRE"].ToString();
                        }
                        if (!Convert.IsDBNull(SqlDr["UsuarioID"]))
                        {
                            item.UsuarioID = Convert.ToInt32(SqlDr["UsuarioID"]);
                        }
                        if (!Convert.IsDBNull(SqlDr["ID"]))
                        {
                            item.ID = Convert.ToInt32(SqlDr["ID"]);
                        }

                        return item;
                    }
                    return null;


                }
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error("Error:" + Ex.Message);
                return null;
            }
            finally
            {
                if (SqlDr != null)
                {
                    SqlDr.Close();
                }
            }
        }

        /// <summary>
        /// Runs the same procedure as ImpoExpoSelectById but only asks whether a first row exists,
        /// without mapping any column.
        /// </summary>
        public bool ExistById(string cuit_impoexpo, int usuarioid)
        {
            SqlDataReader SqlDr = null;
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection SqlCon = new SqlConnection(BD.ConnectionString))
                using (SqlCommand SqlCom = new SqlCommand())
                {
                    SqlCon.Open();
                    SqlCom.Connection = SqlCon;
                    SqlCom.CommandType = CommandType.StoredProcedure;
                    SqlCom.CommandText = "sp_ImpoExpoLoadByPrimaryKey";
                    SqlCom.CommandTimeout = 10;

                    SqlCom.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuit_impoexpo);
                    SqlCom.Parameters.AddWithValue("@UsuarioID", usuarioid);

                    SqlDr = SqlCom.ExecuteReader();

                    if (SqlDr.Read())
                    {
                        return true;

                    }
                    return false;


                }
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error("Error:" + Ex.Message);
                // A failed check cannot confirm the row, so it does not report it as existing.
                return false;
            }
            finally
            {
                if (SqlDr != null)
                {
                    SqlDr.Close();
                }
            }
        }
        #region [ImpoExpo]


        /// <summary>
        /// Inserts through the clsSQL wrapper. Unlike ImpoExpoInsert it returns nothing, so the new
        /// ID does not reach the caller, and failures propagate as exceptions.
        /// </summary>
        public void Insertar(string Cuit, string Nombre, int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            // Every region method calls InicializarParametros first, then adds its inputs, then
            // calls the procedure; results are read from BD.DataSet only after
            // LlamarStoredProcedure.
            BD.InicializarParametros();
            BD.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("InsertarImpoExpo");

        }

        /// <summary>
        /// Optional filters: a blank or whitespace-only Cuit or Nombre, or a UsuarioID of -1, is
        /// left out of the call entirely. For example, ("  ", "Sur", -1) sends only Nombre. A null
        /// Cuit or Nombre throws NullReferenceException at Trim, before any database call is made.
        /// </summary>
        public List<ImpoExpo> Seleccionar(string Cuit, string Nombre, int UsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            if (Cuit.Trim() != "")
            {
                BD.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            }
            if (Nombre.Trim() != "")
            {
                BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            }
            if (UsuarioID != -1)
            {
                BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            }
            BD.LlamarStoredProcedure("SeleccionarImpoExpo");
            List<ImpoExpo> Lista = new List<ImpoExpo>();
            // Each row of the first table goes through LlenarObjetoImpoExpo, so the procedure's
            // result must include ID, CUIT_IMPOEXPO, NOMBRE, UsuarioID and UserName.
            foreach (DataRow Fila in BD.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImpoExpo(Fila));
            }
            return Lista;
        }


        /// <summary>
        /// Paged variant: all five inputs are always added, with no blank or -1 filtering, and
        /// UsuarioID is nullable here and passed to AgregarParametro as is. Which rows make up a
        /// page is decided by SeleccionarImpoExpoPaginado from Pagina and TamanoPagina.
        /// </summary>
        public List<ImpoExpo> Seleccionar(string Cuit, string Nombre, int? UsuarioID, int Pagina, int TamanoPagina)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("Cuit", Cuit, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            BD.AgregarParametro("Pagina", Pagina, ParameterDirection.Input);
            BD.AgregarParametro("TamanoPagina", TamanoPagina, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarImpoExpoPaginado");
            List<ImpoExpo> Lista = new List<ImpoExpo>();
            foreach (DataRow Fila in BD.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImpoExpo(Fila));
            }
            return Lista;
        }


        /// <summary>
        /// Returns the first row for the ID, or a new empty ImpoExpo when there is none, so it
        /// never returns null, unlike ImpoExpoSelectById. A missing row shows up only as default
        /// property values.
        /// </summary>
        public ImpoExpo Seleccionar(int ID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("ID", ID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarImpoExpoID");
            ImpoExpo Item = new ImpoExpo();
            if (BD.DataSet.Tables[0].Rows.Count > 0)
            {
                Item = LlenarObjetoImpoExpo(BD.DataSet.Tables[0].Rows[0]);
            }
            return Item;
        }


        /// <summary>
        /// A failed delete is logged with the full stack trace and its exception goes on to the
        /// caller, as in the other region methods.
        /// </summary>
        public void Eliminar(int ID)
        {
            try
            {
                clsSQL BD = ConnectionFactory.getInstancia.getConnection();
                BD.InicializarParametros();
                BD.AgregarParametro("ID", ID, ParameterDirection.Input);
                BD.LlamarStoredProcedure("EliminarImpoExpo");
            }
            catch (Exception Ex)
            {
                MyLog.getLog().Error(Ex.ToString());
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// ID picks the row, and the three Nuevo values are sent as its replacement CUIT, name and
        /// user.
        /// </summary>
        public void Modificar(int ID, string NuevoCuit, string NuevoNombre, int NuevoUsuarioID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("ID", ID, ParameterDirection.Input);
            BD.AgregarParametro("NuevoCuit", NuevoCuit, ParameterDirection.Input);
            BD.AgregarParametro("NuevoNombre", NuevoNombre, ParameterDirection.Input);
            BD.AgregarParametro("NuevoUsuarioID", NuevoUsuarioID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("ModificarImpoExpo");
        }

        /// <summary>
        /// Maps a DataRow with no DBNull checks. Text columns that are DBNull become empty strings,
        /// while a DBNull ID or UsuarioID becomes an empty string that int.Parse rejects with
        /// FormatException. Unlike the reader-based mappers above, it also fills UserName, so the
        /// row must contain that column.
        /// </summary>
        private ImpoExpo LlenarObjetoImpoExpo(DataRow Fila)
        {
            ImpoExpo Item = new ImpoExpo();
            Item.ID = int.Parse(Fila["ID"].ToString());
            Item.CUIT_IMPOEXPO = Fila["CUIT_IMPOEXPO"].ToString();
            Item.NOMBRE = Fila["NOMBRE"].ToString();
            Item.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
            Item.UserName = Fila["UserName"].ToString();


            return Item;
        }



        #endregion
    }
}
