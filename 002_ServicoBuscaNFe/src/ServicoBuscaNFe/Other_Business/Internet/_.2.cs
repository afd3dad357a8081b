/*
 * XML shape of one company sent in ListaEmpresas: a CNPJ string and three flags, each written as
 * an element named after its property.
 */
namespace 쎦
{
    using System.Xml.Serialization;

    [XmlRoot("empresa")]
    public class Empresa : SerializavelXml
    {
        private string isCNPJEmpresa;
        private bool ibAtiva;
        private bool ibFiscal;
        private bool ibContabil;

        [XmlElement] public string 썼쎣 { get => isCNPJEmpresa; set => isCNPJEmpresa = value; }
        [XmlElement] public bool 썼썯 { get => ibAtiva; set => ibAtiva = value; }
        /// <summary>
        /// Set to false for companies loaded from EmpCNPJDadosPrevidenciarios rows.
        /// </summary>
        [XmlElement] public bool 썼썠 { get => ibFiscal; set => ibFiscal = value; }

        [XmlElement]
        public bool 썼썻
        {
            get => ibContabil;
            set => ibContabil = value;
        }
    }
}
