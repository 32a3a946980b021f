using System;

namespace Mis.Operaciones.Web.ParseHtml
{
    /// <summary>
    /// The character scanner under ParseHTML: walks Source one character at a time and reads a
    /// tag's attributes into ParseName, ParseValue and ParseDelim, then into the list.
    /// </summary>
    public class Parse : AttributeList
    {
        private string m_source = "";
        private int m_index;
        protected string m_tag;

        /// <summary>The page to scan; setting it starts again from its first character.</summary>
        public string Source
        {
            get { return m_source; }
            set
            {
                m_source = value ?? "";
                m_index = 0;
            }
        }

        public string ParseName { get; set; }
        public string ParseValue { get; set; }
        public char ParseDelim { get; set; }

        public bool Eof()
        {
            return m_index >= m_source.Length;
        }

        /// <summary>'\0' past the end of the page.</summary>
        public char GetCurrentChar()
        {
            return GetCurrentChar(0);
        }

        public char GetCurrentChar(int peek)
        {
            return m_index + peek < m_source.Length ? m_source[m_index + peek] : '\0';
        }

        public void Advance()
        {
            m_index++;
        }

        public char AdvanceCurrentChar()
        {
            char c = GetCurrentChar();
            Advance();
            return c;
        }

        public bool IsWhiteSpace(char c)
        {
            return c == ' ' || c == '\t' || c == '\r' || c == '\n';
        }

        public void EatWhiteSpace()
        {
            while (!Eof() && IsWhiteSpace(GetCurrentChar()))
                Advance();
        }

        /// <summary>Reads a name up to whitespace, '=' or '&gt;'. A page that ends inside a tag throws.</summary>
        public void ParseAttributeName()
        {
            EatWhiteSpace();
            if (Eof())
                throw new FormatException("La página termina dentro de la etiqueta " + m_tag);
            while (!Eof() && !IsWhiteSpace(GetCurrentChar()) && GetCurrentChar() != '=' && GetCurrentChar() != '>')
            {
                ParseName += GetCurrentChar();
                Advance();
            }
            EatWhiteSpace();
        }

        /// <summary>
        /// Reads "=value" in double or single quotes, or unquoted up to whitespace or '&gt;'; the
        /// value is kept raw. Without '=' the attribute has no value (null).
        /// </summary>
        public void ParseAttributeValue()
        {
            if (GetCurrentChar() != '=')
            {
                ParseValue = null;
                return;
            }
            Advance();
            EatWhiteSpace();
            if (GetCurrentChar() == '"' || GetCurrentChar() == '\'')
            {
                ParseDelim = AdvanceCurrentChar();
                while (!Eof() && GetCurrentChar() != ParseDelim)
                    ParseValue += AdvanceCurrentChar();
                Advance();
            }
            else
            {
                while (!Eof() && !IsWhiteSpace(GetCurrentChar()) && GetCurrentChar() != '>')
                    ParseValue += AdvanceCurrentChar();
            }
            EatWhiteSpace();
        }

        public void AddAttribute()
        {
            Add(new Attribute(ParseName, ParseValue, ParseDelim));
        }
    }
}
