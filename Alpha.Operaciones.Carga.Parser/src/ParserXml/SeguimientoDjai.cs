namespace Mis.Operaciones.ParserXml
{
    /// <summary>
    /// One item of the DJAI follow-up report, every field as the report shows it; iddtext is the
    /// DJAI number.
    /// </summary>
    public class SeguimientoDjai
    {
        public string iddtext, num_item, num_subitem, codproducto, ncm, uni_medida, estado, declarado,
            disponible, fec_oficializa, fec_vencimiento;
    }
}
