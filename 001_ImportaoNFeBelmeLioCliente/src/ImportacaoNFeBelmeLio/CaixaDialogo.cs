using System;
using System.Windows.Forms;
using ServicoComunicadorWeb;

namespace ImportacaoNFeBelmeLio
{
    /// <summary>
    /// Caixas de diálogo da aplicação.
    /// </summary>
    public static class CaixaDialogo
    {
        /// <summary>
        /// Caption is the name set by FuncoesBasicas.setNomeAplicacaoEmpresa, so call that before
        /// the first dialog. The box blocks until the user presses OK.
        /// </summary>
        public static void dialogoAviso(string asMensagem)
        {
            MessageBox.Show(asMensagem, FuncoesBasicas.getNomeAplicacaoEmpresa(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void dialogoInformacao(string asMensagem)
        {
            MessageBox.Show(asMensagem, FuncoesBasicas.getNomeAplicacaoEmpresa(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Registro em log do que acontece fora da tela (linha de comando, inicialização automática).
    /// </summary>
    public static class trataExterno
    {
        public static void doLog(string asMensagem)
        {
            ControleLog.inserirLogTXT(asMensagem);
        }

        /// <summary>
        /// Same text log, tagged with a category number.
        /// </summary>
        public static void doLog(int aiCategoria, string asMensagem)
        {
            ControleLog.inserirLogTXTIxteBex(aiCategoria, asMensagem);
        }

        /// <summary>
        /// Goes to the exception log, not the plain text log.
        /// </summary>
        public static void doLogErro(string asMensagem)
        {
            ControleLog.inserirLogException(asMensagem);
        }
    }
}
