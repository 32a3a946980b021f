/*
 * Opens the given URL in a new browser process started through the shell. Disposing the Process
 * object after Start releases only its handle and leaves the browser running.
 */
using System.Diagnostics;

namespace Mis.Util.LiveUpdate
{
    public static class Helper
    {
        public static void executeIExplore(string paramUrl)
        {
            using (Process procesoIExplore = new Process())
            {
                procesoIExplore.StartInfo.UseShellExecute = true;
                procesoIExplore.StartInfo.FileName = "iexplore";
                procesoIExplore.StartInfo.Arguments = paramUrl;
                procesoIExplore.Start();
            }
        }

    }
}
