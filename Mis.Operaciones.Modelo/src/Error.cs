/*
 * Logs one error with its description, detail, controller and action names, user id and date.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Mis.Operaciones.Modelo
{
    public class Error
    {
        public int ID { get; set; }
        
        public string Descripcion { get; set; }
        
        public string Detalle { get; set; }

        public string Controlador { get; set; }

        public string Accion { get; set; }

        public int UsuarioID { get; set; }

        public DateTime? Fecha { get; set; }

        /// <summary>
        /// Not persisted; code fills it with the user's name for display.
        /// </summary>
        [NotMapped]
        public string UsuarioNombre { get; set; }
    }
}
