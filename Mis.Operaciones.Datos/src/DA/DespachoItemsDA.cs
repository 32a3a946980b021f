/*
 * Reads and inserts dispatch item rows through stored procedures, each method opening its own
 * SqlConnection from the connection string of the factory's clsSQL. SelectXFechas and SelectAll
 * map twelve columns inline. SelectByNroDespacho delegates to loadDespachoItems, which reads those
 * twelve plus Despacho_ID, UsuarioID, Subregimen and FechaActualizacion. Every column is checked
 * with Convert.IsDBNull, so a null leaves the property at its default. The select methods log
 * failures and return null, whereas insert lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Mis.Operaciones.Modelo;
using Alpha.Util.Log;
using BaseDatos;
namespace Mis.Operaciones.Datos.DA
{
    public class DespachoItemsDA
    {

        /// <summary>
        /// Passes both bounds to SeleccionarDespachoItemsXFecha and maps each returned row; the
        /// procedure decides how the range is applied. A null result means an error was logged,
        /// which callers must tell apart from an empty list meaning no rows.
        /// </summary>
        public List<DespachoItems> SelectXFechas(DateTime desde, DateTime hasta)
        {
            // Declared outside the try so the finally block can close the reader on both the
            // success path and the error path.
            SqlDataReader dr = null;
            try
            {
                clsSQL m_sql = ConnectionFactory.getInstancia.getConnection();

                using (SqlConnection conn = new SqlConnection(m_sql.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        // The connection is opened before ExecuteReader. With a 10-second
                        // CommandTimeout, a slow procedure raises a SqlException that the catch
                        // logs.
                        conn.Open();

                        List<DespachoItems> list_camiones = new List<DespachoItems>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "SeleccionarDespachoItemsXFecha";
                        cmd.CommandTimeout = 10;

                        // AddWithValue infers the parameter type from the .NET DateTime, and any
                        // time-of-day part of desde or hasta is sent as is, so the procedure sees
                        // exactly the instants the caller passes.
                        cmd.Parameters.AddWithValue("@FechaDesde", desde);
                        cmd.Parameters.AddWithValue("@FechaHasta", hasta);

                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // Only the twelve base columns are read here, so this procedure's
                            // result set need not carry the four extra columns that
                            // loadDespachoItems requires.
                            DespachoItems item = new DespachoItems();

                            // ID is guarded like every other column, so a null ID leaves item.ID
                            // at its default instead of throwing, unlike the mappers in
                            // DespachoDA.
                            if (!Convert.IsDBNull(dr["ID"]))
                            {
                                item.ID = Convert.ToInt32(dr["ID"]);
                            }

                            if (!Convert.IsDBNull(dr["NroDespacho"]))
                            {
                                item.NroDespacho = dr["NroDespacho"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["NroItem"]))
                            {
                                item.NroItem = dr["NroItem"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["NroSubItem"]))
                            {
                                item.NroSubItem = dr["NroSubItem"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["FechaOficializacion"]))
                            {
                                // Convert.ToDateTime on a boxed DateTime returns it unchanged,
                                // with no culture-dependent text parse.
                                item.FechaOficializacion = Convert.ToDateTime(dr["FechaOficializacion"]);
                            }
                            if (!Convert.IsDBNull(dr["FechaVencimiento"]))
                            {
                                item.FechaVencimiento = Convert.ToDateTime(dr["FechaVencimiento"]);
                            }
                            if (!Convert.IsDBNull(dr["UnidadMedida"]))
                            {
                                item.UnidadMedida = dr["UnidadMedida"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["NCM"]))
                            {
                                item.NCM = dr["NCM"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["Estado"]))
                            {
                                item.Estado = dr["Estado"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["Disponible"]))
                            {
                                // Disponible and Declarado are converted from the boxed value with
                                // Convert.ToDecimal, without the ToString and Parse round trip
                                // that DespachoDA uses.
                                item.Disponible = Convert.ToDecimal(dr["Disponible"]);
                            }
                            if (!Convert.IsDBNull(dr["Declarado"]))
                            {
                                item.Declarado = Convert.ToDecimal(dr["Declarado"]);
                            }
                            if (!Convert.IsDBNull(dr["CodProducto"]))
                            {
                                item.CodProducto = dr["CodProducto"].ToString();
                            }
                            // Items are appended in reader order, so the list keeps whatever
                            // ordering the procedure applies.
                            list_camiones.Add(item);
                        }
                        return list_camiones;
                    }
                }
            }
            catch (Exception err)
            {
                // Only the exception message is logged before null is returned. The finally block
                // still closes the reader, and the using blocks dispose the command and
                // connection.
                Logger.Error("Error:" + err.Message);
                return null;
            }
            finally
            { if (dr != null) dr.Close(); }
        }

       
        /// <summary>
        /// Same mapping and error handling as SelectXFechas. The LoadAllDespachoItems procedure
        /// takes no parameters, so every row it returns is loaded into memory at once.
        /// </summary>
        public List<DespachoItems> SelectAll()
        {
            SqlDataReader dr = null;
            try
            {
                clsSQL m_sql = ConnectionFactory.getInstancia.getConnection();

                using (SqlConnection conn = new SqlConnection(m_sql.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        conn.Open();

                        List<DespachoItems> list_camiones = new List<DespachoItems>();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "LoadAllDespachoItems";
                        cmd.CommandTimeout = 10;

                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            DespachoItems item = new DespachoItems();

                            if (!Convert.IsDBNull(dr["ID"]))
                            {
                                item.ID = Convert.ToInt32(dr["ID"]);
                            }

                            if (!Convert.IsDBNull(dr["NroDespacho"]))
                            {
                                item.NroDespacho = dr["NroDespacho"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["NroItem"]))
                            {
                                item.NroItem = dr["NroItem"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["NroSubItem"]))
                            {
                                item.NroSubItem = dr["NroSubItem"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["FechaOficializacion"]))
                            {
                                item.FechaOficializacion = Convert.ToDateTime(dr["FechaOficializacion"]);
                            }
                            if (!Convert.IsDBNull(dr["FechaVencimiento"]))
                            {
                                item.FechaVencimiento = Convert.ToDateTime(dr["FechaVencimiento"]);
                            }
                            if (!Convert.IsDBNull(dr["UnidadMedida"]))
                            {
                                item.UnidadMedida = dr["UnidadMedida"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["NCM"]))
                            {
                                item.NCM = dr["NCM"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["Estado"]))
                            {
                                item.Estado = dr["Estado"].ToString();
                            }
                            if (!Convert.IsDBNull(dr["Disponible"]))
                            {
                                item.Disponible = Convert.ToDecimal(dr["Disponible"]);
                            }
                            if (!Convert.IsDBNull(dr["Declarado"]))
                            {
                                item.Declarado = Convert.ToDecimal(dr["Declarado"]);
                            }
                            if (!Convert.IsDBNull(dr["CodProducto"]))
                            {
                                item.CodProducto = dr["CodProducto"].ToString();
                            }
                            list_camiones.Add(item);
                        }
                        return list_camiones;
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Error("Error:" + err.Message);
                return null;
            }
            finally
            { if (dr != null) dr.Close(); }
        }

        
        public int insert(DespachoItems despachoitems)
        {
            try
            {
                clsSQL m_sql = ConnectionFactory.getInstancia.getConnection();

                using (SqlConnection conn = new SqlConnection(m_sql.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {

                        conn.Open();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "InsertarDespachoItems";
                        cmd.CommandTimeout = 10;

                        // The output parameter must be added before execution so that SqlClient
                        // can fill param_id.Value once ExecuteNonQuery finishes.
                        SqlParameter param_id = cmd.Parameters.Add("@ID", SqlDbType.Int);
                        param_id.Direction = ParameterDirection.Output;

                        cmd.Parameters.AddWithValue("@NroDespacho", despachoitems.NroDespacho);
                        cmd.Parameters.AddWithValue("@NroItem", despachoitems.NroItem);
                        cmd.Parameters.AddWithValue("@NroSubItem", despachoitems.NroSubItem);
                        cmd.Parameters.AddWithValue("@FechaOficializacion", despachoitems.FechaOficializacion);
                        cmd.Parameters.AddWithValue("@FechaVencimiento", despachoitems.FechaVencimiento);
                        cmd.Parameters.AddWithValue("@UnidadMedida", despachoitems.UnidadMedida);
                        cmd.Parameters.AddWithValue("@NCM", despachoitems.NCM);
                        cmd.Parameters.AddWithValue("@Estado", despachoitems.Estado);
                        cmd.Parameters.AddWithValue("@Disponible", despachoitems.Disponible);
                        cmd.Parameters.AddWithValue("@Declarado", despachoitems.Declarado);
                        cmd.Parameters.AddWithValue("@CodProducto", despachoitems.CodProducto);

                        // A parameter with ParameterDirection.ReturnValue receives the procedure's
                        // RETURN status whatever its name, and SqlClient fills it only after
                        // ExecuteNonQuery completes.
                        SqlParameter param_retorno = cmd.Parameters.Add("@Return", SqlDbType.Int);
                        param_retorno.Direction = ParameterDirection.ReturnValue;

                        cmd.ExecuteNonQuery();

                        if ((Convert.ToInt32(param_retorno.Value)) > 0)
                        {
                            return -1;
                        }
                        else
                        {
                            despachoitems.ID = Convert.ToInt32(param_id.Value);
                            return despachoitems.ID;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Unlike the select methods, insert neither logs nor swallows errors: any failure,
                // including a connection or timeout error, reaches the caller.
                throw err;
            }
        }

        public List<DespachoItems> SelectByNroDespacho(string nrodespacho)
        {
            // The outer handler catches what escapes the inner one, such as an exception from
            // Logger.Error in the inner catch or from dr.Close in the finally. It logs the message
            // with the method name and also returns null.
            try
            {
                SqlDataReader dr = null;
                try
                {
                    clsSQL m_sql = ConnectionFactory.getInstancia.getConnection();

                    using (SqlConnection conn = new SqlConnection(m_sql.ConnectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            conn.Open();

                            List<DespachoItems> list_camiones = new List<DespachoItems>();
                            cmd.Connection = conn;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandText = "sp_DespachoItemsLoadDynamically";
                            cmd.CommandTimeout = 10;

                            // The unused filters are given DBNull.Value rather than a C# null,
                            // because AddWithValue with null leaves the parameter without a value
                            // and SqlClient would not send it.
                            cmd.Parameters.AddWithValue("@ID", DBNull.Value);
                            cmd.Parameters.AddWithValue("@NroDespacho", nrodespacho);
                            cmd.Parameters.AddWithValue("@NroItem", DBNull.Value);
                            cmd.Parameters.AddWithValue("@NroSubItem", DBNull.Value);
                            cmd.Parameters.AddWithValue("@FechaOficializacion", DBNull.Value);
                            cmd.Parameters.AddWithValue("@FechaVencimiento", DBNull.Value);
                            cmd.Parameters.AddWithValue("@UnidadMedida", DBNull.Value);
                            cmd.Parameters.AddWithValue("@NCM", DBNull.Value);
                            cmd.Parameters.AddWithValue("@Estado", DBNull.Value);
                            cmd.Parameters.AddWithValue("@Disponible", DBNull.Value);
                            cmd.Parameters.AddWithValue("@Declarado", DBNull.Value);
                            cmd.Parameters.AddWithValue("@CodProducto", DBNull.Value);
                            cmd.Parameters.AddWithValue("@Despacho_ID", DBNull.Value);
                            cmd.Parameters.AddWithValue("@UsuarioID", DBNull.Value);
                            cmd.Parameters.AddWithValue("@Subregimen", DBNull.Value);
                            cmd.Parameters.AddWithValue("@FechaActualizacion", DBNull.Value);
                            

                            dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                // loadDespachoItems takes the reader already positioned on a row;
                                // it neither advances nor closes it, so the loop and the finally
                                // block keep control of the reader.
                                DespachoItems item = loadDespachoItems(dr);
                                list_camiones.Add(item);
                            }
                            return list_camiones;
                        }
                    }
                }
                catch (Exception err)
                {
                    Logger.Error("Error:" + err.Message);
                    return null;
                }
                finally
                { if (dr != null) dr.Close(); }
            }
            catch (Exception er)
            {
                Logger.Error("SelectByNroDespacho() Error:" + er.Message);
                return null;
            }

        }
        /// <summary>
        /// Maps the reader's current row into a new DespachoItems, so Read must have returned true
        /// first. Unlike the inline mappings in SelectXFechas and SelectAll, it also reads
        /// Despacho_ID, UsuarioID, Subregimen and FechaActualizacion. Because the reader indexer
        /// throws IndexOutOfRangeException for an unknown column, any result set passed here must
        /// contain all sixteen columns, even when their values are null.
        /// </summary>
        public DespachoItems loadDespachoItems(SqlDataReader dr)
        {
            DespachoItems item = new DespachoItems();

            if (!Convert.IsDBNull(dr["ID"]))
            {
                item.ID = Convert.ToInt32(dr["ID"]);
            }

            if (!Convert.IsDBNull(dr["NroDespacho"]))
            {
                item.NroDespacho = dr["NroDespacho"].ToString();
            }
            if (!Convert.IsDBNull(dr["NroItem"]))
            {
                item.NroItem = dr["NroItem"].ToString();
            }
            if (!Convert.IsDBNull(dr["NroSubItem"]))
            {
                item.NroSubItem = dr["NroSubItem"].ToString();
            }
            if (!Convert.IsDBNull(dr["FechaOficializacion"]))
            {
                item.FechaOficializacion = Convert.ToDateTime(dr["FechaOficializacion"]);
            }
            if (!Convert.IsDBNull(dr["FechaVencimiento"]))
            {
                item.FechaVencimiento = Convert.ToDateTime(dr["FechaVencimiento"]);
            }
            if (!Convert.IsDBNull(dr["UnidadMedida"]))
            {
                item.UnidadMedida = dr["UnidadMedida"].ToString();
            }
            if (!Convert.IsDBNull(dr["NCM"]))
            {
                item.NCM = dr["NCM"].ToString();
            }
            if (!Convert.IsDBNull(dr["Estado"]))
            {
                item.Estado = dr["Estado"].ToString();
            }
            if (!Convert.IsDBNull(dr["Disponible"]))
            {
                item.Disponible = Convert.ToDecimal(dr["Disponible"]);
            }
            if (!Convert.IsDBNull(dr["Declarado"]))
            {
                item.Declarado = Convert.ToDecimal(dr["Declarado"]);
            }
            if (!Convert.IsDBNull(dr["CodProducto"]))
            {
                item.CodProducto = dr["CodProducto"].ToString();
            }
            // The four extra columns follow the same rule: a DBNull leaves Despacho_ID, UsuarioID,
            // Subregimen and FechaActualizacion as DespachoItems initializes them.
            if (!Convert.IsDBNull(dr["Despacho_ID"]))
            {
                item.Despacho_ID = Convert.ToInt32(dr["Despacho_ID"]);
            }
            if (!Convert.IsDBNull(dr["UsuarioID"]))
            {
                item.UsuarioID = Convert.ToInt32(dr["UsuarioID"]);
            }
            if (!Convert.IsDBNull(dr["Subregimen"]))
            {
                item.Subregimen = dr["Subregimen"].ToString();
            }
            if (!Convert.IsDBNull(dr["FechaActualizacion"]))
            {
                item.FechaActualizacion = Convert.ToDateTime(dr["FechaActualizacion"]);
            }
            return item;

        }
    }
}
