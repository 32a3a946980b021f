/*
 * Stores XML replies with Bd.Consulta under the type number used for that kind of reply, runs the
 * matching ParserConsulta pass and reads back what it wrote. Pendiente tells whether a reply is
 * still not marked processed. Good records, an error reply, malformed XML and replies where one
 * record fails are covered, the last leaving nothing stored.
 */
using System;
using Alpha.Operaciones.Carga.Parser;
using Mis.Operaciones.ParserXml;
using Xunit;

namespace MisOperaciones.Tests
{
    /// <summary>Replies stored as ConsultaAFIP rows, read by ParserConsulta through ParserXml.</summary>
    public class ParserConsultaTest
    {
        private static bool Pendiente(int consulta)
        {
            // A missing id makes the scalar null and the unboxing throws, so the id must exist.
            return !(bool)Bd.Escalar("SELECT procesado FROM consultaafip WHERE id = @p0", consulta);
        }

        [Fact]
        public void Declaraciones_DosRegistrosUnErrorYUnaRespuestaMalFormada()
        {
            // Decimals use a comma and thousands a dot, dates day/month/year: 1.500,50 must read
            // 1500.5 and 05/03/2024 March 5.
            int dos = Bd.Consulta(1, "<Declaraciones>"
                + "<Declaracion><Valor>PAR001</Valor><CuitDespa>20111111112</CuitDespa><Estado>OFICIALIZADO</Estado>"
                + "<FechaOficializacion>05/03/2024</FechaOficializacion><FobImporte>1.500,50</FobImporte>"
                + "<PesoBruto>120,5</PesoBruto><Tipo>2</Tipo><Destinacion>IC04</Destinacion></Declaracion>"
                + "<Declaracion><Valor>PAR002</Valor><FechaOficializacion>sin fecha</FechaOficializacion></Declaracion>"
                + "</Declaraciones>");
            string error = "<Error><Codigo>12</Codigo><Mensaje>No hay datos</Mensaje></Error>";
            // An error reply is expected to be marked processed with no history rows.
            int conError = Bd.Consulta(1, error);
            // Truncated XML is expected to stay pending and leave one row in errorservicio
            // instead.
            int malFormada = Bd.Consulta(1, "<Declaraciones><Declaracion>");

            // One pass is expected to handle all three pending replies.
            new ParserConsulta().ParsearConsultaEstados();

            Assert.False(Pendiente(dos));
            // Two rows for two declarations, the one with the unreadable date included.
            Assert.Equal(2L, Bd.Escalar("SELECT count(*) FROM historialdespachos WHERE consultaid = @p0", dos));
            Assert.Equal(new DateTime(2024, 3, 5), Bd.Escalar("SELECT fecha_oficializacion FROM historialdespachos WHERE nrodespacho = 'PAR001'"));
            Assert.Equal(1500.5f, Bd.Escalar("SELECT fob FROM historialdespachos WHERE nrodespacho = 'PAR001'"));
            Assert.Equal(120.5f, Bd.Escalar("SELECT peso_bruto FROM historialdespachos WHERE nrodespacho = 'PAR001'"));
            Assert.Equal(2, Bd.Escalar("SELECT tipo FROM historialdespachos WHERE nrodespacho = 'PAR001'"));
            // PAR002's date text cannot be read, so its row holds a null date.
            Assert.Equal(DBNull.Value, Bd.Escalar("SELECT fecha_oficializacion FROM historialdespachos WHERE nrodespacho = 'PAR002'"));

            // HasError reads the code and message out of an Error element.
            ParseMsg msg = new ParserXml().HasError(error);
            Assert.Equal(12, msg.codigo);
            Assert.Equal("No hay datos", msg.mensaje);
            Assert.False(Pendiente(conError));
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachos WHERE consultaid = @p0", conError));

            Assert.True(Pendiente(malFormada));
            Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM errorservicio WHERE consultaid = @p0", malFormada));

            // The second declaration cannot be stored: the query stays pending with nothing stored.
            int mitad = Bd.Consulta(1, "<Declaraciones><Declaracion><Valor>PAR003</Valor></Declaracion>"
                + "<Declaracion><Valor>PAR004</Valor><CuitDespa>20111111112 y 20222222223</CuitDespa></Declaracion></Declaraciones>");
            new ParserConsulta().ParsearConsultaEstados();
            // PAR003 alone could be stored, yet none of the reply is kept.
            Assert.True(Pendiente(mitad));
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachos WHERE consultaid = @p0", mitad));
        }

        [Fact]
        public void SeguimientoDjai_UnItemPorRegistro()
        {
            // One item whose declarado of 1.234,56 must read 1234.56.
            int djai = Bd.Consulta(4, "<SeguimientosDjai><SeguimientoDjai><iddtext>DJA001</iddtext><num_item>1</num_item>"
                + "<num_subitem>2</num_subitem><codproducto>P1</codproducto><ncm>8471.30.12</ncm><estado>SALIDA</estado>"
                + "<declarado>1.234,56</declarado><disponible>1.000,00</disponible>"
                + "<fec_oficializa>10/02/2024</fec_oficializa><fec_vencimiento>10/08/2024</fec_vencimiento>"
                + "</SeguimientoDjai></SeguimientosDjai>");

            new ParserConsulta().ParsearConsultaVencimientos();

            Assert.False(Pendiente(djai));
            Assert.Equal(1234.56m, Bd.Escalar("SELECT declarado FROM historialdespachositems WHERE consultaid = @p0 AND nrodespacho = 'DJA001' AND nroitem = '1' AND nrosubitem = '2'", djai));
            Assert.Equal(1000m, Bd.Escalar("SELECT disponible FROM historialdespachositems WHERE consultaid = @p0", djai));
            // fec_vencimiento 10/08/2024 is day 10 of August.
            Assert.Equal(new DateTime(2024, 8, 10), Bd.Escalar("SELECT fechavencimiento FROM historialdespachositems WHERE consultaid = @p0", djai));

            // The second item cannot be stored: the query stays pending with no item stored.
            int mitad = Bd.Consulta(4, "<SeguimientosDjai><SeguimientoDjai><iddtext>DJA002</iddtext></SeguimientoDjai>"
                + "<SeguimientoDjai><iddtext>DJA003</iddtext><num_item>" + new string('1', 60) + "</num_item></SeguimientoDjai></SeguimientosDjai>");
            new ParserConsulta().ParsearConsultaVencimientos();
            // Nothing of DJA002 is kept either, so one reply's items are expected to be stored all
            // together or not at all.
            Assert.True(Pendiente(mitad));
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0", mitad));
        }
    }
}
