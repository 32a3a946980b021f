/*
 * Drives a scripted web session with the AFIP site for customs operations. It logs in, selects a
 * declarant CUIT and agent type, fetches a captcha image and submits its solution, then requests
 * report text. Site login goes through an AfipLogin instance and the customs system through an
 * AfipSystemLogin instance. Both live as long as the engine, so later calls reuse the session
 * earlier calls built. Status comes back in the public respuesta field, which several methods
 * overwrite with AfipSystemLogin.fResponse. Later steps read state stored by earlier ones: the
 * external-user page from the CUIT steps and the captcha from SelectConsultaGlobal.
 */
using System;
using System.Collections.Generic;
using log4net;
using Alpha.Util.Log;
using Mis.Operaciones.Web.ParseHtml;
using HtmlAgilityPack;
using System.Drawing;
using Alpha.Util;
using Newtonsoft.Json.Linq;
using Mis.Operaciones.Web.HtmlTag;
using System.Threading;

namespace Mis.Operaciones.Web
{
    public class AfipHttpEngine
    {
        /// <summary>
        /// Handles the site-level login steps used only by loginV2.
        /// </summary>
        private AfipLogin _AfipLogin = new AfipLogin();
        /// <summary>
        /// Handles the customs-system session; every call after login goes through this one
        /// instance.
        /// </summary>
        private AfipSystemLogin _AfipSystemLogin = new AfipSystemLogin();
        /// <summary>
        /// Status of the last step: loginV2 sets 0 on success, 1 if the site is unreachable, 2 for
        /// rejected credentials, 3 if Mis operaciones cannot be entered, 4 if the system post fails
        /// and -1 on an exception.
        /// </summary>
        public Respuesta respuesta = new Respuesta();
        /// <summary>
        /// Page loaded by getCuitDespachantes, replaced by selectCuitDespachante and read by
        /// selectTipoDeAgente, so the CUIT list must be loaded first.
        /// </summary>
        private EntradaUsuarioExterno _UsuarioDespachantes;
        /// <summary>
        /// Captcha obtained by SelectConsultaGlobal; every captcha-sending method passes this value
        /// back, so it must be fetched before any of them is called.
        /// </summary>
        private CaptchaReporte captcha;
        public bool LoginAfip;
        public bool CuitSeleccionado;
        public bool LoginReportes;

        /// <summary>
        /// Runs the login steps in order and stops at the first failure, returning the same code it
        /// stores in respuesta.Code. The outcome is 0 only when every step of the chosen branch
        /// passes.
        /// </summary>
        public int loginV2(string user, string password)
        {

            try
            {
                MyLog.getLog().Debug("AfipHttpEngine.login() INI");




                if (!_AfipLogin.LoadDefault())
                {
                    respuesta.Code = 1;
                    respuesta.Message = "No se puede acceder al sitio www.afip.gov.ar";
                    MyLog.getLog().Error("AfipGarantia->LoadDefault()" + respuesta.Message);
                    return respuesta.Code;
                }

                // Two separate credential steps follow; both must succeed, and either failure
                // reports code 2 with the same message.
                if (!_AfipLogin.LoginAfip(user, password))
                {
                    respuesta.Code = 2;
                    respuesta.Message = "Usuario o Password incorrecto";
                    MyLog.getLog().Error("AfipGarantia->LoginAfip()" + respuesta.Message);
                    return respuesta.Code;
                }

                if (!_AfipLogin.loginAfipPassword(user, password))
                {
                    respuesta.Code = 2;
                    respuesta.Message = "Usuario o Password incorrecto";
                    MyLog.getLog().Error("AfipGarantia->LoginAfip()" + respuesta.Message);
                    return respuesta.Code;
                }

                // When the login left a portal selection, access goes through the cloud portal's
                // JSON services; otherwise the older system-selection page is used.
                if (_AfipLogin.selectPortal != null)
                {
                    // The portal login response is passed to getPortalApp before the services list
                    // for this user is requested, so these three calls keep their order.
                    string response = _AfipLogin.PostPortalLogin();
                    _AfipLogin.getPortalApp(response);
                    _AfipLogin.getPortalUrl("https://portalcf.cloud.afip.gob.ar/portal/api/servicios/" + user);
                    Thread.Sleep(100);
                    JsonPortalMisOper misOpe = _AfipLogin.getPortalServicioMisOperacionesAduaneras();
                    Thread.Sleep(100);
                    JsonPortalMisOperCredential misOpeCredential = _AfipLogin.getPortalServicioMisOperacionesAduanerasAutorizacion();
                    // Both the service description and its credential are needed to build the form
                    // below; if either is null the login ends with code 3.
                    if (misOpe == null || misOpeCredential == null)
                    {
                        respuesta.Code = 3;
                        respuesta.Message = "No puede ingresar a Mis operaciones aduaneras. Verifique ingresando desde el explorador.";
                        MyLog.getLog().Error("AfipGarantia->SelectSystemMisOperaciones()" + respuesta.Message);
                        return respuesta.Code;
                    }
                    Thread.Sleep(200);

                    SelectSystem selectSystemAfip = new SelectSystem();


                    // Builds a POST form that carries the portal's sign and token to the service
                    // URL, which stands in for the system-selection page of the other branch.
                    selectSystemAfip.hiddenSign.Value = misOpeCredential.sign;
                    selectSystemAfip.hiddenToken.Value = misOpeCredential.token;
                    selectSystemAfip.myform.Action = misOpe.servicio.url;
                    selectSystemAfip.myform.Method = "POST";

                    if (!this._AfipSystemLogin.doSystem(selectSystemAfip, "https://portalcf.cloud.afip.gob.ar/portal/app/"))
                    {
                        respuesta.Code = 4;
                        respuesta.Message = "No se puede ingresar a la consulta global. ";
                        MyLog.getLog().Error("AfipGarantia->doSystem()" + respuesta.Message);
                        return respuesta.Code;
                    }

                    respuesta.Code = 0;
                    respuesta.Message = "";

                }
                else
                {


                    //Seleccionamos Ws Server Aduana
                    SelectSystem selectSystem = _AfipLogin.SelectSystemMisOperaciones(user);
                    if (selectSystem == null)
                    {
                        respuesta.Code = 3;
                        respuesta.Message = "No puede ingresar a Mis operaciones aduaneras. Verifique ingresando desde el explorador.";
                        MyLog.getLog().Error("AfipGarantia->SelectSystemMisOperaciones()" + respuesta.Message);
                        return respuesta.Code;
                    }

                    // Waits five seconds before posting the selected system.
                    Thread.Sleep(5000);


                    if (!this._AfipSystemLogin.doSystem(selectSystem, "https://auth.afip.gob.ar/contribuyente_/menu.xhtml"))
                    {
                        respuesta.Code = 4;
                        respuesta.Message = "No se puede ingresar a la consulta global. ";
                        MyLog.getLog().Error("AfipGarantia->doSystem()" + respuesta.Message);
                        return respuesta.Code;
                    }

                    respuesta.Code = 0;
                    respuesta.Message = "";

                }

                // Set only when a branch completes; every failure path returns before this line
                // and leaves the flag untouched.
                this.LoginAfip = true;

                return 0;

            }
            catch (Exception ex)
            {
                // Any exception in the steps becomes code -1 with the exception text as the
                // message, so callers get a code rather than a throw.
                respuesta.Code = -1;
                respuesta.Message = ex.Message;
                Alpha.Util.Log.MyLog.getLog().Error("AfipHttpEngine->login()," + ex.Message);
                return respuesta.Code;
            }
            finally
            {
                MyLog.getLog().Debug("AfipHttpEngine.login() FIN");
            }
        }


        /// <summary>
        /// Delegates to loginV2, so the INI/FIN debug lines are logged twice; the catch mirrors
        /// loginV2's and returns -1 on an exception.
        /// </summary>
        public int login(string user, string password)
        {

            try
            {
                MyLog.getLog().Debug("AfipHttpEngine.login() INI");

                return  loginV2(user, password);

            }
            catch (Exception ex)
            {
                respuesta.Code = -1;
                respuesta.Message = ex.Message;
                Alpha.Util.Log.MyLog.getLog().Error("AfipHttpEngine->login()," + ex.Message);
                return respuesta.Code;
            }
            finally
            {
                MyLog.getLog().Debug("AfipHttpEngine.login() FIN");
            }
        }

        /// <summary>
        /// Loads the external-user page and keeps it for the selection methods. It returns its CUIT
        /// options, or null when the page cannot be loaded; respuesta is refreshed in both cases.
        /// </summary>
        public List<ItemOptionSelec> getCuitDespachantes()
        {
            _UsuarioDespachantes = _AfipSystemLogin.LoadPageUsuarioExterno();
            if (_UsuarioDespachantes != null)
            {
                this.respuesta = _AfipSystemLogin.fResponse;
                return _UsuarioDespachantes.itemsCuitDespachantes;
            }

            this.respuesta = _AfipSystemLogin.fResponse;
            return null;
        }

        /// <summary>
        /// Posts the chosen CUIT and then the agent-type step, returning that step's result. If the
        /// CUIT post yields no page, the stored page becomes null and the result is whether
        /// fResponse reports code 0.
        /// </summary>
        public bool selectCuitDespachante(string cuit)
        {
            _UsuarioDespachantes = _AfipSystemLogin.PostEntradaUsuarioExterno(_UsuarioDespachantes, cuit);
            if (_UsuarioDespachantes != null)
            {
                bool posTipoAgente = _AfipSystemLogin.PostEntradaTipoDeAgente(_UsuarioDespachantes, cuit);
                this.respuesta = _AfipSystemLogin.fResponse;
                return posTipoAgente;
            }
            this.respuesta = _AfipSystemLogin.fResponse;
            return (respuesta.Code == 0);
        }

        /// <summary>
        /// Repeats only the agent-type post for the stored page, e.g. after selectCuitDespachante
        /// has already posted the CUIT.
        /// </summary>
        public bool selectTipoDeAgente(string cuit)
        {
            bool posTipoAgente = _AfipSystemLogin.PostEntradaTipoDeAgente(_UsuarioDespachantes, cuit);
            this.respuesta = _AfipSystemLogin.fResponse;
            return posTipoAgente;
        }

        /// <summary>
        /// Loads the declaration page and requests the viewer for the date range and
        /// importer/exporter CUIT. It returns the captcha image and sets CuitSeleccionado only when
        /// a captcha was obtained.
        /// </summary>
        public Image SelectConsultaGlobal(string fechaDesde, string fechaHasta, string cuitImpoExpo)
        {
            if (_AfipSystemLogin.LoadPageMmoaDecDet())
            {
                this.captcha = this._AfipSystemLogin.getVisor(fechaDesde, fechaHasta, cuitImpoExpo);
                Image image = null;
                this.respuesta = _AfipSystemLogin.fResponse;
                if (captcha != null)
                {
                    image = _AfipSystemLogin.DownloadImage(this.captcha);
                    this.CuitSeleccionado = true;
                }
                else
                    this.CuitSeleccionado = false;

                return image;
            }
            // The page did not load: the status is the one it left, and no CUIT is selected.
            this.respuesta = _AfipSystemLogin.fResponse;
            this.CuitSeleccionado = false;
            return null;
        }

        /// <summary>
        /// Unlike sendCaptcha, this leaves respuesta and LoginReportes unchanged.
        /// </summary>
        public bool sendCaptchaConsultaGlobla(string value)
        {
            return _AfipSystemLogin.sendCaptchaResolucion(this.captcha, value);
        }

        /// <summary>
        /// Submits the captcha answer and then fetches the report; a rejected answer yields null,
        /// and respuesta is not refreshed.
        /// </summary>
        public string getReporteConsultaGlobal(string captchavalue)
        {
            if (_AfipSystemLogin.sendCaptchaResolucion(this.captcha, captchavalue))
            {
                String report = _AfipSystemLogin.getReporteConsultaGlobal();

                return report;
            }

            return null;
        }

        /// <summary>
        /// Same as the overload above, but the report request also carries the CUITs and the date
        /// range.
        /// </summary>
        public string getReporteConsultaGlobal(string captchavalue, string cuitImpoExpo, string cuitdespachante, string fechaDesde, string fechaHasta)
        {
            if (_AfipSystemLogin.sendCaptchaResolucion(this.captcha, captchavalue))
            {
                String report = _AfipSystemLogin.getReporteConsultaGlobal(cuitImpoExpo, cuitdespachante, fechaDesde, fechaHasta);

                return report;
            }
            return null;
        }


        /// <summary>
        /// Records whether the captcha answer was accepted in LoginReportes and refreshes respuesta
        /// in both outcomes.
        /// </summary>
        public bool sendCaptcha(string captchavalue)
        {
            if (_AfipSystemLogin.sendCaptchaResolucion(this.captcha, captchavalue))
            {
                this.respuesta = _AfipSystemLogin.fResponse;
                this.LoginReportes = true;
                return true;
            }


            this.respuesta = _AfipSystemLogin.fResponse;
            this.LoginReportes = false;
            return false;
        }






        /// <summary>
        /// Pass-through that sends no captcha, so it relies on one already accepted in this
        /// session.
        /// </summary>
        public string getReporte3rosOrganismos(string cuitImpoExpo, string cuitdespachante, string fechaDesde, string fechaHasta)
        {
            String report = _AfipSystemLogin.getReporte3rosOrganismos(cuitImpoExpo, cuitdespachante, fechaDesde, fechaHasta);
            return report;
        }

        /// <summary>
        /// Overload that sends no captcha, so it relies on one already accepted in this session.
        /// </summary>
        public string getReporteConsultaGlobal(string cuitImpoExpo, string cuitdespachante, string fechaDesde, string fechaHasta)
        {
            String report = _AfipSystemLogin.getReporteConsultaGlobal(cuitImpoExpo, cuitdespachante, fechaDesde, fechaHasta);

            return report;
        }

        public string getReporteEstadoDjai(string djai, string cuit)
        {
            String report = _AfipSystemLogin.getReporteEstadoDJAI(djai, cuit);
            return report;
        }

        public string getReporteEstadoDjai(string djai)
        {
            String report = _AfipSystemLogin.getReporteEstadoDJAI(djai);
            return report;
        }

        /// <summary>
        /// Of the report pass-throughs, only this one refreshes respuesta from the system session.
        /// </summary>
        public string getReporteGarantias(string fechaDesde, string fechaHasta)
        {
            String report = _AfipSystemLogin.getReporteGarantias(fechaDesde, fechaHasta);
            this.respuesta = _AfipSystemLogin.fResponse;
            return report;
        }

        public string getReportesBeneficioExportacion(string cuitimpoexpo, string fechaDesde, string fechaHasta)
        {
            String report = _AfipSystemLogin.getReportesBeneficioExportacion(cuitimpoexpo, fechaDesde, fechaHasta);
            return report;
        }



    }
}
