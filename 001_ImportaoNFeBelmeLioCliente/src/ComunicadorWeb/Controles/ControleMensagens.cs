namespace ComunicadorWeb.Controles
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using ConexoesDBODBC;
    using ServicoComunicadorWeb;
    using ServicoComunicadorWeb.ComunicadorWeb;

    /// <summary> mensagens exibidas ao usuário </summary>
    public static class ControleMensagens
    {
        public const string TITULO = "Busca NF-e";

        public static void mtdExibirMensagemAviso(string asMensagem)
        {
            MessageBox.Show(asMensagem, TITULO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void mtdExibirMensagemErro(string asMensagem)
        {
            MessageBox.Show(asMensagem, TITULO, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void mtdExibirMensagemInformacao(string asMensagem, string asTitulo)
        {
            MessageBox.Show(asMensagem, asTitulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool mtdExibirMensagemPergunta(string asMensagem, string asTitulo, MessageBoxIcon aIcone)
        {
            return MessageBox.Show(asMensagem, asTitulo, MessageBoxButtons.YesNo, aIcone) == DialogResult.Yes;
        }

        public static void mtdExibirMensagemDadosGravadosSucesso()
        {
            MessageBox.Show("Dados gravados com sucesso.", TITULO, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary> mensagens das telas de busca </summary>
    public static class GerenciadorMensagens
    {
        public static void mensagemErro(string asMensagem)
        {
            ControleMensagens.mtdExibirMensagemErro(asMensagem);
        }

        public static bool questaoSimples(string asMensagem, string asTitulo, MessageBoxIcon aIcone)
        {
            return ControleMensagens.mtdExibirMensagemPergunta(asMensagem, asTitulo, aIcone);
        }
    }

    /// <summary> mensagens e log da tela do cliente </summary>
    public static class UtilsUI
    {
        public static void ShowMessageBoxError(string asMensagem)
        {
            ControleMensagens.mtdExibirMensagemErro(asMensagem);
        }

        public static void ShowMessageBoxWarn(string asMensagem)
        {
            ControleMensagens.mtdExibirMensagemAviso(asMensagem);
        }

        public static void ShowMessageBoxInfoOK(string asMensagem, string asTitulo)
        {
            ControleMensagens.mtdExibirMensagemInformacao(asMensagem, asTitulo);
        }

        public static bool ShowMessageBoxQuestion(string asMensagem, string asTitulo, MessageBoxIcon aIcone)
        {
            return ControleMensagens.mtdExibirMensagemPergunta(asMensagem, asTitulo, aIcone);
        }

        /// <summary> pergunta Sim/Não: 1 quando o usuário respondeu Sim </summary>
        public static int ShowMessageBoxQuestion(string asMensagem)
        {
            return ControleMensagens.mtdExibirMensagemPergunta(asMensagem, ControleMensagens.TITULO, MessageBoxIcon.Question) ? 1 : 0;
        }

        public static void criaLog(string asMensagem)
        {
            ControleLog.inserirLogException(asMensagem);
        }
    }

    /// <summary> arquivo de log dos erros da aplicação visual </summary>
    public static class ControleLogErros
    {
        public static void gerarArquivo(string asMensagem)
        {
            ControleLog.inserirLogException(asMensagem);
        }
    }

    /// <summary> arquivos temporários da aplicação </summary>
    public static class ControleUtilitariosArquivos
    {
        /// <summary> exclui os arquivos .tmp da pasta da aplicação </summary>
        public static void mtdDeletarTempFiles()
        {
            foreach (string lsArquivo in Directory.GetFiles(UtilsCW.getCaminhoExe(), "*.tmp"))
            {
                try { File.Delete(lsArquivo); }
                catch (Exception) { }
            }
        }
    }

    /// <summary> execução de um programa externo que está na pasta da aplicação </summary>
    public class ControleExecucaoExterna
    {
        private string isPrograma;

        public ControleExecucaoExterna(string asPrograma)
        {
            isPrograma = asPrograma;
        }

        public void executar()
        {
            Process.Start(Path.Combine(UtilsCW.getCaminhoExe(), isPrograma));
        }
    }

    /// <summary> conexões alternativas do banco do escritório, conferidas ao conectar </summary>
    public class ControleConexoesAlternativas
    {
        public void conectar(ConexaoBanco aConexao)
        {
            ControleINI.setNomeUltimaConexaoINI(ControleSessao.sNomeArquivoImportacao);
        }
    }

    /// <summary> dados da execução da aplicação </summary>
    public static class Aplicacao
    {
        public static bool isServico()
        {
            return global::Servico.DadosAplicacao.ibModoServico;
        }

        public static string getNomeRealMaquinaEscritorio()
        {
            return Environment.MachineName;
        }
    }

    /// <summary> mensagem enviada pelo processo (thread de mensagens) para a tela </summary>
    public class MessageboxAsyncEventArgs : EventArgs
    {
        private string isMensagem;

        public MessageboxAsyncEventArgs(string asMensagem)
        {
            isMensagem = asMensagem;
        }

        public string getMensagem()
        {
            return isMensagem;
        }

        public string getMensagemErro()
        {
            return isMensagem;
        }
    }
}
