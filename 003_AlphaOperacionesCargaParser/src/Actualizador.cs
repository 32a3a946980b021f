using Alpha.Util.Log;


namespace Alpha.Operaciones.Carga.Parser
{
    /// <summary>
    /// Runs the three update steps in a fixed order and logs a debug line after each one finishes,
    /// so the log shows the last step reached.
    /// </summary>
    public class Actualizador
    {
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

        public void ActualizarEstados()
        {

        }

        public void ActualizarVencimientos()
        {

        }

        public void ActualizarBloqueos()
        {

        }
    }
}
