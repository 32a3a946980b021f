/*
 * Loads the rows returned by the stored procedure SeleccionarVias and copies their VIA and
 * DESCRIPCION columns, as text, into a new Modelo.Via list in row order.
 */
using System.Collections.Generic;
using Alpha.Util.Log;
using System.Data;
using System.Data.SqlClient;
using Mis.Operaciones.Modelo;
using BaseDatos;

namespace Mis.Operaciones.Datos.DA
{
    public class ViaDA
    {
        public List<Modelo.Via> Seleccionar()
        {
            clsSQL lo_SQL = ConnectionFactory.getInstancia.getConnection();

            lo_SQL.InicializarParametros();
            lo_SQL.LlamarStoredProcedure("SeleccionarVias");

            List<Modelo.Via> lstVias = new List<Modelo.Via>();

            Modelo.Via via;

            // Only the first table of the result is read; when it has no rows the method returns
            // an empty list.
            foreach (DataRow dr in lo_SQL.DataSet.Tables[0].Rows) {
                via = new Modelo.Via();
                via.VIA = dr["VIA"].ToString();
                via.DESCRIPCION = dr["DESCRIPCION"].ToString();
                lstVias.Add(via);
            }

            return lstVias;
        }
    }
}
