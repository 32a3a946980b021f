/*
 * Checks insert, update, listing and delete through the data-access objects that SqlFactory
 * returns, for dispatch agents, importers/exporters and states. Each test also pins the return
 * codes: -1 for a duplicate insert, and the count of rows changed for update and delete.
 */
using System.Linq;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Modelo;
using Xunit;

namespace MisOperaciones.Tests
{
    public class DatosMaestrosTest
    {
        [Fact]
        public void Despachantes_AltaModificacionListaYBaja()
        {
            var da = SqlFactory.getDespachantesDA();
            var d = new Despachante { CUIT_DESPACHANTE = "20300000001", NOMBRE = "Pérez", UsuarioID = 3 };
            Assert.Equal(0, da.insert(d));
            // Inserting the same CUIT a second time gives -1 rather than a second row.
            Assert.Equal(-1, da.insert(d));
            d.NOMBRE = "Pérez Hnos.";
            Assert.Equal(1, da.update(d));
            Despachante leido = da.selectall().Single(x => x.CUIT_DESPACHANTE == "20300000001");
            Assert.Equal("Pérez Hnos.", leido.NOMBRE);
            Assert.Equal(3, leido.UsuarioID);
            Assert.Equal(1, da.deleteById("20300000001"));
            Assert.DoesNotContain(da.selectall(), x => x.CUIT_DESPACHANTE == "20300000001");
        }

        [Fact]
        public void ImportadoresExportadores_AltaModificacionListaYBajaPorCuitYUsuario()
        {
            var da = SqlFactory.getImpoExpoDA();
            var i = new ImpoExpo { CUIT_IMPOEXPO = "30700000001", NOMBRE = "Importadora", UsuarioID = 7 };
            int id = da.ImpoExpoInsert(i);
            Assert.True(id > 0);
            // The insert also stores the new id in the object it was given.
            Assert.Equal(id, i.ID);
            Assert.Equal(-1, da.ImpoExpoInsert(new ImpoExpo { CUIT_IMPOEXPO = "30700000001", NOMBRE = "Otra", UsuarioID = 7 }));
            i.NOMBRE = "Importadora SA";
            Assert.Equal(1, da.ImpoExpoUpDate(i));
            Assert.Equal("Importadora SA", da.SelectAll().Single(x => x.ID == id).NOMBRE);
            // Deleting with user 8 removes nothing, because the row belongs to user 7; only the
            // matching CUIT and user pair deletes it.
            Assert.Equal(0, da.ImpoExpoDeleteById("30700000001", 8));
            Assert.Equal(1, da.ImpoExpoDeleteById("30700000001", 7));
            Assert.DoesNotContain(da.SelectAll(), x => x.ID == id);
        }

        [Fact]
        public void Estados_AltaModificacionListaYBaja()
        {
            var da = SqlFactory.getEstadoDA();
            var e = new Estado { Nombre = "PRUEBA", Descripcion = "De prueba", Actualizable = 1 };
            int id = da.insert(e);
            Assert.True(id > 0);
            // A second state with the same Nombre is refused with -1.
            Assert.Equal(-1, da.insert(new Estado { Nombre = "PRUEBA" }));
            // The test copies the returned id into e before calling update.
            e.ID = id;
            e.Descripcion = "Cambiada";
            Assert.Equal(1, da.update(e));
            Estado leido = da.selectAll().Single(x => x.ID == id);
            Assert.Equal("Cambiada", leido.Descripcion);
            Assert.Equal(1, leido.Actualizable);
            Assert.Equal(1, da.deleteById(id));
            Assert.DoesNotContain(da.selectAll(), x => x.ID == id);
        }
    }
}
