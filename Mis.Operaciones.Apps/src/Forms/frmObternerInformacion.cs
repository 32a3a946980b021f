/*
 * Builds its controls in code and runs three steps that share one AfipHttpEngine session. Ingresar
 * replaces the session and fills the broker list. Consultar opens the query and shows its captcha.
 * Descargar sends the answer and writes each reply through ConsultaAFIPDA. Each step enables the
 * next button, and Ingresar first disables them all, so the steps run in this order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alpha.Util;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;
using Mis.Operaciones.Modelo;
using Mis.Operaciones.Web;
using Mis.Operaciones.Web.HtmlTag;

namespace Mis.Operaciones.Apps.Forms
{
    /// <summary>
    /// Downloads the declarations from the customs portal (Sincronizar): log in, choose one of the
    /// user's brokers and the dates, answer the captcha, and the declarations report is stored as
    /// a pending query of type 1, with the DJAI follow-up of the despachos still open as type 4,
    /// for Procesar. appSettings DoAfipDummy ("true") and HostDummy send the portal's requests to
    /// a simulator.
    /// </summary>
    public class frmObternerInformacion : Form
    {
        // Queries made from the desktop belong to no user and no company.
        private const int SinUsuario = 0;
        private const int SinEmpresa = 0;
        /// <summary>
        /// Type codes stored with each reply, telling which report its XML holds.
        /// </summary>
        private const int TipoDeclaraciones = 1;
        private const int TipoSeguimientoDjai = 4;
        /// <summary>
        /// Null until the first Ingresar and replaced by each later one, so Consultar and Descargar
        /// always use the latest login's session.
        /// </summary>
        private AfipHttpEngine _engine;
        private readonly TextBox txtUsuario = new TextBox { Name = "txtUsuario", Location = new Point(130, 15), Width = 150 };
        private readonly TextBox txtClave = new TextBox { Name = "txtClave", Location = new Point(130, 45), Width = 150, PasswordChar = '*' };
        private readonly Button btnIngresar = new Button { Name = "btnIngresar", Text = "Ingresar", Location = new Point(295, 43), Width = 90 };
        private readonly ComboBox cmbDespachante = new ComboBox { Name = "cmbDespachante", Location = new Point(130, 85), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
        /// <summary>
        /// The search opens on the range from one month ago to today.
        /// </summary>
        private readonly DateTimePicker dtpDesde = new DateTimePicker { Name = "dtpDesde", Location = new Point(130, 115), Width = 150, Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddMonths(-1) };
        private readonly DateTimePicker dtpHasta = new DateTimePicker { Name = "dtpHasta", Location = new Point(130, 145), Width = 150, Format = DateTimePickerFormat.Short, Value = DateTime.Today };
        private readonly Button btnConsultar = new Button { Name = "btnConsultar", Text = "Consultar", Location = new Point(295, 143), Width = 90, Enabled = false };
        private readonly PictureBox picCaptcha = new PictureBox { Name = "picCaptcha", Location = new Point(130, 180), Size = new Size(200, 60), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
        private readonly TextBox txtCaptcha = new TextBox { Name = "txtCaptcha", Location = new Point(130, 250), Width = 150 };
        private readonly Button btnDescargar = new Button { Name = "btnDescargar", Text = "Descargar", Location = new Point(295, 248), Width = 90, Enabled = false };

        public frmObternerInformacion()
        {
            // Labels and heights pair up by index. Each label sits 3 pixels below its box's top,
            // except Código, which lines up with the captcha picture at 180.
            string[] etiquetas = { "Usuario (CUIT)", "Clave", "Despachante", "Desde", "Hasta", "Código", "Ingrese el código" };
            int[] alturas = { 18, 48, 88, 118, 148, 180, 253 };
            for (int i = 0; i < etiquetas.Length; i++)
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(15, alturas[i]), AutoSize = true });
            Controls.AddRange(new Control[] { txtUsuario, txtClave, btnIngresar, cmbDespachante, dtpDesde, dtpHasta, btnConsultar, picCaptcha, txtCaptcha, btnDescargar });
            btnIngresar.Click += btnIngresar_Click;
            btnConsultar.Click += btnConsultar_Click;
            btnDescargar.Click += btnDescargar_Click;
            Text = "Sincronizar con AFIP";
            ClientSize = new Size(400, 290);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // KeyPreview lets the form see Escape before the focused box does, so Escape closes
            // the form from any field.
            KeyPreview = true;
            KeyDown += (sender, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            // Only the exact text "true" turns the simulator on; "True" or a missing key gives
            // false. Both settings are set before any Ingresar creates an engine.
            Configuracion.setDoAfipDummy(ConfiguracionBase.getConfigString("DoAfipDummy") == "true");
            // When the key is absent, setHostDummy is not called at all.
            if (ConfiguracionBase.getConfigString("HostDummy") != null)
                Configuracion.setHostDummy(ConfiguracionBase.getConfigString("HostDummy"));
        }

        /// <summary>
        /// Day-first text, as the portal query takes it: 5 March 2024 gives "05/03/2024".
        /// </summary>
        private string Desde { get { return dtpDesde.Value.ToString("dd/MM/yyyy"); } }
        private string Hasta { get { return dtpHasta.Value.ToString("dd/MM/yyyy"); } }
        /// <summary>
        /// The cast holds because the list is bound only to ItemOptionSelec items. Consultar and
        /// Descargar are enabled only after that binding, so SelectedItem is set when they run.
        /// </summary>
        private string Despachante { get { return ((ItemOptionSelec)cmbDespachante.SelectedItem).Value; } }

        private void Avisar(string mensaje)
        {
            MessageBox.Show(mensaje, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// A new session each time; its brokers fill the list. The engine's message tells a failed
        /// login apart: 1 site unreachable, 2 wrong user or password, 3 the service could not be
        /// reached, 4 it could not be entered, -1 an unexpected error.
        /// </summary>
        private void btnIngresar_Click(object sender, EventArgs e)
        {
            // Disabling everything first means a failed login leaves no button that would use the
            // previous session.
            cmbDespachante.Enabled = btnConsultar.Enabled = btnDescargar.Enabled = false;
            _engine = new AfipHttpEngine();
            Cursor = Cursors.WaitCursor;
            // The user is trimmed but the password is sent as typed.
            int codigo = _engine.login(txtUsuario.Text.Trim(), txtClave.Text);
            // Brokers are read only after a successful login, under the same wait cursor.
            List<ItemOptionSelec> despachantes = codigo == 0 ? _engine.getCuitDespachantes() : null;
            Cursor = Cursors.Default;
            if (codigo != 0)
            {
                Avisar("No se pudo ingresar a AFIP (" + codigo + "): " + _engine.respuesta.Message);
                return;
            }
            // An empty list also counts as a failure, because Consultar needs a selected broker.
            if (despachantes == null || despachantes.Count == 0)
            {
                Avisar("No se pudieron leer los despachantes: " + _engine.respuesta.Message);
                return;
            }
            // Binding a non-empty list selects its first item, so Despachante has a value right
            // away.
            cmbDespachante.DataSource = despachantes;
            cmbDespachante.Enabled = btnConsultar.Enabled = true;
        }

        /// <summary>Chooses the broker and opens the declarations query, which shows its captcha.</summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            // Descargar stays off until a new captcha arrives.
            btnDescargar.Enabled = false;
            Cursor = Cursors.WaitCursor;
            // If the broker cannot be chosen, the query is not opened. Either failure leaves
            // captcha null and gives one message.
            Image captcha = _engine.selectCuitDespachante(Despachante) ? _engine.SelectConsultaGlobal(Desde, Hasta, "") : null;
            Cursor = Cursors.Default;
            if (captcha == null)
            {
                Avisar("No se pudo abrir la consulta de declaraciones: " + _engine.respuesta.Message);
                return;
            }
            picCaptcha.Image = captcha;
            // The answer to an earlier captcha is cleared.
            txtCaptcha.Text = "";
            btnDescargar.Enabled = true;
        }

        /// <summary>
        /// Sends the captcha's answer; when it is right, stores the declarations report and the
        /// DJAI follow-up of each open despacho as pending queries.
        /// </summary>
        private void btnDescargar_Click(object sender, EventArgs e)
        {
            // After a wrong answer, the picture is cleared and Descargar disabled. The message
            // tells the user to get a new code with Consultar.
            if (!_engine.sendCaptcha(txtCaptcha.Text.Trim()))
            {
                picCaptcha.Image = null;
                btnDescargar.Enabled = false;
                Avisar("Código incorrecto: " + _engine.respuesta.Message + ". Pida uno nuevo con Consultar.");
                return;
            }
            Cursor = Cursors.WaitCursor;
            // Uses the broker and dates shown at this moment.
            string reporte = _engine.getReporteConsultaGlobal("", Despachante, Desde, Hasta);
            if (reporte == null)
            {
                // The cursor is restored on each exit path.
                Cursor = Cursors.Default;
                Avisar("AFIP no devolvió el reporte de declaraciones.");
                return;
            }
            ConsultaAFIPDA consultas = SqlFactory.getConsultaAFIPDA();
            // The report is stored with the dates at midnight, as a pending type 1 query.
            consultas.Insertar(SinUsuario, SinEmpresa, reporte, TipoDeclaraciones, dtpDesde.Value.Date, dtpHasta.Value.Date, Despachante, "");
            int seguimientos = 0;
            // One follow-up request per despacho returned. A null reply is skipped and not
            // counted, so the number in the final message is only the stored follow-ups.
            foreach (Despacho despacho in SqlFactory.getDespachoDA().SeleccionarDespachosParaVencimientos())
            {
                string seguimiento = _engine.getReporteEstadoDjai(despacho.NroDespacho);
                if (seguimiento == null)
                    continue;
                // Follow-ups are stored without dates and carry the despacho's importer or
                // exporter CUIT.
                consultas.Insertar(SinUsuario, SinEmpresa, seguimiento, TipoSeguimientoDjai, null, null, Despachante, despacho.CUIT_IMPOEXPO);
                seguimientos++;
            }
            Cursor = Cursors.Default;
            MessageBox.Show("Se descargaron las declaraciones y " + seguimientos + " seguimientos de DJAI. Use Procesar para actualizar las operaciones.", Text);
            Close();
        }
    }
}
