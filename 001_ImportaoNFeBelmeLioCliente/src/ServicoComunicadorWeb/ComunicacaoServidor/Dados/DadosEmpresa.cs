/*
 * XML form of one company, sent as an empresa element inside
 * DadosRequisicaoServidor.listaEmpresas. It holds the CNPJ and three flags set by
 * montarListaEmpresas.
 */
namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    using System;
    using System.Xml.Serialization;

    [XmlRoot("empresa")]
    public class DadosEmpresa : DadosXML
    {
        [XmlElement]
        public String cnpj { get; set; }

        [XmlElement]
        public Boolean utilizaBoxE { get; set; }

        [XmlElement]
        public Boolean permiteBaixarNotas { get; set; }

        [XmlElement]
        public Boolean permiteManifestarNotas { get; set; }
    }
}
