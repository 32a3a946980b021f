/*
 * Reads dispatch rows from the Despacho table and related stored procedures into Despacho,
 * EstadoDespacho and Estado objects, and writes state changes and observations back. Most methods
 * follow one sequence on the clsSQL object from ConnectionFactory: InicializarParametros, then any
 * AgregarParametro calls, then EjecutarQuery or LlamarStoredProcedure, then reading the first
 * table of sql.DataSet. Those DataSet results go through the DataRow overload of
 * LlenarObjetoDespacho. SeleccionarDespachosParaVencimientos instead opens its own SqlConnection
 * from the same connection string and maps through the SqlDataReader overload. Both overloads fill
 * the same core columns; only the DataRow one also picks up optional name columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mis.Operaciones.Modelo;
using BaseDatos;
using System.Data.SqlClient;
using System.Globalization;
using Alpha.Util.Log;

namespace Mis.Operaciones.Datos.DA
{
    public class DespachoDA
    {
        private CultureInfo CulturaEspañol = new CultureInfo("es-ES");
        /// <summary>
        /// Returns every row of Despacho with no filter, and an empty table gives an empty list.
        /// Each row goes through the DataRow mapper, so the selected columns must include every
        /// column it reads outside a try block.
        /// </summary>
        public List<Despacho> SeleccionarAll()
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            String strInstruccionSql = "SELECT * FROM Despacho ";
            sql.EjecutarQuery(strInstruccionSql);
            
            List<Despacho> ListaDespachos = new List<Despacho>();
            foreach (DataRow Fila in sql.DataSet.Tables[0].Rows)
            {
                ListaDespachos.Add(LlenarObjetoDespacho(Fila));
            }
            return ListaDespachos;
        }
        /// <summary>
        /// Loads dispatches whose Estado names a row of Estado flagged Actualizable = 1, using a
        /// dedicated connection and a data reader instead of clsSQL. Any exception is caught and
        /// the list built so far is returned, including one thrown by the mapper partway through,
        /// so callers get an empty or partial list rather than an error.
        /// </summary>
        public System.Collections.Generic.List<Mis.Operaciones.Modelo.Despacho> SeleccionarDespachosParaVencimientos()
        {
            List<Despacho> ListaDespachos = new List<Despacho>();
            try
            {
                // The connection string is taken from the factory's clsSQL. The using blocks
                // dispose the reader, command and connection even though the method returns from
                // inside them.
                using (var cnn = new SqlConnection(ConnectionFactory.getInstancia.getConnection().ConnectionString))
                {
                    if (cnn.State != ConnectionState.Open)
                        cnn.Open();
                    //Guardo los despachos cuyo estado requiere ser actualizable
                    using (var oSql = new SqlCommand())
                    {
                        oSql.CommandType = CommandType.Text;
                        // CommandTimeout is in seconds, so the query may run up to 60 seconds
                        // before SqlClient raises a timeout, which the catch below turns into the
                        // list gathered so far.
                        oSql.CommandTimeout = 60;
                        oSql.Connection = cnn;                      
                        
                        // The match is by state name: Despacho.Estado is compared with the Nombre
                        // text of Estado, so renaming a state in Estado drops its dispatches from
                        // this result.
                        string query = "SELECT * FROM Despacho WHERE  (Estado IN " +
                                "(SELECT Nombre FROM Estado WHERE (Actualizable = 1))) ";
                        oSql.CommandText = query;                       

                        using (var reader = oSql.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ListaDespachos.Add(LlenarObjetoDespacho(reader));
                            }
                            return ListaDespachos;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return ListaDespachos;
            }
        }
        /// <summary>
        /// Runs the same Actualizable filter through clsSQL and the DataRow mapper. Unlike
        /// SeleccionarDespachosParaVencimientos, it also fills NombreDespachante, NombreImpoExpo
        /// and VIA when those columns exist, and it lets exceptions reach the caller.
        /// </summary>
        public System.Collections.Generic.List<Mis.Operaciones.Modelo.Despacho> SeleccionarDespachosParaVencimientos2()
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            String strInstruccionSql = "SELECT * FROM Despacho WHERE  (Estado IN " +
                     "(SELECT Nombre FROM Estado WHERE (Actualizable = 1))) ";
            sql.EjecutarQuery(strInstruccionSql);
            
            List<Despacho> ListaDespachos = new List<Despacho>();
            foreach (DataRow Fila in sql.DataSet.Tables[0].Rows)
            {
                ListaDespachos.Add(LlenarObjetoDespacho(Fila));
            }
            return ListaDespachos;
        }

        /// <summary>
        /// Widens the Actualizable filter with an OR: a dispatch qualifies if its state is
        /// updatable or if its NroDespacho appears in DespachoItems. Because this is a single
        /// SELECT with OR, a dispatch meeting both tests appears once. For example, a dispatch in a
        /// non-updatable state that has two item rows still comes back exactly once.
        /// </summary>
        public System.Collections.Generic.List<Mis.Operaciones.Modelo.Despacho> SeleccionarActualizarEstados()
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            String strInstruccionSql = "SELECT * FROM Despacho WHERE  (Estado IN " + 
                "(SELECT Nombre FROM Estado WHERE (Actualizable = 1))) OR (NroDespacho IN " + 
                "(SELECT NroDespacho FROM DespachoItems))";
            sql.EjecutarQuery(strInstruccionSql);

            List<Despacho> ListaDespachos = new List<Despacho>();
            foreach (DataRow Fila in sql.DataSet.Tables[0].Rows)
            {
                ListaDespachos.Add(LlenarObjetoDespacho(Fila));
            }
            return ListaDespachos;
        }

        /// <summary>
        /// Filtering by company happens inside the SeleccionarDespachos procedure; this method only
        /// passes EmpresaID and maps every returned row.
        /// </summary>
        public List<Despacho> SeleccionarParaDescargar(int EmpresaID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("SeleccionarDespachos");

            List<Despacho> ListaDespachos = new List<Despacho>();
            foreach (DataRow Fila in sql.DataSet.Tables[0].Rows)
            {
                ListaDespachos.Add(LlenarObjetoDespacho(Fila));
            }
            return ListaDespachos;
        }

        /// <summary>
        /// Returns null when the SeleccionarDespacho procedure yields no row. If it yields several,
        /// only the first is mapped.
        /// </summary>
        public Despacho Seleccionar(int ID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("ID", ID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("SeleccionarDespacho");

            if (sql.DataSet.Tables[0].Rows.Count > 0)
                return LlenarObjetoDespacho(sql.DataSet.Tables[0].Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// Reads the count from the first column of the first row by converting it to text and back
        /// with int.Parse, so the cell must hold an integer, and no rows means 0. A DBNull cell
        /// would become an empty string and make int.Parse throw.
        /// </summary>
        public int CantidadEstado(string Estado, int UsuarioID)
        {

            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();            
            sql.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            sql.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("CantidadEstado");

            if (sql.DataSet.Tables[0].Rows.Count > 0)
                return int.Parse(sql.DataSet.Tables[0].Rows[0][0].ToString());
            else
                return 0;
        }

        /// <summary>
        /// Builds one EstadoDespacho per history row returned for dispatch ID. FECHA is set only
        /// when the cell's text parses as a date under the current culture. A DBNull, which turns
        /// into an empty string, or an unparsable value leaves FECHA as EstadoDespacho initializes
        /// it instead of throwing.
        /// </summary>
        public List<EstadoDespacho> SeleccionarCambiosEstadoDespacho(int ID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("ID", ID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("SeleccionarCambiosEstadoDespacho");

            List<EstadoDespacho> ListaEstados = new List<EstadoDespacho>();
            EstadoDespacho oEstado;
            DateTime tmpFechaCambio;
            foreach (DataRow Fila in sql.DataSet.Tables[0].Rows)
            {
                oEstado = new EstadoDespacho();
                oEstado.ESTADO = Fila["ESTADO"].ToString();
                if (DateTime.TryParse(Fila["FECHA"].ToString(), out tmpFechaCambio))
                {
                    oEstado.FECHA = tmpFechaCambio;
                }
                ListaEstados.Add(oEstado);
            }
            return ListaEstados;
        }

        /// <summary>
        /// Takes the name from column index 1, the second column of the procedure's result, so the
        /// procedure must keep the name in that position; other columns are not read.
        /// </summary>
        public List<Estado> SeleccionarEstados()
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.LlamarStoredProcedure("SeleccionarEstados");

            List<Estado> ListaEstados = new List<Estado>();
            Estado oEstado;
            foreach (DataRow Fila in sql.DataSet.Tables[0].Rows)
            {
                oEstado = new Estado();
                oEstado.Nombre = Fila[1].ToString();
                ListaEstados.Add(oEstado);
            }
            return ListaEstados;
        }

        /// <summary>
        /// Fecha is nullable and is handed straight to AgregarParametro. The state is sent by name,
        /// the same text form that Despacho.Estado is compared on in the queries above.
        /// </summary>
        public void InsertarCambioEstado(DateTime? Fecha, string Estado, int DespachoID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("Fecha", Fecha, ParameterDirection.Input);
            sql.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            sql.AgregarParametro("DespachoID", DespachoID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("InsertarCambioEstado");
        }

        /// <summary>
        /// Maps the reader's current row, so the caller must already have had Read return true.
        /// Every column named here must be in the result set, because the reader indexer throws
        /// IndexOutOfRangeException for an unknown name. Nullable numbers and dates are checked
        /// with Convert.IsDBNull first and left unset when null. Text columns use ToString, so a
        /// DBNull becomes an empty string.
        /// </summary>
        private Despacho LlenarObjetoDespacho(SqlDataReader Fila)
        {
            Despacho oDespacho = new Despacho();
            
            // ID and Tipo have no DBNull guard, so both columns must be non-null; int.Parse of an
            // empty string or Convert.ToInt32 of DBNull would throw.
            oDespacho.ID = int.Parse(Fila["ID"].ToString());
            oDespacho.CUIT_DESPACHANTE = Fila["CUIT_DESPACHANTE"].ToString(); 
            oDespacho.CUIT_IMPOEXPO = Fila["CUIT_IMPOEXPO"].ToString();
            if (!Convert.IsDBNull(Fila["FECHA_OFICIALIZACION"]))
            {
                oDespacho.FECHA_OFICIALIZACION = DateTime.Parse(Fila["FECHA_OFICIALIZACION"].ToString());
            }
            oDespacho.CANAL = Fila["CANAL"].ToString();
            oDespacho.VENDEDOR = Fila["VENDEDOR"].ToString();
            oDespacho.CondicionVenta = Fila["CondicionVenta"].ToString();
            oDespacho.DescripcionCondicionVenta = Fila["DescripcionCondicionVenta"].ToString();            
            if (!Convert.IsDBNull(Fila["FOB"]))
            {
                // Floats and dates round-trip through ToString and Parse under the current
                // culture, so both steps use the same format. For example, a FOB of 12.5 prints as
                // "12,5" under a comma-decimal culture, and float.Parse reads it back as 12.5.
                oDespacho.FOB = float.Parse(Fila["FOB"].ToString());
            }
            oDespacho.FOB_MONEDA = Fila["FOB_MONEDA"].ToString();
            if (!Convert.IsDBNull(Fila["FLETE"]))
            {
                oDespacho.FLETE = float.Parse(Fila["FLETE"].ToString());
            }
            oDespacho.FLETE_MONEDA = Fila["FLETE_MONEDA"].ToString();
            if (!Convert.IsDBNull(Fila["SEGURO"]))
            {
                oDespacho.SEGURO = float.Parse(Fila["SEGURO"].ToString());
            }
            oDespacho.SEGURO_MONEDA = Fila["SEGURO_MONEDA"].ToString();
            oDespacho.AGENTE_TRANSPORTE = Fila["AGENTE_TRANSPORTE"].ToString();
            oDespacho.NUMERO_TRANSPORTE = Fila["NUMERO_TRANSPORTE"].ToString();
            oDespacho.DOCUMENTO_TRANSPORTE = Fila["DOCUMENTO_TRANSPORTE"].ToString();
            if (!Convert.IsDBNull(Fila["TOTAL_BULTOS"]))
            {
                oDespacho.TOTAL_BULTOS = float.Parse(Fila["TOTAL_BULTOS"].ToString());
            }
            if (!Convert.IsDBNull(Fila["PESO_BRUTO"]))
            {
                oDespacho.PESO_BRUTO = float.Parse(Fila["PESO_BRUTO"].ToString());
            }
            if (!Convert.IsDBNull(Fila["PESO_GUIA"]))
            {
                oDespacho.PESO_GUIA = float.Parse(Fila["PESO_GUIA"].ToString());
            }
            oDespacho.NroDespacho = Fila["NroDespacho"].ToString();
            oDespacho.Estado = Fila["Estado"].ToString();
            oDespacho.Subregimen = Fila["Subregimen"].ToString(); 
            oDespacho.Destinacion = Fila["Destinacion"].ToString();

            if (!Convert.IsDBNull(Fila["FechaArribo"]))
            {
                oDespacho.FechaArribo = DateTime.Parse(Fila["FechaArribo"].ToString());
            }
            oDespacho.Manifiesto = Fila["Manifiesto"].ToString();
            oDespacho.MedioTransporte = Fila["MedioTransporte"].ToString();
           
            oDespacho.MotivoDeAnulacion = Fila["MotivoDeAnulacion"].ToString();

            oDespacho.Tipo = Convert.ToInt32(Fila["Tipo"]);
            oDespacho.Observaciones = Fila["Observaciones"].ToString();
            if (!Convert.IsDBNull(Fila["VencimientoTemporal"]))
            {
                oDespacho.VencimientoTemporal = DateTime.Parse(Fila["VencimientoTemporal"].ToString());
            }
            return oDespacho;
        }

        /// <summary>
        /// Maps one DataSet row the same way as the reader overload, plus three optional columns:
        /// Despachante, ImpoExpo and ViaNombre. Each optional read sits in its own empty catch,
        /// because the DataRow indexer throws ArgumentException when a column is missing. This lets
        /// procedures that omit those columns still map, with the properties left unset. The
        /// remaining columns have no such guard and must be present.
        /// </summary>
        private Despacho LlenarObjetoDespacho(DataRow Fila)
        {
            Despacho oDespacho = new Despacho();
            
            oDespacho.ID = int.Parse(Fila["ID"].ToString());
            oDespacho.CUIT_DESPACHANTE = Fila["CUIT_DESPACHANTE"].ToString();
            try
            {
                oDespacho.NombreDespachante = Fila["Despachante"].ToString();
            }
            catch (Exception e)
            {
            }
            oDespacho.CUIT_IMPOEXPO = Fila["CUIT_IMPOEXPO"].ToString();            
            try
            {
                oDespacho.NombreImpoExpo = Fila["ImpoExpo"].ToString();
            }
            catch (Exception e)
            {
            }
            try
            {
                // VIA is set only when ViaNombre exists and is non-null. A DBNull here keeps the
                // property's default rather than producing an empty string, unlike the two name
                // columns above.
                if (!Convert.IsDBNull(Fila["ViaNombre"]))
                {
                    oDespacho.VIA = Fila["ViaNombre"].ToString();
                }
            }
            catch(Exception e){}
            if (!Convert.IsDBNull(Fila["FECHA_OFICIALIZACION"]))
            {
                oDespacho.FECHA_OFICIALIZACION = DateTime.Parse(Fila["FECHA_OFICIALIZACION"].ToString());
            }
            oDespacho.CANAL = Fila["CANAL"].ToString();
            oDespacho.VENDEDOR = Fila["VENDEDOR"].ToString();
            oDespacho.CondicionVenta = Fila["CondicionVenta"].ToString();
            oDespacho.DescripcionCondicionVenta = Fila["DescripcionCondicionVenta"].ToString(); 
            if (!Convert.IsDBNull(Fila["FOB"]))
            {
                oDespacho.FOB = float.Parse(Fila["FOB"].ToString());
            }
            oDespacho.FOB_MONEDA = Fila["FOB_MONEDA"].ToString();
            if (!Convert.IsDBNull(Fila["FLETE"]))
            {
                oDespacho.FLETE = float.Parse(Fila["FLETE"].ToString());
            }
            oDespacho.FLETE_MONEDA = Fila["FLETE_MONEDA"].ToString();
            if (!Convert.IsDBNull(Fila["SEGURO"]))
            {
                oDespacho.SEGURO = float.Parse(Fila["SEGURO"].ToString());
            }
            oDespacho.SEGURO_MONEDA = Fila["SEGURO_MONEDA"].ToString();
            oDespacho.AGENTE_TRANSPORTE = Fila["AGENTE_TRANSPORTE"].ToString();
            oDespacho.NUMERO_TRANSPORTE = Fila["NUMERO_TRANSPORTE"].ToString();
            oDespacho.DOCUMENTO_TRANSPORTE = Fila["DOCUMENTO_TRANSPORTE"].ToString();
            if (!Convert.IsDBNull(Fila["TOTAL_BULTOS"]))
            {
                oDespacho.TOTAL_BULTOS = float.Parse(Fila["TOTAL_BULTOS"].ToString());
            }
            if (!Convert.IsDBNull(Fila["PESO_BRUTO"]))
            {
                oDespacho.PESO_BRUTO = float.Parse(Fila["PESO_BRUTO"].ToString());
            }
            if (!Convert.IsDBNull(Fila["PESO_GUIA"]))
            {
                oDespacho.PESO_GUIA = float.Parse(Fila["PESO_GUIA"].ToString());
            }
            oDespacho.NroDespacho = Fila["NroDespacho"].ToString();
            oDespacho.Estado = Fila["Estado"].ToString();
            oDespacho.Subregimen = Fila["Subregimen"].ToString();
            oDespacho.Destinacion = Fila["Destinacion"].ToString();

            if (!Convert.IsDBNull(Fila["FechaArribo"]))
            {
                oDespacho.FechaArribo = DateTime.Parse(Fila["FechaArribo"].ToString());
            }
            oDespacho.Manifiesto = Fila["Manifiesto"].ToString();
            oDespacho.MedioTransporte = Fila["MedioTransporte"].ToString();
           
            oDespacho.MotivoDeAnulacion = Fila["MotivoDeAnulacion"].ToString();

            // As in the reader overload, Tipo is converted directly and must not be DBNull.
            oDespacho.Tipo = Convert.ToInt32(Fila["Tipo"]);
            oDespacho.Observaciones = Fila["Observaciones"].ToString();
            if (!Convert.IsDBNull(Fila["VencimientoTemporal"]))
            {
                oDespacho.VencimientoTemporal = DateTime.Parse(Fila["VencimientoTemporal"].ToString());
            }
            return oDespacho;
        }
       
        /// <summary>
        /// Sends the new observation text for dispatch ID to the ModificarObservaciones procedure;
        /// nothing is read back or returned.
        /// </summary>
        public void ModificarObservaciones(int ID, string Observaciones)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("ID", ID, ParameterDirection.Input);
            sql.AgregarParametro("Observaciones", Observaciones, ParameterDirection.Input);            
            sql.LlamarStoredProcedure("ModificarObservaciones");
        }
    }
}
