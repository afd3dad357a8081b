/*
 * Abstract base for worker threads that, once the database connection is open, authenticate in
 * office mode, build the data and web-service helpers, reset per-run state, and load companies,
 * certificates and proxy settings. Every company getter reads the row at iiIndexEmpresa, from
 * ilListaEmpresas when DadosAplicacao.ibEscritorio is set and from ilListaEmpresasCliente
 * otherwise, so a derived thread moves that index and calls carregaDadosConsulta for each company.
 * Note type, model, SQL, CNPJ and proxy handling come from virtual hooks that derived classes
 * override. Each cycle antesProcessoThread stamps the start time and wait length, and
 * defineSegundosAguardarProximaConsulta subtracts the elapsed time to schedule the next run.
 */
using ConexoesDBODBC;
using Servico;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.AutoUpdate;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Cliente;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.WebServiceFederal;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Uteis.Comum;

namespace Uteis.Comum
{
    public abstract class ThreadBaseConexaoCW : ThreadBaseConexao
    {
        //Tipo de banco de dados de origem da conexão
        private const int DB_SYBASE = 1;
        private const int DB_SQLITE = 2;
        /// <summary>
        /// Log modes for log and logException: COM_EMPRESA appends the current company's masked
        /// inscription, SEM_EMPRESA writes only the note-type prefix and the message.
        /// </summary>
        protected const int SEM_EMPRESA = 0;
        protected const int COM_EMPRESA = 1;
        //Tipo de repositório
        protected const int REP_MAQUINA_I = 1;
        protected const int REP_USUARIO_I = 2;
        protected const int REP_CARTAO_I = 4;
        /// <summary>
        /// Error counters and the message from the last consultation; inicializaVariaveis sets them
        /// back to zero and empty.
        /// </summary>
        protected int iiErroControladoUltConsulta;
        protected int iiQtdTentativasErroControlado;
        /// <summary>
        /// Position of the current company in the list for the current mode; every company getter
        /// indexes with it, so it must stay below getQuantidadeEmpresas() or the lookup throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected int iiIndexEmpresa;
        protected int iiTipoInscricaoEmpresa;
        protected string isCNPJConsulta = "";
        protected string isCNPJEmpresa = "";
        protected string isErroComunicacaoUltConsulta = "";
        /// <summary>
        /// CNPJ given to the constructor; in A3 mode it limits the office company query to that
        /// CNPJ and, in client mode, requires getCNPJEmpresa() to match it.
        /// </summary>
        protected string isCNPJA3;
        public bool ibCertificadoA3;
        protected bool ibMsgProcessoConcluido;
        /// <summary>
        /// Certificate picked by defineCertificado for the current company; null when no entry was
        /// found or the lookup threw.
        /// </summary>
        protected X509Certificate2 ix509CertificadoConsulta;
        protected string isVersao;
        /// <summary>
        /// Start of the current cycle, set by antesProcessoThread and used to deduct processing
        /// time from the wait.
        /// </summary>
        protected DateTime idtDataHoraInicioProcessoThread;
        /// <summary>
        /// Helpers created by inicializaClasses; they stay null until depoisConexao has run.
        /// </summary>
        protected ControleBancoCW icControleBanco;
        protected CatalogoCW icCatalogo;
        protected ConsumoWebServices icConsumo;
        protected ErrosCW icErros;
        protected GerenciadorErrosCW icGerenciadorErros;
        protected ComunicacaoCW icComunicacao;
        protected ControleCertificadoWebServiceFederal icControleCertificados;
        protected ControleComunicacaoEscritorio icControleComunicacaoEscritorio;
        protected ControleComunicacaoCliente icControleComunicacaoCliente;
        protected UtilsThreadCW icUtils;
        protected List<DadosEFImportadorXMLBelmeLio> ilListaEmpresas;
        protected List<DadosEFImportadorXMLBelmeLioCliente> ilListaEmpresasCliente;
        protected List<DadosGEConsultaWebServiceBelmeLioCatalogo> ilListaNotas;

        protected System.TimeSpan tsUMA_HORA = TimeSpan.FromHours(1);

        /// <summary>
        /// The A3 flag also sets the base ibExecucaoUnica, and asCNPJ is kept as isCNPJA3 for
        /// company filtering.
        /// </summary>
        public ThreadBaseConexaoCW(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ)
            : base(asNomeThread, aiOrigemLog)
        {
            this.ibCertificadoA3 = abCertificadoA3;
            this.ibExecucaoUnica = this.ibCertificadoA3;
            this.isCNPJA3 = asCNPJ;
        }

        /// <summary>
        /// Order matters: the office authentication uses the new connection, inicializaClasses
        /// hands iConexao to the data helpers, inicializaVariaveis clears per-run state, and only
        /// then can carregaDadosConfiguracao query companies and certificates through those
        /// helpers.
        /// </summary>
        protected override void depoisConexao()
        {
            if (DadosAplicacao.ibEscritorio)
            {
                ControleAuthentication lca = new ControleAuthentication();
                lca.Authentication(this.iConexao);
            }
            inicializaClasses();
            inicializaVariaveis();
            carregaDadosConfiguracao();
        }

        /// <summary>
        /// Office mode opens a Sybase multi-connection with a fixed user name and description;
        /// otherwise a local SQLite connection with automatic reconnection, reconnection mode 1 and
        /// at most one reconnection attempt.
        /// </summary>
        protected override ConexaoBanco criaClasseConexao()
        {
            ConexaoBanco lcbDBConexao;
            if (DadosAplicacao.ibEscritorio)
            {
                lcbDBConexao = new MultiConexaoSybase(DadosAplicacao.isConexao, "USUARIO_BELMELIO", @"", "Conexão da aplicação de Serviço do Comunicador Web Escritório");
            }
            else
            {
                lcbDBConexao = new global::ServicoComunicadorWeb.BancoCW.ConexaoSQLite(DadosAplicacao.isConexao);
                lcbDBConexao.ibReconexaoAutomatica = true;
                lcbDBConexao.iiModoReconexaoAutomatica = 1;
                lcbDBConexao.iiQuantidadeMaximaTentativasReconexao = 1;
            }
            return lcbDBConexao;
        }

        protected virtual void inicializaClasses()
        {
            // All database helpers share the single connection from criaClasseConexao;
            // ControleComunicacaoCliente receives icControleBanco, so it has to be built after it.
            this.icControleBanco = new ControleBancoCW(this.iConexao);
            this.icCatalogo = new CatalogoCW(this.iConexao);
            this.icErros = new ErrosCW(this.iConexao);
            this.icGerenciadorErros = new GerenciadorErrosCW(this.iConexao);
            this.icComunicacao = new ComunicacaoCW(this.iConexao);
            this.icConsumo = new ConsumoWebServices();
            this.icControleCertificados = new ControleCertificadoWebServiceFederal();
            this.icControleComunicacaoEscritorio = new ControleComunicacaoEscritorio();
            this.icControleComunicacaoCliente = new ControleComunicacaoCliente(icControleBanco);
            this.icUtils = new UtilsThreadCW();
        }

        protected virtual void carregaDadosConfiguracao()
        {
            // Companies first, then certificate repositories, then proxy; carregaCertificados may
            // set ibPararThread, but carregaProxy still runs afterwards.
            carregaEmpresas();
            carregaCertificados();
            carregaProxy();
        }

        protected virtual void carregaCertificados()
        {
            // Both the machine and user repositories are loaded so defineCertificado can fall back
            // from one to the other. A failure in either is logged, a message row is saved through
            // icControleBanco, and ibPararThread is set so isPararProcessoThread reports a stop.
            try
            {
                this.icControleCertificados.carregaListaCertificados(REP_MAQUINA_I);
                this.icControleCertificados.carregaListaCertificados(REP_USUARIO_I);
            }
            catch (Exception e)
            {
                ControleLog.inserirLogException("Erro durante execução do método carregaCertificados(): " + e.Message);
                DadosGEConsultaWebServiceMensagem ldgcwsm = new DadosGEConsultaWebServiceMensagem();
                ldgcwsm.mensagem = "Não foi encontrado o repositório padrão de certificados.";
                this.icControleBanco.salvarDadosGEConsultaWebServiceMensagem(ldgcwsm);
                this.ibPararThread = true;
            }
        }

        /// <summary>
        /// Returns only the tail of the company query, starting at alias X and its WHERE clause,
        /// for getListaDadosEFimportadorXMLBelmeLio; client mode gets an empty string. Without A3
        /// it selects companies importing via web service with both A3 flags 'N', download location
        /// 'E' and a company status other than 'I'; with A3 it needs either A3 flag 'S' and a
        /// GEEMPRE row whose CGCE_EMP equals isCNPJA3. Single quotes in the CNPJ are doubled and
        /// null becomes empty, so 12'34 is sent as '12''34'.
        /// </summary>
        protected virtual String montaSQLEmpresas()
        {
            String lsSql = "";
            if (DadosAplicacao.ibEscritorio)
            {
                if (!this.ibCertificadoA3)
                {
                    lsSql = "AS X WHERE X.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND X.CERTIFICADO_DIGITAL_A3 = 'N' AND X.CERTIFICADO_DIGITAL_A3_SAIDA = 'N' AND X.LOCAL_DOWNLOAD_XML = 'E' AND (SELECT G.STAT_EMP FROM BETHADBA.GEEMPRE G WHERE X.CODI_EMP = G.CODI_EMP) <> 'I' ORDER BY X.CODI_EMP";
                }
                else
                {
                    lsSql = "AS X WHERE X.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND ((X.CERTIFICADO_DIGITAL_A3 = 'S') OR (X.CERTIFICADO_DIGITAL_A3_SAIDA = 'S')) AND X.LOCAL_DOWNLOAD_XML = 'E' AND EXISTS(SELECT 1 FROM BETHADBA.GEEMPRE G WHERE X.CODI_EMP = G.CODI_EMP AND G.CGCE_EMP = '" + (this.isCNPJA3 ?? "").Replace("'", "''") + "')ORDER BY X.CODI_EMP";
                }
            }
            return lsSql;
        }
        /// <summary>
        /// The base class returns an empty query; an override chooses the notes that carregaNotas
        /// loads.
        /// </summary>
        protected virtual String montaSQLNotas()
        {
            return "";
        }

        public void setVersao(String asVersao)
        {
            this.isVersao = asVersao;
        }

        protected int getTipoInscricaoEmpresa()
        {
            return this.iiTipoInscricaoEmpresa;
        }

        protected String getCNPJEmpresa()
        {
            return this.isCNPJEmpresa;
        }

        protected String getCNPJConsulta()
        {
            return this.isCNPJConsulta;
        }

        protected virtual X509Certificate2 getCertificadoConsulta()
        {
            return this.ix509CertificadoConsulta;
        }

        /// <summary>
        /// The base class returns 0; an override returns the entry or exit note constant that
        /// getTipoNotaString, defineCertificado and isPermiteProcessoEmpresa branch on.
        /// </summary>
        protected virtual int getTipoNota()
        {
            return 0;
        }

        /// <summary>
        /// Builds the log prefix: an A3 thread with the entry type gives "CERTIFICADO A3 - ENTRADA
        /// - ", a non-A3 thread with the exit type gives "SAÍDA - ", and a type matching neither
        /// case adds nothing.
        /// </summary>
        protected virtual String getTipoNotaString()
        {
            String lsTipoNota = "";
            if (this.ibCertificadoA3)
            {
                lsTipoNota = "CERTIFICADO A3 - ";
            }
            switch (this.getTipoNota())
            {
                case ConstantesBelmeLio.TIPO_NOTA_ENTRADA:
                    lsTipoNota = lsTipoNota + "ENTRADA - ";
                    break;
                case ConstantesBelmeLio.TIPO_NOTA_SAIDA:
                    lsTipoNota = lsTipoNota + "SAÍDA - ";
                    break;
            }
            return lsTipoNota;
        }

        /// <summary>
        /// Office rows supply codiEmp and client rows their sequencial, so what the returned code
        /// means depends on the mode.
        /// </summary>
        protected virtual int getCodiEmp()
        {
            int liCodi;
            if (DadosAplicacao.ibEscritorio)
            {
                liCodi = this.ilListaEmpresas[this.iiIndexEmpresa].codiEmp;
            }
            else
            {
                liCodi = this.ilListaEmpresasCliente[this.iiIndexEmpresa].sequencial;
            }
            return liCodi;
        }

        /// <summary>
        /// Client rows are not read here, so client mode returns 0.
        /// </summary>
        protected virtual int getBuscarCPFCNPJSaidaDo()
        {
            int liBuscarCNPJCPFSaidaDo = 0;
            if (DadosAplicacao.ibEscritorio)
            {
                liBuscarCNPJCPFSaidaDo = this.ilListaEmpresas[this.iiIndexEmpresa].buscarCNPJCPFSaidaDo;
            }
            return liBuscarCNPJCPFSaidaDo;
        }

        /// <summary>
        /// Returns the current company's last sent NSU from the list for the mode; both branches
        /// overwrite the initial 0.
        /// </summary>
        protected virtual decimal getUltimoNSUEnviadoEntrada()//TipoNota para NSU de envio
        {
            decimal ldUltimoNSU = new decimal(0);

            if (DadosAplicacao.ibEscritorio)
            {
                ldUltimoNSU = this.ilListaEmpresas[this.iiIndexEmpresa].ultimoNSUEnviado;
            }
            else
            {
                ldUltimoNSU = this.ilListaEmpresasCliente[this.iiIndexEmpresa].ultimoNSUEnviado;
            }
            return ldUltimoNSU;
        }

        protected virtual decimal getUltimoNSUEnviadoCTeEntrada()
        {
            decimal ldUltimoNSU = new decimal(0);

            if (DadosAplicacao.ibEscritorio)
            {
                ldUltimoNSU = this.ilListaEmpresas[this.iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada;
            }
            else
            {
                ldUltimoNSU = this.ilListaEmpresasCliente[this.iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada;
            }
            return ldUltimoNSU;
        }

        /// <summary>
        /// This getter and the five after it read office-only columns; in client mode each returns
        /// an empty string.
        /// </summary>
        protected virtual String getImportarNotasViaWebService()
        {
            String lsImportarNotasViaWebService = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsImportarNotasViaWebService = this.ilListaEmpresas[this.iiIndexEmpresa].importarNotasViaWebService;
            }
            return lsImportarNotasViaWebService;
        }

        protected virtual String getEnviarNotasEntradaBoxe()
        {
            String lsEnviarNotasEntradaBoxe = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsEnviarNotasEntradaBoxe = this.ilListaEmpresas[this.iiIndexEmpresa].enviarNotasEntradaBoxe;
            }
            return lsEnviarNotasEntradaBoxe;
        }

        protected virtual String getEnviarNotasSaidaBoxe()
        {
            String lsEnviarNotasSaidaBoxe = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsEnviarNotasSaidaBoxe = this.ilListaEmpresas[this.iiIndexEmpresa].enviarNotasSaidaBoxe;
            }
            return lsEnviarNotasSaidaBoxe;
        }

         protected virtual String getEnviarCTeSaidaBoxe()
        {
            String lsEnviarCTeSaidaBoxe = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsEnviarCTeSaidaBoxe = this.ilListaEmpresas[this.iiIndexEmpresa].enviarCTeSaidaBoxe;
            }
            return lsEnviarCTeSaidaBoxe;
        }

         protected virtual String getEnviarCTeEntradaBoxe()
         {
             String lsEnviarCTeEntradaBoxe = "";
             if (DadosAplicacao.ibEscritorio)
             {
                 lsEnviarCTeEntradaBoxe = this.ilListaEmpresas[this.iiIndexEmpresa].enviarCTeEntradaBoxe;
             }
             return lsEnviarCTeEntradaBoxe;
         }

        protected virtual String getLocalDownloadXML()
        {
            String lsLocalDownloadXml = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsLocalDownloadXml = this.ilListaEmpresas[this.iiIndexEmpresa].localDownloadXML;
            }
            return lsLocalDownloadXml;
        }

        /// <summary>
        /// This and the other date getters pass the row's nullable value through unchanged, so
        /// callers must handle null.
        /// </summary>
        protected virtual DateTime? getDataEnviarSaidaBoxe()
        {
            DateTime? ldtEnviarSaidaBoxeAPartir;
            if (DadosAplicacao.ibEscritorio)
            {
                ldtEnviarSaidaBoxeAPartir = this.ilListaEmpresas[this.iiIndexEmpresa].enviarNotasSaidaBoxeAPartir;
            }
            else
            {
                ldtEnviarSaidaBoxeAPartir = this.ilListaEmpresasCliente[this.iiIndexEmpresa].enviarNotasSaidaBoxeAPartir;
            }
            return ldtEnviarSaidaBoxeAPartir;
        }

        protected virtual DateTime? getDataEnviarCTeSaidaBoxe()
        {
            DateTime? ldtEnviarSaidaBoxeAPartir;
            if (DadosAplicacao.ibEscritorio)
            {
                ldtEnviarSaidaBoxeAPartir = this.ilListaEmpresas[this.iiIndexEmpresa].enviarCTeSaidaBoxeAPartir;
            }
            else
            {
                ldtEnviarSaidaBoxeAPartir = this.ilListaEmpresasCliente[this.iiIndexEmpresa].enviarCTeSaidaBoxeAPartir;
            }
            return ldtEnviarSaidaBoxeAPartir;
        }

        protected virtual DateTime? getDataEnviarEntradaBoxe()
        {
            DateTime? ldtEnviarEntradaBoxeAPartir;
            if (DadosAplicacao.ibEscritorio)
            {
                ldtEnviarEntradaBoxeAPartir = this.ilListaEmpresas[this.iiIndexEmpresa].enviarNotasEntradaBoxeAPartir;
            }
            else
            {
                ldtEnviarEntradaBoxeAPartir = this.ilListaEmpresasCliente[this.iiIndexEmpresa].enviarNotasEntradaBoxeAPartir;
            }
            return ldtEnviarEntradaBoxeAPartir;
        }

        protected virtual DateTime? getDataEnviarCTeEntradaBoxe()
        {
            DateTime? ldtEnviarEntradaBoxeAPartir;
            if (DadosAplicacao.ibEscritorio)
            {
                ldtEnviarEntradaBoxeAPartir = this.ilListaEmpresas[this.iiIndexEmpresa].enviarCTeEntradaBoxeAPartir;
            }
            else
            {
                ldtEnviarEntradaBoxeAPartir = this.ilListaEmpresasCliente[this.iiIndexEmpresa].enviarCTeEntradaBoxeAPartir;
            }
            return ldtEnviarEntradaBoxeAPartir;
        }

        protected virtual String getManifestarComoConfirmacaoOperacao()
        {
            String lsManifestarComoConfirmacaoOperacao;
            if (DadosAplicacao.ibEscritorio)
            {
                lsManifestarComoConfirmacaoOperacao = this.ilListaEmpresas[this.iiIndexEmpresa].manifestarConfirmacaoOperacao;
            }
            else
            {
                lsManifestarComoConfirmacaoOperacao = this.ilListaEmpresasCliente[this.iiIndexEmpresa].manifestarConfirmacaoOperacao;
            }
            return lsManifestarComoConfirmacaoOperacao;
        }

        protected virtual String getImportarNotasViaWebServiceEntrada()
        {
            String lsImportarNotasViaWebServiceEntrada = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsImportarNotasViaWebServiceEntrada = this.ilListaEmpresas[this.iiIndexEmpresa].importarNotasViaWebServiceEntrada;
            }
            else
            {
                lsImportarNotasViaWebServiceEntrada = this.ilListaEmpresasCliente[this.iiIndexEmpresa].importarNotasViaWebServiceEntrada;
            }
            return lsImportarNotasViaWebServiceEntrada;
        }

        protected virtual String getImportarCTeViaWebServiceEntrada()
        {
            String lsImportarCTeViaWebServiceEntrada = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsImportarCTeViaWebServiceEntrada = this.ilListaEmpresas[this.iiIndexEmpresa].importarCTeViaWebServiceEntrada;
            }
            else
            {
                lsImportarCTeViaWebServiceEntrada = this.ilListaEmpresasCliente[this.iiIndexEmpresa].importarCTeViaWebServiceEntrada;
            }
            return lsImportarCTeViaWebServiceEntrada;
        }

        protected virtual String getImportarNotasViaWebServiceSaida()
        {
            String lsImportarNotasViaWebServiceSaida = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsImportarNotasViaWebServiceSaida = this.ilListaEmpresas[this.iiIndexEmpresa].importarNotasViaWebServiceSaida;
            }
            else
            {
                lsImportarNotasViaWebServiceSaida = this.ilListaEmpresasCliente[this.iiIndexEmpresa].importarNotasViaWebServiceSaida;
            }
            return lsImportarNotasViaWebServiceSaida;
        }

        /// <summary>
        /// Office-only column; client mode returns an empty string.
        /// </summary>
        protected virtual String getManifestarNotaEntrada()
        {
            String lsManifestarNotaEntrada = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsManifestarNotaEntrada = this.ilListaEmpresas[this.iiIndexEmpresa].manifestarNotaEntrada;
            }
            return lsManifestarNotaEntrada;
        }
        
        protected virtual String getImportarCTeViaWebServiceSaida()
        {
            String limportarCTeViaWebServiceSaida = "";
            if (DadosAplicacao.ibEscritorio)
            {
                limportarCTeViaWebServiceSaida = this.ilListaEmpresas[this.iiIndexEmpresa].importarCTeViaWebServiceSaida;
            }
            else
            {
                limportarCTeViaWebServiceSaida = this.ilListaEmpresasCliente[this.iiIndexEmpresa].importarCTeViaWebServiceSaida;
            }
            return limportarCTeViaWebServiceSaida;
        }

        /// <summary>
        /// Resets per-run state after the connection is made; isVersao is cleared too, so a version
        /// passed to setVersao before depoisConexao runs is lost.
        /// </summary>
        protected virtual void inicializaVariaveis()
        {
            this.iiIndexEmpresa = 0;
            this.iiErroControladoUltConsulta = 0;
            this.iiQtdTentativasErroControlado = 0;
            this.isCNPJConsulta = "";
            this.isCNPJEmpresa = "";
            this.isErroComunicacaoUltConsulta = "";
            this.isVersao = "";
            this.ix509CertificadoConsulta = null;
        }

        /// <summary>
        /// Reads the base wait length from the INI settings; called both at the start of execution
        /// and at the start of each cycle.
        /// </summary>
        protected virtual void defineSegundosAguardar()
        {
            this.iiSegundosAguardar = ControleINI.getTempoAguardoTimer();
        }

        protected void defineSegundosAguardar(int aiSegundosAguardar)
        {
            this.iiSegundosAguardar = aiSegundosAguardar;
        }

        /// <summary>
        /// Shortens the wait by the cycle's elapsed seconds: with 300 seconds configured and a
        /// 120-second cycle the wait becomes 180, and a cycle of 300 or more leaves 1 second. The
        /// next run time is the end time plus the wait, shown as HH:mm in a message that A3 threads
        /// leave out. The message reaches icComunicacao only when ibMsgProcessoConcluido is set.
        /// </summary>
        protected void defineSegundosAguardarProximaConsulta(bool abDeduzirTempoProcesso = true)
        {
            DateTime ldtDataHoraFimProcessoThread = DateTime.Now;
            if (abDeduzirTempoProcesso)
            {
                int liSegundosProcesso = this.icUtils.secondsAfter(this.idtDataHoraInicioProcessoThread, ldtDataHoraFimProcessoThread);
                if (this.iiSegundosAguardar > liSegundosProcesso)
                {
                    this.iiSegundosAguardar = this.iiSegundosAguardar - liSegundosProcesso;
                }
                else
                {
                    this.iiSegundosAguardar = 1;
                }
            }
            DateTime ldtData = ldtDataHoraFimProcessoThread.AddSeconds(this.iiSegundosAguardar);
            String lsStrLogMudanca = "Processo de " + this.getMensagemTipoProcesso() + " concluído.";
            if (!this.ibCertificadoA3)
            {
                lsStrLogMudanca = lsStrLogMudanca + " Próxima execução ocorrerá " + this.getMensagemTipoProcessoDia() + "às " + ldtData.ToString("HH:mm") + ".";
            }
            if (ibMsgProcessoConcluido)
            {
                this.icComunicacao.adicionaComunicacao(lsStrLogMudanca);
            }
        }

        /// <summary>
        /// After the base setup, turns off ibConectaNoCiclo and loads the configured wait.
        /// </summary>
        protected override void antesExecutar()
        {
            base.antesExecutar();
            this.ibConectaNoCiclo = false;
             this.defineSegundosAguardar();
        }

        /// <summary>
        /// Per-company setup for the row at iiIndexEmpresa: CNPJ and inscription type are defined
        /// first, then the certificate and the note list are loaded.
        /// </summary>
        protected virtual void carregaDadosConsulta()
        {
            this.defineCNPJ();
            this.defineTipoInscricao();
            this.defineCertificado();
            this.carregaNotas();
           
        }

        /// <summary>
        /// Both modes build the SQL tail with montaSQLEmpresas but fill different lists; only the
        /// list for the current mode is replaced.
        /// </summary>
        protected virtual void carregaEmpresas()
        {
            String lsSql = "";
            if (DadosAplicacao.ibEscritorio)
            {
                lsSql = this.montaSQLEmpresas();
                this.ilListaEmpresas = this.icControleBanco.getListaDadosEFimportadorXMLBelmeLio(lsSql);
            }
            else
            {
                lsSql = this.montaSQLEmpresas();
                this.ilListaEmpresasCliente = this.icControleBanco.getListaDadosEFImportadorXMLBelmeLioCliente(lsSql);
            }
        }

        /// <summary>
        /// Requires carregaEmpresas to have filled the list for the current mode, since the list is
        /// null until then.
        /// </summary>
        protected virtual int getQuantidadeEmpresas()
        {
            int liQtdEmpresa;
            if (DadosAplicacao.ibEscritorio)
            {
                liQtdEmpresa = this.ilListaEmpresas.Count;
            }
            else
            {
                liQtdEmpresa = this.ilListaEmpresasCliente.Count;
            }
            return liQtdEmpresa;
        }

        /// <summary>
        /// Replaces ilListaNotas with the rows chosen by montaSQLNotas.
        /// </summary>
        protected virtual void carregaNotas()
        {
            String lsSql;
            lsSql = this.montaSQLNotas();
            this.ilListaNotas = this.icControleBanco.getListaDadosGEConsultaWebServiceBelmeLioCatalogo(lsSql);
        }

        /// <summary>
        /// Entry notes use the certificadoDigital column and exit notes certificadoDigitalSaida;
        /// any other type leaves the name empty.
        /// </summary>
        protected virtual void defineCertificado()
        {
            String lsRepositorioCertificado = "";
            switch (this.getTipoNota())
            {
                case ConstantesBelmeLio.TIPO_NOTA_ENTRADA:
                    if (DadosAplicacao.ibEscritorio)
                    {
                        lsRepositorioCertificado = this.ilListaEmpresas[this.iiIndexEmpresa].certificadoDigital;
                    }
                    else
                    {
                        lsRepositorioCertificado = this.ilListaEmpresasCliente[this.iiIndexEmpresa].certificadoDigital;
                    }
                    break;
                case ConstantesBelmeLio.TIPO_NOTA_SAIDA:
                    if (DadosAplicacao.ibEscritorio)
                    {
                        lsRepositorioCertificado = this.ilListaEmpresas[this.iiIndexEmpresa].certificadoDigitalSaida;
                    }
                    else
                    {
                        lsRepositorioCertificado = this.ilListaEmpresasCliente[this.iiIndexEmpresa].certificadoDigitalSaida;
                    }
                    break;
            }
            try
            {
                // The machine repository is tried first; ?. turns a missing entry into null, so
                // the user repository is searched next. An exception from either lookup leaves the
                // certificate null and is logged, so callers must check for null.
                this.ix509CertificadoConsulta = this.icControleCertificados.getCertificadoLista(REP_MAQUINA_I, lsRepositorioCertificado)?.getX509Certificado();
                if (this.ix509CertificadoConsulta == null)
                {
                    this.ix509CertificadoConsulta = this.icControleCertificados.getCertificadoLista(REP_USUARIO_I, lsRepositorioCertificado).getX509Certificado();
                }
            }
            catch (Exception e)
            {
                this.ix509CertificadoConsulta = null;
                ControleLog.inserirLogException("Erro durante execução do método defineCertificado(): " + e.Message);
            }

        }

        /// <summary>
        /// Proxy data comes from the shared ControleThreadsCW configuration for the mode, and
        /// setDadosProxy is called only when the proxy address is non-empty; null user, password
        /// and email become empty strings. The client configuration gives no return email, so "" is
        /// passed, and its port goes through Convert.ToInt32.
        /// </summary>
        protected virtual void carregaProxy()
        {
            Boolean lbUtilizaProxy;
            String lsProxy = "";
            int liPorta;
            String lsUsuario;
            String lsSenha;
            String lsEmailRetorno = "";
            if (DadosAplicacao.ibEscritorio)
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
                        liPorta = ControleThreadsCW.iDadosConfiguracao.portaProxy;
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
                        this.setDadosProxy(lbUtilizaProxy, lsProxy, liPorta, lsUsuario, lsSenha, lsEmailRetorno);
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
                        liPorta = Convert.ToInt32(ControleThreadsCW.iDadosConfiguracaoCliente.portaProxy);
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
                        this.setDadosProxy(lbUtilizaProxy, lsProxy, liPorta, lsUsuario, lsSenha, lsEmailRetorno);
                    }
                }
            }
        }

        /// <summary>
        /// Office mode always permits. In client mode an A3 thread needs the company's A3 flag for
        /// its note type set to 'S' and getCNPJEmpresa() equal to isCNPJA3, while a non-A3 thread
        /// needs that flag set to 'N'; any type other than entry is checked against the exit flag.
        /// </summary>
        protected virtual Boolean isPermiteProcessoEmpresa()
        {
            Boolean lbPermitido = false;
            if (DadosAplicacao.ibEscritorio)
            {
                return true;
            }
            else
            {
                Boolean lbIsPermitido;
                if (this.ibCertificadoA3)
                {
                    if (this.getTipoNota() == ConstantesBelmeLio.TIPO_NOTA_ENTRADA)
                    {
                        lbIsPermitido = this.ilListaEmpresasCliente[this.iiIndexEmpresa].certificadoDigitalA3 == "S" && this.getCNPJEmpresa() == this.isCNPJA3;
                    }
                    else
                    {
                        lbIsPermitido = this.ilListaEmpresasCliente[this.iiIndexEmpresa].certificadoDigitalA3Saida == "S" && this.getCNPJEmpresa() == this.isCNPJA3;
                    }
                }
                else
                {
                    if (this.getTipoNota() == ConstantesBelmeLio.TIPO_NOTA_ENTRADA)
                    {
                        lbIsPermitido = this.ilListaEmpresasCliente[this.iiIndexEmpresa].certificadoDigitalA3 == "N";
                    }
                    else
                    {
                        lbIsPermitido = this.ilListaEmpresasCliente[this.iiIndexEmpresa].certificadoDigitalA3Saida == "N";
                    }
                }
                // An eligible company is checked remotely: the client communicator gets the
                // configured identifier, serial 0 and a fixed version, and the answer comes from
                // permiteBaixarNotas in the lde that consultarEmpresa fills.
                if (lbIsPermitido)
                {
                    long llCodigoIdentificador = 0;
                    long llNumeroSerie = 0;
                    DadosRetorno ldr;
                    DadosEmpresa lde = new DadosEmpresa();

                    llCodigoIdentificador = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador);

                    this.icControleComunicacaoCliente.ilCodigoIdentificador = llCodigoIdentificador;
                    this.icControleComunicacaoCliente.ilNumeroSerie = llNumeroSerie;

                    this.icControleComunicacaoCliente.isVersao = "5.00";
                    if (DadosAplicacao.ibIdentificarServidorNotas)
                    {
                        ldr = this.icControleComunicacaoCliente.identificarServidor();
                    }
                    else
                    {
                        // When server identification is switched off, a locally built DadosRetorno
                        // takes the place of the server's reply before the success check.
                        ldr = new DadosRetorno(1);
                    }
                    if (ldr.codigo == DadosRetorno.RETORNO_SUCESSO)
                    {
                        ldr = this.icControleComunicacaoCliente.consultarEmpresa(this.getCNPJEmpresa(), ref lde);

                        lbPermitido = lde.permiteBaixarNotas;

                        // A communication error records ERRO_PERMITE_CONSULTA and denies; success
                        // clears that error. If identification did not succeed, consultarEmpresa
                        // is not called and lbPermitido stays false.
                        switch (ldr.codigo)
                        {
                            case DadosRetorno.RETORNO_ERRO_COMUNICAO:
                                this.icErros.insereErrosComunicacao(this.getCNPJEmpresa(), ErrosCW.ERRO_PERMITE_CONSULTA, "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.");
                                lbPermitido = false;
                                break;
                            case DadosRetorno.RETORNO_SUCESSO:
                                this.icErros.removeErrosComunicacao(ErrosCW.ERRO_PERMITE_CONSULTA, this.getCNPJEmpresa());
                                break;
                        }
                    }
                    // The office-configuration error follows the final answer for this CNPJ:
                    // cleared when permitted, inserted otherwise. A communication failure
                    // therefore leaves both errors recorded.
                    if (lbPermitido)
                    {
                        this.icErros.removeErrosComunicacao(ErrosCW.ERRO_PERMITE_CONSULTA_ESCRITORIO, this.getCNPJEmpresa());
                    }
                    else
                    {
                        this.icErros.insereErrosComunicacao(this.getCNPJEmpresa(), ErrosCW.ERRO_PERMITE_CONSULTA_ESCRITORIO, "Empresa não está configurada para usar o Busca NF-e, entre em contato com o escritório contábil.");
                    }
                }

                // Companies that fail the flag check skip the remote check and are only logged
                // here.
                if (!lbPermitido)
                {
                    this.log("Processo não permitido", SEM_EMPRESA);
                }

                return lbPermitido;
            }
        }

        /// <summary>
        /// Processing runs only when both hooks allow it; both return true in the base class.
        /// </summary>
        protected override bool isProcessar()
        {
            bool isProcessar = this.isPermiteBaixarNotas() && this.isPermiteEnviarNotas();
            return isProcessar;
        }

        /// <summary>
        /// With COM_EMPRESA, the default, the message is followed by ". Empresa: " and the masked
        /// inscription built from getCNPJEmpresa and getTipoInscricaoEmpresa; SEM_EMPRESA writes
        /// only the prefixed message.
        /// </summary>
        protected virtual void log(String asLog, int aiTipoLog = COM_EMPRESA)
        {
            if (aiTipoLog == COM_EMPRESA)
            {
                ControleLog.inserirLogTXT(this.getTipoNotaString() + asLog + ". Empresa: " + this.icUtils.getInscricaoComMascara(this.getCNPJEmpresa(), this.getTipoInscricaoEmpresa()));
            }
            else
            {
                ControleLog.inserirLogTXT(this.getTipoNotaString() + asLog);
            }
        }

        /// <summary>
        /// Same prefix and company suffix as log, but written through inserirLogException.
        /// </summary>
        protected virtual void logException(String asLog, int aiTipoLog = COM_EMPRESA)
        {
            if (aiTipoLog == COM_EMPRESA)
            {
                ControleLog.inserirLogException(this.getTipoNotaString() + asLog + ". Empresa:" + this.icUtils.getInscricaoComMascara(this.getCNPJEmpresa(), this.getTipoInscricaoEmpresa()));
            }
            else
            {
                ControleLog.inserirLogException(this.getTipoNotaString() + asLog);
            }
        }

        protected virtual Boolean isPermiteBaixarNotas()
        {
            return true;
        }

        protected virtual Boolean isPermiteEnviarNotas()
        {
            return true;
        }

        /// <summary>
        /// Requires getCertificadoConsulta to return a certificate; passing false to GetNameInfo
        /// selects the subject's simple name rather than the issuer's.
        /// </summary>
        protected String getNomeAmigavelCertificadoConsulta()
        {
            return this.getCertificadoConsulta().GetNameInfo(X509NameType.SimpleName, false);
        }

        /// <summary>
        /// Returns ibPararThread and logs when it is set; carregaCertificados also sets it when a
        /// repository fails to load.
        /// </summary>
        protected Boolean isPararProcessoThread()
        {
            if (this.ibPararThread)
            {
                this.log("Parada solicitada pelo usuário. Interrompendo Thread", SEM_EMPRESA);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Text hooks for the completion message: the process name, and the text placed before
        /// "às"; both are empty in the base class.
        /// </summary>
        protected virtual String getMensagemTipoProcesso()
        {
            return "";
        }

        protected virtual String getMensagemTipoProcessoDia()
        {
            return "";
        }

        /// <summary>
        /// Clears ibThreadExecutando after the base teardown.
        /// </summary>
        protected override void depoisExecutar()
        {
            base.depoisExecutar();
            this.ibThreadExecutando = false;
        }

        /// <summary>
        /// Each cycle starts again from the configured wait and records its start time; without
        /// this reset, defineSegundosAguardarProximaConsulta would keep shortening an already
        /// reduced wait.
        /// </summary>
        protected override void antesProcessoThread()
        {
            base.antesProcessoThread();
            this.defineSegundosAguardar();
            this.idtDataHoraInicioProcessoThread = DateTime.Now;
        }

        /// <summary>
        /// The base class returns 0; an override returns the NF-e or CT-e model that
        /// adicionaComunicacao checks.
        /// </summary>
        protected virtual int getModeloNota()
        {
            return 0;
        }

        /// <summary>
        /// Prefixes the message with "NF-e: " or "CT-e: " according to the model, and with nothing
        /// for any other model.
        /// </summary>
        protected void adicionaComunicacao(String asMensagem)
        {
            String lsTipoNota = "";
            switch (this.getModeloNota())
            {
                case ConstantesBelmeLio.MODELO_NFE:
                    lsTipoNota = "NF-e: ";
                    break;
                case ConstantesBelmeLio.MODELO_CTE:
                    lsTipoNota = "CT-e: ";
                    break;
            }
            this.icComunicacao.adicionaComunicacao(lsTipoNota + asMensagem);
        }
        /// <summary>
        /// Full company query by CNPJ. The LEFT JOIN keeps companies with no importer row, whose
        /// IMPORTAR_NOTAS_VIA_WEB_SERVICE then comes back null, and COALESCE turns a null NJUD_EMP
        /// into 0 and a null CNPJ_PRODUTOR_RURAL_EMP into an empty string. Quotes in the CNPJ are
        /// doubled and null is treated as empty.
        /// </summary>
        protected String montaSQLGEEmpre(String asCNPJ)
        {
            String lsSqlSybase = "SELECT G.CODI_EMP, G.STAT_EMP, G.UEFI_EMP, G.CODI_CON, G.CPF_LEG_EMP, E.IMPORTAR_NOTAS_VIA_WEB_SERVICE, COALESCE(G.NJUD_EMP, 0) AS NJUD_EMP, G.TINS_EMP, COALESCE(G.CNPJ_PRODUTOR_RURAL_EMP, '') AS CNPJ_PRODUTOR_RURAL_EMP FROM BETHADBA.GEEMPRE AS G LEFT JOIN BETHADBA.EFIMPORTADOR_XML_BELMELIO AS E ON (G.CODI_EMP = E.CODI_EMP) WHERE G.CGCE_EMP = '" + (asCNPJ ?? "").Replace("'", "''") + "'";
            return lsSqlSybase;
        }

        /// <summary>
        /// Empty in the base class; carregaDadosConsulta calls this and defineTipoInscricao before
        /// defineCertificado, so values an override sets here are in place for the certificate and
        /// note loading.
        /// </summary>
        protected virtual void defineCNPJ()
        {

        }

        protected virtual void defineTipoInscricao()
        {

        }

        /// <summary>
        /// Does nothing in the base class, so the values carregaProxy gathers take effect only
        /// through an override.
        /// </summary>
        protected virtual void setDadosProxy(Boolean abUtilizaProxy, String asProxy, int aiPorta, String asUsuario, String asSenha, String asEmailRetorno)
        {
        }
    }
}
