using System;
using Alpha.Util;
using log4net;
using log4net.Config;

namespace Mis.Operaciones.Web
{
    /// <summary>
    /// Settings for uploads and connections. The static fields live in memory for the whole
    /// process, and the string getters read configuration entries by key.
    /// </summary>
    public class Configuracion : ConfiguracionBase
    {
        /// <summary>
        /// These defaults apply until a setter runs. Every caller in the process shares the same
        /// value.
        /// </summary>
        private static int _PacketSize = 4;
        private static int _DelayUpload = 0;
        private static bool _KeepAlive = false;
        private static bool _DoAfipDummy = false;
        private static string _HostDummy = "localhost:50750";

        /// <summary>
        /// Under Mono, System.Web reads its encoder from the web configuration the first time the
        /// portal client encodes a value, and the program's own config (its connection string) is
        /// gone from then on. Every request reads these settings first, so the encoder is given
        /// here and none is read.
        /// </summary>
        static Configuracion()
        {
            System.Web.Util.HttpEncoder.Current = System.Web.Util.HttpEncoder.Default;
        }

        /// <summary>
        /// Sets the host used when getDoAfipDummy() is true, in "host:port" form like the default.
        /// </summary>
        public static void setHostDummy(string hostDummy) {
            _HostDummy = hostDummy;;
        }

        public static string getHostDummy() {
            return _HostDummy;
        }

        public static void setDoAfipDummy(bool doAfipDummy) {
            _DoAfipDummy = doAfipDummy;
        }

        public static bool getDoAfipDummy() {
            return _DoAfipDummy;
        }

        /// <summary>
        /// The address a request goes to: the portal's own when getDoAfipDummy() is false, else the
        /// same path and query on http://getHostDummy().
        /// </summary>
        public static string getUrl(string url) {
            if (!_DoAfipDummy)
                return url;
            return "http://" + _HostDummy + url.Substring(url.IndexOf('/', url.IndexOf("://") + 3));
        }

        /// <summary>
        /// The value is stored unchanged, with no range check.
        /// </summary>
        public static void setDelayUpload(int value)
        {
            _DelayUpload = value;
        }

        public static int getDelayUpload()
        {
            return _DelayUpload;
        }

        public static void setPacketSize(int size) {
            _PacketSize = size;
        }

        public static int getPacketSize() {
            return _PacketSize;
        }

        public static void setKeepAlive(bool value) {
            _KeepAlive = value;
        }

        public static bool getKeepAlive()
        {
            return _KeepAlive;
        }

        public static String getCarpetaDestino()
        {
            String result;
            // The configuration is read again on every call, so a changed file is picked up the
            // next time a getter runs.
            ConfiguracionBase.confReader();
            result = ConfiguracionBase.getConfigString("CarpetaDestino");
            return result;
        }

        public static int getVersionEstados()
        {
            int result;
            ConfiguracionBase.confReader();
            String strVersionEstados = ConfiguracionBase.getConfigString("VersionEstados");
            // Convert.ToInt32 returns 0 for a null entry and throws FormatException for text that
            // is not an integer.
            result = Convert.ToInt32(strVersionEstados);
            return result;
        }

        /// <summary>
        /// Parses the "GenerarTerceros" key. The local variable name is reused from
        /// getVersionEstados.
        /// </summary>
        public static int getGenerarTerceros()
        {
            int result;
            ConfiguracionBase.confReader();
            String strVersionEstados = ConfiguracionBase.getConfigString("GenerarTerceros");
            result = Convert.ToInt32(strVersionEstados);
            return result;
        }


    }
}
