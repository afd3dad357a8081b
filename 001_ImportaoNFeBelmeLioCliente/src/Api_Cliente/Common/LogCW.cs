/*
 * Writes diagnostic text to a process log and to several daily log files, and turns exceptions
 * into log text and failure results; separately, it reports and changes run state. Each daily
 * writer checks its own switch: a configuration string or the presence of a client CNPJ. It then
 * appends to a file named from a prefix plus today's date. When that file is still empty, it
 * writes a header and prunes files of the same kind dated more than six days before today.
 * carregarTextoExceptionSimples builds a short message and a fuller log line from an exception,
 * with special handling for ODBC and Win32 errors. ControleServicoCW answers start, stop and
 * status either through a Windows service controller or, outside service mode, through the thread
 * controller.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using ConexoesDBODBC;
using Recursos;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Banco;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Uteis.Comum;

namespace ApiCliente
{
	public static class LogCW
	{
		/// <summary>
		/// These prefixes are used both to build today's file names and as the search mask when
		/// pruning. The pruning code reads the date right after prefix plus separator, so a prefix
		/// change must keep that layout.
		/// </summary>
		public static string prefixoLogGeral = Textos.PrefixoArquivoLogGeral();
		public static string prefixoLogBuscaProNSU = Textos.PrefixoArquivoLogBuscaProNSU();
		public static string prefixoLogAtualizacaoBanco = Textos.PrefixoArquivoLogAtualizacaoBanco();
		public static string prefixoLogListaNFePorCNPJ = Textos.PrefixoArquivoLogListaNFePorCNPJ();
		public static bool isParaGravarLogServicoCW = true;

		/// <summary>
		/// Selects which optional logs are written. The general log is written when this equals
		/// ValorSim or ValorLogTodos, and the NSU log when it equals ValorLogBuscaProNSU or
		/// ValorLogTodos. Any other value, including null unless Textos returns null, turns both
		/// off.
		/// </summary>
		public static string CW_INI_LogConsultaNotas;
		/// <summary>
		/// Enables the database-update log only when equal to ValorSim.
		/// </summary>
		public static string CW_INI_GravarArquivoLogAtualizacaoBanco;

		/// <summary>
		/// These levels match the switch cases in gravarLogTratarErro and
		/// gravarLogTratarErroListaNFePorCNPJ; other numbers fall to their default branches.
		/// </summary>
		public const int C_TIPO_ERRO_Informacao = 0;
		public const int C_TIPO_ERRO_Aviso = 1;
		public const int C_TIPO_ERRO_Erro = 2;
		/// <summary>
		/// The pruning methods use the literal six days rather than reading this constant.
		/// </summary>
		public const int C_DIAS_MANTER_LOG = 6;
		public const string C_LOG_Geral = "1";
		public const string C_LOG_BuscaProNSU = "2";
		public const string C_LOG_Todos = "3";
		public const string C_GRAVAR_LOG_Sim = "1";

		/// <summary>
		/// Passes the thread identifier as the short message, so it begins the log line, and writes
		/// only the fuller log text to the general log.
		/// </summary>
		public static void gravarArquivoLogThread(string identThread, Exception ex)
		{
			string gerArquivoLogString = Textos.Vazio();
			carregarTextoExceptionSimples(ex, ref identThread, ref gerArquivoLogString);
			gravarArquivoLog(gerArquivoLogString);
		}

		/// <summary>
		/// Writes to the process log path without checking any configuration switch, and copies
		/// each written line into the general log, which is still subject to its own switch. Any
		/// I/O failure is swallowed, so a logging error never reaches the caller.
		/// </summary>
		public static void gravarLogTratarErro(int pTipo, string msg)
		{
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(getPathArquivoLogCW(), true))
				{
					// Opening the writer in append mode creates the file first, so a length of
					// zero here means the file is new or empty and needs the header.
					FileInfo fileInfo = new FileInfo(getPathArquivoLogCW());
					if (fileInfo.Length == 0)
					{
						string text = Convert.ToString(DateTime.Now) + Textos.CabecalhoLogCW();
						streamWriter.WriteLine(text);
						gravarArquivoLog(Textos.PrefixoLogCW() + text);
					}
					string gerInformacaoTipoErro;
					switch (pTipo)
					{
					// Informational entries get only the separator. An unknown level such as 5
					// becomes TipoLogDesconhecido followed by "5" and the separator, so the number
					// still shows in the line.
					case 0:
						gerInformacaoTipoErro = Textos.SeparadorLog();
						break;
					case 1:
						gerInformacaoTipoErro = Textos.TipoLogAviso();
						break;
					case 2:
						gerInformacaoTipoErro = Textos.TipoLogErro();
						break;
					default:
						gerInformacaoTipoErro = Textos.TipoLogDesconhecido() + Convert.ToString(pTipo) + Textos.SeparadorLog();
						break;
					}
					string text2 = Convert.ToString(DateTime.Now) + gerInformacaoTipoErro + msg;
					streamWriter.WriteLine(text2);
					gravarArquivoLog(Textos.PrefixoLogCW() + text2);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Takes the eight characters after prefix and separator, then splits them 4-2-2 by
		/// inserting the date separator at index 4 and then at 7; the second index is 7 because the
		/// first insert shifted the text by one. A file whose name does not parse, or that cannot
		/// be deleted, is reported in the general log and the loop moves on to the next file.
		/// </summary>
		private static void excluirLogsAntigos()
		{
			string[] files = Directory.GetFiles(AmbienteCW.getDiretorioLog(), prefixoLogGeral + Textos.MascaraArquivoLog());
			if (files.Length == 0)
			{
				return;
			}
			// Deletion needs the file date to be strictly earlier than this cutoff. A file dated
			// exactly six days ago is kept; one dated seven days ago is deleted.
			DateTime dateTime = DateTime.Today.AddDays(-6.0);
			for (int i = 0; i < files.Length; i++)
			{
				try
				{
					if (File.Exists(files[i]))
					{
						DateTime dateTime2 = Convert.ToDateTime(Path.GetFileName(files[i]).Substring(prefixoLogGeral.Length + Textos.SeparadorNomeArquivo().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
						if (dateTime > dateTime2)
						{
							gravarArquivoLog(Textos.MsgLogGeralExcluido() + files[i]);
							File.Delete(files[i]);
						}
					}
					else
					{
						gravarArquivoLog(Textos.MsgLogGeralNaoEncontrado() + files[i]);
					}
				}
				catch (Exception)
				{
					gravarArquivoLog(Textos.MsgLogGeralErroExclusao() + files[i]);
				}
			}
		}

		/// <summary>
		/// Same pruning rule as excluirLogsAntigos, applied to NSU log files, with their own
		/// messages.
		/// </summary>
		private static void excluirLogsAntigosBuscaProNSU()
		{
			string[] files = Directory.GetFiles(AmbienteCW.getDiretorioLog(), prefixoLogBuscaProNSU + Textos.MascaraArquivoLog());
			if (files.Length == 0)
			{
				return;
			}
			DateTime dateTime = DateTime.Today.AddDays(-6.0);
			for (int i = 0; i < files.Length; i++)
			{
				try
				{
					if (File.Exists(files[i]))
					{
						DateTime dateTime2 = Convert.ToDateTime(Path.GetFileName(files[i]).Substring(prefixoLogBuscaProNSU.Length + Textos.SeparadorNomeArquivo().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
						if (dateTime > dateTime2)
						{
							gravarArquivoLog(Textos.MsgLogBuscaProNSUExcluido() + files[i]);
							File.Delete(files[i]);
						}
					}
					else
					{
						gravarArquivoLog(Textos.MsgLogBuscaProNSUNaoEncontrado() + files[i]);
					}
				}
				catch (Exception)
				{
					gravarArquivoLog(Textos.MsgLogBuscaProNSUErroExclusao() + files[i]);
				}
			}
		}

		/// <summary>
		/// Same pruning rule, applied to database-update log files.
		/// </summary>
		private static void excluirLogsAntigosAtualizacaoBanco()
		{
			string[] files = Directory.GetFiles(AmbienteCW.getDiretorioLog(), prefixoLogAtualizacaoBanco + Textos.MascaraArquivoLog());
			if (files.Length == 0)
			{
				return;
			}
			DateTime dateTime = DateTime.Today.AddDays(-6.0);
			for (int i = 0; i < files.Length; i++)
			{
				try
				{
					if (File.Exists(files[i]))
					{
						DateTime dateTime2 = Convert.ToDateTime(Path.GetFileName(files[i]).Substring(prefixoLogAtualizacaoBanco.Length + Textos.SeparadorNomeArquivo().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
						if (dateTime > dateTime2)
						{
							gravarArquivoLog(Textos.MsgLogAtualizacaoBancoExcluido() + files[i]);
							File.Delete(files[i]);
						}
					}
					else
					{
						gravarArquivoLog(Textos.MsgLogAtualizacaoBancoNaoEncontrado() + files[i]);
					}
				}
				catch (Exception)
				{
					gravarArquivoLog(Textos.MsgLogAtualizacaoBancoErroExclusao() + files[i]);
				}
			}
		}

		/// <summary>
		/// Same pruning rule, applied to the per-CNPJ NFe list log files.
		/// </summary>
		private static void excluirLogsAntigosListaNFePorCNPJ()
		{
			string[] files = Directory.GetFiles(AmbienteCW.getDiretorioLog(), prefixoLogListaNFePorCNPJ + Textos.MascaraArquivoLog());
			if (files.Length == 0)
			{
				return;
			}
			DateTime dateTime = DateTime.Today.AddDays(-6.0);
			for (int i = 0; i < files.Length; i++)
			{
				try
				{
					if (File.Exists(files[i]))
					{
						DateTime dateTime2 = Convert.ToDateTime(Path.GetFileName(files[i]).Substring(prefixoLogListaNFePorCNPJ.Length + Textos.SeparadorNomeArquivo().Length, 8).Insert(4, Textos.SeparadorData()).Insert(7, Textos.SeparadorData()));
						if (dateTime > dateTime2)
						{
							gravarArquivoLog(Textos.MsgLogListaNFeExcluido() + files[i]);
							File.Delete(files[i]);
						}
					}
					else
					{
						gravarArquivoLog(Textos.MsgLogListaNFeNaoEncontrado() + files[i]);
					}
				}
				catch (Exception)
				{
					gravarArquivoLog(Textos.MsgLogListaNFeErroExclusao() + files[i]);
				}
			}
		}

		private static string getPathArquivoLogCW()
		{
			return AmbienteCW.getPathLogExe();
		}

		/// <summary>
		/// Builds directory, separator, prefix, separator, today's date, extension. In a test
		/// environment the local IP is added after the date, which leaves the date at the offset
		/// the pruning code reads.
		/// </summary>
		private static string getPathLogFileAtulizacao()
		{
			string text = AmbienteCW.getDiretorioLog() + Textos.SeparadorDiretorio() + prefixoLogGeral + Textos.SeparadorNomeArquivo() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
			if (AmbienteCW.isAmbienteTeste())
			{
				text = text + Textos.SeparadorNomeArquivo() + AmbienteCW.getIPLocal();
			}
			text += Textos.ExtensaoArquivoLog();
			return text;
		}

		private static string getPathLogFileAtualizacaoBanco()
		{
			string text = AmbienteCW.getDiretorioLog() + Textos.SeparadorDiretorio() + prefixoLogAtualizacaoBanco + Textos.SeparadorNomeArquivo() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
			if (AmbienteCW.isAmbienteTeste())
			{
				text = text + Textos.SeparadorNomeArquivo() + AmbienteCW.getIPLocal();
			}
			text += Textos.ExtensaoArquivoLog();
			return text;
		}

		private static string getPathLogFileListaNFePorCNPJ()
		{
			string text = AmbienteCW.getDiretorioLog() + Textos.SeparadorDiretorio() + prefixoLogListaNFePorCNPJ + Textos.SeparadorNomeArquivo() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
			if (AmbienteCW.isAmbienteTeste())
			{
				text = text + Textos.SeparadorNomeArquivo() + AmbienteCW.getIPLocal();
			}
			text += Textos.ExtensaoArquivoLog();
			return text;
		}

		private static string getPathLogFileAtulizacaoBuscaProNSU()
		{
			string text = AmbienteCW.getDiretorioLog() + Textos.SeparadorDiretorio() + prefixoLogBuscaProNSU + Textos.SeparadorNomeArquivo() + DateTime.Today.ToString(Textos.FormatoDataArquivo());
			if (AmbienteCW.isAmbienteTeste())
			{
				text = text + Textos.SeparadorNomeArquivo() + AmbienteCW.getIPLocal();
			}
			text += Textos.ExtensaoArquivoLog();
			return text;
		}

		/// <summary>
		/// Pruning runs only from the branch that writes the header, so it happens at most once per
		/// new daily file, on the first write of the day.
		/// </summary>
		public static void gravarArquivoLog(string msg)
		{
			if (CW_INI_LogConsultaNotas != Textos.ValorSim() && CW_INI_LogConsultaNotas != Textos.ValorLogTodos())
			{
				return;
			}
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(getPathLogFileAtulizacao(), true))
				{
					if (new FileInfo(getPathLogFileAtulizacao()).Length == 0)
					{
						streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogGeral());
						excluirLogsAntigos();
					}
					streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.SeparadorLog() + msg);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same flow as gravarArquivoLog, writing to the NSU daily file under its own switch value.
		/// </summary>
		public static void gravarArquivoLogBuscaProNSU(string msg)
		{
			if (CW_INI_LogConsultaNotas != Textos.ValorLogBuscaProNSU() && CW_INI_LogConsultaNotas != Textos.ValorLogTodos())
			{
				return;
			}
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(getPathLogFileAtulizacaoBuscaProNSU(), true))
				{
					if (new FileInfo(getPathLogFileAtulizacaoBuscaProNSU()).Length == 0)
					{
						streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogBuscaProNSU());
						excluirLogsAntigosBuscaProNSU();
					}
					streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.SeparadorLog() + msg);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same flow as gravarArquivoLog, gated by CW_INI_GravarArquivoLogAtualizacaoBanco alone.
		/// </summary>
		public static void gravarArquivoLogAtualizacaoBanco(string msg)
		{
			if (CW_INI_GravarArquivoLogAtualizacaoBanco != Textos.ValorSim())
			{
				return;
			}
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(getPathLogFileAtualizacaoBanco(), true))
				{
					FileInfo fileInfo = new FileInfo(getPathLogFileAtualizacaoBanco());
					if (fileInfo.Length == 0)
					{
						streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogAtualizacaoBanco());
						excluirLogsAntigosAtualizacaoBanco();
					}
					streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.SeparadorLog() + msg);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This log is turned on by a client CNPJ being configured rather than by an INI switch. A
		/// null or empty CNPJ disables it.
		/// </summary>
		public static bool isGravarLogListaNFePorCNPJ()
		{
			return !string.IsNullOrEmpty(AmbienteCW.getCnpjClienteWebService());
		}

		public static void gravarArquivoLogListaNFePorCNPJ(string msg)
		{
			if (!isGravarLogListaNFePorCNPJ())
			{
				return;
			}
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(getPathLogFileListaNFePorCNPJ(), true))
				{
					FileInfo fileInfo = new FileInfo(getPathLogFileListaNFePorCNPJ());
					if (fileInfo.Length == 0)
					{
						// The header also records the CNPJ, because it is not part of the file
						// name.
						streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.CabecalhoLogListaNFePorCNPJ() + AmbienteCW.getCnpjClienteWebService());
						excluirLogsAntigosListaNFePorCNPJ();
					}
					streamWriter.WriteLine(getInfoMemoria() + Convert.ToString(DateTime.Now) + Textos.SeparadorLog() + msg);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// msg becomes the start of the short message. Only the fuller text built from it and the
		/// exception is written to the file.
		/// </summary>
		public static void gravarArquivoLogListaNFePorCNPJ(string msg, Exception ex)
		{
			if (isGravarLogListaNFePorCNPJ())
			{
				string gerArquivoLogString = Textos.Vazio();
				carregarTextoExceptionSimples(ex, ref msg, ref gerArquivoLogString);
				gravarArquivoLogListaNFePorCNPJ(gerArquivoLogString);
			}
		}

		public static void gravarLogTratarErroListaNFePorCNPJ(int pTipo, string msg)
		{
			if (isGravarLogListaNFePorCNPJ())
			{
				string gerInformacaoTipoErro;
				switch (pTipo)
				{
				case 0:
					// Unlike gravarLogTratarErro, an informational entry here gets no tag at all,
					// so the message follows the usual line separator directly.
					gerInformacaoTipoErro = Textos.Vazio();
					break;
				case 1:
					gerInformacaoTipoErro = Textos.TipoLogAvisoListaNFe();
					break;
				case 2:
					gerInformacaoTipoErro = Textos.TipoLogErroListaNFe();
					break;
				default:
					gerInformacaoTipoErro = Textos.TipoLogOutroInicio() + Convert.ToString(pTipo) + Textos.TipoLogOutroFim();
					break;
				}
				gravarArquivoLogListaNFePorCNPJ(gerInformacaoTipoErro + msg);
			}
		}

		/// <summary>
		/// Converts bytes to mebibytes; for example, 52428800 divided by 1024 twice gives 50. The
		/// arithmetic is done in float, so very large values lose precision before being widened to
		/// double.
		/// </summary>
		private static double convertP(long _P)
		{
			return _P / 1024f / 1024f;
		}

		/// <summary>
		/// Reads the private memory of the current process in mebibytes, to prefix every daily log
		/// line. The Process object is disposed after one read.
		/// </summary>
		private static string getInfoMemoria()
		{
			string text;
			using (Process currentProcess = Process.GetCurrentProcess())
			{
				double memoria = convertP(currentProcess.PrivateMemorySize64);
				text = Textos.InicioInfoMemoria() + string.Format(Textos.FormatoMemoria(), memoria) + Textos.FimInfoMemoria();
			}
			return text;
		}

		/// <summary>
		/// Builds a failure result that carries only the given message.
		/// </summary>
		public static Retorno setRetornoMensagemSimples(string msg)
		{
			return new Retorno(bValue: false, msg);
		}

		public static Retorno getRetornoException(Exception ex)
		{
			return getRetornoException(Textos.Vazio(), ex);
		}

		/// <summary>
		/// identThread seeds both the short message and the log string. The short message becomes
		/// the returned result's message, and the fuller text is passed to a DadosLog.
		/// </summary>
		public static Retorno getRetornoException(string identThread, Exception ex)
		{
			Retorno retorno = new Retorno(bValue: false);
			string text = identThread;
			string gerArquivoLogString = identThread;
			carregarTextoExceptionSimples(ex, ref text, ref gerArquivoLogString);
			retorno.isMensagemRetorno = text;
			DadosLog dadosLog = new DadosLog(gerArquivoLogString);
			dadosLog.tipo = -1;
			return retorno;
		}

		/// <summary>
		/// An ODBC error is handled whether it is the exception itself or the inner exception of an
		/// InvalidOperationException; a Win32 error is handled only in the inner case. An existing
		/// mensagemSimples is kept as a prefix, joined with SeparadorMensagem. With a null
		/// exception, only the log string changes, becoming the message plus SemExcecao.
		/// </summary>
		public static void carregarTextoExceptionSimples(Exception ex, ref string mensagemSimples, ref string gerArquivoLogString)
		{
			if (ex != null)
			{
				Exception innerException = null;
				OdbcException ex2 = null;
				Win32Exception ex3 = null;
				if (ex is OdbcException)
				{
					ex2 = (OdbcException)ex;
				}
				if (ex is InvalidOperationException)
				{
					innerException = ex.InnerException;
					if (innerException != null)
					{
						if (innerException is OdbcException)
						{
							ex2 = (OdbcException)innerException;
						}
						if (innerException is Win32Exception)
						{
							ex3 = (Win32Exception)innerException;
						}
					}
				}
				// The ODBC case is checked first and returns. Its log line holds the short text,
				// the native code of the first error (0 when the error list is empty) and the
				// exception's own text.
				if (ex2 != null)
				{
					int num = 0;
					if (ex2.Errors.Count > 0)
					{
						num = ex2.Errors[0].NativeError;
					}
					string text = MultiConexaoSybase.getMensagemODBCException(ex2);
					if (!string.IsNullOrEmpty(mensagemSimples))
					{
						mensagemSimples = mensagemSimples + Textos.SeparadorMensagem() + text;
					}
					else
					{
						mensagemSimples = text;
					}
					gerArquivoLogString = mensagemSimples + Textos.SeparadorLog() + num + Textos.SeparadorLog() + ex2;
					return;
				}
				// A Win32 error adds its Message to the short text, while the log line also
				// includes the full exception text.
				if (ex3 != null)
				{
					string message = ex3.Message;
					if (!string.IsNullOrEmpty(mensagemSimples))
					{
						mensagemSimples = mensagemSimples + Textos.SeparadorMensagem() + message;
					}
					else
					{
						mensagemSimples = message;
					}
					gerArquivoLogString = mensagemSimples + Textos.SeparadorLog() + ex3;
					return;
				}
				// For any other exception, each inner exception is appended in turn to the full
				// text. That detail is added to the short message only in debug or
				// detailed-exception mode, but it always goes into the log line.
				bool modoDepuracao = AmbienteCW.isModoDepuracao();
				bool detalharExcecoes = AmbienteCW.isDetalharExcecoes();
				string text2 = ex.ToString();
				innerException = ex.InnerException;
				for (; innerException != null; innerException = innerException.InnerException)
				{
					text2 = text2 + Textos.SeparadorExcecaoInterna() + innerException;
				}
				if (modoDepuracao || detalharExcecoes)
				{
					mensagemSimples = mensagemSimples + Textos.SeparadorDetalhes() + text2;
				}
				gerArquivoLogString = mensagemSimples + Textos.SeparadorLog() + text2;
			}
			else
			{
				gerArquivoLogString = mensagemSimples + Textos.SemExcecao();
			}
		}
	}

	/// <summary>
	/// Gives one start, stop and status interface for both run modes. The database controller is
	/// stored but not used by the methods in this class.
	/// </summary>
	public class ControleServicoCW
	{
		public const string C_NOME_SERVICO = "ServicoComunicadorWeb";

		private ControleBancoCW controleBanco;

		private ControleServico controleServico;

		public ControleServicoCW(ControleBancoCW controleBancoCW)
		{
			controleBanco = controleBancoCW;
			// The service controller exists only in service mode; outside it, the field stays null
			// and status comes from ControleThreadsCW.
			if (AmbienteCW.isExecutandoComoServico())
			{
				controleServico = new ControleServico(Textos.NomeServicoWindows());
			}
		}

		/// <summary>
		/// Calls the controller only when the state reads as stopped. Otherwise it reports success
		/// without doing anything. When stopped with no controller, as outside service mode,
		/// nothing is started and the newly built Retorno is returned unchanged.
		/// </summary>
		public Retorno iniciarServico()
		{
			Retorno retorno = new Retorno();
			if (isServicoParado())
			{
				if (controleServico != null)
				{
					retorno = controleServico.iniciarServico();
				}
			}
			else
			{
				retorno.ibSucesso = true;
			}
			return retorno;
		}

		/// <summary>
		/// Mirrors iniciarServico: the controller is called only when the state reads as started,
		/// and otherwise success is reported.
		/// </summary>
		public Retorno pararServico()
		{
			Retorno retorno = new Retorno();
			if (isServicoIniciado())
			{
				if (controleServico != null)
				{
					retorno = controleServico.pararServico();
				}
			}
			else
			{
				retorno.ibSucesso = true;
			}
			return retorno;
		}

		/// <summary>
		/// In service mode without a controller this reports false while isServicoParado reports
		/// true, so the two results stay consistent.
		/// </summary>
		public bool isServicoIniciado()
		{
			bool result;
			if (AmbienteCW.isExecutandoComoServico())
			{
				if (controleServico != null)
				{
					result = controleServico.isServicoIniciado();
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = ControleThreadsCW.iniciada();
			}
			return result;
		}

		public bool isServicoParado()
		{
			bool result;
			if (AmbienteCW.isExecutandoComoServico())
			{
				if (controleServico != null)
				{
					result = controleServico.isServicoParado();
				}
				else
				{
					result = true;
				}
			}
			else
			{
				result = !ControleThreadsCW.iniciada();
			}
			return result;
		}
	}
}
