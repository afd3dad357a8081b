using System;
using System.IO;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ImportacaoNFeBelmeLio
{
    /// <summary>
    /// Valores globais da aplicação visual: modo (escritório ou cliente), pastas, banco e argumentos de execução.
    /// </summary>
    public static class FuncoesBasicas
    {
        /// <summary>
        /// Substituted for {0} in the embedded structure script by trataBase.doEstrutura.
        /// </summary>
        public const string Versao = "7.11";

        private static string isDiretorioDestino = "";
        private static string isNomeAplicacaoEmpresa = "";
        private static string isImportarArquivoXMLBanco = "";
        private static string isBDBancoRetornoSQLWhere = "";
        private static string isStatusVincula = "";
        private static bool ibConexaoImportarArquivoXMLCarregar;
        private static bool ibExecutarInicializacao;
        private static bool ibLiberadoIniciarServicoManual;

        /// <summary>
        /// Modo escritório (Box-e): a aplicação foi chamada com a linha de comando do escritório,
        /// a conexão com o banco do sistema contábil (ver FormularioPrincipal.tratarArgumentos).
        /// Sem ela a aplicação é o Busca NF-e Cliente.
        /// </summary>
        public static bool cwBoxE = isLinhaComandoEscritorio(Environment.GetCommandLineArgs());

        public static bool isLinhaComandoEscritorio(string[] asArgumentos)
        {
            // GetCommandLineArgs includes the executable path as its first item, and the joined
            // text is searched as a whole. So the marker matches inside any argument, the path
            // included.
            return String.Join(" ", asArgumentos).IndexOf(UtilsCW.comandosLinhaExecucao()[0]) >= 0;
        }

        public static void setNomeAplicacaoEmpresa(string asNome) { isNomeAplicacaoEmpresa = asNome; }
        public static string getNomeAplicacaoEmpresa() { return isNomeAplicacaoEmpresa; }

        public static void setDiretorioDestino(string asDiretorio) { isDiretorioDestino = asDiretorio; }
        public static string getDiretorioDestino() { return isDiretorioDestino; }

        /// <summary>
        /// Pasta do banco de dados do cliente (ao lado do executável)
        /// </summary>
        public static string getDiretorioBanco()
        {
            // Ends with one separator so file names can be appended directly, as with "restaurado"
            // and "Contabil.db".
            return UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar;
        }

        public static void setImportarArquivoXMLBanco(string asConexao) { isImportarArquivoXMLBanco = asConexao; }
        public static string getImportarArquivoXMLBanco() { return isImportarArquivoXMLBanco; }

        public static void setBDBancoRetornoSQLWhere(string asWhere) { isBDBancoRetornoSQLWhere = asWhere; }
        public static string getBDBancoRetornoSQLWhere() { return isBDBancoRetornoSQLWhere; }

        /// <summary>
        /// Devolve o acesso do usuário interno ao banco do escritório, quando a senha dele foi recusada
        /// </summary>
        public static string getExportarArquivoXMLBancoBackup()
        {
            return "GRANT CONNECT TO " + Uteis.ApplicationCW.getUsuario_Interno() + " IDENTIFIED BY '" + Uteis.ApplicationCW.getSenha_Interna() + "'";
        }

        public static void setStatusVincula(string asStatus) { isStatusVincula = asStatus; }

        public static void setConexaoImportarArquivoXMLCarregar(bool abCarregar) { ibConexaoImportarArquivoXMLCarregar = abCarregar; }
        public static bool isConexaoImportarArquivoXMLCarregar() { return ibConexaoImportarArquivoXMLCarregar; }

        public static void setExecutarInicializacao(bool abExecutar) { ibExecutarInicializacao = abExecutar; }
        public static bool isExecutarInicializacao() { return ibExecutarInicializacao; }

        public static void setBoolLiberadoIniciarServicoManual(bool abLiberado) { ibLiberadoIniciarServicoManual = abLiberado; }

        /// <summary>
        /// O banco foi restaurado de uma cópia: a marca é o arquivo "restaurado" ao lado do banco
        /// </summary>
        public static bool isRestauracaoBD()
        {
            // The marker is a file named exactly "restaurado", with no extension, in the database
            // folder. Only its presence counts.
            return File.Exists(getDiretorioBanco() + "restaurado");
        }

        /// <summary>
        /// O instalador já gravou o cadastro (o arquivo de configuração existe)
        /// </summary>
        public static bool isCadastroRealizado()
        {
            // Only presence is checked, not the content.
            return File.Exists(UtilsCW.getCaminhoINI());
        }

        /// <summary>
        /// Restauração de MDF-e (importador de XML de outra versão): o Busca NF-e não trata MDF-e
        /// </summary>
        public static bool PermiteRestaurarMDFe()
        {
            // Always false in this application.
            return false;
        }
    }

    /// <summary>
    /// Preparação da configuração (INI ao lado do executável) e dos valores globais antes da tela principal.
    /// </summary>
    public static class FuncoesConfiguracao
    {
        /// <summary>
        /// Cria o arquivo de configuração de uma instalação nova
        /// </summary>
        public static void preCarregarIndexMDB()
        {
            // New installation defaults: log off and no automatic start, both under the same
            // section.
            IniFile loIni = new IniFile(UtilsCW.getCaminhoINI());
            loIni.Write("GerarLog", "0", ControleINI.INIFILE_WEBSERVICEBELMELIO);
            loIni.Write("IniciaAutomaticamente", "0", ControleINI.INIFILE_WEBSERVICEBELMELIO);
        }

        /// <summary>
        /// Lê da linha de comando o pedido de iniciar o processo ao abrir
        /// </summary>
        public static void doCarregaCmdParams(string asArgumentos)
        {
            // A plain case-sensitive substring test on the whole argument text. A null text
            // throws.
            FuncoesBasicas.setExecutarInicializacao(asArgumentos.IndexOf(UtilsCW.comandosLinhaExecucao()[2]) >= 0);
        }

        /// <summary>
        /// Valores globais que o motor lê: pasta e log da aplicação, modo escritório
        /// </summary>
        public static void preCarregarGlobais()
        {
            global::Servico.DadosAplicacao.isDiretorioAplicacao = UtilsCW.getCaminhoExe();
            // Copies the value set just above, so the log goes to the executable folder. Keep this
            // line after that one.
            global::Servico.DadosAplicacao.isCaminhoLogAplicacao = global::Servico.DadosAplicacao.isDiretorioAplicacao;
            global::Servico.DadosAplicacao.ibEscritorio = FuncoesBasicas.cwBoxE;
            // Order matters here. In office mode, setImportarArquivoXMLBanco must already have
            // been called. In client mode the value is the file path, e.g. exe folder + separator
            // + "Contabil.db".
            global::Servico.DadosAplicacao.isConexao = FuncoesBasicas.cwBoxE ? FuncoesBasicas.getImportarArquivoXMLBanco() : FuncoesBasicas.getDiretorioBanco() + Uteis.ApplicationCW.getNomeMDB();
            ControleINI.defineGeracaoLog();
        }

        /// <summary>
        /// Grava no INI se o processo inicia junto com o logon do usuário
        /// </summary>
        public static void setIniciarServicoAutomatico(string asTipo)
        {
            IniFile loIni = new IniFile(UtilsCW.getCaminhoINI());
            // Only the exact text of eIniciarDepoisLogon writes "1". Any other value, including
            // null, writes "0".
            loIni.Write("IniciaAutomaticamente", asTipo == MensagensInterfaceTexto.eIniciarDepoisLogon() ? "1" : "0", ControleINI.INIFILE_WEBSERVICEBELMELIO);
        }

        /// <summary>
        /// O banco do cliente existe ao lado do executável
        /// </summary>
        public static bool localizarCaminhoBanco()
        {
            return File.Exists(FuncoesBasicas.getDiretorioBanco() + Uteis.ApplicationCW.getNomeMDB());
        }
    }
}
