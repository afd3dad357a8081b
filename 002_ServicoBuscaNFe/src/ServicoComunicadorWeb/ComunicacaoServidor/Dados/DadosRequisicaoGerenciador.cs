/*
 * Request body for the manager side, serialized under the root element dadosRequisicao with the
 * inherited identifier, serial number and type plus the company count and versions.
 */
using System.Xml.Serialization;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    [XmlRoot("dadosRequisicao")]
    public class DadosRequisicaoGerenciador : DadosRequisicao
    {
        /// <summary>
        /// Request codes the office controller uses to build manager requests; they differ from
        /// DadosRequisicaoServidor's codes, where removing an office is 5 rather than 7 and
        /// keep-alive is 6 rather than 8.
        /// </summary>
        public const int CLIENTE_IDENTIFICAR_SERVIDOR = 1;
        public const int ESCRITORIO_IDENTIFICAR_SERVIDOR = 3;
        public const int REMOVER_ESCRITORIO = 7;
        public const int ATUALIZAR_KEEP_ALIVE_ESCRITORIO = 8;
        public const int VERIFICAR_LIBERACAO_ESCRITORIO = 11;
        public const int VERIFICAR_BOXE_ESCRITORIO = 12;
        public const int VERIFICAR_LIBERACAO_CLIENTE = 13;
        public const int VERIFICAR_BOXE_CLIENTE = 14;
        private long fiQuantidade;
        private string fsVersao;
        private string fsVersaoContabil;

        /// <summary>
        /// Quantidade de empresas que o escritório acessa no BDC.
        /// </summary>
        [XmlElement]
        public long quantidade_empresas
        {
            // identificarServidor fills this from iListaEmpresas.Count, and the XML element keeps
            // the underscore name quantidade_empresas.
            get => fiQuantidade;
            set => fiQuantidade = value;
        }

        /// <summary>
        /// Versão do Servidor.
        /// </summary>
        [XmlElement]
        public string versao
        {
            get => fsVersao;
            set => fsVersao = value;
        }

        /// <summary>
        /// Versão do Menu Contábil.
        /// </summary>
        [XmlElement]
        public string versaoContabil
        {
            get => fsVersaoContabil;
            set => fsVersaoContabil = value;
        }
    }
}
