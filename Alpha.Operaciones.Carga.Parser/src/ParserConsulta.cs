/*
 * Turns pending AFIP query replies, stored as XML, into history rows: ParsearConsultaEstados
 * stores one HistorialDespachos row per declaration, and ParsearConsultaVencimientos stores one
 * item row per DJAI tracking entry. Each query is first checked with HasError; only a reply whose
 * error code is 0 is parsed, but a reply with any other code is still marked processed with
 * nothing stored. When handling a query throws, the exception is recorded in ErrorServicio, the
 * history already stored for that query is removed, the query stays pending, and the loop moves on
 * to the next query. Unparseable text fields leave the matching property unset rather than failing
 * the query.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Alpha.Util.Log;

using Mis.Operaciones.Modelo;
using Mis.Operaciones.Datos;
using Mis.Operaciones.ParserXml;

namespace Alpha.Operaciones.Carga.Parser
{
    public class ParserConsulta
    {
        /// <summary>
        /// Every date and number is parsed with the Spanish culture, so a comma is the decimal
        /// mark, a dot groups thousands, and the day comes before the month in dates.
        /// </summary>
        private CultureInfo CulturaEspañol = new CultureInfo("es-ES");
        public void ParsearConsultaVencimientos()
        {

            // This outer try means an exception outside the per-query handling, such as one from
            // selecting the pending queries, is only logged at debug level and ends the method
            // quietly.
            try
            {
                List<ConsultaAFIP> listaConsultaAFIP;

                listaConsultaAFIP = SqlFactory.getConsultaAFIPDA().SeleccionarPendientes(4);

                //Uso un Parser para buscar un posible mensaje de error
                ParserXml p = new ParserXml();
                ParseMsg errors;

                foreach (ConsultaAFIP consulta in listaConsultaAFIP)
                {

                    // Se debe marcar el registro como error
                    try
                    {
                        //llamar al metodo que verifica error.
                        errors = p.HasError(consulta.XML);

                        //parsear un segumiento DJAI 
                        if (errors.codigo == 0)                        
                        {

                            // A null list stores nothing here, yet the query is still marked
                            // processed below.
                            List<SeguimientoDjai> lista = p.parseXmlSeguimientoDjai(consulta.XML);

                            if (lista != null)
                            {
                                foreach (SeguimientoDjai djai in lista)
                                {
                                    DespachoItems despacho = new DespachoItems();

                                    despacho.CodProducto = djai.codproducto;
                                    // Currency style accepts grouping dots, so "1.500,25" becomes
                                    // 1500.25; when parsing fails, Declarado keeps the default of
                                    // the new DespachoItems instead of taking the 0 from TryParse.
                                    decimal decValor = 0;
                                    if (decimal.TryParse(djai.declarado, NumberStyles.Currency, CulturaEspañol, out decValor))
                                        despacho.Declarado = decValor;

                                    decimal decValor2 = 0;
                                    if (decimal.TryParse(djai.disponible, NumberStyles.Currency, CulturaEspañol, out decValor2))
                                        despacho.Disponible = decValor2;


                                    despacho.Estado = djai.estado;

                                    // dateValor is shared by both date fields, but each property
                                    // is assigned only when its own TryParse succeeds, so a failed
                                    // expiry date leaves FechaVencimiento unset even though
                                    // dateValor still holds the official date.
                                    DateTime dateValor;
                                    if (DateTime.TryParse(djai.fec_oficializa, CulturaEspañol, DateTimeStyles.None, out dateValor))
                                        despacho.FechaOficializacion = dateValor;


                                    if (DateTime.TryParse(djai.fec_vencimiento, CulturaEspañol, DateTimeStyles.None, out dateValor))
                                        despacho.FechaVencimiento = dateValor;

                                    despacho.NCM = djai.ncm;
                                    despacho.NroDespacho = djai.iddtext;
                                    despacho.NroItem = djai.num_item;
                                    despacho.NroSubItem = djai.num_subitem;
                                    despacho.UnidadMedida = djai.uni_medida;

                                    //insertar en tabla  HistorialDespachoItemDA
                                    SqlFactory.getHistorialDespachoItemDA().Insertar(despacho, consulta.ID);
                                }
                            }

                        }

                        //actualizar marca de procesada
                        SqlFactory.getConsultaAFIPDA().ConsultaAFIPProcesada(consulta.ID);

                    }
                    catch (Exception e)
                    {
                        // A query that throws is not marked as processed, so it stays pending.
                        // Items inserted before the failure are removed, so a retry does not
                        // store them twice.
                        SqlFactory.getErrorServicioDA().Insertar(e.Message, e.ToString(), DateTime.Now, consulta.ID, 0, 0);
                        SqlFactory.getConsultaAFIPDA().BorrarHistorial(consulta.ID);
                    }

                }

            }
            catch (Exception ex)
            {
                Logger.Debug(ex.ToString());
            }


        }


        /// <summary>
        /// Unlike ParsearConsultaVencimientos there is no outer try, so an exception from the
        /// selection or from building the parser reaches the caller.
        /// </summary>
        public void ParsearConsultaEstados()
        {
            List<ConsultaAFIP> listaConsultaAFIP;

            listaConsultaAFIP = SqlFactory.getConsultaAFIPDA().SeleccionarPendientes(1);

            //Uso un Parser para buscar un posible mensaje de error
            ParserXml p = new ParserXml();
            ParseMsg errors;

            foreach (ConsultaAFIP consulta in listaConsultaAFIP)
            {

                // Se debe marcar el registro como error
                try
                {
                    //verificar error.
                    errors = p.HasError(consulta.XML);

                    //no se produjo error alguno y parsear despachos
                    if (errors.codigo == 0)
                    {

                        List<Declaracion> lista;

                        //parsear despachos
                        lista = p.parse(consulta.XML);

                        // If parse returns null, the foreach throws. The catch below records that
                        // as an error and leaves the query pending.
                        foreach (var item in lista)
                        {
                            DateTime dateValue;
                            // A declaration whose state date is missing or unreadable is stored
                            // with a null FechaEstado.
                            DateTime? fEstado = null;
                            if (DateTime.TryParse(item.FechaEstado, CulturaEspañol, DateTimeStyles.None, out dateValue))
                                fEstado = dateValue;

                            DateTime? fOfi = null;
                            if (DateTime.TryParse(item.FechaOficializacion, CulturaEspañol, DateTimeStyles.None, out dateValue))
                                fOfi = dateValue;

                            // Each of these stays null when its text is missing or does not parse,
                            // so the stored row has no value rather than a zero.
                            float? floatPeso = null, floatBruto = null, floatBulto = null, floatFlete = null, floatFOB = null, floatSeguro = null;
                            float floatValue;

                            // Float style does not allow grouping separators, so "12,5" gives 12.5
                            // but "1.200" fails and leaves the weight null. The money fields below
                            // use Currency style, where "1.200,50" gives 1200.5.
                            if (float.TryParse(item.PesoGuia, NumberStyles.Float, CulturaEspañol, out floatValue))
                                floatPeso = floatValue;

                            if (float.TryParse(item.PesoBruto, NumberStyles.Float, CulturaEspañol, out floatValue))
                                floatBruto = floatValue;

                            if (float.TryParse(item.TotalBultos, NumberStyles.Float, CulturaEspañol, out floatValue))
                                floatBulto = floatValue;

                            if (float.TryParse(item.FleteImporte, NumberStyles.Currency, CulturaEspañol, out floatValue))
                                floatFlete = floatValue;

                            if (float.TryParse(item.FobImporte, NumberStyles.Currency, CulturaEspañol, out floatValue))
                                floatFOB = floatValue;

                            if (float.TryParse(item.SeguroImporte, NumberStyles.Currency, CulturaEspañol, out floatValue))
                                floatSeguro = floatValue;

                            HistorialDespachos despacho = new HistorialDespachos();
                            despacho.CUIT_DESPACHANTE = item.CuitDespa;
                            despacho.CUIT_IMPOEXPO = item.CuitImpoExpo;
                            despacho.VIA = item.Via;
                            despacho.FECHA_OFICIALIZACION = fOfi;
                            despacho.NroDespacho = item.Valor;
                            despacho.CANAL = item.Canal;
                            despacho.VENDEDOR = item.DescVendedor;
                            despacho.CondicionVenta = item.CondicionVenta;
                            despacho.DescripcionCondicionVenta = item.DescCondicionVenta;
                            despacho.FOB = floatFOB;
                            despacho.FOB_MONEDA = item.FobMoneda;
                            despacho.FLETE = floatFlete;
                            despacho.FLETE_MONEDA = item.FleteMoneda;
                            despacho.SEGURO = floatSeguro;
                            despacho.SEGURO_MONEDA = item.SeguroMoneda;
                            despacho.AGENTE_TRANSPORTE = item.AgenteTransporte;
                            despacho.NUMERO_TRANSPORTE = item.Transporte;
                            despacho.DOCUMENTO_TRANSPORTE = item.DocumentoTransporte;
                            despacho.TOTAL_BULTOS = floatBulto;
                            despacho.PESO_BRUTO = floatBruto;
                            despacho.PESO_GUIA = floatPeso;
                            despacho.ConsultaID = consulta.ID;
                            // Rows are stored unprocessed; setting Procesado on them is left to a
                            // later step, not this parser.
                            despacho.Procesado = false;
                            despacho.DescripcionDespachante = item.DescDespa;
                            despacho.DescripcionImpoExpo = item.DescImpoExpo;
                            despacho.FechaEstado = fEstado;                                              
                            despacho.Estado = item.Estado;
                            despacho.Destinacion = item.Destinacion;
                            int intValue;
                            DateTime dateTimeValue;

                            // FechaArribo, Tipo and VencimientoTemporal are assigned only on a
                            // successful parse and otherwise keep the defaults of the new
                            // HistorialDespachos.
                            if (DateTime.TryParse(item.FechaArribo, CulturaEspañol, DateTimeStyles.None, out dateTimeValue))
                                despacho.FechaArribo = dateTimeValue;
                            
                            despacho.Manifiesto = item.Manifiesto;
                            despacho.MedioTransporte = item.MedioTransporte;

                             // This parse uses the current culture and integer style, so "3" gives
                             // 3, while "3,0" or an empty string leaves Tipo unset.
                             if (int.TryParse(item.Tipo, out intValue))
                                 despacho.Tipo = intValue;

                            if (DateTime.TryParse(item.VencimientoTemporal, CulturaEspañol, DateTimeStyles.None, out dateTimeValue))
                                despacho.VencimientoTemporal = dateTimeValue;
                           
                            despacho.MotivoDeAnulacion = item.MontivoDeAnulacion;
                            // There is one insert per declaration. If a later declaration of the
                            // same query throws, BorrarHistorial in the catch removes the rows
                            // already inserted here.
                            SqlFactory.getHistorialDespachoDA().Insertar(despacho);
                        }



                    }

                    //marcar consulta como procesada

                    SqlFactory.getConsultaAFIPDA().ConsultaAFIPProcesada(consulta.ID);

                }
                catch (Exception e)
                {
                    // The query stays pending; the declarations stored before the failure are
                    // removed, so a retry does not store them twice.
                    SqlFactory.getErrorServicioDA().Insertar(e.Message, e.ToString(), DateTime.Now, consulta.ID, 0, 0);
                    SqlFactory.getConsultaAFIPDA().BorrarHistorial(consulta.ID);
                }

            }   
        }

        public void ParsearConsultaBloqueos()
        {
        }

        /// <summary>
        /// Runs states first, then DJAI items, then blocks. An exception escaping
        /// ParsearConsultaEstados stops the later two steps, while ParsearConsultaVencimientos
        /// catches its own errors.
        /// </summary>
        public void ParsearConsultasAFIP()
        {
            MyLog.getLog().Debug("Parser");
            ParsearConsultaEstados();
            MyLog.getLog().Debug("Parser - Datos");

            ParsearConsultaVencimientos();
            MyLog.getLog().Debug("Parser - Vencimientos");

            ParsearConsultaBloqueos();
            MyLog.getLog().Debug("Parser - Bloqueos");

        }

    }
}
