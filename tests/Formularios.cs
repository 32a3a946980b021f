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

        /// <summary>Raises the control's event as the user's input does (On + the event's name).</summary>
        public static void Provocar(Control control, string evento, EventArgs argumentos)
        {
            typeof(Control).GetMethod("On" + evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { argumentos });
        }

        /// <summary>
        /// Runs the action, answering each modal window it opens in turn: the n-th window goes to
        /// the n-th answer, run from the message loop so that the windows an answer opens are
        /// answered too, and a window with no answer is closed. Gives the windows' titles.
        /// </summary>
        public static List<string> Respondiendo(Action accion, params Action<Form>[] respuestas)
        {
            var titulos = new List<string>();
            var vistos = new HashSet<Form>();
            var reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                foreach (Form dialogo in Application.OpenForms.Cast<Form>().Where(f => f.Modal && vistos.Add(f)).ToList())
                {
                    titulos.Add(dialogo.Text);
                    if (titulos.Count > respuestas.Length)
                        dialogo.Close();
                    else
                    {
                        Action<Form> respuesta = respuestas[titulos.Count - 1];
                        dialogo.BeginInvoke((Action)(() => respuesta(dialogo)));
                    }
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
            return titulos;
        }

        /// <summary>Runs the action, closing each modal window it opens; gives their count.</summary>
        public static int CerrandoDialogos(Action accion)
        {
            return Respondiendo(accion).Count;
        }
    }
}
