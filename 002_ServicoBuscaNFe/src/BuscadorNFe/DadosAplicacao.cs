using System;
using System.Linq;

using Uteis.Comum;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Banco;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace Servico
{
		/// <summary>
		/// Classe de classe estática (todos os membros são estáticos).
		/// Utilizada dentro da própria aplicação e em todas as DLLs (Comum, Banco, etc.
		/// 
		/// Static classes are sealed and therefore cannot be inherited. They cannot inherit from any class except Object
		/// </summary>
		public static class DadosAplicacao
		{
			  public const string USUARIO_BANCO = "USUARIO_BELMELIO";
			  public const string SENHA_BANCO = "";
			  /// <summary>
			  /// VERSAO is only the text sent in UserAgent. The version checked against the
			  /// database is ServicoNFe.VersaoBinarios.Versao_Servico, not this one.
			  /// </summary>
			  public const string VERSAO = "5.00";
			  public const int VERSAO_BD_SQLITE = 7;

			  /// <summary>
			  /// Static state shared by every thread and DLL in the process, with no locking.
			  /// Strings start null and flags start false until startup code assigns them.
			  /// </summary>
			  private static string conexao;
			  private static string caminhoLogLinhaComando;
			  private static string caminhoLogAplicacao;
			  private static string diretorioAplicacao;
			  private static string sistema;
			  private static string logCNPJ;
			  private static string endPointServidorNotas;
			  private static string endPointGerenciador;
			  private static string macAddress;
			  private static bool ixteBex;
			  private static bool modoServico;
			  private static bool iniciado;
			  private static bool iniciadoA3;
			  private static bool escritorioTrabalhando;
			  private static bool conectado;
			  private static bool logIxteBexIniciado;
			  private static bool iniciaProcesso;
			  private static bool inicializadoPorAutoUpdate;
			  private static bool emiteMensagemCertificado;
			  private static bool baixandoNovaVersao;
			  private static bool identificarServidorNotas;
			  private static string identificacaoEscritorio;
			  private static bool atualizandoDB;
			  private static bool migrandoDB;
	        public static string isConexao { get => conexao; set => conexao = value; }
	        public static string isCaminhoLogLinhaComando { get => caminhoLogLinhaComando; set => caminhoLogLinhaComando = value; }
	        public static string isCaminhoLogAplicacao { get => caminhoLogAplicacao; set => caminhoLogAplicacao = value; }
	        public static string isDiretorioAplicacao { get => diretorioAplicacao; set => diretorioAplicacao = value; }
	        public static string isSistema { get => sistema; set => sistema = value; }
			  public static string isLogCNPJ { get => logCNPJ; set => logCNPJ = value; }
			  public static string isEndPointServidorNotas { get => endPointServidorNotas; set => endPointServidorNotas = value; }
			  public static string isEndPointGerenciador { get => endPointGerenciador; set => endPointGerenciador = value; }
			  public static string isMacAddress { get => macAddress; set => macAddress = value; }

			  //Flags
			  public static bool ibEscritorio = false; //Este aplicativo está sendo executado no escritório?
			  /// <summary>
			  /// Has no setter of its own: it always follows ibEscritorio, which Main sets from the
			  /// INI connection name.
			  /// </summary>
			  public static bool UsaCadastroEmpresa { get => ibEscritorio; } //As empresas vêm do cadastro do sistema contábil (GEEMPRE): só no escritório
			  public static bool ibIxteBex { get => ixteBex; set => ixteBex = value; } //Entrada via linha de comando: painel web
			  public static bool ibModoServico { get => modoServico; set => modoServico = value; }

			  /// <summary>
			  /// Servico.OnStart sets this true before the threads start, and OnStop sets it false.
			  /// It stays true even when starting fails.
			  /// </summary>
			  public static bool ibIniciado { get => iniciado; set => iniciado = value; }
			  public static bool ibIniciadoA3 { get => iniciadoA3; set => iniciadoA3 = value; }
			  public static bool ibEscritorioTrabalhando { get => escritorioTrabalhando; set => escritorioTrabalhando = value; }
			  public static bool ibConectado { get => conectado; set => conectado = value; }

			  //Evita que esta aplicação abra mais de um log de Domínio Web em um mesmo computador
			  public static bool ibLogIxteBexIniciado { get => logIxteBexIniciado; set => logIxteBexIniciado = value; } //Apenas identificar o comunicador web na parte da estatistica, e nao ao chamar comunicador em processos

			  //Se for true será iniciado o processo de cancelamento de protocolos e buscar arquivos de retorno antes de iniciar o
			  //processo normal
			  public static bool ibIniciaProcesso { get => iniciaProcesso; set => iniciaProcesso = value; }

			  public static bool ibInicializadoPorAutoUpdate { get => inicializadoPorAutoUpdate; set => inicializadoPorAutoUpdate = value; }

			  //Permite ao programa emitir mensagem quando a senha do certificado A3 está expirada, mas deixa uma mensagem no log e o programa repete a tentativa de leitura da senha
			  public static bool ibEmiteMensagemCertificado { get => emiteMensagemCertificado; set => emiteMensagemCertificado = value; }

			  public static bool ibBaixandoNovaVersao { get => baixandoNovaVersao; set => baixandoNovaVersao = value; }

			  public static bool ibIdentificarServidorNotas { get => identificarServidorNotas; set => identificarServidorNotas = value; }

			  public static string isIdentificacaoEscritorio { get => identificacaoEscritorio; set => identificacaoEscritorio = value; }

			  public static bool ibAtualizandoDB { get => atualizandoDB; set => atualizandoDB = value; }
			  public static bool ibMigrandoDB { get => migrandoDB; set => migrandoDB = value; }

			  /// <summary>
			  /// True only when modo_desenv in INI section Desenvolvimento compares equal to "sim"
			  /// under Utils.compararString. The INI is read again on every call, with no caching
			  /// here.
			  /// </summary>
			  public static bool isModoDesenv()
			  {
				    string lsModoDesenv = Uteis.Comum.Utils.getValorContabilINI("Desenvolvimento", "modo_desenv");
				    bool lbModoDesenv = (Uteis.Comum.Utils.compararString(lsModoDesenv, "sim") == 0);

				    return lbModoDesenv;
			  }

			  /// <summary>
			  /// Same rule for modo_teste in section Teste. Either mode makes
			  /// detalharMensagemFormal put the full exception text into the user-facing message.
			  /// </summary>
			  public static bool isModoTeste()
			  {
				    string lsModoTeste = Uteis.Comum.Utils.getValorContabilINI("Teste", "modo_teste");
				    bool lbModoTeste = (Uteis.Comum.Utils.compararString(lsModoTeste, "sim") == 0);

				    return lbModoTeste;
			  }

			  public static string UserAgent
			  {
				    get
				    {
					      // Example: "AgenteBuscaNFe-Cliente/5.00
					      // (<OSVersion>;<MachineName>;IdentificadorEscritorio:<id>)". A null
					      // isIdentificacaoEscritorio concatenates as empty, leaving nothing after
					      // the colon.
					      return "AgenteBuscaNFe-Cliente/" + VERSAO + " (" + Environment.OSVersion.ToString() + ";" + Environment.MachineName + ";IdentificadorEscritorio:" + isIdentificacaoEscritorio + ")";
				    }
			  }
		}
}
