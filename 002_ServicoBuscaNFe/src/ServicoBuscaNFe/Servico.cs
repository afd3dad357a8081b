using System.Data.Odbc;
using System.ServiceProcess;

using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Banco;

namespace ServicoComunicadorWeb
{
		public class Servico : ServiceBase
		{
			  protected override void OnStart(string[] args)
			  {
			  }

			  protected override void OnStop()
			  {
			  }

			  internal void IniciarServicoTeste(string[] args)
			  {
			  }
		}
}
