using System;
using System.IO;
using System.Linq;
using Mis.Operaciones.Datos.DA;
using Xunit;

namespace MisOperaciones.Tests
{
    public class MantenimientoTest
    {
        [Fact]
        public void Backup_EscribeUnArchivoEnLaCarpetaQueDevuelve()
        {
            Bd.Despacho("BAK001", "2019-09-09");
            DateTime antes = DateTime.Now.AddSeconds(-2);
            string carpeta = Backup.doBackup();
            Assert.True(Directory.Exists(carpeta), carpeta);
            FileInfo archivo = new DirectoryInfo(carpeta).GetFiles("MisOperaciones_*").Single(f => f.LastWriteTime >= antes);
            Assert.Contains("BAK001", File.ReadAllText(archivo.FullName));
        }

        [Fact]
        public void ReprocesarYVaciar_SoloConLaClave()
        {
            Bd.Despacho("VAC001", "2019-10-10");
            int consulta = (int)Bd.Escalar("INSERT INTO consultaafip (tipoconsultaafip_id, xml) VALUES (4, '') RETURNING id");
            Bd.Escalar("INSERT INTO historialdespachositems (consultaid, nrodespacho, fechaoficializacion, fechavencimiento, procesado)"
                + " VALUES (@p0, 'VAC001', now(), now(), true)", consulta);
            var da = new BorrarDA();

            da.ReprocesarItems("otra");
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0 AND NOT procesado", consulta));
            da.ReprocesarItems("CLAVE_CONFIRMACION");
            Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM historialdespachositems WHERE consultaid = @p0 AND NOT procesado", consulta));

            da.BorrarBaseDeDatos("otra");
            Assert.Equal(1L, Bd.Escalar("SELECT count(*) FROM despacho WHERE nrodespacho = 'VAC001'"));
            da.BorrarBaseDeDatos("CLAVE_CONFIRMACION");
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM despacho"));
            Assert.Equal(0L, Bd.Escalar("SELECT count(*) FROM consultaafip"));
        }
    }
}
