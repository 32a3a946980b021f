/*
 * Plain property classes whose members mirror JSON keys: a portal entry holding adherido and a
 * nested servicion record, and a sign and token credential pair. Every member is a string, so
 * values are kept as text as received.
 */
namespace Mis.Operaciones.Web.ParseHtml
{
    public class JsonPortalMisOper
    {
        public string adherido { get; set; }
        public servicion servicio { get; set; }
    }

    public class servicion
    {
        public string borrable { get; set; }
        public string buttontext { get; set; }
        public string delegable { get; set; }
        public string descriptiontext { get; set; }
        public string dn { get; set; }
        public string hasFilter { get; set; }
        public string nivel { get; set; }
        public string offline { get; set; }
        public string orgName { get; set; }
        public string pedible { get; set; }
        public string presencial { get; set; }
        public string serviceName { get; set; }
        public string serviceType { get; set; }
        public string ticketversion { get; set; }
        public string url { get; set; }
        public string visible { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword default serve as the property name.
        /// </summary>
        public string @default { get; set; }
    }

    public class JsonPortalMisOperCredential
    {
        public string sign { get; set; }
        public string token { get; set; }
    }

}
