/*
 * Lists report field names by running SeleccionarCamposReportesPersonalizados and turning each
 * row's COLUMN_NAME into a CampoReporte. getCampos opens its own SqlConnection from the default
 * connection string and passes each row to the static loadcampoReporte. Any exception is logged by
 * its message and returns null instead of a list.
 */
namespace Mis.Operaciones.Datos.DA
{
    using Alpha.Util.Log;
    using BaseDatos;
    using Mis.Operaciones.Modelo;
    using Mis.Operaciones.Modelo.Modelo;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class CampoReporteDA
    {
        public List<CampoReporte> getCampos()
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
                        List<CampoReporte> list = new List<CampoReporte>();
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "SeleccionarCamposReportesPersonalizados";
                        command.CommandTimeout = 15;
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            CampoReporte item = loadcampoReporte(reader);
                            list.Add(item);
                        }
                        // An empty list means the procedure returned no rows; null comes only from
                        // the catch.
                        return list;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Error:" + exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Because it is static, it can map a row without a CampoReporteDA instance; the reader
        /// must already be positioned on a row by Read.
        /// </summary>
        public static CampoReporte loadcampoReporte(SqlDataReader dr)
        {
            CampoReporte reporte = new CampoReporte();
            // A NULL COLUMN_NAME leaves Nombre at the CampoReporte default, and the row is still
            // added to the list.
            if (!Convert.IsDBNull(dr["COLUMN_NAME"]))
            {
                reporte.Nombre = dr["COLUMN_NAME"].ToString();
            }
            return reporte;
        }
    }
}
