/*
 * Holds the incoming-connection port and the option to turn uPnP off. Callers read these through
 * the getters and fill them with definirValores. A click on the test-connection button is passed
 * on to the clicouBotaoTestarConexao delegate through the base class helper.
 */
using System;
using System.Windows.Forms;
using ComunicadorWeb.Controles;
using ComunicadorWeb.UserControles;

namespace ComunicadorWeb.Visual.UserControls.Busca.Escritorio
{
    public partial class ConfiguracaoRecebimentoXMLEscritorio : UserControlBase
    {
        public EventHandler clicouBotaoTestarConexao;

        public ConfiguracaoRecebimentoXMLEscritorio()
		{
			InitializeComponent();

            this.relacionarEventoComHandlerAlterouValor(this);
        }

        public MaskedTextBox getmtxtPorta()
        {
            return this.mtxtPorta;
        }

        public CheckBox getchkDesativarUpnp()
        {
            return this.chkDesativarUpnp;
        }

        /// <summary>
        /// Reseta os dados deste UserControl para os valores padrões.
        /// </summary>
        public override void resetarValoresPadroes()
        {
            // Leaves the same state as definirValores(false, string.Empty).
            chkDesativarUpnp.Checked = false;
            mtxtPorta.Text = string.Empty;
        }

        private void btTestarConexao_Click(object sender, EventArgs e)
        {
            this.relacionarEventoComHandler(sender, e, this.clicouBotaoTestarConexao);
        }

        public void setHabilitarBotaoTestarConexao(bool ab_habilita)
        {
            this.btTestarConexao.Enabled = ab_habilita;
        }

        /// <summary>
        /// Returns the raw masked text with no conversion. The mask allows up to six digits, and
        /// the text is empty when nothing was typed.
        /// </summary>
        public string getPorta()
        {
            return mtxtPorta.Text;
        }

        public void definirValores(bool abDesativarUPNP, string asPorta)
        {
            chkDesativarUpnp.Checked = abDesativarUPNP;
            mtxtPorta.Text = asPorta;

        }

    }
}
