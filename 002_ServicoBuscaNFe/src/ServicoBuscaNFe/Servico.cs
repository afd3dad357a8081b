/*
 * Runs the background process as a Windows service: OnStart sets DadosAplicacao.ibIniciado and
 * asks ControleThreadsCW to start, OnStop clears the flag and interrupts it, and
 * IniciarServicoTeste drives the same pair from a console.
 */
using System;
using System.Data.Odbc;
using System.ServiceProcess;

using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Banco;

namespace ServicoComunicadorWeb
{
		public class Servico : ServiceBase
		{
			  public Servico()
			  {
				    ServiceName = ControleProcesso.NOME_SERVICO;
			  }

			  protected override void OnStart(string[] args)
			  {
				    global::Servico.DadosAplicacao.ibIniciado = true;
				    Uteis.Comum.Retorno lRetorno = ControleThreadsCW.iniciarProcesso();
				    // A failed start is only logged; OnStart still returns normally, so the
				    // service manager sees the service as running.
				    if (!lRetorno.ibSucesso)
				    {
					      ControleLog.inserirLogException("Serviço não iniciou o processo: " + lRetorno.isMensagemRetorno);
				    }
			  }

			  protected override void OnStop()
			  {
				    global::Servico.DadosAplicacao.ibIniciado = false;
				    ControleThreadsCW.interromperProcesso();
			  }

			  /// <summary>
			  /// Executa o servico no console, sem o gerenciador de servicos: para com ENTER (ou fim da entrada)
			  /// </summary>
			  internal void IniciarServicoTeste(string[] args)
			  {
				    OnStart(args);
				    Console.WriteLine("Serviço " + ServiceName + " iniciado. Tecle ENTER para parar.");
				    // Returns on ENTER or at end of input, so redirected empty input stops the
				    // service at once.
				    Console.ReadLine();
				    OnStop();
				    Console.WriteLine("Serviço " + ServiceName + " parado.");
			  }
		}
}
