/*
 * Reads HTML on top of the Parse base class: Parse hands back text characters, and when '<' starts
 * a tag (a letter, '!' or '/') it reads the whole tag into m_tag and the attribute list and
 * returns '\0'. The next tag clears both, so callers copy it with GetTag or rebuild its text with
 * BuildTag first.
 */
using System;

namespace Mis.Operaciones.Web.ParseHtml
{
	public class ParseHTML : Parse
	{

        /// <summary>
        /// Clones each attribute so the copy survives the next ParseTag clearing the list.
        /// </summary>
        public AttributeList GetTag()
        {
            AttributeList attributes = new AttributeList();
            attributes.Name = m_tag;

            foreach (Attribute att in List)
            {
                attributes.Add((Attribute)att.Clone());
            }

            return attributes;
        }

        public string BuildTag()
		{
			string tag = "<";

			tag +=   m_tag;

			// Stops at the first null entry; e.g. Name href, Value a.html, Delim '"' adds
			// href="a.html", while a null Value writes only the delimited name.
			for(int i = 0; this[i] != null; i++)
			{
				tag +=  " ";

				if(this[i].Value == null)
				{
					if(this[i].Delim != '\0')
						tag += this[i].Delim;

					tag +=  this[i].Name;

					if(this[i].Delim != '\0')
						tag += this[i].Delim;
				}
				else
				{
					tag += this[i].Name;

					if(this[i].Value != null)
					{
						tag += "=";

						if(this[i].Delim != '\0')
							tag += this[i].Delim;

						tag +=  this[i].Value;

						if(this[i].Delim != '\0')
							tag += this[i].Delim;
					}
				}

			}

			tag += ">";

			return tag;
		}

		protected void ParseTag()
		{
			m_tag = "";

			Clear();

			// A comment "<!-- x -->" yields the name "!-- x --" with '\r' dropped and no
			// attributes; the three Advance calls skip "-->".
			if(GetCurrentChar() == '!' && GetCurrentChar(1) == '-' && GetCurrentChar(2) == '-')
			{
				while(Eof() == false)
				{
					if(GetCurrentChar() == '-' && GetCurrentChar(1) == '-' && GetCurrentChar(2) == '>')
						break;

					if(GetCurrentChar() != '\r')
						m_tag += GetCurrentChar();

					Advance();
				}

				m_tag += "--";

				Advance();
				Advance();
				Advance();

				ParseDelim = '\0';
				
				return;
			}
			else
			{
				while(Eof() == false)
				{
					//this takes care of the situation where the
					//tag name contains / characters at the
					//begining such as </html
					if(IsWhiteSpace(GetCurrentChar()) == true || GetCurrentChar() == '>')
						break;

					m_tag += GetCurrentChar();

					Advance();
				}
			}

			EatWhiteSpace();

			// Reset per attribute so no value or delimiter carries over; a name followed directly
			// by '>' is added with no value.
			while(GetCurrentChar() != '>')
			{
				ParseName = "";
				ParseValue = "";
				ParseDelim = '\0';

				ParseAttributeName();

				if(GetCurrentChar() == '>')
				{
					AddAttribute();
					break;
				}

				ParseAttributeValue();
				AddAttribute();
			}

			Advance();
		}

        public char Parse()
        {
            if (GetCurrentChar() == '<')
            {
                Advance();

                char char_ = Char.ToUpper(this.GetCurrentChar());
                if ((char_ >= 'A' && char_ <= 'Z') || char_ == '!' || char_ == '/')
                {
                    this.ParseTag();
                    return '\0';
                }
                else
                {
                    // The '<' was already passed; the next call reads the character after it.
                    return '<';
                }

            }
            else
            {
               return this.AdvanceCurrentChar();
            }
        }

	}
}
