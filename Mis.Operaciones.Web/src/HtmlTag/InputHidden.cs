namespace Mis.Operaciones.Web.HtmlTag
{
    /// <summary>
    /// A hidden input of a page, posted back as Name=Value.
    /// </summary>
    public class InputHidden
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
