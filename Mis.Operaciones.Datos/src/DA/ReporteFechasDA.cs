/*
 * Loads dispatch date report rows by running sp_DespachoFechasLoadSearch and mapping each reader
 * row into a ReporteFechas. selectAll takes only the connection string from the clsSQL given by
 * ConnectionFactory and opens its own SqlConnection. It then streams rows through
 * loadReportesFechas. Any error is logged and turned into a null result rather than thrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BaseDatos;
using System.Data;
using Mis.Operaciones.Modelo;
using Alpha.Util.Log;


namespace Mis.Operaciones.Datos.DA
{
	public class ReporteFechasDA
	{
       

        #region FUNCIONES

        /// <summary>
        /// Returns an empty list when the procedure yields no rows and null on any exception, so
        /// callers must tell the two apart.
        /// </summary>
        public List<ReporteFechas> selectAll()
        {
            // Declared outside try so the finally block can close the reader on both the return
            // path and the exception path.
            SqlDataReader drdata = null;
            try
            {


                clsSQL clsCon = ConnectionFactory.getInstancia.getConnection();
                using (SqlConnection con = new SqlConnection(clsCon.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        con.Open();
                        MyLog.getLog().Debug("List<ReporteFechas> selectAll() pongo command.CommandTimeout = 3000;  ");

                        List<ReporteFechas> list = new List<ReporteFechas>();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        
                        command.CommandText = "sp_DespachoFechasLoadSearch";
                        // CommandTimeout is in seconds, so 3000 gives the procedure up to fifty
                        // minutes before a timeout exception, which the catch turns into null.
                        command.CommandTimeout = 3000;

                        drdata = command.ExecuteReader();
                        while (drdata.Read())
                        {
                            ReporteFechas dbitem =
                                loadReportesFechas(drdata);
                            list.Add(dbitem);
                        }
                        return list;

                    }
                }

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("List<ReporteFechas> selectAll()" + ex.ToString());
                return null;
            }
            finally
            {
                if (drdata != null) drdata.Close();
            }
        }

        /// <summary>
        /// Columns are read by name, so a column missing from the result set makes the reader
        /// indexer throw. In selectAll that ends as a null list.
        /// </summary>
        public ReporteFechas loadReportesFechas(SqlDataReader dr)
        {
            ReporteFechas temp = new ReporteFechas();
           
            if (!Convert.IsDBNull(dr["ID"]))
                temp.ID = Convert.ToInt32(dr["ID"]);

            if (!Convert.IsDBNull(dr["NroDespacho"]))
               temp.NroDespacho = dr["NroDespacho"].ToString();

            if (!Convert.IsDBNull(dr["CANAL"]))
                temp.CANAL = dr["CANAL"].ToString();

            if (!Convert.IsDBNull(dr["CUIT_DESPACHANTE"]))
                temp.CUIT_DESPACHANTE = dr["CUIT_DESPACHANTE"].ToString();

            if (!Convert.IsDBNull(dr["VENDEDOR"]))
                temp.VENDEDOR = dr["VENDEDOR"].ToString();

            // FOB and PESO_BRUTO go through ToString and float.Parse. The cell's text must parse
            // under the current culture, and the stored value keeps only float precision.
            if (!Convert.IsDBNull(dr["FOB"]))
                temp.FOB = float.Parse(dr["FOB"].ToString());

            // FOB_MONEDA and DOCUMENTO_TRANSPORTE have no DBNull check, so a NULL yields DBNull's
            // string form instead of leaving the property unset.
            temp.FOB_MONEDA = dr["FOB_MONEDA"].ToString();

            temp.DOCUMENTO_TRANSPORTE = dr["DOCUMENTO_TRANSPORTE"].ToString();

            if (!Convert.IsDBNull(dr["PESO_BRUTO"]))
                temp.PESO_BRUTO = float.Parse(dr["PESO_BRUTO"].ToString());

            if (!Convert.IsDBNull(dr["Destinacion"]))
               temp.Destinacion = dr["Destinacion"].ToString();

            if (!Convert.IsDBNull(dr["Estado"]))
                temp.Estado = dr["Estado"].ToString();

            // Each date is set only when non-NULL; otherwise the property keeps whatever default
            // ReporteFechas gives it.
            if (!Convert.IsDBNull(dr["FechaArribo"]))
                temp.FechaArribo = Convert.ToDateTime(dr["FechaArribo"]);

            if (!Convert.IsDBNull(dr["FechaOficializado"]))
                temp.FechaOficializado = Convert.ToDateTime(dr["FechaOficializado"]);

            if (!Convert.IsDBNull(dr["FechaPresentado"]))
                temp.FechaPresentado = Convert.ToDateTime(dr["FechaPresentado"]);

            if (!Convert.IsDBNull(dr["FechaAutorizado"]))
                temp.FechaAutorizado = Convert.ToDateTime(dr["FechaAutorizado"]);

            if (!Convert.IsDBNull(dr["FechaCancelado"]))
                temp.FechaCancelado = Convert.ToDateTime(dr["FechaCancelado"]);

            if (!Convert.IsDBNull(dr["FechaSalida"]))
                temp.FechaSalida = Convert.ToDateTime(dr["FechaSalida"]);

            if (!Convert.IsDBNull(dr["FechaBloqueado"]))
                temp.FechaBloqueado = Convert.ToDateTime(dr["FechaBloqueado"]);

            if (!Convert.IsDBNull(dr["FechaDenunciado"]))
                temp.FechaDenunciado = Convert.ToDateTime(dr["FechaDenunciado"]);

            return temp;
        }
        #endregion

	}
}
