using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mis.Operaciones.Datos;
using Mis.Operaciones.Datos.DA;
using Mis.Operaciones.Modelo;
using ZedGraph;

namespace Mis.Operaciones.Apps
{
    /// <summary>
    /// The charts shown in the main window's second panel (bbiGraficos): how many despachos are
    /// in each state of the states list, drawn by ZedGraph (Mono's own chart control does not
    /// work).
    /// </summary>
    public class frmPresentacionGraficos : Form
    {
        /// <summary>
        /// The desktop program has no signed-in user; 0 counts the despachos of every user.
        /// </summary>
        private const int TodosLosUsuarios = 0;

        private readonly ZedGraphControl graficoEstados;

        public frmPresentacionGraficos()
        {
            graficoEstados = new ZedGraphControl { Name = "graficoEstados", Dock = DockStyle.Fill };
            Controls.Add(graficoEstados);
            Load += frmPresentacionGraficos_Load;
        }

        private void frmPresentacionGraficos_Load(object sender, EventArgs e)
        {
            DespachoDA despachoDA = SqlFactory.getDespachoDA();
            List<Estado> estados = despachoDA.SeleccionarEstados();
            GraphPane panel = graficoEstados.GraphPane;
            panel.Title.Text = "Despachos por estado";
            panel.XAxis.Title.Text = "Estado";
            panel.YAxis.Title.Text = "Despachos";
            panel.XAxis.Type = AxisType.Text;
            panel.XAxis.Scale.TextLabels = estados.Select(x => x.Nombre).ToArray();
            double[] cantidades = estados.Select(x => (double)despachoDA.CantidadEstado(x.Nombre, TodosLosUsuarios)).ToArray();
            panel.AddBar("Despachos", null, cantidades, Color.SteelBlue);
            graficoEstados.AxisChange();
            // ZedGraph names only every n-th bar when the names do not fit side by side: every bar
            // keeps its state's name, upright in that case.
            if (panel.XAxis.Scale.MajorStep > 1)
                panel.XAxis.Scale.FontSpec.Angle = 90;
            panel.XAxis.Scale.MajorStep = 1;
            graficoEstados.AxisChange();
        }
    }
}
