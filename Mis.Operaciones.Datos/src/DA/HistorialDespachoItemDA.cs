/*
 * Writes and reads item lines of the declaration history through stored procedures via clsSQL, in
 * the same order as HistorialDespachoDA: get the connection, call InicializarParametros, add each
 * input with AgregarParametro, run LlamarStoredProcedure, and read clsDB.DataSet when a result is
 * needed. Insertar writes one item to InsertarHistorialDespachoItem under a ConsultaID given
 * separately. Actualizar goes to InsertarActualizarDespachoItem and returns a number.
 * SeleccionarPendientes lists rows whose IDs can be handed to ActualizarEstado one at a time.
 */
using System;
using BaseDatos;
using System.Data.SqlClient;
using System.Data;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
    public class HistorialDespachoItemDA
    {
        /// <summary>
        /// ConsultaID comes from the argument rather than the item, so the same item object is
        /// stored under whichever query the caller names.
        /// </summary>
        public void Insertar(DespachoItems DespachoItem, int ConsultaID)
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();

            clsDB.AgregarParametro("NroDespacho", DespachoItem.NroDespacho, ParameterDirection.Input);
            clsDB.AgregarParametro("NroItem", DespachoItem.NroItem, ParameterDirection.Input);
            clsDB.AgregarParametro("NroSubItem", DespachoItem.NroSubItem, ParameterDirection.Input);
            clsDB.AgregarParametro("FechaOficializacion", DespachoItem.FechaOficializacion, ParameterDirection.Input);
            clsDB.AgregarParametro("FechaVencimiento", DespachoItem.FechaVencimiento, ParameterDirection.Input);
            clsDB.AgregarParametro("UnidadMedida", DespachoItem.UnidadMedida, ParameterDirection.Input);
            clsDB.AgregarParametro("NCM", DespachoItem.NCM, ParameterDirection.Input);
            clsDB.AgregarParametro("Estado", DespachoItem.Estado, ParameterDirection.Input);
            clsDB.AgregarParametro("Disponible", DespachoItem.Disponible, ParameterDirection.Input);
            clsDB.AgregarParametro("Declarado", DespachoItem.Declarado, ParameterDirection.Input);
            clsDB.AgregarParametro("CodProducto", DespachoItem.CodProducto, ParameterDirection.Input);
            clsDB.AgregarParametro("ConsultaID", ConsultaID, ParameterDirection.Input);
            
            clsDB.LlamarStoredProcedure("InsertarHistorialDespachoItem");
        }

        /// <summary>
        /// Every non-string argument is a plain value type, so every parameter is always added. It
        /// returns the first cell of the first result table parsed from its text; for example, 7
        /// becomes "7" and then 7. A result with no row throws IndexOutOfRangeException.
        /// </summary>
        public int Actualizar( string NroDespacho, string NroItem, string NroSubItem, DateTime FechaOficializacion, DateTime FechaVencimiento, string UnidadMedida, string NCM, string Estado, float Disponible, float Declarado, string CodProducto, int UsuarioID, int EmpresaID)
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();

            clsDB.AgregarParametro("NroDespacho", NroDespacho, ParameterDirection.Input);
            clsDB.AgregarParametro("NroItem", NroItem, ParameterDirection.Input);
            clsDB.AgregarParametro("NroSubItem", NroSubItem, ParameterDirection.Input);
            clsDB.AgregarParametro("FechaOficializacion", FechaOficializacion, ParameterDirection.Input);
            clsDB.AgregarParametro("FechaVencimiento", FechaVencimiento, ParameterDirection.Input);
            clsDB.AgregarParametro("UnidadMedida", UnidadMedida, ParameterDirection.Input);
            clsDB.AgregarParametro("NCM", NCM, ParameterDirection.Input);
            clsDB.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            clsDB.AgregarParametro("Disponible", Disponible, ParameterDirection.Input);
            clsDB.AgregarParametro("Declarado", Declarado, ParameterDirection.Input);
            clsDB.AgregarParametro("CodProducto", CodProducto, ParameterDirection.Input);
            clsDB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            clsDB.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);

            clsDB.LlamarStoredProcedure("InsertarActualizarDespachoItem");
            return int.Parse(clsDB.DataSet.Tables[0].Rows[0][0].ToString());
        }
        
        /// <summary>
        /// The DJAI items read from the replies and not yet moved into the operations' items,
        /// oldest first.
        /// </summary>
        public System.Collections.Generic.List<HistorialDespachosItems> SeleccionarPendientes()
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();
            clsDB.LlamarStoredProcedure("SeleccionarHistorialDespachoItemsPendientes");

            var lista = new System.Collections.Generic.List<HistorialDespachosItems>();
            foreach (DataRow Fila in clsDB.DataSet.Tables[0].Rows)
            {
                // ID, ConsultaID, Procesado, FechaOficializacion and FechaVencimiento are cast
                // directly and throw InvalidCastException on DBNull. Disponible and Declarado read
                // DBNull as 0 and otherwise go through Convert.ToSingle, which accepts any numeric
                // cell; for example, a double 12.5 becomes 12.5f.
                lista.Add(new HistorialDespachosItems
                {
                    ID = (int)Fila["ID"],
                    ConsultaID = (int)Fila["ConsultaID"],
                    Procesado = (bool)Fila["Procesado"],
                    NroDespacho = Fila["NroDespacho"] as string,
                    NroItem = Fila["NroItem"] as string,
                    NroSubitem = Fila["NroSubItem"] as string,
                    FechaOficializacion = (DateTime)Fila["FechaOficializacion"],
                    FechaVencimiento = (DateTime)Fila["FechaVencimiento"],
                    UnidadMedida = Fila["UnidadMedida"] as string,
                    NCM = Fila["NCM"] as string,
                    Estado = Fila["Estado"] as string,
                    Disponible = Convert.IsDBNull(Fila["Disponible"]) ? 0 : Convert.ToSingle(Fila["Disponible"]),
                    Declarado = Convert.IsDBNull(Fila["Declarado"]) ? 0 : Convert.ToSingle(Fila["Declarado"]),
                    CodProducto = Fila["CodProducto"] as string
                });
            }
            return lista;
        }

        /// <summary>
        /// Passes one row ID, such as one from SeleccionarPendientes, to
        /// ActualizarEstadoHistorialDespachoItem and reads nothing back.
        /// </summary>
        public void ActualizarEstado(int ID)
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();

            clsDB.AgregarParametro("ID", ID, ParameterDirection.Input);
           
            clsDB.LlamarStoredProcedure("ActualizarEstadoHistorialDespachoItem");
        }
    }
}
