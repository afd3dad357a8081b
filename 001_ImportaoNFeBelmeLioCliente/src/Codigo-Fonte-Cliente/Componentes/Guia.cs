using System.Drawing;
using System.Windows.Forms;

namespace ComunicadorWeb.ComunicadorWeb.Componentes
{
    /// <summary>
    /// Guia que pode ser desabilitada: o título fica em cinza e o GuiaControl não a deixa ser selecionada
    /// </summary>
    public class Guia : TabPage
    {
        public bool ibHabilitada = true;

        public void of_habilita_guia(bool abHabilitada)
        {
            this.ibHabilitada = abHabilitada;
            if (this.Parent != null)
            {
                this.Parent.Invalidate();
            }
        }
    }

    /// <summary>
    /// Conjunto de guias (Guia): desenha os títulos e não seleciona as guias desabilitadas
    /// </summary>
    public class GuiaControl : TabControl
    {
        public void habilitaGuias(bool abHabilitadas)
        {
            foreach (TabPage loPagina in this.TabPages)
            {
                if (loPagina is Guia)
                {
                    ((Guia)loPagina).of_habilita_guia(abHabilitadas);
                }
            }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (e.TabPage is Guia && !((Guia)e.TabPage).ibHabilitada)
            {
                e.Cancel = true;
            }
            base.OnSelecting(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabPage loPagina = this.TabPages[e.Index];
            bool lbHabilitada = !(loPagina is Guia) || ((Guia)loPagina).ibHabilitada;
            TextRenderer.DrawText(e.Graphics, loPagina.Text, e.Font, e.Bounds, lbHabilitada ? SystemColors.ControlText : SystemColors.GrayText);
            base.OnDrawItem(e);
        }
    }
}
