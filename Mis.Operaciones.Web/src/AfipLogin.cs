/*
 * Drives a scripted browser session against the AFIP contributor login, its cloud portal and the
 * customs report pages, one HTTP request per method. Every request shares the `_cookie` container,
 * so session cookies from earlier steps reach later ones, and every address passes through
 * `Configuracion.getUrl`. The login is a chain: `LoadDefault` gets a JSF ViewState, then
 * `LoginAfip` sends it with the username, then `loginAfipPassword` sends the password. Each of
 * these replaces `viewState` with the one in its reply. Afterwards either `PostPortalLogin` leads
 * to `getPortalApp` and the portal API getters, or `SelectSystemMisOperaciones` uses the menu
 * hidden fields. The guarantees report runs `getReporteGarantias`, `DownloadImage`,
 * `sendCaptchaResolucion` and `obtenerGarantias` in that order. Most methods catch their own
 * exceptions, log them and return false or null.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using Alpha.Util.Log;
using Mis.Operaciones.Web.HtmlTag;
using System.Web;
using Mis.Operaciones.Web.ParseHtml;
using System.Drawing;
using Newtonsoft.Json;

namespace Mis.Operaciones.Web
{
    /// <summary>
    /// Esta classe es una adaptacion de la clase del demo de Seti
    /// usada en el Webservice de Mis Operaciones Aduaneras
    /// </summary>
    public class AfipLogin
    {
        /// <summary>
        /// Result of the last login or portal parse step, where Code 0 means success; callers read
        /// `Code` and `Message` after a false or null return. `loginAfipPassword` and
        /// `PostPortalLogin` replace it with parser output, and the catch in `PostPortalLogin`
        /// writes Code 1 into whatever object it holds at that moment.
        /// </summary>
        public Respuesta fResponse = new Respuesta();

        /// <summary>
        /// JSF view state from the most recent login page. Each login post sends it back and then
        /// overwrites it with the value parsed from the reply, so the methods must run in order. A
        /// null after `LoginAfip` or `loginAfipPassword` means the expected page did not come back.
        /// </summary>
        private string viewState = null;
        /// <summary>
        /// Single container assigned to every request in the class, so cookies set by the login
        /// replies are sent with the portal and report requests. The constructor argument is the
        /// container's total cookie capacity.
        /// </summary>
        private CookieContainer _cookie;
        /// <summary>
        /// Browser identification used by the portal, report and captcha GETs and by the password
        /// post; the other login posts and `doSystem` set their own literal instead.
        /// </summary>
        private string UserAgent="Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1; Trident/4.0; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
        /// <summary>
        /// Scheme prefix; the constructor joins it with the configured dummy host to build
        /// simulator addresses.
        /// </summary>
        private string HostTest = "http://";
        /// <summary>
        /// Form and input scraped from the password reply by `loginAfipPassword`. `PostPortalLogin`
        /// dereferences it without a check, so a successful `loginAfipPassword` must run first.
        /// </summary>
        public SelectPortalCf selectPortal;
        public AfipLogin()
        {
            // This setting is process-wide on `ServicePointManager`: from here on, POST bodies go
            // out at once instead of waiting for a 100-Continue reply, and this affects every
            // later request in the application domain, not only this instance's.
            ServicePointManager.Expect100Continue = false;
            // The capacity passed here limits how many cookies the session can hold at once across
            // all the hosts visited.
            _cookie = new CookieContainer(10);

            //usa produccion, server real de Afip
            afip = !Configuracion.getDoAfipDummy();

            // `afip` is true unless the dummy flag is configured. Each of the three blocks then
            // picks either a production address or a simulator page under `HostTest` plus the
            // dummy host. Example: with dummy host "h", `_urlLogin` becomes the `HostTest` prefix
            // + "h/Login.aspx".
            if (afip)
            {
                _urlLogin = "https://auth.afip.gov.ar/contribuyente/";
            }
            else
            {//usa simulador interno
                _urlLogin = HostTest + Configuracion.getHostDummy() + "/Login.aspx";
            }

            if (afip)
            {
                _urlToLogin = "https://auth.afip.gob.ar/contribuyente_/login.xhtml";
            }
            else
            {
                _urlToLogin = HostTest + Configuracion.getHostDummy() + "/contribuyente/default.aspx";
            }

            if (afip)
            {
                _urlSelectSystem = "https://auth.afip.gov.ar/contribuyente/";
            }
            else
            {
                _urlSelectSystem = HostTest + Configuracion.getHostDummy() + "/contribuyente/defaultPost.aspx";
            }
        }
		/// <summary>
		/// First login step: fetches the login form so the session gets its cookies and `viewState`
		/// gets its first value. It returns true whenever no exception occurs, even if the parser
		/// finds no ViewState and leaves `viewState` null; `LoginAfip` would then post an empty
		/// ViewState.
		/// </summary>
		public bool LoadDefault()
        {
            try
            {
                MyLog.getLog().Debug("AfipGarantias.LoadDefault() INI ");
                //  POST request para ver el formulario de login
                HttpWebRequest _nwreq = WebRequest.Create(Configuracion.getUrl("https://auth.afip.gob.ar/contribuyente_/login.xhtml")) as HttpWebRequest;
                // Logs the constructor-chosen `_urlLogin`; the request itself goes to the fixed
                // login address above.
                MyLog.getLog().Debug("urlToLogin:" + _urlLogin);
                // Sent as a POST with no body: no `ContentLength` is set and no request stream is
                // opened before `GetResponse`.
                _nwreq.Method = "POST";
                _nwreq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                _nwreq.ContentType = "application/x-www-form-urlencoded";
                _nwreq.CookieContainer = _cookie;

                /*note if below is not true we need to explictly para control the keep alive */
                _nwreq.KeepAlive = Configuracion.getKeepAlive();

                // `GetResponse` throws `WebException` on non-success status codes as well as on
                // network errors; both end in the catch and give false.
                HttpWebResponse _nwrsp = (HttpWebResponse)_nwreq.GetResponse();
                // Only writes the reply cookies to the log; the container already stored them
                // because it is assigned to the request.
                LeerCookies(_nwrsp.Cookies);

                //Parse HTML para sacar el ViewState
                StreamReader _sr = new StreamReader(_nwrsp.GetResponseStream());
                string p = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(p);
                // This ViewState must be sent by `LoginAfip`, the next step in the chain.
                viewState = ParseHtmlAfipResp.parseLoginGetViewState(p);
                return true;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.LoadDefault(), " + ex.Message);
                return false;

            }
            finally
            {
                MyLog.getLog().Debug("AfipGarantias.LoadDefault() FIN ");
            }
        }

        /// <summary>
        /// Second login step: posts the username with the ViewState from `LoadDefault`. `Password`
        /// is only stored here; the password itself is posted by `loginAfipPassword`. It returns
        /// true only when the reply yields a new ViewState, which the password step needs.
        /// </summary>
        public bool LoginAfip(string Usuario, string Password)
        {
            try
            {
                MyLog.getLog().Debug("HttpSeti.LoginAfip() Ini");

                // Datos para Post data
                _usuario = Usuario;
                // `_usuario` set here is reused by `loginAfipPassword` and by both portal API
                // getters, so this call is their precondition.
                _password = Password;

                // Arma el request con los datos
                string _stuff = string.Format("F1=F1&F1%3Ausername={0}&F1%3AbtnSiguiente=SIGUIENTE&javax.faces.ViewState={1}",
                _usuario, HttpUtility.UrlEncode(viewState));

                // The body inserts the username as-is but URL-encodes the ViewState. Example: a
                // ViewState of "ab+/=" is sent as "ab%2b%2f%3d", because `HttpUtility.UrlEncode`
                // writes lowercase hex escapes.
                HttpWebRequest _nwreq = WebRequest.Create(Configuracion.getUrl("https://auth.afip.gob.ar/contribuyente_/login.xhtml")) as HttpWebRequest;
                _nwreq.Method = "POST";
                _nwreq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                // `ContentLength` must be set before `GetRequestStream` is called;
                // `HttpWebRequest` does not accept changes to it once the stream is open.
                _nwreq.ContentLength = _stuff.Length;
                _nwreq.ContentType = "application/x-www-form-urlencoded";
                _nwreq.CookieContainer = _cookie;

                /*note if below is not true we need to explictly para control the keep alive */
                _nwreq.KeepAlive = Configuracion.getKeepAlive();

                // `StreamWriter` without an encoding writes UTF-8 without a byte-order mark.
                // Closing it closes the request stream, which has to happen before `GetResponse`.
                StreamWriter _stOut = new StreamWriter(_nwreq.GetRequestStream());
                _stOut.Write(_stuff);
                _stOut.Close();
                HttpWebResponse _nwrsp = (HttpWebResponse)_nwreq.GetResponse();
                StreamReader _sr = new StreamReader(_nwrsp.GetResponseStream());
                string p = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(p);
                // Replaces the ViewState from `LoadDefault`; the password post needs this new
                // value.
                viewState = ParseHtmlAfipResp.parseLoginGetViewState(p); 
                
                if (viewState != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("HttpSeti.LoginAfip()," + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// gUARDA la contraseña y pubica el formulario de la página de clave del usuario.
        /// </summary>
        /// <param name="Usuario"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public bool loginAfipPassword(string Usuario, string Password)
        {
            // Third login step: posts the username from `LoginAfip` (the `Usuario` argument is not
            // read), the password, an empty captcha field and the current ViewState to the
            // password page. The reply is then read in two ways: as a JSF page with its own
            // ViewState, or as a redirect form for the portal. The branches below turn that into
            // true or false.
            try
            {
                MyLog.getLog().Debug("HttpSeti.LoginAfip() Ini");

                // Datos para Post data
                _password = Password;
                
                // Arma el request con los datos
                string _stuff = string.Format("F1=F1&F1%3Acaptcha=&F1%3Ausername={0}&F1%3Apassword={1}&F1%3AbtnIngresar=INGRESAR&javax.faces.ViewState={2}",
                _usuario, HttpUtility.UrlEncode(_password), HttpUtility.UrlEncode(viewState));
                // Unlike the earlier login posts, this one asks for compressed replies and sends
                // language and no-cache headers. The compressed reply is decoded by
                // `AutomaticDecompression` before `ReadToEnd`.
                HttpWebRequest _nwreq = WebRequest.Create(Configuracion.getUrl("https://auth.afip.gob.ar/contribuyente_/loginClave.xhtml")) as HttpWebRequest;

                _nwreq.Accept = "text/html, application/xhtml+xml, image/jxr, */*";
                _nwreq.UserAgent = UserAgent;
                _nwreq.ContentType = "application/x-www-form-urlencoded";

                _nwreq.KeepAlive = Configuracion.getKeepAlive();

                // The single-string overload of `Headers.Add` splits "name: value" at the colon.
                _nwreq.Headers.Add("Accept-Language: es-ES,es;q=0.5");
                // Asks for gzip or deflate and decompresses the reply.
                _nwreq.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                _nwreq.Headers.Add("Cache-Control", "no-cache");
                _nwreq.Method = "POST";
                _nwreq.ContentLength = _stuff.Length;
                _nwreq.CookieContainer = _cookie;

                /*note if below is not true we need to explictly para control the keep alive */
                _nwreq.KeepAlive = Configuracion.getKeepAlive();

                StreamWriter _stOut = new StreamWriter(_nwreq.GetRequestStream());
                _stOut.Write(_stuff);
                _stOut.Close();
                HttpWebResponse _nwrsp = (HttpWebResponse)_nwreq.GetResponse();
                StreamReader _sr = new StreamReader(_nwrsp.GetResponseStream());
                string result = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(result);
                // Both parsers read the same reply. Which one yields a value decides the branch
                // below.
                viewState = ParseHtmlAfipResp.parseLoginGetViewState(result);
                //si la respuesta es correcta redirecciona a la url resultante
                selectPortal = ParseHtmlAfipResp.parseLoginGetPortalCfurl(result);
                // Case table: a ViewState present means a JSF page came back, and `parseLoginHtml`
                // decides (Code 0 gives true, anything else is logged and gives false). No
                // ViewState but a portal form gives true, and `PostPortalLogin` goes next. Neither
                // gives false.
                if (viewState != null)
                {
                    // The menu script supplies the two hidden field names that
                    // `SelectSystemMisOperaciones` posts. If no script is found, `hidden1` and
                    // `hidden2` keep their earlier values, which are null on a fresh instance.
                    string javascript = ParseHtmlAfipResp.getJsMenu(result);
                    if (javascript != null)
                    {
                        hidden1 = ParseHtmlAfipResp.getHiden1(javascript);
                        hidden2 = ParseHtmlAfipResp.getHiden2(javascript);
                    }

                    // Replaces `fResponse`, so callers see the message the login page carried when
                    // this returns false.
                    fResponse = ParseHtmlAfipResp.parseLoginHtml(result);
                    if (viewState == null)
                    {
                        fResponse.Code=-1;
                        fResponse.Message = "Usuario o token incorrecto. ";
                        return false;
                    }
                    if (fResponse.Code == 0)
                    {
                        return true;
                    }
                    else
                    {
                        MyLog.getLog().Error(fResponse.Message);
                        return false;
                    }
                }
                else if (selectPortal != null)
                {
                    return true;
                }
                else if (selectPortal == null && viewState == null)
                {
                    // Logs `fResponse` as left by an earlier step, or the default object on a
                    // fresh instance; nothing in this branch sets it.
                    MyLog.getLog().Error(fResponse.Message);
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("HttpSeti.LoginAfip()," + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// posteo portal login al servidor. En la url post entrada usuario externo
        /// </summary>
        /// <returns></returns>
        public string PostPortalLogin()
        {
            // Posts the single hidden input of the portal form to that form's action with
            // redirects turned off, so the `Location` header can be read. It returns that location
            // only when `moaErrorPerdidaSession` gives Code 0 and the location is exactly the
            // portal app address; otherwise it returns null. Creating the request and writing the
            // body happen before the try, so a null `selectPortal` or a connection failure there
            // throws to the caller.
            SelectPortalCf portalCf = this.selectPortal;

            // Both name and value are URL-encoded. Example: name "a b" and value "x=y" give the
            // body "a+b=x%3dy".
            string data = string.Format("{0}={1}",
                HttpUtility.UrlEncode(portalCf.input.Name), HttpUtility.UrlEncode(portalCf.input.Value));

            HttpWebRequest webRequestCreated = WebRequest.Create(Configuracion.getUrl(portalCf.form.Action)) as HttpWebRequest;
            // With auto-redirect on, the 3xx reply would be followed and its `Location` header
            // lost; this method needs the header itself.
            webRequestCreated.AllowAutoRedirect = false;
            webRequestCreated.Method = "POST";
            webRequestCreated.Accept = "image/gif, image/jpeg, image/pjpeg, application/x-ms-application, application/xaml+xml, application/x-ms-xbap, */*";
            webRequestCreated.UserAgent = UserAgent;
            webRequestCreated.Referer = "https://auth.afip.gob.ar/contribuyente_/loginClave.xhtml";
            webRequestCreated.Headers.Add("Accept-Language: es-ES,es;q=0.5");
            webRequestCreated.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            webRequestCreated.ContentType = "application/x-www-form-urlencoded";
            webRequestCreated.Headers.Add("Cache-Control", "no-cache");
            // Overwritten by the configured value a few lines below, which is the one sent.
            webRequestCreated.KeepAlive = true;
            webRequestCreated.CookieContainer = _cookie;
            webRequestCreated.ProtocolVersion = HttpVersion.Version11;

            /*note if below is not true we need to explictly para control the keep alive */
            webRequestCreated.KeepAlive = Configuracion.getKeepAlive();
            // The body is ASCII after encoding, so its character count equals the bytes written.
            webRequestCreated.ContentLength = data.Length;

            StreamWriter streamWriterOut = new StreamWriter(webRequestCreated.GetRequestStream());
            streamWriterOut.Write(data);
            streamWriterOut.Close();
            try
            {
                //capturo la respuesta del servidor
                HttpWebResponse answer = (HttpWebResponse)webRequestCreated.GetResponse();

                StreamReader _sr = new StreamReader(answer.GetResponseStream());
                string response = _sr.ReadToEnd();

                string url = "";
                // `WebHeaderCollection` lookups ignore case, so "location" finds the `Location`
                // header; it is null when the reply has none.
                url = answer.Headers["location"];
                _sr.Close();

                // Checks the body for a lost-session page; its result replaces `fResponse` and
                // gates the redirect check.
                fResponse = ParseHtmlAfipResp.moaErrorPerdidaSession(response);
                
                if (fResponse.Code == 0)
                {
                    // Exact string comparison. Any other address, a different casing or a null
                    // header falls through to the null at the end.
                    if (url == "https://portalcf.cloud.afip.gob.ar/portal/app/")
                    {
                        //redirecciona
                        return url;
                    }
                }
                else
                {
                    return null;
                }
                return null;
            }
            catch (Exception sendEntradaUresponse)
            {
                MyLog.getLog().Error("AfipSystemLogin.PostEntradaUsuarioExterno " + sendEntradaUresponse.Message);
                // Marks failure on `fResponse` so callers can tell an exception apart from a plain
                // mismatch, which leaves the parser's code.
                fResponse.Code = 1;
                fResponse.Message = sendEntradaUresponse.Message;

                return null;
            }
        }
        /// <summary>
        /// ingreso a la url portal/app luego de loguearse correctamente
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool getPortalApp(string url)
        {
            // Opens the portal app page, normally the address `PostPortalLogin` returned, so the
            // portal sets its cookies in `_cookie`. The body is only logged, and true means only
            // that the GET finished without an exception.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.getUsuarioExterno() INI");
                //realiza la consulta segÚn los parametros enviados por el cliente
                MyLog.getLog().Debug("get: " + url);
                HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(url)) as HttpWebRequest;
                _reqrp.Method = "GET";
                _reqrp.UserAgent = UserAgent;
                _reqrp.ContentType = "application/x-www-form-urlencoded";
                _reqrp.CookieContainer = _cookie;
                _reqrp.KeepAlive = Configuracion.getKeepAlive();

                HttpWebResponse _rspwreq = (HttpWebResponse)_reqrp.GetResponse();
                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string p = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(p); 
                return true;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.getUsuarioExterno()," + ex.Message);
                return false; ;
            }
            finally
            {
                MyLog.getLog().Debug(" AfipGarantias.getUsuarioExterno() FIN");
            }
        
        }
        /// <summary>
        /// ingreso a la url solicitada en el parametro. Usado para después obtener el json con los servicios contratados
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public void getPortalUrl(string url)
        {
            // Same GET as `getPortalApp` for any address, but failures are only logged. With no
            // return value, callers cannot tell whether it worked.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.getPortalUrl() INI");
                //realiza la consulta segÚn los parametros enviados por el cliente
                MyLog.getLog().Debug("get: " + url);
                HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(url)) as HttpWebRequest;
                _reqrp.Method = "GET";
                _reqrp.UserAgent = UserAgent;
                _reqrp.ContentType = "application/x-www-form-urlencoded";
                _reqrp.CookieContainer = _cookie;
                _reqrp.KeepAlive = Configuracion.getKeepAlive();

                HttpWebResponse _rspwreq = (HttpWebResponse)_reqrp.GetResponse();
                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string p = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(p);
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.getPortalUrl()," + ex.Message);
            }
            finally
            {
                MyLog.getLog().Debug(" AfipGarantias.getPortalUrl() FIN");
            }
        }        
        /// <summary>
        /// ingreso a la url para obtener las autorizaciones especificas para cada servicio (isin, bulto, garantias, comex puesta a disposicion)
        /// </summary>
        /// <returns></returns>
        public JsonPortalMisOper getPortalServicioMisOperacionesAduaneras()
        {
            // Calls the portal services API for the user stored by `LoginAfip` and deserializes
            // the JSON reply. HTTP errors, network failures and JSON that does not fit
            // `JsonPortalMisOper` all return null.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.getUsuarioExterno() INI");
                //realiza la consulta segÚn los parametros enviados por el cliente
                string url = "https://portalcf.cloud.afip.gob.ar/portal/api/servicios/" + this._usuario + "/servicio/misoperadu";
                // The path embeds `_usuario` unencoded. Example: user "2012" gives
                // ".../servicios/2012/servicio/misoperadu"; a null user leaves the segment empty.
                MyLog.getLog().Debug("get: " + url);
                HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(url)) as HttpWebRequest;
                _reqrp.Method = "GET";
                _reqrp.UserAgent = UserAgent;
                _reqrp.ContentType = "application/x-www-form-urlencoded";
                _reqrp.CookieContainer = _cookie;
                _reqrp.KeepAlive = Configuracion.getKeepAlive();

                HttpWebResponse _rspwreq = (HttpWebResponse)_reqrp.GetResponse();
                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string respuesta = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(respuesta);
                // Newtonsoft maps JSON properties onto `JsonPortalMisOper` members by name;
                // missing properties leave defaults, and malformed JSON throws into the catch.
                JsonPortalMisOper portalRepuesta = JsonConvert.DeserializeObject<JsonPortalMisOper>(respuesta);
                return portalRepuesta;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.getUsuarioExterno()," + ex.Message);
                return null; ;
            }
            finally
            {
                MyLog.getLog().Debug(" AfipGarantias.getUsuarioExterno() FIN");
            }
        }
        /// <summary>
        /// obtiene la autorizacion + username + password necesario para conectarse con los servicios de moa
        /// </summary>
        /// <returns></returns>
        public JsonPortalMisOperCredential getPortalServicioMisOperacionesAduanerasAutorizacion()
        {
            // Same API call as above with the extra "/autorizacion" segment, deserialized into the
            // credential type. It needs the portal cookies from the earlier portal steps and
            // `_usuario` from `LoginAfip`.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.getUsuarioExterno() INI");
                //realiza la consulta segÚn los parametros enviados por el cliente
                string url = "https://portalcf.cloud.afip.gob.ar/portal/api/servicios/" + this._usuario + "/servicio/misoperadu/autorizacion";
                MyLog.getLog().Debug("get: " + url);
                HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(url)) as HttpWebRequest;
                _reqrp.Method = "GET";
                _reqrp.UserAgent = UserAgent;
                _reqrp.ContentType = "application/x-www-form-urlencoded";
                _reqrp.CookieContainer = _cookie;
                _reqrp.KeepAlive = Configuracion.getKeepAlive();

                HttpWebResponse _rspwreq = (HttpWebResponse)_reqrp.GetResponse();
                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string respuesta = _sr.ReadToEnd();
                _sr.Close();
                // Only the length of the reply is logged, so the credential content does not reach
                // the log, unlike the other getters, which log whole bodies.
                MyLog.getLog().Info("Respuesta de autorizacion recibida, longitud: " + respuesta.Length);
                JsonPortalMisOperCredential portalRepuesta = JsonConvert.DeserializeObject<JsonPortalMisOperCredential>(respuesta);
                return portalRepuesta;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.getUsuarioExterno()," + ex.Message);
                return null; ;
            }
            finally
            {
                MyLog.getLog().Debug(" AfipGarantias.getUsuarioExterno() FIN");
            }

        }

        /* Selecciona el sistema Mis Operaciones
        */
        public SelectSystem SelectSystemMisOperaciones(string usuario)
        {
            // Posts the menu form that selects the "misoperadu" service, using `hidden1` and
            // `hidden2` and the ViewState left by `loginAfipPassword`, and parses the reply into a
            // `SelectSystem`. It returns null when parsing fails or any exception occurs; the
            // object created at the start is always replaced.
            try
            {
                SelectSystem systemSelected = new SelectSystem();
                MyLog.getLog().Debug("AfipGarantias.SelectSystem() INI");
                // Datos para Post data para el login
                string _stuff =
                    "{0}={1}&javax.faces.ViewState={2}&{3}={4}&serviceName=misoperadu&userId={5}";
                // `hidden1` goes in unencoded as both name and value, while `hidden2` and the
                // ViewState are encoded. Example: hidden1 "h1", ViewState "v", hidden2 "f:2", user
                // "u" give
                // "h1=h1&javax.faces.ViewState=v&f%3a2=f%3a2&serviceName=misoperadu&userId=u".
                // Null hidden fields become empty strings.
                _stuff = string.Format(_stuff, hidden1, hidden1, HttpUtility.UrlEncode(viewState), HttpUtility.UrlEncode(hidden2), HttpUtility.UrlEncode(hidden2), usuario);
                HttpWebRequest _nwreq = WebRequest.Create(
                    Configuracion.getUrl("https://auth.afip.gob.ar/contribuyente_/menu.xhtml"))
                    as HttpWebRequest;
                MyLog.getLog().Debug("requestUriString:" + this._urlSelectSystem);
                MyLog.getLog().Debug("PostData:" + _stuff);
                _nwreq.Method = "POST";
                _nwreq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                _nwreq.ContentLength = _stuff.Length;
                _nwreq.ContentType = "application/x-www-form-urlencoded";
                _nwreq.CookieContainer = _cookie;

                /*note if below is not true we need to explictly para control the keep alive */
                _nwreq.KeepAlive = Configuracion.getKeepAlive();

                StreamWriter _st = new StreamWriter(_nwreq.GetRequestStream());
                _st.Write(_stuff);
                _st.Close();
                HttpWebResponse _nwrsp = (HttpWebResponse)_nwreq.GetResponse();
                StreamReader _sr = new StreamReader(_nwrsp.GetResponseStream());
                // Logs the cookies of this reply; the container stores them regardless.
                LeerCookies(_nwrsp.Cookies);
                string p = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(p);
                // A null parse result is only logged at Info, and the null is still returned to
                // the caller.
                systemSelected = ParseHtmlAfipResp.parseSelectSystem(p);
                if (systemSelected == null)
                {
                    MyLog.getLog().Info("AfipGarantias.SelectSystem(), No se pudo parsear la pagina en SelectSystem()");
                }
                return systemSelected;

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.SelectSystem(), " + ex.Message);
                return null;
            }
            finally
            {
                MyLog.getLog().Debug("AfipGarantias.SelectSystem(), FIN");
            }

        }

        /// <summary>
        /// Posts the token and sign values held in `_selectSystem` to that object's form action and
        /// logs the reply. It reads `_selectSystem` and writes the body before the try, so a null
        /// field or a request failure throws to the caller. Inside the try, any failure gives
        /// false, and true means only that a reply arrived.
        /// </summary>
        public bool doSystem()
        {
            MyLog.getLog().Debug("AfipGarantias.doSystem INI");
            string login =
                string.Format("token={0}&sign={1}",
                HttpUtility.UrlEncode(this._selectSystem.hiddenSign.Value),//= TOKEN
                HttpUtility.UrlEncode(this._selectSystem.hiddenToken.Value));//= SIGN

            HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(this._selectSystem.myform.Action)) as HttpWebRequest;
            MyLog.getLog().Debug("Request: " + this._selectSystem.myform.Action);
            // Logs the body length instead of the body, keeping the token and sign values out of
            // the log.
            MyLog.getLog().Debug("Post: token y sign, longitud " + login.Length);
            _reqrp.Method = "POST";

            _reqrp.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";

            _reqrp.ContentLength = login.Length;

            _reqrp.ContentType = "application/x-www-form-urlencoded";

            // The `Referer` header is fixed for this post.
            _reqrp.Referer = "https://auth.afip.gov.ar/contribuyente/?";
            _reqrp.CookieContainer = _cookie;

            /*note if below is not true we need to explictly para control the keep alive */
            _reqrp.KeepAlive = Configuracion.getKeepAlive();

            StreamWriter _stOut = new StreamWriter(_reqrp.GetRequestStream());
            _stOut.Write(login);
            _stOut.Close();
            try
            {
                HttpWebResponse _rspwreq =
                    (HttpWebResponse)_reqrp.GetResponse();


                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string response = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Debug(response);
                // The reply is not inspected, so true does not confirm that the target system
                // accepted the token.
                return true;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                return false;
            }
            finally
            {
                MyLog.getLog().Debug("AfipGarantias.doSystem FIN");
            }
        }

        private bool parseHidden(string page)
        {
            // Walks the page tag by tag with `ParseHTML`; the loop treats a 0 from `Parse` as a
            // tag ready in `GetTag`. Input tags named token and sign keep their page values, while
            // system and action get fixed values whatever the page says. It returns true as soon
            // as all four fields are set, false when the page ends first, and false on any
            // exception.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.parseHidden() INI");
                ParseHTML parse = new ParseHTML();
                parse.Source = page;
                while (!parse.Eof())
                {
                    char rst = parse.Parse();
                    if (rst == 0)
                    {
                        AttributeList tag = parse.GetTag();
                        if (tag.Name == "input")
                        {
                            // The four checks are independent ifs, so one input tag can set at
                            // most one field, and fields are only overwritten, never cleared.
                            if (tag["name"].Value == "token")
                            {
                                this.InputToken = new InputHidden();
                                this.InputToken.Name = tag["name"].Value;
                                this.InputToken.Value = tag["value"].Value;
                            }
                            if (tag["name"].Value == "sign")
                            {
                                this.InputSign = new InputHidden();
                                this.InputSign.Name = tag["name"].Value;
                                this.InputSign.Value = tag["value"].Value;

                            }
                            if (tag["name"].Value == "system")
                            {
                                this.InputSystem = new InputHidden();
                                this.InputSystem.Name = tag["name"].Value;
                                // The page's own value is ignored; the field always carries the
                                // service name.
                                this.InputSystem.Value = "misoperadu";

                            }
                            if (tag["name"].Value == "action")
                            {
                                this.InputAction = new InputHidden();
                                this.InputAction.Name = tag["name"].Value;
                                this.InputAction.Value = "GO_SYSTEM";

                            }
                            // Because the four fields persist across calls, a second call returns
                            // true at its first input tag once an earlier call has set them all.
                            if (InputToken != null && InputSign != null
                                && InputSystem != null && InputAction != null)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("AfipGarantias.parseHidden() " + e.Message);
                return false;
            }
            finally
            {
                MyLog.getLog().Debug("AfipGarantias.parseHidden() INI");
            }
        }

        public bool getUsuarioExterno()
        {
            // GETs the external-user entry page on the services host with the shared cookies and
            // keep-alive forced on. Nothing is taken from the body; the effect is the cookies the
            // reply adds to `_cookie`. It returns true when no exception occurs.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.getUsuarioExterno() INI");
                string url = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenEntradaUsuarioExterno.aspx";
                MyLog.getLog().Debug("get: " + url);
                HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(url)) as HttpWebRequest;
                _reqrp.Method = "GET";
                _reqrp.UserAgent = UserAgent;
                _reqrp.ContentType = "application/x-www-form-urlencoded";
                _reqrp.CookieContainer = _cookie;

                /*note if below is not true we need to explictly para control the keep alive */
                _reqrp.KeepAlive = true;

                HttpWebResponse _rspwreq =
                    (HttpWebResponse)_reqrp.GetResponse();
                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string response = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(response);
                return true;

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.getUsuarioExterno()," + ex.Message);
                return false;
            }
            finally
            {
                MyLog.getLog().Debug(" AfipGarantias.getUsuarioExterno() FIN");
            }
        }

        public CaptchaReporte getReporteGarantias(string xml_cuitDsp, string xml_fdesde, string xml_fhasta)
        {
            // Opens the report viewer for the guarantees report and parses the captcha it shows.
            // The three arguments go into the query unencoded, and because `reportPath` is not
            // encoded, its "&xml_..." pieces become separate top-level query parameters. It
            // returns the parsed captcha, or null on any exception.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.getReporteGarantias() INI");

                string stuff = "idReporte={0}&reportPath={1}";
                string idReporte= "rmoaGarantias";
                
                string xml_FDesde=xml_fdesde;
                string xml_FHasta = xml_fhasta;

                string reportPath = "http://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitImEx=&xml_cuitDsp="
                    + xml_cuitDsp + "&xml_fdesde="+  xml_FDesde + "&xml_fhasta="+xml_FHasta+"&xml_estado=&xml_tipo=&xml_motivo=&xml_garantia=&xml_perfil=DESP";

                // Example: cuit "C", from "A", to "B" give
                // "idReporte=rmoaGarantias&reportPath=...gen/&xml_cuitImEx=&xml_cuitDsp=C&xml_fdesde=A&xml_fhasta=B&xml_estado=...&xml_perfil=DESP".
                stuff = string.Format(stuff, idReporte, reportPath);


                string url = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?" + stuff;
                MyLog.getLog().Debug("Get: " + url);
                HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(url)) as HttpWebRequest;
                _reqrp.Method = "GET";
                _reqrp.UserAgent = UserAgent;
                // The header is sent with an empty value.
                _reqrp.Referer = "";
                _reqrp.ContentType = "application/x-www-form-urlencoded";

                _reqrp.CookieContainer = _cookie;

                /*note if below is not true we need to explictly para control the keep alive */
                _reqrp.KeepAlive = true;

                HttpWebResponse _rspwreq = (HttpWebResponse)_reqrp.GetResponse();
                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string html = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(html);

                // The result carries the image source, form action and view state field that
                // `DownloadImage` and `sendCaptchaResolucion` need.
                CaptchaReporte captcha = ParseHtmlAfipResp.parsePedidoCaptcha(html);
                return captcha;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.getReporteGarantias()," + ex.Message);
                return null;
            }
            finally
            {
                MyLog.getLog().Debug(" AfipGarantias.getReporteGarantias() FIN");
            }

        }

        // Obtiene la imagen del captcha del reporte
        public Image DownloadImage(string cuitdespa, string fechadesde, string fechahasta, CaptchaReporte captcha)
        {
            // Fetches the captcha image named by `captcha.myimage.src`, which is resolved against
            // the viewer's form folder. `captcha` is read before the try, so a null argument
            // throws to the caller; request and image errors return null. The three text arguments
            // only build the `Referer`, the same viewer address `getReporteGarantias` requested,
            // so pass the same values.
            MyLog.getLog().Debug("AfipGarantias->DownloadImage() INI");
            Image _tmpImage = null;
            
            MyLog.getLog().Debug("captcha.myimage.src");
            MyLog.getLog().Debug(captcha.myimage.src);
            // `src` is taken as relative. Example: "img.aspx?id=1" is appended directly after
            // "formularios/".
            string url = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/" + captcha.myimage.src;
            MyLog.getLog().Debug("Get: " + url);
            
            try
            {
                
                MyLog.getLog().Debug("AfipGarantias.DownloadImage() INI");
                HttpWebRequest _httprq = (HttpWebRequest)System.Net.WebRequest.Create(Configuracion.getUrl(url));
                _httprq.AllowWriteStreamBuffering = true;
                _httprq.UserAgent = UserAgent;
                _httprq.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaGarantias&reportPath=http://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitImEx=&xml_cuitDsp=" + cuitdespa + "&xml_fdesde=" + fechadesde + "&xml_fhasta=" + fechahasta + "&xml_estado=&xml_tipo=&xml_motivo=&xml_garantia=&xml_perfil=DESP";
                _httprq.CookieContainer = _cookie;

                /* increments the timeout to
                 * prevent page error
                 */
                _httprq.Timeout = 20000;//default 100000

                // The response is closed also when the reply is not an image, and the image is a
                // copy that stays usable once the stream is closed.
                using (WebResponse _wpr = _httprq.GetResponse())
                using (Image _descargada = Image.FromStream(_wpr.GetResponseStream()))
                    _tmpImage = new Bitmap(_descargada);
                // Returns a `Bitmap` copy owned by the caller, who should dispose it.
                return _tmpImage;

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias->DownloadImage() - Exception caught in process: " + ex.ToString());
                return null;
            }
            finally
            {
                MyLog.getLog().Debug("AfipGarantias.DownloadImage() FIN");
            }
        }

        public bool sendCaptchaResolucion(string cuitdesp, string fechadesde, string fechahasta, CaptchaReporte captcha, string captchavalue)
        {
            MyLog.getLog().Debug("AfipGarantias.sendCaptchaResolucion() INI");
            // Posts the viewer's view state field and the typed answer under the field
            // "CaptchaControl1" to the form action parsed by `getReporteGarantias`. It returns
            // true when a reply arrives; the body is only logged, so true does not mean the answer
            // was accepted.
            try
            {
                //  POST request para enviar el resultado del captcha
                string _stuff = "{0}={1}&{2}={3}";
                // Only the values are encoded. Example: field "vs" with value "a+b" and answer "x
                // y" give "vs=a%2bb&CaptchaControl1=x+y".
                _stuff = string.Format(_stuff, captcha.hiddenviewstate.Name, HttpUtility.UrlEncode(captcha.hiddenviewstate.Value), "CaptchaControl1", HttpUtility.UrlEncode(captchavalue));
                string requestUriString = captcha.myForm.Action;
                HttpWebRequest _nwreq = WebRequest.Create(Configuracion.getUrl(requestUriString)) as HttpWebRequest;
                
                MyLog.getLog().Debug("Request: " + requestUriString);
                MyLog.getLog().Debug("Post: " + _stuff);
                _nwreq.Method = "POST";
                _nwreq.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                _nwreq.ContentLength = _stuff.Length;
                _nwreq.ContentType = "application/x-www-form-urlencoded";
                // Same viewer address as in `DownloadImage`, built from the same three values.
                _nwreq.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaGarantias&reportPath=http://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitImEx=&xml_cuitDsp=" + cuitdesp + "&xml_fdesde=" + fechadesde + "&xml_fhasta=" + fechahasta + "&xml_estado=&xml_tipo=&xml_motivo=&xml_garantia=&xml_perfil=DESP";

                _nwreq.CookieContainer = _cookie;

                /*note if below is not true we need to explictly para control the keep alive */
                _nwreq.KeepAlive = Configuracion.getKeepAlive();

                StreamWriter _stOut = new StreamWriter(_nwreq.GetRequestStream());
                _stOut.Write(_stuff);
                _stOut.Close();
                HttpWebResponse _nwrsp = (HttpWebResponse)_nwreq.GetResponse();
                StreamReader _sr = new StreamReader(_nwrsp.GetResponseStream());
                string requestCaptchaResultado = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Debug(requestCaptchaResultado);
                return true;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                return false;
            }
            finally
            {
                MyLog.getLog().Debug("AfipGarantias.sendCaptchaResolucion() FIN");
            }
        }

        public string obtenerGarantias(string xml_cuitdsp, string xml_fdesde, string xml_fhasta)
        {
            // GETs the XML guarantees report in the same cookie session as the captcha steps and
            // returns the raw body, or null on any exception. The cuit and dates are placed in the
            // query without encoding.
            try
            {
                MyLog.getLog().Debug("AfipGarantias.obtenerGarantias() INI");
                //realiza la consulta según los parametros enviados por el cliente

                string url = "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaGarantiasXML.aspx?" +
                "idreporte=rmoagarantias&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitimex=&xml_cuitdsp=" +
                xml_cuitdsp+"&xml_fdesde="+xml_fdesde+"&xml_fhasta="+xml_fhasta+"&xml_estado=&xml_tipo=&xml_motivo=&xml_garantia=&xml_perfil=desp ";
               

                MyLog.getLog().Debug("GET: " + url);
                HttpWebRequest _reqrp = WebRequest.Create(Configuracion.getUrl(url)) as HttpWebRequest;
                _reqrp.Method = "GET";
                _reqrp.UserAgent = UserAgent;
                // The `Referer` here encodes `reportPath` and the two dates, unlike the request
                // address. Example: a date "a/b" appears as "a%2fb" in the header but as "a/b" in
                // the query.
                _reqrp.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaGarantias&reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuitImEx=&xml_cuitDsp=" + xml_cuitdsp +
                    "&xml_fdesde=" + System.Web.HttpUtility.UrlEncode(xml_fdesde) + "&xml_fhasta=" + System.Web.HttpUtility.UrlEncode(xml_fhasta)
                    + "&xml_estado=&xml_tipo=&xml_motivo=&xml_garantia=&xml_perfil=DESP";
                _reqrp.ContentType = "application/x-www-form-urlencoded";
                _reqrp.CookieContainer = _cookie;
                _reqrp.KeepAlive = true;

                HttpWebResponse _rspwreq = (HttpWebResponse)_reqrp.GetResponse();
                StreamReader _sr = new StreamReader(_rspwreq.GetResponseStream());
                string p = _sr.ReadToEnd();
                _sr.Close();
                MyLog.getLog().Info(p);
                // The body is returned as-is; no XML parsing or status check is done here.
                return p;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("AfipGarantias.obtenerGarantias()," + ex.Message);
                return null; ;
            }
            finally
            {
                MyLog.getLog().Debug("AfipGarantias.obtenerGarantias() INI");
            }
        }

        public void LeerCookies(System.Net.CookieCollection cookies)
        {
            // Writes one multi-line Info entry per cookie between two marker lines. It only reads
            // the collection; it does not change it or the container. An empty collection logs
            // just the two markers.
            string cookie =null;
            // Loop all cookies in collection
            MyLog.getLog().Info("-- Leer Cookies --");
            foreach (System.Net.Cookie cook in cookies)
            {
                // Resets the text for each cookie, so each log entry describes one cookie only,
                // with lines joined by "\n\r".
                cookie = string.Format("Cookie:");
                cookie = cookie + "\n\r" + string.Format("{0} = {1}", cook.Name, cook.Value);
                cookie = cookie + "\n\r" + string.Format("Domain: {0}", cook.Domain);
                cookie = cookie + "\n\r" + string.Format("Path: {0}", cook.Path);
                cookie = cookie + "\n\r" + string.Format("Port: {0}", cook.Port);
                cookie = cookie + "\n\r" + string.Format("Secure: {0}", cook.Secure);
                cookie = cookie + "\n\r" + string.Format("When issued: {0}", cook.TimeStamp);
                cookie = cookie + "\n\r" + string.Format("Expires: {0} (expired? {1})", cook.Expires, cook.Expired);
                cookie = cookie + "\n\r" + string.Format("Don't save: {0}", cook.Discard);
                cookie = cookie + "\n\r" + string.Format("Comment: {0}", cook.Comment);
                cookie = cookie + "\n\r" + string.Format("Uri for comments: {0}", cook.CommentUri);
                cookie = cookie + "\n\r" + string.Format("Version: RFC {0}", cook.Version == 1 ? "2109" : "2965");
                cookie = cookie + "\n\r" + string.Format("String: {0}", cook.ToString());
                MyLog.getLog().Info(cookie);
            }
            MyLog.getLog().Info("-- Leer Cookies --");
        }

        /// <summary>
        /// Set by `LoginAfip`; used in the password post body and in both portal API paths.
        /// </summary>
        private string _usuario = null;
        /// <summary>
        /// Set by both login methods; only the value set in `loginAfipPassword` is posted.
        /// </summary>
        private string _password = null;


        /// <summary>
        /// Chosen by the constructor for production or simulator mode.
        /// </summary>
        private string _urlLogin = null;
        private string _urlToLogin = null;
        private string _urlSelectSystem = null;

        /// <summary>
        /// Filled only by `parseHidden` and never reset, so the values survive between calls.
        /// </summary>
        private HtmlTag.InputHidden InputToken = null;
        private HtmlTag.InputHidden InputSign = null;
        private HtmlTag.InputHidden InputSystem = null;
        private HtmlTag.InputHidden InputAction = null;
        /// <summary>
        /// True in production mode, false when the dummy simulator is configured.
        /// </summary>
        private bool afip = false;

        /// <summary>
        /// Source of the token, sign and form action that `doSystem` posts.
        /// </summary>
        HtmlTag.SelectSystem _selectSystem = null;

        /// <summary>
        /// Hidden field names taken from the menu script by `loginAfipPassword` and posted by
        /// `SelectSystemMisOperaciones`; null until a password reply contains that script.
        /// </summary>
        string hidden1;
        string hidden2;
    }
}
