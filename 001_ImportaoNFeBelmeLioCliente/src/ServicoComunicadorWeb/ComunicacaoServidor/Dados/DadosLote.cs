/*
 * XML envelope for a batch of notes: a dadosLote root with a notas array of nota elements, each
 * one a DadosRequisicaoServidor. The constructor starts the list empty.
 */
namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    using System.Xml.Serialization;
    using listaNotas = System.Collections.Generic.List<DadosRequisicaoServidor>; 

    [XmlRoot("dadosLote")]
    public class DadosLote : DadosXML
    {
        #region Propriedades

        [XmlArray("notas")]
        [XmlArrayItem(typeof(DadosRequisicaoServidor), ElementName = "nota")]
        public listaNotas notas { get; set; }

        #endregion Propriedades

        public DadosLote()
        {
            this.notas = new listaNotas();
        }
    }
}
