/*
 * Writes the service's text logs and builds error results from exceptions. Three daily files in
 * DadosAplicacao.isCaminhoLogAplicacao (application, error and server) each get lines prefixed
 * with the process's private memory and the current time, and each kind is switched on by the code
 * held in isGeracaoLog or isGeracaoLogServidor. When a write finds its file empty it first writes
 * a header line and deletes files of the same kind older than NUMERO_DIAS_MANTER_LOG days, so
 * cleanup runs once per new file. A separate command-line log at a fixed path mirrors every line
 * into the application log. detalharMensagemFormal turns an exception into a short alert text and
 * a long log text, and is used by the Exception overload of inserirLogTXT and by
 * novoRetornoErroComLog.
 */
using System;
using System.Diagnostics;
using System.IO;
using ServicoComunicadorWeb.Banco;
using Servico;
using Uteis.Comum;

namespace ServicoComunicadorWeb
{
	public static class ControleLog
	{
		/// <summary>
		/// Categories understood by inserirLogTXTIxteBex; any other number is still written, tagged
		/// as undefined together with its value.
		/// </summary>
		public const int CATEGORIA_PERIODICO = 0;
		public const int CATEGORIA_INFORMACAO = 1;
		public const int CATEGORIA_ERRO = 2;
		public const int NUMERO_DIAS_MANTER_LOG = 6;
		/// <summary>
		/// Codes compared with isGeracaoLog: "1" enables only the application log, "2" only the
		/// error log, "3" both; GERAR_LOG_SERVIDOR is compared with isGeracaoLogServidor instead.
		/// </summary>
		public const string GERAR_LOG_APLICACAO = "1";
		public const string GERAR_LOG_ERROS = "2";
		public const string GERAR_LOG_APLICACAO_E_ERROS = "3";
		public const string GERAR_LOG_SERVIDOR = "1";
		/// <summary>
		/// File name prefixes; each one builds today's file name and also the search pattern and
		/// date offset used by its cleanup method, so changing one at run time changes which old
		/// files are found.
		/// </summary>
		public static string isNomeArquivoLog = "log_comunicador_web";
		public static string isNomeArquivoLogException = "log_erros_comunicador_web";
		public static string isNomeArquivoLogServidor = "log_servidor_comunicador_web";
		public static bool ibGerarLogTxt = true;
		private static readonly object ioTravaArquivo = new object(); // as threads escrevem no mesmo arquivo
		/// <summary>
		/// Left null or holding any value other than the codes above, inserirLogTXT and
		/// inserirLogException write nothing.
		/// </summary>
		public static string isGeracaoLog;
		public static string isGeracaoLogServidor;
		
		/// <summary>
		/// Only the detailed text is written; detalharMensagemFormal fills it in every branch, and
		/// its changes to asDadosLog stay local to this call.
		/// </summary>
		public static void inserirLogTXT(string asDadosLog, Exception ex)
		{
			  string lsDadosLogCompleto = "";
			  detalharMensagemFormal(ex, ref asDadosLog, ref lsDadosLogCompleto);
			  inserirLogTXT(lsDadosLogCompleto);
		}
		
		/// <summary>
		/// Writes to the single file at DadosAplicacao.isCaminhoLogLinhaComando, whose name carries
		/// no date, and copies each line into the application log prefixed "LOG DOMÍNIO WEB: ". It
		/// takes no lock of its own and swallows any failure.
		/// </summary>
		public static void inserirLogTXTIxteBex(int aiCategoria, string asLogLinhaComando)
		{
			  try
			  {
				    StreamWriter objArquivo = new StreamWriter((getNomeLogIxteBexCompleto()), true);
				    string lsLogLinhaComando;
				    using ( objArquivo )
				    {
					      // The length is read from disk before the appending writer flushes
					      // anything, so it is 0 only for a new or emptied file, which then gets a
					      // start line first.
					      if (new FileInfo(getNomeLogIxteBexCompleto()).Length == 0)
					      {
						        lsLogLinhaComando = Convert.ToString(DateTime.Now) + " - INFORMAÇÃO - " + "Iniciando log";
						        objArquivo.WriteLine(lsLogLinhaComando);
						        inserirLogTXT("LOG DOMÍNIO WEB: " + lsLogLinhaComando);
					      }
					
					      string lsTextoCategoria;
					      switch (aiCategoria)
					      {
					          case CATEGORIA_PERIODICO: 
					              lsTextoCategoria = " - ";
					              break;
					          case CATEGORIA_INFORMACAO: 
					              lsTextoCategoria = " - INFORMAÇÃO - ";
					              break;
					          case CATEGORIA_ERRO: 
					              lsTextoCategoria = " - ERRO - ";
					              break;
					          default: 
					              lsTextoCategoria = " - Categoria não definida: " + Convert.ToString(aiCategoria) + " - ";
					              break;
					
					      }
					      // For example, category 1 with text "x" gives "<now> - INFORMAÇÃO - x".
					      lsLogLinhaComando = Convert.ToString(DateTime.Now) + lsTextoCategoria + asLogLinhaComando;
					      objArquivo.WriteLine(lsLogLinhaComando);
					      inserirLogTXT("LOG DOMÍNIO WEB: " + lsLogLinhaComando);
				    }
			  }
			  catch
			  {
			  }
		}
		
		/// <summary>
		/// Deletes expired application log files; its messages are written through inserirLogTXT.
		/// </summary>
		private static void removeLogsAntigos()
		{
			string[] lsArquivos = Directory.GetFiles(DadosAplicacao.isCaminhoLogAplicacao, isNomeArquivoLog + "*.log");
			if (lsArquivos.Length > 0)
			{
				System.DateTime ladtDataMinima = DateTime.Today.AddDays(-NUMERO_DIAS_MANTER_LOG);
				for (int i = 0; i < lsArquivos.Length; i++)
				{
					try
					{
						if (File.Exists(lsArquivos[i]))
						{
							// The 8 characters after the prefix and its underscore are the
							// yyyyMMdd date; the two inserted dashes turn it into yyyy-MM-dd
							// before parsing. A name without a valid date there throws and is
							// reported by the catch below, and the file is not deleted.
							System.DateTime ladtDataArquivo = Convert.ToDateTime(Path.GetFileName(lsArquivos[i]).Substring(isNomeArquivoLog.Length + 1, 8).Insert(4, "-").Insert(7, "-"));
							// The cutoff is today at midnight minus six days and the test is
							// strict, so a file dated seven days ago is deleted while one dated
							// six days ago is kept.
							if (ladtDataMinima > ladtDataArquivo)
							{
								inserirLogTXT("Deletando arquivo de log: " + lsArquivos[i]);
								File.Delete(lsArquivos[i]);
							}
						}
						else
						{
							inserirLogTXT("Falha ao verificar a existência do arquivo de log: " + lsArquivos[i]);
						}
					}
					catch(Exception e)
					{
						inserirLogTXT("Erro ao deletar o arquivo de log: " + lsArquivos[i]);
					}
				}
			}
		}
		
		/// <summary>
		/// Same steps as removeLogsAntigos for error log files; its messages go to the application
		/// log, not to the error log.
		/// </summary>
		private static void removeLogsErroAntigos()
		{
			string[] lsArquivos = Directory.GetFiles(DadosAplicacao.isCaminhoLogAplicacao, isNomeArquivoLogException + "*.log");
			if (lsArquivos.Length > 0)
			{
				System.DateTime ladtDataMinima = DateTime.Today.AddDays(-NUMERO_DIAS_MANTER_LOG);
				for (int i = 0; i < lsArquivos.Length; i++)
				{
					try
					{
						if (File.Exists(lsArquivos[i]))
						{
							//Data logo depois do nome do arquivo: exemplo '_20190903.log' ou '_20190903_<conexão>.log'
							System.DateTime ladtDataArquivo = Convert.ToDateTime(Path.GetFileName(lsArquivos[i]).Substring(isNomeArquivoLogException.Length + 1, 8).Insert(4, "-").Insert(7, "-"));
							if (ladtDataMinima > ladtDataArquivo)
							{
								inserirLogTXT("Deletando arquivo de log de erros: " + lsArquivos[i]);
								File.Delete(lsArquivos[i]);
							}
						}
						else
						{
							inserirLogTXT("Falha ao verificar a existência do arquivo de log de erros: " + lsArquivos[i]);
						}
					}
					catch(Exception e)
					{
						inserirLogTXT("Erro ao deletar o arquivo de log de erros: " + lsArquivos[i]);
					}
				}
			}
		}
		
		/// <summary>
		/// Same steps as removeLogsAntigos for server log files, also reporting to the application
		/// log.
		/// </summary>
		private static void removeLogsServidorAntigos()
		{
			string[] lsArquivos = Directory.GetFiles(DadosAplicacao.isCaminhoLogAplicacao, isNomeArquivoLogServidor + "*.log");
			if (lsArquivos.Length > 0)
			{
				System.DateTime ladtDataMinima = DateTime.Today.AddDays(-NUMERO_DIAS_MANTER_LOG);
				for (int i = 0; i < lsArquivos.Length; i++)
				{
					try
					{
						if (File.Exists(lsArquivos[i]))
						{
							//Data logo depois do nome do arquivo: exemplo '_20190903.log' ou '_20190903_<conexão>.log'
							System.DateTime ladtDataArquivo = Convert.ToDateTime(Path.GetFileName(lsArquivos[i]).Substring(isNomeArquivoLogServidor.Length + 1, 8).Insert(4, "-").Insert(7, "-"));
							if (ladtDataMinima > ladtDataArquivo)
							{
								inserirLogTXT("Deletando arquivo de log do servidor: " + lsArquivos[i]);
								File.Delete(lsArquivos[i]);
							}
						}
						else
						{
							inserirLogTXT("Falha ao verificar a existência do arquivo de log do servidor: " + lsArquivos[i]);
						}
					}
					catch(Exception e)
					{
						inserirLogTXT("Erro ao deletar o arquivo de log do servidor: " + lsArquivos[i]);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the configured path as it stands, with no directory or date added.
		/// </summary>
		private static string getNomeLogIxteBexCompleto()
		{
			string lsLogCompleto = DadosAplicacao.isCaminhoLogLinhaComando;
			return lsLogCompleto;
		}
		
		private static string getNomeLogCompleto()
		{
			// Gives, for example, <dir>/log_comunicador_web_yyyyMMdd.log, with _<isConexao> before
			// the extension when ibIxteBex is set; a new day yields a new empty file, which makes
			// inserirLogTXT write the header and run cleanup.
			string lsLogCompleto = DadosAplicacao.isCaminhoLogAplicacao + Path.DirectorySeparatorChar + isNomeArquivoLog + "_" + DateTime.Today.ToString("yyyyMMdd");
			if (DadosAplicacao.ibIxteBex)
			{
				lsLogCompleto = lsLogCompleto + "_" + DadosAplicacao.isConexao;
			}
			lsLogCompleto = lsLogCompleto + ".log";
			return lsLogCompleto;
		}
		
		private static string getNomeLogServidorCompleto()
		{
			string lsLogCompleto = DadosAplicacao.isCaminhoLogAplicacao + Path.DirectorySeparatorChar + isNomeArquivoLogServidor + "_" + DateTime.Today.ToString("yyyyMMdd");
			if (DadosAplicacao.ibIxteBex)
			{
				lsLogCompleto = lsLogCompleto + "_" + DadosAplicacao.isConexao;
			}
			lsLogCompleto = lsLogCompleto + ".log";
			return lsLogCompleto;
		}
		
		private static string getNomeLogExceptionCompleto()
		{
			string lsLogCompleto = DadosAplicacao.isCaminhoLogAplicacao + Path.DirectorySeparatorChar + isNomeArquivoLogException + "_" + DateTime.Today.ToString("yyyyMMdd");
			if (DadosAplicacao.ibIxteBex)
			{
				lsLogCompleto = lsLogCompleto + "_" + DadosAplicacao.isConexao;
			}
			lsLogCompleto = lsLogCompleto + ".log";
			return lsLogCompleto;
		}
		
		public static void inserirLogTXT(string asLogLinhaComando)
		{
			if (isGeracaoLog == GERAR_LOG_APLICACAO || isGeracaoLog == GERAR_LOG_APLICACAO_E_ERROS)
			{
				// The lock has no braces, so it covers the whole try/catch, and the same object
				// serializes the application, error and server logs.
				lock (ioTravaArquivo)
				try
				{
					StreamWriter objArquivo = new StreamWriter((getNomeLogCompleto()), true);
					using ( objArquivo )
					{
						if (new FileInfo(getNomeLogCompleto()).Length == 0)
						{
							objArquivo.WriteLine(getMemoria() + Convert.ToString(DateTime.Now) + " - INICIANDO LOG");
							// Cleanup runs only here, when the current file was empty before this
							// write.
							removeLogsAntigos();
						}
						objArquivo.WriteLine(getMemoria() + Convert.ToString(DateTime.Now) + " - " + asLogLinhaComando);
					}
				}
				catch
				{
				}
			}
		}
		
		public static void inserirLogException(string asLogLinhaComando)
		{
			// Enabled by codes "2" and "3"; failures are swallowed like in inserirLogTXT.
			if (isGeracaoLog == GERAR_LOG_ERROS || isGeracaoLog == GERAR_LOG_APLICACAO_E_ERROS)
			{
				lock (ioTravaArquivo)
				try
				{
					StreamWriter objArquivo = new StreamWriter((getNomeLogExceptionCompleto()), true);
					using ( objArquivo )
					{
						if (new FileInfo(getNomeLogExceptionCompleto()).Length == 0)
						{
							objArquivo.WriteLine(getMemoria() + Convert.ToString(DateTime.Now) + " - INICIANDO LOG DE ERROS");
							removeLogsErroAntigos();
						}
						objArquivo.WriteLine(getMemoria() + Convert.ToString(DateTime.Now) + " - " + asLogLinhaComando);
					}
				}
				catch
				{
				}
			}
		}
		
		public static void inserirLogServidor(string asLogLinhaComando)
		{
			// Depends only on isGeracaoLogServidor, not on isGeracaoLog.
			if (isGeracaoLogServidor == GERAR_LOG_SERVIDOR)
			{
				lock (ioTravaArquivo)
				try
				{
					StreamWriter objArquivo = new StreamWriter((getNomeLogServidorCompleto()), true);
					using ( objArquivo )
					{
						if (new FileInfo(getNomeLogServidorCompleto()).Length == 0)
						{
							objArquivo.WriteLine(getMemoria() + Convert.ToString(DateTime.Now) + " - INICIANDO LOG SERVIDOR");
							removeLogsServidorAntigos();
						}
						objArquivo.WriteLine(getMemoria() + Convert.ToString(DateTime.Now) + " - " + asLogLinhaComando);
					}
				}
				catch
				{
				}
			}
		}
		
		private static double ConvertBytesToMegabytes(long bytes)
		{
			// Divides twice by 1024 in floating point so the fraction is kept; for example
			// 52,428,800 bytes gives 50.
			return (bytes / 1024f) / 1024f;
		}
		
		/// <summary>
		/// Reads the current process on each call and disposes the handle; the result looks like
		/// "Private memory usage: 50.00mb - ".
		/// </summary>
		private static string getMemoria()
		{
			string lsDadosMemoria;
			using (Process proc = Process.GetCurrentProcess())
			{
				Double lnMemoriaPrivada = ConvertBytesToMegabytes(proc.PrivateMemorySize64);
				lsDadosMemoria = "Private memory usage: " + String.Format("{0:0.00}", lnMemoriaPrivada) + "mb - ";
			}
			return lsDadosMemoria;
		}
		
		/// <summary>
		/// Builds a failed Retorno carrying the message exactly as given.
		/// </summary>
		public static Retorno novoRetornoErroComLog(string asMensagem)
		{
			Retorno lRetorno = new Retorno(false, asMensagem);
			return lRetorno;
		}
		
		public static Retorno novoRetornoErroComLog(Exception aException)
		{
			// With an empty formal text the alert becomes just the ODBC or Win32 message, or, for
			// other exceptions, stays empty outside development or test mode.
			return novoRetornoErroComLog("", aException);
		}
		
		public static Retorno novoRetornoErroComLog(string asMensagemFormal, Exception aException)
		{
			Retorno lRetorno = new Retorno(false);
			
			// 1a mensagem: formal (para aparecer em alertas)
			// 2a mensagem: detalhada (para aparecer nos logs)
			string lsMensagemFormal = asMensagemFormal;
			string lsMensagemCompleta = asMensagemFormal;
			detalharMensagemFormal(aException, ref lsMensagemFormal, ref lsMensagemCompleta);
			
			// Only the short text reaches the caller; the detailed text is put into a DadosLog
			// with tipo -1.
			lRetorno.isMensagemRetorno = lsMensagemFormal;
			
			DadosLog lDadosLog = new DadosLog(lsMensagemCompleta);
			lDadosLog.tipo = -1;
			
			return lRetorno;
		}
		
		public static void detalharMensagemFormal(Exception aException, ref string asMensagemFormal, ref string asMensagemCompleta)
		{
			if (aException != null)
			{
				System.Data.Odbc.OdbcException lODBC = null;
				System.ComponentModel.Win32Exception lWin = null;
				// An OdbcException is found either directly or as the inner exception of an
				// InvalidOperationException; a Win32Exception is found only in the latter case.
				if (aException is System.Data.Odbc.OdbcException)
				{
					lODBC = (System.Data.Odbc.OdbcException) aException;
				}
				if (aException is System.InvalidOperationException)
				{
					Exception lTemp = aException.InnerException;
					if (lTemp != null)
					{
						if (lTemp is System.Data.Odbc.OdbcException)
						{
							lODBC = (System.Data.Odbc.OdbcException) lTemp;
						}
						if (lTemp is System.ComponentModel.Win32Exception)
						{
							lWin = (System.ComponentModel.Win32Exception) lTemp;
						}
					}
				}
				if (lODBC != null)
				{
					int liCodigoErroNativoBanco = 0;
					// With no entries in Errors the native code stays 0.
					if (lODBC.Errors.Count > 0)
					{
						//Pegando apenas o primeiro erro, erros posteriores estão presentes na InnerException
						liCodigoErroNativoBanco = lODBC.Errors[0].NativeError;
					}
					string lsMensagem = ConexoesDBODBC.MultiConexaoSybase.getMensagemODBCException(lODBC);
					// The database text is appended to the caller's text with a space, or replaces
					// it when that text is null or empty.
					if (!String.IsNullOrEmpty(asMensagemFormal))
					{
						asMensagemFormal = asMensagemFormal + " " + lsMensagem;
					}
					else
					{
						asMensagemFormal = lsMensagem;
					}
					// For example, formal text "Falha" with an OdbcException whose Errors is empty
					// gives "Falha <odbc message> - 0 - <exception text>".
					asMensagemCompleta = asMensagemFormal + " - " + liCodigoErroNativoBanco.ToString() + " - " + lODBC.ToString();
				}
				else if (lWin != null)
				{
					string lsMensagem = lWin.Message;
					if (!String.IsNullOrEmpty(asMensagemFormal))
					{
						asMensagemFormal = asMensagemFormal + " " + lsMensagem;
					}
					else
					{
						asMensagemFormal = lsMensagem;
					}
					asMensagemCompleta = asMensagemFormal + " - " + lWin.ToString();
				}
				else
				{
					bool lbModoDesenv = DadosAplicacao.isModoDesenv();
					bool lbModoTeste = DadosAplicacao.isModoTeste();
					string lsErro = aException.ToString();
					Exception lTemp = aException.InnerException;
					// Walks the whole inner-exception chain, appending each level's text after " -
					// InnerException: ".
					while (lTemp != null)
					{
						lsErro = lsErro + " - InnerException: " + lTemp.ToString();
						lTemp = lTemp.InnerException;
					}
					// Exception details reach the alert text only in development or test mode; the
					// complete text always receives them.
					if (lbModoDesenv || lbModoTeste)
					{
						asMensagemFormal = asMensagemFormal + " [MODO_DEBUG] Erro: " + lsErro;
					}
					asMensagemCompleta = asMensagemFormal + " - " + lsErro;
				}
			}
			else
			{
				// A null exception leaves the formal text unchanged and only marks the complete
				// text.
				asMensagemCompleta = asMensagemFormal + " - exceção passada NULA";
			}
		}
	}
}
