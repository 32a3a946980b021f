namespace Mis.Operaciones.Apps
{
    partial class frmmain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls the form's code uses and places them: the ribbon with its pages,
        /// groups and items, the nav bar with the search panel, the grid and the status bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.Detalle = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.rpPrincipal = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgOperaciones = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgAplicaciones = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgAcciones = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpEstadosDespachos = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgEstadosDespachosAdministracion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgEstadosDespachosNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgEstadosDespachosImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgEstadosDespachosDetalles = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpResponsables = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgResponsablesAdministracion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgResponsablesNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgResponsablesImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgResponsablesDetalles = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpReporteParticular = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgReportesConsultar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReportesImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReportesDetalles = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpReportesPersonalizados = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgReportesPersonalizadosReporte = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReportesPersonalizadosConsultar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReportesPersonalizadosImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReportesPersonalizadosDetalles = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpReporteDespachosIncompletos = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgReporteDespachosIncompletosParametros = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReporteDespachosIncompletosImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgReporteDespachosIncompletosDetalles = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpModificar = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgConfiguracion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgProcesos = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgModificacionesDetalles = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.bbiOperaciones = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEstadosOperaciones = new DevExpress.XtraBars.BarButtonItem();
            this.bbiResponsables = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReportes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReporteGeneral = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReporteDatosIncompletos = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReportesPersonalizados = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGraficos = new DevExpress.XtraBars.BarButtonItem();
            this.bbiModificar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConsultaDJAI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSincronizar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSalir = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBackup = new DevExpress.XtraBars.BarButtonItem();
            this.biComprobarActualizacion = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAgregar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEliminar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveG = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProximo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRefrescar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPreview = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCerrarDetalles = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConsultar = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNueno = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditarReporte = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGuardar_Grande = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSelectorColumnas = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBuscarTexto = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDespachante = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCuits = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUsuarios = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImportadores = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProcesar = new DevExpress.XtraBars.BarButtonItem();
            this.bEiFechaDesde = new DevExpress.XtraBars.BarEditItem();
            this.bEiFechaHasta = new DevExpress.XtraBars.BarEditItem();
            this.bEiReporte = new DevExpress.XtraBars.BarEditItem();
            this.bEiEstado = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statuslabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stCantidadReg = new System.Windows.Forms.ToolStripStatusLabel();
            this.stTeclasAccesoRapido = new System.Windows.Forms.ToolStripStatusLabel();
            this.navBarControl2 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarParametros = new DevExpress.XtraNavBar.NavBarGroup();
            this.nvReportesPersonalizados = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.nbiResetColumns = new DevExpress.XtraNavBar.NavBarItem();
            this.cboFechaInicial = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboDespacho = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboDestinacion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboEstado = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboCuitDespachante = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboCuitImpoImpo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboCompradorVendedor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dteDesde = new DevExpress.XtraEditors.DateEdit();
            this.dteHasta = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmdConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.cdmExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.cmdGrabarColumnas = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.sbGuardarEdicion = new DevExpress.XtraEditors.SimpleButton();
            this.sbCancelarEdicion = new DevExpress.XtraEditors.SimpleButton();
            this.chkAvanzado = new DevExpress.XtraEditors.CheckButton();
            this.checkButton1 = new DevExpress.XtraEditors.CheckButton();
            this.Borrar = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer();
            this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection3 = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.TimerClose = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.Add(this.rpPrincipal);
            this.ribbonControl1.PageCategories.Add(this.Detalle);
            this.ribbonControl1.Click += new System.EventHandler(this.ribbonControl1_Click);
            // 
            // Detalle
            // 
            this.Detalle.Name = "Detalle";
            this.Detalle.Text = "Detalle";
            this.Detalle.Pages.Add(this.rpEstadosDespachos);
            this.Detalle.Pages.Add(this.rpResponsables);
            this.Detalle.Pages.Add(this.rpReporteParticular);
            this.Detalle.Pages.Add(this.rpReportesPersonalizados);
            this.Detalle.Pages.Add(this.rpReporteDespachosIncompletos);
            this.Detalle.Pages.Add(this.rpModificar);
            // 
            // rpPrincipal
            // 
            this.rpPrincipal.Name = "rpPrincipal";
            this.rpPrincipal.Text = "Principal";
            this.rpPrincipal.Groups.Add(this.rpgOperaciones);
            this.rpPrincipal.Groups.Add(this.rpgAplicaciones);
            this.rpPrincipal.Groups.Add(this.rpgAcciones);
            // 
            // rpgOperaciones
            // 
            this.rpgOperaciones.Name = "rpgOperaciones";
            this.rpgOperaciones.Text = "Operaciones";
            this.rpgOperaciones.ItemLinks.Add(this.bbiOperaciones);
            this.rpgOperaciones.ItemLinks.Add(this.bbiEstadosOperaciones);
            this.rpgOperaciones.ItemLinks.Add(this.bbiResponsables);
            this.rpgOperaciones.ItemLinks.Add(this.bbiReportes);
            this.rpgOperaciones.ItemLinks.Add(this.bbiReporteGeneral);
            this.rpgOperaciones.ItemLinks.Add(this.bbiReporteDatosIncompletos);
            this.rpgOperaciones.ItemLinks.Add(this.bbiReportesPersonalizados);
            this.rpgOperaciones.ItemLinks.Add(this.bbiGraficos);
            this.rpgOperaciones.ItemLinks.Add(this.bbiModificar);
            // 
            // rpgAplicaciones
            // 
            this.rpgAplicaciones.Name = "rpgAplicaciones";
            this.rpgAplicaciones.Text = "Aplicaciones";
            this.rpgAplicaciones.ItemLinks.Add(this.bbiConsultaDJAI);
            this.rpgAplicaciones.ItemLinks.Add(this.bbiSincronizar);
            this.rpgAplicaciones.ItemLinks.Add(this.bbiSalir);
            // 
            // rpgAcciones
            // 
            this.rpgAcciones.Name = "rpgAcciones";
            this.rpgAcciones.Text = "Acciones";
            this.rpgAcciones.ItemLinks.Add(this.bbiBackup);
            this.rpgAcciones.ItemLinks.Add(this.biComprobarActualizacion);
            // 
            // rpEstadosDespachos
            // 
            this.rpEstadosDespachos.Name = "rpEstadosDespachos";
            this.rpEstadosDespachos.Text = "Estados de Operaciones";
            this.rpEstadosDespachos.Visible = false;
            this.rpEstadosDespachos.Groups.Add(this.rpgEstadosDespachosAdministracion);
            this.rpEstadosDespachos.Groups.Add(this.rpgEstadosDespachosNavegacion);
            this.rpEstadosDespachos.Groups.Add(this.rpgEstadosDespachosImprimir);
            this.rpEstadosDespachos.Groups.Add(this.rpgEstadosDespachosDetalles);
            // 
            // rpgEstadosDespachosAdministracion
            // 
            this.rpgEstadosDespachosAdministracion.Name = "rpgEstadosDespachosAdministracion";
            this.rpgEstadosDespachosAdministracion.Text = "Administración";
            this.rpgEstadosDespachosAdministracion.ItemLinks.Add(this.bbiAgregar);
            this.rpgEstadosDespachosAdministracion.ItemLinks.Add(this.bbiEditar);
            this.rpgEstadosDespachosAdministracion.ItemLinks.Add(this.bbiEliminar);
            this.rpgEstadosDespachosAdministracion.ItemLinks.Add(this.bbiSaveG);
            // 
            // rpgEstadosDespachosNavegacion
            // 
            this.rpgEstadosDespachosNavegacion.Name = "rpgEstadosDespachosNavegacion";
            this.rpgEstadosDespachosNavegacion.Text = "Navegación";
            this.rpgEstadosDespachosNavegacion.ItemLinks.Add(this.bbiAnterior);
            this.rpgEstadosDespachosNavegacion.ItemLinks.Add(this.bbiProximo);
            this.rpgEstadosDespachosNavegacion.ItemLinks.Add(this.bbiRefrescar);
            // 
            // rpgEstadosDespachosImprimir
            // 
            this.rpgEstadosDespachosImprimir.Name = "rpgEstadosDespachosImprimir";
            this.rpgEstadosDespachosImprimir.Text = "Imprimir";
            this.rpgEstadosDespachosImprimir.ItemLinks.Add(this.bbiPreview);
            this.rpgEstadosDespachosImprimir.ItemLinks.Add(this.bbiExportar);
            // 
            // rpgEstadosDespachosDetalles
            // 
            this.rpgEstadosDespachosDetalles.Name = "rpgEstadosDespachosDetalles";
            this.rpgEstadosDespachosDetalles.Text = "Detalles";
            this.rpgEstadosDespachosDetalles.ItemLinks.Add(this.bbiCerrarDetalles);
            // 
            // rpResponsables
            // 
            this.rpResponsables.Name = "rpResponsables";
            this.rpResponsables.Text = "Responsables";
            this.rpResponsables.Visible = false;
            this.rpResponsables.Groups.Add(this.rpgResponsablesAdministracion);
            this.rpResponsables.Groups.Add(this.rpgResponsablesNavegacion);
            this.rpResponsables.Groups.Add(this.rpgResponsablesImprimir);
            this.rpResponsables.Groups.Add(this.rpgResponsablesDetalles);
            // 
            // rpgResponsablesAdministracion
            // 
            this.rpgResponsablesAdministracion.Name = "rpgResponsablesAdministracion";
            this.rpgResponsablesAdministracion.Text = "Administración";
            this.rpgResponsablesAdministracion.ItemLinks.Add(this.bbiAgregar);
            this.rpgResponsablesAdministracion.ItemLinks.Add(this.bbiEditar);
            this.rpgResponsablesAdministracion.ItemLinks.Add(this.bbiEliminar);
            this.rpgResponsablesAdministracion.ItemLinks.Add(this.bbiSaveG);
            // 
            // rpgResponsablesNavegacion
            // 
            this.rpgResponsablesNavegacion.Name = "rpgResponsablesNavegacion";
            this.rpgResponsablesNavegacion.Text = "Navegación";
            this.rpgResponsablesNavegacion.ItemLinks.Add(this.bbiAnterior);
            this.rpgResponsablesNavegacion.ItemLinks.Add(this.bbiProximo);
            this.rpgResponsablesNavegacion.ItemLinks.Add(this.bbiRefrescar);
            // 
            // rpgResponsablesImprimir
            // 
            this.rpgResponsablesImprimir.Name = "rpgResponsablesImprimir";
            this.rpgResponsablesImprimir.Text = "Imprimir";
            this.rpgResponsablesImprimir.ItemLinks.Add(this.bbiPreview);
            this.rpgResponsablesImprimir.ItemLinks.Add(this.bbiExportar);
            // 
            // rpgResponsablesDetalles
            // 
            this.rpgResponsablesDetalles.Name = "rpgResponsablesDetalles";
            this.rpgResponsablesDetalles.Text = "Detalles";
            this.rpgResponsablesDetalles.ItemLinks.Add(this.bbiCerrarDetalles);
            // 
            // rpReporteParticular
            // 
            this.rpReporteParticular.Name = "rpReporteParticular";
            this.rpReporteParticular.Text = "Reportes";
            this.rpReporteParticular.Visible = false;
            this.rpReporteParticular.Groups.Add(this.rpgReportesConsultar);
            this.rpReporteParticular.Groups.Add(this.rpgReportesImprimir);
            this.rpReporteParticular.Groups.Add(this.rpgReportesDetalles);
            // 
            // rpgReportesConsultar
            // 
            this.rpgReportesConsultar.Name = "rpgReportesConsultar";
            this.rpgReportesConsultar.Text = "Consultar";
            this.rpgReportesConsultar.ItemLinks.Add(this.bEiFechaDesde);
            this.rpgReportesConsultar.ItemLinks.Add(this.bEiFechaHasta);
            this.rpgReportesConsultar.ItemLinks.Add(this.bEiEstado);
            this.rpgReportesConsultar.ItemLinks.Add(this.bbiConsultar);
            // 
            // rpgReportesImprimir
            // 
            this.rpgReportesImprimir.Name = "rpgReportesImprimir";
            this.rpgReportesImprimir.Text = "Imprimir";
            this.rpgReportesImprimir.ItemLinks.Add(this.bbiPreview);
            this.rpgReportesImprimir.ItemLinks.Add(this.bbiExportar);
            // 
            // rpgReportesDetalles
            // 
            this.rpgReportesDetalles.Name = "rpgReportesDetalles";
            this.rpgReportesDetalles.Text = "Detalles";
            this.rpgReportesDetalles.ItemLinks.Add(this.bbiSelectorColumnas);
            this.rpgReportesDetalles.ItemLinks.Add(this.bbiBuscarTexto);
            this.rpgReportesDetalles.ItemLinks.Add(this.bbiCerrarDetalles);
            // 
            // rpReportesPersonalizados
            // 
            this.rpReportesPersonalizados.Name = "rpReportesPersonalizados";
            this.rpReportesPersonalizados.Text = "Reportes Personalizados";
            this.rpReportesPersonalizados.Visible = false;
            this.rpReportesPersonalizados.Groups.Add(this.rpgReportesPersonalizadosReporte);
            this.rpReportesPersonalizados.Groups.Add(this.rpgReportesPersonalizadosConsultar);
            this.rpReportesPersonalizados.Groups.Add(this.rpgReportesPersonalizadosImprimir);
            this.rpReportesPersonalizados.Groups.Add(this.rpgReportesPersonalizadosDetalles);
            // 
            // rpgReportesPersonalizadosReporte
            // 
            this.rpgReportesPersonalizadosReporte.Name = "rpgReportesPersonalizadosReporte";
            this.rpgReportesPersonalizadosReporte.Text = "Reporte";
            this.rpgReportesPersonalizadosReporte.ItemLinks.Add(this.bEiReporte);
            this.rpgReportesPersonalizadosReporte.ItemLinks.Add(this.bbiConsultar);
            this.rpgReportesPersonalizadosReporte.ItemLinks.Add(this.bbiNueno);
            this.rpgReportesPersonalizadosReporte.ItemLinks.Add(this.bbiEditarReporte);
            this.rpgReportesPersonalizadosReporte.ItemLinks.Add(this.bbiGuardar_Grande);
            // 
            // rpgReportesPersonalizadosConsultar
            // 
            this.rpgReportesPersonalizadosConsultar.Name = "rpgReportesPersonalizadosConsultar";
            this.rpgReportesPersonalizadosConsultar.Text = "Consultar";
            this.rpgReportesPersonalizadosConsultar.ItemLinks.Add(this.bEiFechaDesde);
            this.rpgReportesPersonalizadosConsultar.ItemLinks.Add(this.bEiFechaHasta);
            this.rpgReportesPersonalizadosConsultar.ItemLinks.Add(this.bbiConsultar);
            // 
            // rpgReportesPersonalizadosImprimir
            // 
            this.rpgReportesPersonalizadosImprimir.Name = "rpgReportesPersonalizadosImprimir";
            this.rpgReportesPersonalizadosImprimir.Text = "Imprimir";
            this.rpgReportesPersonalizadosImprimir.ItemLinks.Add(this.bbiPreview);
            this.rpgReportesPersonalizadosImprimir.ItemLinks.Add(this.bbiExportar);
            // 
            // rpgReportesPersonalizadosDetalles
            // 
            this.rpgReportesPersonalizadosDetalles.Name = "rpgReportesPersonalizadosDetalles";
            this.rpgReportesPersonalizadosDetalles.Text = "Detalles";
            this.rpgReportesPersonalizadosDetalles.ItemLinks.Add(this.bbiSelectorColumnas);
            this.rpgReportesPersonalizadosDetalles.ItemLinks.Add(this.bbiBuscarTexto);
            this.rpgReportesPersonalizadosDetalles.ItemLinks.Add(this.bbiCerrarDetalles);
            // 
            // rpReporteDespachosIncompletos
            // 
            this.rpReporteDespachosIncompletos.Name = "rpReporteDespachosIncompletos";
            this.rpReporteDespachosIncompletos.Text = "Despachos Incompletos";
            this.rpReporteDespachosIncompletos.Visible = false;
            this.rpReporteDespachosIncompletos.Groups.Add(this.rpgReporteDespachosIncompletosParametros);
            this.rpReporteDespachosIncompletos.Groups.Add(this.rpgReporteDespachosIncompletosImprimir);
            this.rpReporteDespachosIncompletos.Groups.Add(this.rpgReporteDespachosIncompletosDetalles);
            // 
            // rpgReporteDespachosIncompletosParametros
            // 
            this.rpgReporteDespachosIncompletosParametros.Name = "rpgReporteDespachosIncompletosParametros";
            this.rpgReporteDespachosIncompletosParametros.Text = "Parámetros";
            this.rpgReporteDespachosIncompletosParametros.ItemLinks.Add(this.bbiConsultar);
            // 
            // rpgReporteDespachosIncompletosImprimir
            // 
            this.rpgReporteDespachosIncompletosImprimir.Name = "rpgReporteDespachosIncompletosImprimir";
            this.rpgReporteDespachosIncompletosImprimir.Text = "Imprimir";
            this.rpgReporteDespachosIncompletosImprimir.ItemLinks.Add(this.bbiPreview);
            this.rpgReporteDespachosIncompletosImprimir.ItemLinks.Add(this.bbiExportar);
            // 
            // rpgReporteDespachosIncompletosDetalles
            // 
            this.rpgReporteDespachosIncompletosDetalles.Name = "rpgReporteDespachosIncompletosDetalles";
            this.rpgReporteDespachosIncompletosDetalles.Text = "Detalles";
            this.rpgReporteDespachosIncompletosDetalles.ItemLinks.Add(this.bbiCerrarDetalles);
            // 
            // rpModificar
            // 
            this.rpModificar.Name = "rpModificar";
            this.rpModificar.Text = "Configuración";
            this.rpModificar.Visible = false;
            this.rpModificar.Groups.Add(this.rpgConfiguracion);
            this.rpModificar.Groups.Add(this.rpgProcesos);
            this.rpModificar.Groups.Add(this.rpgModificacionesDetalles);
            // 
            // rpgConfiguracion
            // 
            this.rpgConfiguracion.Name = "rpgConfiguracion";
            this.rpgConfiguracion.Text = "Configuración";
            this.rpgConfiguracion.ItemLinks.Add(this.bbiDespachante);
            this.rpgConfiguracion.ItemLinks.Add(this.bbiCuits);
            this.rpgConfiguracion.ItemLinks.Add(this.bbiUsuarios);
            this.rpgConfiguracion.ItemLinks.Add(this.bbiImportadores);
            // 
            // rpgProcesos
            // 
            this.rpgProcesos.Name = "rpgProcesos";
            this.rpgProcesos.Text = "Procesos";
            this.rpgProcesos.ItemLinks.Add(this.bbiProcesar);
            // 
            // rpgModificacionesDetalles
            // 
            this.rpgModificacionesDetalles.Name = "rpgModificacionesDetalles";
            this.rpgModificacionesDetalles.Text = "Detalles";
            this.rpgModificacionesDetalles.ItemLinks.Add(this.bbiCerrarDetalles);
            // 
            // bbiOperaciones
            // 
            this.bbiOperaciones.Caption = "Operaciones";
            this.bbiOperaciones.Name = "bbiOperaciones";
            this.bbiOperaciones.ItemClick += this.bbiPrincipal;
            // 
            // bbiEstadosOperaciones
            // 
            this.bbiEstadosOperaciones.Caption = "Estados de Operaciones";
            this.bbiEstadosOperaciones.Name = "bbiEstadosOperaciones";
            this.bbiEstadosOperaciones.ItemClick += this.bbiPrincipal;
            // 
            // bbiResponsables
            // 
            this.bbiResponsables.Caption = "Responsables";
            this.bbiResponsables.Name = "bbiResponsables";
            this.bbiResponsables.ItemClick += this.bbiPrincipal;
            // 
            // bbiReportes
            // 
            this.bbiReportes.Caption = "Reporte Particular";
            this.bbiReportes.Name = "bbiReportes";
            this.bbiReportes.ItemClick += this.bbiPrincipal;
            this.bbiReportes.ItemClick += this.bbiReportes_ItemClick;
            // 
            // bbiReporteGeneral
            // 
            this.bbiReporteGeneral.Caption = "Reporte Fechas Estados";
            this.bbiReporteGeneral.Name = "bbiReporteGeneral";
            this.bbiReporteGeneral.ItemClick += this.bbiPrincipal;
            // 
            // bbiReporteDatosIncompletos
            // 
            this.bbiReporteDatosIncompletos.Caption = "Despachos Incompletos";
            this.bbiReporteDatosIncompletos.Name = "bbiReporteDatosIncompletos";
            this.bbiReporteDatosIncompletos.ItemClick += this.bbiPrincipal;
            // 
            // bbiReportesPersonalizados
            // 
            this.bbiReportesPersonalizados.Caption = "Reportes Personalizados";
            this.bbiReportesPersonalizados.Name = "bbiReportesPersonalizados";
            this.bbiReportesPersonalizados.ItemClick += this.bbiPrincipal;
            // 
            // bbiGraficos
            // 
            this.bbiGraficos.Caption = "Gráficos";
            this.bbiGraficos.Name = "bbiGraficos";
            this.bbiGraficos.ItemClick += this.bbiGraficos_ItemClick;
            // 
            // bbiModificar
            // 
            this.bbiModificar.Caption = "Configuración";
            this.bbiModificar.Name = "bbiModificar";
            this.bbiModificar.ItemClick += this.bbiPrincipal;
            // 
            // bbiConsultaDJAI
            // 
            this.bbiConsultaDJAI.Caption = "Consulta DJAI";
            this.bbiConsultaDJAI.Name = "bbiConsultaDJAI";
            this.bbiConsultaDJAI.ItemClick += this.bbiConsultaDJAI_ItemClick;
            // 
            // bbiSincronizar
            // 
            this.bbiSincronizar.Caption = "Sincronizar";
            this.bbiSincronizar.Name = "bbiSincronizar";
            this.bbiSincronizar.ItemClick += this.bbiSincronizar_ItemClick;
            // 
            // bbiSalir
            // 
            this.bbiSalir.Caption = "Salir";
            this.bbiSalir.Name = "bbiSalir";
            this.bbiSalir.ItemClick += this.biSalir_ItemClick;
            // 
            // bbiBackup
            // 
            this.bbiBackup.Caption = "Copia de Seguridad";
            this.bbiBackup.Name = "bbiBackup";
            this.bbiBackup.ItemClick += this.bbiBackup_ItemClick;
            // 
            // biComprobarActualizacion
            // 
            this.biComprobarActualizacion.Caption = "Comprobar Actualización";
            this.biComprobarActualizacion.Name = "biComprobarActualizacion";
            this.biComprobarActualizacion.ItemClick += this.biComprobarActualizacion_ItemClick;
            // 
            // bbiAgregar
            // 
            this.bbiAgregar.Caption = "Agregar";
            this.bbiAgregar.Name = "bbiAgregar";
            this.bbiAgregar.ItemClick += this.bbiAgregar_ItemClick;
            // 
            // bbiEditar
            // 
            this.bbiEditar.Caption = "Editar";
            this.bbiEditar.Name = "bbiEditar";
            this.bbiEditar.ItemClick += this.bbiEditar_ItemClick;
            // 
            // bbiEliminar
            // 
            this.bbiEliminar.Caption = "Eliminar";
            this.bbiEliminar.Name = "bbiEliminar";
            this.bbiEliminar.ItemClick += this.bbiEliminar_ItemClick;
            // 
            // bbiSaveG
            // 
            this.bbiSaveG.Caption = "Guardar";
            this.bbiSaveG.Name = "bbiSaveG";
            this.bbiSaveG.ItemClick += this.bbiSaveG_ItemClick;
            // 
            // bbiAnterior
            // 
            this.bbiAnterior.Caption = "Anterior";
            this.bbiAnterior.Name = "bbiAnterior";
            this.bbiAnterior.ItemClick += this.bbiAnterior_ItemClick;
            // 
            // bbiProximo
            // 
            this.bbiProximo.Caption = "Próximo";
            this.bbiProximo.Name = "bbiProximo";
            this.bbiProximo.ItemClick += this.bbiProximo_ItemClick;
            // 
            // bbiRefrescar
            // 
            this.bbiRefrescar.Caption = "Refrescar";
            this.bbiRefrescar.Name = "bbiRefrescar";
            this.bbiRefrescar.ItemClick += this.bbiRefrescar_ItemClick;
            // 
            // bbiPreview
            // 
            this.bbiPreview.Caption = "Vista Previa";
            this.bbiPreview.Name = "bbiPreview";
            this.bbiPreview.ItemClick += this.bbiPreview_ItemClick;
            // 
            // bbiExportar
            // 
            this.bbiExportar.Caption = "Exportar";
            this.bbiExportar.Name = "bbiExportar";
            this.bbiExportar.ItemClick += this.bbiExportar_ItemClick;
            // 
            // bbiCerrarDetalles
            // 
            this.bbiCerrarDetalles.Caption = "Cerrar Detalles";
            this.bbiCerrarDetalles.Name = "bbiCerrarDetalles";
            this.bbiCerrarDetalles.ItemClick += this.bbiCerrarDetalles_ItemClick;
            // 
            // bbiConsultar
            // 
            this.bbiConsultar.Caption = "Consultar";
            this.bbiConsultar.Name = "bbiConsultar";
            this.bbiConsultar.ItemClick += this.bbiConsultar_ItemClick;
            // 
            // bbiNueno
            // 
            this.bbiNueno.Caption = "Nuevo";
            this.bbiNueno.Name = "bbiNueno";
            this.bbiNueno.ItemClick += this.bbiNueno_ItemClick;
            // 
            // bbiEditarReporte
            // 
            this.bbiEditarReporte.Caption = "Editar Reporte";
            this.bbiEditarReporte.Name = "bbiEditarReporte";
            this.bbiEditarReporte.ItemClick += this.bbiEditarReporte_ItemClick;
            // 
            // bbiGuardar_Grande
            // 
            this.bbiGuardar_Grande.Caption = "Guardar Diseño";
            this.bbiGuardar_Grande.Name = "bbiGuardar_Grande";
            this.bbiGuardar_Grande.ItemClick += this.bbiGuardar_Grande_ItemClick;
            // 
            // bbiSelectorColumnas
            // 
            this.bbiSelectorColumnas.Caption = "Selector de Columnas";
            this.bbiSelectorColumnas.Name = "bbiSelectorColumnas";
            this.bbiSelectorColumnas.ItemClick += this.bbiSelectorColumnas_ItemClick;
            // 
            // bbiBuscarTexto
            // 
            this.bbiBuscarTexto.Caption = "Buscar Texto";
            this.bbiBuscarTexto.Name = "bbiBuscarTexto";
            this.bbiBuscarTexto.ItemClick += this.bbiBuscarTexto_ItemClick;
            // 
            // bbiDespachante
            // 
            this.bbiDespachante.Caption = "Despachantes";
            this.bbiDespachante.Name = "bbiDespachante";
            this.bbiDespachante.ItemClick += this.bbiDespachante_ItemClick;
            // 
            // bbiCuits
            // 
            this.bbiCuits.Caption = "CUITs AFIP";
            this.bbiCuits.Name = "bbiCuits";
            this.bbiCuits.ItemClick += this.bbiCuits_ItemClick;
            // 
            // bbiUsuarios
            // 
            this.bbiUsuarios.Caption = "Usuarios";
            this.bbiUsuarios.Name = "bbiUsuarios";
            this.bbiUsuarios.ItemClick += this.bbiUsuarios_ItemClick;
            // 
            // bbiImportadores
            // 
            this.bbiImportadores.Caption = "Importadores / Exportadores";
            this.bbiImportadores.Name = "bbiImportadores";
            this.bbiImportadores.ItemClick += this.bbiImportadores_ItemClick;
            // 
            // bbiProcesar
            // 
            this.bbiProcesar.Caption = "Procesar";
            this.bbiProcesar.Name = "bbiProcesar";
            this.bbiProcesar.ItemClick += this.bbiProcesar_ItemClick;
            // 
            // bEiFechaDesde
            // 
            this.bEiFechaDesde.Caption = "Desde";
            this.bEiFechaDesde.Edit = this.repositoryItemDateEdit2;
            this.bEiFechaDesde.Name = "bEiFechaDesde";
            // 
            // bEiFechaHasta
            // 
            this.bEiFechaHasta.Caption = "Hasta";
            this.bEiFechaHasta.Edit = this.repositoryItemDateEdit3;
            this.bEiFechaHasta.Name = "bEiFechaHasta";
            // 
            // bEiReporte
            // 
            this.bEiReporte.Caption = "Reporte";
            this.bEiReporte.Edit = this.repositoryItemComboBox1;
            this.bEiReporte.Name = "bEiReporte";
            this.bEiReporte.Width = 200;
            this.bEiReporte.ShowingEditor += this.bEiReporte_ShowingEditor;
            this.bEiReporte.ShownEditor += this.bEiReporte_ShownEditor;
            // 
            // bEiEstado
            // 
            this.bEiEstado.Caption = "Estado";
            this.bEiEstado.Edit = this.repositoryItemComboBox2;
            this.bEiEstado.Name = "bEiEstado";
            this.bEiEstado.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statuslabel1,
            this.stCantidadReg,
            this.stTeclasAccesoRapido});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statuslabel1
            // 
            this.statuslabel1.Name = "statuslabel1";
            // 
            // stCantidadReg
            // 
            this.stCantidadReg.Name = "stCantidadReg";
            // 
            // stTeclasAccesoRapido
            // 
            this.stTeclasAccesoRapido.Name = "stTeclasAccesoRapido";
            // 
            // navBarControl2
            // 
            this.navBarControl2.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarControl2.Controls.Add(this.navBarGroupControlContainer2);
            this.navBarControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl2.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup2,
            this.navBarGroup3,
            this.navBarParametros,
            this.nvReportesPersonalizados});
            this.navBarControl2.Name = "navBarControl2";
            this.navBarControl2.Size = new System.Drawing.Size(230, 500);
            this.navBarControl2.Click += new System.EventHandler(this.navBarControl2_Click);
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Caption = "Búsqueda";
            this.navBarGroup2.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup2.Expanded = true;
            this.navBarGroup2.Name = "navBarGroup2";
            // 
            // navBarGroup3
            // 
            this.navBarGroup3.Caption = "Herramientas";
            this.navBarGroup3.ControlContainer = this.navBarGroupControlContainer2;
            this.navBarGroup3.Expanded = true;
            this.navBarGroup3.Name = "navBarGroup3";
            // 
            // navBarParametros
            // 
            this.navBarParametros.Caption = "Parámetros";
            this.navBarParametros.Expanded = true;
            this.navBarParametros.ItemLinks.Add(this.nbiResetColumns);
            this.navBarParametros.Name = "navBarParametros";
            // 
            // nvReportesPersonalizados
            // 
            this.nvReportesPersonalizados.Caption = "Reportes Personalizados";
            this.nvReportesPersonalizados.Expanded = true;
            this.nvReportesPersonalizados.Name = "nvReportesPersonalizados";
            this.nvReportesPersonalizados.Visible = false;
            // 
            // nbiResetColumns
            // 
            this.nbiResetColumns.Caption = "Restablecer columnas";
            this.nbiResetColumns.Name = "nbiResetColumns";
            this.nbiResetColumns.LinkClicked += this.nbiResetColumns_LinkClicked;
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.cboFechaInicial);
            this.navBarGroupControlContainer1.Controls.Add(this.dteDesde);
            this.navBarGroupControlContainer1.Controls.Add(this.dteHasta);
            this.navBarGroupControlContainer1.Controls.Add(this.labelControl1);
            this.navBarGroupControlContainer1.Controls.Add(this.cboDespacho);
            this.navBarGroupControlContainer1.Controls.Add(this.cboDestinacion);
            this.navBarGroupControlContainer1.Controls.Add(this.cboEstado);
            this.navBarGroupControlContainer1.Controls.Add(this.cboCuitDespachante);
            this.navBarGroupControlContainer1.Controls.Add(this.cboCuitImpoImpo);
            this.navBarGroupControlContainer1.Controls.Add(this.cboCompradorVendedor);
            this.navBarGroupControlContainer1.Controls.Add(this.cmdConsultar);
            this.navBarGroupControlContainer1.Controls.Add(this.chkAvanzado);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Click += new System.EventHandler(this.navBarGroupControlContainer1_Click);
            // 
            // cboFechaInicial
            // 
            this.cboFechaInicial.Location = new System.Drawing.Point(6, 6);
            this.cboFechaInicial.Name = "cboFechaInicial";
            this.cboFechaInicial.Size = new System.Drawing.Size(196, 21);
            this.cboFechaInicial.TabIndex = 0;
            this.cboFechaInicial.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // dteDesde
            // 
            this.dteDesde.Location = new System.Drawing.Point(6, 34);
            this.dteDesde.Name = "dteDesde";
            this.dteDesde.Size = new System.Drawing.Size(196, 21);
            this.dteDesde.TabIndex = 1;
            // 
            // dteHasta
            // 
            this.dteHasta.Location = new System.Drawing.Point(6, 62);
            this.dteHasta.Name = "dteHasta";
            this.dteHasta.Size = new System.Drawing.Size(196, 21);
            this.dteHasta.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 92);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 13);
            this.labelControl1.Text = "Despacho:";
            this.labelControl1.Click += new System.EventHandler(this.labelControl1_Click);
            // 
            // cboDespacho
            // 
            this.cboDespacho.Location = new System.Drawing.Point(6, 108);
            this.cboDespacho.Name = "cboDespacho";
            this.cboDespacho.Size = new System.Drawing.Size(196, 21);
            this.cboDespacho.TabIndex = 3;
            this.cboDespacho.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboBusquedaEnter);
            // 
            // cboDestinacion
            // 
            this.cboDestinacion.Location = new System.Drawing.Point(6, 136);
            this.cboDestinacion.Name = "cboDestinacion";
            this.cboDestinacion.Size = new System.Drawing.Size(196, 21);
            this.cboDestinacion.TabIndex = 4;
            this.cboDestinacion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboBusquedaEnter);
            // 
            // cboEstado
            // 
            this.cboEstado.Location = new System.Drawing.Point(6, 164);
            this.cboEstado.Name = "cboEstado";
            this.cboEstado.Size = new System.Drawing.Size(196, 21);
            this.cboEstado.TabIndex = 5;
            this.cboEstado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboBusquedaEnter);
            // 
            // cboCuitDespachante
            // 
            this.cboCuitDespachante.Location = new System.Drawing.Point(6, 192);
            this.cboCuitDespachante.Name = "cboCuitDespachante";
            this.cboCuitDespachante.Size = new System.Drawing.Size(196, 21);
            this.cboCuitDespachante.TabIndex = 6;
            this.cboCuitDespachante.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboBusquedaEnter);
            // 
            // cboCuitImpoImpo
            // 
            this.cboCuitImpoImpo.Location = new System.Drawing.Point(6, 220);
            this.cboCuitImpoImpo.Name = "cboCuitImpoImpo";
            this.cboCuitImpoImpo.Size = new System.Drawing.Size(196, 21);
            this.cboCuitImpoImpo.TabIndex = 7;
            this.cboCuitImpoImpo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboBusquedaEnter);
            // 
            // cboCompradorVendedor
            // 
            this.cboCompradorVendedor.Location = new System.Drawing.Point(6, 248);
            this.cboCompradorVendedor.Name = "cboCompradorVendedor";
            this.cboCompradorVendedor.Size = new System.Drawing.Size(196, 21);
            this.cboCompradorVendedor.TabIndex = 8;
            this.cboCompradorVendedor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboBusquedaEnter);
            // 
            // cmdConsultar
            // 
            this.cmdConsultar.Location = new System.Drawing.Point(6, 278);
            this.cmdConsultar.Name = "cmdConsultar";
            this.cmdConsultar.Size = new System.Drawing.Size(196, 28);
            this.cmdConsultar.Text = "Consultar";
            this.cmdConsultar.TabIndex = 9;
            this.cmdConsultar.Click += new System.EventHandler(this.cmdConsultar1_Click);
            // 
            // chkAvanzado
            // 
            this.chkAvanzado.Location = new System.Drawing.Point(6, 312);
            this.chkAvanzado.Name = "chkAvanzado";
            this.chkAvanzado.Size = new System.Drawing.Size(196, 24);
            this.chkAvanzado.Text = "Vista Avanzada";
            this.chkAvanzado.CheckedChanged += new System.EventHandler(this.chkAvanzado_CheckedChanged);
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.cdmExportarExcel);
            this.navBarGroupControlContainer2.Controls.Add(this.cmdGrabarColumnas);
            this.navBarGroupControlContainer2.Controls.Add(this.checkButton1);
            this.navBarGroupControlContainer2.Controls.Add(this.simpleButton7);
            this.navBarGroupControlContainer2.Controls.Add(this.Borrar);
            this.navBarGroupControlContainer2.Controls.Add(this.button2);
            this.navBarGroupControlContainer2.Controls.Add(this.button1);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            // 
            // cdmExportarExcel
            // 
            this.cdmExportarExcel.Location = new System.Drawing.Point(6, 6);
            this.cdmExportarExcel.Name = "cdmExportarExcel";
            this.cdmExportarExcel.Size = new System.Drawing.Size(196, 26);
            this.cdmExportarExcel.Text = "Exportar a Excel";
            this.cdmExportarExcel.Click += new System.EventHandler(this.cdmExportarExcel_Click);
            // 
            // cmdGrabarColumnas
            // 
            this.cmdGrabarColumnas.Location = new System.Drawing.Point(6, 36);
            this.cmdGrabarColumnas.Name = "cmdGrabarColumnas";
            this.cmdGrabarColumnas.Size = new System.Drawing.Size(196, 26);
            this.cmdGrabarColumnas.Text = "Grabar Columnas";
            this.cmdGrabarColumnas.Click += new System.EventHandler(this.cmdGrabarColumnas_Click);
            // 
            // checkButton1
            // 
            this.checkButton1.Location = new System.Drawing.Point(6, 66);
            this.checkButton1.Name = "checkButton1";
            this.checkButton1.Size = new System.Drawing.Size(196, 26);
            this.checkButton1.Text = "Edición en la grilla";
            this.checkButton1.DoubleClick += new System.EventHandler(this.checkButton1_DoubleClick);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Location = new System.Drawing.Point(6, 96);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(196, 26);
            this.simpleButton7.Text = "Estados";
            this.simpleButton7.Click += new System.EventHandler(this.simpleButton7_Click);
            this.simpleButton7.Click += new System.EventHandler(this.simpleButton7_Click_1);
            // 
            // Borrar
            // 
            this.Borrar.Location = new System.Drawing.Point(6, 126);
            this.Borrar.Name = "Borrar";
            this.Borrar.Size = new System.Drawing.Size(196, 26);
            this.Borrar.Text = "Reprocesar despachos";
            this.Borrar.Click += new System.EventHandler(this.Borrar_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 156);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(196, 26);
            this.button2.Text = "Vaciar base de datos";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 186);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(196, 4);
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.TabStop = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.gridControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Name = "panelControl1";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Click += new System.EventHandler(this.gridControl1_Click);
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown_1);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.CellValueChanged += this.gridView1_CellValueChanged;
            this.gridView1.RowStyle += this.gridView1_RowStyle;
            this.gridView1.CustomUnboundColumnData += this.gridView1_CustomUnboundColumnData;
            // 
            // panelControl2
            // 
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Visible = false;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Controls.Add(this.propertyGridControl1);
            this.popupControlContainer1.Controls.Add(this.sbGuardarEdicion);
            this.popupControlContainer1.Controls.Add(this.sbCancelarEdicion);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(300, 240);
            this.popupControlContainer1.Visible = false;
            this.popupControlContainer1.Paint += new System.Windows.Forms.PaintEventHandler(this.popupControlContainer1_Paint);
            // 
            // propertyGridControl1
            // 
            this.propertyGridControl1.Location = new System.Drawing.Point(3, 3);
            this.propertyGridControl1.Name = "propertyGridControl1";
            this.propertyGridControl1.Size = new System.Drawing.Size(294, 190);
            this.propertyGridControl1.Click += new System.EventHandler(this.propertyGridControl1_Click);
            // 
            // sbGuardarEdicion
            // 
            this.sbGuardarEdicion.Location = new System.Drawing.Point(3, 200);
            this.sbGuardarEdicion.Name = "sbGuardarEdicion";
            this.sbGuardarEdicion.Size = new System.Drawing.Size(90, 30);
            this.sbGuardarEdicion.Text = "Guardar";
            this.sbGuardarEdicion.Click += new System.EventHandler(this.sbGuardarEdicion_Click);
            // 
            // sbCancelarEdicion
            // 
            this.sbCancelarEdicion.Location = new System.Drawing.Point(100, 200);
            this.sbCancelarEdicion.Name = "sbCancelarEdicion";
            this.sbCancelarEdicion.Size = new System.Drawing.Size(90, 30);
            this.sbCancelarEdicion.Text = "Cancelar";
            this.sbCancelarEdicion.Click += new System.EventHandler(this.sbCancelarEdicion_Click);
            // 
            // toolTipController1
            // 
            this.toolTipController1.SetToolTip(this.cboFechaInicial, "Fecha inicial de la búsqueda");
            this.toolTipController1.SetToolTip(this.cboDespacho, "Despacho");
            this.toolTipController1.SetToolTip(this.cboDestinacion, "Destinación");
            this.toolTipController1.SetToolTip(this.cboEstado, "Estado");
            this.toolTipController1.SetToolTip(this.cboCuitDespachante, "CUIT despachante");
            this.toolTipController1.SetToolTip(this.cboCuitImpoImpo, "CUIT importador / exportador");
            this.toolTipController1.SetToolTip(this.cboCompradorVendedor, "Comprador / vendedor");
            this.toolTipController1.SetToolTip(this.dteDesde, "Desde");
            this.toolTipController1.SetToolTip(this.dteHasta, "Hasta");
            // 
            // TimerClose
            // 
            this.TimerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
            // 
            // frmmain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 640);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.navBarControl2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ribbonControl1);
            this.KeyPreview = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Name = "frmmain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alpha Consulta Operaciones - Versión ";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
