using System;
using System.Collections.Generic;
using System.IO;

namespace Mis.Util.LiveUpdate
{
    public static class FileSqlUpdateDA
    {
        /// <summary>
        /// The number is the text after the first '_' or '.', up to the next one, so "Alta_12.sql"
        /// gives 12. With no separator the index throws; non-digit text throws FormatException.
        /// </summary>
        private static Int32 getNroVersion(string name)
        {
            char[] delimitador = new char[2] { '_', '.' };
            string[] nombreArchivo = name.Split(delimitador);
            string version = nombreArchivo[1];
            return Convert.ToInt32(version);
        }

        public static List<AFileSqlUpdate> getFileSqlGenerica(string file, Int32 versionActual)
        {
            List<AFileSqlUpdate> list = new List<AFileSqlUpdate>();
            DirectoryInfo SourceFiles = new DirectoryInfo(file);
            // This matches "Generica" anywhere in the file name.
            foreach (FileInfo file_ in SourceFiles.GetFiles( "*Generica*.sql"))
            {
                FileSqlUpdateGenerica fileSql = new FileSqlUpdateGenerica();
                int version =getNroVersion(file_.Name);
                // Only scripts newer than versionActual are listed. GetFiles has no set order, so
                // the list is not sorted by version.
                if (version > versionActual)
                {
                    fileSql.Version = version;
                    fileSql.NameFile = file_.Name;
                    fileSql.FullPath = file_.FullName;
                    list.Add(fileSql);
                }
            }
            return list;
        }

        public static List<AFileSqlUpdate> getFileSql(string file, string findFile, Int32 versionActual)
        {
            List<AFileSqlUpdate> list = new List<AFileSqlUpdate>();
            DirectoryInfo SourceFiles = new DirectoryInfo(file);
            // An empty findFile matches every .sql file, Generica ones included.
            foreach (FileInfo file_ in SourceFiles.GetFiles("*" + findFile + "*.sql"))
            {
                FileSqlUpdate fileSql = new FileSqlUpdate();
                int version = getNroVersion(file_.Name);
                if (version > versionActual)
                {
                    fileSql.Version = version;
                    fileSql.NameFile = file_.Name;
                    fileSql.FullPath = file_.FullName;
                    list.Add(fileSql);
                }
            }
            return list;
        }

    }
}
