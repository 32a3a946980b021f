/*
 * Pairs a page's form with its hidden jwt input for reposting.
 */
namespace Mis.Operaciones.Web.HtmlTag
{
    public class SelectPortalCf
    {


        public HtmlForm form;
        public InputHidden input;



    }
}
