using System.Windows.Forms;
using ServicoComunicadorWeb;

namespace Uteis
{
    /// <summary>
    /// Mensagens das telas de configuração.
    /// </summary>
    public static class UtilsUteis
    {
        /// <summary>
        /// Modal: blocks the calling thread until OK is pressed.
        /// </summary>
        public static void exibeMensagemErro(string asMensagem)
        {
            MessageBox.Show(asMensagem, "Busca NF-e", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Log de erros das telas.
    /// </summary>
    public static class LOGUteis
    {
        /// <summary>
        /// Screen errors go to the same log as exceptions, through ControleLog.inserirLogException.
        /// </summary>
        public static void escreve(string asMensagem)
        {
            ControleLog.inserirLogException(asMensagem);
        }
    }
}
