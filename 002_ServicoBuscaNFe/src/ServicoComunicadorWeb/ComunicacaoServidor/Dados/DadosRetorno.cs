using System.Xml.Serialization;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    /// <summary>
    /// Classe que representa o retorno de uma solicitação ao servidor de comunicações.<br/>
    /// Tipos de códigos de retorno:<br/>
    /// -9 - Versão Não Suportada<br/>
    /// -8 - Escritório Inexistente (no servidor)<br/>
    /// -7 - Cliente Restrito<br/>
    /// -6 - Configuração Não Encontrada<br/>
    /// -3 - Erro na requisição ou interno, finaliza com erro.<br/>
    /// -1 - Erro fatal, finaliza o processo.<br/>
    ///  1 - Sucesso.<br/>
    ///  2 - Erro que pode ser resolvido com nova tentativa, aguarda e tenta novamente.<br/>
    ///  3 - Erro que pode ser resolvido com nova tentativa, porém envia outra requisição.<br/>
    ///  4 - Nenhuma nota disponível para este escritório. Deve baixar a nota do XML
    ///  5 - Quando o escritório tenta baixar a nota, e existe nota disponível na web<br/>
    /// </summary>
    [XmlRoot("dadosRetorno")]
    public class DadosRetorno : DadosXML
    {

        //Retornos válidos
        /// <summary>
        /// Retorno que indica que a versão não é mais suportada
        /// </summary>
        public const int RETORNO_VERSAO_NAO_SUPORTADA = -9;
        /// <summary>
        /// Retorno que indica que o escritório não foi identificado no servidor
        /// </summary>
        public const int RETORNO_ESCRITORIO_INEXISTENTE = -8;
        /// <summary>
        /// Retorno que indica que o cliente está com acesso restrito ao serviço.
        /// </summary>
        public const int RETORNO_CLIENTE_RESTRITO = -7;
        /// <summary>
        /// Retorno que indica que não foi possível encontrar as configurações do cliente.
        /// </summary>
        public const int RETORNO_CONFIGURACAO_NAO_ENCONTRADA = -6;
        /// <summary>
        /// Retorno que indica que o servidor de comunicações está indisponível.
        /// </summary>
        public const int RETORNO_SERVIDOR_INDISPONIVEL = -5;
        /// <summary>
        /// Retorno que indica que houve um erro na requisição, finaliza com erro.
        /// </summary>
        public const int RETORNO_ERRO_REQUISICAO = -3;
        /// <summary>
        /// Retorno que indica um erro fatal, a execução deve ser finalizada.
        /// </summary>
        public const int RETORNO_ERRO = -1;
        /// <summary>
        /// Retorno que indica sucesso.
        /// </summary>
        public const int RETORNO_SUCESSO = 1;
        /// <summary>
        /// Retorno que indica que houve um erro, porém pode ser resolvido com outra tentativa e aguarda um tempo entre uma e outra.
        /// </summary>
        public const int RETORNO_AGUARDAR = 2;
        /// <summary>
        /// Retorno que indica que houve um erro, porém pode ser resolvido com outra tentativa, a próxima sendo realizada logo em seguida.
        /// </summary>
        public const int RETORNO_AGUARDAR_OUTRA_NOTA = 3;
        /// <summary>
        /// Retorno que indica que não há notas disponíveis.
        /// </summary>
        public const int RETORNO_SEM_NOTAS = 4;
        /// <summary>
        /// Retorno que indica que há notas e uma delas está sendo enviada para o escritório.
        /// </summary>
        public const int RETORNO_ENVIAR_NOTA = 5;
        /// <summary>
        /// Retorno que indica que uma requisição do Web Service resultou em uma nova versão do Menu Contábil.
        /// </summary>
        public const int RETORNO_NOVA_VERSAO_DISPONIVEL = 6;

        /// <summary>
        /// Codes -5 and 6 are defined here even though the class summary omits them.
        /// ThreadAliveEscritorio can also store -999, which matches none of these constants.
        /// </summary>
        private int fiCodigo;
        private string fsMensagem;
        private string fsIP;
        private int fiPorta;

        #region Propriedades

        /// <summary>
        /// Código de retorno da requisição.
        /// </summary>
        [XmlAttribute]
        public int codigo
        {
            // Written as an attribute of <dadosRetorno>, unlike the other members, which are child
            // elements.
            get => fiCodigo;
            set => fiCodigo = value;
        }

        /// <summary>
        /// Mensagem de retorno da requisição.
        /// </summary>
        [XmlElement]
        public string mensagem
        {
            // For a note download, getDadosNotaBaixada wraps this text in
            // <dadosRequisicaoCliente>. It is therefore expected to hold the request's elements
            // without a root of its own.
            get => fsMensagem;
            set => fsMensagem = value;
        }

        /// <summary>
        /// IP da máquina que se deve conectar, para baixar as NFes.
        /// </summary>
        [XmlElement]
        public string ip
        {
            get => fsIP;
            set => fsIP = value;
        }

        /// <summary>
        /// Porta configurada para que se faça a conexão.
        /// </summary>
        [XmlElement]
        public int porta
        {
            get => fiPorta;
            set => fiPorta = value;
        }

        #endregion


        /// <summary>
        /// XmlSerializer requires a parameterless constructor to rebuild responses.
        /// </summary>
        public DadosRetorno()
        {
        }

        /// <summary>
        /// Builds a local result carrying only a code. mensagem and ip stay null and porta stays 0.
        /// </summary>
        public DadosRetorno(int aiCodigo)
        {
            codigo = aiCodigo;
        }
    }
}
