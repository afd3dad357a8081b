using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    /// <summary>
    /// Serialized under &lt;dadosRequisicaoCliente&gt;, not the class name. getDadosNotaBaixada
    /// builds a document with this same root, so the two must change together.
    /// </summary>
    [XmlRoot("dadosRequisicaoCliente")]
    public class DadosRequisicaoServidor : DadosRequisicao
    {
        /// <summary>
        /// Values for tipo (1 to 8), independent of DadosRequisicaoGerenciador's codes.
        /// </summary>
        public const int INSERIR_NOTA = 1;
        public const int BAIXAR_NOTA = 2;
        public const int CONSULTAR_NOTA = 3;
        public const int CARREGAR_EMPRESAS = 4;
        public const int REMOVER_ESCRITORIO = 5;
        public const int ATUALIZAR_KEEP_ALIVE_ESCRITORIO = 6;
        public const int MARCAR_NOTA_BAIXADA = 7;
        public const int CONSULTAR_EMPRESA = 8;
        /// <summary>
        /// Values for tipoNota, not for tipo.
        /// </summary>
        public const int TIPO_NOTA_ENTRADA = 1;
        public const int TIPO_NOTA_SAIDA = 2;

        [XmlArray("ListaEmpresas")]
        [XmlArrayItem(typeof(DadosEmpresa), ElementName = "empresa")]
        public List<DadosEmpresa> listaEmpresas;

        private int fiTipoNota;
        private string fsConteudo;
        private string fsCnpj;
        private string fsChaveNota;
        private int fiSituacaoNota;
        private int fiModeloNota;

        /// <summary>
        /// Tipo de nota ao qual está sendo tratada(envio/consulta)
        /// 1 - Entrada
        /// 2 - Saída
        /// </summary>
        [XmlElement]
        public int tipoNota
        {
            get => fiTipoNota;
            set => fiTipoNota = value;
        }

        /// <summary>
        /// Conteúdo do XML a ser enviado. Este campo é preenchido apenas para requisições do tipo 1(inserção de xml). (opcional).
        /// </summary>
        [XmlElement]
        public string conteudo
        {
            get => fsConteudo;
            set => fsConteudo = value;
        }

        /// <summary>
        /// CNPJ da empresa. (opcional)
        /// </summary>
        [XmlElement]
        public string cnpj
        {
            get => fsCnpj;
            set => fsCnpj = value;
        }

        /// <summary>
        /// Chave da Nota. (opcional)
        /// </summary>
        [XmlElement]
        public string chaveNota
        {
            get => fsChaveNota;
            set => fsChaveNota = value;
        }

        /// <summary>
        /// Situacao da nota. (opcional)
        /// </summary>
        [XmlElement]
        public int situacaoNota
        {
            get => fiSituacaoNota;
            set => fiSituacaoNota = value;
        }

        /// <summary>
        /// Modelo da nota. (opcional)
        /// </summary>
        [XmlElement]
        public int modeloNota
        {
            get => fiModeloNota;
            set => fiModeloNota = value;
        }

        public DadosRequisicaoServidor()
        {
            // These defaults also apply to deserialized requests whose XML omits the elements:
            // modeloNota 1, an entrada note, and an empty, non-null list.
            modeloNota = 1;
            tipoNota = TIPO_NOTA_ENTRADA;
            listaEmpresas = new List<DadosEmpresa>();
        }
    }
}
