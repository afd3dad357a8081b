namespace ComunicadorWeb.Controles
{
    using System;
    using ServicoComunicadorWeb;
    using ServicoComunicadorWeb.ComunicadorWeb;
    using ServicoComunicadorWeb.ComunicacaoServidor;

    /// <summary> situação do Busca NF-e Cliente durante a execução da tela </summary>
    public static class FuncoesBuscaNFe
    {
        private static bool ibConexaoEstabelecida;
        private static bool ibServicoEstaParado;
        private static string isCodigoIdentificacaoEscritorio = "";

        public static bool getConexaoEstabelecida() { return ibConexaoEstabelecida; }
        public static void setConexaoEstabelecida(bool abConexaoEstabelecida) { ibConexaoEstabelecida = abConexaoEstabelecida; }

        public static bool getServicoEstaParado() { return ibServicoEstaParado; }
        public static void setServicoEstaParado(bool abServicoEstaParado) { ibServicoEstaParado = abServicoEstaParado; }

        public static void setCodigoIdentificacaoEscritorio(string asCodigo)
        {
            isCodigoIdentificacaoEscritorio = asCodigo;
            global::Servico.DadosAplicacao.isIdentificacaoEscritorio = asCodigo;
        }

        /// <summary> a janela está aberta (não é execução em console) </summary>
        public static bool getWPFSempreVisivel()
        {
            return !ControleRegistro.ibConsole;
        }

        /// <summary> primeira abertura depois da atualização para a versão 7.5 ou superior (marca gravada no INI pela atualização) </summary>
        public static bool setBuscaNFeCliente75Ativado()
        {
            IniFile loIni = new IniFile(UtilsCW.getCaminhoINI());
            bool lbAtualizado = loIni.Read("AtualizadoBuscaNFeCliente75", ControleINI.INIFILE_WEBSERVICEBELMELIO) == "1";
            if (lbAtualizado)
                loIni.Write("AtualizadoBuscaNFeCliente75", "0", ControleINI.INIFILE_WEBSERVICEBELMELIO);
            return lbAtualizado;
        }
    }

    /// <summary> opções do Busca NF-e Cliente gravadas no INI </summary>
    public static class FuncoesBuscaNFeCliente
    {
        public static bool getInstalarAutomaticamenteAtualizacaoBuscaNFeCliente75()
        {
            return new IniFile(UtilsCW.getCaminhoINI()).Read("InstalarAutomaticamenteAtualizacao", ControleINI.INIFILE_WEBSERVICEBELMELIO) == "1";
        }

        public static bool isDownloadXMLA3Desabilitado()
        {
            return new IniFile(UtilsCW.getCaminhoINI()).Read("DesabilitarDownloadXMLA3", ControleINI.INIFILE_WEBSERVICEBELMELIO) == "1";
        }
    }

    /// <summary> utilitários do Busca NF-e Cliente </summary>
    public static class FuncoesUtilitarias
    {
        /// <summary> 1: a aplicação foi iniciada pelo sistema junto com o logon (inicialização automática); 2: pelo usuário </summary>
        public static int TipoUsuarioSistema()
        {
            return ControleINI.getIniciaAutomaticamente() == 1 ? 1 : 2;
        }

        /// <summary> endereço do gerenciador do Busca NF-e (principal ou o alternativo) </summary>
        public static string getEnderecoServidor(bool abPrincipal)
        {
            return ControleINI.getURLGerenciadorBuscaNFe(abPrincipal);
        }
    }

    /// <summary> validações do Busca NF-e Cliente </summary>
    public static class UtilsValidacaoBuscaNFe
    {
        /// <summary> o código de identificação do escritório confere com o seu dígito verificador </summary>
        public static bool validaCodigoIdentificador(string asCodigoIdentificacao)
        {
            return ControleNumeroSerie.ValidarIdentificador(asCodigoIdentificacao);
        }
    }

    /// <summary> dados do proxy informados na guia Conexão, usados pelas requisições </summary>
    public static class Internet
    {
        public static bool STRING_USUARIO_PROXY
        {
            get { return global::Internet.DadosProxy.ibUtilizaProxy; }
            set { global::Internet.DadosProxy.ibUtilizaProxy = value; }
        }

        public static string STRING_ENDERECO_PROXY_CLIENTE
        {
            get { return global::Internet.DadosProxy.isEndereco; }
            set { global::Internet.DadosProxy.isEndereco = value; }
        }

        public static int STRING_PORTA_PROXY_CLIENTE
        {
            get { return global::Internet.DadosProxy.iiPorta; }
            set { global::Internet.DadosProxy.iiPorta = value; }
        }

        public static string STRING_USUARIO_PROXY_CLIENTE
        {
            get { return global::Internet.DadosProxy.isUsuario; }
            set { global::Internet.DadosProxy.isUsuario = value; }
        }

        public static string STRING_SENHA_PROXY_CLIENTE
        {
            get { return global::Internet.DadosProxy.isSenha; }
            set { global::Internet.DadosProxy.isSenha = value; }
        }
    }
}
