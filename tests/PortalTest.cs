/*
 * Tests the customs portal client and the Sincronizar form against a local HTTP server whose
 * address comes from appSettings HostDummy. Ingresar configures the client, logs in and checks the
 * returned code. The engine test then picks a broker, fails and then passes the captcha, and pulls
 * each report type, counting rows with Filas or parsing them with ParserXml. LeerCaptcha turns a
 * captcha image back into digits by matching dot patterns against a font file. The form test
 * repeats login and captcha through the window's controls, checks which replies land in
 * consultaafip, then runs ProcesarTest.Procesar so those replies become despacho and despachoitems
 * rows.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Mis.Operaciones.Apps;
using Mis.Operaciones.Apps.Forms;
using Mis.Operaciones.ParserXml;
using Mis.Operaciones.Web;
using Xunit;

namespace MisOperaciones.Tests
{
    /// <summary>
    /// The portal client and Sincronizar against the portal's stand-in (stubs/afip, its data in
    /// datos.json), which scripts/test.sh starts at appSettings HostDummy.
    /// </summary>
    public class PortalTest
    {
        /// <summary>
        /// Despachante is the broker the tests select and filter on; the server also lists a second
        /// broker, 20222222223, which only appears in the list check.
        /// </summary>
        private const string Usuario = "20123456789", Clave = "clave123", Despachante = "20111111112";

        /// <summary>
        /// Reads the captcha as a user does: each digit compared with the stand-in's font
        /// (stubs/afip/digitos.txt), drawn 4 px to a dot from (8, 8), one digit every 24 px.
        /// </summary>
        internal static string LeerCaptcha(Image imagen)
        {
            // Starts at the test binaries' folder and climbs one parent at a time until a folder
            // holding "stubs" is reached, so the font file is found wherever the build output sits
            // under the repository.
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(carpeta, "stubs")))
                carpeta = Path.GetDirectoryName(carpeta.TrimEnd('/'));
            // Each non-blank line of the font is one dot row, split on spaces into one pattern per
            // digit, so filas[row][d] is row "row" of digit d.
            string[][] filas = File.ReadAllLines(Path.Combine(carpeta, "stubs", "afip", "digitos.txt"))
                .Where(l => l.Trim().Length > 0).Select(l => l.Split(' ')).ToArray();
            // GetPixel needs a Bitmap, so the Image is copied into one before reading.
            var bmp = new Bitmap(imagen);
            string texto = "";
            // A digit is 5 dots of 4 px, so 20 px wide; the loop keeps going while a whole digit
            // still fits. For a 200 px image, i = 7 gives 8 + 168 + 20 = 196 and is read, and i =
            // 8 gives 220, which stops the loop.
            for (int i = 0; 8 + i * 24 + 20 <= bmp.Width; i++)
            {
                // Samples the centre of each of the 35 dots (5 columns by 7 rows), marking '#'
                // when red is below 128. For digit i = 1 and dot p = 7 (column 2, row 1): x = 8 +
                // 24 + 8 + 2 = 42 and y = 8 + 4 + 2 = 14.
                string dibujo = string.Concat(Enumerable.Range(0, 35).Select(p => bmp.GetPixel(8 + i * 24 + p % 5 * 4 + 2, 8 + p / 5 * 4 + 2).R < 128 ? '#' : '.'));
                // Joins each digit's rows into one 35-character pattern and keeps the one digit
                // that matches; Single throws when no digit or more than one digit matches, so a
                // misread fails the test instead of guessing.
                texto += Enumerable.Range(0, 10).Single(d => string.Concat(filas.Select(f => f[d])) == dibujo);
            }
            return texto;
        }

        /// <summary>
        /// Sets the client to use the test host before creating the engine, then logs in and
        /// asserts the code login returns, so each caller states up front whether it expects to get
        /// in.
        /// </summary>
        private static AfipHttpEngine Ingresar(string clave, int codigo)
        {
            Configuracion.setDoAfipDummy(true);
            Configuracion.setHostDummy(ConfigurationManager.AppSettings["HostDummy"]);
            var engine = new AfipHttpEngine();
            Assert.Equal(codigo, engine.login(Usuario, clave));
            return engine;
        }

        /// <summary>
        /// Counts the child elements of the reply's root, which is the number of rows in a report;
        /// an empty root gives 0.
        /// </summary>
        private static int Filas(string xml)
        {
            return XDocument.Parse(xml).Root.Elements().Count();
        }

        [Fact]
        public void Ingreso_ConClaveErradaNoEntra()
        {
            // Code 2 is what login returns for a wrong password.
            AfipHttpEngine engine = Ingresar("otra", 2);
            Assert.Equal("Usuario o Password incorrecto", engine.respuesta.Message);
            Assert.False(engine.LoginAfip);
            // With no session, the broker list comes back as null instead of an empty list.
            Assert.Null(engine.getCuitDespachantes());
        }

        [Fact]
        public void Motor_DespachantesCaptchaYReportesSegunLosParametros()
        {
            // Code 0 is a successful login.
            AfipHttpEngine engine = Ingresar(Clave, 0);
            Assert.Equal(new[] { Despachante, "20222222223" }, engine.getCuitDespachantes().Select(d => d.Value));
            Assert.True(engine.selectCuitDespachante(Despachante));

            // The first request returns a captcha image; it is deliberately answered wrong.
            Assert.NotNull(engine.SelectConsultaGlobal("01/11/2026", "12/12/2026", ""));
            Assert.False(engine.sendCaptcha("0"));
            // After a wrong captcha the report is not served and the call returns null.
            Assert.Null(engine.getReporteConsultaGlobal("", Despachante, "01/11/2026", "12/12/2026"));
            // Asking again gives a fresh captcha, which LeerCaptcha reads so sendCaptcha succeeds.
            Image captcha = engine.SelectConsultaGlobal("01/11/2026", "12/12/2026", "");
            Assert.True(engine.sendCaptcha(LeerCaptcha(captcha)));

            // An empty importer CUIT returns every declaration of the broker in the date range,
            // here two.
            var declaraciones = new ParserXml().parse(engine.getReporteConsultaGlobal("", Despachante, "01/11/2026", "12/12/2026"));
            Assert.Equal(new[] { "26001IC04000101A", "26001IC04000102B" }, declaraciones.Select(d => d.Valor));
            // Amounts keep the portal's text format, with '.' for thousands and ',' for decimals.
            Assert.Equal("12.500,50", declaraciones[0].FobImporte);
            // Filtering by one importer CUIT narrows the same range to a single declaration.
            Assert.Single(new ParserXml().parse(engine.getReporteConsultaGlobal("30798765432", Despachante, "01/11/2026", "12/12/2026")));
            var items = new ParserXml().parseXmlSeguimientoDjai(engine.getReporteEstadoDjai("26001IC04000101A"));
            Assert.Equal(new[] { "1", "2" }, items.Select(i => i.num_item));
            // Another broker's DJAI is not this broker's to see.
            Assert.Equal(0, Filas(engine.getReporteEstadoDjai("26073IC04000900D")));
            // Each of these report calls is checked only by its row count.
            Assert.Equal(1, Filas(engine.getReporte3rosOrganismos("30712345678", Despachante, "01/11/2026", "12/12/2026")));
            Assert.Equal(1, Filas(engine.getReporteGarantias("01/11/2026", "12/12/2026")));
            // The same guarantees report over January returns an empty reply, so the date range is
            // really applied.
            Assert.Equal(0, Filas(engine.getReporteGarantias("01/01/2026", "31/01/2026")));
            Assert.Equal(1, Filas(engine.getReportesBeneficioExportacion("30712345678", "01/09/2026", "30/09/2026")));
        }

        [Fact]
        public void Sincronizar_GuardaLasConsultasQueProcesarConvierteEnOperaciones()
        {
            // An actualizable state, with a despacho in it for the importer, makes the form also
            // request the DJAI follow-up of that despacho.
            Bd.Escalar("INSERT INTO estado (nombre, actualizable) VALUES ('SIN_ABIERTO', 1)");
            Bd.Escalar("INSERT INTO despacho (nrodespacho, estado, usuarioid, cuit_impoexpo) VALUES ('26001IC04000101A', 'SIN_ABIERTO', 0, '30712345678')");
            // coalesce gives 0 on an empty table, so "antes" is always a number and later rows are
            // those with a greater id.
            const string Ultima = "SELECT coalesce(max(id), 0) FROM consultaafip";
            int antes = (int)Bd.Escalar(Ultima);
            using (var formulario = new frmObternerInformacion())
            {
                formulario.Show();
                Formularios.Campo<TextBox>(formulario, "txtUsuario").Text = Usuario;
                Formularios.Campo<TextBox>(formulario, "txtClave").Text = "otra";
                Button ingresar = Formularios.Campo<Button>(formulario, "btnIngresar");
                // A wrong password gives exactly one response from the click and leaves the broker
                // list disabled.
                Assert.Single(Formularios.Respondiendo(ingresar.PerformClick));
                ComboBox despachantes = Formularios.Campo<ComboBox>(formulario, "cmbDespachante");
                Assert.False(despachantes.Enabled);

                Formularios.Campo<TextBox>(formulario, "txtClave").Text = Clave;
                // The right password gives no response at all and fills the broker list.
                Assert.Empty(Formularios.Respondiendo(ingresar.PerformClick));
                despachantes.SelectedIndex = 0;
                Formularios.Campo<DateTimePicker>(formulario, "dtpDesde").Value = new DateTime(2026, 11, 1);
                Formularios.Campo<DateTimePicker>(formulario, "dtpHasta").Value = new DateTime(2026, 12, 12);
                Button consultar = Formularios.Campo<Button>(formulario, "btnConsultar");
                Button descargar = Formularios.Campo<Button>(formulario, "btnDescargar");
                TextBox codigo = Formularios.Campo<TextBox>(formulario, "txtCaptcha");
                PictureBox imagen = Formularios.Campo<PictureBox>(formulario, "picCaptcha");
                // Each Consultar click loads a new captcha into picCaptcha.
                consultar.PerformClick();
                codigo.Text = "0";
                // A wrong code gives one response, disables Descargar and saves no reply, since
                // the highest consultaafip id is unchanged.
                Assert.Single(Formularios.Respondiendo(descargar.PerformClick));
                Assert.False(descargar.Enabled);
                Assert.Equal(antes, Bd.Escalar(Ultima));

                // Consultar is clicked again to get a fresh captcha, because the failed one cannot
                // be reused.
                consultar.PerformClick();
                codigo.Text = LeerCaptcha(imagen.Image);
                Assert.Single(Formularios.Respondiendo(descargar.PerformClick));
                // A successful download ends with the form hidden.
                Assert.False(formulario.Visible);
            }
            // The declarations of the broker, and the DJAI follow-up of the despacho still open.
            Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM consultaafip WHERE id > @p0 AND tipoconsultaafip_id = 1 AND cuitdespachante = '20111111112'", antes));
            Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM consultaafip WHERE id > @p0 AND tipoconsultaafip_id = 4 AND xml LIKE '%<iddtext>26001IC04000101A</iddtext>%'", antes));
            // Procesar from the main window turns the two saved replies into operations and items.
            using (frmmain principal = FrmMainTest.Abrir())
                ProcesarTest.Procesar(principal);
            // Both declarations become despachos with usuarioid 0, and the open one gains the two
            // items of its DJAI follow-up.
            Assert.Equal("26001IC04000101A,26001IC04000102B", Bd.Escalar("SELECT string_agg(nrodespacho, ',' ORDER BY nrodespacho) FROM despacho"
                + " WHERE nrodespacho LIKE '26%' AND usuarioid = 0"));
            Assert.Equal(2L, Bd.Escalar("SELECT count(*) FROM despachoitems WHERE nrodespacho = '26001IC04000101A'"));
        }
    }
}
