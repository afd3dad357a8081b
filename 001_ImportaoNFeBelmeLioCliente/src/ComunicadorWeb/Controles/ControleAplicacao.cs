/*
 * Drives the desktop application's lifecycle around one database connection. Startup refuses a
 * second running instance, sets up connections, and then opens the migration form, the database
 * update form or the main screen. Shutdown deletes temp files, stops worker threads and
 * disconnects. It also holds the screen state flags and checks the version record and whether the
 * office database is free. The constructor stores the instance in a static field that every static
 * query reads, so one instance must exist before those are called. Process-wide state lives in
 * Servico.DadosAplicacao and in the INI file.
 */
namespace ComunicadorWeb.Controles
{
    using ConexoesDBODBC;
    using ServicoComunicadorWeb;
    using ServicoComunicadorWeb.BancoComunicadorWeb;
    using ServicoComunicadorWeb.BancoCW;
    using ServicoComunicadorWeb.ComunicadorWeb;
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class ControleAplicacao
    {
        private string[] isArgumentos;
        /// <summary>
        /// The screen controller that getControleTelaPrincipal returns and inicializarTelaPrincipal
        /// starts by default. Subclasses can override both methods to supply a different one.
        /// </summary>
        private ControleTelaComunicadorWeb iControleTelaComunicadorWeb;

        /// <summary>
        /// conectar replaces this on every call, closing the previous connection first if it is
        /// open.
        /// </summary>
        public ConexaoBanco iConexao { get; set; }

        public ControleBancoCW iControleBancoCW { get; set; }

        /// <summary>
        /// Set at the start of finalizarAplicacao and never reset here.
        /// </summary>
        public bool ibEncerrandoAplicacao { get; set; }

        /// <summary>
        /// Set by verificarNovaVersaoBaixada when the version record reports a downloaded version.
        /// </summary>
        public bool ibEncerrarAplicacao { get; set; }

        /// <summary>
        /// Copy of the last novaVersaoBaixada that was read successfully; a failed read leaves it
        /// unchanged.
        /// </summary>
        public int iiNovaVersaoBaixada { get; set; }

        /// <summary> o processo de busca de NF-e foi iniciado pela tela </summary>
        public bool ibAplicacaoIniciada { get; set; }

        /// <summary> a tela pode gravar alterações (os dados já foram carregados) </summary>
        public bool ibAlteracaoAutorizada { get; set; }

        /// <summary> a tela do escritório foi alterada (recarregada ou com dados a gravar) </summary>
        public bool ibBuscaEscritorioTelaAlterada { get; set; }

        private static bool ibIniciarPararDownload;
        /// <summary>
        /// The most recently constructed instance. All static queries below read through it.
        /// </summary>
        private static ControleAplicacao iControleAplicacaoAtual;

        /// <summary> o processo de busca está em execução (iniciado pela tela: toggleVerificacaoPendente) </summary>
        public static bool isCorrendoEscritorio()
        {
            // Reads the flag of the last constructed instance, which toggleVerificacaoPendente
            // sets.
            return iControleAplicacaoAtual.ibAplicacaoIniciada;
        }

        public static bool isConectadoBancoDados()
        {
            return global::Servico.DadosAplicacao.ibConectado;
        }

        public static void setConectadoBancoDados(bool abConectado)
        {
            global::Servico.DadosAplicacao.ibConectado = abConectado;
        }

        /// <summary> a aplicação foi chamada para iniciar o processo sozinha (linha de comando de inicialização) </summary>
        public static bool isexecutarFechar()
        {
            return ImportacaoNFeBelmeLio.FuncoesBasicas.isExecutarInicializacao();
        }

        /// <summary> inicialização automática configurada (INI) </summary>
        public static bool isInicializarAutomaticamente()
        {
            // Only an INI value of exactly 1 counts as enabled.
            return ControleINI.getIniciaAutomaticamente() == 1;
        }

        /// <summary> a última comunicação com o servidor do Busca NF-e foi pelo servidor principal (tabela da versão) </summary>
        public static bool isConectouServidorPrincipal()
        {
            try
            {
                // Any failure while reading the version record gives false instead of an error.
                return iControleAplicacaoAtual.iControleBancoCW.getDadosVersao().conectouServidorPrincipal > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary> a aplicação está sendo encerrada a pedido do painel web </summary>
        public static bool isFechandoSistemaPainel()
        {
            return global::Servico.DadosAplicacao.ibIxteBex;
        }

        /// <summary> o download foi iniciado a partir da gravação dos dados da janela </summary>
        public static void setIniciarPararDownload(bool abIniciarParar)
        {
            ibIniciarPararDownload = abIniciarParar;
        }

        public void defineBuscaEscritorioTelaAlterada(bool abAlterada)
        {
            ibBuscaEscritorioTelaAlterada = abAlterada;
        }

        public bool isAlterouCampoTela()
        {
            return ibBuscaEscritorioTelaAlterada;
        }

        public ControleAplicacao(string[] asArgumentos)
        {
            this.isArgumentos = asArgumentos;
            // A later construction replaces the instance that the static methods see.
            iControleAplicacaoAtual = this;
        }

        protected virtual ControleTelaComunicadorWeb getControleTelaPrincipal()
        {
            return iControleTelaComunicadorWeb;
        }

        /// <summary> processo para ser usado ao inicializar a aplicação geral ao executar o comunicador web do windows</summary>
        public bool inicializarAplicacaoGeral()
        {
            // GetEntryAssembly can return null when the code is not started from a managed
            // executable, so the executing assembly's folder is used instead.
            ControleSessao.setDiretorioCertificados(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location));

            return inicializarAplicacaoNormal();
        }

        /// <summary> inicializa a aplicação normal</summary>
        public bool inicializarAplicacaoNormal()
        {
            // Returns false only when another instance is already running. It returns true even
            // when the migration or update form is opened instead of the main screen.
            int liVersaoSQLite = 0;
            bool lbRetorno = false;

            if (!existeProcessoEmExecucao())
            {
                // Runs before the migration and update checks, which query the database through
                // iControleBancoCW.
                getControleTelaPrincipal().definirConexoes();
                
                // The client application type skips the migration and update checks and goes
                // straight to the main screen.
                if (!ControleSessao.iTipoAplicacaoCliente)
                {
                    // A pending migration takes priority; the update check runs only when no
                    // migration is pending.
                    if (isMigracaoPendente())
                        iniciarMigracao();
                    else if (isAtualizacaoPendente(ref liVersaoSQLite))
                        iniciarAtualizacaoBDSQLite(liVersaoSQLite);
                    else
                        inicializarTelaPrincipal();
                }
                else
                    inicializarTelaPrincipal();

                lbRetorno = true;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Empty hook that subclasses override.
        /// </summary>
        public virtual void defineInicializacaoAutomatica(bool abExecutaExeRegedit)
        {

        }

        /// <summary>
        /// Reads VERSAO from the first row of the version table. Values below 11 count as pending,
        /// so 9 returns true and passes out 9, while 11 returns false. If the query fails with a
        /// message naming that table, the update counts as pending with version 0. Any other
        /// failure, including an empty table, returns false.
        /// </summary>
        private bool isAtualizacaoPendente(ref int aiVersaoSQLite)
        {
            int liVersaoSQLite = 0;
            bool lbRet = false;

            try
            {
                using (DataTable ldtVersaoAtualizacao = iControleBancoCW.executeQuery("SELECT VERSAO FROM GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO", "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO"))
                {
                    liVersaoSQLite = Convert.ToInt32(ldtVersaoAtualizacao.Rows[0][0]);
                    if (liVersaoSQLite < 11)
                        lbRet = true;
                }
            }
            catch (Exception e)
            {
                if (e.Message.ToUpper().Contains("GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO"))
                    lbRet = true;
            }

            aiVersaoSQLite = liVersaoSQLite;
            return lbRet;
        }

        /// <summary>
        /// The check is skipped when ControleSessao reports the communicator's own database is in
        /// use. The process count includes the current process, so more than 1 means another copy
        /// with the same name is running.
        /// </summary>
        private bool existeProcessoEmExecucao()
        {
            if (!ControleSessao.ibUsarBancoProprioComunicador())
            {
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1 || ControleInstancia.existeOutraInstancia())
                {
                    ControleMensagens.mtdExibirMensagemAviso("Busca NF-e já está em execução nesta estação.");
                    return true;
                }
            }

            return false;
        }

        protected virtual void inicializarTelaPrincipal()
        {
            iControleTelaComunicadorWeb.inicializar();
        }

        /// <summary> finaliza a aplicação; processos para terminar sempre a aplicação SIEMRPE!!! </summary>
        public void finalizarAplicacao()
        {
            ibEncerrandoAplicacao = true;

            ControleUtilitariosArquivos.mtdDeletarTempFiles();
            ControleThreadsCW.interromperProcesso();

            desconectar();

            Application.Exit();
        }

        /// <summary> finaliza a conexão da aplicação </summary>
        public void desconectarAplicacao()
        {
            desconectar();
        }

        /// <summary>
        /// The version record is read and saved back as read before the updater starts. The updater
        /// is Atualiza_Escritorio.exe when ab_escritorio is true, otherwise Atualiza_Cliente.exe.
        /// Environment.Exit then ends the process, since Application.Exit only closes the message
        /// loops.
        /// </summary>
        public void finalizarAplicacaoParaAtualizacao(bool ab_escritorio)
        {
            DadosGEConsultaWebServiceBelmeLioVersao ldadosGEConsultaWebServiceBelmeLioVersao = new DadosGEConsultaWebServiceBelmeLioVersao();

            ControleSessao.iSessaoBanco = false;

            string ls_atualiza = "Atualiza_";

            ldadosGEConsultaWebServiceBelmeLioVersao = iControleBancoCW.getDadosVersao();
            iControleBancoCW.salvarDadosVersao(ldadosGEConsultaWebServiceBelmeLioVersao);

            ControleExecucaoExterna lControleExecucaoExterna = new ControleExecucaoExterna(ls_atualiza + (ab_escritorio ? "Escritorio" : "Cliente") + ".exe");
            lControleExecucaoExterna.executar();

            finalizarAplicacao();

            System.Environment.Exit(0);
        }

        /// <summary> marca o processo de busca como iniciado ou parado, também no INI (o serviço o retoma na próxima partida) </summary>
        public void toggleVerificacaoPendente(bool abIniciada)
        {
            ibAplicacaoIniciada = abIniciada;
            global::Servico.DadosAplicacao.ibIniciado = abIniciada;
            ControleINI.defineIniciarProcesso();
        }

        /// <summary> marca o download com o certificado A3 em andamento </summary>
        public void toggleEstaProcessandoA3(bool abProcessando)
        {
            global::Servico.DadosAplicacao.ibIniciadoA3 = abProcessando;
        }

        /// <summary> ao encerrar: o processo não deve ser retomado na próxima partida </summary>
        public void desativarServico()
        {
            // Writes "0" to IniciaProcesso in the INI section so the process is not resumed on the
            // next start.
            new IniFile(UtilsCW.getCaminhoINI()).Write("IniciaProcesso", "0", ControleINI.INIFILE_WEBSERVICEBELMELIO);
        }

        public bool isAlteracaoAutorizada()
        {
            return ibAlteracaoAutorizada;
        }

        public void defineAlteracaoAutorizada(bool abAutorizada)
        {
            ibAlteracaoAutorizada = abAutorizada;
        }

        public void defineNomeConexaoAtual(string asNomeConexao)
        {
            // conectar uses this value as the data source name for the next connection.
            ControleSessao.sNomeArquivoImportacao = asNomeConexao;
        }

        /// <summary>
        /// Safe when there is no connection. Failures are shown and logged, not rethrown.
        /// </summary>
        public void desconectar()
        {
            try
            {
                if (iConexao != null)
                {
                    iConexao.desconectar();
                    iConexao.ibConectada = false;
                }
            }
            catch (Exception e)
            {
                ControleMensagens.mtdExibirMensagemErro("Erro ao desconectar. Erro: " + e.Message + ".");
                ControleLogErros.gerarArquivo("Erro durante execução do método defineNomeConexaoAtual(): " + e.Message);
            }
        }

        /// <summary>
        /// Builds a new connection with automatic reconnection (mode 1, at most 1 attempt),
        /// connects it and, for the client type, also connects the alternative connections. A new
        /// ControleBancoCW then wraps it. An OdbcException is reported as the database engine not
        /// running, and any other error is shown and logged. Both return false, and the finally
        /// block disconnects whenever the connection did not succeed.
        /// </summary>
        public virtual bool conectar()
        {
            bool lbConectou = false;

            try
            {
                if (iConexao != null && iConexao.ibConectada)
                    iConexao.desconectar();

                iConexao = new MultiConexaoSybase(ControleSessao.sNomeArquivoImportacao, "USUARIO_BELMELIO", "<DB_PASSWORD>", "Conexão da aplicação visual do Comunicador Web");

                iConexao.ibReconexaoAutomatica = true;
                iConexao.iiModoReconexaoAutomatica = 1;
                iConexao.iiQuantidadeMaximaTentativasReconexao = 1;

                iConexao.conectar();

                if (ControleSessao.iTipoAplicacaoCliente)
                {
                    ControleConexoesAlternativas lControleConexoesAlternativas = new ControleConexoesAlternativas();
                    lControleConexoesAlternativas.conectar(iConexao);
                }

                iControleBancoCW = new ControleBancoCW(iConexao);

                lbConectou = true;
            }
            catch (OdbcException)
            {
                ControleMensagens.mtdExibirMensagemErro("Motor do banco de dados não está sendo executado.");
            }
            catch (Exception erro)
            {
                ControleMensagens.mtdExibirMensagemErro("Erro desconhecido ao tentar conectar ao banco de dados.");
                ControleLogErros.gerarArquivo("ControleAplicacao.cs - Erro durante execução do método conectar(): " + erro.Message);
            }
            finally
            {
                if (!lbConectou)
                    iConexao.desconectar();
            }

            return lbConectou;
        }

        /// <summary>
        /// Returns true and sets ibEncerrarAplicacao only when novaVersaoBaixada is exactly 1. Any
        /// exception returns false and leaves both fields as they were.
        /// </summary>
        public bool verificarNovaVersaoBaixada()
        {
            DadosGEConsultaWebServiceBelmeLioVersao ldadosGEConsultaWebServiceBelmeLioVersao;
            bool lbRetorno = false;

            try
            {
                ldadosGEConsultaWebServiceBelmeLioVersao = iControleBancoCW.getDadosVersao();
                if (ldadosGEConsultaWebServiceBelmeLioVersao.novaVersaoBaixada == 1)
                {
                    ibEncerrarAplicacao = true;
                    lbRetorno = true;
                }
                iiNovaVersaoBaixada = ldadosGEConsultaWebServiceBelmeLioVersao.novaVersaoBaixada;
            }
            catch (Exception) { lbRetorno = false; }

            return lbRetorno;
        }

        /// <summary>
        /// Uses the given connection, or else the controller's connection. Outside the client type,
        /// or with no connection, it always reports free. In the client type the database is
        /// blocked while a user named "_userupdate" is connected or an audit is processing, and any
        /// error, including a connection that is not a MultiConexaoSybase, also reports it as
        /// blocked.
        /// </summary>
        public bool isBancoEscritorioLiberado(ConexaoBanco aConexao = null)
        {
            bool lbLiberado = true;
            bool lbAuditoriaProcessando = false;

            ConexaoBanco conexao = null;
            if (aConexao != null)
                conexao = aConexao;
            else if (iControleBancoCW != null)
                conexao = iControleBancoCW.iConexao;

            if (ControleSessao.iTipoAplicacaoCliente && conexao != null)
            {
                try
                {
                    bool lbEscritorioUpdate = ((MultiConexaoSybase)conexao).verificaUsuarioConectado("_userupdate");
                    lbAuditoriaProcessando = isAuditoriaProcessando(conexao);

                    lbLiberado = !(lbEscritorioUpdate || lbAuditoriaProcessando);
                }
                catch (Exception) { lbLiberado = false; }
            }

            return lbLiberado;
        }

        /// <summary>
        /// Only the first row of the audit query counts, and situacao 1 means processing. No rows
        /// or a null connection give false. Errors are logged and thrown again, and
        /// isBancoEscritorioLiberado turns them into a blocked result.
        /// </summary>
        public bool isAuditoriaProcessando(ConexaoBanco aConexao)
        {
            DadosGEAuditoria ldadosGEAuditoria = null;

            bool lbProcessando = false;
            try
            {
                if (aConexao != null)
                {
                    using (DataTable ldtAudotoria = aConexao.getDadosSelect(DadosGEAuditoria.isSQL, DadosGEAuditoria.isTabela))
                    {
                        if (ldtAudotoria.Rows.Count > 0)
                            ldadosGEAuditoria = new DadosGEAuditoria(ldtAudotoria.Rows[0]);
                    }

                    if (ldadosGEAuditoria != null)
                        lbProcessando = ldadosGEAuditoria.situacao == 1;
                }
            }
            catch (Exception erro)
            {
                ControleLogErros.gerarArquivo("Erro durante execução do método isAuditoriaProcessando(): " + erro.Message);
                throw erro;
            }

            return lbProcessando;
        }

        private void iniciarMigracao()
        {
            // Shown without waiting, so inicializarAplicacaoNormal returns while the form is still
            // open.
            frm_migracaoDados lForm = new frm_migracaoDados(iControleBancoCW);
            lForm.Show();
        }

        private void iniciarAtualizacaoBDSQLite(int aiVersaoSQLite)
        {
            frm_atualizacao lForm = new frm_atualizacao(iControleBancoCW, aiVersaoSQLite);
            lForm.Show();
        }

        /// <summary>
        /// Contabil.db must exist in the executable's folder; otherwise an error is shown and the
        /// process ends here. Migration is pending when any of the six old .DB files is present and
        /// the status record, if any, has at least one situation other than "X". For example, if
        /// banco_geral.DB exists and all six situations are "X", it returns false. If the record is
        /// null, a present old file alone makes it true.
        /// </summary>
        private bool isMigracaoPendente()
        {
            bool lbRetorno = false;

            if (File.Exists(UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "Contabil.db"))
            {
                lbRetorno = File.Exists(UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "banco_comunicacao.DB") ||
                            File.Exists(UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "banco_geral.DB") ||
                            File.Exists(UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "banco_catalogo.DB") ||
                            File.Exists(UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "banco_certificados.DB") ||
                            File.Exists(UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "banco_erros_comunicacao.DB") ||
                            File.Exists(UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "banco_erros_notas.DB");

                if (lbRetorno)
                {
                    DadosSituacaoBancoCliente ldadosGEConsultaWebServiceBelmeLioVersao = iControleBancoCW.getDadosSituacaoBancoCliente();
                    if (ldadosGEConsultaWebServiceBelmeLioVersao != null)
                        lbRetorno = ldadosGEConsultaWebServiceBelmeLioVersao.situacaoEFImportadorXMLBelmeLio != "X" ||
                                    ldadosGEConsultaWebServiceBelmeLioVersao.situacaoGEConsultaWebServiceBelmeLio != "X" ||
                                    ldadosGEConsultaWebServiceBelmeLioVersao.situacaoGEConsultaWebServiceBelmeLioCatalogo != "X" ||
                                    ldadosGEConsultaWebServiceBelmeLioVersao.situacaoGEConsultaWebServiceBelmeLioComunicacao != "X" ||
                                    ldadosGEConsultaWebServiceBelmeLioVersao.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao != "X" ||
                                    ldadosGEConsultaWebServiceBelmeLioVersao.situacaoGEConsultaWebServiceBelmeLioErrosNotas != "X";
                }
            }
            else
            {
                ControleMensagens.mtdExibirMensagemErro("Não foi possível abrir o banco de dados, verifique se o mesmo se encontra na pasta raíz do sistema. A aplicação será finalizada.");
                System.Environment.Exit(0);
            }

            return lbRetorno;
        }
    }
}
