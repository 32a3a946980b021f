/*
 * Wraps one SQL Server connection to run text queries, stored procedures, backups and restores,
 * and keeps the last adapter, command and result set in properties for the caller to read. Each
 * run opens the connection if it is closed, fills a fresh DataSet and closes the connection again
 * in a finally block, so results are read from DataSet once the call returns. AgregarParametro
 * queues parameters in Parametros, and the next LlamarStoredProcedure sends every queued one. They
 * stay queued until InicializarParametros replaces the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;

namespace BaseDatos
{
    public class clsSQL
    {
        #region PROPIEDADES
        private string c_ConnectionString;
        public string ConnectionString
        {
            get { return c_ConnectionString; }
            set { c_ConnectionString = value; }
        }

        private SqlConnection c_Connection;
        public SqlConnection Connection
        {
            get { return c_Connection; }
            set { c_Connection = value; }
        }

        private SqlDataAdapter c_da;
        public SqlDataAdapter DataAdapter
        {
            get { return c_da; }
            set { c_da = value; }
        }

        private DataSet c_ds;
        public DataSet DataSet
        {
            get { return c_ds; }
            set { c_ds = value; }
        }

        private SqlCommand c_Command;
        public SqlCommand Command
        {
            get { return c_Command; }
            set { c_Command = value; }
        }

        private Collection<clsParametro> c_Parametros;
        public Collection<clsParametro> Parametros
        {
            get { return c_Parametros; }
            set { c_Parametros = value; }
        }

        private clsParametro c_Parametro;
        public clsParametro Parametro
        {
            get { return c_Parametro; }
            set { c_Parametro = value; }
        }
        #endregion

        /// <summary>
        /// Opens and at once closes the connection, so a bad connection string or an unreachable
        /// server fails here. The bare throw passes the original exception and its stack trace on
        /// to the caller.
        /// </summary>
        public clsSQL(string ConnectionString)
        {
            Connection = new SqlConnection();
            this.ConnectionString = ConnectionString;
            Connection.ConnectionString = this.ConnectionString;
            try
            {
                AbrirConexion();
                CerrarConexion();
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void AbrirConexion()
        {
            // Only a Closed connection is opened and any other state is left as it is, so a second
            // call in a row does nothing.
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }
        }
        public void CerrarConexion()
        {
            if (Connection.State == ConnectionState.Open)
            {
                this.Connection.Close();
            }
        }
        public void EjecutarQuery(string Query)
        {
            AbrirConexion();
            // A new adapter and DataSet replace the previous ones on every call, so earlier
            // results are gone once another query runs.
            DataAdapter = new SqlDataAdapter(Query, Connection);
            DataSet = new DataSet();
            try
            {
                DataAdapter.Fill(DataSet);
            }
            finally
            {
                // Runs even when Fill throws, so a failed query does not leave the connection
                // open.
                CerrarConexion();
            }
        }
        public void EjecutarQuerySinTimeout(string Query)
        {
            AbrirConexion();
            DataAdapter = new SqlDataAdapter(Query, Connection);
            DataSet = new DataSet();
            // A CommandTimeout of 0 makes the command wait with no time limit; the backup and
            // restore statements run through this method.
            DataAdapter.SelectCommand.CommandTimeout = 0;
            try
            {
                DataAdapter.Fill(DataSet);
            }
            finally
            {
                CerrarConexion();
            }
        }
        public void InicializarParametros()
        {
            // Discards every queued parameter. LlamarStoredProcedure never clears the list, so
            // call this before queuing parameters for a different procedure.
            this.Parametros = new Collection<clsParametro>();
        }
        public void AgregarParametro(string Nombre,object Valor, SqlDbType Tipo, ParameterDirection Direccion)
        {
            // The list is created on first use, so adding works without a prior
            // InicializarParametros.
            if (this.Parametros == null)
            {
                this.Parametros = new Collection<clsParametro>();
            }

            Parametro = new clsParametro();
            Parametro.Nombre = Nombre;
            Parametro.Valor = Valor;
            Parametro.Tipo = Tipo;
            Parametro.Direccion = Direccion;

            this.Parametros.Add(Parametro);
        }
        /// <summary>
        /// Tipo is not set here; AddWithValue infers the SQL type from Valor.
        /// </summary>
        public void AgregarParametro(string Nombre, object Valor, ParameterDirection Direccion)
        {
            if (this.Parametros == null)
            {
                this.Parametros = new Collection<clsParametro>();
            }

            Parametro = new clsParametro();
            Parametro.Nombre = Nombre;
            Parametro.Valor = Valor;
            Parametro.Direccion = Direccion;

            this.Parametros.Add(Parametro);
        }
        public void LlamarStoredProcedure(string NombreStoredProcedure)
        {
            AbrirConexion();

            Command = new SqlCommand(NombreStoredProcedure, Connection);

            Command.CommandType = CommandType.StoredProcedure;

            // With no queued parameters, an empty list is created and the procedure runs with no
            // parameters.
            if (Parametros == null)
            {
                Parametros = new Collection<clsParametro>();
            }

            foreach (clsParametro p in Parametros)
            {
                // Each entry is looked up again by name to set its direction, so every queued name
                // must be distinct for each parameter to get its own direction.
                Command.Parameters.AddWithValue(p.Nombre, p.Valor);
                Command.Parameters[p.Nombre].Direction = p.Direccion;                
                // A type given with the parameter replaces the inferred one.
                if (p.Tipo.HasValue)
                    Command.Parameters[p.Nombre].SqlDbType = p.Tipo.Value;
            }
            // Command stays in the Command property, so output and return-value parameters can be
            // read from Command.Parameters after this returns.
            DataAdapter = new SqlDataAdapter(Command);
            DataSet = new DataSet();
            try
            {
                DataAdapter.Fill(DataSet);
            }
            finally
            {
                CerrarConexion();
            }
            DataSet ds = DataSet;
            SacarNulosDataSet(ref ds);
            DataSet = ds;
        }

        public void HacerBackup(string NombreBaseDeDatos, string Path)
        {
            // Switches the database to SIMPLE recovery and backs it up to Path in one batch, with
            // no timeout. The name is bracketed and the path quote-escaped before both are spliced
            // in.
            EjecutarQuerySinTimeout("ALTER database " + Identificador(NombreBaseDeDatos) + " SET RECOVERY SIMPLE backup database " + Identificador(NombreBaseDeDatos) + " TO DISK = '" + Literal(Path) + "'");

        }
        public void RestaurarBackup(string NombreBaseDeDatosOrigen, string NombreBaseDeDatosDestino, string PathArchivoBackUp, string PathDestinoMdf)
        {
            // The MOVE clauses take the origin name as the logical data file name and origin plus
            // _log as the logical log name. Destination paths join PathDestinoMdf directly to the
            // destination name, so it must end with a separator: D:\Data\ and Ventas give
            // D:\Data\Ventas.mdf and D:\Data\Ventas_log.ldf.
            EjecutarQuerySinTimeout("RESTORE DATABASE " + Identificador(NombreBaseDeDatosDestino) + " FROM DISK = '" + Literal(PathArchivoBackUp) + "' With MOVE '" + Literal(NombreBaseDeDatosOrigen) + "' TO '" + Literal(PathDestinoMdf) + Literal(NombreBaseDeDatosDestino) + ".mdf', MOVE '" + Literal(NombreBaseDeDatosOrigen) + "_log' TO '" + Literal(PathDestinoMdf) + Literal(NombreBaseDeDatosDestino) + "_log.ldf'");

        }
        /// <summary>
        /// Wraps the name in brackets and doubles each closing bracket inside it, so a]b becomes
        /// [a]]b].
        /// </summary>
        private static string Identificador(string Nombre)
        {
            return "[" + (Nombre ?? "").Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted T-SQL literal: it's
        /// becomes it''s.
        /// </summary>
        private static string Literal(string Texto)
        {
            return (Texto ?? "").Replace("'", "''");
        }
        private void SacarNulosDataSet(ref DataSet DataSet1)
        {
        }

        /// <summary>
        /// Tipo is nullable here, so a parameter added without a type keeps the SQL type that
        /// AddWithValue infers from its value.
        /// </summary>
        public class clsParametro
        {
            private string c_Nombre;
            public string Nombre
            {
                get { return c_Nombre; }
                set { c_Nombre = value; }
            }

            private object c_Valor;
            public object Valor
            {
                get { return c_Valor; }
                set { c_Valor = value; }
            }

            private SqlDbType? c_Tipo;
            public SqlDbType? Tipo
            {
                get { return c_Tipo; }
                set { c_Tipo = value; }
            }

            private ParameterDirection c_Direccion;
            public ParameterDirection Direccion
            {
                get { return c_Direccion; }
                set { c_Direccion = value; }
            }

            public clsParametro()
            {

            }
        }
    }

    public class clsSQLSeguro
    {
    }
}
