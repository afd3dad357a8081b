/*
 * Checks that the running version meets the minimum stored in the database. The minimum is kept in
 * the static isVersaoNecessaria so other code can read it. The result is a Retorno whose ibSucesso
 * is set only when the comparison passes; database errors and exceptions come back as failure
 * Retornos.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Uteis.Comum;

namespace 랫{
	using Banco = ServicoComunicadorWeb.BancoComunicadorWeb;
	using ComunicadorWeb = ServicoComunicadorWeb.ComunicadorWeb;

	public class VerificacaoVersao{

		#region Atributos
		private Banco.ControleBancoCW icControleBanco;
		public static string isVersaoNecessaria;
		#endregion
		public VerificacaoVersao(Banco.ControleBancoCW bd) {
			icControleBanco = bd;
		}
		/// <summary>
		/// Verificar versão necessária para o funcionamento do sistema.
		/// </summary>
		public Retorno verificarVersao(){
			Retorno oRetorno = new Retorno();
			try{
				Banco.DadosGEConsultaWebServiceBelmeLioVersao oDados = icControleBanco.getDadosVersao();
				if(oDados != null) {
					isVersaoNecessaria = oDados.versaoNecessaria;
					// The check succeeds when the local version compares greater than or equal to
					// the required one. On failure, the message text depends on 랫.럹().
					if(Utils.compararString(b.af.럏랰(), isVersaoNecessaria) >= 0)
						oRetorno.ibSucesso = true;
					else if(global::랫.랫.럹()) {
						oRetorno = 럘.렁(b.af.럏랽() + isVersaoNecessaria + b.af.렉랫());
					}
					else {
						oRetorno = 럘.렁(b.af.렉랹() + isVersaoNecessaria + b.af.렉랫());
					}
				}
				else {
					oRetorno = 럘.렁(b.af.렉럊());
				}
			}
			catch(Exception oErro) {
				oRetorno = 럘.럊(b.af.렉랕(), oErro);
			}
			return oRetorno;
		}
	}
}
