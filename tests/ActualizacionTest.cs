/*
 * Drives the program's two update paths through its forms and checks their outcome. The first test
 * rewrites the update manifest with a newer version, then with the running assembly's own version,
 * then removes it, and compares the strings that Formularios.Respondiendo returns for each check.
 * The second test builds a fresh Sqls folder of numbered Seguimiento scripts and runs the database
 * updater several times. It then reads pasos_actualizacion to see which batches ran, in what
 * order, and that a failing script leaves neither rows nor a new version behind.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Mis.Operaciones.Apps;
using Mis.Util.LiveUpdate;
using Xunit;

namespace MisOperaciones.Tests
{
    /// <summary>
    /// Updates: the version check against the update server's stand-in (stubs/update, serving the
    /// manifest the tests write in MISOP_ACTUALIZACIONES), and the database update scripts of the
    /// Sqls folder.
    /// </summary>
    public class ActualizacionTest
    {
        [Fact]
        public void ComprobarActualizacion_SegunLaVersionPublicada()
        {
            string manifiesto = Path.Combine(Environment.GetEnvironmentVariable("MISOP_ACTUALIZACIONES"), "versionapp.xml");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                Func<string, string> comprobar = version =>
                {
                    // A null version deletes the manifest, so the check finds no published version
                    // at all.
                    if (version == null)
                        File.Delete(manifiesto);
                    else
                        File.WriteAllText(manifiesto, "<update><title>Mis Operaciones</title><newversion>" + version + "</newversion><url>http://localhost/nueva</url></update>");
                    return string.Join(",", Formularios.Respondiendo(() => VentanaPrincipalTest.Pulsar(principal, "biComprobarActualizacion", "rpgAcciones")));
                };
                Assert.Equal("Nueva versión", comprobar("9.0.0.0"));
                Assert.Equal("Sin actualizaciones", comprobar(typeof(frmmain).Assembly.GetName().Version.ToString()));
                Assert.Equal("Comprobar actualización", comprobar(null));
            }
        }

        [Fact]
        public void ActualizarBase_LosScriptsPendientesEnOrdenUnaVez_YElQueFallaSeDeshace()
        {
            string carpeta = Path.Combine(Mis.Util.LiveUpdate.Configuracion.getAppPath(), "Sqls");
            if (Directory.Exists(carpeta))
                Directory.Delete(carpeta, true);
            Directory.CreateDirectory(carpeta);
            Bd.Escalar("CREATE TABLE pasos_actualizacion (id serial, paso text)");
            // 102 is written before 101, so the expected 101,102a,102b shows that scripts run by
            // their number and not by file creation; GO splits a script into separate batches.
            File.WriteAllText(Path.Combine(carpeta, "Seguimiento_102.sql"), "INSERT INTO pasos_actualizacion (paso) VALUES ('102a');\r\nGO\r\nINSERT INTO pasos_actualizacion (paso) VALUES ('102b');\r\n");
            File.WriteAllText(Path.Combine(carpeta, "Seguimiento_101.sql"), "INSERT INTO pasos_actualizacion (paso) VALUES ('101');");
            var actualizador = new UpdateSql();
            Action<Form> aceptar = f => ((Button)f.Controls["btnOk"]).PerformClick(), esperar = f => { };
            bool cancelado = true;
            // cancelado starts true, so a run that never assigns it fails the Assert.False checks.
            Action actualizar = () => cancelado = actualizador.getFrmUpdate(actualizador.getVersion(), "Seguimiento");
            Func<object> pasos = () => Bd.Escalar("SELECT string_agg(paso, ',' ORDER BY id) FROM pasos_actualizacion");

            Formularios.Respondiendo(actualizar, aceptar, esperar);
            Assert.False(cancelado);
            Assert.Equal(102, actualizador.getVersion());
            Assert.Equal("101,102a,102b", pasos());

            // The second run must add no rows, because scripts already applied are not run again.
            Formularios.Respondiendo(actualizar);
            Assert.False(cancelado);
            Assert.Equal("101,102a,102b", pasos());

            File.WriteAllText(Path.Combine(carpeta, "Seguimiento_103.sql"), "INSERT INTO pasos_actualizacion (paso) VALUES ('103');\r\nGO\r\nINSERT INTO tabla_que_no_existe VALUES (1);");
            // The second batch of 103 fails; its first batch's row '103' must be missing
            // afterwards and the version must stay at 102, so the whole script is undone.
            Assert.Contains("Actualizador Base De Datos Seguimiento", Formularios.Respondiendo(actualizar, aceptar, esperar));
            Assert.True(cancelado);
            Assert.Equal(102, actualizador.getVersion());
            Assert.Equal("101,102a,102b", pasos());

            File.Delete(Path.Combine(carpeta, "Seguimiento_103.sql"));
            // As text "1000" sorts before "102", so its running after 102 shows numeric ordering;
            // it also uses bare LF line breaks and a trailing GO.
            File.WriteAllText(Path.Combine(carpeta, "Seguimiento_1000.sql"), "INSERT INTO pasos_actualizacion (paso) VALUES ('1000a');\nGO\nINSERT INTO pasos_actualizacion (paso) VALUES ('1000b');\nGO");
            Formularios.Respondiendo(actualizar, aceptar, esperar);
            Assert.False(cancelado);
            Assert.Equal("101,102a,102b,1000a,1000b", pasos());
            int version = -1;
            Formularios.Respondiendo(() => version = actualizador.getVersion());
            Assert.Equal(1000, version);
            Assert.Equal(1000, new Mis.Operaciones.Datos.DA.Version().getVersion());
        }
    }
}
