/*
 * Runs a 30-second cycle that reads a requested process action from the database and carries it
 * out, then stamps the process row with the current time as a liveness mark. depoisConexao must
 * run before processoThread because it builds the database controller that both steps use. The
 * actions can stop the worker threads, pause them, resume them after a version check, or stop them
 * for a migration and then keep retrying a restart.
 */
using System;
using System.Data;
using System.Threading;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Banco;
using Uteis.Comum;

namespace 랫{
	using BancoCW = ServicoComunicadorWeb.BancoComunicadorWeb;

	/// <summary>
	/// Thread que controla parada, retomada e migração do processo.
	/// </summary>
	public class ThreadControleProcesso : ThreadBaseConexaoCW{

		#region Atributos
		private BancoCW.ControleBancoCW icControleBancoProcesso;
		private 럳 icProcesso;
		#endregion

		public ThreadControleProcesso(bool ibOpcao, string isValor) : base(b.af.럹럏(), 1, ibOpcao, isValor) {
		}

		protected override void antesExecutar() {
			base.antesExecutar();
		}

		protected override void depoisConexao() {
			base.depoisConexao();
			// Built over base.iConexao, so both objects work through the connection that was just
			// opened.
			icControleBancoProcesso = new BancoCW.ControleBancoCW(base.iConexao);
			icProcesso = new 럳(icControleBancoProcesso);
		}

		protected override void carregaDadosConfiguracao() {
		}

		protected override void processoThread() {
			base.iiSegundosAguardar = 30;
			base.isConexao = global::랫.랫.bl();
			base.isUsuario = b.af.랝();
			base.isSenha = b.af.럻();
			base.ibConectaNoCiclo = false;
			this.verificarParadaProcesso();
			this.atualizarDataHoraAlive();
		}

		/// <summary>
		/// Verifica a ação solicitada para o processo e a executa.
		/// </summary>
		public void verificarParadaProcesso() {
			DadosParadaProcesso oDados;
			long lnMinutosMigracao = 0;
			oDados = icControleBancoProcesso.getDadosParadaProcesso();
			if(oDados != null) {
				// Values other than 1, 2, 3 and 5 do nothing. Action 2 only sets the flag and
				// logs; it leaves acaoProcesso unchanged in the database, so the action is read
				// again on the next cycle.
				switch(oDados.acaoProcesso) {
					case 1:
						global::랫.랫.럅(true);
						// When 럾() is true, the stop is handed off by saving the message that
						// ThreadMensagemAplicacao watches for. The action is not reset on this
						// path, so it stays pending.
						if(global::랫.랫.럾()) {
							log(b.af.럹렉(), 1);
							BancoCW.DadosGEConsultaWebServiceMensagem oMensagem = new BancoCW.DadosGEConsultaWebServiceMensagem();
							oMensagem.mensagem = b.af.럹러();
							icControleBancoProcesso.salvarDadosGEConsultaWebServiceMensagem(oMensagem);
						}
						else {
							log(b.af.럹럾(), 1);
							ControleThreadsCW.interromperProcesso();
							oDados.acaoProcesso = 0;
							icControleBancoProcesso.salvarDadosParadaProcesso(oDados);
						}
						break;
					case 2:
						global::랫.랫.럅(true);
						log(b.af.럹럹(), 1);
						break;
					case 3:
						global::랫.랫.럅(false);
						log(b.af.럹랧(), 1);
						VerificacaoVersao oVerificacao = new VerificacaoVersao(icControleBancoProcesso);
						if(oVerificacao.verificarVersao().ibSucesso) {
							log(b.af.럹럅(), 1);
							ControleThreadsCW.adicionarThreads();
							ControleThreadsCW.iniciarThreads(true);
						}
						else if(!global::랫.랫.럾()) {
							log(b.af.럹럺(), 1);
							this.executarThreadAuxiliar();
						}
						// The action is reset whether or not the version check passed, so a failed
						// resume is not retried automatically.
						oDados.acaoProcesso = 0;
						icControleBancoProcesso.salvarDadosParadaProcesso(oDados);
						break;
					case 5:
						global::랫.랫.럺(true);
						log(b.af.럹랊(), 1);
						ControleThreadsCW.interromperProcessoParaMigracao();
						log(b.af.럹랮(), 1);
						lnMinutosMigracao = oDados.minutosMigracao;
						log(b.af.럹랲(), 1);
						Thread.Sleep(30000);
						// The reset is saved before disconnecting because the save goes through
						// that same connection.
						oDados.acaoProcesso = 0;
						icControleBancoProcesso.salvarDadosParadaProcesso(oDados);
						if(base.iConexao != null) {
							base.iConexao.desconectar();
						}
						log(b.af.럹럛(), 1);
						// Blocks this thread until the process restarts. If it never restarts, the
						// thrown exception propagates out of processoThread.
						this.aguardarReinicioProcesso(lnMinutosMigracao);
						log(b.af.럹럮(), 1);
						break;
				}
			}
		}

		private Retorno excluirProcesso() {
			icControleBancoProcesso.excluirDadosGEComunicadorWebProcesso();
			return icProcesso.랹();
		}

		private void executarThreadAuxiliar() {
			if(global::랫.랫.ah) {
				ThreadBase oThread = new 랦();
				oThread.ibExecucaoUnica = true;
				oThread.iniciarThread();
				oThread.aguardarThreadFinalizada();
			}
		}

		private void atualizarDataHoraAlive() {
			// The select must return at least one row, because Rows[0] is read without a check.
			// Only the changed rows are written back.
			using(DataTable oTabela = base.iConexao.getDadosSelect(DadosProcesso.isSQL, b.af.럹량())) {
				DataRow oLinha = oTabela.Rows[0];
				DadosProcesso oProcesso = new DadosProcesso(oLinha);
				oProcesso.dataHoraAlive = Utils.getDateTimeAtualMilisegundosTrucados();
				oProcesso.alteraDataRow(oLinha);
				base.iConexao.updateDataTable(oTabela.GetChanges(), DadosProcesso.isSQL);
			}
		}

		/// <summary>
		/// Any exception during start counts as not started, which lets the caller keep retrying.
		/// </summary>
		private bool tentarIniciarProcesso() {
			bool bIniciado = false;
			try {
				global::랫.랫.럺(false);
				ControleThreadsCW.iniciarProcesso(true);
				if(ControleThreadsCW.랫()) {
					bIniciado = true;
				}
			}
			catch(Exception) {
			}
			return bIniciado;
		}

		private void aguardarReinicioProcesso(long inMinutos) {
			long lnSegundosEspera;
			long lnContador = 0;
			long lnTotal = 0;
			long lnIntervaloTentativa = 600;
			long lnLimiteTentativas = 86400;
			bool bIniciado = false;

			lnSegundosEspera = inMinutos * 90;
			log(b.af.럹럡() + Convert.ToString(lnSegundosEspera), 1);
			while(lnContador < lnSegundosEspera) {
				lnContador++;
				Thread.Sleep(1000);
			}

			bIniciado = tentarIniciarProcesso();

			// When the first attempt fails, the loop retries every 600 one-second ticks until
			// 86,400 ticks have passed. Attempts fall at ticks 600, 1,200 and so on up to 85,800,
			// giving 143 retries over about a day.
			if(!bIniciado) {
				log(b.af.럹랚(), 1);
				lnContador = 0;
				while(!bIniciado && lnTotal < lnLimiteTentativas) {
					if(lnContador >= lnIntervaloTentativa) {
						lnContador = 0;
						bIniciado = tentarIniciarProcesso();
					}
					lnContador++;
					lnTotal++;
					Thread.Sleep(1000);
				}
			}

			if(!bIniciado) {
				throw new Exception(b.af.럹럤());
			}
		}
	}
}
