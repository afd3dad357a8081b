/*
 * Tab control that draws each header itself, centring the text in the page's own fore colour, and
 * cancels any switch to a page whose EnabledCW flag is false. atribuirEventoSelected sets that
 * flag on all pages at once, so it enables or blocks tab switching as a whole. Every page must be
 * an AbaCondicional, because the casts throw InvalidCastException on any other TabPage.
 */
using System.Drawing;
using System.Windows.Forms;
using TabControl = System.Windows.Forms.TabControl;
using AbaCondicional = ComunicadorWeb.Controles.Busca.Cliente.TabPage;

namespace Uteis.componentes.abas
{
    /// <summary>
    /// Controle de abas que exibe uma mensagem de confirmação caso seja desejado trocar de aba.
    /// </summary>
    public class MultiAbaCondicional : TabControl
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public MultiAbaCondicional()
        {
            inicializar();
        }
        
        /// <summary>
        /// Atribui/Remove o evento de Selected para todas as abas.
        /// </summary>
        /// <param name="abAtribuir">true para atribuir, false para remover.</param>
        public void atribuirEventoSelected(bool abAtribuir)
        {
            foreach (AbaCondicional lcTabPage in TabPages)
            {
                lcTabPage.EnabledCW = abAtribuir;
            }
        }

        private void inicializar()
        {
            // Owner drawing must be on, or the DrawItem handler attached below is never raised.
            preencherForcaCorCampoCabecalho();
            Selecting += new TabControlCancelEventHandler(selecting_Event);
            DrawItem += new DrawItemEventHandler(drawItem_Event);
        }

        private void selecting_Event(object sender, TabControlCancelEventArgs e)
        {
            if (!((AbaCondicional)e.TabPage).EnabledCW)
            {
                // Cancelling leaves the current tab selected.
                e.Cancel = true;
            }
        }
        
        private void preencherForcaCorCampoCabecalho()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        private void drawItem_Event(object sender, DrawItemEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            TabPage lTabPage = tabControl.TabPages[e.Index];
            using (SolidBrush brush = new SolidBrush(((AbaCondicional)tabControl.TabPages[e.Index]).getForeColor()))
            {
                SizeF sizeText = e.Graphics.MeasureString(lTabPage.Text, e.Font);
                // Centring example: a 100-pixel-wide header with 40-pixel text starts at Left +
                // 30; the extra 1 moves the text down one pixel.
                e.Graphics.DrawString(lTabPage.Text, lTabPage.Font, brush, e.Bounds.Left + (e.Bounds.Width - sizeText.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sizeText.Height) / 2 + 1);
            }
        }
    }
}
