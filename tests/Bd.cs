/*
 * Runs the tests' own SQL through SqlClient and the DefaultConnection string, as the program does,
 * and inserts fixture rows. The assembly attribute disables parallel test runs, since all tests
 * share this one database.
 */
using System.Configuration;
using System.Data.SqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MisOperaciones.Tests
{
    /// <summary>
    /// The tests' own SQL, through the stand-in like the program's: values as parameters @p0, @p1...
    /// </summary>
    public static class Bd
    {
        public static object Escalar(string sql, params object[] valores)
        {
            using (var conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
            using (var comando = new SqlCommand(sql, conexion))
            {
                // Parameter names follow argument positions, so the first extra argument is @p0.
                for (int i = 0; i < valores.Length; i++) comando.Parameters.AddWithValue("@p" + i, valores[i]);
                conexion.Open();
                return comando.ExecuteScalar();
            }
        }

        /// <summary>A pending reply of the portal, of query type tipo.</summary>
        public static int Consulta(int tipo, string xml)
        {
            // The row gets fixed user 5 and a fixed start date; the RETURNING id value must come
            // back as an int for the cast.
            return (int)Escalar("INSERT INTO consultaafip (usuarioid, tipoconsultaafip_id, xml, fechadesde) VALUES (5, @p0, @p1, '2024-01-01') RETURNING id", tipo, xml);
        }

        public static int Despacho(string nro, string fecha, string estado = "OFICIALIZADO", string despachante = "20111111112")
        {
            return (int)Escalar("INSERT INTO despacho (nrodespacho, fecha_oficializacion, estado, cuit_despachante, fob, destinacion)"
                + " VALUES (@p0, @p1::timestamp, @p2, @p3, 1500.5, 'IC04') RETURNING id", nro, fecha, estado, despachante);
        }
    }
}
