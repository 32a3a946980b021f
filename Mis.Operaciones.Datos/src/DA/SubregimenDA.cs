/*
 * Loads every row returned by SeleccionarSubregimen into a list of Subregimen objects holding ID
 * and Nombre.
 */
using System.Collections.Generic;
using BaseDatos;
using System.Data.SqlClient;
using System.Data;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
    public class SubregimenDA
    {
        public List<Subregimen> Seleccionar()
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();
            clsDB.LlamarStoredProcedure("SeleccionarSubregimen");

            var lSubregimen = new List<Subregimen>();
            foreach (DataRow drHistorialItem in clsDB.DataSet.Tables[0].Rows)
            {
                Subregimen rHistorialItem = new Subregimen();
                // The ID is parsed from its text form, so any integer column type works; for
                // example, 7 becomes "7" and then 7. A value beyond the int range throws
                // OverflowException.
                rHistorialItem.ID = int.Parse(drHistorialItem["ID"].ToString());
                rHistorialItem.Nombre = drHistorialItem["Nombre"].ToString();

                lSubregimen.Add(rHistorialItem);
            }

            return lSubregimen;
        }
    }
}
