/*
 * Groups a form with two hidden inputs for a token and a sign, all created up front.
 */
namespace Mis.Operaciones.Web.HtmlTag
{
    public class SelectSystem
    {
        public HtmlForm myform;
        public InputHidden hiddenToken;
        public InputHidden hiddenSign;

        public SelectSystem() {
            myform = new HtmlForm();
            hiddenToken = new InputHidden();
            hiddenSign = new InputHidden();
        }
    }
}
