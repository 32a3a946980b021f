/*
 * Holds the description of one column's type as four text values: data type name, maximum size,
 * numeric precision and numeric scale. Every value is a string, so numbers stay unparsed, and any
 * value never set stays null.
 */
namespace BaseDatos
{
    public class TipoColumna
    {
        private string c_TipoDato;
        public string TipoDato
        {
            get { return c_TipoDato; }
            set { c_TipoDato = value; }
        }
        private string c_TamañoMaximo;
        public string TamañoMaximo
        {
            get { return c_TamañoMaximo; }
            set { c_TamañoMaximo = value; }
        }
        private string c_PrecisionNumerica;
        public string PrecisionNumerica
        {
            get { return c_PrecisionNumerica; }
            set { c_PrecisionNumerica = value; }
        }
        private string c_EscalaNumerica;
        public string EscalaNumerica
        {
            get { return c_EscalaNumerica; }
            set { c_EscalaNumerica = value; }
        }
    }
}
