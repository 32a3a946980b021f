/*
 * Holds a form, five hidden inputs named after the ASP.NET Web Forms postback fields, and a list
 * of option items; the constructor creates every member, so none starts null and the list starts
 * empty.
 */
using System.Collections.Generic;

namespace Mis.Operaciones.Web.HtmlTag
{
    public class EntradaUsuarioExterno
    {
        public HtmlForm form;

        public InputHidden __EVENTTARGET;
        public InputHidden __EVENTARGUMENT;
        public InputHidden __LASTFOCUS;
        public InputHidden __VIEWSTATE;
        public InputHidden __EVENTVALIDATION;

        public List<ItemOptionSelec> itemsCuitDespachantes;

        public EntradaUsuarioExterno()
        {
            form = new HtmlForm();
            __EVENTTARGET = new InputHidden();
            __EVENTARGUMENT = new InputHidden();
            __LASTFOCUS = new InputHidden();
            __VIEWSTATE = new InputHidden();
            __EVENTVALIDATION = new InputHidden();
            itemsCuitDespachantes = new List<ItemOptionSelec>();
        }

    }
}
