/*
 * Base for threads that connect to either a Sybase or a SQLite database and then query a web
 * service for fiscal documents, one company at a time. After the connection opens, depoisConexao
 * creates the helper objects, resets state and loads the company list, the Windows certificates
 * and the proxy settings. Company data lives in one of two lists, chosen by P.DB_SYBASE, and
 * nearly every getter reads the row at iiIndexEmpresa, so subclasses must keep that index valid.
 * Subclasses override hooks such as getTipoNota, getModeloNota, defineCNPJ and montaSQLNotas, and
 * this class uses them to build log text, choose certificates and decide whether a company may be
 * processed.
 */
using System;
using System.Collections.Generic;


using P = Uteis.Comum.ParametrosAplicacao;
using System.Security.Cryptography.X509Certificates;

using ServicoComunicadorWeb;
using C = ServicoComunicadorWeb.ComunicadorWeb;
using B = ServicoComunicadorWeb.BancoComunicadorWeb;
using BC = ServicoComunicadorWeb.BancoCW;
using CS = ServicoComunicadorWeb.ComunicacaoServidor;

namespace Uteis.Comum
{
	public abstract class ThreadBaseConexaoCW : ThreadBaseConexao
	{
		#region Variáveis Globais
		const int DB_SYBASE = 1;
		const int DB_SQLITE = 2;		

		/// <summary>
		/// Values for the aiTipoLog argument of log and logException: only COM_EMPRESA appends the
		/// company's masked inscription, and any other value logs the plain message.
		/// </summary>
		protected const int SEM_EMPRESA = 0;
		protected const int COM_EMPRESA = 1;
		protected int iiErroControladoUltConsulta;
		protected int iiQtdTentativasErroControlado;

		/// <summary>
		/// Position of the current company in whichever list is active; every per-company getter
		/// and defineCertificado index with it, so it must stay below getQuantidadeEmpresas().
		/// </summary>
		protected int iiIndexEmpresa = 0;
		protected int iiTipoInscricaoEmpresa;
		protected string isCNPJConsulta = "";
		protected string isUFEmpresa = "";
		protected string isCNPJEmpresa = "";
		protected string isCNPJA3;		
		/// <summary>
		/// When true, montaSQLEmpresas, isPermiteProcessoEmpresa and the log prefix all switch to
		/// the single company whose CNPJ is isCNPJA3.
		/// </summary>
		public bool ibCertificadoA3;
		protected string isErroComunicacaoUltConsulta = "";
		protected bool ibMsgProcessoConcluido = false;

		protected X509Certificate2 ix509CertificadoConsulta = null;
		protected CertificateManager icCertificadoConsultaEmpresa = null;
		protected string isVersao;

		protected TimeSpan tsUMA_HORA = TimeSpan.FromHours(1);
		protected DateTime idtDataHoraInicioProcessoThread;

		protected B.ControleBancoCW icControleBanco;
		protected C.CatalogoCW icCatalogo;
		protected C.ConsumoWebServices icConsumo;
		protected C.ErrosCW icErros;
		protected GerenciadorErros icGerenciadorErros;
		protected C.ComunicacaoCW icComunicacao;
		protected BancoCertificados icControleCertificados;
		protected ControleComunicacaoEscritorio icControleComunicacaoEscritorio;
		protected ControleComunicacaoCliente icControleComunicacaoCliente;
		protected C.UtilsThreadCW icUtils;

		/// <summary>
		/// Only one of these two lists is filled, chosen by P.DB_SYBASE in carregaEmpresas; the
		/// other stays null, so reading it in the wrong mode throws.
		/// </summary>
		protected List<BC.DadosEFImportadorXMLBelmeLio> ilListaEmpresas;
		protected List<BC.DadosEFImportadorXMLBelmeLioCliente> ilListaEmpresasCliente;
		protected List<B.DadosGEConsultaWebServiceBelmeLioCatalogo> ilListaNotas;

		/// <summary>
		/// Repository selectors passed to getDadosCertificado; carregaCertificados loads lists 1
		/// and 2, the same values as REP_MAQUINA_I and REP_USUARIO_I.
		/// </summary>
		protected const int REP_MAQUINA_I = 1;
		protected const int REP_USUARIO_I = 2;
		protected const int REP_CARTAO_I = 4;
		#endregion

		#region Construtor

		/// <summary>
		/// The A3 flag also sets the base class's ibExecucaoUnica, so an A3 thread has the same
		/// value in both flags.
		/// </summary>
		public ThreadBaseConexaoCW(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ) : base(asNomeThread, aiOrigemLog)
		{
			ibCertificadoA3 = abCertificadoA3;
			ibExecucaoUnica = ibCertificadoA3;
			isCNPJA3 = asCNPJ;
		}
		#endregion

		#region Métodos - Delegate inicializaConexao()
		/// <summary>
		/// Order matters: the helpers from inicializaClasses must exist before
		/// carregaDadosConfiguracao uses icControleBanco and icControleCertificados.
		/// inicializaVariaveis also clears isVersao, so a value given to setVersao before the
		/// connection opens is lost.
		/// </summary>
		protected override void depoisConexao()
		{           
			if (P.DB_SYBASE)
			{
				LayerGEEmpre layerGEEmpre = new LayerGEEmpre();
				layerGEEmpre.setConexao(iConexao);
			}
			
			inicializaClasses();
			inicializaVariaveis();
			carregaDadosConfiguracao();
		}

		/// <summary>
		/// Sybase gets a multi-connection with a fixed login and a description. SQLite gets
		/// automatic reconnection in mode 1, capped at one attempt.
		/// </summary>
		protected override ConexoesDBODBC.ConexaoBanco criaClasseConexao()
		{
			ConexoesDBODBC.ConexaoBanco vConexaoBot;

			if (P.DB_SYBASE)
			{
				vConexaoBot = new ConexoesDBODBC.MultiConexaoSybase(P.getStringConexao(), "USUARIO_BELMELIO", "DB_PASSWORD_PLACEHOLDER", "Conexão da aplicação de Serviço do Comunicador Web Escritório");
			}
			else
			{
				vConexaoBot = new BC.ConexaoSQLite(P.getStringConexao());
				vConexaoBot.ibReconexaoAutomatica = true;
				vConexaoBot.iiModoReconexaoAutomatica = 1;
				vConexaoBot.iiQuantidadeMaximaTentativasReconexao = 1;
			}


			return vConexaoBot;
		}	
		#endregion

		#region inicializaVariaveis()
		protected virtual void inicializaClasses()
		{
			icControleBanco = new B.ControleBancoCW(iConexao);
			icCatalogo = new C.CatalogoCW(iConexao);
			icErros = new C.ErrosCW(iConexao);
			icGerenciadorErros = new GerenciadorErros(iConexao);
			icComunicacao = new C.ComunicacaoCW(iConexao);
			icConsumo = new C.ConsumoWebServices();
			icControleCertificados = new BancoCertificados();
			icControleComunicacaoEscritorio = new ControleComunicacaoEscritorio();
			icControleComunicacaoCliente = new ControleComunicacaoCliente(icControleBanco);
			icUtils = new C.UtilsThreadCW();
		}

		/// <summary>
		/// Companies are loaded first, then certificates, then proxy settings. A certificate
		/// failure sets ibPararThread but the proxy step still runs.
		/// </summary>
		protected virtual void carregaDadosConfiguracao()
		{
			carregaEmpresas();
			carregaCertificados();
			carregaProxy();
		}

		/// <summary>
		/// Both repositories are loaded inside one try block. If the first call throws, the second
		/// is skipped, a message is saved through icControleBanco for display, and the thread is
		/// flagged to stop.
		/// </summary>
		protected virtual void carregaCertificados()
		{
			try
			{
				icControleCertificados.carregaListaCertificadosWindows(1);
				icControleCertificados.carregaListaCertificadosWindows(2);
			}
			catch(Exception vErroGeral)
			{
				LogThread.escreveLogErroGeral("Erro durante execução do método carregaCertificados(): " + vErroGeral.Message);
				B.DadosGEConsultaWebServiceMensagem vDadosMensagem = new B.DadosGEConsultaWebServiceMensagem();
				vDadosMensagem.mensagem = "Não foi encontrado o repositório padrão de certificados.";
				icControleBanco.salvarDadosGEConsultaWebServiceMensagem(vDadosMensagem);
				ibPararThread = true;
			}
		}
		#endregion

		
		
		#region buscaDados()
		/// <summary>
		/// The result begins with "AS X WHERE", so it is a fragment and not a complete statement.
		/// In SQLite mode it stays empty, which places no filter on the client company list.
		/// </summary>
		protected virtual String montaSQLEmpresas()
		{
			string vsSQL = "";
			
			if (P.DB_SYBASE)
			{
				if (!ibCertificadoA3)
				{
					// Non-A3 filter: web import enabled, both A3 flags 'N', local download 'E',
					// and the company's status in GEEMPRE not 'I', ordered by company code.
					vsSQL = "AS X WHERE X.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' " +
							"AND X.CERTIFICADO_DIGITAL_A3 = 'N' " +
							"AND X.CERTIFICADO_DIGITAL_A3_SAIDA = 'N' " +
							"AND X.LOCAL_DOWNLOAD_XML = 'E' " +
							"AND (SELECT G.STAT_EMP " +
								"FROM BETHADBA.GEEMPRE G " +
								"WHERE X.CODI_EMP = G.CODI_EMP) <> 'I' " +
							"ORDER BY X.CODI_EMP";
				}
				else
				{
					// A3 filter: either A3 flag 'S' and the company's CGCE_EMP equal to isCNPJA3.
					// Single quotes are doubled so the value stays inside the SQL literal, and
					// null becomes an empty string.
					vsSQL = "AS X WHERE X.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' " +
					        "AND ((X.CERTIFICADO_DIGITAL_A3 = 'S') OR (X.CERTIFICADO_DIGITAL_A3_SAIDA = 'S')) " +
							"AND X.LOCAL_DOWNLOAD_XML = 'E' " +
							"AND EXISTS(SELECT 1 " +
								"FROM BETHADBA.GEEMPRE G " +
								"WHERE X.CODI_EMP = G.CODI_EMP " +
								"AND G.CGCE_EMP = '" + (isCNPJA3 ?? "").Replace("'", "''") + "')" +
							"ORDER BY X.CODI_EMP";
				}				
			}
			
			return vsSQL;
		}

		/// <summary>
		/// Returns empty here, so carregaNotas passes an empty filter unless a subclass overrides
		/// this.
		/// </summary>
		protected virtual String montaSQLNotas()
		{
			string vsSQL = "";
		   
			return vsSQL;
		}	
		#endregion	
				
		#region Métodos set
		public void setVersao(string asVersao)
		{
			isVersao = asVersao;
		}
		#endregion

		#region Métodos get
		protected int getTipoInscricaoEmpresa()
		{
			return iiTipoInscricaoEmpresa;
		}
		
		protected String getCNPJEmpresa()
		{
			return isCNPJEmpresa;
		}
		protected String getCNPJConsulta()
		{
			return isCNPJConsulta;
		}
		protected virtual X509Certificate2 getCertificadoConsulta()
		{
			return ix509CertificadoConsulta;
		}
		protected virtual CertificateManager getCertificadoConsultaEmpresa()
		{
			return icCertificadoConsultaEmpresa;
		}
		/// <summary>
		/// Default 0 matches none of the TipoXML cases used in this class, so the type-specific
		/// branches are skipped until a subclass overrides it.
		/// </summary>
		protected virtual int getTipoNota()
		{
			return 0;	
		}

		/// <summary>
		/// Builds the prefix for log lines. For example, an A3 thread with an entrada note type
		/// gives "CERTIFICADO A3 - ENTRADA - ". An unknown type gives only the A3 part, or "".
		/// </summary>
		protected virtual string getTipoNotaString()
		{
			string lsretorno = "";
			if (ibCertificadoA3)
			{
				lsretorno = "CERTIFICADO A3 - ";
			}
			switch (getTipoNota())
			{
				case TipoXML.NFe_ENTRADA_I:
					  lsretorno += "ENTRADA - ";
					  break;
				case TipoXML.NFe_SAIDA_I:
					  lsretorno += "SAÍDA - ";
					  break;
				case TipoXML.NFSE_SERVICO_I:
					  lsretorno += "SERVIÇO - ";
					  break;								  
			}
			
			return lsretorno;
		}
		/// <summary>
		/// Sybase rows are identified by codiEmp and client rows by sequencial, so the value means
		/// different things in each mode.
		/// </summary>
		protected virtual int getCodiEmp()
		{
			int viRetorno;
			if (P.DB_SYBASE)
			{
				viRetorno = ilListaEmpresas[iiIndexEmpresa].codiEmp;
			}
			else
			{
				viRetorno = ilListaEmpresasCliente[iiIndexEmpresa].sequencial;
			}
			return viRetorno;
		}

		/// <summary>
		/// This and several getters below return a Sybase-only field. In SQLite mode they return 0
		/// or "" without reading the client list.
		/// </summary>
		protected virtual int getBuscarCPFCNPJSaidaDo()
		{
			int viRetorno = 0;
			
			if (P.DB_SYBASE)
			{
				viRetorno = ilListaEmpresas[iiIndexEmpresa].buscarCNPJCPFSaidaDo;
			}
			
			return viRetorno;
		}

		protected virtual Decimal getUltimoNSUEnviadoEntrada()
		{
			Decimal virRetorno = 0;
			
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviado;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviado;
			}
			
			return virRetorno;
		}

		protected virtual Decimal getUltimoNSUEnviadoCTeEntrada()
		{
			Decimal virRetorno = 0;

			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada;
			}

			return virRetorno;
		}

		protected virtual String getImportarNotasViaWebService()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarNotasViaWebService;
			}
				
			return vsRetorno;
		}

		protected virtual String getEnviarNotasEntradaBoxe()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNotasEntradaBoxe;
			}
				
			return vsRetorno;
		}
		
		protected virtual String getEnviarNotasSaidaBoxe()
		{
			string vsRetorno = "";

			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNotasSaidaBoxe;
			}
				
			return vsRetorno;
		}

		protected virtual String getEnviarCTeSaidaBoxe()
		{
			string vsRetorno = "";

			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].enviarCTeSaidaBoxe;
			}

			return vsRetorno;
		}

		protected virtual String getEnviarCTeEntradaBoxe()
		{
			string vsRetorno = "";

			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].enviarCTeEntradaBoxe;
			}
				
			return vsRetorno;
		}
		
		protected virtual String getLocalDownloadXML()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].localDownloadXML;
			}
				
			return vsRetorno;
		}

		protected virtual DateTime? getDataEnviarSaidaBoxe()
		{
			DateTime? virRetorno;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNotasSaidaBoxeAPartir;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNotasSaidaBoxeAPartir;
			}
			return virRetorno;
		}

		protected virtual DateTime? getDataEnviarCTeSaidaBoxe()
		{
			DateTime? virRetorno;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].enviarCTeSaidaBoxeAPartir;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarCTeSaidaBoxeAPartir;
			}
			return virRetorno;
		}
		
		protected virtual DateTime? getDataEnviarEntradaBoxe()
		{
			DateTime? virRetorno;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNotasEntradaBoxeAPartir;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNotasEntradaBoxeAPartir;
			}
			return virRetorno;
		}

		protected virtual DateTime? getDataEnviarCTeEntradaBoxe()
		{
			DateTime? virRetorno;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].enviarCTeEntradaBoxeAPartir;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarCTeEntradaBoxeAPartir;
			}
			return virRetorno;
		}

		protected virtual string getManifestarComoConfirmacaoOperacao()
		{
			string vsRetorno;
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].manifestarConfirmacaoOperacao;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].manifestarConfirmacaoOperacao;
			}
			return vsRetorno;
		}
		
		protected virtual String getImportarNotasViaWebServiceEntrada()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarNotasViaWebServiceEntrada;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].importarNotasViaWebServiceEntrada;
			}
				
			return vsRetorno;
		}

		protected virtual String getImportarCTeViaWebServiceEntrada()
		{
			string vsRetorno = "";

			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarCTeViaWebServiceEntrada;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].importarCTeViaWebServiceEntrada;
			}

			return vsRetorno;
		}

		protected virtual String getImportarNotasViaWebServiceSaida()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarNotasViaWebServiceSaida;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].importarNotasViaWebServiceSaida;
			}
				
			return vsRetorno;
		}
		
		protected virtual String getManifestarNotaEntrada()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].manifestarNotaEntrada;
			}
				
			return vsRetorno;
		}
		
		protected virtual String getImportarCTeViaWebServiceSaida()
		{
			string vsRetorno = "";

			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarCTeViaWebServiceSaida;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].importarCTeViaWebServiceSaida;
			}

			return vsRetorno;
		}

		protected virtual String getImportarNFSeViaWebServiceEntrada()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarNFSeViaWebServiceEntrada;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].importarNFSeViaWebServiceEntrada;
			}
				
			return vsRetorno;
		}

		protected virtual String getImportarNFSeViaWebServiceServico()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarNFSeViaWebServiceServico;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].importarNFSeViaWebServiceServico;
			}
				
			return vsRetorno;
		}

		protected virtual DateTime? getDataEnviarNFSeEntradaBoxe()
		{
			DateTime? virRetorno;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNFSeEntradaBoxeAPartir;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeEntradaBoxeAPartir;
			}
			return virRetorno;
		}

		protected virtual DateTime? getDataEnviarNFSeServicoBoxe()
		{
			DateTime? virRetorno;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNFSeServicoBoxeAPartir;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeServicoBoxeAPartir;
			}
			return virRetorno;
		}
		
		protected virtual String getEnviarNFSeEntradaBoxe()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNFSeEntradaBoxe;
			}
				
			return vsRetorno;
		}

		protected virtual String getEnviarNFSeServicoBoxe()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNFSeServicoBoxe;
			}
				
			return vsRetorno;
		}

		protected virtual Decimal getUltimoNSUEnviadoNFSe()
		{
			Decimal virRetorno = 0;
			
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviadoNFSe;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviadoNFSe;
			}
			
			return virRetorno;
		}

		protected virtual String getImportarNFCeViaWebServiceSaida()
		{
			string vsRetorno = "";
			
			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].importarNFCeViaWebServiceSaida;
			}
			else
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].importarNFCeViaWebServiceSaida;
			}
				
			return vsRetorno;
		}

		/// <summary>
		/// The reverse case: this field exists only on client rows, so Sybase mode always returns
		/// "".
		/// </summary>
		protected virtual String getEnvioNFCeBaixadasSaida()
		{
			string vsRetorno = "";

			if (!P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNFCeBaixadasSaida;
			}

			return vsRetorno;
		}

		protected virtual String getEnviarNFCeSaidaBoxe()
		{
			string vsRetorno = "";

			if (P.DB_SYBASE)
			{
				vsRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNFCeSaidaBoxe;
			}

			return vsRetorno;
		}

		protected virtual DateTime? getDataEnviarNFCeSaidaBoxe()
		{
			DateTime? virRetorno = null;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].enviarNFCeSaidaBoxeAPartir;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNFCeSaidaBoxeAPartir;
			}
			return virRetorno;
		}

		/// <summary>
		/// Gives the start date for the NFC-e output query, never earlier than 59 days before now.
		/// A null date becomes now minus 59 days.
		/// </summary>
		protected virtual DateTime? getDataHoraUltimoNFCeSaida()
		{
			DateTime? virRetorno = null;
			if (P.DB_SYBASE)
			{
				virRetorno = ilListaEmpresas[iiIndexEmpresa].dataHoraUltimoNFCeSaida;
			}
			else
			{
				virRetorno = ilListaEmpresasCliente[iiIndexEmpresa].dataHoraUltimoNFCeSaida;
			}

			if (virRetorno == null)
			{
				virRetorno = DateTime.Now.AddDays(-59);
			}

			// Clamp: a stored date 90 days ago is replaced by the date 59 days ago, while one 10
			// days ago is returned unchanged.
			DateTime dtDataMinima = DateTime.Now.AddDays(-59);
			if (virRetorno.Value < dtDataMinima)
			{
				virRetorno = dtDataMinima;
			}

			return virRetorno;
		}

		protected virtual String getUFEmpresa()
		{
			return isUFEmpresa;
		}

		#endregion
		
		#region inicializaVariaveis()
		/// <summary>
		/// Resets the per-run state before companies are loaded. It does not clear isUFEmpresa,
		/// iiTipoInscricaoEmpresa or icCertificadoConsultaEmpresa.
		/// </summary>
		protected virtual void inicializaVariaveis()
		{
			iiIndexEmpresa = 0;
			iiErroControladoUltConsulta = 0;
			iiQtdTentativasErroControlado = 0;
			isCNPJConsulta = "";
			isCNPJEmpresa = "";
			isErroComunicacaoUltConsulta = "";
			isVersao = "";
			ix509CertificadoConsulta = null;
		}
		#endregion

		#region processaThread()
		/// <summary>
		/// Takes the default wait from configuration. antesExecutar and antesProcessoThread both
		/// call it, so each cycle starts from the configured value again.
		/// </summary>
		protected virtual void defineSegundosAguardar()
		{
			iiSegundosAguardar = ConfiguracaoExecucao.getSegundosProximaConsultaThreadExecutor();
		}
		protected void defineSegundosAguardar(int aiSegundosAguardar)
		{
			iiSegundosAguardar = aiSegundosAguardar;
		}

		/// <summary>
		/// Subtracts the time spent since antesProcessoThread from the wait, so cycles keep a fixed
		/// rhythm. For example, a wait of 300 with 120 seconds elapsed becomes 180, and 400 seconds
		/// elapsed gives 1, never zero or negative.
		/// </summary>
		protected void defineSegundosAguardarProximaConsulta(bool abDeduzirTempoProcesso = true)
		{
			DateTime vdtDataHoraFimProcessoThread = DateTime.Now;
			if(abDeduzirTempoProcesso)
			{
				int viSegundosDecorridos = icUtils.secondsAfter(idtDataHoraInicioProcessoThread, vdtDataHoraFimProcessoThread);
				if(iiSegundosAguardar > viSegundosDecorridos)
				{
					iiSegundosAguardar -= viSegundosDecorridos;
				}
				else
				{
					iiSegundosAguardar = 1;
				}
			}
			
			DateTime vdtProximaExecucao = vdtDataHoraFimProcessoThread.AddSeconds(iiSegundosAguardar);
			string vsMensagem = "Processo de " + getMensagemTipoProcesso() + " concluído.";
			
			// A3 threads leave out the next-run time from the message.
			if (!ibCertificadoA3)
				vsMensagem += " Próxima execução ocorrerá " + getMensagemTipoProcessoDia() + "às " + vdtProximaExecucao.ToString("HH:mm") + ".";

			// The message reaches the communication list only when a subclass has set
			// ibMsgProcessoConcluido.
			if (ibMsgProcessoConcluido)
				icComunicacao.adicionaComunicacao(vsMensagem);
		}

		protected override void antesExecutar()
		{
			base.antesExecutar();
			ibConectaNoCiclo = false;
			defineSegundosAguardar();
		}

		/// <summary>
		/// The CNPJ and inscription-type hooks run first; defineCertificado then uses getTipoNota
		/// and the current index, and carregaNotas runs last with montaSQLNotas.
		/// </summary>
		protected virtual void carregaDadosConsulta()
		{
			defineCNPJ();
			defineTipoInscricao();
			defineCertificado();
			carregaNotas();
		}
		
		protected virtual void carregaEmpresas()
		{
			if (P.DB_SYBASE)
			{
				ilListaEmpresas = icControleBanco.getListaDadosEFimportadorXMLBelmeLio(montaSQLEmpresas());
			}
			else
			{
				ilListaEmpresasCliente = icControleBanco.getListaDadosEFImportadorXMLBelmeLioCliente(montaSQLEmpresas());
			}            
		}

		/// <summary>
		/// Upper bound for iiIndexEmpresa. It throws if carregaEmpresas has not filled the list for
		/// the current mode.
		/// </summary>
		protected virtual int getQuantidadeEmpresas()
		{
			int viValor;
			if (P.DB_SYBASE)
			{
				viValor = ilListaEmpresas.Count;
			}
			else
			{
				viValor = ilListaEmpresasCliente.Count;
			}
			return viValor;
		}
		
		protected virtual void carregaNotas()
		{
			ilListaNotas = icControleBanco.getListaDadosGEConsultaWebServiceBelmeLioCatalogo(montaSQLNotas());
		}
		
		/// <summary>
		/// Picks the certificate name for the current company. Entrada and serviço use
		/// certificadoDigital; saída uses certificadoDigital for the NFC-e model and
		/// certificadoDigitalSaida otherwise; any other type keeps an empty name.
		/// </summary>
		protected virtual void defineCertificado()
		{
			string vsCertificado = "";

			switch (getTipoNota())
			{
			   case TipoXML.NFe_ENTRADA_I:
			   case TipoXML.NFSE_SERVICO_I:
					if (P.DB_SYBASE)
					{
						vsCertificado = ilListaEmpresas[iiIndexEmpresa].certificadoDigital;
					}
					else
					{
						vsCertificado = ilListaEmpresasCliente[iiIndexEmpresa].certificadoDigital;
					}
					break;

			   case TipoXML.NFe_SAIDA_I:
					if (getModeloNota() == TipoXML.MODELO_NFCE_I)
					{
						if (P.DB_SYBASE)
						{
							vsCertificado = ilListaEmpresas[iiIndexEmpresa].certificadoDigital;
						}
						else
						{
							vsCertificado = ilListaEmpresasCliente[iiIndexEmpresa].certificadoDigital;
						}
					}
					else
					{
						if (P.DB_SYBASE)
						{
							vsCertificado = ilListaEmpresas[iiIndexEmpresa].certificadoDigitalSaida;
						}
						else
						{
							vsCertificado = ilListaEmpresasCliente[iiIndexEmpresa].certificadoDigitalSaida;
						}
					}
					break;
			}

			try
			{
				// Looks in the machine repository first and falls back to the user repository only
				// when no certificate comes back. The result may still be null after both lookups.
				icCertificadoConsultaEmpresa = icControleCertificados.getDadosCertificado(REP_MAQUINA_I, vsCertificado);
				ix509CertificadoConsulta = icCertificadoConsultaEmpresa.getCertificado();
				
				if(ix509CertificadoConsulta == null)
				{
					icCertificadoConsultaEmpresa = icControleCertificados.getDadosCertificado(REP_USUARIO_I, vsCertificado);
					ix509CertificadoConsulta = icCertificadoConsultaEmpresa.getCertificado();
				}
				   
			}
			catch(Exception e)
			{
				ix509CertificadoConsulta = null;
				icCertificadoConsultaEmpresa = null;
				LogThread.escreveLogErroGeral("Erro durante execução do método defineCertificado(): " + e.Message + " para o certificado " + vsCertificado);
			}
		}
		
		/// <summary>
		/// Reads proxy settings from the shared configuration of ControleThreadsCW and calls
		/// setDadosProxy only when the address is non-empty. With no address, or a null
		/// configuration, setDadosProxy is not called.
		/// </summary>
		protected virtual void carregaProxy()
		{
			bool lbUtilizaProxy;
			string lsProxy;
			int viPorta;
			string lsUsuario;
			string lsSenha;
			string lsEmailRetorno = "";
			if (P.DB_SYBASE)
			{
				if (ControleThreadsCW.iDadosConfiguracao != null && ControleThreadsCW.iDadosConfiguracao.enderecoProxy != null)
				{
					lbUtilizaProxy = ControleThreadsCW.iDadosConfiguracao.enderecoProxy.Length > 0;
					if (lbUtilizaProxy)
					{
						if (ControleThreadsCW.iDadosConfiguracao.enderecoProxy == null)
						{
							lsProxy = "";
						}
						else
						{
							lsProxy = ControleThreadsCW.iDadosConfiguracao.enderecoProxy;
						}
						
						viPorta = ControleThreadsCW.iDadosConfiguracao.portaProxy;
						
						if (ControleThreadsCW.iDadosConfiguracao.usuarioProxy == null)
						{
							lsUsuario = "";
						}
						else
						{
							lsUsuario = ControleThreadsCW.iDadosConfiguracao.usuarioProxy;
						}
						
						if (ControleThreadsCW.iDadosConfiguracao.senhaProxy == null)
						{
							lsSenha = "";
						}
						else
						{
							lsSenha = ControleThreadsCW.iDadosConfiguracao.senhaProxy;
						}

						if (ControleThreadsCW.iDadosConfiguracao.emailRetorno == null)
						{
							lsEmailRetorno = "";
						}
						else
						{
							lsEmailRetorno = ControleThreadsCW.iDadosConfiguracao.emailRetorno;
						}

						setDadosProxy(lbUtilizaProxy, lsProxy, viPorta, lsUsuario, lsSenha, lsEmailRetorno);
					}
				}
			}
			else
			{
				if (ControleThreadsCW.iDadosConfiguracaoCliente != null && ControleThreadsCW.iDadosConfiguracaoCliente.enderecoProxy != null)
				{
					lbUtilizaProxy = ControleThreadsCW.iDadosConfiguracaoCliente.enderecoProxy.Length > 0;
					if (lbUtilizaProxy)
					{
						if (ControleThreadsCW.iDadosConfiguracaoCliente.enderecoProxy == null)
						{
							lsProxy = "";
						}
						else
						{
							lsProxy = ControleThreadsCW.iDadosConfiguracaoCliente.enderecoProxy;
						}

						// Client configuration stores the port in a form that needs
						// Convert.ToInt32; a value that cannot be converted throws from here.
						viPorta = Convert.ToInt32(ControleThreadsCW.iDadosConfiguracaoCliente.portaProxy);

						if (ControleThreadsCW.iDadosConfiguracaoCliente.usuarioProxy == null)
						{
							lsUsuario = "";
						}
						else
						{
							lsUsuario = ControleThreadsCW.iDadosConfiguracaoCliente.usuarioProxy;
						}

						if (ControleThreadsCW.iDadosConfiguracaoCliente.senhaProxy == null)
						{
							lsSenha = "";
						}
						else
						{
							lsSenha = ControleThreadsCW.iDadosConfiguracaoCliente.senhaProxy;
						}

						// Client configuration has no return email here, so lsEmailRetorno is
						// passed as "".
						setDadosProxy(lbUtilizaProxy, lsProxy, viPorta, lsUsuario, lsSenha, lsEmailRetorno);
					}
				}
			}
		}		

		/// <summary>
		/// Sybase mode always allows processing. In SQLite mode the company must match the thread's
		/// mode, and then the remote service decides through permiteBaixarNotas.
		/// </summary>
		protected virtual bool isPermiteProcessoEmpresa()
		{
			bool lbRetorno = false;
			
			if (P.DB_SYBASE)
			{
				return true;
			}

			bool lbCertificadoA3Empresa;
            // For an A3 thread the company needs the A3 flag 'S' for the current direction and a
            // CNPJ equal to isCNPJA3. A non-A3 thread needs the flag 'N'. Entrada and serviço read
            // certificadoDigitalA3; other types read certificadoDigitalA3Saida.
            if (ibCertificadoA3)
            {
                if (getTipoNota() == TipoXML.NFe_ENTRADA_I || getTipoNota() == TipoXML.NFSE_SERVICO_I)
                {
                    lbCertificadoA3Empresa = ilListaEmpresasCliente[iiIndexEmpresa].certificadoDigitalA3 == "S" && getCNPJEmpresa() == isCNPJA3;
                }
                else
                {
                    lbCertificadoA3Empresa = ilListaEmpresasCliente[iiIndexEmpresa].certificadoDigitalA3Saida == "S" && getCNPJEmpresa() == isCNPJA3;
                }
            }
            else
            {
                if (getTipoNota() == TipoXML.NFe_ENTRADA_I || getTipoNota() == TipoXML.NFSE_SERVICO_I)
                {
                    lbCertificadoA3Empresa = ilListaEmpresasCliente[iiIndexEmpresa].certificadoDigitalA3 == "N";
                }
                else
                {
                    lbCertificadoA3Empresa = ilListaEmpresasCliente[iiIndexEmpresa].certificadoDigitalA3Saida == "N";
                }
            }

			// A company outside this thread's mode is refused without recording any communication
			// error, only the log line below.
			if (lbCertificadoA3Empresa)
			{
				long viCodigoIdentificador = 0;
				long viIdentificadorSoftware = 0;
                CS.Dados.DadosRetorno dtRetorno;
				// Converted from the client configuration; a null configuration or a value that
				// cannot be converted throws here.
				viCodigoIdentificador = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador);
				icControleComunicacaoCliente.setCodigoIdentificador(viCodigoIdentificador);
				icControleComunicacaoCliente.setIdentificadorSoftware(viIdentificadorSoftware);
				icControleComunicacaoCliente.setVersaoSoftware("7.11");
				
                // Without the protocol, license validation is skipped and treated as success. If
                // validation fails, lbRetorno stays false and the not-contracted error below is
                // recorded.
                if (P.ehUsarProtocolo())
				{
					// Valida licença primeiro
					dtRetorno = icControleComunicacaoCliente.validarLicenca();
				}
				else
				{
					dtRetorno = new CS.Dados.DadosRetorno(CS.Dados.DadosRetorno.RETORNO_SUCESSO);
				}
				
				// Só consulta se validar licença
				if (dtRetorno.codigo == CS.Dados.DadosRetorno.RETORNO_SUCESSO)
				{
					CS.Dados.DadosEmpresa vdtDadosEmpresaRetorno = new CS.Dados.DadosEmpresa();
					dtRetorno = icControleComunicacaoCliente.getDadosEmpresa(getCNPJEmpresa(), ref vdtDadosEmpresaRetorno);

					lbRetorno = vdtDadosEmpresaRetorno.permiteBaixarNotas;

					// A timeout forces refusal and records error code -1 for this CNPJ. Success
					// clears that code. Other return codes keep whatever permiteBaixarNotas
					// returned.
					switch (dtRetorno.codigo)
					{
						case CS.Dados.DadosRetorno.RETORNO_ERRO_TIMEOUT:
							icErros.insereErrosComunicacao(getCNPJEmpresa(), -1, "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.");
							lbRetorno = false;
							break;
						case CS.Dados.DadosRetorno.RETORNO_SUCESSO:
							icErros.removeErrosComunicacao(-1, getCNPJEmpresa());
							break;
					}
				}

				// The not-contracted error is inserted or removed on every check, so it reflects
				// only the latest answer.
				if (lbRetorno)
				{
					icErros.removeErrosComunicacao(ControleThreadsCW.COMUNICACAO_SERVICOS_NAO_CONTRATADOS, getCNPJEmpresa());
				}
				else
				{
					icErros.insereErrosComunicacao(getCNPJEmpresa(), ControleThreadsCW.COMUNICACAO_SERVICOS_NAO_CONTRATADOS, "Empresa não está configurada para usar o Busca NF-e, entre em contato com o escritório contábil.");
				}
			}

			if (!lbRetorno)
			{
				log("Processo não permitido", SEM_EMPRESA);
			}
					
			return lbRetorno;
		}

		/// <summary>
		/// Both hooks return true by default; subclasses override them to skip a cycle.
		/// </summary>
		protected override bool isProcessar()
		{
			return isPermiteBaixarNotas() && isPermiteEnviarNotas();
		}
		
		/// <summary>
		/// With COM_EMPRESA the message ends with ". Empresa: " and the inscription masked
		/// according to getTipoInscricaoEmpresa, so isCNPJEmpresa should already be set.
		/// </summary>
		protected virtual void log(String asLog, int aiTipoLog = COM_EMPRESA)
		{
			switch (aiTipoLog)
			{
				case COM_EMPRESA:
					LogThread.escreveLogErroControlado(getTipoNotaString() + asLog + ". Empresa: " +  icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()));
					break;
				
				default:
					LogThread.escreveLogErroControlado(getTipoNotaString() + asLog);
					break;
			}
		}

		protected virtual void logException(String asLog, int aiTipoLog = COM_EMPRESA)
		{
			switch (aiTipoLog)
			{
				case COM_EMPRESA:
					LogThread.escreveLogErroGeral(getTipoNotaString() + asLog + ". Empresa:" +  icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()));
					break;
				
				default:
					LogThread.escreveLogErroGeral(getTipoNotaString() + asLog);
					break;
			}
		}

		protected virtual bool isPermiteBaixarNotas()
		{
			return true;
		}
		
		protected virtual bool isPermiteEnviarNotas()
		{
			return true;
		}

		/// <summary>
		/// Needs a certificate from defineCertificado; if getCertificadoConsulta returns null, this
		/// throws NullReferenceException.
		/// </summary>
		protected String getNomeAmigavelCertificadoConsulta()
		{
			return getCertificadoConsulta().GetNameInfo(X509NameType.SimpleName, false);
		}
		/// <summary>
		/// ibPararThread is set both by a stop request and by carregaCertificados when the
		/// repository fails, but the log text is the same in both cases.
		/// </summary>
		protected bool isPararProcessoThread()
		{
		   if (ibPararThread)
		   {
				log("Parada solicitada pelo usuário. Interrompendo Thread", SEM_EMPRESA);
				return true;
		   }
		   else
		   {
				return false;
		   }
		}

		protected virtual string getMensagemTipoProcesso()
		{
			return "";
		}

		protected virtual string getMensagemTipoProcessoDia()
		{
		  return "";
		}
		#endregion
		
		#region defineAtivo()
		/// <summary>
		/// Clears the running flag after the base cleanup.
		/// </summary>
		protected override void depoisExecutar()
		{
			base.depoisExecutar();
			ibThreadExecutando = false;
		}
		#endregion

		/// <summary>
		/// The wait is reset before the start time is stamped;
		/// defineSegundosAguardarProximaConsulta subtracts time measured from this stamp.
		/// </summary>
		protected override void antesProcessoThread()
		{
			base.antesProcessoThread();

			defineSegundosAguardar();

			idtDataHoraInicioProcessoThread = DateTime.Now;
		}

		/// <summary>
		/// Default 0 matches no model, so adicionaComunicacao adds no prefix and defineCertificado
		/// takes the certificadoDigitalSaida branch for saída.
		/// </summary>
		protected virtual int getModeloNota()
		{
			return 0;
		}

		/// <summary>
		/// Prefixes the message with the document model, for example "NF-e: " for MODELO_NFE_I. An
		/// unknown model leaves the message unchanged.
		/// </summary>
		protected void adicionaComunicacao(string asMensagem)
		{
			string sTipoDocumento = "";
			switch (getModeloNota())
			{
				case TipoXML.MODELO_NFE_I:
					sTipoDocumento = "NF-e: ";
					break;

				case TipoXML.MODELO_CTE_I:
					sTipoDocumento = "CT-e: ";
					break;

				case TipoXML.MODELO_NFSE_I:
					sTipoDocumento = "NFS-e: ";
					break;

				case TipoXML.MODELO_NFCE_I:
					sTipoDocumento = "NFC-e: ";
					break;

				default:
					break;
			}

			icComunicacao.adicionaComunicacao(sTipoDocumento + asMensagem);
		}

		/// <summary>
		/// The LEFT JOIN still returns a company that has no importer row, with
		/// IMPORTAR_NOTAS_VIA_WEB_SERVICE null. COALESCE turns a missing NJUD_EMP into 0 and a
		/// missing producer CNPJ into "". Quotes in the CNPJ are doubled.
		/// </summary>
		protected string montaSQLGEEmpre(string asCNPJ)
		{
			return "SELECT G.CODI_EMP, G.STAT_EMP, G.UEFI_EMP, G.CODI_CON, G.CPF_LEG_EMP, E.IMPORTAR_NOTAS_VIA_WEB_SERVICE, COALESCE(G.NJUD_EMP, 0) AS NJUD_EMP, G.TINS_EMP, COALESCE(G.CNPJ_PRODUTOR_RURAL_EMP, '') AS CNPJ_PRODUTOR_RURAL_EMP " +
				   "FROM BETHADBA.GEEMPRE AS G LEFT JOIN BETHADBA.EFIMPORTADOR_XML_BELMELIO AS E ON (G.CODI_EMP = E.CODI_EMP) " +
				   "WHERE G.CGCE_EMP = '" + (asCNPJ ?? "").Replace("'", "''") + "'";
		}

		/// <summary>
		/// Empty here; subclasses are expected to fill isCNPJEmpresa and isCNPJConsulta, which
		/// isPermiteProcessoEmpresa and log then read.
		/// </summary>
		protected virtual void defineCNPJ()
		{
		   
		}

		protected virtual void defineTipoInscricao()
		{
		   
		}
	
		/// <summary>
		/// No-op by default, so the proxy values from carregaProxy are dropped unless a subclass
		/// overrides this.
		/// </summary>
		protected virtual void setDadosProxy(bool abUtilizaProxy, String asProxy, int aiPorta, String asUsuario, String asSenha, String asEmailRetorno)
		{

		}
	}
}
