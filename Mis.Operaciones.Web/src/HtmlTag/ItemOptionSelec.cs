/*
 * Pairs an option value with its descriptive text, both empty unless given.
 */
using System;

namespace Mis.Operaciones.Web.HtmlTag
{
    public class ItemOptionSelec
    {
        String value = "";
        String descripcion = "";

        public ItemOptionSelec() { }

        /// <summary>
        /// Stores the arguments as given; a null is kept, not replaced by the empty default.
        /// </summary>
        public ItemOptionSelec(String value, String descripcion)
        {
            this.value = value;
            this.descripcion = descripcion;
        }

        public String Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public String Descripcion
        {
            get
            {
                return descripcion;
            }
            set
            {
                this.descripcion = value;
            }
        }

        /// <summary>
        /// Returns only the description, so controls that display items via ToString show the text,
        /// not the value.
        /// </summary>
        public override string ToString()
        {
            return descripcion;
        }
    }
}
