/*
 * Pulls the values a client needs to post the next form out of HTML pages that carry login forms,
 * JSF view state, sign and token fields, captcha images and report buttons. Most methods walk tags
 * one at a time with the ParseHTML tokenizer. They match a tag by name and attribute, copy its
 * attributes into holder objects, and return once every required piece has been seen. The rest
 * query the page with HtmlAgilityPack XPath. getJsMenu finds a menu link's script call, and
 * getHiden1 and getHiden2 split such a call into its first two arguments. Every method except
 * getJsMenu catches exceptions and turns them into null, false or a Respuesta with Code -1.
 */
using System;
using HtmlAgilityPack;
using Alpha.Util.Log;
using Alpha.Util;
using System.Web;
using Mis.Operaciones.Web.ParseHtml;
using Mis.Operaciones.Web.HtmlTag;

namespace Mis.Operaciones.Web
{
    public  static class ParseHtmlAfipResp
    {
        /// <summary>
        /// Returns the form named myform with its action, name and method, plus the input named jwt
        /// with its value. Gives null when either is missing or parsing throws. Each matching tag
        /// replaces the earlier one, so with two myform forms the second wins.
        /// </summary>
        public static SelectPortalCf parseLoginGetPortalCfurl(string page)
        {

        
            try
            {



                // The tokenizer is given the whole page, then advanced one step per Parse call
                // until Eof.
                ParseHTML myp = new ParseHTML();
                myp.Source = page;
                SelectPortalCf resp = new SelectPortalCf();


                while (!myp.Eof())
                {

                    char currentChar = myp.Parse();

                    // The loop takes a zero char from Parse as a completed tag ready for GetTag;
                    // any other char is skipped.
                    if (currentChar == 0)
                    {
                        AttributeList tag = myp.GetTag();

                        if (tag.Name == "form" && tag["name"].Value == "myform" )
                        {

                            resp.form = new HtmlForm();

                            resp.form.Action = tag["action"].Value;
                            resp.form.Name = tag["name"].Value;
                            resp.form.Method = tag["method"].Value;
                        }


                        if (tag.Name == "input" && tag["name"].Value == "jwt" )
                        {



                            resp.input = new InputHidden();

                            resp.input.Name = tag["name"].Value;
                            resp.input.Value = tag["value"].Value;



                 

                        }



                    }


                }



                // Both parts are needed together, so a page with only one of them yields null
                // rather than a half-filled object.
                if (resp.input != null && resp.form != null )
                {
                    return resp;
                }

                return null;
            }

            catch (Exception ex)
            {
                // Only the message is logged, and callers get the same null as for a page without
                // the fields.
                MyLog.getLog().Error(ex.Message);
                return null;
            }
        }





        /// <summary>
        /// Returns the value of the first input named javax.faces.ViewState, ending the scan at
        /// that tag. Gives null when no such input exists or parsing throws.
        /// </summary>
        public static string parseLoginGetViewState(string page)
        {


            try
            {



                ParseHTML myp = new ParseHTML();
                myp.Source = page;


                while (!myp.Eof())
                {

                    char currentChar = myp.Parse();

                    if (currentChar == 0)
                    {
                        AttributeList tag = myp.GetTag();



                        if (tag.Name == "input" && tag["name"].Value == "javax.faces.ViewState")
                        {



                            string __VIEWSATE = tag["value"].Value;



                            return __VIEWSATE;

                        }



                    }


                }




                return null;
            }

            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                return null;
            }
        }





        /// <summary>
        /// Collects the first form named myform and the hidden sign and token inputs, and returns
        /// as soon as all three have been seen. Gives null when the page ends first or parsing
        /// throws.
        /// </summary>
        public static SelectSystem parseSelectSystem(string page)
        {


            try
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseSelectSystem INI");
                bool bywhere = false;
                bool bysign = false;
                // Each flag records one required piece: bywhere is set by the token input and
                // bysign by the sign input.
                bool myFormx = false;


                SelectSystem resp = new SelectSystem();





                ParseHTML myp = new ParseHTML();
                myp.Source = page;

                while (!myp.Eof())
                {

                    char currentChar = myp.Parse();

                    if (currentChar == 0)
                    {
                        AttributeList tag = myp.GetTag();

                        // The myFormx guard keeps the first myform form, so a later form of that
                        // name cannot overwrite it. Only action and name are copied, not method.
                        if (tag.Name == "form"&& !myFormx && tag["name"].Value == "myform" )
                        {


                            resp.myform.Action = tag["action"].Value;
                            resp.myform.Name = tag["name"].Value;
                            myFormx = true;

                        }


                        if (tag.Name == "input")
                        {

                            // type must be hidden as well as the name matching, so a visible input
                            // named sign or token is ignored. These branches have no first-only
                            // guard, so a repeat before the set completes overwrites the value.
                            if (tag["type"].Value == "hidden" && tag["name"].Value == "sign")
                            {
                                resp.hiddenSign.Name = tag["name"].Value;
                                resp.hiddenSign.Value = tag["value"].Value;
                              bysign = true;
                            }

                            if (tag["type"].Value == "hidden" && tag["name"].Value == "token" )
                            {
                                resp.hiddenToken.Name = tag["name"].Value;
                                resp.hiddenToken.Value = tag["value"].Value;
                               bywhere = true;
                               
                            }



                        }


                        // Checked after every tag, so the method returns on the tag that completes
                        // the set and nothing later on the page is read. Example: with form, sign
                        // and token in that order, it returns right after the token tag.
                        if (bysign == true)
                        {
                            if (bywhere == true)
                           {
                               if (myFormx == true)
                               {
                                   return resp;
                               }
                           }
                        }



                    }


                }





               
                // Reached only when the scan ends with at least one of the three pieces still
                // missing.
                return null;
            }

            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                return null;
            }

            finally
            {
                // finally runs on every exit, including the early return and the catch, so each
                // INI log line gets a matching FIN.
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseSelectSystem FIN"); 
            }

        }




        /// <summary>
        /// Returns form1's action, name and method, an img src and an input's name and value once
        /// all three kinds have been seen. Gives null otherwise or on exception. Unlike
        /// parsePedidoCaptcha, any input tag counts here, not just __VIEWSTATE.
        /// </summary>
        public static CaptchaReporte parseRespuestaCaptcha(string page)
        {

            try
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseRespuestaCaptcha INI");
                CaptchaReporte resp = new CaptchaReporte();




                ParseHTML myp = new ParseHTML();
                myp.Source = page;

                bool myFormx = false;
                bool myimages = false;
                bool myvstate = false;




                while (!myp.Eof())
                {

                    char currentChar = myp.Parse();

                    if (currentChar == 0)
                    {
                        AttributeList tag = myp.GetTag();

                        if (tag.Name == "form" && tag["name"].Value == "form1" )
                        {
                            resp.myForm.Action = tag["action"].Value;
                            resp.myForm.Name = tag["name"].Value;
                            resp.myForm.Method = tag["method"].Value;
                            myFormx = true;
                        }




                        // Any img tag matches, so the src kept comes from the latest img read
                        // before the return.
                        if (tag.Name == "img")
                        {
                            resp.myimage.src = tag["src"].Value;
                            myimages = true;
                        }



                        // Each input overwrites the stored name and value, so the result holds
                        // whichever input came last before form and img had both been seen.
                        // Example: input A, form, input B, img returns B's name and value.
                        if (tag.Name == "input")
                        {
                            resp.hiddenviewstate.Name = tag["name"].Value;
                            resp.hiddenviewstate.Value = tag["value"].Value;
                            myvstate = true;


                        }




                    }

                    // This check sits outside the tag branch, so it also runs after non-tag steps.
                    // The outcome is the same because the flags change only on tags.
                    if (myFormx == true)
                    {
                        if (myimages == true)
                        {
                            if (myvstate == true)
                            {
                                return resp;
                            }
                        }
                    }


                }




                return null;
            }

            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                return null;
            }

            finally
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseRespuestaCaptcha FIN"); 
            }
        }




        /// <summary>
        /// Same scan as parseRespuestaCaptcha, but the input must be named __VIEWSTATE. Other
        /// inputs neither set the flag nor overwrite the stored value.
        /// </summary>
        public static CaptchaReporte parsePedidoCaptcha(string page)
        {
            try
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parsePedidoCaptcha INI");

                CaptchaReporte resp = new CaptchaReporte();




                ParseHTML myp = new ParseHTML();
                myp.Source = page;

                bool myFormx = false;
                bool myimages = false;
                bool myvstate = false;

                while (!myp.Eof())
                {

                    char currentChar = myp.Parse();

                    if (currentChar == 0)
                    {
                        AttributeList tag = myp.GetTag();

                        if (tag.Name == "form" && tag["name"].Value == "form1")
                        {
                            resp.myForm.Action = tag["action"].Value;
                            resp.myForm.Name = tag["name"].Value;
                            resp.myForm.Method = tag["method"].Value;
                            myFormx = true;
                        }




                        if (tag.Name == "img")
                        {
                            resp.myimage.src = tag["src"].Value;
                            myimages = true;
                        }



                        // Only the input filter is stricter here; any img tag still counts.
                        if (tag.Name == "input" && tag["name"].Value == "__VIEWSTATE")
                        {
                            resp.hiddenviewstate.Name = tag["name"].Value;
                            resp.hiddenviewstate.Value = tag["value"].Value;
                            myvstate = true;


                        }




                    }

                    if (myFormx == true)
                    {
                        if (myimages == true)
                        {
                            if (myvstate == true)
                            {
                                return resp;
                            }
                        }
                    }






                }




                return null;
            }

            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                return null;
            }

            finally
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parsePedidoCaptcha FIN"); 
            }
        }



        /// <summary>
        /// Returns true once it has seen a form1 whose action passes the InStr test and inputs
        /// named btnHTML, btnTEXTO, btnXML and btnImpresion, in any order. Returns false when the
        /// page ends first or parsing throws. The CaptchaReporte only holds the form's attributes
        /// while checking.
        /// </summary>
        public static bool parseRespuestaPedidoCaptcha(string page)
        {

            try
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseRespuestaPedidoCaptcha INI");
                CaptchaReporte resp = new CaptchaReporte();




                ParseHTML myp = new ParseHTML();
                myp.Source = page;
             
                bool myFormx = false;
                bool mybtnhtml = false;
                bool mybtntexto = false;
                bool mybtnxml = false;
                bool mybtnimp = false;


                while (!myp.Eof())
                {

                    char currentChar = myp.Parse();

                    if (currentChar == 0)
                    {
                        AttributeList tag = myp.GetTag();

                         if (tag.Name == "form" && tag["name"].Value == "form1"  )
                        {
                            resp.myForm.Action = tag["action"].Value;
                            resp.myForm.Name = tag["name"].Value;
                            resp.myForm.Method = tag["method"].Value;
                            myFormx = true;

                            // The true set just above is replaced by this test, so form1 counts
                            // only when InStr returns exactly 1. Each form1 tag reassigns the
                            // flag, so a later form1 with another action clears an earlier match.
                            if (HelperString.InStr(1, resp.myForm.Action, "visor.aspx?idReporte=rmoaGarantias") == 1)
                            {
                                myFormx = true;
                            }
                            else
                            {
                                myFormx = false;
                            }


                        }



                        // Buttons are matched by name whatever their type, and their flags never
                        // go back to false.
                        if (tag.Name == "input")
                        {

                            if (tag["name"].Value == "btnHTML")
                            {
                                mybtnhtml = true;
                            }

                            if (tag["name"].Value == "btnTEXTO")
                            {
                                mybtntexto = true;
                            }


                            if (tag["name"].Value == "btnXML")
                            {
                                mybtnxml = true;

                            }

                            if (tag["name"].Value == "btnImpresion")
                            {
                                mybtnimp = true;

                            }




                        }

                        if (myFormx == true)
                        {
                            if (mybtnhtml == true)
                            {
                                if (mybtntexto == true)
                                {
                                    if (mybtnxml == true)
                                    {
                                        if (mybtnimp == true)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }






                    }
                }


                return false;
            }

            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.Message);
                return false;
            }

            finally
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseRespuestaPedidoCaptcha FIN"); 
            }



        }




        /// <summary>
        /// Strips the mojarra.jsfcljs(document.getElementById(' prefix, turns ':' into commas,
        /// removes quotes, ) and {, splits on commas and returns the first piece. Example:
        /// mojarra.jsfcljs(document.getElementById('frm'),{'lnk':'lnk'},'') becomes frm,lnk,lnk},
        /// and yields frm.
        /// </summary>
        public static string getHiden1(string html)
        {
            string compiled;
            string[] array;
            string result;
            // Split always yields at least one element, so null comes only from the catch, such as
            // when html is null.
            try
            {
                compiled = html.Replace("mojarra.jsfcljs(document.getElementById('", "");
                compiled = compiled.Replace("':'", ",");
                compiled = compiled.Replace("'", "");
                compiled = compiled.Replace(")", "");
                compiled = compiled.Replace("{", "");
                compiled = compiled.Replace(")", "");
                array = compiled.Split(new char[] { ',' });
                result = array[0];
            }
            catch
            {
                result = null;
            }

            return result;

        }


        /// <summary>
        /// Rewrites the string the same way as getHiden1 and returns the second piece, which is lnk
        /// in the example there. The closing brace is not removed, so a third piece would keep it.
        /// </summary>
        public static string getHiden2(string html)
        {
            string compiled;
            string[] array;
            string result;
            try
            {
                compiled = html.Replace("mojarra.jsfcljs(document.getElementById('", "");
                compiled = compiled.Replace("':'", ",");
                compiled = compiled.Replace("'", "");
                compiled = compiled.Replace(")", "");
                compiled = compiled.Replace("{", "");
                compiled = compiled.Replace(")", "");
                array = compiled.Split(new char[] { ',' });
                // A string without a comma splits into one element, so this index throws and the
                // catch returns null.
                result = array[1];
            }
            catch
            {
                result = null;
            }
            return result;
        }



        /// <summary>
        /// Takes each a tag whose href is exactly #, and for the first whose flattened text
        /// contains Mis Operaciones Aduaneras returns the first attribute value holding the
        /// mojarra.jsfcljs(document.getElementById( call. There is no try block, so exceptions from
        /// loading or querying reach the caller.
        /// </summary>
        public static string getJsMenu(string html)
        {
            HtmlDocument hap = new HtmlDocument();
            hap.OptionFixNestedTags = true;
            hap.LoadHtml(html);
            string nodeText;
            string nodeTextCompil;
            string getJs;

            if (hap.DocumentNode != null)
            {
                HtmlNodeCollection allnodes;


                // SelectNodes gives null rather than an empty collection when nothing matches,
                // hence the check below.
                allnodes = hap.DocumentNode.SelectNodes("//a[@href=\"#\"]");

                if (allnodes == null)
                {
                    return null;
                }

                foreach (HtmlNode node in allnodes)
                {

                    if (node != null)
                    {
                        // Line breaks and pairs of spaces are removed so the label can be matched
                        // inside indented markup; an odd-length run of spaces leaves one space.
                        nodeText = node.InnerText.Replace("\r\n", "").Replace("  ", "");



                        if (HelperString.InStr(1, nodeText, "Mis Operaciones Aduaneras") > 0)
                        {
                            // Attributes are read in document order, so the first one holding the
                            // call wins. A link with the label but no such attribute lets the
                            // search go on to the next link.
                            foreach (HtmlAttribute input in node.Attributes)
                            {
                                nodeTextCompil = input.Value;

                                if (HelperString.InStr(1, nodeTextCompil, "mojarra.jsfcljs(document.getElementById(") > 0)
                                {
                                    getJs = nodeTextCompil;
                                    return getJs;
                                }

                            }
                        }


                    }



                }
                // Reached when no link had both the label and the call.
                return null;




            }
            else
            {



                return null;
            }
        }



        /// <summary>
        /// Returns Code 1 with the text of the first td of class contenidoBlanco as the message
        /// when the page has one, and Code 0 when it does not. Returns Code -1 when the document
        /// node is missing or an exception occurs.
        /// </summary>
        public static Respuesta parseLoginHtml(string html)
        {

            // Created before the try so the catch can fill in and return the same object.
            Respuesta resp = new Respuesta();
            try
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseLoginHtml INI");

                HtmlAgilityPack.HtmlDocument hap = new HtmlAgilityPack.HtmlDocument();
                hap.OptionFixNestedTags = true;
                hap.LoadHtml(html);

                if (hap.DocumentNode != null)
                {
                    string nodeText;


                    HtmlNode node = hap.DocumentNode.SelectSingleNode("//td[@class=\"contenidoBlanco\"]");

                    if (node != null)
                    {
                        // Example: a line break followed by four spaces, then Bad, three spaces
                        // and password, loses the break and each pair of spaces, leaving Bad
                        // password.
                        nodeText = node.InnerText.Replace("\r\n", "").Replace("  ", "");

                        resp.Code = 1;
                        resp.Message = nodeText;

                    }
                    else
                    {

                        resp.Code = 0;
                        resp.Message = "Login exitoso";

                    }




                }
                else
                {

                    resp.Code = -1;
                    resp.Message = "Error parseando la respuesta del login";
                }



                return resp;
            }
            catch (Exception e)
            {
                resp.Code = -1;
                resp.Message = e.Message;
                // Unlike the tag-walking methods, this catch logs at Debug level and passes the
                // exception message back in the result.
                MyLog.getLog().Debug(e.Message);
                return resp;
            }
            finally
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->parseLoginHtml FIN");
            }
            
        }



        /// <summary>
        /// Returns Code 1 only when both a td of class mw_cabTituloError and one of class
        /// mw_cabTituloErrorSis exist, with the message errType, a space, then errMsg. Returns Code
        /// 0 when either is missing, and Code -1 on a missing document node or an exception.
        /// </summary>
        public static Respuesta moaErrorPerdidaSession(string html)
        {

            Respuesta resp = new Respuesta();
            try
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->moaErrorPerdidaSession INI");

                HtmlAgilityPack.HtmlDocument hap = new HtmlAgilityPack.HtmlDocument();
                hap.OptionFixNestedTags = true;
                hap.LoadHtml(html);

                if (hap.DocumentNode != null)
                {
                    

                    HtmlNode node = hap.DocumentNode.SelectSingleNode("//td[@class=\"mw_cabTituloError\"]");

                      // The empty defaults satisfy definite assignment; the values are used only
                      // when both nodes were found.
                      string errMsg = "";
                      string errType ="";

                      if (node != null)
                        {
                            // &nbsp; is replaced by text because InnerText keeps entities as they
                            // are written.
                            errMsg = node.InnerText.Replace("\r\n", "").Replace("\t", "").Replace("&nbsp;", " ").Replace("  ", "");
                        }  


                      HtmlNode node2 = hap.DocumentNode.SelectSingleNode("//td[@class=\"mw_cabTituloErrorSis\"]");
                      if (node2 != null)
                      {
                          errType = node2.InnerText.Replace("\r\n", "").Replace("\t", "").Replace("&nbsp;", " ").Replace("  ", "");
                      }


                        // One node alone does not count as an error page, so a page with only one
                        // of the two classes reads as Code 0.
                        if (node != null && node2 != null)
                        {

                            resp.Code = 1;
                            resp.Message = errType+" "+errMsg;

                        }
                        else
                        {

                            resp.Code = 0;
                            resp.Message = "Login exitoso";

                        }




                }
                else
                {

                    resp.Code = -1;
                    resp.Message = "Error parseando la respuesta del login";
                }



                return resp;
            }
            catch (Exception e)
            {
                resp.Code = -1;
                resp.Message = e.Message;
                MyLog.getLog().Debug(e.Message);
                return resp;
            }
            finally
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->moaErrorPerdidaSession FIN");
            }

        }




        /// <summary>
        /// Returns Code 1 with the cleaned text of the first td of class mw_detMensaje when one is
        /// present, and Code 0 when it is absent. Returns Code -1 on a missing document node or an
        /// exception.
        /// </summary>
        public static Respuesta moaAccesoDenegado(string html)
        {

            Respuesta resp = new Respuesta();
          
            try
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->moaAccesoDenegado INI");

                HtmlAgilityPack.HtmlDocument hap = new HtmlAgilityPack.HtmlDocument();
                hap.OptionFixNestedTags = true;
                hap.LoadHtml(html);

                if (hap.DocumentNode != null)
                {


                    HtmlNode node = hap.DocumentNode.SelectSingleNode("//td[@class=\"mw_detMensaje\"]");

                    string errMsg = "";

                    if (node != null)
                    {
                        errMsg = node.InnerText.Replace("\r\n", "").Replace("\t", "").Replace("&nbsp;", " ").Replace("  ", "");
                    }


                    // Repeats the condition tested just above: that check cleans the text, this
                    // one picks the code.
                    if (node != null )
                    {

                        resp.Code = 1;
                        resp.Message = errMsg ;

                    }
                    else
                    {

                        resp.Code = 0;
                        resp.Message = "Login exitoso";

                    }




                }
                else
                {

                    resp.Code = -1;
                    resp.Message = "Error parseando la respuesta del login";
                }



                return resp;
            }
            catch (Exception e)
            {
                resp.Code = -1;
                resp.Message = e.Message;
                MyLog.getLog().Debug(e.Message);
                return resp;
            }
            finally
            {
                MyLog.getLog().Debug("ParseHtmlAfipResp->moaAccesoDenegado FIN");
            }


        }



    }
}
