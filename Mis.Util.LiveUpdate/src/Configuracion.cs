/*
 * Reads connection settings from the application configuration and hands out new SqlConnection
 * objects, caching the reader and each string in static fields after first use. Connection builds
 * from the DefaultConnection entry of connectionStrings, while ConnectionGenerica builds from the
 * connectionStringGenerica appSetting. Both log and return null when building fails instead of
 * throwing. getAppPath fixes the application folder the first time it is asked.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using Alpha.Util.Log;

namespace Mis.Util.LiveUpdate
{
    public class Configuracion
    {
        /// <summary>
        /// Created on first use by confReader, which every appSettings getter calls first.
        /// </summary>
        private static System.Configuration.AppSettingsReader _confReader = null;

        private static string _connectionString = null;

        private static string _connectionStringGenerica = null;

        private static string _AppPath = null;

        private static SqlConnection _connection=null;
        private static SqlConnection _connectionGenerica=null;

        private static void confReader()
        {
            if (_confReader == null)
            {
                _confReader = new AppSettingsReader();
            }
        }

        public static string ConnectionString
        {
            get
            {
                confReader();

                // A null field means the setting has not been read yet, so it is read once per
                // process; GetValue throws when the key is missing, and the property passes that
                // on.
                if (_connectionString == null)
                {
                    _connectionString = (string)_confReader.GetValue("connectionString", typeof(string));
                }
                return _connectionString;
            }
        }

        public static string ConnectionStringGenerica
        {
            get
            {
                confReader();
                if (_connectionStringGenerica == null)
                {
                    _connectionStringGenerica = (string)_confReader.GetValue("connectionStringGenerica", typeof(string));
                }
                return _connectionStringGenerica;
            }
        }

        public static SqlConnection Connection
        {
            get
            {
                try
                {
                    confReader();

                    // Each get creates a new connection and overwrites the static field, and the
                    // caller owns and disposes the returned object. A missing DefaultConnection
                    // entry makes the indexer return null, which throws here and lands in the
                    // catch.
                    _connection = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString);

                    return _connection;
                }
                catch (Exception e)
                {
                    MyLog.getLog().Error("Configuracion.Connection() " + e.Message);
                    // The failed assignment left the field holding the connection from an earlier
                    // get, if any, so that one is closed and disposed.
                    if (_connection != null)
                    {
                        if (_connection.State == System.Data.ConnectionState.Open)
                        {
                            _connection.Close();
                        }
                        _connection.Dispose();
                    }
                    _connection = null;
                    return null;
                }
            }
        }

        public static SqlConnection ConnectionGenerica
        {
            get
            {
                try
                {
                    confReader();

                    _connectionGenerica = new SqlConnection(ConnectionStringGenerica);

                    return _connectionGenerica;
                }
                catch (Exception e)
                {
                    MyLog.getLog().Error("Configuracion.ConnectionGenerica() " + e.Message);
                    if (_connectionGenerica != null)
                    {
                        if (_connectionGenerica.State == System.Data.ConnectionState.Open)
                        {
                            _connectionGenerica.Close();
                        }
                        _connectionGenerica.Dispose();
                    }
                    _connectionGenerica = null;
                    return null;
                }
            }
        }

        public static string getAppPath()
        {
            // The current directory is captured on the first call; later changes to it do not
            // change the result.
            if (_AppPath == null)
                _AppPath = Environment.CurrentDirectory;
            return _AppPath;
        }
    }
}
