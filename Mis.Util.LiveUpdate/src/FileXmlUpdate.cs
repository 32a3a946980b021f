/*
 * Holds the values read from the update descriptor: the new version, a title and a URL, all as
 * text. Update.parseXml fills it and leaves a property null when its element is missing.
 */
namespace Mis.Util.LiveUpdate
{
    public class FileXmlUpdate 
    {
        private string _newversion;
        private string _title;
        private string _url;


        #region Atributos
        public string Newversion
        {
            get { return _newversion; }
            set { _newversion = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        #endregion
    }
}
