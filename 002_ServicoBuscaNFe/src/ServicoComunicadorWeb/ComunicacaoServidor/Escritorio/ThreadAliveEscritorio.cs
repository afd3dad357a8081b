/*
 * Keep-alive thread that, every 180 seconds, runs the base registration cycle and then refreshes
 * the office's alive time on the server, storing the reply in ControladorIxteBex.iDadosRetorno.
 */
using System;
using Uteis;
using Uteis.ORM;
using Uteis.Comum;
using Servico;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio;
using ServicoComunicadorWeb.IxteBex;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Escritorio
{
    public class ThreadAliveEscritorio : ThreadComunicacaoEscritorio
	{
		public ThreadAliveEscritorio(string asNomeThread
													, int aiOrigemLog)
			:base(asNomeThread
					,aiOrigemLog)
		{
			
		}
		
		 protected override void defineSegundosAguardar()
        {
   
            iiSegundosAguardar = 180;

        }

        protected override void processoThread()
        {
			// Runs first so iiQuantidadeEmpresasBuscaNotas is current when it is checked below.
			base.processoThread();
			ControleLog.inserirLogServidor("Enviou Requisição ao servidor.");
        	ControladorIxteBex.iDadosRetorno = icControleComunicacaoEscritorio.atualizarAliveEscritorio();
			ControleLog.inserirLogServidor("Recebeu retorno com código: " + Convert.ToString(ControladorIxteBex.iDadosRetorno.codigo) + ".");
            if(DadosAplicacao.ibIxteBex && iiQuantidadeEmpresasBuscaNotas == 0)
            {
                // In IxteBex mode with no listed companies, the server's code in the shared reply
                // is replaced by -999.
                ControladorIxteBex.iDadosRetorno.codigo = -999;
            }
			
        }

		
	}
}
