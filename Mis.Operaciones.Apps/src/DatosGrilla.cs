namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// What the main grid is showing, kept in the grid view's Tag: its title names exports and
    /// tells Consultar which report to reload.
    /// </summary>
    public class DatosGrilla
    {
        public string Titulo { get; set; }
    }
}
