namespace Importacao_NFe_BelmeLio_Cliente.Comunicacao
{
    using System;
    using DadosRetorno = ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno;

    /// <summary>
    /// Identification is filled in after the first connection, not in the constructor.
    /// </summary>
    public abstract class ThreadEnviaCliente : ServicoComunicadorWeb.ComunicadorWeb.ThreadBaseEnviaCW
    {
        #region Atributos

        protected DadosRetorno iDadosRetornoServidor;

        #endregion Atributos

        #region Construtor

        public ThreadEnviaCliente(string aEnderecoServidorNF, int aPortaServidorNF) : base(aEnderecoServidorNF, aPortaServidorNF, false, b.af.랿())
        {

        }

        /// <summary>
        /// Configura o identificador, o número de série e a versão do cliente que serão enviados nas requisições.
        /// </summary>
        protected override void depoisPrimeiraConexao()
        {
            base.depoisPrimeiraConexao();

            icControleComunicacaoCliente.CodigoIdentificador = Convert.ToInt64(ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador);

            // The client always sends serial 0, whereas the office thread reads its serial from
            // the database.
            icControleComunicacaoCliente.NumeroSerie = 0;

            icControleComunicacaoCliente.Versao = b.af.럏랰();  //Insere no objeto para ser enviado na requisição ao servidor.
        }

        #endregion Construtor

        /// <summary>
        /// Processa a Thread dos clientes.
        /// </summary>
        protected override void processoThread()
        {
            if (global::랫.랫.럡())
            {
                #region Requisição Inicial
                // This runs only when 랫.랫.럡() is true; otherwise iDadosRetornoServidor keeps its
                // previous value.
                iDadosRetornoServidor = icControleComunicacaoCliente.랫();   //Resposta do servidor da NF-e.
                #endregion
            }
        }

        protected override void carregaDadosConfiguracao()
        {
            carregaEmpresas();
        }

        protected override void carregaDadosConsulta()
        {
            defineCNPJ();
            carregaNotas();
        }

        
        protected override void setDadosProxy(bool abHabilitarProxy, string asProxyAddress, int aiProxyPort, string asProxyUser, string asProxyPassword, string asProxyDomain)
        {
            // A false flag leaves any proxy set earlier in place, because setProxy never clears
            // it. The domain argument is unused.
            if (abHabilitarProxy)
            icControleComunicacaoCliente.setProxy(asProxyAddress, aiProxyPort, asProxyUser, asProxyPassword);
            
        }

        #region Virtual Methods
        protected override void carregaCertificados()
        {
            //Thread do cliente não carrega os certificados
        }
        #endregion

    }
}
