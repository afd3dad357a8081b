/*
 * Connects to a database, loads its data, checks that startup is allowed, and then starts a set of
 * background workers derived from b, or runs a one-time sequence of them. Iniciar calls Conectar,
 * CarregarDados, ValidarInicializacao, RegistrarEstado(1), CriarThreads and IniciarThreads in that
 * order. Parar and Finalizar stop the workers and record the stopped state. All state is held in
 * static fields: the connection, the repository 쌬 built on it, the worker lists and the record
 * lists. The flag global::쎦.쎦.l chooses between MultiConexaoSybase and ConexaoSQLite, and many
 * branches below depend on it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoCW.ServicoComunicadorWeb.BancoCW;
using Uteis;
using Uteis.Comum;
using Uteis.ORM;

namespace 쎦
{
	public class Threadz
	{
		/// <summary>
		/// Only RegistrarEstado sets this: false for estado 0 and true for estado 1.
		/// </summary>
		private static bool emExecucao;

		private static 쌬 repositorio;

		/// <summary>
		/// This list exists only while ExecutarUmaVez runs; PararThreadsUnicas sets it back to
		/// null.
		/// </summary>
		private static List<b> threadsExecucaoUnica;

		private static 쌽 threadMonitor;

		private static 썑 threadAuxiliar;

		/// <summary>
		/// AtualizarSituacaoRegistros fills this list when l is set and registrosLocais when l is
		/// not set; QuantidadeRegistros and ObterIdentificador read whichever list matches l.
		/// </summary>
		private static List<쌸> registrosSybase;

		private static List<썉> registrosLocais;

		private static ConexaoBanco conexao;

		public static 쎎 DadosSybase;

		public static 쎧 DadosLocais;

		/// <summary>
		/// Parar sets this to null, and CriarThreads builds a new list on the next start.
		/// </summary>
		private static List<b> threads = new List<b>();

		/// <summary>
		/// ExecutarUmaVez overwrites this, and every one-time worker is constructed with it.
		/// </summary>
		private static string parametroExecucao = a.j.쎕();

		public static bool EmExecucao
		{
			get
			{
				return emExecucao;
			}
			set
			{
				emExecucao = value;
			}
		}

		/// <summary>
		/// Each later step runs only if the Retorno before it reports success. The Retorno from
		/// Conectar is not checked. Any exception becomes a failed Retorno from 썝.썛 and is logged,
		/// not rethrown.
		/// </summary>
		public static Retorno Iniciar(bool ignorarMonitor = false)
		{
			Retorno retorno;
			try
			{
				썝.쎦(a.j.쌱());
				Conectar();
				CarregarDados();
				썝.쎦(a.j.썜());
				retorno = ValidarInicializacao();
				썝.쎦(a.j.썃());
				// This call runs whether or not validation succeeded.
				global::쎦.쎦.썤();
				if (retorno.ibSucesso)
				{
					// When l is not set, ValidarInicializacao has already returned success, so the
					// workers are created without recording a state.
					if (global::쎦.쎦.l)
					{
						retorno = RegistrarEstado(1);
						썝.쎦(a.j.썟());
					}
					if (retorno.ibSucesso)
					{
						CriarThreads();
						썝.쎦(a.j.쎢());
						IniciarThreads(ignorarMonitor);
						썝.쎦(a.j.썗());
					}
				}
			}
			catch (Exception error)
			{
				retorno = 썝.썛(a.j.쌲(), error);
				썝.썫(a.j.썈() + error.Message);
			}
			return retorno;
		}

		/// <summary>
		/// The workers run one after another on a new list. The finally block stops them and
		/// discards the list even when an exception is caught and logged.
		/// </summary>
		public static void ExecutarUmaVez(string parametro)
		{
			parametroExecucao = parametro;
			threadsExecucaoUnica = new List<b>();
			try
			{
				CriarThreadsUnicas();
				ExecutarThreadsUnicas();
			}
			catch (Exception exception)
			{
				썝.썫(a.j.썅() + exception.Message);
			}
			finally
			{
				PararThreadsUnicas();
			}
		}

		/// <summary>
		/// Random.Next(0, 60) gives 0 to 59. If the delay is 42, for example, the calling thread is
		/// blocked for 42000 ms, but only when 썝() is true. The monitor is created only when
		/// ignorarMonitor is false and l is set.
		/// </summary>
		public static void IniciarThreads(bool ignorarMonitor = false)
		{
			Random random = new Random();
			int atraso = random.Next(0, 60);
			if (!ignorarMonitor && global::쎦.쎦.l)
			{
				threadMonitor = new 쌽(false, a.j.쎕());
				threadMonitor.iniciarThread();
			}
			썝.쎦(a.j.쎑() + Convert.ToString(atraso) + a.j.쎜() + DateTime.Now.ToString());
			if (global::쎦.쎦.썝())
			{
				썝.쎦(a.j.썶());
				Task.Run(() => AguardarSegundos(atraso)).Wait();
			}
			썝.쎦(a.j.썂() + Convert.ToString(atraso) + a.j.쎜() + DateTime.Now.ToString());
			foreach (b item in threads)
			{
				item.iniciarThread();
			}
		}

		public static async Task AguardarSegundos(int segundos)
		{
			await Task.Delay(segundos * 1000);
		}

		/// <summary>
		/// Each worker is marked as one-time, started, and waited for before the next one begins.
		/// The loop stops early as soon as 썙() returns false.
		/// </summary>
		private static void ExecutarThreadsUnicas()
		{
			foreach (b item in threadsExecucaoUnica)
			{
				b thread = item;
				thread.ibExecucaoUnica = true;
				thread.iniciarThread();
				thread.aguardarThreadFinalizada();
				if (!global::쎦.쎦.썙())
				{
					break;
				}
			}
		}

		/// <summary>
		/// The monitor is flagged to stop in two cases: when neither 쌳() nor 썓() is true, or when
		/// both 쌳() and 썝() are true.
		/// </summary>
		public static Retorno Parar()
		{
			Retorno retorno = null;
			썝.쎦(a.j.쎡());
			try
			{
				if (threadMonitor != null && ((!global::쎦.쎦.쌳() && !global::쎦.쎦.썓()) || (global::쎦.쎦.쌳() && global::쎦.쎦.썝())))
				{
					threadMonitor.ibPararThread = true;
				}
				PararThreads();
				PararThreadsUnicas();
				retorno = new Retorno(bIsOK: true);
			}
			catch (Exception error)
			{
				retorno = 썝.썛(a.j.썫쎦(), error);
				썝.썫(a.j.썫썫() + error.Message);
			}
			finally
			{
				// State 0 is recorded only when l is set and the repository still has a
				// connection. When 쌳() is true, 썝() must also be true.
				if (global::쎦.쎦.l && repositorio != null)
				{
					if (!global::쎦.쎦.쌳())
					{
						if (repositorio.쎦() != null)
						{
							RegistrarEstado(0);
						}
					}
					else if (global::쎦.쎦.썝() && global::쎦.쎦.쌳() && repositorio.쎦() != null)
					{
						썝.쎦(a.j.썫썛());
						RegistrarEstado(0);
					}
				}
				// The monitor reference is kept when 쌳() or 썓() is true.
				if (!global::쎦.쎦.쌳() && !global::쎦.쎦.썓())
				{
					threadMonitor = null;
				}
				threads = null;
			}
			return retorno;
		}

		/// <summary>
		/// Each worker is stopped and awaited in list order before the list is cleared.
		/// threadAuxiliar is stopped too when it is not null.
		/// </summary>
		public static void PararThreads()
		{
			썝.쎦(a.j.썫쎍());
			if (threads != null)
			{
				foreach (b item in threads)
				{
					if (item != null)
					{
						item.pararThreadAguardarFinalizacao();
					}
				}
				threads.Clear();
			}
			if (threadAuxiliar != null)
			{
				threadAuxiliar.pararThreadAguardarFinalizacao();
			}
		}

		private static void PararThreadsUnicas()
		{
			if (threadsExecucaoUnica == null)
			{
				return;
			}
			썝.쎦(a.j.썫쎖());
			foreach (b item in threadsExecucaoUnica)
			{
				if (item != null)
				{
					item.pararThreadAguardarFinalizacao();
				}
			}
			threadsExecucaoUnica = null;
		}

		/// <summary>
		/// Calling this again does nothing while the list still has workers. For example, with 썝()
		/// true and l set, the list holds four workers: 썟, 쎢, 쌲 and 썈.
		/// </summary>
		public static void CriarThreads()
		{
			if (threads == null)
			{
				threads = new List<b>();
			}
			if (threads.Count > 0)
			{
				return;
			}
			// The module-dependent workers and the five fixed workers are added only when 썝() is
			// false.
			if (!global::쎦.쎦.썝())
			{
				if (Configuracao.ModuloPrincipalHabilitado())
				{
					threads.Add(new 쌱(false, a.j.쎕()));
					threads.Add(new 쎑(false, a.j.쎕()));
				}
				if (Configuracao.ModuloAdicionalHabilitado())
				{
					threads.Add(new 쎉(false, a.j.쎕()));
				}
				threads.Add(new 썏(false, a.j.쎕()));
				threads.Add(new 썅(false, a.j.쎕()));
				threads.Add(new 썵(false, a.j.쎕()));
				threads.Add(new 썾(false, a.j.쎕()));
				threads.Add(new 썜(false, a.j.쎕()));
			}
			threads.Add(new 썟(false, a.j.쎕()));
			threads.Add(new 쎢(false, a.j.쎕()));
			if (global::쎦.쎦.l)
			{
				threads.Add(new 쌲(a.j.썫쌭(), 7));
				threads.Add(new 썈(a.j.썫쎥(), 6));
			}
			else
			{
				threads.Add(new 썗(a.j.썫쌮(), 9));
				threads.Add(new 썦(false, a.j.쎕()));
			}
		}

		/// <summary>
		/// With the main module enabled, a 쌱 is added both before and after the 쎉 entry, so
		/// ExecutarThreadsUnicas runs it twice.
		/// </summary>
		private static void CriarThreadsUnicas()
		{
			if (threadsExecucaoUnica == null)
			{
				threadsExecucaoUnica = new List<b>();
			}
			if (Configuracao.ModuloPrincipalHabilitado())
			{
				threadsExecucaoUnica.Add(new 쌱(true, parametroExecucao));
				threadsExecucaoUnica.Add(new 쎑(true, parametroExecucao));
			}
			if (Configuracao.ModuloAdicionalHabilitado())
			{
				threadsExecucaoUnica.Add(new 쎉(true, parametroExecucao));
			}
			if (Configuracao.ModuloPrincipalHabilitado())
			{
				threadsExecucaoUnica.Add(new 쌱(true, parametroExecucao));
			}
			threadsExecucaoUnica.Add(new 썏(true, parametroExecucao));
			threadsExecucaoUnica.Add(new 썅(true, parametroExecucao));
			if (!global::쎦.쎦.l)
			{
				threadsExecucaoUnica.Add(new 썦(true, parametroExecucao));
			}
		}

		/// <summary>
		/// An existing 썷 record is reused, or a new one is created. The record is written only when
		/// 썓() is false, but EmExecucao is updated in either case. Values of estado other than 0 or
		/// 1 leave EmExecucao unchanged.
		/// </summary>
		private static Retorno RegistrarEstado(int estado)
		{
			Retorno retorno = new Retorno();
			try
			{
				썷 registro = repositorio.썒();
				if (registro == null)
				{
					registro = new 썷();
				}
				if (!global::쎦.쎦.썓())
				{
					registro.썫(estado);
					repositorio.썫(registro);
				}
				retorno.ibSucesso = true;
				switch (estado)
				{
				case 0:
					EmExecucao = false;
					break;
				case 1:
					EmExecucao = true;
					break;
				}
			}
			catch (Exception error)
			{
				retorno = 썝.썛(a.j.썫썼(), error);
				썝.썫(a.j.썫썝() + error.Message);
			}
			return retorno;
		}

		/// <summary>
		/// When l is set, the serial number check runs first, and the check for another instance
		/// runs only if the serial check succeeds.
		/// </summary>
		public static Retorno ValidarInicializacao()
		{
			Retorno retorno = null;
			if (!global::쎦.쎦.l)
			{
				retorno = new Retorno(bIsOK: true);
				return retorno;
			}
			retorno = ValidarNumeroSerie();
			if (retorno.ibSucesso)
			{
				retorno = VerificarOutraInstancia();
			}
			return retorno;
		}

		/// <summary>
		/// When l is set, the text from getNumeroSerie is parsed with Convert.ToInt64 and passed to
		/// 썀. Otherwise 썿 checks against the repository.
		/// </summary>
		public static Retorno ValidarNumeroSerie()
		{
			Retorno retorno;
			if (global::쎦.쎦.l)
			{
				retorno = new ConsultasSybase((MultiConexaoSybase)repositorio.쎦()).getNumeroSerie();
			}
			else
			{
				retorno = new Retorno(bIsOK: true);
			}
			if (retorno.ibSucesso)
			{
				쎁 resultado;
				if (global::쎦.쎦.l)
				{
					썀 licenca = new 썀();
					licenca.썫(Convert.ToInt64(retorno.isMensagemRetorno));
					resultado = licenca.쌭();
				}
				else
				{
					썿 verificador = new 썿(repositorio);
					resultado = verificador.썫();
				}
				// Codes -3, -7 and -8 set only a message. Other codes leave retorno as it was.
				// Every code is passed on to AtualizarSituacaoRegistros.
				switch (resultado.썼쎨)
				{
				case 1:
					retorno.ibSucesso = true;
					break;
				case -3:
					retorno.isMensagemRetorno = a.j.썫쎙();
					break;
				case -7:
					retorno.isMensagemRetorno = a.j.썫썙();
					break;
				case -8:
					retorno.isMensagemRetorno = a.j.썫썤();
					break;
				}
				AtualizarSituacaoRegistros(resultado.썼쎨);
			}
			return retorno;
		}

		/// <summary>
		/// For code -3, each record gets one call of 쎦(id, -1, text). For any other code, 쎦(-1, id)
		/// runs first, followed by 쎦(-3, id) for code 1 or by 쎦(id, -3, text) otherwise. For
		/// example, code -7 with two records makes four calls.
		/// </summary>
		private static void AtualizarSituacaoRegistros(int situacao)
		{
			int i = 0;
			string identificador = null;
			bool liberado;
			썪 atualizador = new 썪(repositorio.쎦());
			liberado = ((situacao == 1) ? true : false);
			if (global::쎦.쎦.l)
			{
				registrosSybase = repositorio.쌭(ObterFiltro());
			}
			else
			{
				registrosLocais = repositorio.쌮(ObterFiltro());
			}
			for (i = 0; i < QuantidadeRegistros(); i++)
			{
				identificador = ObterIdentificador(i);
				if (situacao == -3)
				{
					atualizador.쎦(identificador, -1, a.j.썩());
					continue;
				}
				atualizador.쎦(-1, identificador);
				if (liberado)
				{
					atualizador.쎦(-3, identificador);
				}
				else
				{
					atualizador.쎦(identificador, -3, a.j.썫썴());
				}
			}
		}

		/// <summary>
		/// AtualizarSituacaoRegistros must load the list that matches l before this count is read.
		/// </summary>
		private static int QuantidadeRegistros()
		{
			int result;
			if (global::쎦.쎦.l)
			{
				result = registrosSybase.Count;
			}
			else
			{
				result = registrosLocais.Count;
			}
			return result;
		}

		/// <summary>
		/// When l is set, the identifier comes from a repository lookup built from a.j.썫쌵() plus
		/// the record's 썫() value. Otherwise it is read straight from the local record.
		/// </summary>
		private static string ObterIdentificador(int indice)
		{
			string result;
			if (global::쎦.쎦.l)
			{
				result = repositorio.썼(a.j.썫쌵() + registrosSybase[indice].썫()).쎍();
			}
			else
			{
				result = registrosLocais[indice].쎥();
			}
			return result;
		}

		private static string ObterFiltro()
		{
			string result = a.j.쎕();
			if (global::쎦.쎦.l)
			{
				result = a.j.썓();
			}
			return result;
		}

		/// <summary>
		/// Nothing is done when ao() is empty. In that case the default Retorno is returned and
		/// repositorio keeps its earlier value.
		/// </summary>
		public static Retorno Conectar()
		{
			Retorno retorno = new Retorno();
			try
			{
				if (!string.IsNullOrEmpty(global::쎦.쎦.ao()))
				{
					if (global::쎦.쎦.l)
					{
						try
						{
							conexao = new MultiConexaoSybase(global::쎦.쎦.ao(), a.j.썄(), a.j.썘(), a.j.썫썒());
							conexao.conectar();
						}
						catch
						{
							conexao = new MultiConexaoSybase(global::쎦.쎦.ao(), a.j.썄(), a.j.썫쎗(), a.j.썫쎕());
							conexao.conectar();
							conexao.executaSQL(global::쎦.쎦.쎓());
							conexao.desconectar();
							conexao = new MultiConexaoSybase(global::쎦.쎦.ao(), a.j.썄(), a.j.썘(), a.j.썫쎕());
							conexao.conectar();
						}
					}
					else
					{
						conexao = new ConexaoSQLite(global::쎦.쎦.ao());
					}
					if (global::쎦.쎦.l)
					{
						쎖 inicializador = new 쎖();
						inicializador.쎦(conexao);
					}
					repositorio = new 쌬(conexao);
				}
			}
			catch (Exception error)
			{
				retorno = 썝.썛(a.j.썫썄(), error);
				썝.썫(a.j.썫썘() + error.Message);
			}
			return retorno;
		}

		/// <summary>
		/// This needs repositorio, which Conectar assigns.
		/// </summary>
		private static void CarregarDados()
		{
			if (global::쎦.쎦.l)
			{
				DadosSybase = repositorio.쌭();
			}
			else
			{
				DadosLocais = repositorio.쎥();
			}
		}

		/// <summary>
		/// Startup is allowed when there is no record, when 쎍() is 0, or when 쎖() is more than one
		/// minute old. For example, with 쎍() at 1 and a stamp of 10:00:00, the check fails at
		/// 10:00:30 and passes at 10:01:05.
		/// </summary>
		private static Retorno VerificarOutraInstancia()
		{
			Retorno retorno = new Retorno();
			try
			{
				썷 registro = repositorio.썒();
				if (registro != null)
				{
					if (registro.쎍() == 0 || registro.쎖().AddMinutes(1.0) < DateTime.Now)
					{
						retorno.ibSucesso = true;
					}
					else
					{
						retorno = 썝.쎖(a.j.썫쎟());
					}
				}
				else
				{
					retorno.ibSucesso = true;
				}
			}
			catch (Exception error)
			{
				retorno = 썝.쎦(error);
				썝.썫(a.j.썫쎏() + error.Message);
			}
			return retorno;
		}

		/// <summary>
		/// This returns null unless 썓() is true.
		/// </summary>
		public static Retorno Finalizar()
		{
			Retorno retorno = null;
			if (global::쎦.쎦.썓())
			{
				Parar();
				conexao.desconectar();
				retorno = new Retorno(bIsOK: true);
			}
			return retorno;
		}
	}
}
