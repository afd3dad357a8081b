/*
 * Starts and stops the process and reports its state: in service mode through a ControleServico
 * bound to NOME_SERVICO, otherwise from ControleThreadsCW.ibProcessoIniciado. Start and stop act
 * only when the state check calls for it, and otherwise succeed at once.
 */
using ServicoComunicadorWeb;

namespace ServicoComunicadorWeb
{
	public class ControleProcesso
	{
		public const string NOME_SERVICO = "ServicoComunicadorWeb";
		private ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW iControleBanco;
		private Uteis.Comum.ControleServico iControleServico;
		
		public ControleProcesso(ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW aControleBanco)
		{
			iControleBanco = aControleBanco;
			// Only service mode gets a controller; in console mode iControleServico stays null.
			if (global::Servico.DadosAplicacao.ibModoServico)
			{
				iControleServico = new Uteis.Comum.ControleServico(NOME_SERVICO);
			}
		}
		
		public Uteis.Comum.Retorno iniciarProcesso()
		{
			Uteis.Comum.Retorno lRetorno = new Uteis.Comum.Retorno();
			// A process that is not stopped counts as started, so this returns success without any
			// call.
			if (isProcessoParado())
			{
				if (iControleServico != null)
				{
					lRetorno = iControleServico.iniciarServico();
				}
				else
				{
				}
			}
			else
			{
				lRetorno.ibSucesso = true;
			}
			return lRetorno;
		}

		public Uteis.Comum.Retorno interromperProcesso()
		{
			Uteis.Comum.Retorno lRetorno = new Uteis.Comum.Retorno();
			if (isProcessoIniciado())
			{
				if (iControleServico != null)
				{
					lRetorno = iControleServico.pararServico();
				}
				else
				{
				}
			}
			else
			{
				lRetorno.ibSucesso = true;
			}
			return lRetorno;
		}

		public bool isProcessoIniciado()
		{
			bool lbServicoIniciado;
			// Service mode without a controller reads as not started here and as stopped in
			// isProcessoParado, so the two checks agree.
			if (global::Servico.DadosAplicacao.ibModoServico)
			{
				if (iControleServico != null)
				{
					lbServicoIniciado = iControleServico.isServicoIniciado();
				}
				else
				{
					lbServicoIniciado = false;
				}
			}
			else
			{
				lbServicoIniciado = ControleThreadsCW.ibProcessoIniciado;
			}
			return lbServicoIniciado;
		}

		public bool isProcessoParado()
		{
			bool lbServicoParado;
			if (global::Servico.DadosAplicacao.ibModoServico)
			{
				if (iControleServico != null)
				{
					lbServicoParado = iControleServico.isServicoParado();
				}
				else
				{
					lbServicoParado = true;
				}
			}
			else
			{
				lbServicoParado = !ControleThreadsCW.ibProcessoIniciado;
			}
			return lbServicoParado;
		}
	}
}
