/*
 * Describes one numbered SQL update script: its file name, full path and version number.
 * Subclasses apply the script in ActualizarBD and report each batch through the GenerateProgress
 * event, which InvokeGenerateProgress raises only when a handler is attached.
 */
using System;

namespace Mis.Util.LiveUpdate
{
    public abstract class AFileSqlUpdate : IComparable<AFileSqlUpdate>
    {
        
        /// <summary>
        /// Applies the script and returns whether it succeeded; totalScript is the number of
        /// scripts in the run and goes into every progress report.
        /// </summary>
        public abstract Boolean ActualizarBD(Int32 totalScript);



        private string _NameFile = "";
        private string _FullPath = "";
        private Int32 _Version;


        #region IComparable<AFileSqlUpdate> Members

        public int CompareTo(AFileSqlUpdate other)
        {
            // Orders by Version ascending: versions 3 and 7 give -4, so List.Sort puts 3 first.
            return _Version - other.Version;
        }

        #endregion

        #region Atributos

        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public string NameFile
        {
            get { return _NameFile; }
            set { _NameFile = value; }
        }
        public string FullPath
        {
            get { return _FullPath; }
            set { _FullPath = value; }
        }
        #endregion

        #region "Clases de Evento"

        public delegate void CopyProgressEventHandler(Object sender, GenerateProgressEventArgs e);

        public event CopyProgressEventHandler GenerateProgress;

        public void InvokeGenerateProgress(GenerateProgressEventArgs e)
        {
            if (GenerateProgress != null)
                GenerateProgress(this,e);
        }

        #endregion




    }






}
