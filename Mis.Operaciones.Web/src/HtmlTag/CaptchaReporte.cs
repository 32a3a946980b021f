/*
 * Groups a form, an image and one hidden input, all created in the constructor so none starts
 * null.
 */
namespace Mis.Operaciones.Web.HtmlTag
{
    public class CaptchaReporte
    {
        public HtmlForm myForm;
        public ImageTag myimage;
        public InputHidden hiddenviewstate;
        
        public CaptchaReporte(){
            myForm = new HtmlForm();
            myimage = new ImageTag();
            hiddenviewstate = new InputHidden();
        }

    }
}
