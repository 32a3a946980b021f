using log4net;
using log4net.Config;

namespace Alpha.Util.Log
{
    /// <summary>
    /// The program's one log4net logger, configured on first use from the log4net section of the
    /// application's config file.
    /// </summary>
    public static class MyLog
    {
        private static ILog log;

        public static ILog getLog()
        {
            if (log == null)
            {
                XmlConfigurator.Configure();
                log = LogManager.GetLogger(typeof(MyLog));
            }
            return log;
        }
    }
}
