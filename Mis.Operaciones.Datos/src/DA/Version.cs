/*
 * Reads the database version by running the stored procedure VersionBD on its own connection, then
 * turns the first row's Version column into an integer by dropping its dots. An empty result, a
 * null Version and any exception all end as -1, and exceptions are also logged.
 */
using System;
using System.Collections.Generic;
using Alpha.Util.Log;
using System.Data;
using System.Data.SqlClient;
using Mis.Operaciones.Modelo;
using BaseDatos;


namespace Mis.Operaciones.Datos.DA
{
    public class Version
    {

        public int getVersion() 
        {
            SqlDataReader loReader = null;

            try
            {
                // Only the connection string of this clsSQL object is used; the query runs on a
                // separate SqlConnection that the using block closes.
                clsSQL loSQL = ConnectionFactory.getInstancia.getConnection();


                using (SqlConnection loConnection = new SqlConnection(loSQL.ConnectionString))
                {
                    using (SqlCommand loCommand = new SqlCommand())
                    {
                        string version = null;
                        

                        loConnection.Open();

                        // Le asigno la conexion del DataSource
                        loCommand.Connection = loConnection;

                        // Le asigno el tipo de comando que quiero ejecutar
                        loCommand.CommandType = CommandType.StoredProcedure;

                        // Le asigno la sentencia SQL
                        loCommand.CommandText = "VersionBD";

                        // Le asigno el timeout
                        loCommand.CommandTimeout = 10;

                        loReader = loCommand.ExecuteReader();
                        
                        // Only the first row is read, and any further rows are ignored.
                        if (loReader.Read() && !Convert.IsDBNull(loReader["Version"]))
                        {
                            version = loReader["Version"].ToString();

                            // Every dot is removed: "1.05" becomes "105" and "10.00" becomes "1000".
                            version = version.Replace(".", "");
                          
                           
                        }

                        if (version != null)
                        {
                            // Text that is not all digits once the dots are gone, such as "1.0a",
                            // makes Convert.ToInt32 throw, and the catch below then returns -1.
                            return Convert.ToInt32(version);
                        }

                        return -1;

                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());


                return -1;
            }
        }
    }
}
