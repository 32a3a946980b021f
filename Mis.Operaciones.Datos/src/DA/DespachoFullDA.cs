/*
 * Reads DespachoFull records in two ways: filtered through the sp_DespachoFullLoadSearch
 * procedure, or unfiltered with a plain SELECT on the DespachoFull table. Both methods open their
 * own connection from the default connection string and read rows one at a time into a list. On
 * any exception they log it and return null. loadd is the one mapping shared by both paths, so
 * every column it reads must be present both in the procedure's result and in the table.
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

    public class DespachoFullDA
    {
        /// <summary>
        /// Each filter argument is forwarded unchanged as a procedure parameter, and this method
        /// adds no defaulting or validation of its own.
        /// </summary>
        public List<DespachoFull> SelectSearch(string cuitdespachante, string cuitimpoexpo, DateTime? fechainicialOficializacion, DateTime? fechafinOficializacion, string vendedor, string agentetransporte, string numerotransporte, string documentotransporte, string nrodespacho, string estado, string destinacion, string aduana)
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
                        List<DespachoFull> list = new List<DespachoFull>();
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "sp_DespachoFullLoadSearch";
                        // If the procedure runs past 10 seconds, SqlException is raised, caught
                        // below and turned into null.
                        command.CommandTimeout = 10;
                        // AddWithValue infers each SQL type from the argument's runtime type.
                        // Parameters are matched by name for a stored procedure call, so the order
                        // of these adds does not matter.
                        command.Parameters.AddWithValue("@CUIT_DESPACHANTE", cuitdespachante);
                        command.Parameters.AddWithValue("@CUIT_IMPOEXPO", cuitimpoexpo);
                        command.Parameters.AddWithValue("@FECHA_OFICIALIZACION_INI ", fechainicialOficializacion);
                        command.Parameters.AddWithValue("@FECHA_OFICIALIZACION_FIN", fechafinOficializacion);
                        command.Parameters.AddWithValue("@VENDEDOR", vendedor);
                        command.Parameters.AddWithValue("@AGENTE_TRANSPORTE", agentetransporte);
                        command.Parameters.AddWithValue("@NUMERO_TRANSPORTE", numerotransporte);
                        command.Parameters.AddWithValue("@DOCUMENTO_TRANSPORTE", documentotransporte);
                        command.Parameters.AddWithValue("@NroDespacho", nrodespacho);
                        command.Parameters.AddWithValue("@Estado", estado);
                        command.Parameters.AddWithValue("@Destinacion", destinacion);
                        // These three are always sent as DBNull.Value, so callers of this method
                        // cannot filter on arrival date, manifest or transport medium.
                        command.Parameters.AddWithValue("@FechaArribo", DBNull.Value);
                        command.Parameters.AddWithValue("@Manifiesto", DBNull.Value);
                        command.Parameters.AddWithValue("@MedioTransporte", DBNull.Value);
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            DespachoFull item = loadd(reader);
                            list.Add(item);
                        }
                        return list;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Error:" + exception.Message);
                return null;
            }
            finally
            {
                // reader is null when the failure came before ExecuteReader, for example in
                // conn.Open.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// As SelectSearch, returns null on error rather than a partial list.
        /// </summary>
        public List<DespachoFull> selectAll()
        {
            SqlDataReader reader = null;
            List<DespachoFull> list = new List<DespachoFull>();
            try
            {
                clsSQL connection = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        conn.Open();
                        command.Connection = conn;
                        command.CommandType = CommandType.Text;
                        // Uses a SELECT * text query, so loadd finds columns by name rather than
                        // by position. Extra table columns are ignored, but every column loadd
                        // reads must exist.
                        command.CommandText = "Select * from DespachoFull ";
                        command.CommandTimeout = 10;
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            DespachoFull item = loadd(reader);
                            list.Add(item);
                        }
                        // The list is returned even when it is empty; null comes only from the
                        // catch.
                        return list;
                    }
                }
            }
            catch (Exception exception)
            {
                MyLog.getLog().Error(exception.ToString());
                return null;
            }
        }

        /// <summary>
        /// Maps the row the reader is currently on to a DespachoFull, reading each column by name.
        /// A column name missing from the result throws IndexOutOfRangeException, even for the
        /// guarded fields.
        /// </summary>
        public DespachoFull loadd(SqlDataReader dr)
        {
            DespachoFull full = new DespachoFull();
            if (!Convert.IsDBNull(dr["ID"]))
            {
                // ID and UsuarioID go through Convert.ToInt32, which accepts any numeric value
                // within the Int32 range.
                full.ID = Convert.ToInt32(dr["ID"]);
            }
            if (!Convert.IsDBNull(dr["CUIT_DESPACHANTE"]))
            {
                full.CUIT_DESPACHANTE = dr["CUIT_DESPACHANTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["CUIT_IMPOEXPO"]))
            {
                full.CUIT_IMPOEXPO = dr["CUIT_IMPOEXPO"].ToString();
            }
            if (!Convert.IsDBNull(dr["VIA"]))
            {
                full.VIA = dr["VIA"].ToString();
            }
            if (!Convert.IsDBNull(dr["FECHA_OFICIALIZACION"]))
            {
                full.FECHA_OFICIALIZACION = Convert.ToDateTime(dr["FECHA_OFICIALIZACION"]);
            }
            if (!Convert.IsDBNull(dr["CANAL"]))
            {
                full.CANAL = dr["CANAL"].ToString();
            }
            if (!Convert.IsDBNull(dr["VENDEDOR"]))
            {
                full.VENDEDOR = dr["VENDEDOR"].ToString();
            }
            if (!Convert.IsDBNull(dr["FOB"]))
            {
                // FOB and the other (float) fields below unbox directly, so their columns must
                // arrive as System.Single, which is SQL real. A column arriving as Double (SQL
                // float) makes the cast throw InvalidCastException, while the Convert calls used
                // for ID would accept either type.
                full.FOB = (float)dr["FOB"];
            }
            if (!Convert.IsDBNull(dr["FOB_MONEDA"]))
            {
                full.FOB_MONEDA = dr["FOB_MONEDA"].ToString();
            }
            if (!Convert.IsDBNull(dr["FLETE"]))
            {
                full.FLETE = (float)dr["FLETE"];
            }
            if (!Convert.IsDBNull(dr["FLETE_MONEDA"]))
            {
                full.FLETE_MONEDA = dr["FLETE_MONEDA"].ToString();
            }
            if (!Convert.IsDBNull(dr["SEGURO"]))
            {
                full.SEGURO = (float)dr["SEGURO"];
            }
            if (!Convert.IsDBNull(dr["SEGURO_MONEDA"]))
            {
                full.SEGURO_MONEDA = dr["SEGURO_MONEDA"].ToString();
            }
            if (!Convert.IsDBNull(dr["AGENTE_TRANSPORTE"]))
            {
                full.AGENTE_TRANSPORTE = dr["AGENTE_TRANSPORTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["NUMERO_TRANSPORTE"]))
            {
                full.NUMERO_TRANSPORTE = dr["NUMERO_TRANSPORTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["DOCUMENTO_TRANSPORTE"]))
            {
                full.DOCUMENTO_TRANSPORTE = dr["DOCUMENTO_TRANSPORTE"].ToString();
            }
            if (!Convert.IsDBNull(dr["TOTAL_BULTOS"]))
            {
                full.TOTAL_BULTOS = (float)dr["TOTAL_BULTOS"];
            }
            if (!Convert.IsDBNull(dr["PESO_BRUTO"]))
            {
                full.PESO_BRUTO = (float)dr["PESO_BRUTO"];
            }
            if (!Convert.IsDBNull(dr["PESO_GUIA"]))
            {
                full.PESO_GUIA = (float)dr["PESO_GUIA"];
            }
            if (!Convert.IsDBNull(dr["UsuarioID"]))
            {
                full.UsuarioID = Convert.ToInt32(dr["UsuarioID"]);
            }
            if (!Convert.IsDBNull(dr["NroDespacho"]))
            {
                full.NroDespacho = dr["NroDespacho"].ToString();
            }
            if (!Convert.IsDBNull(dr["CondicionVenta"]))
            {
                full.CondicionVenta = dr["CondicionVenta"].ToString();
            }
            if (!Convert.IsDBNull(dr["DescripcionCondicionVenta"]))
            {
                full.DescripcionCondicionVenta = dr["DescripcionCondicionVenta"].ToString();
            }
            if (!Convert.IsDBNull(dr["Estado"]))
            {
                full.Estado = dr["Estado"].ToString();
            }
            if (!Convert.IsDBNull(dr["Subregimen"]))
            {
                full.Subregimen = dr["Subregimen"].ToString();
            }
            if (!Convert.IsDBNull(dr["FechaVencimiento"]))
            {
                full.FechaVencimiento = new DateTime?(Convert.ToDateTime(dr["FechaVencimiento"]));
            }
            // Destinacion, Manifiesto, MedioTransporte and MotivoDeAnulacion have no NULL check.
            // DBNull.ToString returns an empty string, so a NULL column becomes "" instead of
            // leaving the property at its default.
            full.Destinacion = dr["Destinacion"].ToString();
            if (!Convert.IsDBNull(dr["FechaArribo"]))
            {
                // FechaArribo is turned into text and parsed back with DateTime.Parse, using the
                // current culture for both steps. Either a date column or a text column works, as
                // long as its text parses under that culture.
                full.FechaArribo = new DateTime?(DateTime.Parse(dr["FechaArribo"].ToString()));
            }
            full.Manifiesto = dr["Manifiesto"].ToString();
            full.MedioTransporte = dr["MedioTransporte"].ToString();
            full.MotivoDeAnulacion = dr["MotivoDeAnulacion"].ToString();
            // Tipo has no NULL guard, and Convert.ToInt32(DBNull.Value) throws
            // InvalidCastException. Every row must therefore have a non-NULL Tipo, or the whole
            // read ends in the catch.
            full.Tipo = Convert.ToInt32(dr["Tipo"]);
            if (!Convert.IsDBNull(dr["VencimientoTemporal"]))
            {
                // This is parsed through text in the same way as FechaArribo.
                full.VencimientoTemporal = new DateTime?(DateTime.Parse(dr["VencimientoTemporal"].ToString()));
            }
            return full;
        }
    }
}
