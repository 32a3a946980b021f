using Microsoft.VisualBasic;

namespace Alpha.Util
{
    /// <summary>
    /// Per-user settings as Visual Basic keeps them (GetSetting and SaveSetting): application,
    /// section, key.
    /// </summary>
    public static class Registro
    {
        public static string GetSettingVB(string appName, string section, string key, string defaultValue)
        {
            return Interaction.GetSetting(appName, section, key, defaultValue);
        }

        public static void SaveSetting(string appName, string section, string key, string setting)
        {
            Interaction.SaveSetting(appName, section, key, setting);
        }
    }
}
