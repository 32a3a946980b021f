using System;

namespace Mis.Operaciones.Web.ParseHtml
{
    /// <summary>
    /// One attribute of a tag as written: its name, its raw value (null when it has none) and the
    /// quote around the value ('\0' when unquoted).
    /// </summary>
    public class Attribute : ICloneable
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public char Delim { get; set; }

        public Attribute(string name, string value, char delim)
        {
            Name = name;
            Value = value;
            Delim = delim;
        }

        public object Clone()
        {
            return new Attribute(Name, Value, Delim);
        }
    }
}
