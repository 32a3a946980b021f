/*
 * Gives typed access to the toolbar images embedded in the assembly, read through one
 * ResourceManager that is created on first use.
 */
using System.Drawing;
using System.Resources;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// The images of Resources.resx: the list and edit forms' toolbar icons (blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Mis.Operaciones.Apps.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// GetObject returns null for a name that is not there, and the cast keeps it null, so a
        /// missing image leaves its button without one.
        /// </summary>
        internal static Bitmap Agregar_32 { get { return (Bitmap)ResourceManager.GetObject("Agregar_32"); } }
        internal static Bitmap Borrar_32 { get { return (Bitmap)ResourceManager.GetObject("Borrar_32"); } }
        internal static Bitmap Open_32 { get { return (Bitmap)ResourceManager.GetObject("Open_32"); } }
        internal static Bitmap Select_32 { get { return (Bitmap)ResourceManager.GetObject("Select_32"); } }
        internal static Bitmap Salir_32 { get { return (Bitmap)ResourceManager.GetObject("Salir_32"); } }
        internal static Bitmap Actualizar_32 { get { return (Bitmap)ResourceManager.GetObject("Actualizar_32"); } }
    }
}
