/*
 * Carries one progress report from a script run: how many scripts the run has, how many batches
 * the current script has, and how many of those have run.
 */
using System;

namespace Mis.Util.LiveUpdate
{
    public class GenerateProgressEventArgs : EventArgs
    {

        private Int32 _totalScripts;
        private Int32 _totalSqls;
        private Int32 _procesado;
        private Boolean _cancel;

        public GenerateProgressEventArgs(Int32 totalScripts, Int32 totalSqls,Int32 procesado)
        {
            _totalScripts = totalScripts;
            _totalSqls = totalSqls;
            _procesado = procesado;
        }

        #region properties
        public Int32 TotalScripts
        {
            get { return _totalScripts; }
            set { _totalScripts = value; }
        }

        public Int32 TotalSqls
        {
            get { return _totalSqls; }
            set { _totalSqls = value; }
        }

        /// <summary>
        /// Counts batches of the current script only, and restarts from 0 for each script.
        /// </summary>
        public Int32 TotalProcesado
        {
            get { return _procesado; }
            set { _procesado = value; }
        }
        public Boolean Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
        #endregion

    }
}
