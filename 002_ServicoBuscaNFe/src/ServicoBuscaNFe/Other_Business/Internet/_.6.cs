/*
 * Request sent to the local address, also used as the item type of a DadosLote. The Busca
 * constants are operation codes that CriarRequisicaoCliente stores in the inherited 썼쎀, and
 * ClienteBuscaNFe uses 2, 4, 5, 6 and 7. Replies may embed a serialized instance, which
 * ExtrairRequisicaoCliente rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace 쎦
{
	[XmlRoot("dadosRequisicaoCliente")]
	public class DadosRequisicaoCliente : RequisicaoBase
	{
		#region buscas
		public const int BuscaTipo1 = 1;
		public const int BuscaDocumentos = 2;
		public const int BuscaTipo3 = 3;
		public const int BuscaEmpresas = 4;
		public const int BuscaRetornoNotas = 5;
		public const int BuscaRetornoLotes = 6;
		public const int BuscaRequisicao = 7;
		public const int BuscaTipo8 = 8;
        #endregion

        #region tipos de servico upload
        public const int UploadPadrao = 1;
        public const int UploadLote = 2;
        #endregion

        #region Atributos
        private int versaoServico;
		private String chave;

		private String idCallback;

		private String requisicao;

		private int tipoBusca;

		/// <summary>
		/// Separate from the inherited field of the same name: this one backs 썼쎘, while the
		/// operation code lives in RequisicaoBase.썼쎀.
		/// </summary>
		private int tipoServico;

		private bool reprocessar;

		/// <summary>
		/// Written as a "ListaEmpresas" element with one "empresa" child per company;
		/// EnviarListaEmpresas fills it.
		/// </summary>
		[XmlArray("ListaEmpresas")]
		[XmlArrayItem(typeof(Empresa), ElementName = "empresa")]
		public List<Empresa> cnpjs;
        #endregion
        #region Construtor
		public DadosRequisicaoCliente() {
			// Both the upload type and the version start at UploadPadrao, which is 1.
			tipoServico = UploadPadrao;
			versaoServico = UploadPadrao;
			cnpjs = new List<Empresa>(); 
		}
        #endregion

        #region Getters and Setters

        [XmlElement]
        public int 썼쌯
        {
            get => versaoServico;
            set => versaoServico = value;
        }

        /// <summary>
        /// In replies read by ExtrairRequisicaoCliente this arrives as Base64 of compressed bytes
        /// and is replaced by the decoded text.
        /// </summary>
        [XmlElement]
        public string 썼쎩
        {
            get => chave;
            set => chave = value;
        }

        [XmlElement]
        public string 썼쎠
        {
            get => idCallback;
            set => idCallback = value;
        }

        [XmlElement]
        public string 썼쌴
        {
            get => requisicao;
            set => requisicao = value;
        }

        [XmlElement]
        public int 썼쎃
        {
            get => tipoBusca;
            set => tipoBusca = value;
        }

        [XmlElement]
        public int 썼쎘
        {
            get => tipoServico;
            set => tipoServico = value;
        }

        [XmlElement]
        public bool 썼쎂
        {
            get => reprocessar;
            set => reprocessar = value;
        }
        #endregion
    }

}
