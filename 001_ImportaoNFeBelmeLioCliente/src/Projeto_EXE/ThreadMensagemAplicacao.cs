/*
 * Polls the database every 6 seconds for a pending message, deletes it and raises
 * evMensagemRecebida with its text. Which messages are taken depends on the global flags. With 럾()
 * and 럤() both true, only the stop message written by ThreadControleProcesso is consumed; with 럤()
 * and 랢() both false, any message is consumed. When 랢() is true, the connection is dropped at the
 * end of the cycle.
 */
using System;
using Uteis.Comum;

namespace 랫{
	using BancoCW = ServicoComunicadorWeb.BancoComunicadorWeb;

	/// <summary>
	/// Thread que verifica as mensagens enviadas para a aplicação.
	/// </summary>
	public class ThreadMensagemAplicacao : ThreadBaseConexaoCW{

		#region Atributos
		public const string TIMER = "TIMER";
		public const string APENAS_INTERROMPER_PROCESSO = "APENAS_INTERROMPER_PROCESSO";
		public const string ENCERRAR_APLICACAO = "ENCERRAR_APLICACAO";
		public EventHandler<MensagemEventArgs> evMensagemRecebida;
		#endregion

		public ThreadMensagemAplicacao(bool ibOpcao, string isValor) : base(b.af.럹랢(), 8, ibOpcao, isValor) {
		}

		protected override void defineSegundosAguardar() {
			base.iiSegundosAguardar = 6;
		}

		protected override void processoThread() {
			BancoCW.DadosGEConsultaWebServiceMensagem oMensagem;
			if(global::랫.랫.럾() && global::랫.랫.럤()) {
				oMensagem = icControleBanco.getDadosGEConsultaWebServiceMensagem();
				// Messages with a code of zero or less are ignored. A message with any other text
				// stays in the table for a later cycle.
				if(oMensagem != null && oMensagem.codigo > 0) {
					string sMensagem = oMensagem.mensagem;
					if(sMensagem.Equals(b.af.럹러())) {
						log(b.af.럹랤(), 1);
						icControleBanco.excluirDadosGEConsultaWebServiceMensagem();
						if(evMensagemRecebida != null) {
							evMensagemRecebida(this, new MensagemEventArgs(sMensagem));
						}
					}
				}
			}
			if(!global::랫.랫.럤() && !global::랫.랫.랢()) {
				oMensagem = icControleBanco.getDadosGEConsultaWebServiceMensagem();
				if(oMensagem != null && oMensagem.codigo > 0) {
					string sMensagem = oMensagem.mensagem;
					// The row is deleted before the event fires, so a handler that throws cannot
					// make the same message be delivered again.
					icControleBanco.excluirDadosGEConsultaWebServiceMensagem();
					if(evMensagemRecebida != null) {
						evMensagemRecebida(this, new MensagemEventArgs(sMensagem));
					}
				}
			}
			if(global::랫.랫.랢() && base.iConexao.ibConectada) {
				base.iConexao.desconectar();
			}
		}

		protected override void carregaDadosConfiguracao() {
		}

		protected override void carregaDadosConsulta() {
		}

		protected override bool isProcessar() {
			return true;
		}

		/// <summary>
		/// Argumentos do evento de mensagem recebida.
		/// </summary>
		public class MensagemEventArgs : EventArgs{
			private readonly string isMensagem;
			public MensagemEventArgs(string isTexto) {
				isMensagem = isTexto;
			}
			public string mensagem {
				get {return isMensagem;}
			}
		}
	}
}
