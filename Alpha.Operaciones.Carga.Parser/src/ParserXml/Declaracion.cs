namespace Mis.Operaciones.ParserXml
{
    /// <summary>
    /// One declaration of the declarations report, every field as the report shows it; Valor is
    /// the despacho number.
    /// </summary>
    public class Declaracion
    {
        public string Valor, CuitDespa, DescDespa, CuitImpoExpo, DescImpoExpo, Via, Estado, FechaEstado,
            FechaOficializacion, Canal, DescVendedor, CondicionVenta, DescCondicionVenta, FobImporte, FobMoneda,
            FleteImporte, FleteMoneda, SeguroImporte, SeguroMoneda, AgenteTransporte, Transporte,
            DocumentoTransporte, TotalBultos, PesoBruto, PesoGuia, Destinacion, FechaArribo, Manifiesto,
            MedioTransporte, Tipo, VencimientoTemporal, MontivoDeAnulacion;
    }
}
