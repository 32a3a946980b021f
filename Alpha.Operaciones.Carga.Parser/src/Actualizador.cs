using System;
using Alpha.Util.Log;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;
using Mis.Operaciones.Modelo;


namespace Alpha.Operaciones.Carga.Parser
{
    /// <summary>
    /// Runs the three update steps in a fixed order and logs a debug line after each one finishes,
    /// so the log shows the last step reached.
    /// </summary>
    public class Actualizador
    {
        /// <summary>
        /// The queries carry no company (ConsultaAFIP.Empresa is never read), so the rows go to
        /// company 0.
        /// </summary>
        private const int SinEmpresa = 0;

        public void ActualizarDatos()
        {
            MyLog.getLog().Debug("Actualizador Datos");

            ActualizarEstados();
            MyLog.getLog().Debug("Actualizador Datos - Fin Estados");

            ActualizarVencimientos();
            MyLog.getLog().Debug("Actualizador Datos - Fin Vencimientos");

            ActualizarBloqueos();
            MyLog.getLog().Debug("Actualizador Datos - Fin Bloqueos");

        }

        /// <summary>
        /// Moves each declaration read from the replies into the operation of its number, for the
        /// user of the query that brought it, records a state the operation had not had before,
        /// and marks the declaration processed. One that fails is recorded in ErrorServicio and
        /// stays pending.
        /// </summary>
        public void ActualizarEstados()
        {
            HistorialDespachoDA historialDA = SqlFactory.getHistorialDespachoDA();
            DespachoDA despachoDA = SqlFactory.getDespachoDA();
            foreach (HistorialDespachos historial in historialDA.SeleccionarPendientes())
            {
                try
                {
                    ConsultaAFIP consulta = SqlFactory.getConsultaAFIPDA().SeleccionarPorID(historial.ConsultaID);
                    int despachoID = historialDA.ActualizarDespacho(historial, consulta.UsuarioID, SinEmpresa);
                    if (historial.Estado != null && !despachoDA.SeleccionarCambiosEstadoDespacho(despachoID).Exists(c => c.ESTADO == historial.Estado))
                        despachoDA.InsertarCambioEstado(historial.FechaEstado, historial.Estado, despachoID);
                    historialDA.ActualizarEstadoHistorialDespacho(historial.ID);
                }
                catch (Exception e)
                {
                    SqlFactory.getErrorServicioDA().Insertar(e.Message, e.ToString(), DateTime.Now, historial.ConsultaID, historial.ID, 0);
                }
            }
        }

        /// <summary>
        /// The same for the DJAI items: each goes into the operation items of its despacho, item
        /// and subitem.
        /// </summary>
        public void ActualizarVencimientos()
        {
            HistorialDespachoItemDA itemDA = SqlFactory.getHistorialDespachoItemDA();
            foreach (HistorialDespachosItems item in itemDA.SeleccionarPendientes())
            {
                try
                {
                    ConsultaAFIP consulta = SqlFactory.getConsultaAFIPDA().SeleccionarPorID(item.ConsultaID);
                    itemDA.Actualizar(item.NroDespacho, item.NroItem, item.NroSubitem, item.FechaOficializacion, item.FechaVencimiento,
                        item.UnidadMedida, item.NCM, item.Estado, item.Disponible, item.Declarado, item.CodProducto, consulta.UsuarioID, SinEmpresa);
                    itemDA.ActualizarEstado(item.ID);
                }
                catch (Exception e)
                {
                    SqlFactory.getErrorServicioDA().Insertar(e.Message, e.ToString(), DateTime.Now, item.ConsultaID, 0, item.ID);
                }
            }
        }

        public void ActualizarBloqueos()
        {

        }
    }
}
