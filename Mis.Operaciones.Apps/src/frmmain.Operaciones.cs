/*
 * Loads dispatch records that match the search panel into gridView1, and changes the ribbon pages,
 * side panels and grid setup for each menu button. Form1_Load fills the initial-date combo, works
 * out the start date from RegSettings and runs the first query. CargarDatosOperaciones is the
 * shared query path; the Consultar button, Enter in a search box and the bbiOperaciones button
 * also reach it. CargarGrilla first clears the grid and hides the operations-only controls, then
 * picks a ribbon page by button name through VisibilidadTab. The results live in _listCaratula,
 * and RegSettings keeps the chosen start date between runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

using Mis.Operaciones.Modelo;
using Mis.Operaciones.Web;
using Mis.Util.LiveUpdate;
using Alpha.Operaciones.Carga.Parser;
using Mis.Operaciones.Datos;

using Mis.Operaciones.ParserXml;

using DevExpress.XtraGrid.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils; 
using DevExpress.Utils.Menu;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;


namespace Mis.Operaciones.Apps
{
    public partial class frmmain : Form, Alpha.Util.Crud.IParameters
    {
        ///<summary>
        /// carga datos de operaciones en grilla
        ///</summary>
        private void CargarDatosOperaciones(bool RestaurarRegistro)
        {
            // Both day and month are 01, so the current culture's day/month order cannot change
            // these parsed values. Both defaults are replaced by the two date editors before the
            // query runs.
            DateTime Desde = Convert.ToDateTime("01/01/2001");
            DateTime Hasta = Convert.ToDateTime("01/01/2030");

            // Each filter starts as null. Below, an empty combo text also becomes null, which is
            // the value SelectSearch receives for a filter the user left blank.
            string Despacho = null;
            string Destinacion = null; 
            string Estado = null;
            
            string CuitDespachante = null;
            string CuitImpoExpo = null;

            string compradorVendedor = null;

            // CargarGrilla hides this check button for every other view, so each operations query
            // shows it again.
            chkAvanzado.Visible = true;


            // Values typed in the auto-filter row of an earlier load are dropped, so each reload
            // starts with every returned row visible. The find panel is pinned open.
            gridView1.ClearColumnsFilter();
            gridView1.OptionsView.ShowAutoFilterRow = true;
            gridView1.OptionsFind.AlwaysVisible = true;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveVertScroll;
            gridView1.HorzScrollVisibility = ScrollVisibility.Auto;

            // An unset date editor reports a date before 1900, such as DateTime.MinValue, and the
            // query is skipped. This check comes before the wait cursor and the disabled button,
            // so nothing needs restoring on this exit.
            if (this.dteDesde.DateTime < Convert.ToDateTime("01/01/1900") || dteHasta.DateTime < Convert.ToDateTime("01/01/1900"))
            {
                MessageBox.Show("Controle las Fechas Ingresadas");
                return;
            }

            // From here on, both exits put the cursor and the Consultar button back: the
            // null-result branch and the end of the method.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            cmdConsultar.Enabled = false;


            // The text of the start date is stored so that Form1_Load, and the bbiReportes view in
            // CargarGrilla, can offer it as the default next time.
            RegSettings.Desde = dteDesde.Text;

            FechaInicial f = (FechaInicial)this.cboFechaInicial.SelectedItem;
            // The chosen FechaInicial id is stored; on the next start Form1_Load matches it to
            // select the combo item and to recompute the start date.
            RegSettings.FechaInicial = f.Id;


            Desde = dteDesde.DateTime;
            Hasta = dteHasta.DateTime;
            // An empty combo text means the filter is not set and is passed as null; any other
            // text, even a single space, is passed as it is.
            Despacho = cboDespacho.Text == "" ? null : cboDespacho.Text;
            Destinacion = cboDestinacion.Text == "" ? null : cboDestinacion.Text;
            Estado = cboEstado.Text == "" ? null : cboEstado.Text;
            CuitDespachante = cboCuitDespachante.Text == "" ? null : cboCuitDespachante.Text;
            CuitImpoExpo = cboCuitImpoImpo.Text == "" ? null : cboCuitImpoImpo.Text;

    
            compradorVendedor = cboCompradorVendedor.Text == "" ? null : cboCompradorVendedor.Text;

            // The argument order is: despachante CUIT, importer/exporter CUIT, date range,
            // buyer/seller, three unused nulls, dispatch number, state, destinacion and a final
            // null. The error text below names the same order. The result is kept in
            // _listCaratula, which Form1_Load reads after this call returns.
            _listCaratula = SqlFactory.getDespachoFullDA().SelectSearch(CuitDespachante
                                                                          , CuitImpoExpo 
                                                                          , Desde
                                                                          , Hasta
                                                                          , compradorVendedor
                                                                          , null
                                                                          , null
                                                                          , null
                                                                          , Despacho
                                                                          , Estado
                                                                          , Destinacion, null
    );

            // Only null counts as a failure. An empty list goes on, binds an empty grid and shows
            // a count of 0.
            if (_listCaratula == null)
            {
                MessageBox.Show("Error no retorno valores SqlFactory.getDespachoFullDA().SelectSearch(CUIT_DESPACHANTE, CUIT_IMPOEXPO, Fecha_Desde, Fecha_Hasta, COMPRADOR_VENDEDOR, null, null, null, DESPACHO, ESTADO, DESTINACION, null);");
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                cmdConsultar.Enabled = true;
                return;
            }

            // Binding the list lets the grid build its columns from the item properties. The
            // caption lines below look columns up by those field names, so each name must match a
            // property of the bound items.
            gridControl1.DataSource = _listCaratula;
            gridView1.GridControl = gridControl1;
            gridControl1.Refresh();

            DatosGrilla dgri = new DatosGrilla();
            dgri.Titulo = "Operaciones";
            // The DatosGrilla object carries the title "Operaciones" in the view's Tag;
            // CargarGrilla sets Tag back to null whenever another view opens.
            gridView1.Tag = dgri;

            stCantidadReg.Text = " -  Cantidad de Registros: " + _listCaratula.Count;
            // The shortcut hint matches Form1_KeyDown: F1 toggles navBarControl2 and F2 toggles
            // the column chooser, both only while rpPrincipal is selected.
            stTeclasAccesoRapido.Text = "  -  F1  [Mostrar/Ocultar Panel de Busqueda]   F2  [Mostrar/Ocular Selector de Columnas]  ";


            gridView1.Columns["NroDespacho"].Caption            = "Nro Despacho";
            gridView1.Columns["CUIT_DESPACHANTE"].Caption       = "Cuit Despachante";
            gridView1.Columns["CUIT_IMPOEXPO"].Caption          = "Cuit ImpoExpo";
            gridView1.Columns["VIA"].Caption                    = "Vía";
            gridView1.Columns["FECHA_OFICIALIZACION"].Caption   = "Fecha Oficialización";
            gridView1.Columns["CANAL"].Caption                  = "Canal";
            gridView1.Columns["VENDEDOR"].Caption               = "Vendedor";
            gridView1.Columns["FOB_MONEDA"].Caption             = "Fob Moneda";
            gridView1.Columns["FOB"].Caption                    = "Fob";
            gridView1.Columns["FLETE_MONEDA"].Caption           = "Flete Moneda";
            gridView1.Columns["FLETE"].Caption                  = "Flete";
            gridView1.Columns["SEGURO_MONEDA"].Caption          = "Seguro Moneda";
            gridView1.Columns["SEGURO"].Caption                 = "Seguro";
            gridView1.Columns["AGENTE_TRANSPORTE"].Caption      = "Agente Transporte";
            gridView1.Columns["NUMERO_TRANSPORTE"].Caption      = "Numero Transporte";
            gridView1.Columns["DOCUMENTO_TRANSPORTE"].Caption   = "Documento Transporte";
            gridView1.Columns["TOTAL_BULTOS"].Caption           = "Total Bultos";
            gridView1.Columns["PESO_BRUTO"].Caption             = "Peso Bruto";
            gridView1.Columns["PESO_GUIA"].Caption              = "Peso Guía";
            gridView1.Columns["CondicionVenta"].Caption         = "Condicion Venta";
            gridView1.Columns["DescripcionCondicionVenta"].Caption = "Descripcion Condicion Venta";
            gridView1.Columns["Estado"].Caption = "Estado";
            gridView1.Columns["FechaVencimiento"].Caption = "Fecha Vencimiento";
            gridView1.Columns["Destinacion"].Caption = "Destinacion";
            gridView1.Columns["FechaArribo"].Caption = "Fecha Arribo";
            gridView1.Columns["Manifiesto"].Caption = "Manifiesto";
            gridView1.Columns["MedioTransporte"].Caption = "MedioTransporte";
            gridView1.Columns["MotivoDeAnulacion"].Caption = "Motivo De Anulacion";
            gridView1.Columns["Tipo"].Caption = "Tipo";
            gridView1.Columns["VencimientoTemporal"].Caption = "Vencimiento Temporal";

            // The layout saved with "Grabar Columnas" comes back over the default captions.
            if (RestaurarRegistro)
                gridView1.RestoreLayoutFromRegistry(GrillaKey);


            // This is the normal exit, which puts back what was changed before the query.
            Cursor.Current = System.Windows.Forms.Cursors.Default;
            cmdConsultar.Enabled = true;
        }


        /// <summary>
        ///  esta funcion muestra todas las columnas con las propiedades por defecto
        /// </summary>
        private void resetarColumnasDespachos()
        {
            // Columns are matched by their lowercased field name, so "NroDespacho" falls into the
            // "nrodespacho" case. Any column whose field is not listed stays hidden.
            foreach (GridColumn col in gridView1.Columns)
            {
                // Every column is hidden first, so after the loop only the fourteen listed fields
                // are visible.
                col.Visible = false;

                switch (col.FieldName.ToLower())
                {                    
                    case "destinacion":  
                        {
                            col.Visible = true;
                            // The width is capped at 75 and the column shows image 0 of the view's
                            // image list in its header.
                            col.MaxWidth = 75;
                            col.ImageIndex = 0;

                               break;
                        }
                    case "nrodespacho":
                        {
                            col.Visible = true; 
                            // Setting MinWidth and MaxWidth to the same value fixes the column at
                            // 130 pixels.
                            col.MinWidth = 130;
                            col.MaxWidth = 130;
                                break;
                        }

                    case "identificador_propio":
                        {
                            col.Visible = true;
                           break;
                        }


                    case "cuit_impoexpo":
                        {
                            col.Visible = true;
                            break;
                        }



                    case "nombre_impo_expo":
                        {
                            col.Visible = true;
                            col.MinWidth = 200;                         
                            break;
                        }



                    case "vendedor":
                        {
                            col.Visible = true;
                            col.MinWidth = 200;
                            break;
                        }

                    case "cod_aduana":
                        {
                            col.Visible = true;
                            col.MaxWidth = 60;
                            // Only this case renames its column; all others keep the caption they
                            // already had.
                            col.Caption = "Aduana";
                            break;
                        }



                    case "fecha_oficializacion":
                        {
                            col.Visible = true;
                            break;
                        }


                    case "hostnameusername":
                        {
                            col.Visible = true;
                            break;
                        }

                    case "estado":
                        {
                            col.Visible = true;
                            // The only column this method makes editable is the state column.
                            col.OptionsColumn.AllowEdit = true;
                            break;
                        }



                    case "fechaready":
                        {
                            col.Visible = true;
                            break;
                        }



                    case "id_responsable":
                        {
                            col.Visible = true;
                            break;
                        }



                    case "identificador_externo":
                        {
                            col.Visible = true;
                            break;
                        }


                    case "observaciones":
                        {
                            col.Visible = true;
                            break;
                        }

                }

                // This clears the editor of whichever column is first. It sits inside the loop, so
                // it runs once per column with the same effect, and it only runs when the view has
                // at least one column.
                gridView1.Columns[0].ColumnEdit = null;
            }

        }


        private void configurarColumEditLU(RepositoryItemLookUpEdit repositoryItemLookUpEdit, string entidad)
        {
            switch (entidad.ToLower())
            {
                case "estados_despachos":
                    {
                        break;
                    }

                case "responsables":
                    {
                        break;
                    }

            }
        }

        /// <summary>
        /// This shows a backup reminder in two tooltips before the form closes. One is the
        /// DevExpress controller on cmdConsultar; the other is a WinForms ToolTip on button1.
        /// </summary>
        private void biSalir_ItemClick(object sender, ItemClickEventArgs e)
        {

            toolTipController1.SetToolTip(this.cmdConsultar, "Recuerde realizar la periodicamente la copia de seguridad");
            toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            toolTipController1.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;

            // The DevExpress hint stays up for 5000 ms.
            toolTipController1.AutoPopDelay = 5000;
            toolTipController1.ShowHint("Err", cmdConsultar, ToolTipLocation.BottomCenter);

            ToolTip t = new System.Windows.Forms.ToolTip();
            // The WinForms tooltip stays up for 8000 ms after a 1000 ms initial delay.
            t.AutoPopDelay = 8000;
            t.InitialDelay = 1000;
            t.ReshowDelay = 500;
            t.ShowAlways = true;
            t.IsBalloon = false;
            t.ToolTipIcon = ToolTipIcon.Info;


            t.Show("Recuerde realizar la periodicamente la copia de seguridad", button1);
            // TimerClose is started with a 2000 ms interval.
            TimerClose.Interval = 2000;
            TimerClose.Enabled = true;
            TimerClose.Start();

            // The UI thread is held for 2000 ms here before Close runs.
            Thread.Sleep(2000);


            this.Close();
        }


        private void cboNombreImportador_SelectedIndexChanged(object sender, System.EventArgs e)
        {
         
        }

        private void repositoryParameterTypeEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {

        }

        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            ColumnView view = this.gridControl1.MainView as ColumnView;
            // The dispatch number is read as display text from the focused row of gridView1. Every
            // branch below works from that number.
            string NroDespacho = view.GetRowCellDisplayText(gridView1.Columns.View.FocusedRowHandle, view.Columns["NroDespacho"]);


            // An empty text, for example when no row holds a value in that column, leaves the
            // double-click with no effect.
            if (NroDespacho == "")
                return;

            
            // The three named columns are matched by control Name, and a double-click on them does
            // nothing.
            switch (this.gridView1.Columns.View.FocusedColumn.Name)
            {
                case "colMedioTransporteAsignado":
                case "colFechaArrivoAsignada":
                case "colNotasAsignadas":
                    {
                        break;
                    }
                                    
                default:
                    {
                        // For other columns, the lowercased ToString text of the focused column is
                        // compared with "estado". Only that case is skipped.
                        switch(view.FocusedColumn.ToString().ToLower())
                        {


                            case "estado":
                                {
                                     break;
                                }
           

                            default:
                                {
                                    // Every remaining column opens the detail form modally, owned
                                    // by this form, for the focused dispatch number. This call
                                    // returns only after that form closes.
                                    var frmDetalle = new Mis.Operaciones.Apps.frmDetalleDJAI(NroDespacho);
                                    frmDetalle.ShowDialog(this);
                                     
                                     break;
                                }


                        }

                        break;
                    }

            }
            

        }

        private void cdmExportarExcel_Click(object sender, EventArgs e)
        {
            // obtenemos la ruta actual
            string initialDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

               // verificamos la fecha de la 
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(initialDir);
            // The file name comes from the Personal folder's last write time in ticks plus one.
            // For example, 638000000000000000 ticks gives Exp_CO_638000000000000001.XLS. Creating
            // a file in that folder normally changes its last write time, so a later export
            // usually gets a new name.
            long h = di.LastWriteTime.Ticks + 1;


            // asignamos el nuevo nombre al archivo
            string newFileName = System.String.Format("Exp_CO_{0}.XLS", h);
            // obtenemos el path completo hasta el nombre del archivo
            newFileName = System.IO.Path.Combine(initialDir, newFileName);
            
            XlsExportOptions excelExportOptions = new XlsExportOptions();
            excelExportOptions.ShowGridLines = true;
            

            // The export writes whatever gridControl1 currently shows, whichever view is loaded,
            // with grid lines on.
            gridControl1.ExportToXls(newFileName, excelExportOptions);

            // The /select switch makes Explorer open the folder with the new file highlighted. The
            // quotes keep a path with spaces as one argument.
            ExecuteShellCommand("Explorer.exe", "/select ,\"" + newFileName + "\"");

        }



        /// <summary>
        /// Runs a program through cmd.exe in the system directory with no window and waits for it
        /// to end. For example, "Explorer.exe" with "/select ,\"&lt;ruta&gt;\"" becomes the
        /// arguments `/C Explorer.exe /select ,"&lt;ruta&gt;"`.
        /// </summary>
        private void ExecuteShellCommand(string _FileToExecute, string _CommandLine)
        {

            Process proc = null;


            try
            {
                proc = new Process();

                String _IntFileNameToExecute = String.Format(CultureInfo.InvariantCulture, @"{0}\cmd.exe", Environment.SystemDirectory);
                // The command line is added after the program only when it is not null and not
                // empty. Otherwise cmd gets just "/C" and the program.
                String _IntArguments = String.Format(CultureInfo.InvariantCulture, @"/C {0}", _FileToExecute);if (_CommandLine != null && _CommandLine.Length > 0)
                {
                    _IntArguments = _IntArguments + String.Format(CultureInfo.InvariantCulture, " {0}", _CommandLine);
                }

                ProcessStartInfo StartInfo = new ProcessStartInfo( _IntFileNameToExecute, _IntArguments);

                StartInfo.CreateNoWindow = true;
                // Redirecting the streams requires UseShellExecute to be false.
                StartInfo.UseShellExecute = false;
                StartInfo.RedirectStandardOutput = true;
                StartInfo.RedirectStandardInput = true;
                StartInfo.RedirectStandardError = true;

                proc.StartInfo = StartInfo;
                proc.Start();
                // The calling thread, here the UI thread, is held until cmd.exe ends.
                proc.WaitForExit();
            }
            catch (Win32Exception exX)
            {
                // Failures go only to the console; the user sees no message, and the Excel export
                // before the call has already been written.
                Console.WriteLine("Win32 Exception caught in process: {0}", exX.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception caught in process: {0}", ex.ToString());
            }
            finally
            {
                // The process object is closed and disposed on every path once it has been
                // created.
                proc.Close();
                proc.Dispose();
                proc = null;
            }
        }


        /// <summary>
        /// Keys Diferentes por Pestaña para presionar
        ///  F1
        ///  F2        
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // si no es la principal retornamos         
            if (ribbonControl1.SelectedPage.Name != "rpPrincipal")
            {
                // The keys only act on the main operations page; on any other ribbon page they are
                // ignored.
                return;
            }

            switch (e.KeyCode)
            {

                case Keys.F1:
                    {
                       
                            // F1 shows or hides the search side panel.
                            this.navBarControl2.Visible = !this.navBarControl2.Visible;                         
                   
                    break;
                    }
                case Keys.F2:
                    {
                        // F2 opens the column chooser when none is open, and closes it when one
                        // is.
                        if (this.gridView1.CustomizationForm == null)
                        {

                            this.gridView1.ShowCustomization();
                            this.gridView1.CustomizationForm.Width = 200;
                            // The chooser is placed 150 pixels below the grid's top inside the
                            // panel and is 150 pixels shorter than the grid. For example, with
                            // panel top 100, grid top 20 and grid height 600, it gets top 270 and
                            // height 450.
                            this.gridView1.CustomizationForm.Top = this.panelControl1.Top + this.gridControl1.Top + 150;
                            this.gridView1.CustomizationForm.Height = this.gridControl1.Height - 150;
                            

                        }
                        else
                        {
                            this.gridView1.HideCustomization();
                        }

                    break;
                    }

            }

        }



        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {

        }

        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();  
           
            // The executing assembly's version is appended to the window title.
            string nro =  assembly.GetName().Version.ToString();

            this.Text = this.Text + nro;


            // This is the FechaInicial id saved by CargarDatosOperaciones. It picks both the combo
            // item and the rule for the default start date.
            int IdFecha = Convert.ToInt16(RegSettings.FechaInicial);
            int intPosSeleccionar = 0;

            navBarGroup2.Expanded = true;

            List<FechaInicial> ListFechas = FechaInicialDA.selectAll();

            if (ListFechas != null)
            {
                foreach (FechaInicial item in ListFechas)
                {
                    this.cboFechaInicial.Properties.Items.Add(item);

                    if (IdFecha == item.Id)
                    {
                        // This records the position of the item whose id matches. For example, ids
                        // 1, 2, 3 with a stored 2 select index 1. When no id matches, index 0 is
                        // selected.
                        intPosSeleccionar = this.cboFechaInicial.Properties.Items.Count - 1;
                    }                 
                  
                }
                // seleccionar por defecto
                this.cboFechaInicial.SelectedIndex = intPosSeleccionar;
            }



              // This is the start date saved at the last query. The cases below replace it, and
              // any other id keeps it.
              string desde = RegSettings.Desde;

              // base 
              switch (IdFecha)
              {
                  case (int)FechaInicial.EnumFechaInicial.Mes_Actual_Dia_1:
                      {
                          DateTime? Hoy = null;
                          DateTime? desdepefecto = null;

                          Hoy = DateTime.Today;
                          // The first day of the current month.
                          desdepefecto = new DateTime(Hoy.Value.Year, Hoy.Value.Month, 1);
                          desde = desdepefecto.Value.ToString();
                          break;

                      }

                  case (int)FechaInicial.EnumFechaInicial.Año_Actual_Dia_1:
                      {
                          DateTime? Hoy = null;
                          DateTime? desdepefecto = null;

                          Hoy = DateTime.Today;
                          // The first of January of the current year.
                          desdepefecto = new DateTime(Hoy.Value.Year, 1, 1);
                          desde = desdepefecto.Value.ToString();

                          break;

                      }
                  case (int)FechaInicial.EnumFechaInicial.Tres_Meses_Atras:
                      {
                          DateTime? desdepefecto = null;
                          DateTime? Hoy = null;

                          Hoy = DateTime.Today;

                          // Three months before today. AddMonths clamps the day to the shorter
                          // month, so the 31st can become the 30th or an earlier day.
                          desdepefecto = DateTime.Today.AddMonths(-3);

                          desde = desdepefecto.Value.ToString();
                          break;

                      }

              }

          
            // The chosen start date goes through a string and is parsed back with the current
            // culture; the end date is always today.
            dteDesde.DateTime = Convert.ToDateTime(desde);
            dteHasta.DateTime = DateTime.Today;
            
                  
            // The first load passes true, so the layout saved in the registry is put back over the
            // default captions.
            CargarDatosOperaciones(true);

            if (_listCaratula != null)
            {
                gridControl1.DataSource = _listCaratula;
                gridView1.GridControl = gridControl1;

                // These grid options and the beige Estado cells are set only when the first query
                // returned a list.
                gridView1.OptionsBehavior.KeepFocusedRowOnUpdate = false;
                gridView1.OptionsView.ColumnAutoWidth = false;
                gridView1.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveVertScroll;
                gridView1.HorzScrollVisibility = ScrollVisibility.Auto; 

                gridView1.Columns["Estado"].AppearanceCell.BackColor = System.Drawing.Color.Beige;
           }


            return;
           

        }

        private void cmdConsultar1_Click(object sender, EventArgs e)
        {
            // The button reruns the query with the current panel values and restores the saved
            // layout.
            CargarDatosOperaciones(true);
        }

        private void labelControl1_Click(object sender, EventArgs e)
        {

        }

        private void labelControl7_Click(object sender, EventArgs e)
        {

        }

        private void navBarControl2_Click(object sender, EventArgs e)
        {

        }


        private void cboBusquedaEnter(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key runs the search. Every other key press in the combo is left to
            // the editor.
            if (e.KeyChar != (char)Keys.Return)
                return;

            cmdConsultar1_Click(sender, e);
        }

        /// <summary>
        /// Starts the program: a second instance stops at once, the first opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A second running copy ends here, before the database update or the form starts.
            if (getPrevInstance())
                return;
            Application.EnableVisualStyles();
            // The database first takes the update scripts of the Sqls folder newer than its
            // version; a cancelled or failed update leaves the program closed.
            UpdateSql actualizador = new UpdateSql();
            if (actualizador.getFrmUpdate(actualizador.getVersion(), "Seguimiento"))
                return;
            // Application.Run blocks until the main form closes.
            Application.Run(new frmmain());
        }

        /// <summary>
        /// Reads the manifest the update server publishes and tells whether its version is newer
        /// than this program's, and where to get it.
        /// </summary>
        private void biComprobarActualizacion_ItemClick(object sender, ItemClickEventArgs e)
        {
            Mis.Util.LiveUpdate.Update actualizacion = new Mis.Util.LiveUpdate.Update();
            // parseXml is called only when the manifest was loaded from the URL; otherwise the
            // manifest is null.
            FileXmlUpdate manifiesto = actualizacion.loadXmlFromUrl() == null ? null : actualizacion.parseXml();
            Version publicada;
            // A missing manifest and an unreadable version give the same message. Version.TryParse
            // needs at least two parts, so "3" fails while "3.1" parses.
            if (manifiesto == null || !Version.TryParse(manifiesto.Newversion, out publicada))
            {
                MessageBox.Show("No se pudo consultar el servidor de actualizaciones.", "Comprobar actualización", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Version instalada = Assembly.GetExecutingAssembly().GetName().Version;
            if (publicada <= instalada)
            {
                MessageBox.Show("El sistema está actualizado: versión " + instalada + ".", "Sin actualizaciones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("Hay una nueva versión, " + manifiesto.Title + " (" + publicada + "), en " + manifiesto.Url + ". ¿Abrirla?",
                "Nueva versión", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                Mis.Util.LiveUpdate.Helper.executeIExplore(manifiesto.Url);
        }

        /// <summary>
        /// metodo que evla si el sistema esta funcionando devuelve true or false
        /// </summary>
        /// <returns></returns> 
        private static bool getPrevInstance()
        {

            // The process name of this program is used to find every running process with the same
            // name.
            string strCurrentProcess =
                Process.GetCurrentProcess().ProcessName;

            Process[] processes = Process.GetProcessesByName(strCurrentProcess);

            // The list includes this process, so more than one entry means another process with
            // the same name is running, in any session on the machine.
            if (processes.Length > 1)
            {
                MessageBox.Show("Already Running");
                return true;
            }
            return false;
        }



        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {

        }


        private void chkAvanzado_CheckedChanged(object sender, EventArgs e)
        {
            // The sender is treated as the CheckButton itself. Its caption always names the view
            // that the next click switches to.
            DevExpress.XtraEditors.CheckButton chk = sender as DevExpress.XtraEditors.CheckButton;

            //apagado
            if (!chk.Checked)
            {
                chk.Text = "Vista Avanzada";
                // Turning the view off removes the preview, the hyperlink editor and the grouping
                // on column 2. A RowHeight of -1 goes back to automatic row height.
                gridView1.OptionsView.ShowPreview = false;

                // Before a query has loaded the Operaciones columns there is no column 2.
                if (gridView1.Columns.Count > 2)
                    gridView1.Columns[2].ColumnEdit = null;
                gridView1.RowHeight = -1;
                if (gridView1.Columns.Count > 2)
                    gridView1.Columns[2].UnGroup();
            }
            else
            {
                gridView1.OptionsView.ShowPreview = true;
                chk.Text = "Vista Normal";

                // In the advanced view, each row shows a preview line taken from the
                // LoadComplete_Item field, in rows 50 pixels high.
                gridView1.PreviewFieldName = "LoadComplete_Item";
                gridView1.RowHeight = 50;

                // The hyperlink editor shows the first image of imageCollection2 and reacts to a
                // single click.
                RepositoryItemHyperLinkEdit edit1 = new RepositoryItemHyperLinkEdit();
                edit1.Image = imageCollection2.Images[0];
                edit1.SingleClick = true;

                if (gridView1.Columns.Count > 2)
                {
                    // Column 2 is chosen by its position in the collection, not by field name, so
                    // it is whichever field the current load placed third. Setting GroupIndex
                    // groups the grid by it.
                    gridView1.Columns[2].ColumnEdit = edit1;
                    gridView1.Columns[2].GroupIndex = 1;
                }

            }
        }




        private void bbiPrincipal(object sender, ItemClickEventArgs e)
        {
            // The switch below reads the item's Caption, but CargarGrilla later switches on its
            // Name. Both must match for a button to get its panel setup and its grid.
            navBarInvisiblesItems();
            switch ( e.Item.Caption)
            {
                case "Reportes Personalizados":
                    {
                        DateTime? desdepefecto = null;
                        // This report starts three months before today and ends today.
                        desdepefecto = DateTime.Today.AddMonths(-3);
                        this.bEiFechaDesde.EditValue = desdepefecto;
                        this.bEiFechaHasta.EditValue = DateTime.Today;


                        List<Mis.Operaciones.Modelo.ReportesPersonalizados> items = SqlFactory.getReportesPersonalizadosDA().selectAll();
                        if (items != null)
                        {
                            // The combo is emptied before it is filled, so repeated clicks do not
                            // duplicate the report list. Its text cannot be typed, only picked.
                            this.repositoryItemComboBox1.Items.Clear();
                            this.repositoryItemComboBox1.TextEditStyle = TextEditStyles.DisableTextEditor;

                            foreach (var item in items)
                            {
                                this.repositoryItemComboBox1.Items.Add(item);
                            }
                        }

                        this.repositoryItemComboBox1.DropDownRows = 20;
                        gridView1.OptionsFind.AlwaysVisible = false;
                        navBarControl2.Visible = false;

                        break;
                    }
                    
                case "Reporte Fechas Estados":
                    {
                            this.navBarGroup2.Visible = true;
                            this.navBarGroup3.Visible = true;
                            this.navBarParametros.Visible = true;

                            // The state filter is shown only for this report. The default case
                            // hides it, and "Despachos Incompletos" leaves it as it was.
                            bEiEstado.Visibility = BarItemVisibility.Always;                       
                            this.navBarGroup2.Expanded = true;

                            break;
                    }
                        
                case "Despachos Incompletos":
                    {
                            this.navBarGroup2.Visible = true;
                            this.navBarGroup3.Visible = true;
                            this.navBarParametros.Visible = true;
                            navBarGroup2.Expanded = true;

                            break;
                    }

                default:
                    {
                            this.navBarGroup2.Visible = true;
                            this.navBarGroup3.Visible = true;
                            this.navBarParametros.Visible = true;
                            bEiEstado.Visibility = BarItemVisibility.Never;
                            navBarGroup2.Expanded = true;

                            break;
                    }

            }




            {
                // fuerza que se levante nuevamente
                BarButtonItem i = e.Item as BarButtonItem;
                // Every button goes on to CargarGrilla. The item must be a BarButtonItem, because
                // CargarGrilla reads its Caption and Name.
                CargarGrilla(sender, i);
            }
        }

        private void CargarGrilla(object sender, BarButtonItem barButtonItem)
        {
            string item = barButtonItem.Caption;            
            
            // Unbinding and clearing the columns lets the next data source build its own columns
            // instead of keeping the previous view's ones.
            gridControl1.DataSource = null;

            gridView1.Columns.Clear();
            gridView1.RefreshData();
            gridView1.Tag = null;
            gridView1.Images = null;
            gridView1.HideCustomization();
            gridView1.OptionsView.AllowCellMerge = false;
            gridView1.OptionsView.ColumnAutoWidth = false;

            
            // The advanced-view toggle and the save-columns button are hidden for every view; only
            // bbiOperaciones shows them again.
            chkAvanzado.Visible = false;
            cmdGrabarColumnas.Visible = false;

            statuslabel1.Text = "Abriendo " + item;

            switch (barButtonItem.Name)
            {

                case "bbiModificar":
                    {


                        VisibilidadTab(rpModificar);

                        navBarControl2.Visible = true;

                        break;
                    }

                case "bbiOperaciones":
                    {
                        VisibilidadTab(rpPrincipal);


                        navBarControl2.Visible = true;
                        chkAvanzado.Visible = true;
                        cmdGrabarColumnas.Visible = true;
                        // The operations view reruns the query and restores the saved layout.
                        CargarDatosOperaciones(true);



                        break;
                    }


                case "bbiReportes":
                    {
                        VisibilidadTab(rpReporteParticular);

                        string des = RegSettings.Desde;

                        DateTime desFechaBD;
                        // The start date saved by the last operations query is used when it parses
                        // as a date; otherwise today is used.
                        var isDate = DateTime.TryParse(des, out desFechaBD);

                        if (isDate)
                        {                                  
                            bEiFechaDesde.EditValue = Convert.ToDateTime(des);
                        }
                        else
                        {
                            bEiFechaDesde.EditValue = DateTime.Today;
                        }

                   
                        bEiFechaHasta.EditValue = DateTime.Today;

                      

                        CargarDatosItem();

                        navBarControl2.Visible = false;
                        chkAvanzado.Visible = false;
                        cmdGrabarColumnas.Visible = false;

                        break;
                    }

                case "bbiReporteGeneral":
                    {
                        {
                            VisibilidadTab(rpReporteParticular);

                            string GuardarFechaDesde = null;
                            DateTime desFechaBD;

                                DateTime? desdepefecto = null;
                                // The general report starts 48 months before today. The date goes
                                // through a string and back with the current culture, and today is
                                // the fallback if that parse fails.
                                desdepefecto = DateTime.Today.AddMonths(-48);
                                GuardarFechaDesde = desdepefecto.Value.ToString();

                             var isDate = DateTime.TryParse(GuardarFechaDesde, out desFechaBD);

                            if (isDate)
                            {
                                bEiFechaDesde.EditValue = Convert.ToDateTime(GuardarFechaDesde);
                            }
                            else
                            {
                                bEiFechaDesde.EditValue = DateTime.Today;
                            }
                        }

                        bEiFechaHasta.EditValue = DateTime.Today;
                        llegarGrillaFechas();

                        navBarControl2.Visible = false;
                        chkAvanzado.Visible = false;
                        cmdGrabarColumnas.Visible = false;

                        break;
                    }

                case "bbiReporteDatosIncompletos":
                    {
                        VisibilidadTab(rpReporteDespachosIncompletos);
                        break;
                    }


                case "bbiResponsables":
                    {
                        navBarControl2.Visible = false;
                        VisibilidadTab(rpResponsables);
                        break;
                    }

                case "bbiReportesPersonalizados":
                    {                       
                        VisibilidadTab(rpReportesPersonalizados);
                        break;
                    }


                case "bbiEstadosOperaciones":
                        {
                            navBarControl2.Visible = false;
                            VisibilidadTab(rpEstadosDespachos);
                            CargarDatosEstadoOperacion();
                            break;
                        }
                    

                // An unknown button name only leaves the grid cleared and the status label set.
                default:
                    {
                        break;
                    }

            }

        }





        /// <summary>
        ///  verificar si la hoja a ser visualizada esta activa. 
        ///  en caso contrario la activa y desactiva el resto de las hojas 
        /// </summary>
        /// <param name="Pagina">  ribbonControl1.Pages["rpPrincipal"] as RibbonPage; </param>
        private void VisibilidadTab(RibbonPage Pagina)
        {   
            if (Pagina.Visible)
                return;

            // el resto lo ocultamos
            foreach (RibbonPage rp in ribbonControl1.Pages)
            {
                rp.Visible = false;
            }

            // Detalle's own pages are hidden too. After the call, Pagina is the only visible page
            // of these two collections, as long as it belongs to one of them.
            foreach (RibbonPage rp in Detalle.Pages)
            {
                rp.Visible = false;
            }

            // primero activamos la pagina detalle
            Detalle.Visible = true;

            // luego activamos la hoja
            Pagina.Visible = true;
        }


        private void navBarGroupControlContainer1_Click(object sender, EventArgs e)
        {

        }


        private void bbiAgregar_ItemClick(object sender, ItemClickEventArgs e)
        {


            // The grid becomes editable, and it stays that way after this handler returns.
            gridView1.OptionsBehavior.Editable = true;
            int RowHand;


            // The clicked link must sit in a ribbon page group, since its linked object is cast to
            // that group's link collection to read the group name.
            switch (((RibbonPageGroupItemLinkCollection)e.Link.LinkedObject).PageGroup.Name)
            {
                case "rpgEstadosDespachosAdministracion":
                case "rpgResponsablesAdministracion":
                    {
                        break;
                    }
            }

            gridView1.RefreshData();
            // Focus moves to handle RowCount - 1, for example 9 when the view reports 10 rows, and
            // the grid then takes keyboard focus.
            RowHand = gridView1.RowCount - 1;                        
            gridView1.FocusedRowHandle  = RowHand;
            gridView1.Focus();
        }



    }
}
