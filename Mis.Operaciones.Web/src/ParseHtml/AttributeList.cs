using System;
using System.Collections.Generic;

namespace Mis.Operaciones.Web.ParseHtml
{
    /// <summary>
    /// A tag's name and its attributes, found by position or by name (ignoring case); a missing
    /// one gives null.
    /// </summary>
    public class AttributeList
    {
        private readonly List<Attribute> m_list = new List<Attribute>();

        public string Name { get; set; }

        public List<Attribute> List
        {
            get { return m_list; }
        }

        public void Add(Attribute attribute)
        {
            m_list.Add(attribute);
        }

        public void Clear()
        {
            m_list.Clear();
        }

        public Attribute this[int index]
        {
            get { return index < m_list.Count ? m_list[index] : null; }
        }

        public Attribute this[string name]
        {
            get { return m_list.Find(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
