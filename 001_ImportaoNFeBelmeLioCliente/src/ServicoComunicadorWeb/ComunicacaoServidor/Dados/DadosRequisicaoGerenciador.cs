namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Classe que representa o que será enviado ao gerenciador de conexões.
    /// </summary>
    [XmlRoot("dadosRequisicao")]
    public class DadosRequisicaoGerenciador : DadosRequisicao
    {
        #region Requisições ao Gerenciador de Conexões
        /// <summary>
        /// These values travel as tipo, so changing one changes the request the manager receives.
        /// Codes 2, 4, 5, 6, 9 and 10 are not defined here.
        /// </summary>
        public const int CLIENTE_IDENTIFICAR_SERVIDOR = 1;
        public const int ESCRITORIO_IDENTIFICAR_SERVIDOR = 3;
        public const int REMOVER_ESCRITORIO = 7;
        public const int ATUALIZAR_KEEP_ALIVE_ESCRITORIO = 8;
        public const int VERIFICAR_LIBERACAO_ESCRITORIO = 11;
        public const int VERIFICAR_BOXE_ESCRITORIO = 12;
        public const int VERIFICAR_LIBERACAO_CLIENTE = 13;
        public const int VERIFICAR_BOXE_CLIENTE = 14;
        #endregion

        #region Propriedades         
        /// <summary>
        /// Among the requests built here, only identificarServidor sets this; all others send 0.
        /// </summary>
        [XmlElement]
        public Int64 quantidade_empresas { get; set; }

        /// <summary>
        /// Versão da NF-e gerada para validação do gerenciador.
        /// </summary>
        [XmlElement]
        public string versao { get; set; }

        /// <summary>
        /// Versão da NF-e gerado do Contábil.
        /// </summary>
        [XmlElement]
        public string versaoContabil { get; set; }

        #endregion Propriedades
    }
}
