using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MisOperaciones.Tests
{
    /// <summary>Reaches a form's controls and answers the message boxes it opens.</summary>
    public static class Formularios
    {
        public static T Campo<T>(object formulario, string nombre)
        {
            return (T)formulario.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(formulario);
        }

        /// <summary>Runs the action, closing each modal window it opens; gives their count.</summary>
        public static int CerrandoDialogos(Action accion)
        {
            int cerrados = 0;
            var reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                foreach (Form dialogo in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    cerrados++;
                    dialogo.Close();
                }
            };
            reloj.Start();
            try
            {
                accion();
            }
            finally
            {
                reloj.Dispose();
            }
            return cerrados;
        }
    }
}
