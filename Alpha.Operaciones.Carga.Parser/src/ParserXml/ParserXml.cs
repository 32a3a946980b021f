using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Mis.Operaciones.ParserXml
{
    /// <summary>
    /// Reads the XML replies of the customs portal's reports, as stored in ConsultaAFIP.XML. One
    /// element per record under the root, one child per field, named as the fields of Declaracion
    /// and SeguimientoDjai; values are display text: dates day-first, amounts with a decimal
    /// comma. Fields that are missing stay null; unknown children are ignored.
    ///
    /// Declarations report (query type 1):
    ///   &lt;Declaraciones&gt;
    ///     &lt;Declaracion&gt;
    ///       &lt;Valor&gt;24001IC04000123A&lt;/Valor&gt; &lt;CuitDespa&gt;20111111112&lt;/CuitDespa&gt;
    ///       &lt;FechaOficializacion&gt;05/03/2024&lt;/FechaOficializacion&gt; &lt;FobImporte&gt;1.500,50&lt;/FobImporte&gt; ...
    ///     &lt;/Declaracion&gt;
    ///   &lt;/Declaraciones&gt;
    /// DJAI follow-up (query type 4):
    ///   &lt;SeguimientosDjai&gt;
    ///     &lt;SeguimientoDjai&gt;&lt;iddtext&gt;...&lt;/iddtext&gt; &lt;num_item&gt;1&lt;/num_item&gt; ...&lt;/SeguimientoDjai&gt;
    ///   &lt;/SeguimientosDjai&gt;
    /// Error reply, for either report:
    ///   &lt;Error&gt;&lt;Codigo&gt;12&lt;/Codigo&gt;&lt;Mensaje&gt;...&lt;/Mensaje&gt;&lt;/Error&gt;
    ///
    /// A reply that is not well-formed XML throws XmlException.
    /// </summary>
    public class ParserXml
    {
        /// <summary>codigo 0 for a report; for an error reply its Codigo (-1 when it has none) and Mensaje.</summary>
        public ParseMsg HasError(string xml)
        {
            XmlElement raiz = Cargar(xml).DocumentElement;
            if (raiz.Name != "Error")
                return new ParseMsg();
            int codigo;
            int.TryParse(Texto(raiz, "Codigo"), out codigo);
            return new ParseMsg { codigo = codigo == 0 ? -1 : codigo, mensaje = Texto(raiz, "Mensaje") };
        }

        public List<Declaracion> parse(string xml)
        {
            return Registros<Declaracion>(xml, "Declaracion");
        }

        public List<SeguimientoDjai> parseXmlSeguimientoDjai(string xml)
        {
            return Registros<SeguimientoDjai>(xml, "SeguimientoDjai");
        }

        private static List<T> Registros<T>(string xml, string elemento) where T : new()
        {
            var lista = new List<T>();
            foreach (XmlElement registro in Cargar(xml).DocumentElement.SelectNodes(elemento))
            {
                T item = new T();
                foreach (XmlNode campo in registro.ChildNodes)
                {
                    FieldInfo f = typeof(T).GetField(campo.Name);
                    if (f != null)
                        f.SetValue(item, campo.InnerText.Trim());
                }
                lista.Add(item);
            }
            return lista;
        }

        private static XmlDocument Cargar(string xml)
        {
            var documento = new XmlDocument { XmlResolver = null };
            documento.LoadXml(xml);
            return documento;
        }

        private static string Texto(XmlElement padre, string hijo)
        {
            XmlNode nodo = padre.SelectSingleNode(hijo);
            return nodo == null ? null : nodo.InnerText.Trim();
        }
    }
}
