/*
 * Reads and writes two saved settings through Registro, filed under the running executable's file
 * name and the section "Parametros". Each getter reads the store again on every call and keeps the
 * result in its static field. Each setter saves the value first and then updates the field.
 */
using System;
using System.Diagnostics;
using Alpha.Util;
using System.IO;

namespace Mis.Operaciones.Apps
{
    public class RegSettings
    {
        private static string desde;
        public static string Desde
        {
            get 
            {
                // The key is the executable's file name, such as "App.exe", so each program keeps
                // its own values.
                string _processName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                // The default is today minus one month, in the current culture's short date
                // format. AddMonths clamps the day, so 31 March gives the last day of February.
                desde = Registro.GetSettingVB(_processName,"Parametros","Desde",DateTime.Now.AddMonths(-1).ToShortDateString());
                return desde;
            }
            set 
            {
                string _processName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                Registro.SaveSetting(_processName,"Parametros","Desde",value);
                desde = value;
            }
        }
        private static int fechaInicial;
        public static int FechaInicial
        {
            get
            {
                string _processName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                // The stored text must parse as an integer. A non-numeric value throws. The
                // default "0" gives 0.
                fechaInicial = Convert.ToInt32(Registro.GetSettingVB(_processName, "Parametros", "FechaInicial", "0"));
                return fechaInicial;
            }
            set
            {
                string _processName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                Registro.SaveSetting(_processName, "Parametros", "FechaInicial", value.ToString());
                fechaInicial = value;
            }
        }
    }

}
