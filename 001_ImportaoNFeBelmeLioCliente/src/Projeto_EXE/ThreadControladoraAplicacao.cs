/*
 * Holds the last application return in a static property shared by every instance, and tells
 * whether its code means access was denied. ThreadAplicacaoDependente creates an instance and
 * skips its work when isAcessoNegado returns true.
 */
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Banco;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using Uteis.Comum;

namespace 랫{
	using Banco = ServicoComunicadorWeb.BancoComunicadorWeb;
	using ComunicadorWeb = ServicoComunicadorWeb.ComunicadorWeb;

	/// <summary>
	/// Aplicação para realizar algumas transações quando é inicializada
	/// pela thread controladora
	/// </summary>
	public class AplicacaoControladora{

		#region Construtores, atributos e propriedades.

		// armazena dados do retorno da aplicação
		private static DadosRetorno icRetornoAplicacao;
		public static DadosRetorno retornoAplicacao {
			get {return AplicacaoControladora.icRetornoAplicacao;}
			set {AplicacaoControladora.icRetornoAplicacao = value;}
		}
		public const int CODIGO_SERVIDOR_ERRO_COMUNICACAO = -999;
		#endregion
		#region Métodos
		public bool isAcessoNegado() {
			bool bNegado = false;
			// A null return counts as not denied. Only codes -5, -3, -8 and -6 deny access, so
			// -999 (CODIGO_SERVIDOR_ERRO_COMUNICACAO) returns false.
			if(retornoAplicacao != null) {
				if(retornoAplicacao.codigo == -5
						|| retornoAplicacao.codigo == -3
						|| retornoAplicacao.codigo == -8
						|| retornoAplicacao.codigo == -6) {
					bNegado = true;
				}
				else
					bNegado = false;
			}
			else {
				bNegado = false;
			}
			return bNegado;
		}
		#endregion
	}
}
