/*
 * Reads and writes the settings of one INI file whose path comes from UtilsCW.getCaminhoINI(),
 * opening a fresh IniFile on every call and using either the config section or the parameters
 * section. Readers compare the raw value against Textos.Vazio() and fall back to a fixed default,
 * parsing numbers with Convert.ToInt32, so a non-numeric value throws. Several flags are honoured
 * only when AmbienteCW.isModoPadrao() is false. setUltimoCNPJProximaNSU copies values from a
 * database parameter table into the INI. carregarParametrosBanco copies log settings into LogCW's
 * static fields, and LogCW checks those fields before each gated write, so it must run first.
 */
using System;
using System.Linq;
using Recursos;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ApiCliente
{
	public static class Configuracao
	{
		public const string C_INI_ENDERECO_WEBSERVICE_BelmeLio = "WebServiceBelmeLio";

		public const string C_TIPO_AMBIENTE_Desenvolvimento = "Desenvolvimento";

		/// <summary>
		/// Outside default mode this always writes ValorNao to the connection-type key and stops.
		/// In default mode it writes ValorSim only when tipoAmbiente equals ValorTipoAmbiente();
		/// any other value leaves the key as it was.
		/// </summary>
		public static void setIniEnderecosTodosWebService(string tipoAmbiente)
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			if (!AmbienteCW.isModoPadrao())
			{
				iniFile.Write(Textos.ChaveTipoConexaoBD(), Textos.ValorNao(), Textos.SecaoConfig());
				return;
			}
			if (tipoAmbiente == Textos.ValorTipoAmbiente())
			{
				iniFile.Write(Textos.ChaveTipoConexaoBD(), Textos.ValorSim(), Textos.SecaoConfig());
			}
		}

		/// <summary>
		/// Returns true, and stamps the current time as the new last-communication date, only when
		/// running as an exe and either no date is stored or at least 30 whole days have passed.
		/// For example, a stored time 30 days and 5 hours ago gives Days = 30, so it returns true;
		/// 29 days and 23 hours gives 29, so it returns false and writes nothing.
		/// </summary>
		public static bool isThreadComunicacaoExe()
		{
			int num = 0;
			bool result = false;
			DateTime now = DateTime.Now;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string text = iniFile.Read(Textos.ChaveDataUltimaComunicacao(), Textos.SecaoConfig());
			if (text != Textos.Vazio())
			{
				// DateTime.Parse uses the current culture, matching the Convert.ToString(now)
				// written below; a value that cannot be parsed throws here.
				num = now.Subtract(DateTime.Parse(text)).Days;
			}
			if (AmbienteCW.isExecucaoExe() && (num >= 30 || text == Textos.Vazio()))
			{
				result = true;
				iniFile.Write(Textos.ChaveDataUltimaComunicacao(), Convert.ToString(now), Textos.SecaoConfig());
			}
			return result;
		}

		/// <summary>
		/// Only an exact ValorSim enables the web service; a blank, missing or any other value
		/// means disabled.
		/// </summary>
		public static bool isWebServiceHabilitado()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string a = iniFile.Read(Textos.ChaveWebServiceHabilitado(), Textos.SecaoParametros());
			if (string.IsNullOrWhiteSpace(a))
			{
				return false;
			}
			if (a == Textos.ValorSim())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns 0 when the key holds nothing; any other value must be an Int32 string or
		/// Convert.ToInt32 throws.
		/// </summary>
		public static int getTipoConexaoBD()
		{
			int num = 0;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string text = iniFile.Read(Textos.ChaveTipoConexaoBD(), Textos.SecaoConfig());
			if (text != Textos.Vazio() && text.Length > 0)
			{
				num = Convert.ToInt32(text);
			}
			return num;
		}

		/// <summary>
		/// Production falls back to EnderecoWebServicePadrao(). Homologation falls back to the
		/// production value when a production key was configured, and otherwise to the homologation
		/// default. For example, with only the production key set, both the true and the false
		/// calls return that same address.
		/// </summary>
		public static string getEnderecoWebService(bool forcarProducao)
		{
			string text = Textos.Vazio();
			string text2 = null;
			string text3 = null;
			bool flag = false;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			text2 = iniFile.Read(Textos.ChaveEnderecoWebServiceProducao(), Textos.SecaoParametros());
			text3 = iniFile.Read(Textos.ChaveEnderecoWebServiceHomologacao(), Textos.SecaoParametros());
			if (text2 == Textos.Vazio())
			{
				text2 = Textos.EnderecoWebServicePadrao();
			}
			else
			{
				flag = true;
			}
			if (text3 == Textos.Vazio())
			{
				text3 = (flag ? text2 : Textos.EnderecoWebServiceHomologacaoPadrao());
			}
			text = (forcarProducao ? text2 : text3);
			return text;
		}

		/// <summary>
		/// Writes ValorSim in default mode and ValorNao otherwise; setModoDepuracao later reads
		/// this key as one of its two conditions.
		/// </summary>
		public static void setAmbienteAtualizacao()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			if (AmbienteCW.isModoPadrao())
			{
				iniFile.Write(Textos.ChaveAmbienteAtualizacao(), Textos.ValorSim(), Textos.SecaoConfig());
			}
			else
			{
				iniFile.Write(Textos.ChaveAmbienteAtualizacao(), Textos.ValorNao(), Textos.SecaoConfig());
			}
		}

		/// <summary>
		/// The same ChaveServidorCW key is read by getIPServidorCW and overwritten from the
		/// database by setUltimoCNPJProximaNSU.
		/// </summary>
		public static void setServicoEmExecucao(string valor)
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			iniFile.Write(Textos.ChaveServidorCW(), valor, Textos.SecaoConfig());
		}

		public static string getIPServidorCW()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			return iniFile.Read(Textos.ChaveServidorCW(), Textos.SecaoConfig());
		}

		/// <summary>
		/// Defaults to 30 when the key is missing. The inner length check covers a value that is
		/// not equal to Vazio() but still has no characters.
		/// </summary>
		public static int getIdadeMaxArquivo_Config()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			int result;
			string text = iniFile.Read(Textos.ChaveIdadeMaxArquivo(), Textos.SecaoParametros());
			if (text != Textos.Vazio())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 30;
				}
			}
			else
			{
				result = 30;
			}
			return result;
		}

		/// <summary>
		/// Same fallback pattern as getIdadeMaxArquivo_Config, with a default of 180.
		/// </summary>
		public static int getIdadeMaxLogs_Config()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string a = iniFile.Read(Textos.ChaveIdadeMaxLogs(), Textos.SecaoParametros());
			int result;
			if (a != Textos.Vazio())
			{
				if (a.Length > 0)
				{
					result = Convert.ToInt32(a);
				}
				else
				{
					result = 180;
				}
			}
			else
			{
				result = 180;
			}
			return result;
		}

		/// <summary>
		/// When the key is missing this returns CnpjPadrao() and sets mostrandoCnpjPadrao to true.
		/// The flag is never reset to false, so callers must initialise it themselves.
		/// </summary>
		public static string getUltimoCnpjProximaNSU(ref bool mostrandoCnpjPadrao)
		{
			string text = Textos.Vazio();
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			text = iniFile.Read(Textos.ChaveUltimoCnpjProximaNSU(), Textos.SecaoParametros());
			if (text != Textos.Vazio())
			{
				if (text == Textos.Vazio())
				{
					mostrandoCnpjPadrao = true;
					text = Textos.CnpjPadrao();
				}
			}
			else
			{
				mostrandoCnpjPadrao = true;
				text = Textos.CnpjPadrao();
			}
			return text;
		}

		/// <summary>
		/// Same lookup as the CNPJ version, falling back to CpfPadrao(), with no flag to report the
		/// fallback.
		/// </summary>
		public static string getUltimoCPFProximaNSU()
		{
			string text = Textos.Vazio();
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			text = iniFile.Read(Textos.ChaveUltimoCpfProximaNSU(), Textos.SecaoParametros());
			if (text != Textos.Vazio())
			{
				if (text == Textos.Vazio())
				{
					text = Textos.CpfPadrao();
				}
			}
			else
			{
				text = Textos.CpfPadrao();
			}
			return text;
		}

		/// <summary>
		/// A stored value always wins. Otherwise the cnpj argument is used when gf_null(cnpj) has
		/// characters, and Vazio() is used when it does not.
		/// </summary>
		public static string getCnpjPosicaoMonitoriaPreenchido(string cnpj)
		{
			string text = Textos.Vazio();
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			text = iniFile.Read(Textos.ChaveCnpjPosicaoMonitoria(), Textos.SecaoParametros());
			if (text == Textos.Vazio())
			{
				if (UtilsCW.gf_null(cnpj).Length > 0)
				{
					text = cnpj;
				}
				else
				{
					text = Textos.Vazio();
				}
			}
			return text;
		}

		/// <summary>
		/// Returns true only for a stored value that parses to a positive Int32. A zero or negative
		/// value is still written to cnpj before false is returned, and a missing key leaves cnpj
		/// untouched. Values outside the Int32 range throw.
		/// </summary>
		public static bool isParametroCNPJ(ref int cnpj)
		{
			string text = Textos.Vazio();
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			text = iniFile.Read(Textos.ChaveParametroCnpj(), Textos.SecaoParametros());
			if (text == Textos.Vazio() || text.Length == 0)
			{
				return false;
			}
			cnpj = Convert.ToInt32(text);
			return cnpj > 0;
		}

		/// <summary>
		/// Same rules as isParametroCNPJ, applied to the CPF key.
		/// </summary>
		public static bool isParametroCPF(ref int cpf)
		{
			string text = Textos.Vazio();
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			text = iniFile.Read(Textos.ChaveParametroCpf(), Textos.SecaoParametros());
			if (text == Textos.Vazio() || text.Length == 0)
			{
				return false;
			}
			cpf = Convert.ToInt32(text);
			return cpf > 0;
		}

		/// <summary>
		/// Filtering defaults to on; only an exact ValorNao turns it off. isFiltrarCNPJUltimaNSU
		/// below follows the same rule for its own key.
		/// </summary>
		public static bool isFiltrarCNPJPosicaoMonitoria()
		{
			bool result = true;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			if (iniFile.Read(Textos.ChaveFiltrarCnpjPosicaoMonitoria(), Textos.SecaoParametros()) == Textos.ValorNao())
			{
				result = false;
			}
			return result;
		}

		public static bool isFiltrarCNPJUltimaNSU()
		{
			bool result = true;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			if (iniFile.Read(Textos.ChaveFiltrarCnpjUltimaNSU(), Textos.SecaoParametros()) == Textos.ValorNao())
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Both a non-zero IP number and a non-empty IP set are required. The ref outputs are
		/// assigned only when the method returns true.
		/// </summary>
		public static bool isParametroIPosQuandoCaminhoCertificadoVazio(ref int numeroIP, ref string stringConjuntoIPs)
		{
			int num = 0;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string text = iniFile.Read(Textos.ChaveNumeroIP(), Textos.SecaoParametros());
			string text2 = iniFile.Read(Textos.ChaveConjuntoIPs(), Textos.SecaoParametros());
			if (text != Textos.Vazio() && text.Length > 0)
			{
				num = Convert.ToInt32(text);
			}
			if (num == 0 || text2.Length == 0 || text2 == Textos.Vazio())
			{
				return false;
			}
			numeroIP = num;
			stringConjuntoIPs = text2;
			return true;
		}

		/// <summary>
		/// Falls back to 3600 when the key is missing or empty.
		/// </summary>
		public static int getHistoricoRegressoParaProximaNSU()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			int result;
			string text = iniFile.Read(Textos.ChaveHistoricoRegressoNSU(), Textos.SecaoParametros());
			if (text != Textos.Vazio())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 3600;
				}
			}
			else
			{
				result = 3600;
			}
			return result;
		}

		/// <summary>
		/// Falls back to 30 when the key is missing or empty.
		/// </summary>
		public static int getTempoEsperaBuscaNFe()
		{
			int num = 0;
			string text = Textos.Vazio();
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			text = iniFile.Read(Textos.ChaveTempoEsperaBuscaNFe(), Textos.SecaoParametros());
			if (text != Textos.Vazio())
			{
				if (text.Length >= 1)
				{
					num = Convert.ToInt32(text);
				}
				else
				{
					num = 30;
				}
			}
			else
			{
				num = 30;
			}
			return num;
		}

		/// <summary>
		/// Falls back to 1 when the key is missing or empty.
		/// </summary>
		public static int getTempoPausaBuscaNFe()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			int result;
			string text = iniFile.Read(Textos.ChaveTempoPausaBuscaNFe(), Textos.SecaoParametros());
			if (text != Textos.Vazio())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 1;
				}
			}
			else
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Only on a server does this also copy ServidorCW and AmbienteAtualizacao from the
		/// parameter table. The connection type is copied in every case. gf_null_int is applied
		/// before Convert.ToString, so numeric keys are always written as integer text.
		/// </summary>
		public static void setUltimoCNPJProximaNSU()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			if (AmbienteCW.isServidor)
			{
				string arg = UtilsCW.gf_null(ConsultaParametrosBanco.getValor(Textos.TabelaParametros(), Textos.ChaveServidorCW(), 1));
				iniFile.Write(Textos.ChaveServidorCW(), arg, Textos.SecaoConfig());
				string arg2 = Convert.ToString(UtilsCW.gf_null_int(ConsultaParametrosBanco.getValor(Textos.TabelaParametros(), Textos.ChaveAmbienteAtualizacao(), 1)));
				iniFile.Write(Textos.ChaveAmbienteAtualizacao(), arg2, Textos.SecaoConfig());
			}
			string arg3 = Convert.ToString(UtilsCW.gf_null_int(ConsultaParametrosBanco.getValor(Textos.TabelaParametros(), Textos.ChaveTipoConexaoBD(), 1)));
			iniFile.Write(Textos.ChaveTipoConexaoBD(), arg3, Textos.SecaoConfig());
		}

		/// <summary>
		/// Any value below 60, including a missing key that becomes 0, is replaced by 86400. For
		/// example, 45 becomes 86400 and 120 stays 120. A non-numeric value throws.
		/// </summary>
		public static int getUltimoSegProximaNSU()
		{
			int num = 0;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string text = iniFile.Read(Textos.ChaveUltimoSegProximaNSU(), Textos.SecaoParametros());
			if (text != Textos.Vazio())
			{
				num = Convert.ToInt32(text);
			}
			else
			{
				num = 0;
			}
			if (num < 60)
			{
				num = 86400;
			}
			return num;
		}

		/// <summary>
		/// Debug mode turns on only when cadeiaEntrada contains the debug token and
		/// AmbienteAtualizacao is ValorSim; a missing key counts as ValorNao. cadeiaEntrada must
		/// not be null. The method always returns true.
		/// </summary>
		public static bool setModoDepuracao(string cadeiaEntrada)
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string a = iniFile.Read(Textos.ChaveAmbienteAtualizacao(), Textos.SecaoConfig());
			if (a == Textos.Vazio())
			{
				a = Textos.ValorNao();
			}
			AmbienteCW.setModoDepuracao(cadeiaEntrada.Contains(Textos.TokenDepuracao()) && a == Textos.ValorSim());
			return true;
		}

		public static void carregarParametrosBanco()
		{
			load_DadosLog_ExcluirLogConsultaNota();
			load_DadosLog_GravarArquivo();
		}

		/// <summary>
		/// Only ValorSim, ValorLogBuscaProNSU and ValorLogTodos are kept. In a test environment the
		/// value is kept only when the local IP is listed in the released IPs; every other case
		/// stores Vazio(), which disables LogCW's general and BuscaProNSU logs.
		/// </summary>
		private static void load_DadosLog_ExcluirLogConsultaNota()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string text = iniFile.Read(Textos.ChaveLogConsultaNotas(), Textos.SecaoConfig());
			if (text == Textos.ValorSim() || text == Textos.ValorLogBuscaProNSU() || text == Textos.ValorLogTodos())
			{
				if (AmbienteCW.isAmbienteTeste())
				{
					if (isParametroIPLiberado())
					{
						LogCW.CW_INI_LogConsultaNotas = text;
					}
					else
					{
						LogCW.CW_INI_LogConsultaNotas = Textos.Vazio();
					}
				}
				else
				{
					LogCW.CW_INI_LogConsultaNotas = text;
				}
			}
			else
			{
				LogCW.CW_INI_LogConsultaNotas = Textos.Vazio();
			}
		}

		/// <summary>
		/// Only ValorSim enables the database-update log; anything else stores Vazio().
		/// </summary>
		private static void load_DadosLog_GravarArquivo()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string text = iniFile.Read(Textos.ChaveGravarArquivoLog(), Textos.SecaoConfig());
			if (text == Textos.ValorSim())
			{
				LogCW.CW_INI_GravarArquivoLogAtualizacaoBanco = text;
			}
			else
			{
				LogCW.CW_INI_GravarArquivoLogAtualizacaoBanco = Textos.Vazio();
			}
		}

		/// <summary>
		/// The stored list is split on ';' and each entry is compared exactly with the local IP, so
		/// a space beside a separator prevents a match.
		/// </summary>
		public static bool isParametroIPLiberado()
		{
			bool result = false;
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			string text = iniFile.Read(Textos.ChaveIPsLiberados(), Textos.SecaoConfig());
			if (text != Textos.Vazio() && Enumerable.Contains(text.Split(';'), AmbienteCW.getIPLocal()))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// This flag and the three below are true only outside default mode and only when their key
		/// is exactly ValorSim. The first two read the config section; the last two read the
		/// parameters section.
		/// </summary>
		public static bool isConfigAssinarXMLConsNFDest()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			bool result = false;
			if (!AmbienteCW.isModoPadrao() && iniFile.Read(Textos.ChaveAssinarXMLConsNFDest(), Textos.SecaoConfig()) == Textos.ValorSim())
			{
				result = true;
			}
			return result;
		}

		public static bool EscreverInformacaoAtualizacaoBanco()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			bool result = false;
			if (!AmbienteCW.isModoPadrao() && iniFile.Read(Textos.ChaveInformacaoAtualizacaoBanco(), Textos.SecaoConfig()) == Textos.ValorSim())
			{
				result = true;
			}
			return result;
		}

		public static bool gravarLogConsultaComLNRDosUltimosDFeMonitoria()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			bool result = false;
			if (!AmbienteCW.isModoPadrao() && iniFile.Read(Textos.ChaveLogConsultaLNR(), Textos.SecaoParametros()) == Textos.ValorSim())
			{
				result = true;
			}
			return result;
		}

		public static bool isConfigJSONNatural_LowerRetornoDFesMonitoria()
		{
			IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
			bool result = false;
			if (!AmbienteCW.isModoPadrao() && iniFile.Read(Textos.ChaveJSONNaturalLower(), Textos.SecaoParametros()) == Textos.ValorSim())
			{
				result = true;
			}
			return result;
		}
	}
}
