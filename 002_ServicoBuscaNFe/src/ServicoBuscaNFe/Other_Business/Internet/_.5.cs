/*
 * Request sent to the remote address. Its constants are the service codes passed to
 * CriarRequisicao, and ClienteBuscaNFe uses 3, 7, 8, 11 and 12.
 */
using System;
using System.Xml.Serialization;

namespace 쎦
{
	[XmlRoot("dadosRequisicao")]
	public class DadosRequisicao : RequisicaoBase
	{
        public const int ServicoPadrao = 1;
        public const int ServicoEnderecoServidor = 3;
        public const int ServicoNotasRecebidas = 7;
        public const int ServicoLotesRecebidos = 8;
        public const int ServicoTipo11 = 11;
        public const int ServicoTipo12 = 12;
        public const int ServicoTipo13 = 13;
        public const int ServicoTipo14 = 14;
        #region atributos
        private long registros;
		private String caminhoReq;
		private String requisicao;

        #endregion

        #region Getters and Setters
        /// <summary>
        /// Carries the company count in address requests from AtualizarEnderecoServidor.
        /// </summary>
        [XmlElement] public long 썼썪 { get => registros; set => registros = value; }

        /// <summary>
        /// Receives the product value from CriarRequisicao.
        /// </summary>
        [XmlElement] public string 썼쎆 { get => caminhoReq; set => caminhoReq = value; }

        [XmlElement] public string 썼썡 { get => requisicao; set => requisicao = value; }
        #endregion
    }

}
