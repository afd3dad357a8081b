using System.Xml.Serialization;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    /// <summary>
    /// Dados que representam uma empresa.
    /// </summary>
    [XmlRoot("empresa")]
    public class DadosEmpresa: DadosXML
    {
        /// <summary>
        /// One entry per company sent in ListaEmpresas. It is serialized as &lt;empresa&gt;, with
        /// one child element per property named exactly as the property.
        /// </summary>
        private string fsCNPJ;
        private bool fbUtilizaBoxE;
        /// <summary>
        /// permiteBaixarNotas is false for companies whose XML download mode is "E". Those
        /// companies are still listed with their BoxE and manifest flags.
        /// </summary>
        private bool fsPermiteBaixarNotas;
        private bool fsPermiteManifestarNotas;

        /// <summary>
        /// CNPJ da empresa.
        /// </summary>
        [XmlElement]
        public string cnpj
        {
            get => fsCNPJ;
            set => fsCNPJ = value;
        }

        /// <summary>
        /// Boolean que indica se a empresa utiliza o boxe para envio das notas
        /// </summary>
        [XmlElement]
        public bool utilizaBoxE
        {
            get => fbUtilizaBoxE;
            set => fbUtilizaBoxE = value;
        }

        /// <summary>
        /// Boolean que indica se a empresa está liberada para baixar notas
        /// </summary>
        [XmlElement]
        public bool permiteBaixarNotas
        {
            get => fsPermiteBaixarNotas;
            set => fsPermiteBaixarNotas = value;
        }

        /// <summary>
        /// Boolean que indica se a empresa está liberada para manifestar notas
        /// </summary>
        [XmlElement]
        public bool permiteManifestarNotas
        {
            get => fsPermiteManifestarNotas;
            set => fsPermiteManifestarNotas = value;
        }
    }
}
