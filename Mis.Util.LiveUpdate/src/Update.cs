/*
 * Fetches an update descriptor XML over HTTP from the configured server and parses it into a
 * FileXmlUpdate. The load methods build the address from the server, Folder and a fixed path. They
 * keep the response text and a success flag in fields, and parseXml works on that stored text, so
 * a successful load must come before each parse. A failed load clears the flag and returns null
 * rather than throwing.
 */
using System;
using System.Net;
using System.Xml;
using System.IO;
using System.Configuration;

namespace Mis.Util.LiveUpdate
{
    public class Update
    {
        private string _bufferXml;
        private Boolean loadXml;
        private string _Folder = "";
        // The update server: appSettings "ServidorActualizaciones" when the config has it.
        private string _Servidor = ConfigurationManager.AppSettings["ServidorActualizaciones"] ?? "https://velvanor.example/sistemas/clientes/";

        /// <summary>
        /// Placed between the server address and the fixed path, so set it before loading.
        /// </summary>
        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }

        public String loadXmlFromUrlDebug()
        {
            return loadXmlFrom(_Servidor + _Folder + "/ActualizacionDebug/versionapp.xml");
        }

        public String loadXmlFromUrl()
        {
            return loadXmlFrom(_Servidor + _Folder + "/Actualizacion/versionapp.xml");
        }

        private String loadXmlFrom(String url)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                HttpWebRequest myHttpWebRequest = request as HttpWebRequest;
                // The descriptor is requested with POST without writing a body.
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                using (HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse())
                using (StreamReader StrmReader = new StreamReader(response.GetResponseStream()))
                    _bufferXml = StrmReader.ReadToEnd();
                loadXml = true;
                return _bufferXml;
            }
            catch
            {
                // Any failure clears the flag, for example an HTTP error status that GetResponse
                // throws as WebException, or a non-HTTP address for which the cast gives null.
                // parseXml then refuses even a buffer kept from an earlier load.
                loadXml = false;
                return null;
            }
        }

        public FileXmlUpdate parseXml()
        {
            if (loadXml)
            {
                FileXmlUpdate fileXmlUpdate = new FileXmlUpdate();
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, LoadXml fetches no external resources such as a referenced
                // DTD.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(_bufferXml);
                string xpathNodo = "/update";
                XmlNodeList lstNodos = xmldoc.SelectNodes(xpathNodo);
                // Only a root element named update is selected. Its children title, newversion and
                // url are matched case-sensitively, and a repeated element overwrites the earlier
                // value.
                foreach (XmlNode nodo in lstNodos)
                {
                    if (nodo.HasChildNodes)
                    {
                        foreach (XmlNode n in nodo.ChildNodes)
                        {
                            if (n.Name.Equals("title"))
                            {
                                fileXmlUpdate.Title = n.InnerText;
                            }
                            if (n.Name.Equals("newversion"))
                            {
                                fileXmlUpdate.Newversion = n.InnerText;
                            }
                            if (n.Name.Equals("url"))
                            {
                                fileXmlUpdate.Url = n.InnerText;
                            }
                        }
                    }
                }

                return fileXmlUpdate;

            }
            else
            {
                // Reached when no load has run or the last one failed.
                throw new Exception("Previamente debe llamar al metodo loadXmlFromUrl para obtener el xml a parsear");
            }
        }

        public string getVersionNewFile()
        {

            return null;
        }
    }
}
