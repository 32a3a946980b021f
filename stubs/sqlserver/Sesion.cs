// Part of the SQL Server stand-in (see Program.cs): one client connection, from the prelogin to
// the calls it hands to PostgreSQL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    public class Sesion
    {
        private const int TamanoPaquete = 4096;
        private readonly TcpClient cliente;
        private readonly string cadenaPostgres;
        private NetworkStream red;
        private NpgsqlConnection postgres;
        // The client's own transaction, between a begin and a commit or rollback request.
        private NpgsqlTransaction transaccion;
        private byte numeroPaquete;

        private class Parametro
        {
            public string Nombre;
            public byte Estado;
            public TipoTds Tipo;
            public object Valor;
            public bool EsSalida { get { return (Estado & 0x01) != 0; } }
            public bool SinValor { get { return (Estado & 0x02) != 0; } }
            public string Clave { get { return Sesion.Clave(Nombre); } }
        }

        private class Tabla
        {
            public string[] Nombres;
            public Type[] Tipos;
            public List<object[]> Filas = new List<object[]>();
        }

        public Sesion(TcpClient cliente, string cadenaPostgres)
        {
            this.cliente = cliente;
            this.cadenaPostgres = cadenaPostgres;
        }

        /// <summary>Parameter or column name as compared: no '@', no trailing blanks, any case.</summary>
        private static string Clave(string nombre)
        {
            return nombre.TrimStart('@').TrimEnd().ToLowerInvariant();
        }

        public void Atender()
        {
            try
            {
                using (cliente)
                {
                    red = cliente.GetStream();
                    while (true)
                    {
                        byte tipo;
                        byte[] datos = LeerMensaje(out tipo);
                        if (datos == null) return;
                        switch (tipo)
                        {
                            case 0x12: Responder(Prelogin()); break;
                            case 0x10: Responder(Login(datos)); break;
                            case 0x01: Responder(Lote(datos)); break;
                            case 0x03: Responder(Rpc(datos)); break;
                            case 0x0E: Responder(Transaccion(datos)); break;
                            case 0x06:
                                // An attention is answered only after the request before it has
                                // run to its end, since messages are read one at a time; SQL
                                // Server instead cancels the request still running.
                                var atencion = new Tokens();
                                atencion.Done(0xFD, Tokens.Atencion, 0, 0);
                                Responder(atencion);
                                break;
                            default:
                                var error = new Tokens();
                                error.MensajeError("Pedido TDS no soportado: 0x" + tipo.ToString("X2"), "");
                                error.Done(0xFD, Tokens.Error, 0, 0);
                                Responder(error);
                                break;
                        }
                    }
                }
            }
            catch (IOException) { }
            finally
            {
                if (postgres != null) postgres.Dispose();
            }
        }

        private byte[] LeerMensaje(out byte tipo)
        {
            var mensaje = new MemoryStream();
            var encabezado = new byte[8];
            tipo = 0;
            while (true)
            {
                if (!Leer(encabezado, 8)) return null;
                tipo = encabezado[0];
                int largo = encabezado[2] << 8 | encabezado[3];
                var cuerpo = new byte[largo - 8];
                if (!Leer(cuerpo, cuerpo.Length)) return null;
                mensaje.Write(cuerpo, 0, cuerpo.Length);
                // Status bits other than end of message are ignored, so the reset-connection bit
                // (0x08) that SqlClient sets on a pooled connection's next request leaves any open
                // transaction in place, where SQL Server resets the session first.
                if ((encabezado[1] & 0x01) != 0) return mensaje.ToArray();
            }
        }

        private bool Leer(byte[] buffer, int cantidad)
        {
            for (int leidos = 0; leidos < cantidad;)
            {
                int n = red.Read(buffer, leidos, cantidad - leidos);
                if (n <= 0) return false;
                leidos += n;
            }
            return true;
        }

        private void Responder(Tokens tokens)
        {
            byte[] datos = tokens.Buffer.ToArray();
            int enviados = 0;
            do
            {
                int n = Math.Min(TamanoPaquete - 8, datos.Length - enviados);
                bool ultimo = enviados + n == datos.Length;
                var paquete = new byte[n + 8];
                paquete[0] = 0x04;
                paquete[1] = (byte)(ultimo ? 0x01 : 0x00);
                paquete[2] = (byte)((n + 8) >> 8);
                paquete[3] = (byte)(n + 8);
                paquete[6] = ++numeroPaquete;
                Array.Copy(datos, enviados, paquete, 8, n);
                red.Write(paquete, 0, paquete.Length);
                enviados += n;
            } while (enviados < datos.Length);
        }

        private static Tokens Prelogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID and MARS, then their values.
            byte[][] opciones = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            var t = new Tokens();
            int desplazamiento = opciones.Length * 5 + 1;
            for (int i = 0; i < opciones.Length; i++)
            {
                t.Byte((byte)i);
                t.Byte((byte)(desplazamiento >> 8)); t.Byte((byte)desplazamiento);
                t.Byte(0); t.Byte((byte)opciones[i].Length);
                desplazamiento += opciones[i].Length;
            }
            t.Byte(0xFF);
            foreach (byte[] o in opciones) t.Bytes(o);
            return t;
        }

        private Tokens Login(byte[] datos)
        {
            // Only the database name is read from LOGIN7; user name and password are ignored, so
            // every login succeeds once PostgreSQL opens, where SQL Server rejects wrong
            // credentials.
            var l = new LectorTds(datos, 68);
            int inicioBase = l.UShort(), largoBase = l.UShort();
            string baseDatos = new LectorTds(datos, inicioBase).Unicode(largoBase);
            var t = new Tokens();
            try
            {
                postgres = new NpgsqlConnection(cadenaPostgres);
                postgres.Open();
            }
            catch (Exception e)
            {
                t.MensajeError("No se pudo abrir PostgreSQL: " + e.Message, "");
                t.Done(0xFD, Tokens.Error, 0, 0);
                return t;
            }
            // The name is only echoed back: the database used is the one in the --postgres string,
            // and an unknown name does not fail the login as it would on SQL Server.
            t.CambioEntorno(1, baseDatos, "master");
            t.ConLargo(0xE3, c => { c.Byte(7); c.Byte(5); c.Bytes(TipoTds.Colacion); c.Byte(0); });
            // The packet size is always 4096, whatever size LOGIN7 asked for, where SQL Server
            // adopts the requested size.
            t.CambioEntorno(4, TamanoPaquete.ToString(), TamanoPaquete.ToString());
            t.ConLargo(0xAD, c =>
            {
                c.Byte(1);
                c.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                c.BVarChar("SqlServerStandIn");
                c.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            t.Done(0xFD, 0, 0, 0);
            return t;
        }

        /// <summary>
        /// Transaction manager requests: begin (5), commit (7) and rollback (8) of the client's
        /// own transaction (SqlConnection.BeginTransaction), in which batches and procedures run
        /// until it ends; answered with the ENVCHANGE that gives or drops its descriptor.
        /// </summary>
        private Tokens Transaccion(byte[] datos)
        {
            var l = new LectorTds(datos, 0);
            l.SaltarEncabezados();
            // The begin request's isolation level and name are not read, and any request other
            // than 5 and 7 rolls back the whole transaction, save-point requests (9) and rollbacks
            // to a named save point included.
            int pedido = l.UShort();
            var t = new Tokens();
            // The descriptor is always 1, where SQL Server gives each transaction its own.
            byte[] descriptor = BitConverter.GetBytes(1L);
            if (pedido == 5)
            {
                transaccion = postgres.BeginTransaction();
                t.ConLargo(0xE3, c => { c.Byte(8); c.Byte(8); c.Bytes(descriptor); c.Byte(0); });
                t.Done(0xFD, 0, 0, 0);
                return t;
            }
            try
            {
                if (pedido == 7) transaccion.Commit(); else transaccion.Rollback();
                t.ConLargo(0xE3, c => { c.Byte((byte)(pedido == 7 ? 9 : 10)); c.Byte(0); c.Byte(8); c.Bytes(descriptor); });
                t.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                t.MensajeError(e.Message, "");
                t.Done(0xFD, Tokens.Error, 0, 0);
            }
            finally
            {
                transaccion.Dispose();
                transaccion = null;
            }
            return t;
        }

        private Tokens Lote(byte[] datos)
        {
            var l = new LectorTds(datos, 0);
            l.SaltarEncabezados();
            return Lote(Encoding.Unicode.GetString(datos, l.Pos, datos.Length - l.Pos), new List<Parametro>());
        }

        /// <summary>
        /// Runs SQL text; each @name that is one of the parameters (as sp_executesql sends them)
        /// becomes a query parameter.
        /// </summary>
        private Tokens Lote(string texto, List<Parametro> parametros)
        {
            var t = new Tokens();
            try
            {
                using (var comando = new NpgsqlCommand { Connection = postgres, Transaction = transaccion })
                {
                    comando.CommandText = Regex.Replace(texto, @"'(?:[^']|'')*'|@\w+", m =>
                    {
                        int i = parametros.FindIndex(p => m.Value.StartsWith("@") && p.Clave == Clave(m.Value));
                        if (i < 0) return m.Value;
                        comando.Parameters.Add(Valor(parametros[i].Valor));
                        return "$" + comando.Parameters.Count;
                    });
                    EjecutarLote(comando, t);
                }
            }
            catch (Exception e)
            {
                t.MensajeError(e is PostgresException pe ? pe.MessageText : e.Message, "");
                t.Done(0xFD, Tokens.Error, 0, 0);
            }
            return t;
        }

        private static NpgsqlParameter Valor(object valor)
        {
            var p = new NpgsqlParameter { Value = valor ?? DBNull.Value };
            if (valor == null) p.NpgsqlDbType = NpgsqlDbType.Unknown;
            return p;
        }

        private static void EjecutarLote(NpgsqlCommand comando, Tokens t)
        {
            using (NpgsqlDataReader lector = comando.ExecuteReader())
            {
                bool huboFilas = false;
                do
                {
                    if (lector.FieldCount == 0) continue;
                    EnviarTabla(t, LeerTabla(lector), 0xFD);
                    huboFilas = true;
                } while (lector.NextResult());
                if (huboFilas) t.Done(0xFD, 0, 0, 0);
                else t.Done(0xFD, Tokens.Cuenta, Tokens.CmdUpdate, Math.Max(0, lector.RecordsAffected));
            }
        }

        private Tokens Rpc(byte[] datos)
        {
            var l = new LectorTds(datos, 0);
            l.SaltarEncabezados();
            int largoNombre = l.UShort();
            string procedimiento = largoNombre == 0xFFFF ? "#" + l.UShort() : l.Unicode(largoNombre);
            procedimiento = procedimiento.Split('.').Last().Trim('[', ']');
            l.UShort();
            var parametros = new List<Parametro>();
            // Stopping at 0x80 or 0xFF, the separators of batched RPCs, means only the first RPC
            // of such a request runs and is answered; SQL Server runs each.
            while (!l.Fin && datos[l.Pos] != 0x80 && datos[l.Pos] != 0xFF)
            {
                var p = new Parametro { Nombre = l.BVarChar(), Estado = l.Byte() };
                p.Tipo = l.Tipo();
                p.Valor = l.Valor(p.Tipo);
                parametros.Add(p);
            }

            // The second parameter of sp_executesql, its parameter declarations, is skipped, so
            // declared types play no part and each value is bound as it was sent.
            if (procedimiento == "#10" || procedimiento.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                return Lote((string)parametros[0].Valor, parametros.Skip(2).ToList());

            var t = new Tokens();
            Tabla tabla;
            try
            {
                tabla = Llamar(procedimiento, parametros);
            }
            catch (Exception e)
            {
                t.MensajeError(e is PostgresException pe ? pe.MessageText : e.Message, procedimiento);
                t.Done(0xFE, Tokens.Error, 0, 0);
                return t;
            }

            int estadoRetorno = 0;
            long? filasAfectadas = null;
            var salidas = new Dictionary<string, object>();
            var columnas = new List<int>();
            if (tabla != null)
            {
                object[] primera = tabla.Filas.FirstOrDefault();
                for (int i = 0; i < tabla.Nombres.Length; i++)
                {
                    string nombre = tabla.Nombres[i];
                    object valor = primera == null || primera[i] is DBNull ? null : primera[i];
                    if (nombre.Equals("@RETURN_VALUE", StringComparison.OrdinalIgnoreCase)) estadoRetorno = valor == null ? 0 : Convert.ToInt32(valor);
                    else if (nombre == "@@ROWCOUNT") filasAfectadas = valor == null ? 0 : Convert.ToInt64(valor);
                    else if (nombre.StartsWith("@")) salidas[Clave(nombre)] = valor;
                    else columnas.Add(i);
                }
            }
            if (columnas.Count > 0)
            {
                var resultado = new Tabla
                {
                    Nombres = columnas.Select(i => tabla.Nombres[i]).ToArray(),
                    Tipos = columnas.Select(i => tabla.Tipos[i]).ToArray(),
                    Filas = tabla.Filas.Select(f => columnas.Select(i => f[i]).ToArray()).ToList()
                };
                EnviarTabla(t, resultado, 0xFF);
            }
            if (filasAfectadas.HasValue) t.Done(0xFF, Tokens.Mas | Tokens.Cuenta, Tokens.CmdUpdate, filasAfectadas.Value);
            t.Byte(0x79);
            t.Int(estadoRetorno);
            for (int i = 0; i < parametros.Count; i++)
            {
                Parametro p = parametros[i];
                if (!p.EsSalida) continue;
                object valor;
                salidas.TryGetValue(p.Clave, out valor);
                t.Byte(0xAC);
                t.UShort(i);
                t.BVarChar(p.Nombre);
                t.Byte(0x01);
                t.Int(0);
                t.UShort(0x0001);
                t.TipoInfo(p.Tipo);
                t.Valor(p.Tipo, valor);
            }
            t.Done(0xFE, 0, 0xE0, 0);
            return t;
        }

        /// <summary>
        /// Runs function procedimiento in the client's transaction, or else in one of its own, and
        /// reads back what it returned.
        /// </summary>
        private Tabla Llamar(string procedimiento, List<Parametro> parametros)
        {
            using (NpgsqlTransaction propia = transaccion == null ? postgres.BeginTransaction() : null)
            using (var comando = new NpgsqlCommand { Connection = postgres, Transaction = transaccion ?? propia })
            {
                var argumentos = new List<string>();
                foreach (Parametro p in parametros.Where(p => !p.EsSalida && !p.SinValor))
                {
                    comando.Parameters.Add(Valor(p.Valor));
                    argumentos.Add(Identificador(p.Clave) + " => $" + comando.Parameters.Count);
                }
                comando.CommandText = "SELECT * FROM " + Identificador(procedimiento.ToLowerInvariant()) + "(" + string.Join(", ", argumentos) + ")";
                Tabla tabla;
                string cursor = null;
                using (NpgsqlDataReader lector = comando.ExecuteReader())
                {
                    string tipo = lector.GetDataTypeName(0);
                    if (lector.FieldCount == 1 && tipo == "void") tabla = null;
                    else if (lector.FieldCount == 1 && tipo == "refcursor" && lector.Read()) { cursor = lector.GetString(0); tabla = null; }
                    else tabla = LeerTabla(lector);
                }
                if (cursor != null)
                {
                    comando.Parameters.Clear();
                    comando.CommandText = "FETCH ALL FROM " + Identificador(cursor);
                    using (NpgsqlDataReader lector = comando.ExecuteReader()) tabla = LeerTabla(lector);
                }
                if (propia != null) propia.Commit();
                return tabla;
            }
        }

        private static string Identificador(string nombre)
        {
            return "\"" + nombre.Replace("\"", "\"\"") + "\"";
        }

        private static Tabla LeerTabla(NpgsqlDataReader lector)
        {
            var tabla = new Tabla { Nombres = new string[lector.FieldCount], Tipos = new Type[lector.FieldCount] };
            for (int i = 0; i < lector.FieldCount; i++)
            {
                tabla.Nombres[i] = lector.GetName(i);
                tabla.Tipos[i] = lector.GetFieldType(i);
            }
            while (lector.Read())
            {
                var fila = new object[lector.FieldCount];
                lector.GetValues(fila);
                tabla.Filas.Add(fila);
            }
            return tabla;
        }

        private static void EnviarTabla(Tokens t, Tabla tabla, byte done)
        {
            var tipos = new TipoTds[tabla.Nombres.Length];
            t.Byte(0x81);
            t.UShort(tipos.Length);
            for (int i = 0; i < tipos.Length; i++)
            {
                // The announced decimal scale is the largest among this result's values, so it can
                // change from call to call, where SQL Server takes it from the column's declared
                // type.
                int escala = tabla.Tipos[i] == typeof(decimal)
                    ? tabla.Filas.Select(f => f[i] is decimal d ? (decimal.GetBits(d)[3] >> 16) & 0xFF : 0).DefaultIfEmpty(0).Max()
                    : 0;
                tipos[i] = TipoTds.Para(tabla.Tipos[i], escala);
                t.Int(0);
                t.UShort(0x0001);
                t.TipoInfo(tipos[i]);
                t.BVarChar(tabla.Nombres[i]);
            }
            foreach (object[] fila in tabla.Filas)
            {
                t.Byte(0xD1);
                for (int i = 0; i < tipos.Length; i++) t.Valor(tipos[i], fila[i]);
            }
            t.Done(done, Tokens.Mas | Tokens.Cuenta, Tokens.CmdSelect, tabla.Filas.Count);
        }
    }
}
