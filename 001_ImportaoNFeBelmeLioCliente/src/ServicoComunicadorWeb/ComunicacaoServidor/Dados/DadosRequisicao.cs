namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Classe que será enviada para todas as requisições.
    /// </summary>
    public abstract class DadosRequisicao : DadosXML
    {
        #region Propriedades

        /// <summary>
        /// Identificador do servidor que retorna da nuvem para identificação dos clientes e escritórios.
        /// </summary>
        [XmlElement]
        public Int64 codigoIdentificador { get; set; }

        /// <summary>
        /// Número de série que que retorna da nuvem para identificação dos clientes e escritórios.
        /// </summary>
        [XmlElement]
        public Int64 numeroSerie { get; set; }

        /// <summary>
        /// tipo is read against the concrete class's constants. The same action can have different
        /// numbers, e.g. REMOVER_ESCRITORIO is 7 for the manager and 5 for the server.
        /// </summary>
        [XmlElement]
        public int tipo { get; set; }

        #endregion Propriedades
    }
}
