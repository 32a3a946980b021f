/*
 * Writes and reads declaration history rows through stored procedures, using the clsSQL helper
 * handed out by ConnectionFactory. Every method follows the same order: get a clsSQL from
 * ConnectionFactory.getInstancia.getConnection(), call InicializarParametros, add named input
 * parameters with AgregarParametro, and run LlamarStoredProcedure. Methods that return data read
 * them afterwards from clsDB.DataSet.Tables[0]. The two Insertar overloads both call
 * InsertarHistorialDespachos, and ActualizarDespacho calls InsertarActualizarDespacho and returns
 * a number from its result. SeleccionarPendientes lists rows whose IDs can then be passed one at a
 * time to ActualizarEstadoHistorialDespacho.
 */
using System;
using BaseDatos;
using System.Data.SqlClient;
using System.Data;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
    /// <summary>
    /// Has no fields of its own; whatever state a call needs lives in the clsSQL it gets from the
    /// factory.
    /// </summary>
    public class HistorialDespachoDA
    {
        /// <summary>
        /// Sends the model's properties as named input parameters to InsertarHistorialDespachos and
        /// returns nothing. Any exception from building or running the call is caught and thrown
        /// again to the caller.
        /// </summary>
        public void Insertar(HistorialDespachos historialDespacho)
        {
            try
            {
                clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
                // Comes before every AgregarParametro call, as in each method of this class, so
                // the parameters added below are the ones this call sends.
                clsDB.InicializarParametros();

                clsDB.AgregarParametro("CUIT_DESPACHANTE", historialDespacho.CUIT_DESPACHANTE, ParameterDirection.Input);
                clsDB.AgregarParametro("NroDespacho", historialDespacho.NroDespacho, ParameterDirection.Input);
                clsDB.AgregarParametro("CUIT_IMPOEXPO", historialDespacho.CUIT_IMPOEXPO, ParameterDirection.Input);
                clsDB.AgregarParametro("VIA", historialDespacho.VIA, ParameterDirection.Input);
                // Nullable dates and numbers are added only when they hold a value. When one is
                // empty, its parameter is left out of the call entirely rather than sent as null;
                // for example, a null FOB sends no FOB parameter at all.
                if (historialDespacho.FECHA_OFICIALIZACION.HasValue)
                    clsDB.AgregarParametro("FECHA_OFICIALIZACION", historialDespacho.FECHA_OFICIALIZACION.Value, ParameterDirection.Input);
                if (historialDespacho.FechaEstado.HasValue)
                    clsDB.AgregarParametro("FechaEstado", historialDespacho.FechaEstado.Value, ParameterDirection.Input);
                clsDB.AgregarParametro("Estado", historialDespacho.Estado, ParameterDirection.Input);
                clsDB.AgregarParametro("CANAL", historialDespacho.CANAL, ParameterDirection.Input);
                clsDB.AgregarParametro("VENDEDOR", historialDespacho.VENDEDOR, ParameterDirection.Input);
                clsDB.AgregarParametro("CondicionVenta", historialDespacho.CondicionVenta, ParameterDirection.Input);
                clsDB.AgregarParametro("DescripcionCondicionVenta", historialDespacho.DescripcionCondicionVenta, ParameterDirection.Input);
                if (historialDespacho.FOB.HasValue)
                    clsDB.AgregarParametro("FOB", historialDespacho.FOB.Value, ParameterDirection.Input);
                clsDB.AgregarParametro("FOB_MONEDA", historialDespacho.FOB_MONEDA, ParameterDirection.Input);
                if (historialDespacho.FLETE.HasValue)
                    clsDB.AgregarParametro("FLETE", historialDespacho.FLETE.Value, ParameterDirection.Input);
                clsDB.AgregarParametro("FLETE_MONEDA", historialDespacho.FLETE_MONEDA, ParameterDirection.Input);
                if (historialDespacho.SEGURO.HasValue)
                    clsDB.AgregarParametro("SEGURO", historialDespacho.SEGURO.Value, ParameterDirection.Input);
                clsDB.AgregarParametro("SEGURO_MONEDA", historialDespacho.SEGURO_MONEDA, ParameterDirection.Input);
                clsDB.AgregarParametro("AGENTE_TRANSPORTE", historialDespacho.AGENTE_TRANSPORTE, ParameterDirection.Input);
                clsDB.AgregarParametro("NUMERO_TRANSPORTE", historialDespacho.NUMERO_TRANSPORTE, ParameterDirection.Input);
                clsDB.AgregarParametro("DOCUMENTO_TRANSPORTE", historialDespacho.DOCUMENTO_TRANSPORTE, ParameterDirection.Input);
                if (historialDespacho.TOTAL_BULTOS.HasValue)
                    clsDB.AgregarParametro("TOTAL_BULTOS", historialDespacho.TOTAL_BULTOS.Value, ParameterDirection.Input);
                if (historialDespacho.PESO_BRUTO.HasValue)
                    clsDB.AgregarParametro("PESO_BRUTO", historialDespacho.PESO_BRUTO.Value, ParameterDirection.Input);
                if (historialDespacho.PESO_GUIA.HasValue)
                    clsDB.AgregarParametro("PESO_GUIA", historialDespacho.PESO_GUIA.Value, ParameterDirection.Input);
                // ConsultaID and Procesado are always sent. This overload is the only one of the
                // two that passes Procesado.
                clsDB.AgregarParametro("ConsultaID", historialDespacho.ConsultaID, ParameterDirection.Input);
                clsDB.AgregarParametro("Procesado", historialDespacho.Procesado, ParameterDirection.Input);
                clsDB.AgregarParametro("DescripcionDespachante", historialDespacho.DescripcionDespachante, ParameterDirection.Input);
                clsDB.AgregarParametro("DescripcionImpoExpo", historialDespacho.DescripcionImpoExpo, ParameterDirection.Input);
                clsDB.AgregarParametro("Destinacion", historialDespacho.Destinacion, ParameterDirection.Input);
                // FechaArribo is passed as the nullable itself rather than its Value. Inside the
                // HasValue check, it boxes to the same DateTime that Value would give.
                if (historialDespacho.FechaArribo.HasValue)
                    clsDB.AgregarParametro("FechaArribo", historialDespacho.FechaArribo, ParameterDirection.Input);
                clsDB.AgregarParametro("MedioTransporte", historialDespacho.MedioTransporte, ParameterDirection.Input);
                clsDB.AgregarParametro("Tipo", historialDespacho.Tipo, ParameterDirection.Input);
                if (historialDespacho.VencimientoTemporal.HasValue)
                    clsDB.AgregarParametro("VencimientoTemporal", historialDespacho.VencimientoTemporal.Value, ParameterDirection.Input);
                clsDB.AgregarParametro("MotivoDeAnulacion", historialDespacho.MotivoDeAnulacion, ParameterDirection.Input);


                // Runs the insert with whatever subset of the optional parameters was added above.
                clsDB.LlamarStoredProcedure("InsertarHistorialDespachos");
            }
            catch (Exception ex)
            {
                throw ex;
            }
     
        }

        /// <summary>
        /// Performs the same insert as the model overload, with each column given as a separate
        /// argument and the same HasValue rules. It has no try/catch, so exceptions reach the
        /// caller directly, and it never sends Procesado.
        /// </summary>
        public void Insertar(string CUIT_DESPACHANTE, string CUIT_IMPOEXPO, string VIA, DateTime? FECHA_OFICIALIZACION, string NroDespacho, string CANAL, string VENDEDOR, string CondicionVenta, string DescripcionCondicionVenta, float? FOB, string FOB_MONEDA, float? FLETE, string FLETE_MONEDA, float? SEGURO, string SEGURO_MONEDA, string AGENTE_TRANSPORTE, string NUMERO_TRANSPORTE, string DOCUMENTO_TRANSPORTE, float? TOTAL_BULTOS, float? PESO_BRUTO, float? PESO_GUIA, int ConsultaID, string DescripcionDespachante, string DescripcionImpoExpo, DateTime? FechaEstado, string Estado, string Destinacion, DateTime? FechaArribo, string Manifiesto, string MedioTransporte, int Tipo, DateTime? VencimientoTemporal, string MotivoDeAnulacion)
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();
            clsDB.AgregarParametro("CUIT_DESPACHANTE", CUIT_DESPACHANTE, ParameterDirection.Input);
            clsDB.AgregarParametro("NroDespacho", NroDespacho, ParameterDirection.Input);
            clsDB.AgregarParametro("CUIT_IMPOEXPO", CUIT_IMPOEXPO, ParameterDirection.Input);
            clsDB.AgregarParametro("VIA", VIA, ParameterDirection.Input);
            if (FECHA_OFICIALIZACION.HasValue)
                clsDB.AgregarParametro("FECHA_OFICIALIZACION", FECHA_OFICIALIZACION.Value, ParameterDirection.Input);
            if (FechaEstado.HasValue)
                clsDB.AgregarParametro("FechaEstado", FechaEstado.Value, ParameterDirection.Input);
            clsDB.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            clsDB.AgregarParametro("CANAL", CANAL, ParameterDirection.Input);
            clsDB.AgregarParametro("VENDEDOR", VENDEDOR, ParameterDirection.Input);
            clsDB.AgregarParametro("CondicionVenta", CondicionVenta, ParameterDirection.Input);
            clsDB.AgregarParametro("DescripcionCondicionVenta", DescripcionCondicionVenta, ParameterDirection.Input);
            if (FOB.HasValue)
                clsDB.AgregarParametro("FOB", FOB.Value, ParameterDirection.Input);
            clsDB.AgregarParametro("FOB_MONEDA", FOB_MONEDA, ParameterDirection.Input);
            if (FLETE.HasValue)
                clsDB.AgregarParametro("FLETE", FLETE.Value, ParameterDirection.Input);
            clsDB.AgregarParametro("FLETE_MONEDA", FLETE_MONEDA, ParameterDirection.Input);
            if (SEGURO.HasValue)
                clsDB.AgregarParametro("SEGURO", SEGURO.Value, ParameterDirection.Input);
            clsDB.AgregarParametro("SEGURO_MONEDA", SEGURO_MONEDA, ParameterDirection.Input);
            clsDB.AgregarParametro("AGENTE_TRANSPORTE", AGENTE_TRANSPORTE, ParameterDirection.Input);
            clsDB.AgregarParametro("NUMERO_TRANSPORTE", NUMERO_TRANSPORTE, ParameterDirection.Input);
            clsDB.AgregarParametro("DOCUMENTO_TRANSPORTE", DOCUMENTO_TRANSPORTE, ParameterDirection.Input);
            if (TOTAL_BULTOS.HasValue)
                clsDB.AgregarParametro("TOTAL_BULTOS", TOTAL_BULTOS.Value, ParameterDirection.Input);
            if (PESO_BRUTO.HasValue)
                clsDB.AgregarParametro("PESO_BRUTO", PESO_BRUTO.Value, ParameterDirection.Input);
            if (PESO_GUIA.HasValue)
                clsDB.AgregarParametro("PESO_GUIA", PESO_GUIA.Value, ParameterDirection.Input);
            // ConsultaID and Tipo are non-nullable ints here, so both are always sent.
            clsDB.AgregarParametro("ConsultaID", ConsultaID, ParameterDirection.Input);
            clsDB.AgregarParametro("DescripcionDespachante", DescripcionDespachante, ParameterDirection.Input);
            clsDB.AgregarParametro("DescripcionImpoExpo", DescripcionImpoExpo, ParameterDirection.Input);
            clsDB.AgregarParametro("Destinacion", Destinacion, ParameterDirection.Input);
            if (FechaArribo.HasValue)
                clsDB.AgregarParametro("FechaArribo", FechaArribo, ParameterDirection.Input);
            clsDB.AgregarParametro("MedioTransporte", MedioTransporte, ParameterDirection.Input);
            clsDB.AgregarParametro("Tipo", Tipo, ParameterDirection.Input);
            if (VencimientoTemporal.HasValue)
                clsDB.AgregarParametro("VencimientoTemporal", VencimientoTemporal.Value, ParameterDirection.Input);
            clsDB.AgregarParametro("MotivoDeAnulacion", MotivoDeAnulacion, ParameterDirection.Input);
           
            
            clsDB.LlamarStoredProcedure("InsertarHistorialDespachos");
        }

        /// <summary>
        /// Sends every field, plus UsuarioID and EmpresaID, to InsertarActualizarDespacho. It
        /// returns the integer in the first column of the first row of the first result table.
        /// </summary>
        public int ActualizarDespacho(HistorialDespachos HistorialDespacho, int UsuarioID, int EmpresaID)
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();

            clsDB.AgregarParametro("CUIT_DESPACHANTE", HistorialDespacho.CUIT_DESPACHANTE, ParameterDirection.Input);
            clsDB.AgregarParametro("CUIT_IMPOEXPO", HistorialDespacho.CUIT_IMPOEXPO, ParameterDirection.Input);
            clsDB.AgregarParametro("VIA", HistorialDespacho.VIA, ParameterDirection.Input);
            // Unlike Insertar, nullable fields are passed as they stand without HasValue checks,
            // so an empty one reaches AgregarParametro as a null object. What is then sent is
            // decided inside clsSQL.
            clsDB.AgregarParametro("FECHA_OFICIALIZACION", HistorialDespacho.FECHA_OFICIALIZACION, ParameterDirection.Input);
            clsDB.AgregarParametro("NroDespacho", HistorialDespacho.NroDespacho, ParameterDirection.Input);
            clsDB.AgregarParametro("CANAL", HistorialDespacho.CANAL, ParameterDirection.Input);
            clsDB.AgregarParametro("Estado", HistorialDespacho.Estado, ParameterDirection.Input);
            clsDB.AgregarParametro("VENDEDOR", HistorialDespacho.VENDEDOR, ParameterDirection.Input);
            clsDB.AgregarParametro("DescripcionCondicionVenta", HistorialDespacho.DescripcionCondicionVenta, ParameterDirection.Input);
            clsDB.AgregarParametro("CondicionVenta", HistorialDespacho.CondicionVenta, ParameterDirection.Input);
            clsDB.AgregarParametro("FOB", HistorialDespacho.FOB, ParameterDirection.Input);
            clsDB.AgregarParametro("FOB_MONEDA", HistorialDespacho.FOB_MONEDA, ParameterDirection.Input);
            clsDB.AgregarParametro("FLETE", HistorialDespacho.FLETE, ParameterDirection.Input);
            clsDB.AgregarParametro("FLETE_MONEDA", HistorialDespacho.FLETE_MONEDA, ParameterDirection.Input);
            clsDB.AgregarParametro("SEGURO", HistorialDespacho.SEGURO, ParameterDirection.Input);
            clsDB.AgregarParametro("SEGURO_MONEDA", HistorialDespacho.SEGURO_MONEDA, ParameterDirection.Input);
            clsDB.AgregarParametro("AGENTE_TRANSPORTE", HistorialDespacho.AGENTE_TRANSPORTE, ParameterDirection.Input);
            clsDB.AgregarParametro("NUMERO_TRANSPORTE", HistorialDespacho.NUMERO_TRANSPORTE, ParameterDirection.Input);
            clsDB.AgregarParametro("DOCUMENTO_TRANSPORTE", HistorialDespacho.DOCUMENTO_TRANSPORTE, ParameterDirection.Input);
            clsDB.AgregarParametro("TOTAL_BULTOS", HistorialDespacho.TOTAL_BULTOS, ParameterDirection.Input);
            clsDB.AgregarParametro("PESO_BRUTO", HistorialDespacho.PESO_BRUTO, ParameterDirection.Input);
            clsDB.AgregarParametro("PESO_GUIA", HistorialDespacho.PESO_GUIA, ParameterDirection.Input);
            // UsuarioID and EmpresaID come from the arguments and are the only values not read
            // from HistorialDespacho.
            clsDB.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            clsDB.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            clsDB.AgregarParametro("DescripcionDespachante", HistorialDespacho.DescripcionDespachante, ParameterDirection.Input);
            clsDB.AgregarParametro("DescripcionImpoExpo", HistorialDespacho.DescripcionImpoExpo, ParameterDirection.Input);
            clsDB.AgregarParametro("Destinacion", HistorialDespacho.Destinacion, ParameterDirection.Input);
            clsDB.AgregarParametro("FechaArribo", HistorialDespacho.FechaArribo, ParameterDirection.Input);
            // Manifiesto is sent here, while neither Insertar overload sends it.
            clsDB.AgregarParametro("Manifiesto", HistorialDespacho.Manifiesto, ParameterDirection.Input);
            clsDB.AgregarParametro("MedioTransporte", HistorialDespacho.MedioTransporte, ParameterDirection.Input);
            clsDB.AgregarParametro("MotivoDeAnulacion", HistorialDespacho.MotivoDeAnulacion, ParameterDirection.Input);
            clsDB.AgregarParametro("Tipo", HistorialDespacho.Tipo, ParameterDirection.Input);
            clsDB.AgregarParametro("VencimientoTemporal", HistorialDespacho.VencimientoTemporal, ParameterDirection.Input);

            clsDB.LlamarStoredProcedure("InsertarActualizarDespacho");
            // The cell is converted to text and then parsed, so any integer-valued column type
            // works; for example, a returned 42 becomes "42" and then 42. A result with no table
            // or no row throws IndexOutOfRangeException, and a non-integer cell throws
            // FormatException.
            return int.Parse(clsDB.DataSet.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// The declarations read from the replies and not yet moved into the operations, oldest
        /// first.
        /// </summary>
        public System.Collections.Generic.List<HistorialDespachos> SeleccionarPendientes()
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();
            // No parameters are sent, so the stored procedure alone decides which rows count as
            // pending.
            clsDB.LlamarStoredProcedure("SeleccionarHistorialDespachosPendientes");

            var lista = new System.Collections.Generic.List<HistorialDespachos>();
            // A result with no rows yields an empty list, never null.
            foreach (DataRow Fila in clsDB.DataSet.Tables[0].Rows)
            {
                // ID, ConsultaID, Procesado and Tipo are cast directly, so a DBNull or differently
                // typed cell in those columns throws InvalidCastException. The as casts turn
                // DBNull into null. The float? casts yield a value only when the cell is boxed as
                // a Single; a cell of any other numeric type also reads as null.
                lista.Add(new HistorialDespachos
                {
                    ID = (int)Fila["ID"],
                    ConsultaID = (int)Fila["ConsultaID"],
                    Procesado = (bool)Fila["Procesado"],
                    CUIT_DESPACHANTE = Fila["CUIT_DESPACHANTE"] as string,
                    CUIT_IMPOEXPO = Fila["CUIT_IMPOEXPO"] as string,
                    DescripcionDespachante = Fila["DescripcionDespachante"] as string,
                    DescripcionImpoExpo = Fila["DescripcionImpoExpo"] as string,
                    VIA = Fila["VIA"] as string,
                    FECHA_OFICIALIZACION = Fila["FECHA_OFICIALIZACION"] as DateTime?,
                    FechaEstado = Fila["FechaEstado"] as DateTime?,
                    NroDespacho = Fila["NroDespacho"] as string,
                    Estado = Fila["Estado"] as string,
                    CANAL = Fila["CANAL"] as string,
                    VENDEDOR = Fila["VENDEDOR"] as string,
                    CondicionVenta = Fila["CondicionVenta"] as string,
                    DescripcionCondicionVenta = Fila["DescripcionCondicionVenta"] as string,
                    FOB = Fila["FOB"] as float?,
                    FOB_MONEDA = Fila["FOB_MONEDA"] as string,
                    FLETE = Fila["FLETE"] as float?,
                    FLETE_MONEDA = Fila["FLETE_MONEDA"] as string,
                    SEGURO = Fila["SEGURO"] as float?,
                    SEGURO_MONEDA = Fila["SEGURO_MONEDA"] as string,
                    AGENTE_TRANSPORTE = Fila["AGENTE_TRANSPORTE"] as string,
                    NUMERO_TRANSPORTE = Fila["NUMERO_TRANSPORTE"] as string,
                    DOCUMENTO_TRANSPORTE = Fila["DOCUMENTO_TRANSPORTE"] as string,
                    TOTAL_BULTOS = Fila["TOTAL_BULTOS"] as float?,
                    PESO_BRUTO = Fila["PESO_BRUTO"] as float?,
                    PESO_GUIA = Fila["PESO_GUIA"] as float?,
                    Destinacion = Fila["Destinacion"] as string,
                    FechaArribo = Fila["FechaArribo"] as DateTime?,
                    Manifiesto = Fila["Manifiesto"] as string,
                    MedioTransporte = Fila["MedioTransporte"] as string,
                    MotivoDeAnulacion = Fila["MotivoDeAnulacion"] as string,
                    Tipo = (int)Fila["Tipo"],
                    VencimientoTemporal = Fila["VencimientoTemporal"] as DateTime?
                });
            }
            return lista;
        }

        /// <summary>
        /// Passes one row ID, such as one returned by SeleccionarPendientes, to the
        /// ActualizarEstadoHistorialDespacho procedure. The procedure decides what changes, and
        /// nothing is read back.
        /// </summary>
        public void ActualizarEstadoHistorialDespacho(int ID)
        {
            clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
            clsDB.InicializarParametros();
            clsDB.AgregarParametro("ID", ID, ParameterDirection.Input);
            
            clsDB.LlamarStoredProcedure("ActualizarEstadoHistorialDespacho");
        }
    }
}
