using System;
using System.IO;
using System.Linq;
using System.Security;
using System.ServiceProcess;
using System.Windows.Forms;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ServicoComunicadorWeb
{
		class Program
		{
			  public const string ARQUIVO_BANCO_CLIENTE = "Contabil.db";

			  static void Main(string[] args)
			  {
				    // O que o motor le: pasta e log da aplicacao, modo servico, o INI ao lado do exe e o banco.
				    // Com a conexao ODBC gravada no INI (escritorio) usa o Sybase, senao o banco SQLite do cliente.
				    global::Servico.DadosAplicacao.isDiretorioAplicacao = UtilsCW.getCaminhoExe();
				    // Logs go to the exe folder. Both paths must be set before defineGeracaoLog
				    // and before any log call, because the log file names are built from
				    // isCaminhoLogAplicacao.
				    global::Servico.DadosAplicacao.isCaminhoLogAplicacao = global::Servico.DadosAplicacao.isDiretorioAplicacao;
				    global::Servico.DadosAplicacao.ibModoServico = true;
				    ControleINI.defineGeracaoLog();

				    string lsConexao = ControleINI.getNomeUltimaConexaoINI();
				    // Only an empty name selects the client SQLite file. Any other value, null
				    // included, is kept as the ODBC connection name and marks this as an office
				    // install.
				    global::Servico.DadosAplicacao.ibEscritorio = lsConexao != "";
				    global::Servico.DadosAplicacao.isConexao = global::Servico.DadosAplicacao.ibEscritorio ? lsConexao : Path.Combine(global::Servico.DadosAplicacao.isDiretorioAplicacao, ARQUIVO_BANCO_CLIENTE);

				    Servico loServico = new Servico();
				    // A desktop session or /teste runs the service in the console. Otherwise
				    // control passes to the service control manager through ServiceBase.Run.
				    if (Environment.UserInteractive || args.Contains("/teste"))
				    {
					      loServico.IniciarServicoTeste(args);
				    }
				    else
				    {
					      ServiceBase.Run(loServico);
				    }
			  }
		}
}
