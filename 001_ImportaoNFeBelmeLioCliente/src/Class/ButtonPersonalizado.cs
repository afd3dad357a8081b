using System.Windows.Forms;

namespace 랫
{
    /// <summary>
    ///     Componentes genérico que configura o layout de um botao quando ativado ou desativado.
    /// </summary>
    public class ButtonPersonalizado : Button
    {
        /// <summary>
        /// Ativar and Desativar only switch Enabled; the look comes from Button's own disabled
        /// drawing.
        /// </summary>
        private void Ativado(bool Valor)
        {
            Enabled = Valor;
        }

        public void Ativar()
        {
            Ativado(true);
        }

        public void Desativar()
        {
            Ativado(false);
        }
    }
}
