namespace Importacao_NFe_BelmeLio_Cliente.Comunicacao
{
    /// <summary>
    /// Base for the office and client communication classes. Every send ends in enviarRequisicao. A
    /// missing URI or a non-200 status comes back as a DadosRetorno with codigo -3 instead of an
    /// exception, but an exception while parsing a 200 body still propagates.
    /// </summary>
    public abstract class ControleComunicacao
    {
        #region Constantes

        /// <summary>
        ///  URL padrão do gerenciador de conexão.
        /// </summary>
        private const string URL_GERENCIADOR_PADRAO = "https://gerenciador.example/gerenciador/request";

        /// <summary>
        /// Protocolo utilizado na requisição ao gerenciador de conexão.
        /// </summary>
        private const string PROTOCOLO = "https://";

        #endregion Constantes

        #region Get's e set's

        /// <summary>
        /// Identificador do servidor que o cliente ou escritório se identifica ao se registrar na nuvem.
        /// </summary>
        private long ilCodigoIdentificador;

        private long ilNumeroSerie;

        private string isVersao;

        public long CodigoIdentificador
        {
            get { return ilCodigoIdentificador; }
            set { this.ilCodigoIdentificador = value; }
        }

        public long NumeroSerie
        {
            get { return ilNumeroSerie; }
            set { this.ilNumeroSerie = value; }
        }

        /// <summary>
        /// Versão do gerenciador de conexão.
        /// </summary>
        public string Versao
        {
            get { return isVersao; }
            set { this.isVersao = value; }
        }
        #endregion Get's e set's

        #region Construtores

        public ControleComunicacao()
        {
            global::랫.랫.랧(true); //Leitura do arquivo de parâmetros.
           
            this.carregarEnderecoGerenciador();   //Carrega o endereço do gerenciador.
        }

        #endregion Construtores

        #region Métodos

        /// <summary>
        /// A null or empty address from 랫.랜.랫 is replaced by the b.af fallback before it is passed
        /// to 랫.랫.렉.
        /// </summary>
        private void carregarEnderecoGerenciador() 
        {
            string lsEnderecoGerenciador = global::랫.랜.랫(true);

            if (string.IsNullOrEmpty(lsEnderecoGerenciador))
            {
                lsEnderecoGerenciador = b.af.럏럐();
            }

            global::랫.랫.렉(lsEnderecoGerenciador);   //Informa o endereço do gerenciador que será utilizado para enviar as requisições. 
        }

        #region Envio e recebimento de dados para a Cloud

        /// <summary>
        /// Método que gera a classe de requisição ao gerenciador de conexões a partir do gerador de NF-e.
        /// </summary>
        /// <param name="aiTipo">Tipo de requisição.</param>
        /// <returns></returns>
        protected ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador criarRequisicaoGerenciador(int aiTipo)
        {
            // Identification is copied when the request is built, so later property changes do not
            // affect a request that already exists.
            return new ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador
            {
                codigoIdentificador = this.CodigoIdentificador,
                numeroSerie = this.NumeroSerie,
                versao = this.Versao,
                tipo = aiTipo
            }; 
        }

        /// <summary>
        /// Método que gera a classe de requisição ao servidor a partir do gerador de NF-e.
        /// </summary>
        /// <param name="aiTipo">Tipo de requisição.</param>
        /// <returns></returns>
        protected ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor criarRequisicaoServidor(int aiTipo)
        {
            // No version is set here; only the manager request type has a versao field.
            return new ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor
            {
                codigoIdentificador = this.CodigoIdentificador,
                numeroSerie = this.NumeroSerie,
                tipo = aiTipo
            };
        }

        #region Requisições ao gerenciador de conexão

        /// <summary>
        /// Método que encapsula todo o processo de requisição por meio dos métodos de envio com conteúdo serializado.
        /// </summary>
        /// <param name="aiTipo">Tipo de requisição.</param>
        /// <returns></returns>
        protected ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno requisitarGerenciador(int aiTipo)
        {
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador lDadosRequisicaoGerenciador = this.criarRequisicaoGerenciador(aiTipo);

            return this.enviarGerenciador(lDadosRequisicaoGerenciador);
        }

        /// <summary>
        /// Método reescrito para padronizar o retorno da requisição a partir do enviarSerializado.
        /// </summary>
        /// <param name="aDadosRequisicaoGerenciador">DadosRequisição que será serializado para requisição.</param>
        /// <returns></returns>
        protected ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno enviarGerenciador(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador aDadosRequisicaoGerenciador)
        {
            return this.enviarSerializado(aDadosRequisicaoGerenciador, global::랫.랫.렉());
        }

        /// <summary>
        /// Método responsável por codificar os dados convertidos para uma requisição do gerenciador.
        /// </summary>
        /// <param name="asDadosConvertidos">Dados convertidos que serão enviados na requisição.</param>
        /// <returns></returns>
        public ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno enviarGerenciador(string asDadosConvertidos)
        {
            return this.enviarRequisicao(asDadosConvertidos, global::랫.랫.렉());
        }

        /// <summary>
        /// Método reescrito para poder aceitar uma URI específica, diferente do padrão.
        /// </summary>
        /// <param name="asDados">Dados que serão enviados na requisição.</param>
        /// <param name="asURI">URI que será utilizado na requisição.</param>
        /// <returns></returns>
        public ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno enviar(string asDados, string asURI)
        {
            // This is the only send path where the caller picks the URI. The gerenciador and
            // servidor overloads always take theirs from 랫.랫.
            return this.enviarRequisicao(asDados, asURI);
        }

        #endregion Requisições ao gerenciador de conexão

        #region Requisições ao Servidor

        /// <summary>
        /// Método que encapsula todo o processo de requisição por meio dos métodos de envio com conteúdo serializado.
        /// </summary>
        /// <param name="aiTipo">Tipo de conexão ao servidor.</param>
        /// <returns></returns>
        protected ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno requisitarServidor(int aiTipo)
        {
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor lDadosRequisicaoServidor = this.criarRequisicaoServidor(aiTipo);

            return this.enviarServidor(lDadosRequisicaoServidor);
        }

        /// <summary>
        /// Método reescrito para padronizar o retorno da requisição a partir do enviarSerializado.
        /// </summary>
        /// <param name="aDadosRequisicaoServidor">DadosRequisição que será serializado para requisição.</param>
        /// <returns></returns>
        protected ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno enviarServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor aDadosRequisicaoServidor)
        {
            return this.enviarSerializado(aDadosRequisicaoServidor, global::랫.랫.럏());
        }

        /// <summary>
        /// Método responsável por codificar os dados convertidos para uma requisição do servidor.
        /// </summary>
        /// <param name="asDadosConvertidos">Dados convertidos que serão enviados na requisição.</param>
        /// <returns></returns>
        public ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno enviarServidor(string asDadosConvertidos)
        {
            return this.enviarRequisicao(asDadosConvertidos, global::랫.랫.럏());
        }

        #endregion Requisições ao Servidor

        /// <summary>
        /// Método responsável por enviar uma requisição informando o conteúdo de acordo com a classe dados. 
        /// </summary>
        /// <param name="aDadosXML">Classe de dados que será serializada para envio da requisição.</param>
        /// <param name="asURI">URI que será utilizado na requisição.</param>
        /// <returns></returns>
        private ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno enviarSerializado(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosXML aDadosXML, string asURI)
        {
            // aDadosXML must not be null. toXML serializes the runtime type, so subclass fields
            // such as quantidade_empresas or chaveNota are included.
            return this.enviarRequisicao(aDadosXML.toXML(), asURI);
        }

        /// <summary>
        /// Método padrão para realizar requisições ao gerenciador de conexões.
        /// </summary>
        /// <param name="asDadosConvertidos">Dados que serão enviados na requisição.</param>
        /// <param name="asURI">URI que será utilizado na requisição.</param>
        /// <returns></returns>
        private ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno enviarRequisicao(string asDadosConvertidos, string asURI)
        {
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno lDadosRetorno = null;
            // A null URI yields codigo -3 without any request being made. An empty URI is not
            // caught here; it just gets the protocol prefixed.
            if (asURI == null)
            {
                lDadosRetorno = new ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno();
                lDadosRetorno.codigo = -3;
                lDadosRetorno.mensagem = b.af.렉럯();
            }
            else
            {
                // Addresses may arrive with or without the protocol, so the prefix is added only
                // when it is missing.
                if (!asURI.StartsWith(b.af.렉럦()))    //Verifica se o início do endereço começa com o protocolo.
                {
                    asURI = b.af.렉럦() + asURI;   //Realiza a concatenação do protocolo onde faz parte obrigatoriamente do endereço.
                }

                Internet.Requisicao lRequisicao = new Internet.Requisicao(asURI);  //Cria o objeto que será utilizado para a requisição.
                // Embedded newlines are replaced first and one is appended afterwards, so the body
                // ends with a single Environment.NewLine. Swapping the two lines would also
                // replace that terminator. A null payload throws here.
                asDadosConvertidos = asDadosConvertidos.Replace(System.Environment.NewLine, b.af.랿());
                asDadosConvertidos += System.Environment.NewLine;

                lRequisicao.Method = Internet.Requisicao.EMethod.Post;

                lRequisicao.ContentType = b.af.렉랣();

                lRequisicao.PostData = asDadosConvertidos;   //Insere os dados a serem enviados na requisição.

                Internet.RequisicaoResposta lRequisicaoResposta = lRequisicao.ExecutaRequisicao(true, false); //Realiza a requisição e retorna a resposta.

                //Ao obter a resposta verificamos se a mesma foi positiva, caso sim realizamos a deserialização e atribuímos ao objeto de Retorno.
                if (lRequisicaoResposta.StatusCode == System.Convert.ToInt16(System.Net.HttpStatusCode.OK))
                {
                    lDadosRetorno = ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosXML.fromXML<ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno>(lRequisicaoResposta.Conteudo);
                }
                else //Caso a requisição não tenha retornado sucesso, atribuimos ao objeto de Retorno os valores da requisição.
                {
                    lDadosRetorno = new ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno();
                    lDadosRetorno.codigo = -3;
                    // The message carries the numeric status and the raw response body, joined by
                    // the b.af separator.
                    lDadosRetorno.mensagem = b.af.렉렇() + lRequisicaoResposta.StatusCode.ToString() + b.af.럶() + lRequisicaoResposta.Conteudo;
                    global::랫.랫.랧(true);    //Reler as configurações do arquivo ini.
                }
            }
            return lDadosRetorno;
        }

        /// <summary>
        /// Método específico que envia e realiza os tratamentos para obtenção dos dados do gerenciador de conexão. 
        /// </summary>
        /// <param name="aDadosRequisicaoGerenciador">DadosRequisição que será serializado para requisição.</param>
        /// <returns></returns>
        public ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno obterServidorGerenciador(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador aDadosRequisicaoGerenciador)
        {
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno lDadosRetorno = this.enviarGerenciador(aDadosRequisicaoGerenciador);

            // On success, ip must not be null, otherwise StartsWith throws. On any other code
            // nothing is registered and the result is returned unchanged.
            if (lDadosRetorno.codigo == ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno.RETORNO_SUCESSO)
            {
                // An ip that already starts with the protocol is passed on as it is, without the
                // b.af suffix that the other branch appends.
                if (!lDadosRetorno.ip.StartsWith(b.af.렉럦()))   //Verifica se o início do endereço começa com o protocolo.
                {
                    lDadosRetorno.ip = b.af.렉럦() + lDadosRetorno.ip + b.af.렉럋(); //Realiza a concatenação do protocolo onde faz parte obrigatoriamente do endereço.
                }
                global::랫.랫.럏(lDadosRetorno.ip); //Informa o endereço do servidor que será utilizado para enviar as requisições.

                global::랫.랫.랧(false);    //Reler as configurações do arquivo ini.
            }

            return lDadosRetorno;
        }

        #endregion Envio e recebimento de dados da Cloud

        /// <summary>
        /// The values go into static fields of Internet.DadosProxy, so they apply to the whole
        /// process. This method can only turn the proxy on, never off, and does nothing when
        /// 랫.랫.럾() is true.
        /// </summary>
        public void setProxy(string aEndereco, int aPorta, string aUsuario, string aSenha)
        {
            if (!global::랫.랫.럾())
            {
                Internet.DadosProxy.ibUtilizaProxy = true;
                Internet.DadosProxy.iiPorta = aPorta;
                Internet.DadosProxy.isEndereco = aEndereco;
                Internet.DadosProxy.isUsuario = aUsuario;
                Internet.DadosProxy.isSenha = aSenha;
            }
        } 

        #endregion Métodos
    }
}
