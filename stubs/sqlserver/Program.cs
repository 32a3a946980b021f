// STAND-IN for Microsoft SQL Server, which cannot be had here. A small TDS 7.4 server on
// 127.0.0.1 that the program's own System.Data.SqlClient logs into (no TLS: Encrypt=false). Every
// RPC (stored-procedure call) and SQL batch is handed to PostgreSQL through Npgsql, with the
// values always passed as query parameters.
//
// How a procedure maps onto PostgreSQL (the schema in Mis.Operaciones.Datos/sql follows it):
// - procedure X called with @A, @B runs SELECT * FROM x(a => $1, b => $2); procedure and
//   parameter names are compared ignoring case and trailing blanks. A parameter sent without a
//   value (C# null) is left out, so the function's default applies; output parameters are not
//   passed in.
// - result columns named "@RETURN_VALUE" give the RETURN status, "@@ROWCOUNT" the rows affected
//   that ExecuteNonQuery reports, and "@Name" the value of output parameter @Name; the remaining
//   columns form the result set. A void function sends no result set; a function returning a
//   refcursor sends the rows of that cursor.
// - a PostgreSQL error becomes a TDS error, so SqlClient throws SqlException.
// - a transaction the client begins (SqlConnection.BeginTransaction) is a PostgreSQL transaction
//   in which its later calls run, until it commits or rolls back.
//
// Usage: SqlServerStandIn --puerto 14330 --postgres "Host=...;Database=...;Username=..."
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int puerto = 14330;
            string postgres = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--puerto") puerto = int.Parse(args[i + 1]);
                else if (args[i] == "--postgres") postgres = args[i + 1];
            }
            var escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("SQL Server stand-in en 127.0.0.1:" + puerto);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                new Thread(() => new Sesion(cliente, postgres).Atender()) { IsBackground = true }.Start();
            }
        }
    }
}
