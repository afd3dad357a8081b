/*
 * Wraps a list of DadosRequisicaoCliente items, written as "nota" elements under "notas". The
 * constructor starts the list empty, and ExtrairNotas returns it after deserialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace 쎦
{
	[XmlRoot("dadosLote")]
	public class DadosLote : SerializavelXml
	{
		#region Atributos
		private List<DadosRequisicaoCliente> notas;
		#endregion
		#region Construtor
		public DadosLote() {
			notas = new List<DadosRequisicaoCliente>(); 
		}
        #endregion
        #region Propriedades getter e setter
		[XmlArray("notas")]
		[XmlArrayItem(typeof( DadosRequisicaoCliente ), ElementName = "nota")]
		public List<DadosRequisicaoCliente> 썼쎊 { get => notas; set => notas = value; }
        #endregion
    }
}
