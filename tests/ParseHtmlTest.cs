/*
 * Tests the tag parser and the page readers built on it. Etiquetas drives the parser as its
 * callers do: Parse returns 0 when it has just read a tag, which GetTag then gives, and any other
 * character is page text. The loop stops at Eof.
 */
using System.Collections.Generic;
using Mis.Operaciones.Web;
using Mis.Operaciones.Web.HtmlTag;
using Mis.Operaciones.Web.ParseHtml;
using Xunit;

namespace MisOperaciones.Tests
{
    public class ParseHtmlTest
    {
        private static List<AttributeList> Etiquetas(string pagina)
        {
            var etiquetas = new List<AttributeList>();
            var parser = new ParseHTML { Source = pagina };
            while (!parser.Eof())
                if (parser.Parse() == 0)
                    etiquetas.Add(parser.GetTag());
            return etiquetas;
        }

        [Fact]
        public void ParseHTML_EtiquetasAtributosYValoresConYSinComillas()
        {
            // Mixes text with a bare <, a comment holding a tag, single, double and missing
            // quotes, spaces around =, a value glued to /> and an attribute with no value.
            List<AttributeList> t = Etiquetas("a < b <!-- <input name=\"oculto\"> -->"
                + "<form NAME='f1' action=\"/x?a=1&amp;b=2\" method=post>\n<input name = v  value=V3/><input disabled name=\"d\"></form>");

            // The comment comes out as one tag named by its whole body, so the input inside it is
            // not read; the closing tag keeps its slash.
            Assert.Equal(new[] { "!-- <input name=\"oculto\"> --", "form", "input", "input", "/form" }, t.ConvertAll(x => x.Name));
            // Written NAME yet found as name; Delim records the quote that enclosed the value.
            Assert.Equal("f1", t[1]["name"].Value);
            Assert.Equal('\'', t[1]["name"].Delim);
            // Entities are kept as written: &amp; is not decoded.
            Assert.Equal("/x?a=1&amp;b=2", t[1]["action"].Value);
            Assert.Equal("post", t[1]["method"].Value);
            Assert.Equal("v", t[2]["name"].Value);
            // An unquoted value runs on to the next space or >, so the slash before > becomes part
            // of it: V3/.
            Assert.Equal("V3/", t[2]["value"].Value);
            // A bare attribute exists with a null value, while one never written gives a null
            // attribute.
            Assert.Null(t[3]["disabled"].Value);
            Assert.Null(t[3]["value"]);

            // A '<' that opens no tag is text.
            var texto = new ParseHTML { Source = "1 < 2<b>" };
            // Zero returns are tags and are skipped, so only the text before <b> is collected, the
            // lone < included.
            string leido = "";
            while (!texto.Eof())
            {
                char c = texto.Parse();
                if (c != 0) leido += c;
            }
            Assert.Equal("1 < 2", leido);
        }

        [Fact]
        public void PaginasDelPortal_ViewStateSistemaYCaptcha()
        {
            // The view state is the value of the hidden input named javax.faces.ViewState; without
            // that input the reader gives null.
            Assert.Equal("vs:1", ParseHtmlAfipResp.parseLoginGetViewState(
                "<form name=\"f\"><input type=\"hidden\" name=\"javax.faces.ViewState\" value=\"vs:1\"/></form>"));
            Assert.Null(ParseHtmlAfipResp.parseLoginGetViewState("<form name=\"f\"><input type=\"text\" name=\"usuario\"></form>"));

            SelectSystem sistema = ParseHtmlAfipResp.parseSelectSystem("<form name=\"myform\" action=\"https://servicio/login\" method=\"post\">"
                + "<input type=\"hidden\" name=\"token\" value=\"T0K\"><input type=\"hidden\" name=\"sign\" value=\"S1G\"></form>");
            Assert.Equal("https://servicio/login", sistema.myform.Action);
            Assert.Equal("T0K", sistema.hiddenToken.Value);
            Assert.Equal("S1G", sistema.hiddenSign.Value);
            // With the sign input missing, the whole result is null rather than half filled.
            Assert.Null(ParseHtmlAfipResp.parseSelectSystem("<form name=\"myform\" action=\"a\"><input type=\"hidden\" name=\"token\" value=\"T\"></form>"));

            CaptchaReporte captcha = ParseHtmlAfipResp.parsePedidoCaptcha("<form name=\"form1\" method=\"post\" action=\"rmoa.aspx\">"
                + "<input type=\"hidden\" name=\"__VIEWSTATE\" value=\"dDw=\"><img src=\"captcha.aspx?id=7\"></form>");
            Assert.Equal("rmoa.aspx", captcha.myForm.Action);
            Assert.Equal("post", captcha.myForm.Method);
            Assert.Equal("captcha.aspx?id=7", captcha.myimage.src);
            Assert.Equal("dDw=", captcha.hiddenviewstate.Value);
        }

        [Fact]
        public void PaginasDelPortal_SesionPerdidaYAccesoDenegado()
        {
            Respuesta sesion = ParseHtmlAfipResp.moaErrorPerdidaSession("<table><tr><td class=\"mw_cabTituloErrorSis\">Error</td>"
                + "<td class=\"mw_cabTituloError\">Sesi&oacute;n&nbsp;expirada</td></tr></table>");
            Assert.Equal(1, sesion.Code);
            // &nbsp; becomes a space while &oacute; stays; without the mw_cabTituloErrorSis cell,
            // Code is 0.
            Assert.Equal("Error Sesi&oacute;n expirada", sesion.Message);
            Assert.Equal(0, ParseHtmlAfipResp.moaErrorPerdidaSession("<table><tr><td class=\"mw_cabTituloError\">x</td></tr></table>").Code);

            Respuesta denegado = ParseHtmlAfipResp.moaAccesoDenegado("<table><tr><td class=\"mw_detMensaje\">Acceso denegado</td></tr></table>");
            Assert.Equal(1, denegado.Code);
            Assert.Equal("Acceso denegado", denegado.Message);
            Assert.Equal(0, ParseHtmlAfipResp.moaAccesoDenegado("<p>reporte</p>").Code);
        }
    }
}
