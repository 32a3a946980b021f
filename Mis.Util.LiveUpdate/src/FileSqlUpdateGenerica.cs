/*
 * Applies one script file through UtilSql.ExecuteNonQueryGenerica, splitting it into batches and
 * reporting progress in the same way as FileSqlUpdate. Unlike that class, it writes no version
 * number to the database. The work ends with a commit of UtilSql.SqlTran, or a rollback on any
 * exception. Both paths dispose and clear UtilSql.SqlConn and UtilSql.SqlTran.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Alpha.Util.Log;

namespace Mis.Util.LiveUpdate
{
    public class FileSqlUpdateGenerica : AFileSqlUpdate
    {

        public override Boolean ActualizarBD(Int32 totalScript)
        {
            try
            {
                int sqlCount = 0;
                using (StreamReader SourceReader = new StreamReader(FullPath))
                {
                    string fileData = SourceReader.ReadToEnd();
                    // Line ends become CRLF and the text ends in one, so that a GO on the last line
                    // or between Unix line ends separates batches too.
                    fileData = fileData.Replace("\r\n", "\n").Replace("\n", "\r\n") + "\r\n";

                    // Lone CR, LF and CRLF before a GO line, in every letter-case mix, all map to
                    // the same marker, which the Split below removes.
                    fileData = fileData.Replace("\rgo\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\rgO\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\rGo\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\rGO\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\ngo\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\ngO\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\nGo\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\nGO\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\r\ngo\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\r\ngO\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\r\nGo\r\n", "1478963214789632147896321");
                    fileData = fileData.Replace("\r\nGO\r\n", "1478963214789632147896321");

                     

                    // Pieces between markers become batches, and empty ones, such as the piece
                    // after a GO on the last line, are dropped.
                    string[] sqlSort = fileData.Split(new string[] { "1478963214789632147896321" }, StringSplitOptions.RemoveEmptyEntries);

                    GenerateProgressEventArgs progreso = new GenerateProgressEventArgs(totalScript, sqlSort.GetLength(0), 0);
                    InvokeGenerateProgress(progreso);

                    foreach (string frag in sqlSort)
                    {
                        // The reported count is the number of batches already run in this file,
                        // from 0 up to one less than the batch total.
                        progreso = new GenerateProgressEventArgs(totalScript, sqlSort.GetLength(0), sqlCount);
                        InvokeGenerateProgress(progreso);
                        sqlCount++;

                        MyLog.getLog().Debug(frag);

                        UtilSql.ExecuteNonQueryGenerica(frag);
                    }
                    // The commit comes only after every batch has run, and UtilSql.SqlConn and
                    // SqlTran must still be set here.
                    UtilSql.SqlTran.Commit();
                    UtilSql.SqlConn.Close();
                    UtilSql.SqlTran.Dispose();
                    UtilSql.SqlTran = null;
                    UtilSql.SqlConn.Dispose();
                    UtilSql.SqlConn = null;
                }
                return true;
            }
            catch (Exception ee)
            {
                MyLog.getLog().Error(ee.Message);
                // The transaction is rolled back and false is returned in place of the exception.
                UtilSql.SqlTran.Rollback();
                UtilSql.SqlConn.Close();
                UtilSql.SqlTran.Dispose();
                UtilSql.SqlTran = null;
                UtilSql.SqlConn.Dispose();
                UtilSql.SqlConn = null;

                return false;
            }
        }
    }
}
