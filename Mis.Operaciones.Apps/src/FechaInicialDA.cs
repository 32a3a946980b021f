/*
 * Supplies the list the start-date choice is picked from.
 */
using System.Collections.Generic;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// The start-date choices, one per EnumFechaInicial value.
    /// </summary>
    public static class FechaInicialDA
    {
        public static List<FechaInicial> selectAll()
        {
            // A new list on each call, in enum order, so indexes 0, 1 and 2 match Id 0, 1 and 2.
            // Descripcion is what the list shows, through ToString.
            return new List<FechaInicial>
            {
                new FechaInicial { Id = (int)FechaInicial.EnumFechaInicial.Mes_Actual_Dia_1, Descripcion = "Primer día del mes actual" },
                new FechaInicial { Id = (int)FechaInicial.EnumFechaInicial.Año_Actual_Dia_1, Descripcion = "Primer día del año actual" },
                new FechaInicial { Id = (int)FechaInicial.EnumFechaInicial.Tres_Meses_Atras, Descripcion = "Tres meses atrás" }
            };
        }
    }
}
