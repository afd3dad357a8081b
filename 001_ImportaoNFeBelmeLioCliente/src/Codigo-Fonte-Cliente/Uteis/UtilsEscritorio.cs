namespace ComunicadorWeb.ComunicadorWeb.AtualizacaoComunicadorWeb
{
    using System;
    using System.Windows.Forms;
    using global::ComunicadorWeb.Controles;
    using ImportacaoNFeBelmeLio;
    using ServicoComunicadorWeb;
    using ServicoComunicadorWeb.ComunicadorWeb;

    /// <summary> caixas de mensagem da janela do escritório </summary>
    public static class UtilsMessageBox
    {
        public static void messageBoxErro(string asMensagem)
        {
            UtilsUI.ShowMessageBoxError(asMensagem);
        }

        public static void messageBoxInformation(string asMensagem)
        {
            UtilsUI.ShowMessageBoxInfoOK(asMensagem, "Busca NF-e");
        }

        public static void messageBoxInformation(string asMensagem, string asTitulo)
        {
            UtilsUI.ShowMessageBoxInfoOK(asMensagem, asTitulo);
        }

        public static bool messageBoxQuestion(string asMensagem, string asTitulo, MessageBoxIcon aIcone)
        {
            return UtilsUI.ShowMessageBoxQuestion(asMensagem, asTitulo, aIcone);
        }
    }

    /// <summary> mensagens vindas das threads do processo </summary>
    public static class UtilsWindows
    {
        /// <summary> 1 quando o usuário confirma </summary>
        public static int getMensagemConfirmacao(string asMensagem)
        {
            return UtilsUI.ShowMessageBoxQuestion(asMensagem);
        }

        public static void setMensagemErro(string asMensagem)
        {
            UtilsUI.ShowMessageBoxWarn(asMensagem);
        }
    }

    /// <summary> log do console da aplicação </summary>
    public static class UtilsConsole
    {
        public static void printLog(string asMensagem)
        {
            UtilsUI.criaLog(asMensagem);
        }
    }

    /// <summary> endereços do servidor do Busca NF-e (principal e o anterior) </summary>
    public static class ParametroConexaoWebBrasil
    {
        public static string getServidorComunicadorWeb_A(bool abPrincipal)
        {
            return FuncoesUtilitarias.getEnderecoServidor(abPrincipal);
        }
    }

    /// <summary> estado da aplicação do escritório </summary>
    public static class AplicacaoCW
    {
        public static bool IsConectadoBancoDados()
        {
            return ControleAplicacao.isConectadoBancoDados();
        }
    }

    /// <summary>
    /// Configurações do escritório: a conexão ODBC escolhida (INI, seção WebServiceBelmeLio, chave Conexao), o tipo
    /// de inicialização e o proxy em uso.
    /// </summary>
    public static class ConfiguracoesCW
    {
        public static bool ibConfiguraProxy
        {
            get { return global::Internet.DadosProxy.ibUtilizaProxy; }
        }

        public static string isEnderecoProxy
        {
            get { return global::Internet.DadosProxy.isEndereco; }
        }

        public static int ilPortaProxy
        {
            get { return Internet.STRING_PORTA_PROXY_CLIENTE; }
        }

        public static string isUsuarioProxy
        {
            get { return Internet.STRING_USUARIO_PROXY_CLIENTE; }
        }

        public static string isSenhaProxy
        {
            get { return Internet.STRING_SENHA_PROXY_CLIENTE; }
        }

        /// <summary> a conexão recebida na linha de comando do escritório </summary>
        public static string getConexao()
        {
            return FuncoesBasicas.getImportarArquivoXMLBanco();
        }

        public static string lerConexaoEscolhida()
        {
            return ControleINI.getNomeUltimaConexaoINI();
        }

        public static void gravarConexaoEscolhida(string asConexao)
        {
            ControleINI.setNomeUltimaConexaoINI(asConexao);
        }

        /// <summary> 1: inicialização automática </summary>
        public static int getTipoInicializacao()
        {
            return ControleINI.getIniciaAutomaticamente();
        }
    }

    /// <summary> teste da conexão com a internet antes de iniciar o processo </summary>
    public class UtilsACBR
    {
        private ControleAplicacao iControleAplicacao;

        public UtilsACBR(ControleAplicacao aControleAplicacao)
        {
            this.iControleAplicacao = aControleAplicacao;
        }

        /// <summary> o servidor do Busca NF-e responde; senão avisa o usuário </summary>
        public bool testarConexao()
        {
            string lsServidor = ParametroConexaoWebBrasil.getServidorComunicadorWeb_A(true);

            if (new InternetCW().getConteudoHttpGet(lsServidor, InternetCW.COM_HTTPS) > 0)
            {
                return true;
            }

            UtilsMessageBox.messageBoxErro("Não foi possível acessar o servidor do Busca NF-e. Verifique a conexão com a internet e o endereço: " + lsServidor);
            return false;
        }
    }
}
