/*
 * Carries one stored-procedure parameter: its name, value, SQL type and direction. These are set
 * either through the four-argument constructor or one property at a time after the empty
 * constructor. Inside clsSQL the name clsParametro resolves to clsSQL's own nested type, so the
 * parameter list in clsSQL holds that type, not this class.
 */
using System.Data;

namespace BaseDatos
{
    public class clsParametro
    {
        #region PROPIEDADES
        private string c_Nombre;
        public string Nombre
        {
            get { return c_Nombre; }
            set { c_Nombre = value; }
        }

        private object c_Valor;
        public object Valor
        {
            get { return c_Valor; }
            set { c_Valor = value; }
        }

        private SqlDbType c_Tipo;
        public SqlDbType Tipo
        {
            get { return c_Tipo; }
            set { c_Tipo = value; }
        }

        private ParameterDirection c_Direccion;
        public ParameterDirection Direccion
        {
            get { return c_Direccion; }
            set { c_Direccion = value; }
        }
        #endregion

        public clsParametro(string Nombre,object Valor, SqlDbType Tipo, ParameterDirection Direccion)
        {
            this.Nombre = Nombre;
            this.Valor = Valor;
            this.Tipo = Tipo;
            this.Direccion = Direccion;
        }

        public clsParametro()
        {
          
        }
    }
}
