/*
 * Each test opens a master list by invoking a private menu handler of the main window, then adds,
 * edits and deletes rows with the keys a user presses. Insert, F6 or Delete on the list opens the
 * edit form, which Respondiendo catches as a modal window and fills, and F11 in it saves. Results
 * are read both from the list's grid cells and from the database. The returned window titles show
 * when a form rejects its input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mis.Operaciones.Apps;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    /// <summary>
    /// The master-data lists, opened as the main window opens them, and their edit forms, driven
    /// through their toolbars as a user drives them.
    /// </summary>
    public class PantallasMaestrasTest
    {
        /// <summary>
        /// Menu handlers take a sender and arguments, so both are passed null; the list they open
        /// is taken as the last open form of type T.
        /// </summary>
        private static T Lista<T>(frmmain principal, string manejador) where T : Form
        {
            typeof(frmmain).GetMethod(manejador, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(principal, new object[] { null, null });
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>A key pressed on the form, which sees it first (KeyPreview).</summary>
        private static void Tecla(Form formulario, Keys tecla)
        {
            // OnKeyDown raises the form's KeyDown handlers directly, without focus or a real
            // keystroke.
            Formularios.Provocar(formulario, "KeyDown", new KeyEventArgs(tecla));
        }

        /// <summary>Types each value (after its box's name) into the form.</summary>
        private static void Llenar(Form formulario, params string[] cajasYValores)
        {
            // Arguments come in name and value pairs, so their count must be even.
            for (int i = 0; i < cajasYValores.Length; i += 2)
                Formularios.Campo<TextBox>(formulario, cajasYValores[i]).Text = cajasYValores[i + 1];
        }

        private static List<string> Filas(Form lista)
        {
            // Joins each row's cell values with |, so a row reads as 20300000009|Gómez|4; null
            // cells join as empty text.
            return Formularios.Campo<DataGridView>(lista, "dgv").Rows.Cast<DataGridViewRow>()
                .Select(f => string.Join("|", f.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        private static void Elegir(Form lista, string texto)
        {
            var grilla = Formularios.Campo<DataGridView>(lista, "dgv");
            // The first row containing the text becomes current; if none does, FindIndex gives -1
            // and indexing Rows with it throws.
            grilla.CurrentCell = grilla.Rows[Filas(lista).FindIndex(f => f.Contains(texto))].Cells[0];
        }

        /// <summary>Opens the edit form with a key on the list, fills it and answers it with keys.</summary>
        private static List<string> Editar(Form lista, Keys teclaLista, Action<Form> llenar, params Keys[] teclas)
        {
            // Only the first modal window the key opens gets this answer; any later one, such as a
            // message the edit form raises, is closed with just its title recorded.
            return Formularios.Respondiendo(() => Tecla(lista, teclaLista), f =>
            {
                llenar(f);
                // The keys reach the edit form's KeyDown after its boxes are filled.
                foreach (Keys tecla in teclas) Tecla(f, tecla);
            });
        }

        [Fact]
        public void Despachantes_AltaModificacionBajaYElegir()
        {
            using (frmmain principal = FrmMainTest.Abrir())
            {
                var lista = Lista<frmListDespachante>(principal, "bbiDespachante_ItemClick");
                // Insert opens an empty edit form; F11 saves it, and the new row must then appear
                // in the list.
                Editar(lista, Keys.Insert, f => Llenar(f, "txtCUIT_DESPACHANTE", "20300000009", "txtNOMBRE", "Gómez", "txtUsuarioID", "4"), Keys.F11);
                Assert.Contains("20300000009|Gómez|4", Filas(lista));

                Elegir(lista, "20300000009");
                // F6 edits the selected row; only the name is retyped, and the CUIT and user id
                // are expected to stay.
                Editar(lista, Keys.F6, f => Llenar(f, "txtNOMBRE", "Gómez Hnos."), Keys.Delete, Keys.F11);
                Assert.Contains("20300000009|Gómez Hnos.|4", Filas(lista));
                Assert.Equal("Gómez Hnos.", Bd.Escalar("SELECT nombre FROM despachante WHERE cuit_despachante = '20300000009'"));

                // Letters in UsuarioID: the form's own message, and nothing stored.
                Assert.Equal(new[] { "Despachante", "frmDespachante->frmInsert" },
                    Editar(lista, Keys.Insert, f => Llenar(f, "txtCUIT_DESPACHANTE", "20300000010", "txtUsuarioID", "cuatro"), Keys.F11, Keys.Escape));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM despachante WHERE cuit_despachante = '20300000010'"));

                Elegir(lista, "20300000009");
                // Delete opens the form with nothing to fill; F11 confirms the deletion.
                Editar(lista, Keys.Delete, f => { }, Keys.F11);
                Assert.DoesNotContain(Filas(lista), f => f.StartsWith("20300000009"));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM despachante WHERE cuit_despachante = '20300000009'"));

                // Enter picks the row for the main window and closes the list.
                Bd.Escalar("INSERT INTO despachante (cuit_despachante, nombre) VALUES ('20300000011', 'Elegido')");
                // Opened again so the list loads the row inserted straight into the database.
                lista = Lista<frmListDespachante>(principal, "bbiDespachante_ItemClick");
                Elegir(lista, "20300000011");
                Tecla(lista, Keys.Return);
                // getSelectedObject is expected to hold the Despachante that Enter picked.
                Assert.Equal("Elegido", ((Despachante)principal.getSelectedObject()).NOMBRE);
                Assert.True(lista.IsDisposed);
            }
        }

        [Fact]
        public void ImportadoresExportadores_AltaModificacionYBaja()
        {
            using (frmmain principal = FrmMainTest.Abrir())
            {
                var lista = Lista<frmListImpoExpo>(principal, "bbiImportadores_ItemClick");
                Editar(lista, Keys.Insert, f => Llenar(f, "txtCUIT_IMPOEXPO", "30700000009", "txtNOMBRE", "Exportadora", "txtUsuarioID", "6"), Keys.F11);
                // StartsWith, as this grid has more columns after the user id.
                Assert.Contains(Filas(lista), f => f.StartsWith("30700000009|Exportadora|6|"));

                Elegir(lista, "30700000009");
                Editar(lista, Keys.F6, f => Llenar(f, "txtNOMBRE", "Exportadora SA"), Keys.Delete, Keys.F11);
                Assert.False(lista.isCancel());
                Assert.Equal("Exportadora SA", Bd.Escalar("SELECT nombre FROM impoexpo WHERE cuit_impoexpo = '30700000009'"));

                Elegir(lista, "30700000009");
                Editar(lista, Keys.Delete, f => { }, Keys.F11);
                Assert.DoesNotContain(Filas(lista), f => f.StartsWith("30700000009"));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM impoexpo WHERE cuit_impoexpo = '30700000009'"));
                lista.Close();
            }
        }

        [Fact]
        public void CuitsAfip_AltaModificacionBajaYCuitVacio()
        {
            using (frmmain principal = FrmMainTest.Abrir())
            {
                var lista = Lista<frmListCuitAFIP>(principal, "bbiCuits_ItemClick");
                Editar(lista, Keys.Insert, f => Llenar(f, "txtCUIT", "20888888880", "txtDescripcion", "Oficina", "txtUsuarioID", "2"), Keys.F11);
                // EndsWith, as this grid has a column before the CUIT.
                Assert.Contains(Filas(lista), f => f.EndsWith("|20888888880|Oficina|2"));

                Elegir(lista, "20888888880");
                // This edit changes the CUIT itself, so the database row is found by the new CUIT
                // and the same user id.
                Editar(lista, Keys.F6, f => Llenar(f, "txtCUIT", "20888888881", "txtDescripcion", "Sucursal"), Keys.Delete, Keys.F11);
                Assert.Contains(Filas(lista), f => f.EndsWith("|20888888881|Sucursal|2"));
                Assert.Equal("Sucursal", Bd.Escalar("SELECT descripcion FROM cuitafip WHERE cuit = '20888888881' AND usuarioid = 2"));

                // Titles are the edit form, then the message F11 raises for a blank CUIT; Escape
                // then leaves the edit form.
                Assert.Equal(new[] { "CuitAFIP", "frmCuitAFIP->frmInsert" },
                    Editar(lista, Keys.Insert, f => Llenar(f, "txtCUIT", " ", "txtDescripcion", "Sin CUIT"), Keys.F11, Keys.Escape));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM cuitafip WHERE descripcion = 'Sin CUIT'"));

                Elegir(lista, "20888888881");
                Editar(lista, Keys.Delete, f => { }, Keys.F11);
                Assert.DoesNotContain(Filas(lista), f => f.Contains("|20888888881|"));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM cuitafip WHERE cuit = '20888888881'"));
                lista.Close();
            }
        }

        [Fact]
        public void Estados_AltaModificacionYBaja()
        {
            using (frmmain principal = FrmMainTest.Abrir())
            {
                var lista = Lista<frmListEstado>(principal, "simpleButton7_Click_1");
                // txtActualizable takes 1, which the grid's last column then shows.
                Editar(lista, Keys.Insert, f => Llenar(f, "txtNombre", "EN PUERTO", "txtDescripcion", "Arribado", "txtActualizable", "1"), Keys.F11);
                Assert.Contains(Filas(lista), f => f.EndsWith("|EN PUERTO|Arribado|1"));

                Elegir(lista, "EN PUERTO");
                Editar(lista, Keys.F6, f => Llenar(f, "txtDescripcion", "En depósito"), Keys.Delete, Keys.F11);
                Assert.False(lista.isCancel());
                Assert.Contains(Filas(lista), f => f.EndsWith("|EN PUERTO|En depósito|1"));
                Assert.Equal("En depósito", Bd.Escalar("SELECT descripcion FROM estado WHERE nombre = 'EN PUERTO'"));

                // View only shows: F11 stores nothing.
                object estados = Bd.Escalar("SELECT count(*) FROM estado");
                // The edit form is built directly in View mode over the list and shown while
                // closing any window that showing opens.
                var vista = new frmEstado();
                vista.setParent(lista, Alpha.Util.Crud.CRUD.View);
                Formularios.CerrandoDialogos(vista.Show);
                Tecla(vista, Keys.F11);
                Assert.Equal(estados, Bd.Escalar("SELECT count(*) FROM estado"));

                Elegir(lista, "EN PUERTO");
                Editar(lista, Keys.Delete, f => { }, Keys.F11);
                Assert.DoesNotContain(Filas(lista), f => f.Contains("EN PUERTO"));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM estado WHERE nombre = 'EN PUERTO'"));
                lista.Close();
            }
        }

        [Fact]
        public void Usuarios_ListaAltaModificacionYBaja()
        {
            // Seeded before the main window opens, so the list must show it when it loads.
            Bd.Escalar("INSERT INTO userprofile (username) VALUES ('ana')");
            using (frmmain principal = FrmMainTest.Abrir())
            {
                var lista = Lista<frmListUserProfile>(principal, "bbiUsuarios_ItemClick");
                Assert.Contains(Filas(lista), f => f.EndsWith("|ana"));

                Editar(lista, Keys.Insert, f => Llenar(f, "txtUserName", "beto"), Keys.F11);
                Assert.Contains(Filas(lista), f => f.EndsWith("|beto"));

                Elegir(lista, "beto");
                Editar(lista, Keys.F6, f => Llenar(f, "txtUserName", "roberto"), Keys.Delete, Keys.F11);
                Assert.Contains(Filas(lista), f => f.EndsWith("|roberto"));
                // A count of 1 means the rename changed the row instead of adding another.
                Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM userprofile WHERE username = 'roberto'"));

                Elegir(lista, "roberto");
                Editar(lista, Keys.Delete, f => { }, Keys.F11);
                Assert.DoesNotContain(Filas(lista), f => f.EndsWith("|roberto"));
                Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM userprofile WHERE username LIKE '%berto'"));
                lista.Close();
            }
        }
    }
}
