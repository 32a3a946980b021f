namespace Mis.Operaciones.ParserXml
{
    /// <summary>
    /// What ParserXml.HasError found: codigo 0 when the reply is not an error, else the error's
    /// code and message.
    /// </summary>
    public class ParseMsg
    {
        public int codigo;
        public string mensaje;
    }
}
