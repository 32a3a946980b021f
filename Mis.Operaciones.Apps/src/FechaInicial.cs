namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// A choice of the start date the main window's search opens with; Id is the EnumFechaInicial
    /// value that Form1_Load computes the date from.
    /// </summary>
    public class FechaInicial
    {
        public enum EnumFechaInicial
        {
            Mes_Actual_Dia_1,
            Año_Actual_Dia_1,
            Tres_Meses_Atras
        }

        public int Id { get; set; }
        public string Descripcion { get; set; }

        public override string ToString()
        {
            return Descripcion;
        }
    }
}
