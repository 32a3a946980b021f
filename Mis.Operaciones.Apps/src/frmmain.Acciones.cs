/*
 * Event handlers for the main form's ribbon, navigation bar, grid and buttons. Most of them act on
 * the shared gridView1/gridControl1: they make it editable, save the focused despacho through
 * DespachoDA, move the focus, preview or export it, and save its layout to the registry. Several
 * handlers branch on the name of the ribbon page group the item was clicked from, so one ribbon
 * button can behave differently on each page. Other handlers run the parse-then-update cycle
 * (ParserConsulta, then Actualizador), open the list forms or a backup, or embed the charts form
 * in panelControl2. That form takes the place of the grid panel, which navBarInvisiblesItems shows
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using Alpha.Operaciones.Carga;
using Alpha.Util;
using Crud = Alpha.Util.Crud;
using Alpha.Operaciones.Carga.Parser;
using Mis.Operaciones.Apps;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;
using Mis.Operaciones.Modelo;
using System.IO;
using DevExpress.XtraPrintingLinks;


namespace Mis.Operaciones.Apps
{
    public partial class frmmain : Form, Alpha.Util.Crud.IParameters
    {
        private void bbiEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Edits stay enabled until something resets the option; saving is a separate ribbon
            // action.
            this.gridView1.OptionsBehavior.Editable = true;
        }

        private void bbiSaveG_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shares its save path with the popup editor's save button.
            GuardarDatos(sender, e);
        }

        /// <summary>
        /// The sender is not used. An accion of 0 reports a save, 1 reports a delete, and any other
        /// value shows an empty tip.
        /// </summary>
        private void MensajeTooltip(Object sender, int accion)
        {
            string msgTitulo, msgCuerpo;

            switch (accion)
            {
                case 0:
                    msgCuerpo = "Se grabo con exito el registro seleccionado";
                    msgTitulo = "Grabacion Exitosa";
                    break;
                case 1:
                    msgCuerpo = "Se elimino con exito el registro seleccionado";
                    msgTitulo = "Eliminacion Exitosa";
                    break;
                default:
                    msgTitulo = "";
                    msgCuerpo = "";
                    break;
            }

            // A new ToolTip is created on each call and shown at the ribbon's top-left corner for
            // 2500 ms.
            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.IsBalloon = false;
            ToolTip1.ToolTipIcon = ToolTipIcon.Info;
            ToolTip1.ToolTipTitle = msgTitulo;

            ToolTip1.UseAnimation = false;
            ToolTip1.Show(msgCuerpo, this.ribbonControl1, 0, 0, 2500);
        }

        /// <summary>
        /// Saves the focused despacho of the "Estados de Operaciones" grid: a state other than the
        /// stored one is recorded as a state change, and its observations are stored. Other grids
        /// hold no despachos, so nothing happens there.
        /// </summary>
        private void GuardarDatos(Object sender, EventArgs e)
        {
            // The cast yields null when the grid is bound to rows of another type or no row is
            // focused, which ends the save silently.
            Despacho despacho = gridView1.GetRow(gridView1.FocusedRowHandle) as Despacho;
            if (despacho == null)
                return;
            DespachoDA despachoDA = SqlFactory.getDespachoDA();
            // The stored copy is read back only to compare states. If no stored row is found, no
            // state change is recorded, but the observations are still written.
            Despacho guardado = despachoDA.Seleccionar(despacho.ID);
            if (guardado != null && guardado.Estado != despacho.Estado)
                despachoDA.InsertarCambioEstado(DateTime.Now, despacho.Estado, despacho.ID);
            despachoDA.ModificarObservaciones(despacho.ID, despacho.Observaciones);
            // The success tip appears only after both writes return, since an exception from the
            // data layer skips it.
            MensajeTooltip(sender, 0);
        }

        private void bbiRefrescar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the despacho-states navigation group reloads its data; a click from any other
            // group does nothing.
            switch (((RibbonPageGroupItemLinkCollection)e.Link.LinkedObject).PageGroup.Name)
            {
                case "rpgEstadosDespachosNavegacion":
                    CargarDatosEstadoOperacion();
                    break;
            }
        }

        private void bbiAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Moves the focus one row up by handle. The next handler moves it down the same way.
            this.gridView1.FocusedRowHandle = this.gridView1.FocusedRowHandle - 1;
        }

        private void bbiProximo_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.gridView1.FocusedRowHandle = this.gridView1.FocusedRowHandle + 1;
        }

        private void bbiPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            String sTituloReporte = "";
            // The header title depends on the page group: a fixed title for users, the chosen
            // custom report's text, or a generic export title.
            switch (((RibbonPageGroupItemLinkCollection)e.Link.LinkedObject).PageGroup.Name)
            {
                case "rpgUsuariosImprimir":
                    sTituloReporte = "Usuarios del Sistema";
                    break;
                case "rpgReportesPersonalizadosImprimir":
                    if (this.bEiReporte.EditValue != null)
                    {
                        sTituloReporte = this.bEiReporte.EditValue.ToString();
                    }
                    else
                    {
                        // Without a chosen report the title stays empty, and the preview still
                        // opens below.
                        MessageBox.Show("Debe seleccionar un reporte primero y visualizarlo");
                    }
                    break;
                default:
                    sTituloReporte = "Exportacion de Datos";
                    break;
            }

            //Aspecto.
            PrintableComponentLink printableComponentLink = new PrintableComponentLink(this.printingSystem1);

            // The link prints whatever gridControl1 currently shows, including its filter and
            // column layout.
            printableComponentLink.Component = this.gridControl1;
            PageHeaderFooter phf = printableComponentLink.PageHeaderFooter as PageHeaderFooter;
            phf.Header.Content.Clear();
            // The header holds three cells (product, title, print date), and the footer below
            // holds three more. The bracketed tokens are filled in by the printing system.
            phf.Header.Content.AddRange(new string[] { producto, sTituloReporte, "[Date Printed]" });
            phf.Header.LineAlignment = BrickAlignment.Center;
            phf.Footer.Content.AddRange(new string[] { "Por: [User Name]", producto + " - Alpha 2000", "Página [Page # of Pages #]   " });
            phf.Footer.LineAlignment = BrickAlignment.Center;
            printableComponentLink.Landscape = true;
            printableComponentLink.ShowPreviewDialog();
        }

        private void bbiExportar_ItemClick(object sender, ItemClickEventArgs e)
        {
            String sTituloReporte = "";

            // The grid's Tag holds a DatosGrilla describing the loaded data. A missing Tag or an
            // empty title both fall back to "tmp".
            DatosGrilla datosGrilla = (DatosGrilla)gridView1.Tag; 

            if (datosGrilla == null)
            {
                sTituloReporte = "tmp";
            }
            else
            {
                sTituloReporte = datosGrilla.Titulo; 
            }
            if (sTituloReporte == "")
            {
                sTituloReporte = "tmp";
            }



            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            System.IO.DirectoryInfo di = new DirectoryInfo(path);
            // The name suffix comes from the Personal folder's last-write time in ticks plus one.
            // For 638000000000000000 ticks and the title "Reporte General", the file is
            // Exp_Reporte General_638000000000000001.XLS.
            long numberOnSeconds = di.LastWriteTime.Ticks + 1;

            string exp = "Exp_" + sTituloReporte + "_{0}.XLS";
            string sExpFileN = String.Format(exp, numberOnSeconds);
            sExpFileN = Path.Combine(path, sExpFileN);

                        
            DevExpress.XtraPrinting.XlsExportOptions options = new DevExpress.XtraPrinting.XlsExportOptions();
            options.ShowGridLines = true;

            gridControl1.ExportToXls(sExpFileN, options);
            // Explorer opens with the new file selected, so the user can find it right away.
            ExecuteShellCommand("Explorer.exe", "/select ," + sExpFileN);
        }

        private void bbiCerrarDetalles_ItemClick(object sender, ItemClickEventArgs e)
        {
            //ocultando elementos de la barra navegadora izquierda.
            navBarInvisiblesItems();
            //barra navegadora izquierda.                        
            this.navBarGroup2.Visible = true;
            this.navBarGroup3.Visible = true;
            this.navBarParametros.Visible = true;
            this.navBarGroup2.Expanded = true;
            
            // Reloads the grid as if the operations item had been chosen.
            CargarGrilla(sender, bbiOperaciones);        
               
        }

        private void bbiEliminar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deleting goes through EliminarDato, which has an empty body, so this button changes
            // nothing.
            EliminarDato(sender);
        }

        private void EliminarDato(Object sender)
        {
        }

        private void checkButton1_DoubleClick(object sender, EventArgs e)
        {
            this.gridView1.OptionsBehavior.Editable = true;
        }

        private void bbiConsultaDJAI_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        //Eventos generales
        private void propertyGridControl1_Click(object sender, EventArgs e)
        {
        }

        private void sbCancelarEdicion_Click(object sender, EventArgs e)
        {
            // Closes the popup editor without saving; edits already typed into the grid row remain
            // in memory.
            popupControlContainer1.HidePopup();
        }

        private void sbGuardarEdicion_Click(object sender, EventArgs e)
        {
            // Saves before hiding, so the tip shows while the popup is still open.
            GuardarDatos(sender, e);
            popupControlContainer1.HidePopup();
        }

        private void ribbonControl1_Click(object sender, EventArgs e)
        {
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {
        }

        private void popupControlContainer1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void nbiResetColumns_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Clearing the data source and columns drops the saved column layout. The reload and
            // resetarColumnasDespachos then rebuild the default despacho columns.
            this.gridControl1.DataSource = null;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Columns.Clear();
            this.gridControl1.Refresh();
            CargarDatosOperaciones(false);
            resetarColumnasDespachos();
            this.gridView1.ActiveFilter.Clear();
            // The filter is cleared before saving, so the reset layout replaces the stored one
            // without any filter.
            this.gridView1.SaveLayoutToRegistry(GrillaKey);
        }

        private void bbiReportes_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void navBarInvisiblesItems()
        {
            // Restores the grid view: hides the navigation groups and the charts panel, and shows
            // navBarControl2 and the grid panel. This undoes what bbiGraficos sets.
            this.navBarParametros.Visible = false;
            this.navBarGroup3.Visible = false;
            this.navBarGroup2.Visible = false;
            this.nvReportesPersonalizados.Visible = false;
            this.navBarControl2.Visible = true;
            this.panelControl2.Visible = false;
            this.panelControl1.Visible =  true;
        }

        private void cmdConsultarRep_Click(object sender, EventArgs e)
        {

        }

        private void bbiConsultar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Consultar runs a different query for each page group. The custom-report groups
            // reload reports, and the incompletos group runs its own report.
            switch (((RibbonPageGroupItemLinkCollection)e.Link.LinkedObject).PageGroup.Name)
            {
                case "rpgReportesPersonalizadosReporte":
                    CargarDatosReportes(false);
                    return;
                case "rpgReportesConsultar":
                    {
                        this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
                        // For the reports page, the grid's Tag decides which query runs. Without a
                        // Tag nothing is queried.
                        DatosGrilla datosGrilla = (DatosGrilla)gridView1.Tag;

                        if (datosGrilla == null)
                        {
                            return;
                        }

                        Cursor.Current = Cursors.WaitCursor;
                        // Only the exact title "Reporte General" loads the general report; any
                        // other title loads item data.
                        if (datosGrilla.Titulo == "Reporte General")
                        {
                            CargarDatosReporteGeneral();
                        }
                        else
                        {
                            CargarDatosItem();
                        }

                        Cursor.Current = Cursors.Default;
                        break;
                    }
                case "rpgReporteDespachosIncompletosParametros":
                    CargarDatosReporteIncompletos();
                    return;
                case "rpgReportesPersonalizadosConsultar":
                    CargarDatosReportes(false);
                    break;
            }
        }

        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void gridControl1_KeyDown_1(object sender, KeyEventArgs e)
        {
            // F8 passes the focused row's DESPACHO display text to an external program as its
            // command-line argument.
            if (e.KeyCode == Keys.F8)
            {
                var dataView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridControl1.MainView;
                string despacho = dataView.GetRowCellDisplayText(gridView1.Columns.View.FocusedRowHandle, dataView.Columns["DESPACHO"]);
                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                // The program is expected under the Program Files folder, in a fixed subfolder.
                appPath = appPath + "\\Alpha 2000\\Sim-up\\GenerarTXTEspecial.exe";
                ProcessStartInfo p = new ProcessStartInfo();
                p.FileName = appPath;
                p.Arguments = despacho;
                try
                {
                    System.Diagnostics.Process.Start(p);
                }
                catch (Exception ex)
                {
                    String _StackTrace = ex.StackTrace;
                    // The stack trace is cut to start at the first frame of that namespace, when
                    // one is present, to shorten the message.
                    int ind = _StackTrace.IndexOf("Alpha.Consulta_Operaciones.");
                    if (ind >= 0)
                    {
                        _StackTrace = _StackTrace.Substring(ind, _StackTrace.Length - ind);
                    }

                    MessageBox.Show("Error pasando Despacho a GenerarTXTEspecial. \nVerificar que tenga instalado correctamente el programa.\n" + _StackTrace + "\n" + ex.Message);

                }

            }
        }

        private void bbiNueno_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new custom report is created only from the custom-report page group; other groups
            // do nothing.
            switch (((RibbonPageGroupItemLinkCollection)e.Link.LinkedObject).PageGroup.Name)
            {
                case "rpgReportesPersonalizadosReporte":
                    {
                        frmReportesPersonalizados frmReportes = new frmReportesPersonalizados();
                        object returnedData = frmReportes.ShowDialog();
                        frmReportes.Dispose();
                        if (returnedData != null)
                        {
                            ReportesPersonalizados repPer = (ReportesPersonalizados)returnedData;
                            // Only a report with a positive ID is added to the combo and selected.
                            if (repPer.ID > 0)
                            {
                                this.repositoryItemComboBox1.Items.Add(repPer);
                                this.bEiReporte.EditValue = repPer;
                            }
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        private void bEiReporte_ShowingEditor(object sender, ItemCancelEventArgs e)
        {
        }

        private void bEiReporte_ShownEditor(object sender, ItemClickEventArgs e)
        {
        }

        private void bbiGuardar_Grande_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (((RibbonPageGroupItemLinkCollection)e.Link.LinkedObject).PageGroup.Name)
            {
                case "rpgReportesPersonalizadosReporte":
                    // The report name is the text of the selected combo value. An empty or null
                    // value stops the save with a prompt.
                    String sNombre = this.bEiReporte.EditValue == null ? String.Empty : this.bEiReporte.EditValue.ToString();
                    if (sNombre == String.Empty)
                    {
                        MessageBox.Show("Ingrese el nombre del reporte", "¡Atención!");
                        return;
                    }
                    
                    // Each report keeps its own layout under its own registry subkey; for report
                    // "Mensual" the key is ConsultaOperacionesBusqueda\Mensual.
                    gridView1.SaveLayoutToRegistry(@"ConsultaOperacionesBusqueda\" + sNombre);
                    return;

            }
        }

        private void bbiSelectorColumnas_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null CustomizationForm means the column chooser is closed, so the button toggles
            // it.
            if (gridView1.CustomizationForm == null)
            {
                gridView1.ShowCustomization();
                gridView1.CustomizationForm.Width = 200;
                // The chooser sits 150 pixels below the grid's top and is 150 pixels shorter than
                // the grid, so its bottom lines up with the grid's. With panel top 100, grid top
                // 40 and grid height 600, it gets top 290 and height 450.
                gridView1.CustomizationForm.Top = panelControl1.Top + gridControl1.Top + 150;
                gridView1.CustomizationForm.Height = gridControl1.Height - 150;
            }
            else
            {
                this.gridView1.HideCustomization();
            }
        }

        private void bbiBuscarTexto_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Toggles the find panel on each click.
            this.gridView1.OptionsFind.AlwaysVisible = !this.gridView1.OptionsFind.AlwaysVisible;
        }

        private void bbiEditarReporte_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportesPersonalizados rp = (ReportesPersonalizados)this.bEiReporte.EditValue;
            if (rp == null)
            {
                MessageBox.Show("Reporte no seleccionado");
                return;
            }
            int _ID = rp.ID;

            ReportesPersonalizados repPer;

            // The report is reloaded by ID so the editor gets the stored record rather than the
            // combo item.
            repPer = SqlFactory.getReportesPersonalizadosDA().SelectFirstBy(_ID);
            if (repPer == null)
            {
                MessageBox.Show("No se pudo cargar el reporte solicitado");
                return;
            }

            frmReportesPersonalizados frmReportes = new frmReportesPersonalizados(repPer);
            frmReportes.ShowDialog();
            frmReportes.Dispose();

        }


        private void cmdGrabarColumnas_Click(object sender, EventArgs e)
        {
            this.gridView1.ActiveFilter.Clear();
            // Saves the current columns as the default layout, with the filter cleared so it is
            // not stored.
            this.gridView1.SaveLayoutToRegistry(GrillaKey);
        }

        private void bbiBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Disabling the button and pumping messages repaints the form before the backup call
            // blocks the UI thread.
            bbiBackup.Enabled = false;
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            String backupFileName = Mis.Operaciones.Datos.DA.Backup.doBackup();

            // A null file name means the backup failed.
            if (backupFileName != null)
            {
                MessageBox.Show("Se Genero la Copia de Seguridad Correctamente en : \n\n[Servidor] : " + backupFileName , "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("No fue posible generar la copia de seguridad", "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            bbiBackup.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
        }

        private void TimerClose_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so it cannot tick again while the form closes.
            TimerClose.Stop();
            Close();
        }

        private void bbiGraficos_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hides the grid side of the form and replaces any earlier charts form with a new one.
            this.navBarControl2.Visible = false;
            this.panelControl1.Visible = false;
            if (frmpresentaciongraficos != null)
            {
                frmpresentaciongraficos.Close();
                frmpresentaciongraficos = null;
            }
            this.panelControl2.Visible = true;

            frmpresentaciongraficos = new frmPresentacionGraficos();
            // TopLevel must be false before a form can be parented inside a panel; with the border
            // removed and Dock set to Fill, it fills panelControl2.
            frmpresentaciongraficos.TopLevel = false;
            frmpresentaciongraficos.Dock = DockStyle.Fill;
            frmpresentaciongraficos.FormBorderStyle = FormBorderStyle.None;
            frmpresentaciongraficos.Parent = this.panelControl2;
            frmpresentaciongraficos.Show();


        }

        private void bbiSincronizar_ItemClick(object sender, ItemClickEventArgs e)
        {
            Mis.Operaciones.Apps.Forms.frmObternerInformacion frm = new Mis.Operaciones.Apps.Forms.frmObternerInformacion();
            frm.ShowDialog();
        }

 


        private void simpleButton3_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton6_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton7_Click(object sender, EventArgs e)
        {

        }

        private void btnActualizarDespachos_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The parser runs before the updater, so the updater works on freshly parsed
                // consulta data. The wait cursor is restored even when either step throws.
                ParserConsulta pc = new ParserConsulta();
                pc.ParsearConsultaEstados();

                Actualizador act = new Actualizador();
                act.ActualizarEstados();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // The completion message appears only if both steps finish without an exception.
            MessageBox.Show("Finlizó la tarea solicitada", "Alpha Operaciones ", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
        }

        private void btnActualizarVencimientos_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ParserConsulta pc = new ParserConsulta();
                pc.ParsearConsultaVencimientos();

                Actualizador act = new Actualizador();
                act.ActualizarVencimientos();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            MessageBox.Show("Finlizó la tarea solicitada", "Alpha Operaciones ", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
        }

        private void simpleButton7_Click_1(object sender, EventArgs e)
        {
            frmListEstado f = null;
            f = new frmListEstado();
            // Each list form opens modeless with this form as its parent. The importer, customs
            // broker, CUIT and user handlers below follow the same pattern.
            f.setParent(this, Crud.CRUD.ListoParaExportar);
            f.Show();
        }

        private void Borrar_Click(object sender, EventArgs e)
        {
            BorrarDA borrarDA = new BorrarDA();
            // Reprocessing runs only when the typed text equals the fixed literal, which is then
            // passed to the data layer as well.
            string clave = Prompt.ShowDialog("Ingrese la clave para Reprocesar los despachos", "Clave");
            if (clave == "CLAVE_CONFIRMACION")
            {
                borrarDA.ReprocesarItems("CLAVE_CONFIRMACION");
                MessageBox.Show("Ya se encuentra lista base para reprocesar los ");
            }
            else
            {
                MessageBox.Show("Clave inconrrecta.");
            }
                

        }

        private void button2_Click(object sender, EventArgs e)
        {
            BorrarDA borrarDA = new BorrarDA();
            // Deleting the database uses the same confirmation literal as reprocessing.
            string clave = Prompt.ShowDialog("Ingrese la clave para borrar los despachos", "Clave");
            if (clave == "CLAVE_CONFIRMACION")
            {
                borrarDA.BorrarBaseDeDatos("CLAVE_CONFIRMACION");
                MessageBox.Show("Se borró la base de datos.");
            }
            else
            {
                MessageBox.Show("Clave inconrrecta.");
            }


           
        }

        private void bbiProcesar_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The wait form is shown modeless, and DoEvents lets it paint before the long
            // synchronous work starts.
            frmWait espera = new frmWait(this);
            espera.Show(this);
            Application.DoEvents();
            try
            {
                ParserConsulta pc = new ParserConsulta();
                Actualizador act = new Actualizador();
                // Estados are parsed and applied first, then vencimientos, each parse directly
                // before its update.
                pc.ParsearConsultaEstados();
                act.ActualizarEstados();

                pc.ParsearConsultaVencimientos();
                act.ActualizarVencimientos();
            }
            finally
            {
                // The wait form closes and the cursor resets even on failure; only a full success
                // shows the message.
                espera.Close();
                Cursor.Current = Cursors.Default;
            }
            MessageBox.Show("Finlizó la tarea solicitada", "Alpha Operaciones ", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
        }

        private void bbiImportadores_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmListImpoExpo f = null;
            f = new frmListImpoExpo();
            f.setParent(this, Crud.CRUD.ListoParaExportar);
            f.Show();
        }

        private void bbiDespachante_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmListDespachante f = null;
            f = new frmListDespachante();
            f.setParent(this, Crud.CRUD.ListoParaExportar);
            f.Show();
        }

        private void bbiCuits_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmListCuitAFIP f = null;
            f = new frmListCuitAFIP();
            f.setParent(this, Crud.CRUD.ListoParaExportar);
            f.Show();
        }

        private void bbiUsuarios_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmListUserProfile f = null;
            f = new frmListUserProfile();
            f.setParent(this, Crud.CRUD.ListoParaExportar);
            f.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components before the base form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
