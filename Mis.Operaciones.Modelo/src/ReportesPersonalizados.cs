/*
 * A saved custom report: its name, its field list as one string, notes, and who created and last
 * changed it and when.
 */
using System;

namespace Mis.Operaciones.Modelo
{
    public class ReportesPersonalizados
    {
        private int _ID;
        private int _CreadoPor;
        /// <summary>
        /// Both timestamps start at the local clock when the object is built. A new report shows
        /// its creation moment for both until real values are assigned.
        /// </summary>
        private DateTime _Creadoel = DateTime.Now;
        private int _ModificadoPor;
        private DateTime _ModificadoEl = DateTime.Now;
        private string _Nombre;
        private string _Campos;
        private string _Notas;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int CreadoPor
        {
            get { return _CreadoPor; }
            set { _CreadoPor = value; }
        }
        public DateTime Creadoel
        {
            get { return _Creadoel; }
            set { _Creadoel = value; }
        }
        public int ModificadoPor
        {
            get { return _ModificadoPor; }
            set { _ModificadoPor = value; }
        }
        public DateTime ModificadoEl
        {
            get { return _ModificadoEl; }
            set { _ModificadoEl = value; }
        }
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
        /// <summary>
        /// The chosen fields are one string rather than a collection of CampoReporte, so whoever
        /// reads it must split it the same way it was written.
        /// </summary>
        public string Campos
        {
            get { return _Campos; }
            set { _Campos = value; }
        }
        public string Notas
        {
            get { return _Notas; }
            set { _Notas = value; }
        }

        /// <summary>
        /// Returns the report name, or null if none was set.
        /// </summary>
        public override string ToString()
        {
            return _Nombre;
        }
    }
}
