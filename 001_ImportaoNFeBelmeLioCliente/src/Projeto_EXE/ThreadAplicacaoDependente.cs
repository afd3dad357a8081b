using Uteis.Comum;

namespace 랫{
	/// <summary>
	/// Aplicação para realizar algumas transações quando é iniciada a partir da thread da aplicação.
	/// </summary>
	public class ThreadAplicacaoDependente : ThreadBase{
		#region Atributos
		private AplicacaoControladora icAplicacao;
		/// <summary>
		/// Armazena os dados da aplicação controladora.
		/// </summary>
		private AplicacaoControladora iaAplicacao {
			get {return icAplicacao;}
			set {icAplicacao = value;}
		}
		#endregion

		public ThreadAplicacaoDependente() : base(b.af.렉랧()) {
			this.iaAplicacao = new AplicacaoControladora();
		}
		/// <summary>
		/// Does nothing while the stored return code means access denied. Otherwise it logs one of
		/// two messages, chosen by 랫.럺().
		/// </summary>
		protected override void processoThread() {
			if(!this.iaAplicacao.isAcessoNegado()) {
				if(global::랫.랫.럺()) {
					랍.랫(b.af.렉럅());
					return;
				}
				랍.랫(b.af.렉럺());
			}
		}
		protected override void antesExecutar() {
			// Waits 120 seconds (2 × 60) between cycles.
			base.iiSegundosAguardar = 2 * 60;
		}
	}
}
