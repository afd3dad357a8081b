using System.Xml.Serialization;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    /// <summary>
    /// Classe base para os tipos de requisições a se fazer.
    /// </summary>
    public abstract class DadosRequisicao : DadosXML
    {
        private long fiCodigoIdentificador;
        private long fiNumeroSerie;
        private int fiTipo;


        ///<sumary>
        /// codigo identificador do cliente
        ///</sumary>
        [XmlElement]
        public long codigoIdentificador
        {
            get => fiCodigoIdentificador;
            set => fiCodigoIdentificador = value;
        }

        /// <summary>
        /// número de série do banco de dados do cliente
        /// </summary>
        [XmlElement]
        public long numeroSerie
        {
            get => fiNumeroSerie;
            set => fiNumeroSerie = value;
        }
        /// <summary>
        /// Tipo da Requisição. Tipos disponíveis:
        /// 1 - Envio
        /// 2 - Baixar Nota
        /// 3 - Consulta Nota
        /// </summary>
        [XmlElement]
        public int tipo
        {
            // The meaning of tipo depends on the concrete request, and the same number names
            // different operations. For example, 7 is REMOVER_ESCRITORIO in
            // DadosRequisicaoGerenciador but MARCAR_NOTA_BAIXADA in DadosRequisicaoServidor.
            get => fiTipo;
            set => fiTipo = value;
        }
    }
}
