/*
 * Reads and writes importer and exporter records, keyed by CUIT, through the clsSQL wrapper. Each
 * method calls InicializarParametros, adds its inputs with AgregarParametro, runs one stored
 * procedure with LlamarStoredProcedure and, for reads, maps rows of the first table in BD.DataSet.
 * List reads go through LlenarObjetoImportadorExportador. No method catches exceptions, so
 * database errors reach the caller.
 */
using System.Collections.Generic;
using Mis.Operaciones.Modelo;
using BaseDatos;
using System.Data;

namespace Mis.Operaciones.Datos.DA
{
   public class ImportadorExportadorDA
    {

        public List<ImportadorExportador> Seleccionar()
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.LlamarStoredProcedure("SeleccionarImportadoresExportadores");
            List<ImportadorExportador> Lista = new List<ImportadorExportador>();
            foreach (DataRow Fila in BD.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImportadorExportador(Fila));
            }
            return Lista;
        }
        /// <summary>
        /// Returns the first matching row, or a new ImportadorExportador with unset CUIT and Nombre
        /// when nothing matches; it never returns null.
        /// </summary>
        public ImportadorExportador SeleccionarPorCUIT(string CUIT)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarImportadorExportadorPorCUIT");
            ImportadorExportador Item = new ImportadorExportador();
            if (BD.DataSet.Tables[0].Rows.Count > 0)
            {
                // Maps the row inline, reading the same two columns that
                // LlenarObjetoImportadorExportador reads.
                DataRow Fila = BD.DataSet.Tables[0].Rows[0];
                Item.CUIT = Fila["CUIT"].ToString();
                Item.Nombre = Fila["Nombre"].ToString();
            }
            return Item;
        }
        public List<ImportadorExportador> SeleccionarPorEmpresa(int EmpresaID)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarImportadoresExportadoresPorEmpresa");
            List<ImportadorExportador> Lista = new List<ImportadorExportador>();
            foreach (DataRow Fila in BD.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImportadorExportador(Fila));
            }
            return Lista;
        }
        public void Modificar(string CUIT, string Nombre)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.LlamarStoredProcedure("ModificarImportadorExportador");
        }
        /// <summary>
        /// Both filters are always sent, blank or not; how they narrow the list is left to
        /// SeleccionarImportadoresExportadoresComboBox.
        /// </summary>
        public List<ImportadorExportador> SeleccionarComboBox(string CUIT, string Nombre)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.LlamarStoredProcedure("SeleccionarImportadoresExportadoresComboBox");
            List<ImportadorExportador> Lista = new List<ImportadorExportador>();
            foreach (DataRow Fila in BD.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImportadorExportador(Fila));
            }
            return Lista;
        }
        public void Insertar(string CUIT, string Nombre)
        {
            clsSQL BD = ConnectionFactory.getInstancia.getConnection();
            BD.InicializarParametros();
            BD.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            BD.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            BD.LlamarStoredProcedure("InsertarImportadorExportador");
        }


        /// <summary>
        /// Public, so other code can map rows of the same shape. A DBNull CUIT or Nombre becomes an
        /// empty string through ToString, and a missing column throws.
        /// </summary>
        public ImportadorExportador LlenarObjetoImportadorExportador(DataRow Fila)
        {
            ImportadorExportador Item = new ImportadorExportador();
            Item.CUIT = Fila["CUIT"].ToString();
            Item.Nombre = Fila["Nombre"].ToString();
            return Item;
        }
    }
}
