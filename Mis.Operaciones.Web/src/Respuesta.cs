namespace Mis.Operaciones.Web
{
    /// <summary>
    /// Outcome of a portal step: Code 0 when it went well, otherwise the step's error code, with
    /// the portal's or the parser's message.
    /// </summary>
    public class Respuesta
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
