/*
 * Tests the backup, item reprocessing and emptying actions, from the main window's buttons and
 * directly through BorrarDA. The emptying tests seed a dispatch, a consultaafip row and a
 * processed history item pointing at it. They then count rows after a wrong key and after the
 * confirmation key.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mis.Operaciones.Apps;
using Mis.Operaciones.Datos.DA;
using Xunit;

namespace MisOperaciones.Tests
{
    public class MantenimientoTest
    {
        /// <summary>
        /// Calls the control's OnClick directly, so the Click handler runs as a user's click would
        /// run it.
        /// </summary>
        private static void Pulsar(frmmain principal, string boton)
        {
            Formularios.Provocar(Formularios.Campo<Control>(principal, boton), "Click", EventArgs.Empty);
        }

        /// <summary>Types the key into the prompt and accepts it.</summary>
        private static Action<Form> Clave(string clave)
        {
            // Meant as a Respondiendo answer: fills the prompt's only TextBox and clicks its
            // accept button; Single throws if the prompt has no TextBox or more than one.
            return prompt =>
            {
                prompt.Controls.OfType<TextBox>().Single().Text = clave;
                ((Button)prompt.AcceptButton).PerformClick();
            };
        }

        [Fact]
        public void Backup_DesdeLaVentanaEscribeUnArchivoYMuestraLaCarpeta()
        {
            Bd.Despacho("BAK001", "2019-09-09");
            DateTime antes = DateTime.Now.AddSeconds(-2);
            // The folder comes from a database setting; the backup file is then looked for there
            // among files written since antes, which is taken two seconds early.
            string carpeta = (string)Bd.Escalar("SELECT current_setting('misoperaciones.directorio_backup')");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Assert.Equal(new[] { "¡Atención!" }, Formularios.Respondiendo(() => VentanaPrincipalTest.Pulsar(principal, "bbiBackup", "rpgAcciones")));
            }
            // Single requires exactly one matching backup file newer than antes.
            FileInfo archivo = new DirectoryInfo(carpeta).GetFiles("MisOperaciones_*").Single(f => f.LastWriteTime >= antes);
            Assert.Contains("BAK001", File.ReadAllText(archivo.FullName));
        }

        [Fact]
        public void ReprocesarYVaciarDesdeLaVentana_UnaClaveErradaNoTocaNada()
        {
            Bd.Despacho("CLA001", "2019-11-11");
            // A reply row with empty XML, created so the history item below has a consultation id
            // to point at.
            int consulta = (int)Bd.Escalar("INSERT INTO consultaafip (tipoconsultaafip_id, xml) VALUES (4, '') RETURNING id");
            Bd.Escalar("INSERT INTO historialdespachositems (consultaid, nrodespacho, fechaoficializacion, fechavencimiento, procesado)"
                + " VALUES (@p0, 'CLA001', now(), now(), true)", consulta);
            using (frmmain principal = FrmMainTest.Abrir())
            {
                // Borrar and button2 each open a key prompt; with a wrong key the dispatch and the
                // processed item must stay as they were.
                Formularios.Respondiendo(() => Pulsar(principal, "Borrar"), Clave("otra"));
                Formularios.Respondiendo(() => Pulsar(principal, "button2"), Clave("otra"));
                Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM despacho WHERE nrodespacho = 'CLA001'"));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0 AND NOT procesado", consulta));

                // The Borrar button with the right key is the one expected to turn the item back
                // to not processed.
                Formularios.Respondiendo(() => Pulsar(principal, "Borrar"), Clave("CLAVE_CONFIRMACION"));
                Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0 AND NOT procesado", consulta));
            }
        }

        [Fact]
        public void ReprocesarYVaciar_SoloConLaClave()
        {
            Bd.Despacho("VAC001", "2019-10-10");
            int consulta = (int)Bd.Escalar("INSERT INTO consultaafip (tipoconsultaafip_id, xml) VALUES (4, '') RETURNING id");
            Bd.Escalar("INSERT INTO historialdespachositems (consultaid, nrodespacho, fechaoficializacion, fechavencimiento, procesado)"
                + " VALUES (@p0, 'VAC001', now(), now(), true)", consulta);
            var da = new BorrarDA();

            // A wrong key is expected to change nothing; the right one marks the item not
            // processed again.
            da.ReprocesarItems("otra");
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0 AND NOT procesado", consulta));
            da.ReprocesarItems("CLAVE_CONFIRMACION");
            Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0 AND NOT procesado", consulta));

            da.BorrarBaseDeDatos("otra");
            Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM despacho WHERE nrodespacho = 'VAC001'"));
            da.BorrarBaseDeDatos("CLAVE_CONFIRMACION");
            // Emptying removes every dispatch and every consultaafip row, not only the seeded
            // ones.
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM despacho"));
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM consultaafip"));
        }
    }
}
