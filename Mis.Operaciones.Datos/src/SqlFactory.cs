/*
 * Hands out one shared instance of each data-access class in the DA namespace. Each instance is
 * created the first time its getter is called and is then kept in a static field for the rest of
 * the process. Every getter does the same thing: when its field is null it builds a new object
 * with the parameterless constructor, and otherwise it returns the stored one. The getters are
 * static and never touch the SqlFactory singleton, so callers reach them through the type, and
 * getInstancia is not needed to use them.
 */
namespace Mis.Operaciones.Datos
{
    public class SqlFactory
    {
        #region Singleton
        //Variables y metodos del PATRON SINGLETON

        private static SqlFactory Instancia;

        /// <summary>
        /// The private constructor keeps other code from creating SqlFactory objects, so
        /// getInstancia is the only way to get one.
        /// </summary>
        private SqlFactory()
        {

        }

        //Retorna una instancia de SqlFactory
        public static SqlFactory getInstancia
        {
            get
            {
                // The object is built on the first read, and every later read returns that same
                // object; it has no instance fields, so it carries no state of its own.
                if (Instancia == null)
                {
                    Instancia = new SqlFactory();
                }

                return Instancia;
            }
        }
        #endregion

        #region DespachoDa
        /// <summary>
        /// This field stays null until getDespachoDA first runs. From then on every caller shares
        /// one DespachoDA object, so any state that object keeps is seen by all of them.
        /// </summary>
        static DA.DespachoDA _DespachoDA = null;

        /// <summary>
        /// The null check below runs on every call, but once the field is set the constructor is
        /// not called again, and the same reference comes back each time.
        /// </summary>
        public static DA.DespachoDA getDespachoDA()
        {
            if (_DespachoDA == null)
            {
                _DespachoDA = new DA.DespachoDA();
            }

            return _DespachoDA;
        }
        #endregion

        #region DespachantesDA
        static DA.DespachantesDA _DespachantesDA = null;

        public static DA.DespachantesDA getDespachantesDA()
        {
            if (_DespachantesDA == null)
            {
                _DespachantesDA = new DA.DespachantesDA();
            }

            return _DespachantesDA;
        }
        #endregion

        #region DivisaDA
        static DA.DivisaDA _DivisaDA = null;

        public static DA.DivisaDA getDivisaDA()
        {
            if (_DivisaDA == null)
            {
                _DivisaDA = new DA.DivisaDA();
            }

            return _DivisaDA;
        }
        #endregion

        #region CuitAFIPDA
        static DA.CuitAFIPDA _CuitAFIPDA = null;

        public static DA.CuitAFIPDA getCuitAFIPDA()
        {
            if (_CuitAFIPDA == null)
            {
                _CuitAFIPDA = new DA.CuitAFIPDA();
            }

            return _CuitAFIPDA;
        }
        #endregion

        #region ConsultaAFIPDA
        static DA.ConsultaAFIPDA _ConsultaAFIPDA = null;

        public static DA.ConsultaAFIPDA getConsultaAFIPDA()
        {
            if (_ConsultaAFIPDA == null)
            {
                _ConsultaAFIPDA = new DA.ConsultaAFIPDA();
            }

            return _ConsultaAFIPDA;
        }
        #endregion

        #region HistorialDespachoDA
        /// <summary>
        /// Each DA type has its own field, so creating the HistorialDespachoDA instance does not
        /// create the HistorialDespachoItemDA instance below, or the reverse.
        /// </summary>
        static DA.HistorialDespachoDA _HistorialDespachoDA = null;

        public static DA.HistorialDespachoDA getHistorialDespachoDA()
        {
            if (_HistorialDespachoDA == null)
            {
                _HistorialDespachoDA = new DA.HistorialDespachoDA();
            }

            return _HistorialDespachoDA;
        }
        #endregion

        #region HistorialDespachoItemDA
        static DA.HistorialDespachoItemDA _HistorialDespachoItemDA = null;

        public static DA.HistorialDespachoItemDA getHistorialDespachoItemDA()
        {
            if (_HistorialDespachoItemDA == null)
            {
                _HistorialDespachoItemDA = new DA.HistorialDespachoItemDA();
            }

            return _HistorialDespachoItemDA;
        }
        #endregion

        #region ImpoExpoDA
        static DA.ImpoExpoDA _ImpoExpoDA = null;

        public static DA.ImpoExpoDA getImpoExpoDA()
        {
            if (_ImpoExpoDA == null)
            {
                _ImpoExpoDA = new DA.ImpoExpoDA();
            }

            return _ImpoExpoDA;
        }
        #endregion

        #region DespachoItemsDA
        /// <summary>
        /// DespachoItemsDA is a different type from DespachoDA above, with its own cached instance.
        /// </summary>
        static DA.DespachoItemsDA _DespachoItemsDA = null;

        public static DA.DespachoItemsDA getDespachoItemsDA()
        {
            if (_DespachoItemsDA == null)
            {
                _DespachoItemsDA = new DA.DespachoItemsDA();
            }

            return _DespachoItemsDA;
        }
        #endregion

        #region ReportesPersonalizadosDA
        /// <summary>
        /// ReportesPersonalizadosDA and CampoReporteDA are cached separately, and calling one
        /// getter never creates the other's object.
        /// </summary>
        static DA.ReportesPersonalizadosDA _ReportesPersonalizadosDA = null;

        public static DA.ReportesPersonalizadosDA getReportesPersonalizadosDA()
        {
            if (_ReportesPersonalizadosDA == null)
            {
                _ReportesPersonalizadosDA = new DA.ReportesPersonalizadosDA();
            }

            return _ReportesPersonalizadosDA;
        }
        #endregion

        #region CampoReporteDA
        static DA.CampoReporteDA _CampoReporteDA = null;

        public static DA.CampoReporteDA getCampoReporteDA()
        {
            if (_CampoReporteDA == null)
            {
                _CampoReporteDA = new DA.CampoReporteDA();
            }

            return _CampoReporteDA;
        }
        #endregion

        #region SubregimenDA
        static DA.SubregimenDA _SubregimenDA = null;

        public static DA.SubregimenDA getSubregimenDA()
        {
            if (_SubregimenDA == null)
            {
                _SubregimenDA = new DA.SubregimenDA();
            }

            return _SubregimenDA;
        }
        #endregion

        #region EstadoDA
        static DA.EstadoDA _EstadoDA = null;

        public static DA.EstadoDA getEstadoDA()
        {
            if (_EstadoDA == null)
            {
                _EstadoDA = new DA.EstadoDA();
            }

            return _EstadoDA;
        }
        #endregion

        #region DespachoFullDA
        /// <summary>
        /// DespachoFullDA has its own field and instance, apart from DespachoDA and
        /// DespachoItemsDA.
        /// </summary>
        static DA.DespachoFullDA _DespachoFullDA = null;

        public static DA.DespachoFullDA getDespachoFullDA()
        {
            if (_DespachoFullDA == null)
            {
                _DespachoFullDA = new DA.DespachoFullDA();
            }

            return _DespachoFullDA;
        }
        #endregion

        #region ProgresoConsultaMOADA
        static DA.ProgresoConsultaMOADA _ProgresoConsultaMOADA = null;

        public static DA.ProgresoConsultaMOADA getProgresoConsultaMOADA()
        {
            if (_ProgresoConsultaMOADA == null)
            {
                _ProgresoConsultaMOADA = new DA.ProgresoConsultaMOADA();
            }

            return _ProgresoConsultaMOADA;
        }
        #endregion

        #region UsuarioDA
        static DA.UsuarioDA _UsuarioDA = null;

        public static DA.UsuarioDA getUsuarioDA()
        {
            if (_UsuarioDA == null)
            {
                _UsuarioDA = new DA.UsuarioDA();
            }

            return _UsuarioDA;
        }
        #endregion

        #region ViaDA
        /// <summary>
        /// ViaDA has no fields, and Seleccionar builds a new list on every call, so callers sharing
        /// this single instance each get their own list.
        /// </summary>
        static DA.ViaDA _ViaDA = null;

        public static DA.ViaDA getViaDA()
        {
            if (_ViaDA == null)
            {
                _ViaDA = new DA.ViaDA();
            }

            return _ViaDA;
        }
        #endregion

        #region CanalDA
        static DA.CanalDA _CanalDA = null;

        public static DA.CanalDA getCanalDA()
        {
            if (_CanalDA == null)
            {
                _CanalDA = new DA.CanalDA();
            }

            return _CanalDA;
        }
        #endregion

        #region VendedorDA
        static DA.VendedorDA _VendedorDA = null;

        public static DA.VendedorDA getVendedorDA()
        {
            if (_VendedorDA == null)
            {
                _VendedorDA = new DA.VendedorDA();
            }

            return _VendedorDA;
        }
        #endregion

        #region AgenteTransporteDA
        static DA.AgenteTransporteDA _AgenteTransporteDA = null;

        public static DA.AgenteTransporteDA getAgenteTransporteDA()
        {
            if (_AgenteTransporteDA == null)
            {
                _AgenteTransporteDA = new DA.AgenteTransporteDA();
            }

            return _AgenteTransporteDA;
        }
        #endregion

        #region ErrorDA
        /// <summary>
        /// ErrorDA, ErrorServicioDA and ErrorServicioClientesDA are three distinct types, and each
        /// is cached in its own field by its own getter.
        /// </summary>
        static DA.ErrorDA _ErrorDA = null;

        public static DA.ErrorDA getErrorDA()
        {
            if (_ErrorDA == null)
            {
                _ErrorDA = new DA.ErrorDA();
            }

            return _ErrorDA;
        }
        #endregion

        #region ErrorServicioDA
        static DA.ErrorServicioDA _ErrorServicioDA = null;

        public static DA.ErrorServicioDA getErrorServicioDA()
        {
            if (_ErrorServicioDA == null)
            {
                _ErrorServicioDA = new DA.ErrorServicioDA();
            }

            return _ErrorServicioDA;
        }
        #endregion

        #region ProgresoServicioDA
        /// <summary>
        /// ProgresoServicioDA and ProgresoConsultaMOADA are separate types, so each has its own
        /// field and lazily created instance.
        /// </summary>
        static DA.ProgresoServicioDA _ProgresoServicioDA = null;

        public static DA.ProgresoServicioDA getProgresoServicioDA()
        {
            if (_ProgresoServicioDA == null)
            {
                _ProgresoServicioDA = new DA.ProgresoServicioDA();
            }

            return _ProgresoServicioDA;
        }
        #endregion

        #region ReporteFechasDA
        static DA.ReporteFechasDA _ReporteFechasDA = null;

        public static DA.ReporteFechasDA getReporteFechasDA()
        {
            if (_ReporteFechasDA == null)
            {
                _ReporteFechasDA = new DA.ReporteFechasDA();
            }

            return _ReporteFechasDA;
        }
        #endregion

        #region EmpresaDA
        static DA.EmpresaDA _EmpresaDA = null;

        public static DA.EmpresaDA getEmpresaDA()
        {
            if (_EmpresaDA == null)
            {
                _EmpresaDA = new DA.EmpresaDA();
            }

            return _EmpresaDA;
        }
        #endregion

        #region ImportadorExportadorDA
        static DA.ImportadorExportadorDA _ImportadorExportadorDA = null;

        public static DA.ImportadorExportadorDA getImportadorExportadorDA()
        {
            if (_ImportadorExportadorDA == null)
            {
                _ImportadorExportadorDA = new DA.ImportadorExportadorDA();
            }

            return _ImportadorExportadorDA;
        }
        #endregion

        #region ErrorServicioClientesDA
        static DA.ErrorServicioClientesDA _ErrorServicioClientesDA = null;

        public static DA.ErrorServicioClientesDA getErrorServicioClientesDA()
        {
            if (_ErrorServicioClientesDA == null)
            {
                _ErrorServicioClientesDA = new DA.ErrorServicioClientesDA();
            }

            return _ErrorServicioClientesDA;
        }
        #endregion

        #region UserProfileDA
        /// <summary>
        /// UserProfileDA and UsuarioDA are cached separately, and getting one does not create the
        /// other.
        /// </summary>
        static DA.UserProfileDA _UserProfileDA = null;

        public static DA.UserProfileDA getUserProfileDA()
        {
            if (_UserProfileDA == null)
            {
                _UserProfileDA = new DA.UserProfileDA();
            }

            return _UserProfileDA;
        }
        #endregion

    }
}
