/*
 * Runs the search screen's background work and its download start and stop cycle on top of
 * ControleTelaComunicadorWeb. inicializaBackGroundWorkers builds several library BackgroundWorker
 * instances, each given a seconds value through definirSegundos. Their DoWork handlers mostly just
 * call ReportProgress, and the actual tab reloads, communication cleanup and update handling run
 * in the progress and completion handlers. iniciarDownload and finalizarDownload switch the
 * buttons and call iniciarThreads and finalizarThreads, which depend on the application
 * controller's ibAplicacaoIniciada flag and share the FormAguarde and message-thread fields. A
 * separate worker runs the A3 certificate download and greys out the grid's button cells, which
 * the nested DataGridViewDisableButtonCell draws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb;
using ControlObjectsLibrary;
using ServicoComunicadorWeb.Threads;

using Uteis.Comum;
using ControlUserControlsLibrary.PastaArquivos;
using BackgroundWorker = ControlObjectsLibrary.BackgroundWorker;

namespace ComunicadorWeb.Controles.Busca
{
    /// <summary>
    /// Base controller for the search screens. Subclasses supply the form, the main form, the tray
    /// icons, the button and tab setters and isEscritorioEmExecucao through the virtual hooks
    /// below.
    /// </summary>
    public class ControleTelaBusca : ControleTelaComunicadorWeb
    {
        protected InternetCW icNet;
        protected ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.ControleComunicacaoServidores icControleComunicacao;
        
        /// <summary>
        /// Every user control added through adicionarComponenteUserControl is recorded here so
        /// resetarConteudoGuias can reset them all. getListaUserControls returns this same list,
        /// not a copy.
        /// </summary>
        protected List<UserControles.UserControlBase> ilListaUserControls = new List<UserControles.UserControlBase>();
        /// <summary>
        /// Filled by adicionarComponenteTabPage; resetarEstadoGuias disables every page in it.
        /// </summary>
        protected List<TabPage> iListaTabPages = new List<TabPage>();

        /// <summary>
        /// The workers for update, communication, history and migration stay null when the process
        /// runs as a service, because inicializaBackGroundWorkers creates them only outside service
        /// mode.
        /// </summary>
        protected BackgroundWorker iuoBackAutoUpdate;
        protected BackgroundWorker iuoBackRecarregarGuias;
        protected BackgroundWorker iuoBackCertificadoA3;
        protected BackgroundWorker iuoBackComunicacao;
        protected BackgroundWorker iuoBackHistorico;
        protected BackgroundWorker iuoBackProcessoThread;
        protected BackgroundWorker iuoBackLimparComunicacao;
        protected BackgroundWorker iuoBackMigracao;

        /// <summary>
        /// Grid holding the A3 certificate rows. It is set by inicializaBackGroundWorkerA3 and must
        /// exist before setColumnsSortMode or setEnabledButtonCell run.
        /// </summary>
        protected DataGridView iDGVA3;
        /// <summary>
        /// Button cell whose caption toggles between the ready and downloading texts in
        /// setEnabledButtonCell.
        /// </summary>
        protected DataGridViewDisableButtonCell iBotaoA3;

        /// <summary>
        /// Message-checking thread. It stays null until iniciarThreads creates it, and
        /// finalizarThreadMensagem stops it and sets it back to null, so at most one instance is
        /// held at a time.
        /// </summary>
        protected ThreadVerificacaoMensagemCW iThreadMensagem;
        /// <summary>
        /// Wait dialog shown modally by finalizarThreads. It is created lazily and discarded by
        /// disposeFormAguarde, so the next stop creates a fresh one.
        /// </summary>
        protected FormAguarde iFormAguarde;
        /// <summary>
        /// Set to true by of_encerrar just before shutdown starts.
        /// </summary>
        protected bool ibEncerrou;

        private UserControles.Busca.QuadroInicializacaoTipo iucInicializacaoTipo;
        /// <summary>
        /// Created with the controller, so getQuadroConexaoBanco returns the same instance on every
        /// call.
        /// </summary>
        private UserControles.Busca.QuadroConexaoBanco iucConexaoBanco = new UserControles.Busca.QuadroConexaoBanco();

        /// <summary>
        /// Called at the end of the base inicializar. The guides-reload and cleanup workers are
        /// created in every mode; the communication, history, auto-update and migration workers are
        /// created and started only when Aplicacao.isServico() is false.
        /// </summary>
        protected override void inicializaBackGroundWorkers()
        {
            iuoBackRecarregarGuias = new BackgroundWorker(getControleAplicacao());
            iuoBackRecarregarGuias.WorkerReportsProgress = true;
            iuoBackRecarregarGuias.WorkerSupportsCancellation = true;
            iuoBackRecarregarGuias.onDoWork = new BackgroundWorker.DoWorkHandler(iuoBackRecarregarGuias_DoWork);
            iuoBackRecarregarGuias.onProgressChanged = new BackgroundWorker.ProgressChangedHandler(iuoBackRecarregarGuias_ProgressChanged);
            iuoBackRecarregarGuias.inicializarTimer();
            // The guides-reload worker gets 60. The cleanup worker below gets 24 * 60 * 60 =
            // 86400, communication gets 5, history gets 20, auto-update gets 60 and migration gets
            // 5.
            iuoBackRecarregarGuias.definirSegundos(60);

            iuoBackLimparComunicacao = new BackgroundWorker(getControleAplicacao());
            iuoBackLimparComunicacao.WorkerReportsProgress = true;
            iuoBackLimparComunicacao.WorkerSupportsCancellation = true;
            iuoBackLimparComunicacao.onDoWork = new BackgroundWorker.DoWorkHandler(iuoBackLimparComunicacao_DoWork);
            iuoBackLimparComunicacao.onProgressChanged = new BackgroundWorker.ProgressChangedHandler(iuoBackLimparComunicacao_ProgressChanged);
            iuoBackLimparComunicacao.inicializarTimer();
            iuoBackLimparComunicacao.definirSegundos(24 * 60 * 60);

            if (!Aplicacao.isServico())
            {
                iuoBackComunicacao = new BackgroundWorker(getControleAplicacao());
                iuoBackComunicacao.WorkerReportsProgress = true;
                iuoBackComunicacao.WorkerSupportsCancellation = true;
                iuoBackComunicacao.onDoWork = new BackgroundWorker.DoWorkHandler(ioBWComunicacao_DoWork);
                iuoBackComunicacao.onProgressChanged = new BackgroundWorker.ProgressChangedHandler(ioBWComunicacao_ProgressChanged);
                iuoBackComunicacao.inicializarTimer();
                iuoBackComunicacao.definirSegundos(5);

                iuoBackHistorico = new BackgroundWorker(getControleAplicacao());
                iuoBackHistorico.WorkerReportsProgress = true;
                iuoBackHistorico.WorkerSupportsCancellation = true;
                iuoBackHistorico.onDoWork = new BackgroundWorker.DoWorkHandler(ioBWHistorico_DoWork);
                iuoBackHistorico.onProgressChanged = new BackgroundWorker.ProgressChangedHandler(ioBWHistorico_ProgressChanged);
                iuoBackHistorico.inicializarTimer();
                iuoBackHistorico.definirSegundos(20);

                iuoBackAutoUpdate = new BackgroundWorker(getControleAplicacao());
                iuoBackAutoUpdate.WorkerReportsProgress = true;
                iuoBackAutoUpdate.WorkerSupportsCancellation = true;
                iuoBackAutoUpdate.onDoWork = new BackgroundWorker.DoWorkHandler(iuoBackAutoUpdate_DoWork);
                iuoBackAutoUpdate.onRunWorkerCompleted = new BackgroundWorker.RunWorkerCompletedHandler(iuoBackAutoUpdate_RunWorkerCompleted);
                iuoBackAutoUpdate.inicializarTimer();
                iuoBackAutoUpdate.definirSegundos(60);

                iuoBackMigracao = new BackgroundWorker(getControleAplicacao());
                iuoBackMigracao.WorkerReportsProgress = true;
                iuoBackMigracao.WorkerSupportsCancellation = true;
                iuoBackMigracao.onDoWork = new BackgroundWorker.DoWorkHandler(iuoBackMigracao_DoWork);
                iuoBackMigracao.inicializarTimer();
                iuoBackMigracao.definirSegundos(5);

                // These four are started only inside this branch because outside it their fields
                // are still null.
                iuoBackComunicacao.RunWorkerAsync();
                iuoBackHistorico.RunWorkerAsync();
                iuoBackAutoUpdate.RunWorkerAsync();
                iuoBackMigracao.RunWorkerAsync();
            }
            iuoBackRecarregarGuias.RunWorkerAsync();
            iuoBackLimparComunicacao.RunWorkerAsync();
        }

        /// <summary>
        /// Called by the auto-update completion handler after the tray minimise. Subclasses may
        /// replace how the application closes for the update.
        /// </summary>
        protected virtual void finalizarAplicacaoParaAtualizacao()
        {
            getControleAplicacao().finalizarAplicacaoParaAtualizacao(true);
        }

        /// <summary>
        /// Checks for a downloaded new version only outside console mode and while the database
        /// connection is up.
        /// </summary>
        private void iuoBackAutoUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!ControleRegistro.ibConsole)
            {
                if (getControleAplicacao().iConexao.ibConectada)
                {
                    if (getControleAplicacao().verificarNovaVersaoBaixada())
                    {
                        // Once a downloaded version is reported, cancellation of this worker is
                        // requested. The completion handler then decides whether to close for the
                        // update.
                        iuoBackAutoUpdate.CancelAsync();
                    }                    
                }
            }
        }

        /// <summary>
        /// Closes for the update only if the controller asks to end the application and
        /// iiNovaVersaoBaixada equals 1. For example, a value of 0 or 2 leaves the application
        /// running.
        /// </summary>
        private void iuoBackAutoUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!ControleRegistro.ibConsole)
            {
                if (getControleAplicacao().ibEncerrarAplicacao)
                {
                    if (getControleAplicacao().iiNovaVersaoBaixada == 1)
                    {
                        minimizarBandeja();
                        finalizarAplicacaoParaAtualizacao();
                    }
                }
            }
        }

        /// <summary>
        /// Only signals progress. The work is done in the progress handler, which calls
        /// limparGuiaComunicacao; the base version deletes all but the 1000 newest communication
        /// rows, and only in helper mode.
        /// </summary>
        private void iuoBackLimparComunicacao_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!ControleRegistro.ibConsole)
            {
                iuoBackLimparComunicacao.ReportProgress(1, true);
            }
        }

        private void iuoBackLimparComunicacao_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!ControleRegistro.ibConsole)
            {
                limparGuiaComunicacao();
            }
        }

        /// <summary>
        /// Same pattern as the cleanup worker: DoWork reports progress and the progress handler
        /// performs the reload.
        /// </summary>
        private void iuoBackRecarregarGuias_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!ControleRegistro.ibConsole)
            {
                iuoBackRecarregarGuias.ReportProgress(1, true);
            }
        }
        
        /// <summary>
        /// The console check is made only in DoWork, so this handler reloads without repeating it.
        /// </summary>
        private void iuoBackRecarregarGuias_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            recarregarGuiasAtualizaveis();
        }

        /// <summary>
        /// Besides the console check, this also requires ibAplicacaoIniciada, so the communication
        /// tab is refreshed only after the download threads have been started.
        /// </summary>
        private void ioBWComunicacao_DoWork(object sender, DoWorkEventArgs e)
        {
            if (getControleAplicacao().ibAplicacaoIniciada && !ControleRegistro.ibConsole)
            {
                iuoBackComunicacao.ReportProgress(1, true);
            }
        }

        private void ioBWComunicacao_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!ControleRegistro.ibConsole)
            {
                recarregarGuiaComunicacao();
            }
        }

        /// <summary>
        /// Same pattern as communication. The history tab refresh is requested only while the
        /// application is started and not in console mode.
        /// </summary>
        private void ioBWHistorico_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!ControleRegistro.ibConsole && getControleAplicacao().ibAplicacaoIniciada)
            {   
                iuoBackHistorico.ReportProgress(1, true);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one acts only when ibConsole is set. It then disconnects
        /// the application if it is connected and requests cancellation of its own worker.
        /// </summary>
        private void iuoBackMigracao_DoWork(object sender, DoWorkEventArgs e)
        {
            if (ControleRegistro.ibConsole && getControleAplicacao().iConexao.ibConectada)
            {
                getControleAplicacao().desconectarAplicacao();
                iuoBackMigracao.CancelAsync();
            }
        }

        private void ioBWHistorico_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!ControleRegistro.ibConsole)
            {
                recarregarGuiaHistorico();
            }
        }

        /// <summary>
        /// Hook that receives each message raised by the message thread, wrapped in
        /// MessageboxAsyncEventArgs by iniciarThreads. The base does nothing.
        /// </summary>
        public virtual void onCallMessageboxAsync(object sender, MessageboxAsyncEventArgs e)
        { }

        /// <summary>
        /// Does nothing if the application is already started, so a repeated call does not clear
        /// messages again or start a second process.
        /// </summary>
        protected virtual void iniciarThreads()
        {
            if (!getControleAplicacao().ibAplicacaoIniciada)
            {
                // Turns the pending-verification flag on before any data is cleared or threads are
                // started. finalizarThreads turns it off in the same position.
                getControleAplicacao().toggleVerificacaoPendente(true);
                getControleAplicacao().iControleBancoCW.excluirDadosGEConsultaWebServiceMensagem();
                // The null check keeps a single message thread; finalizarThreadMensagem clears the
                // field so a later start can create a new one.
                if (iThreadMensagem == null)
                {
                    iThreadMensagem = new ThreadVerificacaoMensagemCW(false, "");
                    // Forwards the thread's message text to onCallMessageboxAsync so subclasses
                    // can decide how to show it.
                    iThreadMensagem.emiteMessageBox += delegate(object sender, ThreadVerificacaoMensagemCW.CallMessageBoxFromAsyncEventArgs e) { onCallMessageboxAsync(sender, new MessageboxAsyncEventArgs(e.Mensagem)); };
                    iThreadMensagem.iniciarThread();
                }

                // The tray icon turns green only after the process has been asked to start.
                ControleThreadsCW.iniciarProcesso(false);
                setGreenSystemTrayIcon();
            }
        }

        /// <summary>
        /// Does nothing unless the application is started. Otherwise it shows the wait dialog
        /// modally, so this call returns only after the dialog closes, and the tray icon turns grey
        /// only then.
        /// </summary>
        protected void finalizarThreads()
        {
            if (getControleAplicacao().ibAplicacaoIniciada)
            {
                getControleAplicacao().toggleVerificacaoPendente(false);
                // The wait dialog gets this controller through setControle.
                // iBackGroundProcessoThread_DoWork, which interrupts the process, is what later
                // closes and releases it.
                if (iFormAguarde == null)
                {
                    iFormAguarde = new FormAguarde();
                }
                iFormAguarde.setControle(this);
                iFormAguarde.ShowDialog();
                setGraySystemTrayIcon();
            }
        }

        protected virtual void iniciar()
        {
        }

        /// <summary>
        /// Besides stopping the download, turns off automatic initialization through
        /// defineInicializacaoAutomatica(false).
        /// </summary>
        protected void onBotaoPararClick(object sender, EventArgs e)
        {
            finalizarDownload();
            getControleAplicacao().defineInicializacaoAutomatica(false);
        }

        /// <summary>
        /// Safe to call when no thread exists. It sets the stop flag, waits for the thread to
        /// finish, and only then drops the reference.
        /// </summary>
        protected void finalizarThreadMensagem()
        {
            if (iThreadMensagem != null)
            {
                iThreadMensagem.ibPararThread = true;
                iThreadMensagem.pararThreadAguardarFinalizacao();
                iThreadMensagem = null;
            }
        }

        /// <summary>
        /// Closes the wait dialog and clears the field, which the lazy creation in finalizarThreads
        /// relies on.
        /// </summary>
        protected void disposeFormAguarde()
        {
            iFormAguarde.Close();
            iFormAguarde = null;
        }

        protected virtual void setBotoesParar(bool abHabilitaBotaoIniciar, bool abHabilitaBotaoParar)
        { }

        protected virtual void setInicializacaoTipo(bool abHabilitaInicializacaoTipo)
        { }

        protected virtual void setGuias()
        { }

        /// <summary>
        /// Delegate types that match the setters and helpers of the same name so they can be
        /// marshalled to the UI thread. Two of them are used with BeginInvoke in
        /// iBackGroundProcessoThread_DoWork.
        /// </summary>
        protected delegate void setBotoesPararDelegate(bool abHabilitaBotaoIniciar, bool abHabilitaBotaoParar);
        protected delegate void setInicializacaoTipoDelegate(bool abHabilitaInicializacaoTipo);
        protected delegate void setGuiasDelegate();

        protected delegate void setFormPrincipalLocationDelegate();
        protected delegate void setFinalizarAplicacaoDelegate();
        protected delegate void disposeFormAguardeDelegate();
        protected delegate void encerraAplicacaoDelegate();

        protected virtual void encerraAplicacao()
        { }

        protected virtual void setFinalizarAplicacao()
        { }

        /// <summary>
        /// Places the wait dialog at a fixed offset from the main form and needs an override of
        /// getFormPrincipal that returns that form. For example, a main form at (100, 50) puts the
        /// dialog at (360, 250).
        /// </summary>
        protected void setFormPrincipalLocation()
        {
            iFormAguarde.StartPosition = FormStartPosition.Manual;
            iFormAguarde.Left = getFormPrincipal().Location.X + 260;
            iFormAguarde.Top = getFormPrincipal().Location.Y + 200;
        }

        public virtual UserControles.Busca.Modelos.FormPrincipal getFormPrincipal()
        {
            return null;
        }

        protected virtual bool algumaEmpresaConfigurada()
        {
            return true;
        }

        /// <summary>
        /// Both overloads record the control in ilListaUserControls before adding it, so later
        /// resets reach it.
        /// </summary>
        protected void adicionarComponenteUserControl(UserControles.UserControlBase userControl, TabPage aTabPage)
        {
            addReferenciaListaUserControl(userControl);
            base.adicionarComponente(userControl, aTabPage);
        }

        protected void adicionarComponenteUserControl(UserControles.UserControlBase userControl, Form aForm)
        {
            addReferenciaListaUserControl(userControl);
            adicionarComponente(userControl, aForm);
        }

        protected void adicionarComponenteTabPage(TabPage aTabPage, String asNomeTabPage, TabControl aTabControl)
        {
            addReferenciaListaTabPage(aTabPage);
            adicionarTabPage(aTabPage, asNomeTabPage, aTabControl);
        }

        protected void addReferenciaListaUserControl(UserControles.UserControlBase aControl)
        {
            this.ilListaUserControls.Add(aControl);
        }

        protected void addReferenciaListaTabPage(TabPage aTab)
        {
            this.iListaTabPages.Add(aTab);
        }

        public List<UserControles.UserControlBase> getListaUserControls() { return ilListaUserControls; }

        /// <summary>
        /// Saves only when validation passes: definirDadosClasse copies the screen into the data
        /// classes, gravarDadosJanela persists them, and the history tab is reloaded only if
        /// persisting succeeds.
        /// </summary>
        protected override bool gravar()
        {
            if (validar())
            {
                definirDadosClasse();
                if (gravarDadosJanela())
                {
                    recarregarGuiaHistorico();
                    return true;
                }
            }
            return false;
        }

        protected virtual void definirDadosClasse()
        {
            Console.WriteLine("Função ainda não implementada.");
        }

        protected virtual bool gravarDadosJanela()
        {
            Console.WriteLine("Função ainda não implementada.");
            return true;
        }

        /// <summary>
        /// Tab validation runs first. Because of the &amp;&amp; short-circuit, validarDados is
        /// skipped when validarGuias fails.
        /// </summary>
        protected virtual bool validar()
        {
            if (validarGuias() && validarDados())
            {
                return true;
            }
            return false;
        }

        protected virtual bool validarGuias()
        {
            Console.WriteLine("Função não implementada.");
            return true;
        }

        protected virtual bool validarDados()
        {
            Console.WriteLine("Função não implementada.");
            return true;
        }

        public virtual UserControles.Busca.QuadroInicializacaoTipo getQuadroInicializacaoTipo() 
        {
            Console.WriteLine("Função não implementada.");
            return iucInicializacaoTipo;
        }

        public virtual UserControles.Busca.QuadroConexaoBanco getQuadroConexaoBanco() 
        { 
            Console.WriteLine("Função não implementada.");
            return iucConexaoBanco; 
        }

        protected virtual void resetarTela()
        {
            resetarConteudoGuias();
        }

        protected virtual void minimizarBandeja() { }

        /// <summary>
        /// Calls resetar on every registered control in the order they were added.
        /// </summary>
        protected void resetarConteudoGuias()
        {
            foreach (UserControles.UserControlBase controle in ilListaUserControls)
            {
                controle.resetar();
            }
        }

        /// <summary>
        /// Reads the first attribute of the XML built from asConteudo as an Int32. An attribute
        /// text of "12" gives 12.
        /// </summary>
        protected int getCodigoDadosRetorno(string asConteudo)
        {
            int liCodigoDadosRetorno = 0;
            try
            {
                liCodigoDadosRetorno = Convert.ToInt32(UtilsCW.ConvertStringToXMLNode(asConteudo).Attributes[0].InnerText);
            }
            catch (Exception ex)
            {
                // Any failure, such as unparsable XML, no attributes or non-numeric text, shows an
                // error message and returns -1.
                liCodigoDadosRetorno = -1;
                GerenciadorMensagens.mensagemErro("Erro durante execução do método getCodigoDadosRetorno(): " + ex.Message);
            }
            return liCodigoDadosRetorno;
        }

        /// <summary>
        /// Disables every registered tab page; nothing here enables them again.
        /// </summary>
        protected void resetarEstadoGuias()
        {
            foreach (TabPage tabPage in iListaTabPages)
            {
                tabPage.Enabled = false;
            }
        }

        protected virtual void esconderForm()
        {
            getFormControlado().Hide();
        }

        /// <summary>
        /// Writes static fields of Internet, so the proxy settings apply to everything in the
        /// process that reads them, not just this screen.
        /// </summary>
        protected void setaDadoProxy(bool abUtilizaProxy, String asEnderecoProxy, int aiPorta, String asUsuario, String asSenha)
        {
            Internet.STRING_USUARIO_PROXY = abUtilizaProxy; // Recupera a informação se o usuário utiliza o proxy configurado na máquina ou o anterior.
            Internet.STRING_ENDERECO_PROXY_CLIENTE = asEnderecoProxy;
            Internet.STRING_PORTA_PROXY_CLIENTE = aiPorta;
            Internet.STRING_USUARIO_PROXY_CLIENTE = asUsuario;
            Internet.STRING_SENHA_PROXY_CLIENTE = asSenha;
        }

        /// <summary>
        /// Returns true when the downloads were started. Otherwise it enables only the start button
        /// and returns false.
        /// </summary>
        protected virtual bool iniciarDownload()
        {
            bool isEscritorioEmExecucaoBoolean = true;
            bool finalizadoPeloTimerBoolean = false;

            // The override decides whether to start and may set abFinalizadoPeloTimer. The base
            // always returns false without setting it.
            if (isEscritorioEmExecucao(ref finalizadoPeloTimerBoolean))
            {
                setInicializacaoTipo(false);
                setBotoesParar(false, false);
                iniciarThreads();
                // Both buttons are disabled while threads start; afterwards only the stop button
                // is enabled.
                setBotoesParar(false, true);
                setGuias();
                getControleAplicacao().defineInicializacaoAutomatica(false);
            }
            else
            {
                setBotoesParar(true, false);
                isEscritorioEmExecucaoBoolean = false;

                // When the check ended because of the timer, the start is attempted again. The
                // result of that retry is not used, and this call still returns false.
                if (finalizadoPeloTimerBoolean)
                {
                    iniciarDownload();
                }
            }
            return isEscritorioEmExecucaoBoolean;
        }

        protected virtual bool isEscritorioEmExecucao(ref bool abFinalizadoPeloTimer)
        {
            return false;
        }

        /// <summary>
        /// Reverses iniciarDownload in order. Buttons are disabled, the modal stop waits, the
        /// message thread is joined, then the start button is enabled only if
        /// algumaEmpresaConfigurada returns true (the base returns true).
        /// </summary>
        protected virtual void finalizarDownload()
        {
            setBotoesParar(false, false);
            finalizarThreads();
            finalizarThreadMensagem();
            setBotoesParar(algumaEmpresaConfigurada(), false);
            setGuias();
            setInicializacaoTipo(true);
        }

        /// <summary>
        /// Shuts down without asking when nothing is started or when running as a service.
        /// Otherwise it asks the user to confirm and does nothing if the user declines.
        /// </summary>
        protected void of_encerrar()
        {
            bool pergunta = false;

            if (getControleAplicacao().ibAplicacaoIniciada)
            {
                if (Aplicacao.isServico())
                {
                    pergunta = true;
                }
                else if (GerenciadorMensagens.questaoSimples("Ao encerrar a importação de NF-e via Busca - NF-e o download dos arquivos XML não será mais realizado. Deseja encerrar mesmo assim?", "Atenção", MessageBoxIcon.Question))
                {
                    pergunta = true;
                }
            }
            else
            {
                pergunta = true;
            }

            // Order matters: the service is deactivated, the download stopped, and only then the
            // base finalizar closes the form and ends the application.
            if (pergunta)
            {
                ibEncerrou = true;
                getControleAplicacao().desativarServico();
                finalizarDownload();
                finalizar();
            }
        }

        protected virtual void setGreenSystemTrayIcon()
        { }

        protected virtual void setGraySystemTrayIcon()
        { }

        /// <summary>
        /// sender must be the DataGridView holding the A3 rows, because the later grid helpers use
        /// iDGVA3 directly. A new worker is created on each call and disposed when it completes.
        /// </summary>
        protected void inicializaBackGroundWorkerA3(object sender, DataGridViewDisableButtonCell aButtonCell)
        {
            iDGVA3 = sender as DataGridView;
            iBotaoA3 = aButtonCell as DataGridViewDisableButtonCell;

            iuoBackCertificadoA3 = new BackgroundWorker(getControleAplicacao());
            iuoBackCertificadoA3.WorkerReportsProgress = false;
            iuoBackCertificadoA3.WorkerSupportsCancellation = false;
            iuoBackCertificadoA3.DoWork += new DoWorkEventHandler(iBackGroundA3_DoWork);
            iuoBackCertificadoA3.onRunWorkerCompleted = new BackgroundWorker.RunWorkerCompletedHandler(iBackGroundA3_RunWorkerCompleted);
            iuoBackCertificadoA3.inicializarTimer();
            iuoBackCertificadoA3.RunWorkerAsync();
        }

        /// <summary>
        /// Runs the process interruption off the UI thread, so the modal wait dialog shown by
        /// finalizarThreads stays responsive.
        /// </summary>
        public void inicializaBackGroundWorkerProcessoThread()
        {
            iuoBackProcessoThread = new BackgroundWorker(getControleAplicacao());
            iuoBackProcessoThread.WorkerReportsProgress = false;
            iuoBackProcessoThread.WorkerSupportsCancellation = false;
            iuoBackProcessoThread.DoWork += new DoWorkEventHandler(iBackGroundProcessoThread_DoWork);
            iuoBackProcessoThread.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, so the dialog is positioned and later closed through
        /// BeginInvoke on the dialog's own thread, with the interruption done in between.
        /// </summary>
        protected void iBackGroundProcessoThread_DoWork(object sender, DoWorkEventArgs e)
        {
            iFormAguarde.BeginInvoke(new setFormPrincipalLocationDelegate(setFormPrincipalLocation));
            ControleThreadsCW.interromperProcesso();
            iFormAguarde.BeginInvoke(new disposeFormAguardeDelegate(disposeFormAguarde));
        }

        /// <summary>
        /// Changes only the first three columns; the grid must have at least three.
        /// </summary>
        protected void setColumnsSortMode(DataGridViewColumnSortMode aSortMode)
        {
            iDGVA3.Columns[0].SortMode = aSortMode;
            iDGVA3.Columns[1].SortMode = aSortMode;
            iDGVA3.Columns[2].SortMode = aSortMode;
        }

        /// <summary>
        /// Every row's cell at index 3 is cast to DataGridViewDisableButtonCell, so that column
        /// must use DataGridViewDisableButtonColumn or the cast throws. Invalidate is needed
        /// because setting Enabled does not repaint the cell.
        /// </summary>
        protected void setEnabledButtonCell(bool aState)
        {
            for (int i = 0; i < iDGVA3.Rows.Count; i++)
            {
                ((DataGridViewDisableButtonCell)iDGVA3.Rows[i].Cells[3]).Enabled = aState;
            }

            if (aState)
            {
                iBotaoA3.Value = "Baixar XMLs";
            }
            else
            {
                iBotaoA3.Value = "Baixando XMLs";
            }
            iDGVA3.Invalidate();
        }

        /// <summary>
        /// The grid changes are made through Invoke, because this runs on a worker thread. The grid
        /// is locked before the A3 processing flag is set and the download starts for the CNPJ
        /// stored in ClasseArgumentosTelas.
        /// </summary>
        protected void iBackGroundA3_DoWork(object sender, DoWorkEventArgs e)
        {
            iDGVA3.Invoke((MethodInvoker)delegate
            {
                setEnabledButtonCell(false);
                setColumnsSortMode(DataGridViewColumnSortMode.NotSortable);
            });
            getControleAplicacao().toggleEstaProcessandoA3(true);
            ControleThreadsCW.iniciarProcessoA3(WebServiceFederal.Escritorio.UserControls.ClasseArgumentosTelas.lsCNPJEmpresaA3);
        }

        /// <summary>
        /// Undoes the DoWork setup in reverse: re-enables the buttons, restores automatic sorting,
        /// clears the A3 flag and disposes the worker.
        /// </summary>
        protected void iBackGroundA3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            setEnabledButtonCell(true);
            setColumnsSortMode(DataGridViewColumnSortMode.Automatic);
            getControleAplicacao().toggleEstaProcessandoA3(false);
            iuoBackCertificadoA3.Dispose();
        }

        /// <summary>
        /// Column whose template is the disable-capable cell. Rows added to the grid clone this
        /// template, which gives every row the Enabled state that setEnabledButtonCell casts to.
        /// </summary>
        public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
        {
            public DataGridViewDisableButtonColumn()
            {
                this.CellTemplate = new DataGridViewDisableButtonCell();
            }
        }

        /// <summary>
        /// Button cell that keeps an Enabled flag and draws itself greyed out when the flag is
        /// false. Clicks are not blocked here; only the drawing changes.
        /// </summary>
        public class DataGridViewDisableButtonCell : DataGridViewButtonCell
        {
            private bool enabledValue;
            public bool Enabled
            {
                get
                {
                    return enabledValue;
                }
                set
                {
                    enabledValue = value;
                }
            }

            // Override the Clone method so that the Enabled property is copied.
            public override object Clone()
            {
                DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
                cell.Enabled = this.Enabled;
                return cell;
            }

            /// <summary>
            /// New cells start enabled. Clone copies the flag so template clones keep it.
            /// </summary>
            public DataGridViewDisableButtonCell()
            {
                this.enabledValue = true;
            }

            /// <summary>
            /// When enabled, the base button painting is used. When disabled, the cell draws only
            /// the parts requested in paintParts and then a disabled button with grey text.
            /// </summary>
            protected override void Paint(Graphics graphics,
                Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates elementState, object value,
                object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
            {
                if (enabledValue)
                {
                    // The button cell is enabled, so let the base class paint the cell as usual.
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                        elementState, value, formattedValue, errorText,
                        cellStyle, advancedBorderStyle, paintParts);
                }
                else
                {
                    // The button cell is disabled, so paint the border,  
                    // background, and disabled button for the cell.

                    // Draw the cell background, if specified.
                    if ((paintParts & DataGridViewPaintParts.Background) ==
                        DataGridViewPaintParts.Background)
                    {
                        // The brush is disposed right after the fill, since a new one is created
                        // on every paint.
                        SolidBrush cellBackground =
                            new SolidBrush(cellStyle.BackColor);
                        graphics.FillRectangle(cellBackground, cellBounds);
                        cellBackground.Dispose();
                    }

                    // Draw the cell borders, if specified.
                    if ((paintParts & DataGridViewPaintParts.Border) ==
                        DataGridViewPaintParts.Border)
                    {
                        PaintBorder(graphics, clipBounds, cellBounds, cellStyle,
                            advancedBorderStyle);
                    }

                    // Calculate the area in which to draw the button.
                    Rectangle buttonArea = cellBounds;
                    // BorderWidths returns left, top, right and bottom widths in X, Y, Width and
                    // Height. For a 100x24 cell at (0,0) with 1-pixel borders, the button area
                    // becomes 99x23 at (1,1).
                    Rectangle buttonAdjustment =
                        this.BorderWidths(advancedBorderStyle);
                    buttonArea.X += buttonAdjustment.X;
                    buttonArea.Y += buttonAdjustment.Y;
                    buttonArea.Height -= buttonAdjustment.Height;
                    buttonArea.Width -= buttonAdjustment.Width;

                    // Draw the disabled button.                
                    ButtonRenderer.DrawButton(graphics, buttonArea,
                        System.Windows.Forms.VisualStyles.PushButtonState.Disabled);

                    // Draw the disabled button text.
                    if (this.FormattedValue is String)
                    {
                        // Text is drawn only when the formatted value is a string, using the
                        // grid's font and the system grey text colour.
                        TextRenderer.DrawText(graphics,
                            (string)this.FormattedValue,
                            this.DataGridView.Font,
                            buttonArea, SystemColors.GrayText);
                    }
                }
            }
        }
    }
}
