namespace Alpha.Util.Log
{
    /// <summary>
    /// Static shorthand for MyLog's logger.
    /// </summary>
    public static class Logger
    {
        public static void Debug(string mensaje)
        {
            MyLog.getLog().Debug(mensaje);
        }

        public static void Error(string mensaje)
        {
            MyLog.getLog().Error(mensaje);
        }
    }
}
