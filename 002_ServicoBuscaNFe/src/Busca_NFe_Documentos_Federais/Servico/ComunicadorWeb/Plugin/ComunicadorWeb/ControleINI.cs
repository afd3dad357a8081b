/*
 * Reads and writes settings in the INI file whose path comes from UtilsCW.getCaminhoINI. Runtime
 * state (auto start, start-process flag, last connection, cleanup date, log switches) is kept in
 * the INIFILE_WEBSERVICEBELMELIO section. Tunables and switches (URLs, timers, forced error codes,
 * thread toggles) come from INIFILE_DESENVOLVIMENTO. Every method opens its own IniFile, so
 * nothing is cached and a change in the file is seen on the next call. Several methods depend on
 * DadosAplicacao flags, and some write their result into DadosAplicacao.ibIniciaProcesso or
 * ControleLog instead of returning it.
 */
using System;
using ServicoComunicadorWeb.ComunicadorWeb;
using Servico;

namespace ServicoComunicadorWeb
{
	public static class ControleINI
	{
        #region Atributos

        /// <summary>
        /// Section for runtime state; every write made by this class goes to this section.
        /// </summary>
        public const string INIFILE_WEBSERVICEBELMELIO = "WebServiceBelmeLio";
        /// <summary>
        /// Section for tunable values and switches; this class only reads from it.
        /// </summary>
        public const string INIFILE_DESENVOLVIMENTO = "Desenvolvimento";

        #endregion

        /// <summary>
        /// When DadosAplicacao.ibIniciado is false, "0" is written whatever the argument is. When
        /// it is true, only "A" writes "1", and any other value leaves the key as it was.
        /// </summary>
        public static void defineInicializacaoAutomatica(string asTipoInicializacao)
		{
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());

            if (!DadosAplicacao.ibIniciado)
            {
                iniFile.Write("IniciaAutomaticamente", "0", INIFILE_WEBSERVICEBELMELIO);
            }
            else
            {
                if (asTipoInicializacao == "A")
                    iniFile.Write("IniciaAutomaticamente", "1", INIFILE_WEBSERVICEBELMELIO);
            }
		}

        /// <summary>
        /// Returns true at most once per 30-day window, and only while connected. Returning true
        /// also stamps the current time. For example, with a stamp 31 days old and a connection,
        /// Days is 31, so the method returns true and rewrites the stamp; a second call right after
        /// counts 0 days and returns false. An empty stamp with a connection returns true at once.
        /// </summary>
        public static bool isExecutarLimpezaComunicacao()
        {
            int iDias = 0;
            bool bExecutaLimpeza = false;

            DateTime dtHoje = DateTime.Now;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            string dataLimpeza = iniFile.Read("DataLimpezaComunicacao", INIFILE_WEBSERVICEBELMELIO);

            if (dataLimpeza != "")
                iDias = dtHoje.Subtract(DateTime.Parse(dataLimpeza)).Days;

            // When not connected, the stamp is left untouched, so cleanup waits for the next
            // connected call.
            if ((DadosAplicacao.ibConectado) && (iDias >= 30 || dataLimpeza == ""))
            {
                bExecutaLimpeza = true;
                iniFile.Write("DataLimpezaComunicacao", Convert.ToString(dtHoje), INIFILE_WEBSERVICEBELMELIO);
            }

            return bExecutaLimpeza;
        }

        /// <summary>
        /// Only the exact text "1" enables the button; a blank or any other value gives false.
        /// </summary>
        public static bool exibeBotaoEmularA3()
        {
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());

            string esta3 = iniFile.Read("Emulador_A3", INIFILE_DESENVOLVIMENTO);

            if (string.IsNullOrWhiteSpace(esta3)) 
            { 
                return false; 
            }
            else
            {
                if (esta3 == "1")
                    return true;
                else
                    return false;
            }

        }

		/// <summary>
		/// Returns 0 when the key reads empty. Otherwise the text goes through Convert.ToInt32,
		/// which throws on non-numeric text. The Length test repeats the empty check.
		/// </summary>
		public static int getIniciaAutomaticamente()
		{

			int iInicializa = 0;
			string sInicializa;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());

			sInicializa = iniFile.Read("IniciaAutomaticamente", INIFILE_WEBSERVICEBELMELIO);
			if (sInicializa != "")
			{
				 if (sInicializa.Length > 0)
					iInicializa = Convert.ToInt32(sInicializa);
			}
			
			return iInicializa; 
		}

        /// <summary>
        /// Chooses between the primary and secondary manager URLs. An empty primary falls back to a
        /// built-in default. An empty secondary copies the primary when the primary came from the
        /// file, and otherwise uses its own built-in default. For example, if only the primary is
        /// set to X, both calls return X; if neither is set, the two built-in defaults are
        /// returned.
        /// </summary>
        public static string getURLGerenciadorBuscaNFe(bool ab_ambiente_principal)
        {
            string sEndereco = "";
            string sUrlAmbientePrincipal = null;
            string sUrlAmbienteSecundario = null;
            // Records whether the primary URL came from the file; only the secondary fallback uses
            // it.
            bool bConfigurado = false;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());

            sUrlAmbientePrincipal = iniFile.Read("url_gerenciador_busca_nfe", INIFILE_DESENVOLVIMENTO);
            sUrlAmbienteSecundario = iniFile.Read("url_gerenciador_busca_nfe_secundario", INIFILE_DESENVOLVIMENTO);

            if (sUrlAmbientePrincipal == "")
            {
                sUrlAmbientePrincipal = "https://buscanfe-manager.suporte.example/buscanfe-manager/request";
            }
            else
                bConfigurado = true;

            if (sUrlAmbienteSecundario == "")
            {
                if (bConfigurado)
                {
                    sUrlAmbienteSecundario = sUrlAmbientePrincipal;
                }
                else
                {
                    sUrlAmbienteSecundario = "https://buscanfe.suporte.example:4000";
                }
            }

            if (ab_ambiente_principal)
            {
                sEndereco = sUrlAmbientePrincipal;
            }
            else 
            {
                sEndereco = sUrlAmbienteSecundario;
            }            

            return sEndereco;
        }
        /// <summary>
        /// Writes DadosAplicacao.ibIniciado into IniciaProcesso as "1" or "0". iniciadoPorUpdate
        /// later reads that value back.
        /// </summary>
        public static void defineIniciarProcesso()
        {
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());

            if (DadosAplicacao.ibIniciado)
            {
                iniFile.Write("IniciaProcesso", "1", INIFILE_WEBSERVICEBELMELIO);
            }
            else
            {
                iniFile.Write("IniciaProcesso", "0", INIFILE_WEBSERVICEBELMELIO);
            }
        }

        /// <summary>
        /// The name is stored as given. copiaRegistros writes the same Conexao key.
        /// </summary>
        public static void setNomeUltimaConexaoINI(string asNomeConexao)
        {
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            iniFile.Write("Conexao", asNomeConexao, INIFILE_WEBSERVICEBELMELIO);
        }

        public static string getNomeUltimaConexaoINI()
        {
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            return iniFile.Read("Conexao", INIFILE_WEBSERVICEBELMELIO);
        }

        /// <summary>
        /// Minutes; the default is 30 when the key is empty. There is no range check, so 0 or a
        /// negative value is returned as is.
        /// </summary>
        public static int getTempoParaVerificacaoProximaNota()
        {
            int iMinutos;
            string sMinutos;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sMinutos = iniFile.Read("tempo_verificacao_proxima_nota", INIFILE_DESENVOLVIMENTO);
            if (sMinutos != "")
            {
                if (sMinutos.Length > 0)
                {
                    iMinutos = Convert.ToInt32(sMinutos);
                }
                else
                {
                    iMinutos = 30;
                }
            }
            else
            {
                iMinutos = 30;
            }

            return iMinutos;
        }

        /// <summary>
        /// Seconds; the default is 180 when the key is empty. There is no range check.
        /// </summary>
        public static int getTempoAguardoProximaVerificacao()
        {
            string sSegundos;
            int iQuantidadeSegundos;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sSegundos = iniFile.Read("tempo_aguardo_proxima_verificacao", INIFILE_DESENVOLVIMENTO);
            if (sSegundos != "")
            {
                if (sSegundos.Length > 0)
                {
                    iQuantidadeSegundos = Convert.ToInt32(sSegundos);
                }
                else
                {
                    iQuantidadeSegundos = 180;
                }
            }
            else
            {
                iQuantidadeSegundos = 180;
            }

            return iQuantidadeSegundos;

        }

        /// <summary>
        /// Returns the configured URL, or the built-in one when the key is empty.
        /// abFazRequisicaoURL is set to true only when the built-in URL is used; otherwise it keeps
        /// the caller's value.
        /// </summary>
        public static string getURLEnvioEmailBoxe(ref bool abFazRequisicaoURL)
        {
            string sURL = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sURL = iniFile.Read("URL_ENVIO_EMAIL_BOXE", INIFILE_DESENVOLVIMENTO);
            if (sURL != "")
            {
                if (sURL == "")
                {
                    abFazRequisicaoURL = true;
                    sURL = "https://www.suporte.example:82/v2/EnviaBoxeUrlServlet";
                }
            }
            else
            {
                abFazRequisicaoURL = true;
                sURL = "https://www.suporte.example:82/v2/EnviaBoxeUrlServlet";
            }

            return sURL;
        }

        /// <summary>
        /// Same fallback as getURLEnvioEmailBoxe, but without an output flag.
        /// </summary>
        public static string getURLAcessoServ9281()
        {
            string sURL = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sURL = iniFile.Read("URL_SERVIDOR_9281", INIFILE_DESENVOLVIMENTO);
            if (sURL != "")
            {
                if (sURL == "")
                    sURL = "https://invoicegateway.suporte.example/enviaBoxeVerificaAcessoServlet";
            }
            else
            {
                sURL = "https://invoicegateway.suporte.example/enviaBoxeVerificaAcessoServlet";
            }

            return sURL;
        }

        /// <summary>
        /// The INI value takes precedence. Otherwise the caller's address is returned when
        /// UtilsCW.gf_null of it is non-empty; the raw argument is returned, not the gf_null
        /// result. If neither is set, the result is "".
        /// </summary>
        public static string getEmailEnvio(string asEmailEnvio)
        {
            string sEmailEnvio = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sEmailEnvio = iniFile.Read("EmailEnvioBoxe", INIFILE_DESENVOLVIMENTO);
            if (sEmailEnvio == "")
            {
                if (UtilsCW.gf_null(asEmailEnvio).Length > 0)
                {
                    sEmailEnvio = asEmailEnvio;
                }
                else
                {
                    sEmailEnvio = "";
                }
            }

            return sEmailEnvio;
        }

        /// <summary>
        /// aiCstatRetorno is overwritten whenever the key is non-empty, even when the method
        /// returns false. For example, "-1" sets it to -1 and returns false, while an empty key
        /// leaves it unchanged.
        /// </summary>
        public static bool getRegistroErroNotaDownload(ref int aiCstatRetorno)
        {
            string sCstatRetorno = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sCstatRetorno = iniFile.Read("CodigoErroNotaDownload", INIFILE_DESENVOLVIMENTO);
            if ((sCstatRetorno == "") || (sCstatRetorno.Length == 0))
                return false;
            else
            {
                aiCstatRetorno = Convert.ToInt32(sCstatRetorno);
                return (aiCstatRetorno > 0);
            }
        }

        /// <summary>
        /// Same rules as getRegistroErroNotaDownload, applied to the manifestation key.
        /// </summary>
        public static bool getRegistroErroNotaManifestacao(ref int aiCstatRetorno)
        {
            string sCstatRetorno = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sCstatRetorno = iniFile.Read("CodigoErroNotaManifestacao", INIFILE_DESENVOLVIMENTO);
            if ((sCstatRetorno == "") || (sCstatRetorno.Length == 0))
                return false;
            else
            {
                aiCstatRetorno = Convert.ToInt32(sCstatRetorno);
                return (aiCstatRetorno > 0);
            }
        }
        /// <summary>
        /// Manifestation is on by default; only the exact text "0" turns it off.
        /// </summary>
        public static bool isManifestarNotas()
        {
            bool bManifestar = true;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            string valor = iniFile.Read("ThreadManifestacao", INIFILE_DESENVOLVIMENTO);
            if (valor == "0")
                bManifestar = false;

            return bManifestar;
        }

        /// <summary>
        /// Download is on by default; only the exact text "0" turns it off.
        /// </summary>
        public static bool isBaixarNotas()
        {
            bool bBaixar = true;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            string valor = iniFile.Read("ThreadDownload", INIFILE_DESENVOLVIMENTO);
            if (valor == "0")
                bBaixar = false;

            return bBaixar;
        }

        /// <summary>
        /// Both a non-zero code and a non-empty description are needed. The ref outputs are written
        /// only when the method returns true. For example, code "15" with an empty description
        /// returns false and leaves both outputs untouched. A negative code counts as set.
        /// </summary>
        public static bool getRegistroErroForcado(ref int aiCodigoErroForcado, ref string asDescricaoErroForcado)
        {
            int iCodigoErroForcado = 0;
            string sCodigoErroForcado = "";
            string sDescricaoErroForcado = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sCodigoErroForcado = iniFile.Read("CodigoErroForcado", INIFILE_DESENVOLVIMENTO);
            sDescricaoErroForcado = iniFile.Read("DescricaoErroForcado", INIFILE_DESENVOLVIMENTO);
            if (sCodigoErroForcado != "")
            {
                if (sCodigoErroForcado.Length > 0)
                {
                    iCodigoErroForcado = Convert.ToInt32(sCodigoErroForcado);
                }
            }

            if ((iCodigoErroForcado == 0) || (sDescricaoErroForcado.Length == 0) || (sDescricaoErroForcado == ""))
                return false;
            else
            {
                aiCodigoErroForcado = iCodigoErroForcado;
                asDescricaoErroForcado = sDescricaoErroForcado;
                return true;
            }
        }

        /// <summary>
        /// The default is 3600 when the key is empty.
        /// </summary>
        public static int getTempoAguardoTimer()
        {
            int iTempoAguardo;
            string sTempoAguardo;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sTempoAguardo = iniFile.Read("TempoAguardoTimer", INIFILE_DESENVOLVIMENTO);
            if (sTempoAguardo != "")
            {
                if (sTempoAguardo.Length > 0)
                {
                    iTempoAguardo = Convert.ToInt32(sTempoAguardo);
                }
                else
                {
                    iTempoAguardo = 3600;
                }
            }
            else
            {
                iTempoAguardo = 3600;
            }

            return iTempoAguardo;
        }

        /// <summary>
        /// Days; the default is 30 when the key is empty. Any number read from the file, including
        /// 0, is returned unchanged.
        /// </summary>
        public static int getDiasExclusaoNotas()
        {
            int iQuantidadeDias = 0;
            string sQuantidadeDias = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sQuantidadeDias = iniFile.Read("Quantidade_dias_exclusao", INIFILE_DESENVOLVIMENTO);
            if (sQuantidadeDias != "")
            {
                if (sQuantidadeDias.Length >= 1)
                {
                    iQuantidadeDias = Convert.ToInt32(sQuantidadeDias);
                }
                else
                {
                    iQuantidadeDias = 30;
                }
            }
            else
            {
                iQuantidadeDias = 30;
            }
            return iQuantidadeDias;
        }

        /// <summary>
        /// The default is 1 when the key is empty; any other number is passed through unchecked.
        /// </summary>
        public static int getTipoAmbiente()
        {
            int iAmbiente;
            string sAmbiente;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sAmbiente = iniFile.Read("TipoAmbiente", INIFILE_DESENVOLVIMENTO);
            if (sAmbiente != "")
            {
                if (sAmbiente.Length > 0)
                {
                    iAmbiente = Convert.ToInt32(sAmbiente);
                }
                else
                {
                    iAmbiente = 1;
                }
            }
            else
            {
                iAmbiente = 1;
            }

            return iAmbiente;
        }

        /// <summary>
        /// Copies values from the registry key into the INIFILE_WEBSERVICEBELMELIO section. Conexao
        /// and IniciaProcesso are copied only when DadosAplicacao.ibEscritorio is set.
        /// IniciaAutomaticamente is always copied.
        /// </summary>
        public static void copiaRegistros()
        {
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            string iniciaProcesso, iniciaautomaticamente;

            if (DadosAplicacao.ibEscritorio)
            {
                string conexao = UtilsCW.gf_null(Registro.getValorEntradaRegistro(@"SOFTWARE\ZenreTro Ltda.\WebServiceBelmeLio", "Conexao", 1));
                iniFile.Write("Conexao", conexao, INIFILE_WEBSERVICEBELMELIO);

                // UtilsCW.gf_null_int turns the registry value into an int first, so the INI
                // receives numeric text.
                iniciaProcesso = System.Convert.ToString(UtilsCW.gf_null_int(Registro.getValorEntradaRegistro(@"SOFTWARE\ZenreTro Ltda.\WebServiceBelmeLio", "IniciaProcesso", 1)));
                iniFile.Write("IniciaProcesso", iniciaProcesso, INIFILE_WEBSERVICEBELMELIO);
            }

            iniciaautomaticamente = System.Convert.ToString(UtilsCW.gf_null_int(Registro.getValorEntradaRegistro(@"SOFTWARE\ZenreTro Ltda.\WebServiceBelmeLio", "IniciaAutomaticamente", 1)));
            iniFile.Write("IniciaAutomaticamente", iniciaautomaticamente, INIFILE_WEBSERVICEBELMELIO);
        }

        /// <summary>
        /// An empty key gives 0. Any value below 60, including that 0, is replaced by the daily
        /// default. For example, "30" becomes 86400, while "120" stays 120.
        /// </summary>
        public static int getSegundosManifestacao()
        {
            int iSegundos = 0;
            string sSegundos = "";

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sSegundos = iniFile.Read("Quantidade_segundos_manifestar", INIFILE_DESENVOLVIMENTO);
            if (sSegundos != "")
            {
                iSegundos = System.Convert.ToInt32(sSegundos);
            }
            else
            {
                iSegundos = 0;
            }
            //Validação
            if (iSegundos < 60)
            {
                iSegundos = 86400; //24 horas
            }

            return iSegundos;

        }
        /// <summary>
        /// Sets DadosAplicacao.ibIniciaProcesso to true only when the command line contains
        /// "iniciadoPorUpdate" and IniciaProcesso is "1", as written by defineIniciarProcesso. The
        /// return value is always true, so callers must read the flag for the result.
        /// </summary>
        public static bool iniciadoPorUpdate(string asCommandLine)
        {
            string iniciadoPorProcesso;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            iniciadoPorProcesso = iniFile.Read("IniciaProcesso", INIFILE_WEBSERVICEBELMELIO);

            // An empty value is treated as "0", so the flag stays false.
            if (iniciadoPorProcesso == "") { iniciadoPorProcesso = "0"; };

            DadosAplicacao.ibIniciaProcesso = (asCommandLine.Contains("iniciadoPorUpdate")) && (iniciadoPorProcesso == "1");

            return true;
        }

        /// <summary>
        /// Sets the application log switch first, then the server log switch; each reads its own
        /// key.
        /// </summary>
        public static void defineGeracaoLog()
        { 
            defineGeracaoLogAppEerro();
            defineGeracaoLogServidor();
        }

        /// <summary>
        /// Accepts only "1", "2" or "3"; any other value turns logging off with "". When
        /// DadosAplicacao.ibIxteBex is set, the current connection must also be listed in
        /// ConexoesLog.
        /// </summary>
        private static void defineGeracaoLogAppEerro()
        {
            string gerarLog;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            gerarLog = iniFile.Read("GerarLog", INIFILE_WEBSERVICEBELMELIO);

            if ((gerarLog == "1") || (gerarLog == "2") || (gerarLog == "3"))
            {
                if (DadosAplicacao.ibIxteBex)
                {
                    if (isConexaoLogValida())
                        ControleLog.isGeracaoLog = gerarLog;
                    else
                        ControleLog.isGeracaoLog = "";
                }
                else
                {
                    ControleLog.isGeracaoLog = gerarLog;
                }
            }
            else
            {
                ControleLog.isGeracaoLog = "";
            }
        }

        /// <summary>
        /// Only "1" enables server logging; anything else stores "".
        /// </summary>
        private static void defineGeracaoLogServidor()
        {
            string gerarLogServidor;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            gerarLogServidor = iniFile.Read("GerarLogServidor", INIFILE_WEBSERVICEBELMELIO);

            if (gerarLogServidor == "1")
            {
                ControleLog.isGeracaoLogServidor = gerarLogServidor;
            }
            else
            {
                ControleLog.isGeracaoLogServidor = "";
            }

        }
        /// <summary>
        /// ConexoesLog is split on ';' and compared exactly, with case sensitivity and no trimming,
        /// against DadosAplicacao.isConexao. For example, "A;B" matches "B", but "A; B" does not.
        /// An empty list gives false.
        /// </summary>
        public static bool isConexaoLogValida()
        {
            string sConexoesLog;
            string[] asConexoes = null;
            bool bConexaoValida = false;

            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            sConexoesLog = iniFile.Read("ConexoesLog", INIFILE_WEBSERVICEBELMELIO);
            if (sConexoesLog != "")
            {
                 asConexoes = sConexoesLog.Split(';');
                 if (System.Linq.Enumerable.Contains(asConexoes, DadosAplicacao.isConexao))
                    bConexaoValida = true;
            }

            return bConexaoValida;

         }

        /// <summary>
        /// True only while DadosAplicacao.ibIniciado is false and PermiteSQL is "1"; once started,
        /// the key is not read at all.
        /// </summary>
        public static bool isExibeJanelaSQL()
        {
            string sPermiteSQL;
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            bool bRetorno = false;

            if (!DadosAplicacao.ibIniciado)
            {
                sPermiteSQL = iniFile.Read("PermiteSQL", INIFILE_WEBSERVICEBELMELIO);
                if (sPermiteSQL == "1")
                {
                    bRetorno = true;
                }
            }
            return bRetorno;

        }

        /// <summary>
        /// Same gate as isExibeJanelaSQL, but it reads Cripto from INIFILE_DESENVOLVIMENTO.
        /// </summary>
        public static bool isCriptoSQL()
        {
            string sCripto;
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());

            bool bRetorno = false;

            if (!DadosAplicacao.ibIniciado)
            {
                sCripto = iniFile.Read("Cripto", INIFILE_DESENVOLVIMENTO);
                if (sCripto == "1")
                {
                    bRetorno = true;
                }
            }
            return bRetorno;
        }

        /// <summary>
        /// Same gate as isExibeJanelaSQL, but it reads Descripto from INIFILE_DESENVOLVIMENTO.
        /// </summary>
        public static bool isDescriptoSQL()
        {
            string sDescripto;
            IniFile iniFile = new IniFile(UtilsCW.getCaminhoINI());
            bool bRetorno = false;
            if (!DadosAplicacao.ibIniciado)
            {
                sDescripto = iniFile.Read("Descripto", INIFILE_DESENVOLVIMENTO);
                if (sDescripto == "1")
                {
                    bRetorno = true;
                }
            }
            return bRetorno;
        }

    }


}
