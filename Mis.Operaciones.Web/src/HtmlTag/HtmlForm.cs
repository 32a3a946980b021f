namespace Mis.Operaciones.Web.HtmlTag
{
    /// <summary>
    /// A form of a page: where and how it is submitted.
    /// </summary>
    public class HtmlForm
    {
        public string Name { get; set; }
        public string Action { get; set; }
        public string Method { get; set; }
    }
}
