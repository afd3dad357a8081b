/*
 * Carries a client certificate, which goes to the base class, together with a text value, a flag
 * and a complement string. The constructor stores the complement in the inherited member 럏렀.
 */
using System.Security.Cryptography.X509Certificates;

namespace 랫{
	/// <summary>
	/// Dados de requisição vinculados a um certificado digital.
	/// </summary>
	public class DadosCertificadoRequisicao : 랪{

		#region Atributos
		private string isValor;
		private bool ibOpcao;
		#endregion

		public DadosCertificadoRequisicao(X509Certificate2 icCertificado, string isTexto, bool ibValor, string isComplemento) : base(icCertificado) {
			isValor = isTexto;
			ibOpcao = ibValor;
			럏렀 = isComplemento;
		}

		public string getValor() {
			return isValor;
		}

		public void setValor(string isTexto) {
			isValor = isTexto;
		}

		public bool getOpcao() {
			return ibOpcao;
		}

		public void setOpcao(bool ibValor) {
			ibOpcao = ibValor;
		}
	}
}
