// STAND-IN for the customs portal (sign-in, the "Mis Operaciones Aduaneras" service and its
// reports), which cannot be reached from here. A small HTTP server for the program's portal client
// (Mis.Operaciones.Web) with Configuracion.setDoAfipDummy on: every portal address then comes
// here with its path and query. It serves the pages that client requests and parses, and keeps
// each session in a cookie:
// - sign-in: login.xhtml (user name), loginClave.xhtml (password; a wrong one gets the portal's
//   error page), the portal's jwt login, the service and its token and sign, doSystem.aspx;
// - the broker list of the signed-in user and the choice of one (mgenEntradaUsuarioExterno.aspx);
// - the declarations query (mmoaDecDet.aspx, visor.aspx) with a captcha image of random digits,
//   drawn with the font in digitos.txt, whose answer it checks;
// - the reports (reportes/*XML.aspx), built from datos.json: the rows of the report whose CUITs,
//   number and date match the request's parameters, in the XML that ParserXml reads. The
//   declarations report asks for the captcha first.
// It never compresses and always sends Content-Length, as the client needs.
//
// Usage: AfipStandIn --puerto 50750 [--datos datos.json]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Web;
using System.Xml.Linq;

namespace AfipStandIn
{
    public class Usuario
    {
        public string usuario { get; set; }
        public string clave { get; set; }
        public List<string> despachantes { get; set; }
    }

    public class Reporte
    {
        public string raiz { get; set; }
        public string registro { get; set; }
        public string numero { get; set; }
        public string fecha { get; set; }
        public List<Dictionary<string, string>> filas { get; set; }
    }

    public class Datos
    {
        public List<Usuario> usuarios { get; set; }
        public Dictionary<string, Reporte> reportes { get; set; }
    }

    /// <summary>What one cookie holds: who signed in and how far the session went.</summary>
    public class Sesion
    {
        public Usuario Usuario;
        public string UsuarioNombre, Despachante, Captcha;
        public bool CaptchaOk;
    }

    public static class Program
    {
        private const string Portal = "https://portalcf.cloud.afip.gob.ar";
        private const string Servicios = "https://servicios1.afip.gov.ar";
        private static Datos datos;
        private static string[][] digitos;
        private static readonly ConcurrentDictionary<string, Sesion> sesiones = new ConcurrentDictionary<string, Sesion>();
        // jwt, token and sign handed out, each good for the user it was given to.
        private static readonly ConcurrentDictionary<string, Usuario> credenciales = new ConcurrentDictionary<string, Usuario>();

        public static void Main(string[] args)
        {
            int puerto = 50750;
            string archivo = Path.Combine(AppContext.BaseDirectory, "datos.json");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--puerto") puerto = int.Parse(args[i + 1]);
                if (args[i] == "--datos") archivo = args[i + 1];
            }
            datos = JsonSerializer.Deserialize<Datos>(File.ReadAllText(archivo));
            digitos = LeerDigitos(Path.Combine(AppContext.BaseDirectory, "digitos.txt"));
            // Kestrel, since the client posts its first login request with no Content-Length.
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://localhost:" + puerto);
            builder.WebHost.ConfigureKestrel(k => k.AllowSynchronousIO = true);
            WebApplication app = builder.Build();
            app.Run(contexto => { Atender(contexto); return System.Threading.Tasks.Task.CompletedTask; });
            Console.WriteLine("Portal stand-in en http://localhost:" + puerto + "/");
            app.Run();
        }

        private static void Atender(HttpContext c)
        {
            try
            {
                string cuerpo = new StreamReader(c.Request.Body, Encoding.UTF8).ReadToEnd();
                NameValueCollection form = HttpUtility.ParseQueryString(cuerpo);
                string ruta = c.Request.Path.Value.ToLowerInvariant();
                Console.WriteLine(c.Request.Method + " " + c.Request.Path + c.Request.QueryString);
                Responder(c, ruta, form);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                c.Response.StatusCode = 500;
                Enviar(c, "text/plain", ex.Message);
            }
        }

        private static void Responder(HttpContext c, string ruta, NameValueCollection form)
        {
            NameValueCollection q = HttpUtility.ParseQueryString(c.Request.QueryString.Value);
            Sesion auth = Buscar(c, "JSESSIONID");
            Sesion serv = Buscar(c, "ASP.NET_SessionId");
            if (ruta == "/contribuyente_/login.xhtml")
            {
                // First the empty login page; then the user name, which must be known.
                string nombre = form["F1:username"];
                if (nombre == null)
                {
                    Nueva(c, "JSESSIONID");
                    Pagina(c, PaginaUsuario());
                    return;
                }
                Usuario usuario = datos.usuarios.FirstOrDefault(u => u.usuario == nombre);
                if (auth == null || usuario == null)
                {
                    Pagina(c, "<p>Usuario inexistente</p>");
                    return;
                }
                auth.UsuarioNombre = nombre;
                Pagina(c, PaginaUsuario());
            }
            else if (ruta == "/contribuyente_/loginclave.xhtml")
            {
                Usuario usuario = auth == null ? null : datos.usuarios.FirstOrDefault(u => u.usuario == auth.UsuarioNombre);
                if (usuario == null || usuario.usuario != form["F1:username"] || usuario.clave != form["F1:password"])
                {
                    Pagina(c, "<form id=\"F1\" name=\"F1\" method=\"post\" action=\"/contribuyente_/loginClave.xhtml\">"
                        + "<input type=\"hidden\" name=\"javax.faces.ViewState\" value=\"" + Azar() + "\" /></form>"
                        + "<table><tr><td class=\"contenidoBlanco\">Clave o usuario incorrecto</td></tr></table>");
                    return;
                }
                string jwt = Azar();
                credenciales[jwt] = usuario;
                Pagina(c, "<form name=\"myform\" method=\"post\" action=\"" + Portal + "/portal/api/login\">"
                    + "<input type=\"hidden\" name=\"jwt\" value=\"" + jwt + "\" /></form>");
            }
            else if (ruta == "/portal/api/login")
            {
                Usuario usuario;
                if (form["jwt"] == null || !credenciales.TryRemove(form["jwt"], out usuario))
                {
                    Pagina(c, "<table><tr><td class=\"mw_cabTituloErrorSis\">Error</td><td class=\"mw_cabTituloError\">Sesion perdida</td></tr></table>");
                    return;
                }
                Nueva(c, "PORTALSESSION").Usuario = usuario;
                c.Response.StatusCode = 302;
                c.Response.Headers.Location = Portal + "/portal/app/";
                Pagina(c, "");
            }
            else if (ruta == "/portal/app/")
                Pagina(c, "<html><body>Portal</body></html>");
            else if (ruta.StartsWith("/portal/api/servicios/"))
                Json(c, ruta, Buscar(c, "PORTALSESSION"));
            else if (ruta == "/dia/include/dosystem.aspx")
            {
                Usuario token, sign;
                if (form["token"] != null && form["sign"] != null && credenciales.TryRemove(form["token"], out token)
                    && credenciales.TryRemove(form["sign"], out sign) && token == sign)
                    Nueva(c, "ASP.NET_SessionId").Usuario = token;
                Pagina(c, "<html><body>Mis Operaciones Aduaneras</body></html>");
            }
            else if (serv == null)
                Pagina(c, "<table><tr><td class=\"mw_cabTituloErrorSis\">Error</td><td class=\"mw_cabTituloError\">Sesion perdida</td></tr>"
                    + "<tr><td class=\"mw_detMensaje\">Acceso denegado</td></tr></table>");
            else if (ruta == "/dia/cons/gen.webapp/formularios/mgenentradausuarioexterno.aspx")
                EntradaUsuarioExterno(c, serv, form);
            else if (serv.Despachante == null)
                Denegado(c, "Acceso denegado");
            else if (ruta == "/dia/cons/moa.webapp.gen/formularios/mmoadecdet.aspx")
                Pagina(c, "<html><body>Consulta de declaraciones detalladas</body></html>");
            else if (ruta == "/dia/cons/gen.webapp.reportes/formularios/visor.aspx")
                Visor(c, serv, form);
            else if (ruta == "/dia/cons/gen.webapp.reportes/formularios/captchaimage.aspx")
            {
                c.Response.ContentType = "image/bmp";
                Enviar(c, Imagen(serv.Captcha ?? ""));
            }
            else if (ruta.StartsWith("/dia/cons/moa.webapp.gen/reportes/") && ruta.EndsWith(".aspx"))
                Informe(c, serv, ruta.Substring(34, ruta.Length - 39), q);
            else
            {
                c.Response.StatusCode = 404;
                Pagina(c, "No encontrado");
            }
        }

        /// <summary>The portal's answers for the services of the signed-in user (JSON, or null).</summary>
        private static void Json(HttpContext c, string ruta, Sesion portal)
        {
            string[] partes = ruta.Substring("/portal/api/servicios/".Length).Split('/');
            object respuesta = null;
            if (portal != null && partes[0] == portal.Usuario.usuario)
            {
                if (partes.Length == 1)
                    respuesta = new[] { new { serviceName = "misoperadu" } };
                else if (partes.Length == 3 && partes[2] == "misoperadu")
                    respuesta = new { adherido = "true", servicio = new { serviceName = "misoperadu", url = Servicios + "/DIA/include/doSystem.aspx" } };
                else if (partes.Length == 4 && partes[3] == "autorizacion")
                {
                    string token = Azar(), sign = Azar();
                    credenciales[token] = credenciales[sign] = portal.Usuario;
                    respuesta = new { token, sign };
                }
            }
            Enviar(c, "application/json", JsonSerializer.Serialize(respuesta));
        }

        /// <summary>
        /// The entry page lists the user's brokers; posting one of them chooses it and asks for the
        /// agent type, and posting that type ends the choice.
        /// </summary>
        private static void EntradaUsuarioExterno(HttpContext c, Sesion serv, NameValueCollection form)
        {
            string cuit = form["cmbEmpresa"];
            if (cuit != null && !serv.Usuario.despachantes.Contains(cuit))
            {
                Pagina(c, "<table><tr><td class=\"mw_cabTituloErrorSis\">Error</td><td class=\"mw_cabTituloError\">CUIT no habilitado</td></tr></table>");
                return;
            }
            if (cuit != null && form["cmbTipoAgente"] == "DESP")
            {
                serv.Despachante = cuit;
                Pagina(c, "<html><body>Menu</body></html>");
                return;
            }
            string opciones = cuit == null
                ? string.Concat(serv.Usuario.despachantes.Select(d => "<option value=\"" + d + "\">" + d + "</option>"))
                : "<option value=\"" + cuit + "\">" + cuit + "</option>";
            string tipo = cuit == null ? "" : "<select name=\"cmbTipoAgente\"><option value=\"DESP\">DESPACHANTE</option></select>";
            // __VIEWSTATE and __EVENTVALIDATION are random here and no later post checks them,
            // unlike ASP.NET Web Forms, which rejects a postback whose view state or event
            // validation does not verify.
            Pagina(c, "<form name=\"Form1\" method=\"post\" action=\"mgenEntradaUsuarioExterno.aspx\" id=\"Form1\">"
                + "<input type=\"hidden\" name=\"__EVENTTARGET\" value=\"\" /><input type=\"hidden\" name=\"__EVENTARGUMENT\" value=\"\" />"
                + "<input type=\"hidden\" name=\"__LASTFOCUS\" value=\"\" /><input type=\"hidden\" name=\"__VIEWSTATE\" value=\"" + Azar() + "\" />"
                + "<input type=\"hidden\" name=\"__EVENTVALIDATION\" value=\"" + Azar() + "\" />"
                + "<select name=\"cmbEmpresa\">" + opciones + "</select>" + tipo
                + "<input type=\"submit\" name=\"cmdAceptar\" value=\"Ingresar\" /></form>");
        }

        /// <summary>
        /// The report viewer: opening it draws a new captcha; posting it checks the answer.
        /// </summary>
        private static void Visor(HttpContext c, Sesion serv, NameValueCollection form)
        {
            // Only the captcha answer is read from the post; the form's __VIEWSTATE is not
            // checked.
            string respuesta = form["CaptchaControl1"];
            if (respuesta == null)
            {
                serv.Captcha = RandomNumberGenerator.GetInt32(10000, 100000).ToString();
                serv.CaptchaOk = false;
                Pagina(c, "<form name=\"form1\" method=\"post\" action=\"visor.aspx?idReporte=" + c.Request.Query["idReporte"] + "\" id=\"form1\">"
                    + "<input type=\"hidden\" name=\"__VIEWSTATE\" value=\"" + Azar() + "\" /><img src=\"CaptchaImage.aspx?guid=" + Azar() + "\" />"
                    + "<input name=\"CaptchaControl1\" type=\"text\" /></form>");
                return;
            }
            serv.CaptchaOk = serv.Captcha != null && respuesta == serv.Captcha;
            serv.Captcha = null;
            if (serv.CaptchaOk)
                Pagina(c, "<html><body>Reporte</body></html>");
            else
                Denegado(c, "El codigo ingresado no es correcto");
        }

        /// <summary>
        /// The rows of the report whose CUITs, number and date match the query's non-empty
        /// parameters (xml_cuitdsp, xml_cuitimex, xml_cuit: either CUIT, xml_declaracion,
        /// xml_fdesde, xml_fhasta), as the report's XML.
        /// </summary>
        private static void Informe(HttpContext c, Sesion serv, string pagina, NameValueCollection q)
        {
            Reporte reporte;
            if (!datos.reportes.TryGetValue(pagina, out reporte))
            {
                c.Response.StatusCode = 404;
                Pagina(c, "No encontrado");
                return;
            }
            if (pagina == "rmoadecdetcabxml" && !serv.CaptchaOk)
            {
                Denegado(c, "Debe ingresar el codigo de seguridad");
                return;
            }
            DateTime? desde = Fecha(q["xml_fdesde"]), hasta = Fecha(q["xml_fhasta"]);
            var filas = reporte.filas.Where(f =>
                Coincide(q["xml_cuitdsp"], f, "CuitDespa") && Coincide(q["xml_cuitimex"], f, "CuitImpoExpo")
                && (Coincide(q["xml_cuit"], f, "CuitDespa") || Coincide(q["xml_cuit"], f, "CuitImpoExpo"))
                && Coincide(q["xml_declaracion"], f, reporte.numero)
                && (desde == null || Fecha(Valor(f, reporte.fecha)) >= desde) && (hasta == null || Fecha(Valor(f, reporte.fecha)) <= hasta));
            var xml = new XElement(reporte.raiz, filas.Select(f => new XElement(reporte.registro, f.Select(campo => new XElement(campo.Key, campo.Value)))));
            Enviar(c, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml);
        }

        private static bool Coincide(string parametro, Dictionary<string, string> fila, string campo)
        {
            return string.IsNullOrEmpty(parametro) || Valor(fila, campo) == parametro;
        }

        private static string Valor(Dictionary<string, string> fila, string campo)
        {
            string valor;
            return fila.TryGetValue(campo, out valor) ? valor : null;
        }

        private static DateTime? Fecha(string texto)
        {
            DateTime fecha;
            if (DateTime.TryParseExact(texto, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return fecha;
            return null;
        }

        private static string PaginaUsuario()
        {
            // javax.faces.ViewState is random and never read back, unlike a JSF server, which
            // restores the view from it when the form is posted.
            return "<form id=\"F1\" name=\"F1\" method=\"post\" action=\"/contribuyente_/login.xhtml\">"
                + "<input type=\"hidden\" name=\"F1\" value=\"F1\" /><input type=\"text\" name=\"F1:username\" value=\"\" />"
                + "<input type=\"hidden\" name=\"javax.faces.ViewState\" value=\"" + Azar() + "\" /></form>";
        }

        private static void Denegado(HttpContext c, string mensaje)
        {
            Pagina(c, "<table><tr><td class=\"mw_detMensaje\">" + mensaje + "</td></tr></table>");
        }

        private static Sesion Buscar(HttpContext c, string cookie)
        {
            string valor = c.Request.Cookies[cookie];
            Sesion sesion;
            return valor != null && sesiones.TryGetValue(cookie + valor, out sesion) ? sesion : null;
        }

        private static Sesion Nueva(HttpContext c, string cookie)
        {
            string id = Azar();
            var sesion = new Sesion();
            sesiones[cookie + id] = sesion;
            c.Response.Headers.Append("Set-Cookie", cookie + "=" + id + "; path=/");
            return sesion;
        }

        private static string Azar()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(12));
        }

        private static void Pagina(HttpContext c, string cuerpo)
        {
            Enviar(c, "text/html; charset=utf-8", "<html><body>" + cuerpo + "</body></html>");
        }

        private static void Enviar(HttpContext c, string tipo, string cuerpo)
        {
            c.Response.ContentType = tipo;
            Enviar(c, Encoding.UTF8.GetBytes(cuerpo));
        }

        private static void Enviar(HttpContext c, byte[] cuerpo)
        {
            c.Response.ContentLength = cuerpo.Length;
            c.Response.Body.Write(cuerpo, 0, cuerpo.Length);
        }

        /// <summary>digitos.txt: seven lines, each with the same row of the ten digits, 5 dots wide.</summary>
        private static string[][] LeerDigitos(string archivo)
        {
            string[][] filas = File.ReadAllLines(archivo).Where(l => l.Trim().Length > 0).Select(l => l.Split(' ')).ToArray();
            return Enumerable.Range(0, 10).Select(d => filas.Select(f => f[d]).ToArray()).ToArray();
        }

        /// <summary>
        /// The captcha as a 24-bit BMP: dark digits on white, each dot 4 px square, digits 24 px
        /// apart from a margin of 8 px.
        /// </summary>
        private static byte[] Imagen(string texto)
        {
            const int punto = 4, paso = 24, margen = 8;
            int ancho = margen * 2 + paso * texto.Length, alto = margen * 2 + punto * 7, fila = (ancho * 3 + 3) / 4 * 4;
            byte[] bmp = new byte[54 + fila * alto];
            Encoding.ASCII.GetBytes("BM").CopyTo(bmp, 0);
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(54).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(ancho).CopyTo(bmp, 18);
            BitConverter.GetBytes(alto).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)24).CopyTo(bmp, 28);
            for (int y = 0; y < alto; y++)
                for (int x = 0; x < ancho; x++)
                {
                    int i = (x - margen) / paso, cx = (x - margen) % paso / punto, cy = (y - margen) / punto;
                    bool tinta = x >= margen && y >= margen && i < texto.Length && cx < 5 && cy < 7 && digitos[texto[i] - '0'][cy][cx] == '#';
                    int pos = 54 + (alto - 1 - y) * fila + x * 3;
                    bmp[pos] = bmp[pos + 1] = bmp[pos + 2] = (byte)(tinta ? 40 : 255);
                }
            return bmp;
        }
    }
}
