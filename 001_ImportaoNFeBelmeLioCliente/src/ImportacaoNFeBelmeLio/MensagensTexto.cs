/*
 * Fixed texts returned by static methods, grouped into classes by use: file, log and command-line
 * texts, dialog texts, interface texts, database queries and the start-screen titles. Every method
 * returns a literal, except two that build on Path.DirectorySeparatorChar, so the separator
 * follows the running platform. The classes share no state, and their methods can be called in any
 * order.
 */
namespace ImportacaoNFeBelmeLio
{
    /// <summary>
    /// Textos usados em arquivos, logs e na linha de comando.
    /// </summary>
    public static class MensagensArquivosTexto
    {
        public static string vazio() { return ""; }
        public static string espaco() { return " "; }
        /// <summary>
        /// Only the platform separator: "\" on Windows, "/" on Linux or Mono.
        /// </summary>
        public static string arquivoNotaFiscalXML() { return System.IO.Path.DirectorySeparatorChar.ToString(); }
        /// <summary>
        /// The leading space lets the hint be appended right after a table name without running the
        /// words together.
        /// </summary>
        public static string parametroOnLock() { return " WITH (NOLOCK)"; }
        public static string autoExecutavel_ProcessoAutoExecT() { return "Processo iniciado automaticamente pela linha de comando: "; }
        public static string autoExecutavel_ErroIniciarWebService() { return "Erro ao iniciar o processo de busca de NF-e: "; }
        /// <summary>
        /// These pieces use "|" as their separator, which is why the first ends with it and the
        /// other two begin with it.
        /// </summary>
        public static string eIniciarServico_Args() { return "WebServiceBelmeLio|"; }
        public static string eIniciarServico_ArgsIE() { return "|escritorio"; }
        public static string eIniciarServico_ArgsShell() { return "|cliente"; }
        public static string eIniciarServico_Log() { return "Inicialização automática definida: "; }
        /// <summary>
        /// Starts with the separator so it can be appended to a folder that has none at its end, as
        /// UtilsCW.getCaminhoExe gives (getDiretorioBanco adds the separator itself). For example,
        /// a folder "App" becomes "App\ImportacaoRegedit.exe" on Windows.
        /// </summary>
        public static string eIniciarServico_EXE() { return System.IO.Path.DirectorySeparatorChar + "ImportacaoRegedit.exe"; }
        public static string eIniciarServico_ErroInicarShellLog() { return "Erro ao definir a inicialização automática: "; }
        public static string mdAtualizaMDB() { return "Erro ao atualizar a versão no banco de dados: "; }
        public static string atualizarVersao_DBERRO() { return "DBERRO"; }
        public static string atualizarVersao_ComentariosCorrigir() { return @"/\*.*?\*/"; }
        public static string atualizarVersao_ERROversao() { return "0"; }
        public static string atualizarTextoLog() { return "Erro ao carregar os dados da versão: "; }
        public static string tratarLinhaRetornarVersao() { return "0"; }
        public static string verificarEINTEGRACAO_ING_C_VERSAO() { return "0"; }
        public static string verificarEINTEGRACAO_ING_VERSAO() { return "1"; }
    }

    /// <summary>
    /// Textos das caixas de diálogo.
    /// </summary>
    public static class MensagensDialogoTexto
    {
        public static string eIniciarServico_Checkbox() { return "/iniciarservico"; }
        public static string eIniciarServico_EAcessoNegado() { return "Acesso negado ao definir a inicialização automática. Execute o Busca NF-e como administrador."; }
        public static string tratarArgumentosMensagem() { return "Parâmetros de conexão com o banco de dados inválidos. Informe o caminho do banco e a condição de consulta."; }
        public static string tratarWebServices_Mensagem() { return "A integração com o web service não está instalada nesta versão do banco de dados."; }
        public static string conectaBD_msgErro() { return "Não foi possível conectar ao banco de dados."; }
        public static string conectaBancoDados_ErroNomeBanco() { return "database name"; }
        public static string conectaBancoDados_NomeBanco() { return "O banco de dados informado não é válido para esta versão do Busca NF-e."; }
        public static string conectaBancoDados_Mensagem() { return "Erro ao conectar ao banco de dados."; }
        public static string atualizarVersao_RestauracaoBDErroMsg() { return "Não foi possível atualizar a versão do banco de dados restaurado."; }
        public static string atualizarVersao_ErroBDMensagem() { return "Não foi possível ler a versão do banco de dados."; }
        /// <summary>
        /// This text ends with a space and the next one starts with a space, so a version placed
        /// between them reads as one sentence, as in "versão 7.11 do Busca NF-e".
        /// </summary>
        public static string atualizarVersao_NovaVersaoInstalada() { return "É necessário instalar a versão "; }
        public static string atualizarVersao_Mensagem() { return " do Busca NF-e para utilizar este banco de dados."; }
        public static string atualizarVersao_ErroAtualizarVersao() { return "Erro ao atualizar a versão do banco de dados: "; }
        public static string atualizarVersao_COMENTARIOSUBSTITUIR() { return "Erro ao carregar os dados da versão: "; }
    }

    /// <summary>
    /// Textos da interface.
    /// </summary>
    public static class MensagensInterfaceTexto
    {
        /// <summary>
        /// FuncoesConfiguracao.setIniciarServicoAutomatico compares the chosen option with this
        /// text: an exact match writes "1" to IniciaAutomaticamente in the INI, and any other text
        /// writes "0".
        /// </summary>
        public static string eIniciarDepoisLogon() { return "Iniciar depois do logon"; }

        // Janela principal de outra versão (FormularioAplicacaoPrincipal) e seus botões (ControleBotaoCW)
        public static string telaPrincipalText() { return "Busca NF-e"; }
        public static string telaPrincipalBalloonTipTitle() { return "Busca NF-e"; }
        public static string telaPrincipalBalloonTipText() { return "O Busca NF-e continua em execução. Para exibir a janela, dê um duplo clique neste ícone."; }
        public static string telaPrincipalPP() { return "painelPrincipal"; }
        /// <summary>
        /// The resource key that FormPrincipal reads with GetObject for the window icon.
        /// </summary>
        public static string telaPrincipalThis() { return "$this.Icon"; }
        public static string telaPrincipalFormularioAplicacaoPrincipal() { return "FormularioAplicacaoPrincipal"; }
        public static string getControleBotaoCW() { return "ControleBotaoCW"; }
        public static string Iniciar() { return "&Iniciar"; }
        public static string Sair() { return "&Sair"; }
        public static string Configurar() { return "&Configurar"; }

        // Quadro do período de envio das notas (QuadroPeriodoEnvioCW); os tipos de envio são os do quadro (F e D)
        public static string eEnvioTodos() { return "F"; }
        public static string eEnvioPeriodo() { return "D"; }
        public static string QuadroPeriodoNome() { return "QuadroPeriodoEnvio"; }
        public static string QuadroPeriodoName() { return "groupBoxPeriodoEnvio"; }
        public static string QuadroPeriodoText() { return "Período de envio das notas"; }
        public static string QuadroPeriodoLabelName() { return "labelSeparador"; }
        public static string QuadroPeriodoLabelText() { return "às"; }
        /// <summary>
        /// Custom DateTimePicker format for 24-hour hours and minutes, so two in the afternoon
        /// shows as 14:00 and no date is shown.
        /// </summary>
        public static string QuadroPeriodoCustomFormat() { return "HH:mm"; }
        public static string QuadroPeriodoInicioName() { return "dateTimePickerInicio"; }
        public static string QuadroPeriodoFimName() { return "dateTimePickerFim"; }
        public static string QuadroPeriodoRadioButtonTodosName() { return "radioButtonTodos"; }
        public static string QuadroPeriodoRadioButtonTodosText() { return "Enviar as notas a qualquer horário"; }
        public static string QuadroPeriodoRadioButtonPeriodoName() { return "radioButtonPeriodo"; }
        public static string QuadroPeriodoRadioButtonPeriodoText() { return "Enviar no período:"; }
    }

    /// <summary>
    /// Consultas do banco do escritório (Sybase) usadas na verificação de versões.
    /// </summary>
    public static class MensagensBancodeDados
    {
        /// <summary>
        /// Each query is paired with the table name in the method that follows it, which is used as
        /// the name of the returned data.
        /// </summary>
        public static string atualizarVersao_QueryCarregarVersaoInt() { return "SELECT VERSAO_ATUAL FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"; }
        public static string atualizarVersao_QueryCarregarVersaoVB() { return "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"; }
        /// <summary>
        /// trataBase.doEstrutura runs this same query with this table name. If the query fails, it
        /// creates the Busca NF-e tables from the embedded script.
        /// </summary>
        public static string verificarEINTEGRACAO_ING_BELMELIO_QueryVersaoInt() { return "SELECT VERSAO FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO"; }
        public static string verificarEINTEGRACAO_ING_BELMELIO_QueryVersaoVB() { return "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO"; }
    }
}

namespace Uteis
{
    /// <summary>
    /// Outros textos da aplicação.
    /// </summary>
    public static class MensagensOutrosTexto
    {
        /// <summary>
        /// Titles for the two modes told apart by FuncoesBasicas.cwBoxE: escritório when the office
        /// command line is present, cliente otherwise.
        /// </summary>
        public static string telaInicialBoxETitulo() { return "Busca NF-e Escritório"; }
        public static string telaInicialShellTitulo() { return "Busca NF-e Cliente"; }
    }
}
