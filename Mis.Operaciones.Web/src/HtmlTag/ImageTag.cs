/*
 * Holds one image source string, which stays null until assigned.
 */
namespace Mis.Operaciones.Web.HtmlTag
{
    public class ImageTag
    {
        public string src;

        public ImageTag()
        {
        }
    }
}
