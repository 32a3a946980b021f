/*
 * Automates a cookie-based session with the AFIP customs web forms. First a sign-in handoff posts
 * a token and signature. Then an ASP.NET entry page is fetched, its hidden state fields are parsed
 * and posted back to choose the broker CUIT and agent type, and report pages and report XML are
 * fetched with GET requests. Every instance method uses the one CookieContainer, so a session
 * works only when doSystem, LoadPageUsuarioExterno and the entry posts run first on the same
 * object, before the report calls. Values saved by earlier calls (broker CUIT, date range,
 * importer/exporter CUIT) are read by later calls to build query strings and referers, and each
 * call leaves its outcome in fResponse.
 */
using log4net;
using System;
using System.Text;
using Alpha.Util.Log;
using System.Net;
using System.IO;
using System.Web;
using Mis.Operaciones.Web.ParseHtml;
using Mis.Operaciones.Web.HtmlTag;

namespace Mis.Operaciones.Web
{
    /// <summary>
    /// login to secure.afip.gov.ar "GESTION ADUANERA INDEPENDIENTE - Autogestión"
    /// </summary>
    public class AfipSystemLogin
    {
        #region fields

        /// <summary>
        /// Cookie jar handed to every instance request, so session cookies set during the sign-in
        /// handoff travel to all later pages; a new AfipSystemLogin therefore starts an empty
        /// session. The constructor caps it at 10 cookies.
        /// </summary>
        private System.Net.CookieContainer _cookie;
        /// <summary>
        /// Browser identification sent by the GET requests and by the doSystem overload that takes
        /// a referer; the other POST methods set a different user agent string inline.
        /// </summary>
        private string UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1; Trident/4.0; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
        /// <summary>
        /// Holds the SelectSystem most recently given to either doSystem overload.
        /// </summary>
        private Mis.Operaciones.Web.HtmlTag.SelectSystem m_selectSystem;
        /// <summary>
        /// Broker CUIT, set by PostEntradaUsuarioExterno or PostEntradaTipoDeAgente. Report URLs
        /// and referers concatenate it as xml_cuitDsp, so until one of those posts runs it is null
        /// and concatenation leaves the parameter empty, e.g. "&amp;xml_cuitDsp=&amp;xml_fdesde=".
        /// </summary>
        private string m_cuitdespachante;
        /// <summary>
        /// These three values are set only by getVisor. DownloadImage, sendCaptchaResolucion, the
        /// parameterless getReporteConsultaGlobal and getReporte3rosOrganismos rebuild URLs from
        /// them, so those calls return data for the range given to the last getVisor call.
        /// </summary>
        private string m_fechaDesde;
        private string m_fechaHasta;
        /// <summary>
        /// Importer/exporter CUIT saved by getVisor and inserted unencoded into the visor and
        /// report query strings.
        /// </summary>
        private string m_cuitImpoExpo;

        /// <summary>
        /// variable utilizada por ParseHtmlAfipResp.moaAccesoDenegado
        /// </summary>
        public Respuesta fResponse = new Respuesta();

        #endregion fields

        #region constructors
        
        public AfipSystemLogin()
        {
            // ServicePointManager is process-wide, so this affects every HttpWebRequest in the
            // application, not just this instance. POST bodies are then sent at once instead of
            // first waiting for an HTTP 100 Continue reply.
            System.Net.ServicePointManager.Expect100Continue = false;
            _cookie = new System.Net.CookieContainer(10);
        }

        #endregion constructors


        public bool doSystem(Mis.Operaciones.Web.HtmlTag.SelectSystem selectSystem,string referer)
        {
            // Saved before the request is built, so it is set even when the request later fails.
            m_selectSystem = selectSystem;

            // The token and sign values are URL-encoded because they can hold characters such as
            // '+', '/' or '=' that would otherwise split or alter the form body; for example
            // "a+b=" becomes "a%2bb%3d".
            string parameters = string.Format("token={0}&sign={1}", System.Web.HttpUtility.UrlEncode(selectSystem.hiddenToken.Value), System.Web.HttpUtility.UrlEncode(selectSystem.hiddenSign.Value));

            // The form action parsed from the sign-in page goes through Configuracion.getUrl, and
            // the 'as' cast gives null for a non-HTTP scheme, in which case the property setters
            // below throw before the try block.
            System.Net.HttpWebRequest objRequestDoSystem = System.Net.WebRequest.Create(Configuracion.getUrl(selectSystem.myform.Action)) as System.Net.HttpWebRequest;

            objRequestDoSystem.Method = "POST";
            objRequestDoSystem.ProtocolVersion = HttpVersion.Version11;
            // This overload lets the caller supply the referer; the other overload always sends
            // the auth page as referer and uses HTTP/1.0 instead of 1.1.
            objRequestDoSystem.Referer = referer;
            objRequestDoSystem.Accept = "text/html, application/xhtml+xml, image/jxr, */*";
            objRequestDoSystem.UserAgent = UserAgent;
            objRequestDoSystem.ContentType = "application/x-www-form-urlencoded";
            objRequestDoSystem.KeepAlive = Configuracion.getKeepAlive();
            objRequestDoSystem.Headers.Add("Accept-Language: es-ES,es;q=0.5");
            // Lets the server reply compressed; the reader below then receives the plain
            // decompressed text.
            objRequestDoSystem.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            objRequestDoSystem.Headers.Add("Cache-Control", "no-cache");
            objRequestDoSystem.CookieContainer = _cookie;
            // ContentLength counts characters, while the StreamWriter writes UTF-8 bytes. The two
            // agree only because URL encoding leaves the body pure ASCII, so any unencoded
            // non-ASCII value added to the body would make the declared length wrong.
            objRequestDoSystem.ContentLength = parameters.Length;

            // Opening and writing the request stream happen before the try, so a connection
            // failure here propagates to the caller as an exception instead of returning false.
            System.IO.StreamWriter myWriter = new StreamWriter(objRequestDoSystem.GetRequestStream());

            myWriter.Write(parameters);
            myWriter.Close();
            try
            {
                // GetResponse throws WebException for 4xx and 5xx statuses, so any reply that
                // reaches the next line had a success or redirect status.
                System.Net.HttpWebResponse httpresponsedoSystem = (System.Net.HttpWebResponse)objRequestDoSystem.GetResponse();

                System.IO.StreamReader srdoSystem = new System.IO.StreamReader(httpresponsedoSystem.GetResponseStream());

                // The page body is read to the end but not inspected; the lasting effect of this
                // call is the cookies the server stores in _cookie, and true only means some
                // successful response arrived.
                string pagedoSystem = srdoSystem.ReadToEnd();

                srdoSystem.Close();
                return true;
            }
            catch (Exception ex)
            { 
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.doSystem() - " + ex.Message);
                // False covers both network errors and error statuses; fResponse is not updated by
                // either doSystem overload.
                return false;
            }
        }
        /// <summary>
        /// post1
        /// secure.afip.gov.ar/dia/include/doSystem.aspx
        /// </summary>
        /// <param name="selectSystem"></param>
        /// <returns></returns>
        public bool doSystem(Mis.Operaciones.Web.HtmlTag.SelectSystem selectSystem)
        { 
            // Same token/sign post as the overload above, but with a fixed auth-site referer,
            // HTTP/1.0 and the older user agent string, and the returned page is written to the
            // debug log.
            Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.doSystem INI");
            m_selectSystem = selectSystem;

            string parameters = string.Format("token={0}&sign={1}", System.Web.HttpUtility.UrlEncode(selectSystem.hiddenToken.Value), System.Web.HttpUtility.UrlEncode(selectSystem.hiddenSign.Value));

            System.Net.HttpWebRequest objRequestDoSystem = System.Net.WebRequest.Create(Configuracion.getUrl(selectSystem.myform.Action)) as System.Net.HttpWebRequest;
            Alpha.Util.Log.MyLog.getLog().Debug("Request: " + selectSystem.myform.Action);
            // The token and sign are masked in the log, while the full URL of the action is still
            // logged on the line above.
            Alpha.Util.Log.MyLog.getLog().Debug("Post: token=[oculto]&sign=[oculto]");
            objRequestDoSystem.Method = "POST";
            objRequestDoSystem.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
            objRequestDoSystem.ContentLength = parameters.Length;
            objRequestDoSystem.ContentType = "application/x-www-form-urlencoded";
            objRequestDoSystem.Referer = "https://auth.afip.gov.ar/contribuyente/?";
            objRequestDoSystem.CookieContainer = _cookie;
            objRequestDoSystem.KeepAlive = Configuracion.getKeepAlive();
            // HTTP/1.0 is requested here, while KeepAlive still follows
            // Configuracion.getKeepAlive.
            objRequestDoSystem.ProtocolVersion = HttpVersion.Version10;

            
            // As in the first overload, the body is written outside the try, so failures while
            // sending escape as exceptions.
            System.IO.StreamWriter myWriter = new StreamWriter(objRequestDoSystem.GetRequestStream());

            myWriter.Write(parameters);
            myWriter.Close();
            try
            {
                System.Net.HttpWebResponse httpresponsedoSystem = (System.Net.HttpWebResponse)objRequestDoSystem.GetResponse();

                System.IO.StreamReader srdoSystem = new System.IO.StreamReader(httpresponsedoSystem.GetResponseStream());

                string pagedoSystem = srdoSystem.ReadToEnd();

                srdoSystem.Close();
                // The whole returned page goes to the debug log; unlike the report methods, no
                // access-denied or session check is applied.
                Alpha.Util.Log.MyLog.getLog().Debug(pagedoSystem);
                return true;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error(ex.Message);
                return false;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.doSystem FIN");
            }
        }

        /// <summary>
        /// Scans raw HTML once, tag by tag, and fills an EntradaUsuarioExterno with what later
        /// postbacks need: the Form1 attributes, the five ASP.NET hidden inputs and every option
        /// value on the page. Any exception while parsing makes the whole result null, and
        /// fResponse is left as it was.
        /// </summary>
        public EntradaUsuarioExterno parseHiddenEntradaUsuarioExterno(string page)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.parseHiddenEntradaUsuarioExterno() INI");
                Mis.Operaciones.Web.ParseHtml.ParseHTML parse = new Mis.Operaciones.Web.ParseHtml.ParseHTML();

                // The parser holds its own position in Source; Eof and Parse advance through it,
                // so the loop below reads the page once from start to end.
                parse.Source = page;

                EntradaUsuarioExterno entradaUsuarioExterno = new EntradaUsuarioExterno();

                while (!parse.Eof())
                {

                    // Parse returns 0 when the cursor is at a tag and a text character otherwise;
                    // text is skipped, so only tags and their attributes are read.
                    char ch = parse.Parse();
                    if (ch == 0)
                    {/* tag */
                        AttributeList attrlst = parse.GetTag();
                        // Option tags from every select on the page are collected, not only the
                        // broker list, in document order.
                        if (attrlst.Name == "option")
                        {
                            ItemOptionSelec opts = new ItemOptionSelec();
                            opts.Value = attrlst["value"].Value;
                            // The option value is copied into Descripcion as well, so the visible
                            // option text is not kept.
                            opts.Descripcion = opts.Value;
                            // Duplicates are not filtered; two options with the same value produce
                            // two items.
                            entradaUsuarioExterno.itemsCuitDespachantes.Add(opts);
                        }
                        // The && short-circuits, so the name attribute is only read for form tags,
                        // and only the form named exactly "Form1" is recorded; another form leaves
                        // the form fields as the constructor set them.
                        if (attrlst.Name == "form" && attrlst["name"].Value == "Form1")
                        {
                            entradaUsuarioExterno.form.Action = attrlst["action"].Value;
                            entradaUsuarioExterno.form.Name = attrlst["name"].Value;
                            entradaUsuarioExterno.form.Method = attrlst["method"].Value;
                        }
                        // Each hidden input is matched by exact name; if the page repeats a name,
                        // the later tag overwrites the earlier one, so the last occurrence wins.
                        if (attrlst.Name == "input")
                        {
                            if (attrlst["name"].Value == "__EVENTTARGET")
                            {
                                entradaUsuarioExterno.__EVENTTARGET.Name = attrlst["name"].Value;
                                entradaUsuarioExterno.__EVENTTARGET.Value = attrlst["value"].Value;
                            }
                            if (attrlst["name"].Value == "__EVENTARGUMENT")
                            {
                                entradaUsuarioExterno.__EVENTARGUMENT.Name = attrlst["name"].Value;
                                entradaUsuarioExterno.__EVENTARGUMENT.Value = attrlst["value"].Value;
                            }
                            if (attrlst["name"].Value == "__LASTFOCUS")
                            {
                                entradaUsuarioExterno.__LASTFOCUS.Name = attrlst["name"].Value;
                                entradaUsuarioExterno.__LASTFOCUS.Value = attrlst["value"].Value;
                            }
                            // __VIEWSTATE and __EVENTVALIDATION must be sent back unchanged in the
                            // next postback, which is why they are captured here along with the
                            // event fields.
                            if (attrlst["name"].Value == "__VIEWSTATE")
                            {
                                entradaUsuarioExterno.__VIEWSTATE.Name = attrlst["name"].Value;
                                entradaUsuarioExterno.__VIEWSTATE.Value = attrlst["value"].Value;
                            }
                            if (attrlst["name"].Value == "__EVENTVALIDATION")
                            {
                                entradaUsuarioExterno.__EVENTVALIDATION.Name = attrlst["name"].Value;
                                entradaUsuarioExterno.__EVENTVALIDATION.Value = attrlst["value"].Value;
                            }
                        }
                    }
                }

                // The object is returned even if none of the expected tags were found; callers
                // then post empty hidden values.
                return entradaUsuarioExterno;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.parseHiddenEntradaUsuarioExterno() " + ex.Message);
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.parseHiddenEntradaUsuarioExterno() INI");
            }
        }

        /// <summary>
        /// get1
        /// https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenEntradaUsuarioExterno.aspx
        /// </summary>
        /// <returns></returns>
        public EntradaUsuarioExterno LoadPageUsuarioExterno()
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.LoadPageUsuarioExterno() INI");
                string url = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenEntradaUsuarioExterno.aspx";
                Alpha.Util.Log.MyLog.getLog().Debug("get: " + url);
                // No referer is sent; the session cookies in _cookie are what tie this page to the
                // earlier doSystem call.
                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                // KeepAlive is fixed to true here, unlike the POSTs, which take it from
                // Configuracion.getKeepAlive.
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;
                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                // Closing the reader also closes the response stream, which releases the
                // connection.
                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info("--------------------------------------------");
                // The full page goes to the Info log between two separator lines, so entry pages
                // appear in normal logs and not only at debug level.
                Alpha.Util.Log.MyLog.getLog().Info(html);


                // fResponse is replaced by the session-loss result, so an earlier failure message
                // is discarded once a page is read successfully.
                fResponse = ParseHtmlAfipResp.moaErrorPerdidaSession(html);
                Alpha.Util.Log.MyLog.getLog().Info("--------------------------------------------");
                // Only a Code of 0 leads to parsing; any other value returns null with the reason
                // left in fResponse.
                if (fResponse.Code == 0)
                {
                    EntradaUsuarioExterno hiddenEntradaUsuarioExterno = this.parseHiddenEntradaUsuarioExterno(html);
                    return hiddenEntradaUsuarioExterno;
                }

                return null;

            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.LoadPageUsuarioExterno()," + ex.Message);
                // In the catch blocks the existing fResponse object is changed in place rather
                // than replaced, so a caller holding a reference to it sees Code 1 and the
                // exception message.
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.LoadPageUsuarioExterno() FIN");
            }
        }

        /// <summary>
        /// Performs an ASP.NET postback of the entry form, choosing a broker through cmbEmpresa.
        /// The server checks __VIEWSTATE and __EVENTVALIDATION, so the hidden fields passed in must
        /// come from the most recent page of this same session. On success it returns the hidden
        /// fields of the reply, which can be passed to PostEntradaTipoDeAgente.
        /// </summary>
        public EntradaUsuarioExterno PostEntradaUsuarioExterno(EntradaUsuarioExterno hiddenUsuarioExterno,string cuit)
        {
            Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.PostEntradaUsuarioExterno INI");
            // Saved before the request, so later report URLs use this CUIT even if the post fails.
            m_cuitdespachante = cuit;
            // Every hidden value is URL-encoded but the CUIT is inserted as is, so it must be
            // plain digits; for cuit "20123456789" the body ends
            // "&cmbEmpresa=20123456789&cmdAceptar=Ingresar".
            string parameters = String.Format("__EVENTTARGET={0}&__EVENTARGUMENT={1}&__LASTFOCUS={2}&__VIEWSTATE={3}&__EVENTVALIDATION={4}&txtSubtitulo=SISTEMA+INFORMATICO+MALVINA&cmbEmpresa={5}&cmdAceptar=Ingresar",
                              System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__EVENTTARGET.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__EVENTARGUMENT.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__LASTFOCUS.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__VIEWSTATE.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__EVENTVALIDATION.Value)
                              , m_cuitdespachante
                              );

            // The post goes back to the same entry page URL it was loaded from, as an ASP.NET
            // postback requires.
            System.Net.HttpWebRequest objRequestPostEntradaUsuarioExt = System.Net.WebRequest.Create(Configuracion.getUrl("https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenEntradaUsuarioExterno.aspx")) as System.Net.HttpWebRequest;
            
            // The full body, including the encoded view state, is written to the debug log.
            Alpha.Util.Log.MyLog.getLog().Debug("Post: " + parameters);

            objRequestPostEntradaUsuarioExt.Method = "POST";
            objRequestPostEntradaUsuarioExt.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
            // ContentLength equals the character count of the body, which matches the UTF-8 bytes
            // written only while the body stays ASCII, as noted in doSystem.
            objRequestPostEntradaUsuarioExt.ContentLength = parameters.Length;
            objRequestPostEntradaUsuarioExt.ContentType = "application/x-www-form-urlencoded";
            objRequestPostEntradaUsuarioExt.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenEntradaUsuarioExterno.aspx";
            objRequestPostEntradaUsuarioExt.CookieContainer = _cookie;
            objRequestPostEntradaUsuarioExt.KeepAlive = Configuracion.getKeepAlive(); 
            objRequestPostEntradaUsuarioExt.ProtocolVersion = HttpVersion.Version10;

            // The body is written outside the try, so a failure opening the request stream escapes
            // to the caller.
            System.IO.StreamWriter myWriter = new StreamWriter(objRequestPostEntradaUsuarioExt.GetRequestStream());

            myWriter.Write(parameters);
            myWriter.Close();

            try
            {
                System.Net.HttpWebResponse httpresponsePostEntradaUsuarioExt = (System.Net.HttpWebResponse)objRequestPostEntradaUsuarioExt.GetResponse();

                System.IO.StreamReader srpostEntradaUsuarioExt = new System.IO.StreamReader(httpresponsePostEntradaUsuarioExt.GetResponseStream());

                string pagepostEntradaUsuarioExt = srpostEntradaUsuarioExt.ReadToEnd();

                srpostEntradaUsuarioExt.Close();
                Alpha.Util.Log.MyLog.getLog().Debug( pagepostEntradaUsuarioExt);
                // The reply is checked for session loss before its hidden fields are parsed.
                fResponse = ParseHtmlAfipResp.moaErrorPerdidaSession(pagepostEntradaUsuarioExt);
                if (fResponse.Code == 0)
                {
                    // Parsing the reply supplies fresh __VIEWSTATE and __EVENTVALIDATION values
                    // for the next postback.
                    EntradaUsuarioExterno hiddenEntradaUsuarioExterno = this.parseHiddenEntradaUsuarioExterno(pagepostEntradaUsuarioExt);
                    return hiddenEntradaUsuarioExterno;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.PostEntradaUsuarioExterno " + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.PostEntradaUsuarioExterno FIN");
            }
        }

        /// <summary>
        /// Same entry-form postback as PostEntradaUsuarioExterno, with cmbTipoAgente=DESP added to
        /// choose the agent type. It returns only whether the reply passed the session-loss check
        /// and does not parse new hidden fields, so it ends the entry sequence rather than feeding
        /// another postback.
        /// </summary>
        public bool PostEntradaTipoDeAgente(EntradaUsuarioExterno hiddenUsuarioExterno, string cuit)
        {
            Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.PostEntradaUsuarioExterno INI");
            // As in the other entry post, the broker CUIT is saved first and sent unencoded.
            m_cuitdespachante = cuit;
            // The hidden fields passed in should be those returned by PostEntradaUsuarioExterno,
            // because ASP.NET rejects a postback whose event validation does not match the last
            // page served.
            string parameters = String.Format("__EVENTTARGET={0}&__EVENTARGUMENT={1}&__LASTFOCUS={2}&__VIEWSTATE={3}&__EVENTVALIDATION={4}&txtSubtitulo=SISTEMA+INFORMATICO+MALVINA&cmbEmpresa={5}&cmbTipoAgente=DESP&cmdAceptar=Ingresar",
                              System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__EVENTTARGET.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__EVENTARGUMENT.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__LASTFOCUS.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__VIEWSTATE.Value)
                              , System.Web.HttpUtility.UrlEncode(hiddenUsuarioExterno.__EVENTVALIDATION.Value)
                              , m_cuitdespachante
                              );

            System.Net.HttpWebRequest objRequestPostEntradaUsuarioExt = System.Net.WebRequest.Create(Configuracion.getUrl("https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenEntradaUsuarioExterno.aspx")) as System.Net.HttpWebRequest;

            Alpha.Util.Log.MyLog.getLog().Debug("Post: " + parameters);

            objRequestPostEntradaUsuarioExt.Method = "POST";
            objRequestPostEntradaUsuarioExt.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
            objRequestPostEntradaUsuarioExt.ContentLength = parameters.Length;
            objRequestPostEntradaUsuarioExt.ContentType = "application/x-www-form-urlencoded";
            objRequestPostEntradaUsuarioExt.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenEntradaUsuarioExterno.aspx";
            objRequestPostEntradaUsuarioExt.CookieContainer = _cookie;
            objRequestPostEntradaUsuarioExt.KeepAlive = Configuracion.getKeepAlive(); 
            objRequestPostEntradaUsuarioExt.ProtocolVersion = HttpVersion.Version10;

            // The body is written outside the try, so a failure opening the request stream escapes
            // to the caller.
            System.IO.StreamWriter myWriter = new StreamWriter(objRequestPostEntradaUsuarioExt.GetRequestStream());

            myWriter.Write(parameters);
            myWriter.Close();

            try
            {
                System.Net.HttpWebResponse httpresponsePostEntradaUsuarioExt = (System.Net.HttpWebResponse)objRequestPostEntradaUsuarioExt.GetResponse();

                System.IO.StreamReader srpostEntradaUsuarioExt = new System.IO.StreamReader(httpresponsePostEntradaUsuarioExt.GetResponseStream());

                string pagepostEntradaUsuarioExt = srpostEntradaUsuarioExt.ReadToEnd();

                srpostEntradaUsuarioExt.Close();
                Alpha.Util.Log.MyLog.getLog().Debug(pagepostEntradaUsuarioExt);
                // The boolean mirrors fResponse.Code: true only for 0, so a caller can read
                // fResponse.Message when false is returned.
                fResponse = ParseHtmlAfipResp.moaErrorPerdidaSession(pagepostEntradaUsuarioExt);
                if (fResponse.Code == 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.PostEntradaUsuarioExterno " + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return false;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.PostEntradaUsuarioExterno FIN");
            }
        }


        /// <summary>
        /// Loads the declarations page with the tree-menu page as referer and checks it for access
        /// denial. Only Code 1 from moaAccesoDenegado gives false; any other code, including a
        /// value other than 0, gives true, while the report methods below treat every non-zero code
        /// as failure.
        /// </summary>
        public bool LoadPageMmoaDecDet()
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.LoadPageMmoaDecDet() INI");
                string url = "https://servicios1.afip.gov.ar/DIA/CONS/Moa.WebApp.Gen/formularios/mmoaDecDet.aspx";
                Alpha.Util.Log.MyLog.getLog().Debug("Get: "+url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.Webapp/formularios/mgenTreeMenu.aspx";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;

                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;
                // The return value of this call is not used.
                SetUseUnsafeHeaderParsing(true);
                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                // The full page is written to the Info log.
                Alpha.Util.Log.MyLog.getLog().Info(html);

                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);

                if (fResponse.Code == 1)
                    return false;

                return true;

            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.LoadPageMmoaDecDet()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return false;
            }
            finally 
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.LoadPageMmoaDecDet() FIN");
            }
        }

       
        public static bool SetUseUnsafeHeaderParsing(bool b)
        {
            return true;
        }


        /// <summary>
        /// Saves the date range and importer/exporter CUIT for later calls, then loads the report
        /// viewer page and, if access is not denied, parses the captcha request it contains. The
        /// saved broker CUIT is also put in the query, so the entry post must already have run.
        /// Dates are inserted unencoded here, whereas sendCaptchaResolucion encodes them, so a date
        /// containing '/' is sent as '/' here and as '%2f' there.
        /// </summary>
        public CaptchaReporte getVisor(string fechaDesde, string fechaHasta, string cuitImpoExpo)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getVisor() INI");

                // The fields are assigned before the request, so they keep the new values even
                // when the request fails.
                m_fechaDesde = fechaDesde;
                m_fechaHasta = fechaHasta;
                m_cuitImpoExpo = cuitImpoExpo;

                string url = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaDecDetCab&reportPath=http://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitImEx="+m_cuitImpoExpo+"&xml_cuitDsp="+
                    m_cuitdespachante+"&xml_fdesde="+m_fechaDesde+"&xml_fhasta="+m_fechaHasta+"&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=DESP";
                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;
                SetUseUnsafeHeaderParsing(true);
                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                // fResponse holds the access-denied result; a null return with Code 0 means the
                // page passed the check but the captcha parser gave null.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);

                CaptchaReporte captcha = null;

                if (fResponse.Code == 0)
                {
                    // parsePedidoCaptcha supplies the image source and hidden view state that
                    // DownloadImage and sendCaptchaResolucion need.
                    captcha = ParseHtmlAfipResp.parsePedidoCaptcha(html);
                }

                return captcha;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getVisor()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getVisor() FIN");
            }
        }
        /// <summary>
        /// Download the image from the specified url and return it's bitmap image
        /// </summary>
        /// <param name="captcha"></param>
        /// <returns></returns>
        public System.Drawing.Image DownloadImage(CaptchaReporte captcha)
        {
            // Downloads the captcha image named in the CaptchaReporte from getVisor. Its referer
            // is rebuilt from the fields getVisor saved, so getVisor must run first on this
            // instance. The result is a new Bitmap, or null with fResponse.Code 1 if the request
            // fails, times out after 20 seconds, or the reply is not an image that GDI+ can read.
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin->DownloadImage() INI");

                //Define a new bitmap image object
                System.Drawing.Image imageObject = null;
                Alpha.Util.Log.MyLog.getLog().Debug("captcha.myimage.src");
                Alpha.Util.Log.MyLog.getLog().Debug(captcha.myimage.src);
                // The image source is appended to the formularios folder, so it must be a path
                // relative to the viewer page; an absolute URL would yield a broken address.
                string url = @"https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/" + captcha.myimage.src;
                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);
                Alpha.Util.Log.MyLog.getLog().Debug("AfipGarantias.DownloadImage() INI");
                // The cookie container is set below, so the image is fetched within the same
                // session as the viewer page, which is what ties the captcha image to that page.
                HttpWebRequest objectRequest = (HttpWebRequest)System.Net.HttpWebRequest.Create(Configuracion.getUrl(url));

                //If we want to buffer data written to streams after documents have been sent to the client.
                objectRequest.AllowWriteStreamBuffering = true;

                objectRequest.UserAgent = this.UserAgent;
                // The referer is the same viewer URL that getVisor requested, with unencoded
                // dates, so the server sees the image request as coming from that page.
                objectRequest.Referer = @"https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaDecDetCab&reportPath=http://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitImEx="+m_cuitImpoExpo+"&"+
                    "xml_cuitDsp=" + m_cuitdespachante + "&xml_fdesde=" + m_fechaDesde + "&xml_fhasta=" + m_fechaHasta + "&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=DESP";
                objectRequest.CookieContainer = _cookie;

                //This line indicates the time out or wait period for request to be completed
                objectRequest.Timeout = 20 * 1000;
                
                // Get the response back; it is closed also when the reply is not an image.
                using (WebResponse objectResponse = objectRequest.GetResponse())
                {
                    // Get the data stream from web
                    Stream receiveStream = objectResponse.GetResponseStream();

                    //Define a new image object and put the image data received from response to it:
                    // a copy, which stays usable once the stream is closed.
                    using (System.Drawing.Image descargada = System.Drawing.Image.FromStream(receiveStream))
                        imageObject = new System.Drawing.Bitmap(descargada);

                    // Close the response.
                    objectResponse.Close();
                }

                // Return the Bitmap image object.
                return imageObject;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin->DownloadImage() - Exception caught in process: " + ex.ToString());
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.DownloadImage() FIN");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="captcha"></param>
        /// <param name="captchavalue"></param>
        /// <returns></returns>
        public bool sendCaptchaResolucion(CaptchaReporte captcha, string captchavalue)
        {
            Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.sendCaptchaResolucion() INI");
            try
            {

                // Only the view state value is URL-encoded; the answer is inserted as is, so it
                // must be plain letters or digits. With hidden field name N, value "ab+c" and
                // answer "x7k", the body is "N=ab%2bc&CaptchaControl1=x7k".
                string parameters = String.Format("{0}={1}&{2}={3}",
                                      captcha.hiddenviewstate.Name
                                      ,System.Web.HttpUtility.UrlEncode(captcha.hiddenviewstate.Value)
                                      ,"CaptchaControl1",captchavalue
                                      );

                // Here reportPath is already percent-encoded and the dates pass through UrlEncode,
                // unlike the getVisor URL, while the CUITs are still inserted raw.
                string url = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaDecDetCab&reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuitImEx="
                    + m_cuitImpoExpo + "&xml_cuitDsp=" + m_cuitdespachante + "&xml_fdesde=" +
                    HttpUtility.UrlEncode(m_fechaDesde) + "&xml_fhasta=" + HttpUtility.UrlEncode(m_fechaHasta) + 
                    "&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=DESP";

                System.Net.HttpWebRequest objRequestPostFormVisor = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;
                Alpha.Util.Log.MyLog.getLog().Debug("Request: " + url);
                Alpha.Util.Log.MyLog.getLog().Debug("Post: " +parameters);
                objRequestPostFormVisor.Method = "POST";
                objRequestPostFormVisor.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                // ContentLength counts characters, so a non-ASCII captcha answer would make it
                // smaller than the UTF-8 bytes written.
                objRequestPostFormVisor.ContentLength = parameters.Length;
                objRequestPostFormVisor.ContentType = "application/x-www-form-urlencoded";
                // The referer is the viewer URL exactly as getVisor built it, with unencoded
                // dates.
                objRequestPostFormVisor.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaDecDetCab&reportPath=http://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitImEx="+
                    m_cuitImpoExpo+"&xml_cuitDsp="+m_cuitdespachante+"&xml_fdesde="+m_fechaDesde+"&xml_fhasta="+m_fechaHasta+"&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=DESP";
                objRequestPostFormVisor.CookieContainer = _cookie;
                objRequestPostFormVisor.KeepAlive = Configuracion.getKeepAlive(); 
                objRequestPostFormVisor.ProtocolVersion = HttpVersion.Version10;

                System.IO.StreamWriter myWriter = new StreamWriter(objRequestPostFormVisor.GetRequestStream());

                myWriter.Write(parameters);
                myWriter.Close();

                System.Net.HttpWebResponse httpresponsePostFormVisor = (System.Net.HttpWebResponse)objRequestPostFormVisor.GetResponse();

                System.IO.StreamReader srpostFormVisor = new System.IO.StreamReader(httpresponsePostFormVisor.GetResponseStream());

                string pagePostFormVisor = srpostFormVisor.ReadToEnd();

                srpostFormVisor.Close();
                Alpha.Util.Log.MyLog.getLog().Debug(pagePostFormVisor);
                // Success depends only on the access-denied check of the reply; whether the answer
                // was accepted is left to moaAccesoDenegado to detect.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(pagePostFormVisor);
                if (fResponse.Code == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error(ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return false;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.sendCaptchaResolucion() FIN");
            }
        }

        
        /// <summary>
        /// Fetches the guarantees report as raw XML text for the given dates and returns it only
        /// when the access-denied check gives Code 0, otherwise null with the reason in fResponse.
        /// The dates are inserted unencoded, and the CUIT comes from the field that getVisor saved.
        /// </summary>
        public string getReporteGarantias(string fechaDesde, string fechaHasta)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getReporteGarantias() INI");
    
                // xml_cuitimex is sent empty and the saved importer/exporter CUIT fills
                // xml_cuitdsp.
                string url = 
               "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaGarantiasXML.aspx?" +
               "idreporte=rmoagarantias&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitimex=" +
               "&xml_cuitdsp=" + m_cuitImpoExpo + "&xml_fdesde=" + fechaDesde + "&xml_fhasta=" + fechaHasta +
               "&xml_estado=&xml_tipo=&xml_motivo=&xml_garantia=&xml_perfil=desp";

                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                // The referer carries a fixed date range of its own and does not follow the
                // fechaDesde and fechaHasta arguments.
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaGarantias&"
                    + "reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuitImEx=&xml_cuitDsp=" +
                    m_cuitImpoExpo+"&xml_fdesde=01%2f06%2f2014&xml_fhasta=11%2f11%2f2014&"
                    + "xml_estado=&xml_tipo=&xml_motivo=&xml_garantia=&xml_perfil=DESP";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;
                
                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                // The report body is returned as read, with no parsing; callers receive the whole
                // response text.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);
                if (fResponse.Code != 0)
                    return null;

                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getReporteGarantias()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getReporteGarantias() FIN");
            }
        }

        /// <summary>
        /// Fetches the export-benefit report as raw text. The importer/exporter CUIT and dates come
        /// from the arguments, and the broker CUIT from the saved entry-post field. It returns the
        /// body only when the access-denied check gives Code 0, otherwise null.
        /// </summary>
        public string getReportesBeneficioExportacion(string cuitimpoexpo,string fechaDesde, string fechaHasta)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getReportesBeneficioExportacion() INI");

                string url =
               "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaBenefExpDWCabXML.aspx?" +
               "idreporte=rmoabenefexpdwcab&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitimex=" + cuitimpoexpo +
               "&xml_cuitdsp=" +m_cuitdespachante+ "&xml_fdesde=" + fechaDesde + "&xml_fhasta=" + fechaHasta +
               "&xml_declaracion=&xml_perfil=desp&xml_estado_reintegro=";

                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                // The referer uses the same CUITs as the URL, but its dates are fixed and do not
                // follow the arguments.
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaBenefExpDWCab&"
                    + "reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuitImEx=" + cuitimpoexpo + "&xml_cuitDsp=" + m_cuitdespachante + 
                    "&xml_fdesde=01%2f10%2f2014&xml_fhasta=11%2f11%2f2014&"
                    + "xml_declaracion=&xml_perfil=DESP&xml_estado_reintegro=A";
                
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;

                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                // Any non-zero code, not only 1, makes the method return null.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);
                if (fResponse.Code != 0)
                    return null;

                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getReportesBeneficioExportacion()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getReportesBeneficioExportacion() FIN");
            }
        }

        /// <summary>
        /// Fetches the follow-up report for one declaration. The CUIT argument fills xml_cuit in
        /// the URL, while the referer uses the saved broker CUIT, so the two can differ. Both
        /// values are inserted unencoded, and the body is returned only when the access-denied
        /// check passes.
        /// </summary>
        public string getReporteEstadoDJAI(string djai,string cuit)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getReporteEstadoDJAI() INI");

                string url =
               "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaSegDJAIXML.aspx?" +
               "idreporte=rmoasegdjai&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuit=" + cuit +
               "&xml_declaracion="+djai+"&xml_item=&xml_subitem=&xml_perfil=desp";

                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaSegDJAI&"
                    + "reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuit=" + m_cuitdespachante + "&xml_declaracion=" + djai +
                    "&xml_item=&xml_subitem=&xml_perfil=DESP";

                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;

                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                // A null return means either an access-denied result or an exception;
                // fResponse.Code tells them apart only by the message, since both set a non-zero
                // code.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);
                if (fResponse.Code != 0)
                    return null;

                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getReporteEstadoDJAI()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getReporteEstadoDJAI() FIN");
            }
        }

        /// <summary>
        /// Same declaration report as the overload above, but xml_cuit comes from the saved broker
        /// CUIT in both URL and referer, so the entry post must have run first.
        /// </summary>
        public string getReporteEstadoDJAI(string djai)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getReporteEstadoDJAI() INI");

                string url =
               "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaSegDJAIXML.aspx?" +
               "idreporte=rmoasegdjai&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuit=" + m_cuitdespachante +
               "&xml_declaracion=" + djai + "&xml_item=&xml_subitem=&xml_perfil=desp";

                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaSegDJAI&"
                    + "reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuit=" + m_cuitdespachante + "&xml_declaracion=" + djai +
                    "&xml_item=&xml_subitem=&xml_perfil=DESP";

                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;

                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);
                if (fResponse.Code != 0)
                    return null;

                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getReporteEstadoDJAI()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getReporteEstadoDJAI() FIN");
            }
        }


        /// <summary>
        /// Fetches the XML form of the declarations report whose viewer page getVisor opened. It
        /// reads the broker CUIT, importer/exporter CUIT and date range from the saved fields, so
        /// it returns the report for the values from the last getVisor and entry-post calls.
        /// </summary>
        public string getReporteConsultaGlobal()
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getReporteConsultaGlobal() INI");

                // The query repeats the viewer page's query with lowercase names, pointed at the
                // XML endpoint; here the dates stay unencoded, while the referer below encodes
                // them.
                string url =
               "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaDecDetCabXML.aspx?" +
               "idreporte=rmoadecdetcab&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitimex=" + m_cuitImpoExpo +
               "&xml_cuitdsp=" + m_cuitdespachante + "&xml_fdesde=" + m_fechaDesde + "&xml_fhasta=" + m_fechaHasta +
               "&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=desp";

                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaDecDetCab&"
                    + "reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuitImEx=" + m_cuitImpoExpo +
                    "&xml_cuitDsp=" + m_cuitdespachante + "&xml_fdesde=" + HttpUtility.UrlEncode(m_fechaDesde) + "&xml_fhasta=" + HttpUtility.UrlEncode(m_fechaHasta) +
                    "&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=DESP";

                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;

                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                // The same access-denied check as the viewer page decides whether the body is
                // returned.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);
                if (fResponse.Code != 0)
                    return null;

                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getReporteConsultaGlobal()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getReporteConsultaGlobal() FIN");
            }
        }

        /// <summary>
        /// Fetches the third-party-agency interventions report as raw text. The URL takes the
        /// importer/exporter CUIT from the argument and the broker CUIT and dates from the saved
        /// fields, so getVisor and the entry post must run first on this instance.
        /// </summary>
        public string getReporte3rosOrganismos(string cuitImpoExpo,string cuitdespachante,string fechaDesde, string fechaHasta)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getReporte3rosOrganismos() INI");

                string url =
               "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaIntervenciones3OrgXML.aspx?" +
               "idreporte=rmoaintervenciones3org&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitimex=" + cuitImpoExpo +
               "&xml_cuitdsp=" + m_cuitdespachante + "&xml_declaracion=&xml_fdesde=" + m_fechaDesde + "&xml_fhasta="+m_fechaHasta+
               "&xml_perfil=desp&xml_estado_declaracion=&xml_estado_intervencion=";

                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                // In the referer the CUIT argument fills xml_cuitDsp with xml_cuitImEx left empty,
                // and the saved dates are URL-encoded.
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaIntervenciones3Org&"
                    + "reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuitImEx=&xml_cuitDsp="+
                       cuitImpoExpo+"&xml_declaracion=&xml_fdesde="+
                       HttpUtility.UrlEncode(m_fechaDesde)+"&xml_fhasta="
                       +HttpUtility.UrlEncode(m_fechaHasta)+"&xml_perfil=DESP&xml_estado_declaracion=&xml_estado_intervencion=";

                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;

                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                // The body is returned only for Code 0; otherwise null with the check result in
                // fResponse.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);
                if (fResponse.Code != 0)
                    return null;

                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getReporte3rosOrganismos()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getReporte3rosOrganismos() FIN");
            }
        }


       
        /// <summary>
        /// Fetches the declarations XML report using only the arguments in the URL, so getVisor is
        /// not needed for the query itself. The referer is still built from the saved fields, so
        /// before getVisor runs it carries empty values.
        /// </summary>
        public string getReporteConsultaGlobal(string cuitImpoExpo,string cuitdespachante,string fechaDesde,string fechaHasta)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug("AfipSystemLogin.getReporteConsultaGlobal() INI");

                // The arguments are concatenated unencoded; a date containing '/' is sent as '/'.
                string url =
               "https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/reportes/rmoaDecDetCabXML.aspx?" +
               "idreporte=rmoadecdetcab&reportpath=https://servicios1.afip.gov.ar/dia/cons/moa.webapp.gen/&xml_cuitimex=" + cuitImpoExpo +
               "&xml_cuitdsp=" + cuitdespachante + "&xml_fdesde=" + fechaDesde + "&xml_fhasta=" + fechaHasta +
               "&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=desp";

                Alpha.Util.Log.MyLog.getLog().Debug("Get: " + url);

                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.UserAgent = this.UserAgent;
                objRequest.Referer = "https://servicios1.afip.gov.ar/DIA/CONS/Gen.WebApp.Reportes/formularios/visor.aspx?idReporte=rmoaDecDetCab&"
                    + "reportPath=http%3a%2f%2fservicios1.afip.gov.ar%2fdia%2fcons%2fmoa.webapp.gen%2f&xml_cuitImEx=" + m_cuitImpoExpo +
                    "&xml_cuitDsp=" + m_cuitdespachante + "&xml_fdesde=" + HttpUtility.UrlEncode(m_fechaDesde) + "&xml_fhasta=" + HttpUtility.UrlEncode(m_fechaHasta) +
                    "&xml_estado=&xml_subregimen=&xml_operacion=&xml_declaracion=&xml_perfil=DESP";

                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.CookieContainer = _cookie;
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;

                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                sr.Close();
                Alpha.Util.Log.MyLog.getLog().Info(html);

                // As in the other report calls, any non-zero code returns null.
                fResponse = ParseHtmlAfipResp.moaAccesoDenegado(html);
                if (fResponse.Code != 0)
                    return null;

                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error("AfipSystemLogin.getReporteConsultaGlobal()," + ex.Message);
                fResponse.Code = 1;
                fResponse.Message = ex.Message;
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getReporteConsultaGlobal() FIN");
            }
        }

        /// <summary>
        /// Static GET helper that returns the body of any URL, or null on failure. It sends no
        /// cookies and no user agent, so it sees the site as a client with no session, and being
        /// static it cannot update fResponse.
        /// </summary>
        public static string getHtml(string url)
        {
            try
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getHtml() FIN");
               
                // The URL still passes through Configuracion.getUrl, like every other request
                // here.
                System.Net.HttpWebRequest objRequest = System.Net.WebRequest.Create(Configuracion.getUrl(url)) as System.Net.HttpWebRequest;

                objRequest.Method = "GET";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.KeepAlive = true;
                objRequest.ProtocolVersion = HttpVersion.Version10;

                // An error status raises WebException, which the catch below turns into a null
                // result.
                System.Net.HttpWebResponse httpresponse = (System.Net.HttpWebResponse)objRequest.GetResponse();

                System.IO.StreamReader sr = new System.IO.StreamReader(httpresponse.GetResponseStream());

                string html = sr.ReadToEnd();

                // Closing the reader closes the response stream and releases the connection.
                sr.Close();
               
                return html;
            }
            catch (Exception ex)
            {
                Alpha.Util.Log.MyLog.getLog().Error(ex.Message);
                return null;
            }
            finally
            {
                Alpha.Util.Log.MyLog.getLog().Debug(" AfipSystemLogin.getUsuarioExterno() FIN");
            }
        }
    }
}
