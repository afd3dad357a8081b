/*
 * Fields shared by both request kinds: agent, service id and a service code. ComunicacaoBuscaNFe
 * fills them when it builds requests, and each is written as an XML element.
 */
namespace 쎦
{
	using System.Xml.Serialization;

	public abstract class RequisicaoBase : SerializavelXml
	{
		private long agente;
		private long IDServico;
		private int tipoServico;
		protected RequisicaoBase()
		{
		}

		#region Getters and Setters
		[XmlElement]
		public long 썼썌 { get => agente; set => agente = value; }

        [XmlElement]
		public long 썼쎞 { get => IDServico; set => IDServico = value; }

        [XmlElement]
		public int 썼쎀 { get => tipoServico; set => tipoServico = value; }
        #endregion
    }

}
