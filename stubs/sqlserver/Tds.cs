// Part of the SQL Server stand-in (see Program.cs): TDS data types, and the reader and token
// writer for the messages that SqlClient sends and expects.
using System;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>TYPE_INFO of a parameter or a column.</summary>
    public class TipoTds
    {
        /// <summary>
        /// Type codes of the TDS protocol's nullable variable-length types and of its large
        /// character types; the fixed-length codes that a client may send are mapped onto these in
        /// LectorTds.Tipo.
        /// </summary>
        public const byte IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D,
            DateTimeN = 0x6F, BigVarChar = 0xA7, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF;
        /// <summary>
        /// This one fixed collation goes out for every character column in TipoInfo, whereas SQL
        /// Server sends the collation of each column or parameter.
        /// </summary>
        public static readonly byte[] Colacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public byte Tipo;
        public int Largo;
        public byte Precision, Escala;

        public bool EsPlp { get { return Largo == 0xFFFF && (Tipo == NVarChar || Tipo == BigVarChar); } }

        public static TipoTds Para(Type t, int escala)
        {
            if (t == typeof(int)) return new TipoTds { Tipo = IntN, Largo = 4 };
            if (t == typeof(long)) return new TipoTds { Tipo = IntN, Largo = 8 };
            if (t == typeof(short)) return new TipoTds { Tipo = IntN, Largo = 2 };
            if (t == typeof(bool)) return new TipoTds { Tipo = BitN, Largo = 1 };
            if (t == typeof(float)) return new TipoTds { Tipo = FltN, Largo = 4 };
            if (t == typeof(double)) return new TipoTds { Tipo = FltN, Largo = 8 };
            // Decimals are always declared with precision 38 and the caller's scale, whereas SQL
            // Server reports the precision that each column declares.
            if (t == typeof(decimal)) return new TipoTds { Tipo = DecimalN, Largo = 17, Precision = 38, Escala = (byte)escala };
            if (t == typeof(DateTime)) return new TipoTds { Tipo = DateTimeN, Largo = 8 };
            return new TipoTds { Tipo = NVarChar, Largo = 0xFFFF };
        }

        /// <summary>The .NET value of this type, converted from what PostgreSQL returned.</summary>
        public object Convertir(object v)
        {
            if (v == null || v is DBNull) return null;
            switch (Tipo)
            {
                case IntN: return Largo == 8 ? Convert.ToInt64(v) : Largo == 2 ? Convert.ToInt16(v) : Largo == 1 ? (object)Convert.ToByte(v) : Convert.ToInt32(v);
                case BitN: return Convert.ToBoolean(v);
                case FltN: return Largo == 4 ? (object)Convert.ToSingle(v) : Convert.ToDouble(v);
                case DecimalN: case NumericN: return Convert.ToDecimal(v);
                case DateTimeN: return Convert.ToDateTime(v);
                default: return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>Reads the values of a client message, little-endian as TDS sends them.</summary>
    public class LectorTds
    {
        private static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        private readonly byte[] datos;
        public int Pos;

        public LectorTds(byte[] datos, int pos) { this.datos = datos; Pos = pos; }

        public bool Fin { get { return Pos >= datos.Length; } }
        public byte Byte() { return datos[Pos++]; }
        public ushort UShort() { Pos += 2; return BitConverter.ToUInt16(datos, Pos - 2); }
        public int Int() { Pos += 4; return BitConverter.ToInt32(datos, Pos - 4); }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(datos, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int caracteres) { Pos += caracteres * 2; return Encoding.Unicode.GetString(datos, Pos - caracteres * 2, caracteres * 2); }
        public string BVarChar() { return Unicode(Byte()); }
        public void SaltarEncabezados() { Pos += BitConverter.ToInt32(datos, Pos); }

        public TipoTds Tipo()
        {
            var t = new TipoTds { Tipo = Byte() };
            switch (t.Tipo)
            {
                case 0x30: t.Tipo = TipoTds.IntN; t.Largo = 1; break;
                case 0x34: t.Tipo = TipoTds.IntN; t.Largo = 2; break;
                case 0x38: t.Tipo = TipoTds.IntN; t.Largo = 4; break;
                case 0x7F: t.Tipo = TipoTds.IntN; t.Largo = 8; break;
                case 0x32: t.Tipo = TipoTds.BitN; t.Largo = 1; break;
                case 0x3B: t.Tipo = TipoTds.FltN; t.Largo = 4; break;
                case 0x3E: t.Tipo = TipoTds.FltN; t.Largo = 8; break;
                case 0x3D: t.Tipo = TipoTds.DateTimeN; t.Largo = 8; break;
                case TipoTds.IntN: case TipoTds.BitN: case TipoTds.FltN: case TipoTds.DateTimeN:
                    t.Largo = Byte(); break;
                case TipoTds.DecimalN: case TipoTds.NumericN:
                    t.Largo = Byte(); t.Precision = Byte(); t.Escala = Byte(); break;
                case TipoTds.NVarChar: case TipoTds.NChar: case TipoTds.BigVarChar: case TipoTds.BigChar:
                    // The five collation bytes the client sends are skipped unread, so Texto
                    // decodes char types as Latin1 and nchar types as UTF-16, whatever the
                    // collation says; SQL Server decodes non-Unicode text by its collation's code
                    // page.
                    t.Largo = UShort(); Pos += 5; break;
                // Other types, such as the binary, GUID, money, date and time types, throw here,
                // while SQL Server accepts them.
                default: throw new NotSupportedException("Tipo TDS no soportado: 0x" + t.Tipo.ToString("X2"));
            }
            return t;
        }

        public object Valor(TipoTds t)
        {
            if (t.EsPlp) return Plp(t);
            switch (t.Tipo)
            {
                case TipoTds.NVarChar: case TipoTds.NChar: case TipoTds.BigVarChar: case TipoTds.BigChar:
                    int n = UShort();
                    if (n == 0xFFFF) return null;
                    return Texto(t, Bytes(n));
            }
            int largo = Byte();
            if (largo == 0) return null;
            int inicio = Pos;
            Pos += largo;
            switch (t.Tipo)
            {
                case TipoTds.IntN:
                    return largo == 1 ? datos[inicio] : largo == 2 ? BitConverter.ToInt16(datos, inicio) : largo == 4 ? BitConverter.ToInt32(datos, inicio) : (object)BitConverter.ToInt64(datos, inicio);
                case TipoTds.BitN: return datos[inicio] != 0;
                case TipoTds.FltN: return largo == 4 ? BitConverter.ToSingle(datos, inicio) : (object)BitConverter.ToDouble(datos, inicio);
                case TipoTds.DateTimeN:
                    return Base1900.AddDays(BitConverter.ToInt32(datos, inicio)).AddTicks(BitConverter.ToUInt32(datos, inicio + 4) * 10000000L / 300);
                default:
                    var magnitud = new byte[largo];
                    Array.Copy(datos, inicio + 1, magnitud, 0, largo - 1);
                    decimal d = (decimal)new BigInteger(magnitud) / (decimal)BigInteger.Pow(10, t.Escala);
                    return datos[inicio] == 1 ? d : -d;
            }
        }

        private string Plp(TipoTds t)
        {
            ulong total = BitConverter.ToUInt64(datos, Pos);
            Pos += 8;
            if (total == ulong.MaxValue) return null;
            var buffer = new MemoryStream();
            for (int n = Int(); n != 0; n = Int()) buffer.Write(Bytes(n), 0, n);
            return Texto(t, buffer.ToArray());
        }

        private static string Texto(TipoTds t, byte[] b)
        {
            return t.Tipo == TipoTds.NVarChar || t.Tipo == TipoTds.NChar ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
        }
    }

    /// <summary>Writes the tokens of a server answer.</summary>
    public class Tokens
    {
        public const ushort Mas = 0x01, Error = 0x02, Cuenta = 0x10, Atencion = 0x20;
        public const ushort CmdSelect = 0xC1, CmdUpdate = 0xC5;
        private static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        public readonly MemoryStream Buffer = new MemoryStream();
        private readonly BinaryWriter w;

        public Tokens() { w = new BinaryWriter(Buffer, Encoding.Unicode); }

        public void Byte(byte b) { w.Write(b); }
        public void UShort(int v) { w.Write((ushort)v); }
        public void Int(int v) { w.Write(v); }
        public void Bytes(byte[] b) { w.Write(b); }
        public void BVarChar(string s) { s = s ?? ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        /// <summary>A token that starts with its own USHORT length.</summary>
        public void ConLargo(byte token, Action<Tokens> contenido)
        {
            var t = new Tokens();
            contenido(t);
            Byte(token);
            UShort((int)t.Buffer.Length);
            Bytes(t.Buffer.ToArray());
        }

        public void CambioEntorno(byte tipo, string nuevo, string viejo)
        {
            ConLargo(0xE3, t => { t.Byte(tipo); t.BVarChar(nuevo); t.BVarChar(viejo); });
        }

        public void Done(byte token, ushort estado, ushort comando, long filas)
        {
            Byte(token); UShort(estado); UShort(comando); w.Write(filas);
        }

        public void MensajeError(string mensaje, string procedimiento)
        {
            if (mensaje.Length > 2000) mensaje = mensaje.Substring(0, 2000);
            ConLargo(0xAA, t =>
            {
                t.Int(50000); t.Byte(1); t.Byte(16);
                t.USVarChar(mensaje); t.BVarChar("SqlServerStandIn"); t.BVarChar(procedimiento); t.Int(1);
            });
        }

        public void TipoInfo(TipoTds t)
        {
            Byte(t.Tipo);
            switch (t.Tipo)
            {
                case TipoTds.DecimalN: case TipoTds.NumericN: Byte((byte)t.Largo); Byte(t.Precision); Byte(t.Escala); break;
                case TipoTds.NVarChar: case TipoTds.NChar: case TipoTds.BigVarChar: case TipoTds.BigChar:
                    UShort(t.Largo); Bytes(TipoTds.Colacion); break;
                default: Byte((byte)t.Largo); break;
            }
        }

        public void Valor(TipoTds t, object v)
        {
            v = t.Convertir(v);
            switch (t.Tipo)
            {
                case TipoTds.NVarChar: case TipoTds.NChar: case TipoTds.BigVarChar: case TipoTds.BigChar:
                    byte[] b = v == null ? null : (t.Tipo == TipoTds.NVarChar || t.Tipo == TipoTds.NChar ? Encoding.Unicode : Encoding.Latin1).GetBytes((string)v);
                    if (t.EsPlp)
                    {
                        if (b == null) { w.Write(ulong.MaxValue); return; }
                        w.Write((ulong)b.Length);
                        if (b.Length > 0) { Int(b.Length); Bytes(b); }
                        Int(0);
                    }
                    else if (b == null) UShort(0xFFFF);
                    else { UShort(b.Length); Bytes(b); }
                    return;
            }
            if (v == null) { Byte(0); return; }
            Byte((byte)t.Largo);
            switch (t.Tipo)
            {
                case TipoTds.IntN:
                    if (t.Largo == 1) Byte((byte)v); else if (t.Largo == 2) w.Write((short)v); else if (t.Largo == 4) w.Write((int)v); else w.Write((long)v);
                    break;
                case TipoTds.BitN: Byte((bool)v ? (byte)1 : (byte)0); break;
                case TipoTds.FltN: if (t.Largo == 4) w.Write((float)v); else w.Write((double)v); break;
                case TipoTds.DateTimeN:
                    var f = (DateTime)v;
                    long tercios = (long)Math.Round(f.TimeOfDay.Ticks * 300m / TimeSpan.TicksPerSecond);
                    int dias = (f.Date - Base1900).Days;
                    if (tercios >= 300L * 86400) { dias++; tercios = 0; }
                    Int(dias); w.Write((uint)tercios);
                    break;
                default:
                    var d = (decimal)v;
                    int[] partes = decimal.GetBits(d);
                    var m = new BigInteger((uint)partes[0]) | new BigInteger((uint)partes[1]) << 32 | new BigInteger((uint)partes[2]) << 64;
                    int escala = (partes[3] >> 16) & 0xFF;
                    m = escala <= t.Escala ? m * BigInteger.Pow(10, t.Escala - escala) : m / BigInteger.Pow(10, escala - t.Escala);
                    var bytes = new byte[16];
                    m.TryWriteBytes(bytes, out _, isUnsigned: true);
                    Byte(d < 0 ? (byte)0 : (byte)1);
                    Bytes(bytes);
                    break;
            }
        }
    }
}
