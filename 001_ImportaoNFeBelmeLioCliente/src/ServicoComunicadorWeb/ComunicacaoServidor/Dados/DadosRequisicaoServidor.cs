namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    using System;
    using System.Xml.Serialization;
    using listaEmpresa = System.Collections.Generic.List<DadosEmpresa>;

    /// <summary>
    /// Classe que representa o que será enviado da thread de clientes.
    /// </summary>
    [XmlRoot("dadosRequisicaoCliente")]
    public class DadosRequisicaoServidor : DadosRequisicao
    {
        #region Requisições ao servidor
        /// <summary>
        /// The XML root is dadosRequisicaoCliente whatever the class is named, and these codes
        /// travel as tipo. Changing either changes the document the server receives.
        /// </summary>
        public const int INSERIR_NOTA = 1;
        public const int BAIXAR_NOTA = 2;
        public const int CONSULTAR_NOTA = 3;
        public const int CARREGAR_EMPRESAS = 4;
        public const int REMOVER_ESCRITORIO = 5;
        public const int ATUALIZAR_KEEP_ALIVE_ESCRITORIO = 6;
        public const int MARCAR_NOTA_BAIXADA = 7;
        public const int CONSULTAR_EMPRESA = 8;
        #endregion

        #region Constantes
        public const int TIPO_NOTA_ENTRADA = 1;

        public const int TIPO_NOTA_SAIDA = 2;

        #endregion Constantes

        #region Propriedades

        [XmlElement]
        public int tipoNota { get; set; }

        /// <summary>
        /// Conteúdo (Codificado e compactado) das NF-e's vindas dos downloads.
        /// </summary>
        [XmlElement]
        public String conteudo { get; set; }

        /// <summary>
        /// CNPJ da NF-e ou CNPJ de controle para o escritório.
        /// </summary>
        [XmlElement]
        public String cnpj { get; set; }

        /// <summary>
        /// Chave da NF-e.
        /// </summary>
        [XmlElement]
        public String chaveNota { get; set; }

        /// <summary>
        /// Situação da NF-e.
        /// </summary>
        [XmlElement]
        public int situacaoNota { get; set; }

        /// <summary>
        /// This is a public field, which XmlSerializer still writes. Because the constructor gives
        /// it an empty list, an empty ListaEmpresas element is sent when no company is added.
        /// </summary>
        [XmlArray("ListaEmpresas")]
        [XmlArrayItem(typeof(DadosEmpresa), ElementName = "empresa")]
        public listaEmpresa listaEmpresas;

        /// <summary>
        /// Modelo da NF-e.
        /// </summary>
        [XmlElement]
        public int modeloNota { get; set; }

        /// <summary>
        /// Define se a requisição é para um lote de notas ou uma nota individual.
        /// </summary>
        [XmlElement]
        public Boolean ehLote { get; set; }

        #endregion Propriedades
        /// <summary>
        /// These defaults also hold for deserialized objects whose XML omits modeloNota, tipoNota
        /// or ListaEmpresas.
        /// </summary>
        public DadosRequisicaoServidor() : base()
        {
            this.modeloNota = 1;

            this.tipoNota = DadosRequisicaoServidor.TIPO_NOTA_ENTRADA;

            this.listaEmpresas = new listaEmpresa();
        }
    }
}
