/*
 * Holds process-wide settings for the importer in private static fields, each read and written
 * through a pair of same-named static methods, plus a few helpers that depend on them. Nothing is
 * synchronized, so every caller and thread sees and overwrites the same values. Fields keep their
 * defaults (null or false) until some startup code sets them. The version checks read a value from
 * an INI file and compare it with the current version text. The workstation helpers join fixed
 * text fragments with environment data and the stored MAC string.
 */
using System;
using Recursos;

namespace ImportadorNFeBelmeLioCliente
{
    public static class Utils
    {
        /// <summary>
        /// Public mutable field used directly rather than through an accessor pair; it starts false
        /// and is shared by every caller.
        /// </summary>
        public static bool emProcessamento;
        /// <summary>
        /// String constants shared with other code; nothing in this class reads them.
        /// </summary>
        public const string CHAVE_USUARIO_BELMELIO = "USUARIO_BELMELIO";
        public const string CHAVE_SENHA_BELMELIO = "PORTALFEDPASSWORDSISDBA";
        public const string CHAVE_SENHA_BUSCA = "BUSDOMPASSWORDSISDBA";
        /// <summary>
        /// Both version values are compile-time constants, so assemblies that reference them get
        /// the value baked in at their own build and must be rebuilt when these change.
        /// </summary>
        public const string VERSAO = "7.11";
        public const int VERSAO_NUMERO = 11;

        #region Dados Operacionais

        /// <summary>
        /// Backing stores for paths and names; all start as null, so readers must handle null until
        /// the matching setter has run.
        /// </summary>
        private static string _caminho;
        private static string _caminho2;
        private static string _host;
        private static string _purge;
        private static string _usuarioExecucao;
        private static string _diret;
        private static string _pastaDadosAplicativo;
        private static string _certinstal;
        private static string _dretlog;

        #endregion

        #region Propriedades Operacionais

        // Propriedades de Operacao
        private static bool _depurar;
        /// <summary>
        /// Operating flags, all false until set; _mac and _versaoBusca are the only strings in this
        /// group.
        /// </summary>
        private static bool _rodarServico;
        private static bool _enviada;
        private static bool _purgeTotal;
        private static bool _gravarLogBanco;
        private static bool _verificarteste;
        private static bool _verificarcertificado;
        private static bool _inicioexecucao;
        private static bool _atualizacaoPendente;
        private static bool _converterXMLToTXT;
        private static bool _buscarNotas;
        private static bool _exibirTela;
        private static string _mac;
        private static bool _modoTeste;
        private static bool _servicoAtivo;
        private static string _versaoBusca;

        #endregion

        /// <summary>
        /// Each setting uses an overload pair: the parameterless form returns the field and the
        /// one-argument form replaces it with no validation, so null or an empty string is stored
        /// as given.
        /// </summary>
        public static string caminho()
        {
            return _caminho;
        }

        public static void caminho(string value)
        {
            _caminho = value;
        }

        public static string caminho2()
        {
            return _caminho2;
        }

        public static void caminho2(string value)
        {
            _caminho2 = value;
        }

        public static string host()
        {
            return _host;
        }

        public static void host(string value)
        {
            _host = value;
        }

        public static string purge()
        {
            return _purge;
        }

        public static void purge(string value)
        {
            _purge = value;
        }

        public static string usuarioexec()
        {
            return _usuarioExecucao;
        }

        public static void usuarioexec(string value)
        {
            _usuarioExecucao = value;
        }

        public static string dretxml()
        {
            return _diret;
        }

        public static void dretxml(string value)
        {
            _diret = value;
        }

        public static string dretapp()
        {
            return _pastaDadosAplicativo;
        }

        public static void dretapp(string value)
        {
            _pastaDadosAplicativo = value;
        }

        public static string certInstal()
        {
            return _certinstal;
        }

        public static void certInstal(string value)
        {
            _certinstal = value;
        }

        public static string dretlog()
        {
            return _dretlog;
        }

        public static void dretlog(string value)
        {
            _dretlog = value;
        }

        public static bool depurar()
        {
            return _depurar;
        }

        public static void depurar(bool value)
        {
            _depurar = value;
        }

        public static bool rodarServico()
        {
            return _rodarServico;
        }

        public static void rodarServico(bool value)
        {
            _rodarServico = value;
        }

        public static bool enviada()
        {
            return _enviada;
        }

        public static void enviada(bool value)
        {
            _enviada = value;
        }

        public static bool purgeTotal()
        {
            return _purgeTotal;
        }

        public static void purgeTotal(bool value)
        {
            _purgeTotal = value;
        }

        public static bool gravarLogBanco()
        {
            return _gravarLogBanco;
        }

        public static void gravarLogBanco(bool value)
        {
            _gravarLogBanco = value;
        }

        public static bool verificarteste()
        {
            return _verificarteste;
        }

        public static void verificarteste(bool value)
        {
            _verificarteste = value;
        }

        public static bool verificarcertificado()
        {
            return _verificarcertificado;
        }

        public static void verificarcertificado(bool value)
        {
            _verificarcertificado = value;
        }

        public static bool inicioExecucao()
        {
            return _inicioexecucao;
        }

        public static void inicioExecucao(bool value)
        {
            _inicioexecucao = value;
        }

        public static bool atualizacaoPendente()
        {
            return _atualizacaoPendente;
        }

        public static void atualizacaoPendente(bool value)
        {
            _atualizacaoPendente = value;
        }

        public static bool converterXMLToTXT()
        {
            return _converterXMLToTXT;
        }

        public static void converterXMLToTXT(bool value)
        {
            _converterXMLToTXT = value;
        }

        public static bool buscarNotas()
        {
            return _buscarNotas;
        }

        public static void buscarNotas(bool value)
        {
            _buscarNotas = value;
        }

        public static bool exibirTela()
        {
            return _exibirTela;
        }

        public static void exibirTela(bool value)
        {
            _exibirTela = value;
        }

        /// <summary>
        /// The MAC value breaks the pairing pattern with separate getMac and setMac names;
        /// getEstacao reads it, so setMac should run before that call.
        /// </summary>
        public static string getMac()
        {
            return _mac;
        }

        public static void setMac(string value)
        {
            _mac = value;
        }

        public static bool modoTeste()
        {
            return _modoTeste;
        }

        public static void modoTeste(bool value)
        {
            _modoTeste = value;
        }

        public static bool servicoAtivo()
        {
            return _servicoAtivo;
        }

        public static void servicoAtivo(bool value)
        {
            _servicoAtivo = value;
        }

        /// <summary>
        /// Kept as plain text; isVersaoAtualBusca reads the INI directly and does not consult this
        /// field.
        /// </summary>
        public static string versaoBusca()
        {
            return _versaoBusca;
        }

        public static void versaoBusca(string value)
        {
            _versaoBusca = value;
        }

        #region Métodos

		/// <summary>
		/// Comparar se a versão informada é igual a vigente
		/// </summary>
		/// <returns></returns>
        public static bool isVersaoAtual()
        {
            // Reads the version key from the service INI file and returns true only when
            // compararString yields zero against Textos.versaoAtual(); any other result means the
            // installed version is treated as not current.
            return Uteis.Comum.Utils.compararString(Uteis.Comum.Utils.getValorContabilINI(Textos.caminhoIniServico(), Textos.chaveVersaoServico()), Textos.versaoAtual()) == 0;
        }

		/// <summary>
		/// Comparar se a versão informada é igual a vigente
		/// </summary>
		/// <returns></returns>
        public static bool isVersaoAtualBusca()
        {
            // Same check as isVersaoAtual but against the search component's INI path and key,
            // still compared with the same current-version text.
            return Uteis.Comum.Utils.compararString(Uteis.Comum.Utils.getValorContabilINI(Textos.caminhoIniBusca(), Textos.chaveVersaoBusca()), Textos.versaoAtual()) == 0;
        }

		/// <summary>
		/// Regerar as informações da estação de trabalho
		/// </summary>
		/// <returns>String com as informações da estação de trabalho</returns>
        public static string getEstacao()
        {
            // Concatenates label fragments with the OS version, machine name and stored MAC; if
            // setMac was never called, getMac returns null and C# string concatenation inserts
            // nothing in its place.
            return Textos.textoSistemaOperacional() + System.Environment.OSVersion.ToString() + Textos.textoMaquina() + System.Environment.MachineName + Textos.textoMac() + getMac() + Textos.textoFimEstacao();
        }

		/// <summary>
		/// Pegar dados da estação de trabalho
		/// </summary>
		/// <returns>String com dados da estação de trabalho</returns>
        public static string getDadosCompletoEstacao()
        {
            // Builds the text from nine fixed fragments in exactly this order; dadosEstacao2 is
            // appended twice, second and sixth, so reordering these calls changes the output.
            var strDadosCompleto = new System.Text.StringBuilder();
            strDadosCompleto.Append(Textos.dadosEstacao1());
            strDadosCompleto.Append(Textos.dadosEstacao2());
            strDadosCompleto.Append(Textos.dadosEstacao3());
            strDadosCompleto.Append(Textos.dadosEstacao4());
            strDadosCompleto.Append(Textos.dadosEstacao5());
            strDadosCompleto.Append(Textos.dadosEstacao2());
            strDadosCompleto.Append(Textos.dadosEstacao6());
            strDadosCompleto.Append(Textos.dadosEstacao7());
            strDadosCompleto.Append(Textos.dadosEstacao8());

            return strDadosCompleto.ToString();
        }

        #endregion
    }
}
