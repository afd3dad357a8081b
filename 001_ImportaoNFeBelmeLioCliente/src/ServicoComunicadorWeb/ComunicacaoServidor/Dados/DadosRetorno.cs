/*
 * Answer from the connection manager or the server. enviarRequisicao parses it from a dadosRetorno
 * document, or builds it with codigo -3 when the URI is null or the HTTP status is not 200.
 */
namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Classe que representa o que será retornado para o escritório pelo gerenciador de conexões e servidor.
    /// </summary>
    [XmlRoot("dadosRetorno")]
    public class DadosRetorno : DadosXML
    {
        #region Constantes

        /// <summary>
        /// Negative codes report failures and positive codes report outcomes.
        /// ControleComunicacaoEscritorio branches on 1, -1, -3, -6 and -8.
        /// </summary>
        public const int RETORNO_VERSAO_NAO_SUPORTADA = -9;
        public const int RETORNO_ESCRITORIO_INEXISTENTE = -8;
        public const int RETORNO_CLIENTE_RESTRITO = -7;
        public const int RETORNO_CONFIGURACAO_NAO_ENCONTRADA = -6;
        public const int RETORNO_SERVIDOR_INDISPONIVEL = -5;
        public const int RETORNO_ERRO_REQUISICAO = -3;
        public const int RETORNO_ERRO_COMUNICAO = -2;
        public const int RETORNO_ERRO_NAO_RECUPERAVEL = -4;
        public const int RETORNO_ERRO = -1;
        public const int RETORNO_SUCESSO = 1;
        public const int RETORNO_AGUARDAR = 2;
        public const int RETORNO_AGUARDAR_OUTRA_NOTA = 3;
        public const int RETORNO_SEM_NOTAS = 4;
        public const int RETORNO_ENVIAR_NOTA = 5;
        public const int RETORNO_NOVA_VERSAO_DISPONIVEL = 6;
        public const int RETORNO_DUPLICIDADE = 7;
        public const int RETORNO_DUPLICIDADE_PENDENTE = 8;
        public const int RETORNO_STATUS_INVALIDO = 9;

        #endregion Constantes

        #region Propriedades

        /// <summary>
        /// Serialized as an attribute of the root element, unlike the other fields, which are child
        /// elements.
        /// </summary>
        [XmlAttribute]
        public int codigo { get; set; }

        [XmlElement]
        public String mensagem { get; set; }

        [XmlElement]
        public String ip { get; set; }

        [XmlElement]
        public int porta { get; set; }

        #endregion Propriedades
    
        #region Construtor

        public DadosRetorno()
        {
            
        }

        /// <summary>
        /// Sets only codigo; mensagem, ip and porta keep their default values.
        /// </summary>
        public DadosRetorno(int aiCodigo)
        {
            this.codigo = aiCodigo;                
        }

        #endregion Construtor
    }
}
