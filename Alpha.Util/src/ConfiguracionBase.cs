using System.Configuration;

namespace Alpha.Util
{
    /// <summary>
    /// Base of a program's settings classes: reads the appSettings of the program's config file.
    /// </summary>
    public class ConfiguracionBase
    {
        /// <summary>Reads the appSettings section again, so a changed file is picked up.</summary>
        public static void confReader()
        {
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>The setting's value, or null when the key is not there.</summary>
        public static string getConfigString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
