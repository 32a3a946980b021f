/*
 * Drives the database update from outside. getFrmUpdate shows the script list dialog and reports
 * whether the run was cancelled or failed. getVersion and getVersionSeguimiento read the current
 * database version through the VersionBD stored procedure. Each version method takes a new
 * connection from Configuracion.Connection and disposes it when done; any failure is logged, shown
 * in a message box and returned as -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alpha.Util.Log;
using System.Windows.Forms;

namespace Mis.Util.LiveUpdate
{
    public class UpdateSql
    {
        public bool getFrmUpdate(Int32 version, string findNameSqlUpdate)
        {
            try
            {
                using (frmUpdate frmUpdate = new frmUpdate())
                {
                    // The form reads Version and NameFilesUpdate in its Load handler, so both are
                    // set before ShowDialog.
                    frmUpdate.Version = version;
                    frmUpdate.NameFilesUpdate = findNameSqlUpdate;
                    frmUpdate.ShowDialog();
                    // True means the user cancelled or a script failed; a run with no pending
                    // scripts closes the form at once and gives false.
                    return frmUpdate.getCancel() || frmUpdate.Error;
                }
            }
            catch(Exception e)
            {
                MyLog.getLog().Error(e.Message);
                throw e;
            }
        }

        public int getVersion()
        {
            SqlDataReader dr = null;
            try
            {
                // If Configuracion.Connection returned null, using accepts it but con.Open throws,
                // and the catch returns -1.
                using (SqlConnection con = Configuracion.Connection)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        string version = null;
                        con.Open();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "VersionBD";
                        command.CommandTimeout = 10;
                        dr = command.ExecuteReader();
                        // Only the first row is read, and dots are removed before parsing, so a
                        // Version of "2.0.3" becomes 203.
                        if (dr.Read())
                        {
                            if (!Convert.IsDBNull(dr["Version"]))
                            {
                                version = dr["Version"].ToString();
                                version = version.Replace(".", "");
                            }
                        }
                        if (version != null)
                        {
                            return Convert.ToInt32(version);
                        }
                        else
                        {
                            // -1 also covers a missing row or a null Version; passed on as the
                            // current version, it makes every script numbered 0 or above pending.
                            return -1;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                MyLog.getLog().Error("Error:" + ee.Message);
                MessageBox.Show(ee.Message, "UpdateSql->getVersionSql");
                return -1;
            }

        }

        /// <summary>
        /// Runs the same procedure on the same kind of connection as getVersion and returns the
        /// same result.
        /// </summary>
        public int getVersionSeguimiento()
        {
            SqlDataReader dr = null;
            try
            {
                using (SqlConnection con = Configuracion.Connection)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        string version = null;
                        con.Open();
                        command.Connection = con;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "VersionBD";
                        command.CommandTimeout = 10;
                        dr = command.ExecuteReader();
                        if (dr.Read())
                        {
                            if (!Convert.IsDBNull(dr["Version"]))
                            {
                                version = dr["Version"].ToString();
                                version = version.Replace(".", "");
                            }
                        }
                        if (version != null)
                        {
                            return Convert.ToInt32(version);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                MyLog.getLog().Error("Error:" + ee.Message);
                MessageBox.Show(ee.Message, "UpdateSql->getVersionSql");
                return -1;
            }

    }

}
}
