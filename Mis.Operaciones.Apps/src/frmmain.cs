/*
 * Main window of the operations program. It loads several lists into one shared grid, and it also
 * keeps the parent, parameters, selected object, CRUD mode and cancel flag that the IParameters
 * contract passes between forms. Most loaders first empty gridControl1 and gridView1 by clearing
 * the data source, columns, tag and cell merging. Each one then fetches rows through a SqlFactory
 * data-access object and binds them, so the grid builds new columns from the fields of the new
 * source. It then stores a DatosGrilla holding the title of what is shown in gridView1.Tag. Date
 * ranges come from the bEiFechaDesde and bEiFechaHasta ribbon editors, and a custom report comes
 * from the object held in bEiReporte. When the data layer returns null, the loaders that check for
 * it show a message box, and those that cleared the grid first leave it empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;


using Alpha.Util;
using Alpha.Util.Crud;

using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid;



using Mis.Operaciones.Apps;

namespace Mis.Operaciones.Apps
{
    public partial class frmmain : System.Windows.Forms.Form, Alpha.Util.Crud.IParameters
    {

        #region IParameters Members
        private List<DespachoFull> _listCaratula;
        /// <summary>
        /// Items bound by CargarDatosItem for the chosen date range. The record count shown in the
        /// status bar is read from this list after binding.
        /// </summary>
        private List<DespachoItems> _listDespachosItems;
        frmPresentacionGraficos frmpresentaciongraficos;
  
        /// <summary>
        /// Written together with _paramMode in setParent. The IParameters accessors below store and
        /// return these fields as given, with no checks.
        /// </summary>
        private IParameters _parent;
        private Parameters _param;
        /// <summary>
        /// Cancel flag for the IParameters contract. cancel(bool) writes it and isCancel() reads
        /// it. Being a bool field, it is false until cancel is first called.
        /// </summary>
        private Boolean _isCancel;
        private CRUD _paramMode; 
        private Object _selectedObject;

        public void setSelectedObject(Object value)
        {
            this._selectedObject = value;
        }

        public Object getSelectedObject()
        {
            return this._selectedObject;
        }

        public void setParameters(Parameters value)
        {
            this._param = value;
        }

        public Parameters getParameters()
        {
            return this._param;
        }
        /// <summary>
        /// Parent and CRUD mode are set in one call, so the mode can only change when the parent is
        /// set again.
        /// </summary>
        public void setParent(IParameters parent, CRUD paramMode)
        {
            this._parent = parent;
            this._paramMode = paramMode;
        }

        public IParameters getParent()
        {
            return this._parent;
        }

        public Boolean isCancel()
        {
            return this._isCancel;
        }
        public void cancel(Boolean value)
        {
            this._isCancel = value;
        }

        #endregion

        private IContainer components;

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOperaciones;
        private DevExpress.XtraBars.BarButtonItem bbiReportes;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statuslabel1;
        /// <summary>
        /// Status text with the row count of the list bound last. Custom reports and the
        /// Operaciones list do not update it.
        /// </summary>
        private ToolStripStatusLabel stCantidadReg;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAplicaciones;
        private DevExpress.XtraBars.BarButtonItem bbiConsultaDJAI;
        private DevExpress.XtraBars.BarButtonItem bbiSalir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAcciones;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem bbiAsignarRutaPDF;
        private DevExpress.XtraBars.BarButtonItem biComprobarActualizacion;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar3;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar4;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar5;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        /// <summary>
        /// The single grid every loader binds to. Each loader replaces its data source, so only the
        /// most recently loaded list is shown.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraNavBar.NavBarControl navBarControl2;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraEditors.DateEdit dteHasta;
        private DevExpress.XtraEditors.DateEdit dteDesde;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cboDestinacion;
        /// <summary>
        /// Disabled, with a wait cursor, while CargarReporteFechasConFiltro queries, and enabled
        /// again on both outcomes.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton cmdConsultar;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private DevExpress.XtraEditors.SimpleButton cdmExportarExcel;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton cmdConsultar1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cboDespacho;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit cboCuitDespachante;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.ComboBoxEdit cboCompradorVendedor;
        /// <summary>
        /// Its Tag carries the DatosGrilla title of the current list. The loaders that clear the
        /// grid reset the tag to null before querying.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        /// <summary>
        /// Made visible when the filtered Operaciones list is loaded; the loaders shown here never
        /// hide it again.
        /// </summary>
        private DevExpress.XtraEditors.CheckButton chkAvanzado;
        private ToolStripStatusLabel stTeclasAccesoRapido;
        private DevExpress.XtraBars.BarButtonItem bbiOperaciones;
        private DevExpress.XtraBars.BarButtonItem bbiEstadosOperaciones;
        private DevExpress.XtraBars.BarButtonItem bbiResponsables;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory Detalle;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpEstadoDespachos;
        private DevExpress.XtraBars.BarButtonItem bbiHome;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.BarButtonItem bbiSaveExit;
        private DevExpress.XtraBars.BarButtonItem bbiCancel;
        private DevExpress.XtraBars.BarButtonItem bbiSaveG;
        private DevExpress.XtraBars.BarButtonItem bbiAgregar;
        private DevExpress.XtraBars.BarButtonItem bbiEditar;
        private DevExpress.XtraBars.BarButtonItem bbiEliminar;
        private DevExpress.XtraBars.BarButtonItem bbiAnterior;
        private DevExpress.XtraBars.BarButtonItem bbiProximo;
        private DevExpress.XtraBars.BarButtonItem bbiRefrescar;
        private DevExpress.XtraBars.BarButtonItem bbiExportar;
        private DevExpress.XtraBars.BarButtonItem bbiCerrarDetalles;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEstadoDespachos;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEstadoDespachosPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpEstadosDespachos;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEstadosDespachosAdministracion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEstadosDespachosNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEstadosDespachosImprimir;
        private DevExpress.XtraBars.BarButtonItem bbiPreview;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEstadosDespachosDetalles;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpResponsables;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgResponsablesAdministracion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgResponsablesNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgResponsablesImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgResponsablesDetalles;
        private DevExpress.XtraEditors.CheckButton checkButton1;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraEditors.SimpleButton sbGuardarEdicion;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow1;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow edrDespacho;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow2;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow edrEstado;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow edrResponsable;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow edrNotas;
        private DevExpress.XtraEditors.SimpleButton sbCancelarEdicion;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private ToolStripStatusLabel tsAcceso;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow edrFechaReady;
        private DevExpress.XtraNavBar.NavBarGroup navBarParametros;
        private DevExpress.XtraNavBar.NavBarItem nbiResetColumns;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpReporteParticular;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReportesImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReportesDetalles;
        /// <summary>
        /// Start of the date range. CargarDatosItem and the report loaders read it with
        /// Convert.ToDateTime of its EditValue, and a null value becomes DateTime.MinValue.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem bEiFechaDesde;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraBars.BarEditItem bEiFechaHasta;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit3;
        /// <summary>
        /// Disabled while the ReporteFechas queries run. It is enabled again both when they return
        /// data and when they return null.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiConsultar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReportesConsultar;
        private DevExpress.XtraEditors.ComboBoxEdit cboFechaInicial;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraBars.BarButtonItem bbiReportesPersonalizados;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpReportesPersonalizados;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReportesPersonalizadosDetalles;
        private DevExpress.XtraNavBar.NavBarGroup nvReportesPersonalizados;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReportesPersonalizadosImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReportesPersonalizadosConsultar;
        private DevExpress.XtraBars.BarButtonItem bbiNueno;
        private DevExpress.XtraBars.BarButtonItem bbiGuardarComo;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReportesPersonalizadosReporte;
        private DevExpress.XtraBars.BarButtonItem bbiGuardar_Grande;
        /// <summary>
        /// Its EditValue is cast to ReportesPersonalizados by CargarDatosReportes, and that
        /// object's ID chooses the custom query to run.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem bEiReporte;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary>
        /// Image list given to gridView1 when a custom report is shown.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection3;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer2;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit4;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow3;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow1;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow4;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow2;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow3;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow4;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow5;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraBars.BarButtonItem bbiSelectorColumnas;
        private DevExpress.XtraBars.BarButtonItem bbiBuscarTexto;
        private DevExpress.XtraBars.BarButtonItem bbiEditarReporte;
        private DevExpress.XtraEditors.SimpleButton cmdGrabarColumnas;
        private DevExpress.XtraBars.BarButtonItem bbiReporteGeneral;
        private DevExpress.XtraBars.BarButtonItem bbiReporteDatosIncompletos;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpReporteDespachosIncompletos;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReporteDespachosIncompletosParametros;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReporteDespachosIncompletosImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReporteDespachosIncompletosDetalles;
        private DevExpress.XtraBars.BarEditItem bEiEstado;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarButtonItem bbiBackup;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.Timer TimerClose;
        private Button button1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraBars.BarButtonItem bbiGraficos;
        private DevExpress.XtraBars.BarButtonItem bbiSincronizar;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private System.Windows.Forms.Button Borrar;
        private System.Windows.Forms.Button button2;
        private DevExpress.XtraBars.BarButtonItem bbiImportadores;
        private DevExpress.XtraEditors.ComboBoxEdit cboCuitImpoImpo;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit cboEstado;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpModificar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgConfiguracion;
        private DevExpress.XtraBars.BarButtonItem bbiDespachante;
        private DevExpress.XtraBars.BarButtonItem bbiCuits;
        private DevExpress.XtraBars.BarButtonItem bbiUsuarios;
        private DevExpress.XtraBars.BarButtonItem bbiProcesar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgProcesos;
        private DevExpress.XtraBars.BarButtonItem bbiModificar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgModificacionesDetalles;
        #region /* DECLARACIONES */

        string producto = "Alpha Consulta Operaciones";
        string GrillaKey = "Alpha.ConsultaOperaciones.Grilla1";

        #endregion



        /// <summary>
        /// Builds the designer controls through InitializeComponent. Loading data into the grid is
        /// left to the loader methods.
        /// </summary>
        public frmmain()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Shows the despacho items that SelectXFechas returns for the range in the two ribbon date
        /// editors, read-only and titled Reporte Particular. The grid is emptied before the query,
        /// so a null result leaves it blank, with a null tag and the count label unchanged.
        /// </summary>
        private void CargarDatosItem()
        {
            gridControl1.DataSource = null;

            gridView1.Columns.Clear();

            gridView1.RefreshData();

            gridView1.Tag = null;

            // Turned off so that a merge setting left by a previous list does not apply to these
            // rows.
            gridView1.OptionsView.AllowCellMerge = false;


            // Unlike CargarDatosReporteGeneral, the editor values are passed with their time of
            // day. An empty editor gives DateTime.MinValue, so the range then starts or ends at
            // the earliest possible date.
            _listDespachosItems = SqlFactory.getDespachoItemsDA().SelectXFechas(Convert.ToDateTime(bEiFechaDesde.EditValue), Convert.ToDateTime(bEiFechaHasta.EditValue));
            if (_listDespachosItems == null)
            {
                MessageBox.Show("Error: no retorno valores SqlFactory.getDespachoItemsDA().SelectXFechas(Convert.ToDateTime(bEiFechaDesde.EditValue), Convert.ToDateTime(bEiFechaHasta.EditValue));");
                return;
            }
            else
            {
                gridControl1.DataSource = _listDespachosItems;
            }
            gridView1.GridControl = gridControl1;
            gridControl1.Refresh();

            stCantidadReg.Text = " -  Cantidad de Registros: " + _listDespachosItems.Count;
            // Clears any shortcut hint left by a previous list.
            stTeclasAccesoRapido.Text = string.Empty;

            // Read-only. This setting stays on gridView1 for later lists, because no other loader
            // here sets Editable again.
            gridView1.OptionsBehavior.Editable = false;

            // The tag is set only after a successful bind. The early return above leaves it null.
            DatosGrilla datosDeLaGrilla1 = new DatosGrilla();
            datosDeLaGrilla1.Titulo = "Reporte Particular";
            gridView1.Tag = datosDeLaGrilla1;

            
        }

        /// <summary>
        /// The "Estados de Operaciones" page: the despachos whose state may still change (an
        /// updatable state, or items read from the portal), to edit their state and observations.
        /// </summary>
        private void CargarDatosEstadoOperacion()
        {
            MostrarDespachos(SqlFactory.getDespachoDA().SeleccionarActualizarEstados(), "Estados de Operaciones");
        }

        /// <summary>
        /// Binds a list of despachos to the cleared grid under the given title.
        /// </summary>
        private void MostrarDespachos(List<Despacho> despachos, string titulo)
        {
            // Unlike the other loaders, it does not reset merge, filter or Editable settings
            // first, so those left by the previous list stay in effect. The old tag is replaced by
            // TitularGrilla at the end.
            gridControl1.DataSource = null;
            gridView1.Columns.Clear();
            // Binding right after Columns.Clear makes the grid create columns from the Despacho
            // properties.
            gridControl1.DataSource = despachos;
            gridView1.GridControl = gridControl1;
            stCantidadReg.Text = " -  Cantidad de Registros: " + despachos.Count;
            TitularGrilla(titulo);
        }

        /// <summary>
        /// Names what the grid shows; Consultar reloads by this title and exports use it.
        /// </summary>
        private void TitularGrilla(string titulo)
        {
            // A new DatosGrilla is made each time, so nothing from the previous title carries over
            // to the new list.
            DatosGrilla datosDeLaGrilla = new DatosGrilla();
            datosDeLaGrilla.Titulo = titulo;
            gridView1.Tag = datosDeLaGrilla;
        }

        /// <summary>
        /// Binds the full ReporteFechas list with no date filter and then renames selected columns.
        /// The button is disabled while the query runs and enabled again on either outcome.
        /// </summary>
        private void llegarGrillaFechas()
        {
            gridControl1.DataSource = null;

            gridView1.Columns.Clear();

            // Refreshing after the data source and columns are removed makes the view drop rows
            // from the previous list before the query.
            gridView1.RefreshData();

            gridView1.Tag = null;

            gridView1.OptionsView.AllowCellMerge = false;


            bbiConsultar.Enabled = false;
            List<ReporteFechas> _listReporteFechas;
            _listReporteFechas = SqlFactory.getReporteFechasDA().selectAll();
            if (_listReporteFechas == null)
            {
                bbiConsultar.Enabled = true;
                // The null result is the only failure signal checked. The button was re-enabled
                // just above, so the user can retry after the message.
                MessageBox.Show("Time Out en llegarGrillaFechas()- Pruebe en 5 minutos y si el error persiste comuniquese con soporte tecnico.");
                return;
            }
            gridControl1.DataSource = _listReporteFechas;
            bbiConsultar.Enabled = true;
            TitularGrilla("Reporte General");


            gridView1.GridControl = gridControl1;
            gridControl1.Refresh();

            // Captions are set only after binding, because these columns exist only once the grid
            // has generated them from the ReporteFechas fields. Each name here must match a
            // generated column.
            gridView1.Columns["CUIT_DESPACHANTE"].Caption = "Cuit despachante";
            gridView1.Columns["VENDEDOR"].Caption = "Vendedor";
            gridView1.Columns["CANAL"].Caption = "Canal";
            gridView1.Columns["FOB"].Caption = "Valor FOB";
            gridView1.Columns["FOB_MONEDA"].Caption = "Moneda FOB";
            gridView1.Columns["PESO_BRUTO"].Caption = "Peso Bruto";
            gridView1.Columns["DOCUMENTO_TRANSPORTE"].Caption = "Documento Transporte";
        }

        /// <summary>
        /// Loads the same unfiltered ReporteFechas list as llegarGrillaFechas, under the same
        /// Reporte General title, but keeps the captions the grid generates from the field names.
        /// </summary>
        private void CargarDatosReporteGeneral()
        {
            gridControl1.DataSource = null;

            gridView1.Columns.Clear();

            gridView1.RefreshData();

            gridView1.Tag = null;

            gridView1.OptionsView.AllowCellMerge = false;

            List<ReporteFechas> _listReporteFechas;



            // Only the day is kept, so 14:30 on a given day becomes midnight of that day. An empty
            // editor gives DateTime.MinValue.
            DateTime Desde = Convert.ToDateTime(bEiFechaDesde.EditValue).Date;
            DateTime Hasta = Convert.ToDateTime(bEiFechaHasta.EditValue).Date;

            // Disabled during the query, and enabled again on either outcome.
            bbiConsultar.Enabled = false;
            _listReporteFechas = SqlFactory.getReporteFechasDA().selectAll();
            if (_listReporteFechas == null)
            {
                bbiConsultar.Enabled = true;
                MessageBox.Show("Error: no retorno valores SqlFactory.getReporteFechasDA().selectAll(); ");
                return;
            }
            gridControl1.DataSource = _listReporteFechas;
            bbiConsultar.Enabled = true;
            // The title is set right after binding and before the view is refreshed, so the tag is
            // set whenever data was returned.
            TitularGrilla("Reporte General");


            gridView1.GridControl = gridControl1;
            gridControl1.Refresh();
           
        }

        /// <summary>
        /// The despachos not finished yet: those whose state is marked updatable.
        /// </summary>
        private void CargarDatosReporteIncompletos()
        {
            MostrarDespachos(SqlFactory.getDespachoDA().SeleccionarDespachosParaVencimientos2(), "Despachos Incompletos");
        }

         
        /// <summary>
        /// Runs the custom report chosen in bEiReporte over the ribbon date range and shows the
        /// DataTable it returns. The grid is cleared and switched to fixed-width columns with live
        /// scrolling, an always-visible horizontal scrollbar and no auto-filter row before the
        /// report is checked. So when no report is chosen, the grid stays empty after the message.
        /// The tag stays null, so a custom report carries no DatosGrilla title.
        /// </summary>
        private void CargarDatosReportes(bool SoloEncabezados)
        {
            gridControl1.DataSource = null;

            gridView1.Columns.Clear();

            gridView1.RefreshData();

            gridView1.Tag = null;

            gridView1.OptionsView.AllowCellMerge = false;

            // Filters typed for a previous list are dropped here; a column filter could otherwise
            // hide rows of the report.
            gridView1.ClearColumnsFilter();

            gridView1.OptionsView.ShowAutoFilterRow = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.ScrollStyle = ScrollStyleFlags.LiveVertScroll | ScrollStyleFlags.LiveHorzScroll;
            gridView1.HorzScrollVisibility = ScrollVisibility.Always;

            // Direct cast: EditValue must hold a ReportesPersonalizados or null, and null is
            // handled just below.
            ReportesPersonalizados p = (ReportesPersonalizados)bEiReporte.EditValue;

            if (p == null)
            {
                MessageBox.Show("Reporte no seleccionado");
                return;
            }

            int idPersonalizado = p.ID;


            string desde = string.Format("{0:dd/MM/yyyy}", bEiFechaDesde.EditValue);
            string hasta = string.Format("{0:dd/MM/yyyy}", bEiFechaHasta.EditValue);

            // The time of day is kept here, and an empty editor gives DateTime.MinValue. So a
            // missing start date becomes the earliest possible date rather than an error.
            DateTime Desde = Convert.ToDateTime(bEiFechaDesde.EditValue);
            DateTime Hasta = Convert.ToDateTime(bEiFechaHasta.EditValue);


            // Clears any shortcut hint left by a previous list, as CargarDatosItem does.
            stTeclasAccesoRapido.Text = string.Empty;

            DataTable dt = new DataTable();

            dt = SqlFactory.getReportesPersonalizadosDA().getConsultaReportesPersonalizados(idPersonalizado, Desde, Hasta);

            // The table from the query goes straight to binding, with the SoloEncabezados flag
            // passed through unchanged.
            LlenarDatosCargadosReportesPersonalizados(dt, SoloEncabezados);

        }





        /// <summary>
        /// Binds the DataTable as it comes. The grid builds its columns from the table's
        /// DataColumns because the caller has already cleared the old ones.
        /// </summary>
        void LlenarDatosCargadosReportesPersonalizados(DataTable dt, bool SoloEncabezados)
        {
            gridControl1.DataSource = dt;

            gridView1.GridControl = gridControl1;
            gridControl1.Refresh();

            // The image list is assigned after binding, so the custom report view can use
            // imageCollection3.
            gridView1.Images = imageCollection3;

        }


   

        /// <summary>
        /// Loads the full ReporteFechas list as the Operaciones page. It shows the auto-filter row
        /// and an always-visible find panel, with fixed-width columns and a horizontal scrollbar.
        /// The view options are changed before the query, and the cursor and cmdConsultar are
        /// restored after the if/else, so both outcomes reach them. On a null result nothing is
        /// cleared, so the previous list and its tag stay on screen under the new filter options.
        /// </summary>
        private void CargarReporteFechasConFiltro()
        {
            DateTime Desde = System.Convert.ToDateTime("01/01/2001");
            DateTime Hasta = System.Convert.ToDateTime("01/01/2030");

            chkAvanzado.Visible = true;
            // Filters typed for a previous list are dropped so they do not hide rows of this one.
            gridView1.ClearColumnsFilter();
            gridView1.OptionsView.ShowAutoFilterRow = true;
            gridView1.OptionsFind.AlwaysVisible = true;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.HorzScrollVisibility = ScrollVisibility.Always;
            gridView1.ScrollStyle = ScrollStyleFlags.LiveVertScroll | ScrollStyleFlags.LiveHorzScroll;




            List<ReporteFechas> _listReporteFechas;

            // The wait cursor is set on the UI thread while selectAll runs synchronously, and it
            // is reset below after either branch.
            Cursor.Current = Cursors.WaitCursor;
            cmdConsultar.Enabled = false;

            _listReporteFechas = SqlFactory.getReporteFechasDA().selectAll();

            if(_listReporteFechas==null)
            {
                MessageBox.Show("Error no retorno valores " + "List<ReporteFechas> _listReporteFechas = SqlFactory.getReporteFechasDA().selectAll(); ");
            }
            else
            {
                // The columns of an earlier report are dropped so the grid builds them for this
                // list; tag and merge state are not reset here.
                gridView1.Columns.Clear();
                gridControl1.DataSource = _listReporteFechas;
                gridView1.GridControl = gridControl1;
                gridControl1.Refresh();


                // The title is set only in the success branch, so after a null result the tag of
                // the previous list remains.
                DatosGrilla datosDeLaGrilla1 = new DatosGrilla();
                datosDeLaGrilla1.Titulo = "Operaciones";
                gridView1.Tag = datosDeLaGrilla1;
            }
            // Reached on both outcomes because neither branch returns early, so the cursor and the
            // button are always restored.
            Cursor.Current = Cursors.Default;
            cmdConsultar.Enabled = true;
        }
    }
}
