/*
 * Runs a Windows Forms screen that configures, starts and stops the download and import of NF-e
 * documents. It builds six tabs on a maximized main form, fills them from the database, validates
 * the input, turns it into one configuration data object and saves that object.
 * ControleTelaBuscaEscritorio fills in the hooks of its base ControleTelaBusca, so creating the
 * tabs, wiring events, loading, converting and saving run in the order the base chooses. One
 * shared configuration object carries values from the loaders to the converter and then to the
 * saver, and static ControleAplicacao flags tell each handler whether the process is running.
 * Calls that arrive through onCallMessageboxAsync update controls through BeginInvoke, so those
 * updates are queued onto the UI thread.
 */
namespace ComunicadorWeb.Controles.Busca.Escritorio
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using ServicoComunicadorWeb;
    using ServicoComunicadorWeb.Banco;
    using ServicoComunicadorWeb.BancoComunicadorWeb;
    using Uteis.Comum;
    using ServicoComunicadorWeb.ComunicadorWeb;

    using Properties;
    using ComunicadorWeb.AtualizacaoComunicadorWeb;
    using ConexoesDBODBC;
    using Uteis.ORM;
    using System.Linq;
    using ComunicadorWeb.Uteis;
    using UserControles.Busca;
    using UserControles.Busca.Modelos;
    using global::ComunicadorWeb.WebServiceFederal.Escritorio;
    using global::ComunicadorWeb.WebServiceFederal.Escritorio.UserControls;
    using OnCallMessageboxArgs = global::ComunicadorWeb.Controles.MessageboxAsyncEventArgs;
    using global::ComunicadorWeb.Visual.UserControls.Busca.Escritorio;

    /// <summary>
    /// Screen controller for the main window. Controls are created in criarGuias rather than in the
    /// constructor, so every control field except iucConexaoBanco stays null until the base has run
    /// that hook.
    /// </summary>
    public class ControleTelaBuscaEscritorio : ControleTelaBusca
    {
        #region Componentes

        //variaveis
        private ControleAplicacao iControleAplicacao;

        /// <summary>
        /// Main form created in the constructor. It is returned as the controlled form, so it is
        /// the target of BeginInvoke and the owner of the tray icon.
        /// </summary>
        private FormPrincipal iFormPrincipal;

        private TabControl itcTabControlPrincipal;

        /// <summary>
        /// Each tab is a TabPageExtendida, and its own enabled flag (setHabilitada/getHabilitada)
        /// is what the Selecting handler reads. Setting that flag is how tabs are locked while the
        /// process runs or after it stops.
        /// </summary>
        private TabPageExtendida itbGuiaGeral;
        private TabPageExtendida itbGuiaInicializacao;
        private TabPageExtendida itbGuiaConexao;
        private TabPageExtendida itbGuiaDownloadXMLA3;
        private TabPageExtendida itbGuiaHistorico;
        private TabPageExtendida itbGuiaComunicacao;

        /// <summary>
        /// Shared configuration buffer. Each tab loader reloads it from the database,
        /// definirDadosClasseGEConsultaWebServiceFederal replaces it with a fresh object built from
        /// the controls, and gravarDadosJanela saves that object.
        /// </summary>
        private DadosGEConsultaWebServiceBelmeLio iDadosGEConsultaWebServiceFederal;

        /// <summary>
        /// Save, close and quit buttons. They are not created here but taken from the main form in
        /// criarGuiasBuscaNFeEscritorio. Their ibAlterouValor flag blocks a manual start while
        /// changes are unsaved.
        /// </summary>
        private ConexoesDBODBC.UserControlOpcoesRadioButtons iucBotoesGravarFecharEncerrar;

        /// <summary>
        /// Child screens for the history and error views. A new instance replaces the old one on
        /// every click in the history grid.
        /// </summary>
        private ControleTelaBuscaEscritorioHistorico iControleTelaBuscaEscritorioHistorico;
        private ControleTelaBuscaEscritorioErros iControleTelaBuscaEscritorioErros;

        private ComunicadorWeb.Uteis.UserControlEscritorioDateTime iucHorarioDownloadNotasUserControl;
        private UserControlEscritorioHorarioEnvioBoxEOpcaoManifestacoesBoxeEmail iucHorarioEnvioNotasUserControl;
        private UserControlIdentificacaoEscritorioCompleta iucIdentificacaoEscritorioUserControl;
        private ComunicadorWeb.Uteis.UserControlEscritorioInicializacaoTipo iucInicializacaoTipo;

        /// <summary>
        /// Start and stop buttons. Their pair of enabled states, set through setBotoesIniciarParar,
        /// is the main running or stopped indicator on the screen.
        /// </summary>
        private UserControlDynBotIniciarParar iucBotoesIniciarParar;

        private ComunicadorWeb.Uteis.UserControlEscritorioConfiguracaoProxy iucConfiguracaoProxy;
        private ConfiguracaoRecebimentoXMLEscritorio iucConfiguracaoRecebimentoEscritorio;

        private UserControlGridDownloadXMLEntradaA3 iucDataGridDownloadXMLA3;
        private UserControlGridHistorico iucDataGridHistorico;
        public UserControlGridComunicacao iucDataGridComunicacao;

        protected BackgroundWorker iuoBackVerificacaoAtualizacaoBanco;

        protected List<Control> iListaObjetosHabilitados;
        #endregion

        /// <summary>
        /// Station record read in carregarDados. salvarDadosEstacao creates one when it is null and
        /// stamps it with the machine name before saving it.
        /// </summary>
        public DadosProcesso iDadosEstacaoVinculada { get; set; }

        public override void inicializar()
        {
            // The base initialization runs first. The list is created afterwards, so it is fresh
            // each time inicializar is called.
            base.inicializar();

            this.iListaObjetosHabilitados = new List<Control>();
        }
        /// <summary>
        /// Created together with the controller object, unlike the controls built in criarGuias.
        /// This lets defineFocoInicial and getQuadroConexaoBanco use it at any time; it is placed
        /// on the Geral tab later.
        /// </summary>
        private ConexoesDBODBC.UserControlConexaoBanco iucConexaoBanco = new ConexoesDBODBC.UserControlConexaoBanco();

        #region Construtor
        /// <summary>
        /// Stores the application controller and creates and maximizes the main form. Tabs and
        /// handlers are added later through the base hooks.
        /// </summary>
        public ControleTelaBuscaEscritorio(ControleAplicacao aControleAplicacao)
        {
            this.iControleAplicacao = aControleAplicacao;
            this.iFormPrincipal = new FormPrincipal();
            this.iFormPrincipal.maximizarTela();
        }
        #endregion

        #region Métodos
        /// <summary>
        /// The form returned here is the one whose BeginInvoke onCallMessageboxAsync uses to reach
        /// the UI thread.
        /// </summary>
        protected override Form getFormControlado()
        {
            return this.iFormPrincipal;
        }

        /// <summary>
        /// Método que seta o foco no primeiro campo da tela
        /// </summary>
        protected override void defineFocoInicial()
        {
            this.iucConexaoBanco.Focus();
        }

        protected override void minimizarBandeja()
        {
            // Hides the form instead of closing it and shows the tray balloon for 5000
            // milliseconds. The process keeps running in the background.
            this.esconderForm();
            this.iFormPrincipal.notifyIconBlueSystemTray.ShowBalloonTip(5000);
        }

        //Método chamado ao iniciar o download
        protected override void iniciar()
        {
            // Switches to the Inicialização tab, where the start and stop buttons are, before any
            // check runs.
            this.itcTabControlPrincipal.SelectedIndex = this.itcTabControlPrincipal.Controls.IndexOf(this.itbGuiaInicializacao);

            // Nothing starts unless algumaEmpresaConfigurada finds at least one qualifying
            // company. In the local regime that check always returns true.
            if (this.algumaEmpresaConfigurada())
            {
                // The static start and stop flag is set to false here, whereas the save path in
                // gravarDadosJanela sets it to true before it starts the download.
                ControleAplicacao.setIniciarPararDownload(false);

                bool lbDownLoadIniciado = this.iniciarDownload();
                this.iucBotoesGravarFecharEncerrar.getBotaoGravar().desabilitarBotao();

                // iniciarDownload reports whether it started. On false the buttons go back to
                // Iniciar enabled and Parar disabled so the user can try again.
                if (!lbDownLoadIniciado)
                {
                    this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
                }
            }
            else
            {
                UtilsMessageBox.messageBoxInformation("Não existe nenhuma empresa configurada para realizar o download de NF-e via Web Service. A importação de NF-e do BelmeLio não será inicializada.");
                this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
            }
        }

        public bool verificarCodigoUnicoGerado()
        {
            // Accepts the identification text only when its trimmed length is exactly 13 or 15.
            // For example, "1234567890123" (13 characters) returns true and hides the
            // mandatory-field notice, while 14 characters returns false and shows it. Only the
            // length is checked.
            if (this.iucIdentificacaoEscritorioUserControl != null)
            {
                if (this.iucIdentificacaoEscritorioUserControl.getTextoIdentificacaoEscritorio().Trim().Length == 13 || this.iucIdentificacaoEscritorioUserControl.getTextoIdentificacaoEscritorio().Trim().Length == 15)
                {
                    this.iucIdentificacaoEscritorioUserControl.showMensagemObrigatoriedade(false);
                    return true;
                }
            }
            this.iucIdentificacaoEscritorioUserControl.showMensagemObrigatoriedade(true);
            return false;
        }

        protected override void iniciaAutomaticamente()
        {
            // Automatic start needs three things: the application is not closing, automatic start
            // is switched on, and no other station holds the process (validarDadosEstacao). The
            // branches below then depend on the regime.
            Retorno loResultado = this.validarDadosEstacao();
            UtilsACBR loUtilsACBR = new UtilsACBR(this.iControleAplicacao);

            if (!ControleAplicacao.isexecutarFechar() && ControleAplicacao.isInicializarAutomaticamente() && loResultado.ibSucesso)
            {
                // Accounting-office regime. When the identifier is not valid, one is generated
                // from the database serial number and saved without asking the user. In that path
                // gravar is called instead of iniciar.
                if (UtilsCW.isRegimeEscritorioContabil())
                {
                    //Se valor for falso, gera sem avisar e salva o código automaticamente
                    if (!this.verificarCodigoUnicoGerado())
                    {
                        if (this.gerarCodigoIdentificador())
                        {
                            this.gravar();
                        }
                        else
                        {
                            UtilsMessageBox.messageBoxErro("Erro ao gerar o código identificador.");
                        }
                    }
                    else
                    {
                        this.iniciar();
                    }
                }
                else
                {
                    // Internet regime. Starting only requires a successful UtilsACBR connection
                    // test.
                    if (UtilsCW.isRegimeEscritorioInternet())
                    {
                        if (loUtilsACBR.testarConexao())
                        {
                            this.iniciar();
                        }
                    }
                    else
                    {
                        // In the remaining regime, when the configured start type is 1, starting
                        // also needs the start-type control to hold "A". Otherwise it needs the
                        // static ControleAplicacao.isConectouServidorPrincipal flag, which is not
                        // the private database query of the same name in this class.
                        if (ConfiguracoesCW.getTipoInicializacao() == 1)
                        {
                            if (this.iucInicializacaoTipo.getTipoInicializacao() == "A" && loUtilsACBR.testarConexao())
                            {
                                this.iniciar();
                            }
                        }
                        else
                        {
                            if (ControleAplicacao.isConectouServidorPrincipal() && loUtilsACBR.testarConexao())
                            {
                                this.iniciar();
                            }
                        }
                    }
                }
            }
            else
            {
                // When automatic start is skipped because of the station check, the reason is only
                // written to the console log; no message box is shown.
                if (!loResultado.ibSucesso)
                {
                    UtilsConsole.printLog(loResultado.isMensagemRetorno);
                }
            }
        }

        /// <summary>
        /// Verifica se o componente de envio do boxe deve ser habilitado, verificando se alguma empresa configurada utiliza o mesmo.
        /// </summary>
        /// <param name="abConectado">Indica se realizou conexão com o banco de dados.</param>
        private void verificaHabilitaEnviaBoxE(bool abConectado)
        {
            // With a database connection, the BoxE send controls are enabled only when an active
            // BoxE company exists. Without a connection they are always disabled.
            if (abConectado)
            {
                this.iucHorarioEnvioNotasUserControl.setEnabled(this.isAlgumaEmpresaUsaBoxE());
            }
            else
            {
                this.iucHorarioEnvioNotasUserControl.desabilitarControles();
            }
        }

        /// <summary>
        /// Verifica se alguma empresa do escritório utiliza o BoxE
        /// </summary>
        /// <returns>Caso alguma empresa do escritório utiliza o BoxE</returns>
        private bool isAlgumaEmpresaUsaBoxE()
        {
            // Counts EFATENDIMENTO_NFE_EMPRESA rows with ATIVADO = 1. With no connection, or a
            // null result table, the count stays 0 and the method returns false. COUNT yields one
            // row, which is why Rows[0][0] is read directly.
            Int32 liQuantidade = 0;

            if (AplicacaoCW.IsConectadoBancoDados())
            {
                String lsSQL = @"SELECT COUNT(1) AS QUANTIDADE
                           FROM BETHADBA.EFATENDIMENTO_NFE_EMPRESA
                        WHERE ATIVADO = 1";

                using (DataTable ldtQuery = this.iControleAplicacao.iControleBancoCW.executeQuery(lsSQL, "EFATENDIMENTO_NFE_EMPRESA"))
                {
                    if (ldtQuery != null)
                    {
                        liQuantidade = Convert.ToInt32(ldtQuery.Rows[0][0]);
                    }
                }
            }

            return liQuantidade > 0;
        }

        protected override ControleAplicacao getControleAplicacao()
        {
            return this.iControleAplicacao;
        }

        public override QuadroInicializacaoTipo getQuadroInicializacaoTipo()
        {
            return this.iucInicializacaoTipo;
        }

        public override QuadroConexaoBanco getQuadroConexaoBanco()
        {
            return this.iucConexaoBanco;
        }
        #endregion

        #region Controle de Eventos
        protected override void carregarEventHandlers()
        {
            // Subscribes to controls created in criarGuiasBuscaNFeEscritorio (iucConexaoBanco
            // excepted), so it must run after the tabs exist or it hits null fields. Each call
            // adds handlers again, so running it twice would fire every handler twice.
            this.iFormPrincipal.KeyDown += new KeyEventHandler(this.onTeclouEscTela);
            this.iFormPrincipal.KeyUp += new KeyEventHandler(this.onTeclouEnterTela);
            this.iFormPrincipal.FormClosing += new FormClosingEventHandler(this.onClicouFechar);

            this.iucBotoesGravarFecharEncerrar.onClicouBotaoEncerrar += new EventHandler(this.onClicouBotaoEncerrar);
            this.iucBotoesGravarFecharEncerrar.onClicouBotaoGravar += new EventHandler(this.onClicouBotaoGravar);
            this.iucBotoesGravarFecharEncerrar.onClicouBotaoFechar += new EventHandler(this.onClicouBotaoFechar);
            this.iucConexaoBanco.onTrocouValor += new EventHandler(this.onTrocouConexaoBanco);

            //->Guia Geral
            this.iucHorarioDownloadNotasUserControl.onAlterouHorarioDownloadNotas += new EventHandler(this.onAlterouValorHabilitaBotaoGravar);
            // Every value-change event on the Geral, Inicialização and Conexão tabs goes to
            // onAlterouValorHabilitaBotaoGravar. That handler enables Gravar only when the
            // controller reports an altered field.
            this.iucHorarioEnvioNotasUserControl.onAlteroHorarioOuOpcoesManifestacoesBoxeEmailAlterado += new EventHandler(this.onAlterouValorHabilitaBotaoGravar);
            this.iucIdentificacaoEscritorioUserControl.onClickAlterarValorIdentificacaoEscritorio += new EventHandler(this.onAlterouValorHabilitaBotaoGravar);
            this.iucIdentificacaoEscritorioUserControl.onClicouBotaoGerarCodigo += new EventHandler(this.onClicouBotaoGerarCodigo);

            //->Guia Inicializar
            //habilita botão gravar
            this.iucInicializacaoTipo.onTrocouValor += new EventHandler(this.onAlterouValorHabilitaBotaoGravar);
            this.iucConfiguracaoProxy.onClickAlterarValorCheckProxy += new EventHandler(this.onAlterouValorHabilitaBotaoGravar);

            this.iucConfiguracaoRecebimentoEscritorio.onTrocouValor += new EventHandler(this.onAlterouValorHabilitaBotaoGravar);

            //->Guia Histórico
            this.iucDataGridHistorico.onClicouBotaoHistorico += new EventHandler(this.onGridHistoricoClicouBotaoHistorico);
            this.iucDataGridHistorico.onClicouBotaoErros += new EventHandler(this.onGridHistoricoClicouBotaoErros);

            //Inicio e término das threads
            this.iucBotoesIniciarParar.setEventoIniciar(new EventHandler(this.onBotaoIniciarClick));
            this.iucBotoesIniciarParar.setEventoParar(new EventHandler(this.onBotaoPararClick));
            
            //Evento baixar XMLs certificado A3
            this.iucDataGridDownloadXMLA3.onBotaoBaixarXMLsA3Click += new EventHandler(this.onBotaoBaixarXMLsA3Click);

            //Evento de teste de conexão com o servidor
            this.iucConfiguracaoRecebimentoEscritorio.clicouBotaoTestarConexao += new EventHandler(this.onclicouBotaoTestarConexao);

            //Evento para personalizar layout dos cabeçalhos dos GuiaControlada
            this.itcTabControlPrincipal.DrawItem += new DrawItemEventHandler(this.itcTabControlPrincipal_DrawItem);

            //Evento para impedir que uma GuiaControlada desabilitada seja aberta
            this.itcTabControlPrincipal.Selecting += new TabControlCancelEventHandler(this.itcTabControlPrincipal_Selecting);
        }

        private void onClicouFechar(object sender, FormClosingEventArgs e)
        {
            // Unless ibEncerrou is set, closing the window is cancelled and the form goes to the
            // tray instead. The Encerrar button calls of_encerrar directly.
            if (!this.ibEncerrou)
            {
                e.Cancel = true;
                this.minimizarBandeja();
            }
        }

        private void onTeclouEscTela(object sender, KeyEventArgs e)
        {
            this.minimizarBandeja();
        }

        private void onTeclouEnterTela(object sender, KeyEventArgs e)
        {
            of_simula_tab(e);
        }

        private void of_simula_tab(KeyEventArgs e)
        {
            // Suppresses the key and sends a TAB keystroke through SendKeys, which moves focus to
            // the next control in tab order.
            e.SuppressKeyPress = true;
            SendKeys.Send("{TAB}");
        }

        private void onAlterouValorHabilitaBotaoGravar(object sender, EventArgs e)
        {
            this.habilitaBotaoGravar();
        }

        /// <summary>
        /// Its signature matches setInicializacaoTipoDelegate, so onCallMessageboxAsync can queue
        /// it on the UI thread through BeginInvoke.
        /// </summary>
        protected override void setInicializacaoTipo(bool abHabilitaInicializacaoTipo)
        {
            if (abHabilitaInicializacaoTipo)
            {
                this.iucInicializacaoTipo.habilitarControles();
            }
            else
            {
                this.iucInicializacaoTipo.desabilitarControles();
            }
        }

        protected void encerraAplicacao()
        {
            this.of_encerrar();
        }

        protected override void setBotoesParar(bool abHabilitaBotaoIniciar, bool abHabilitaBotaoParar)
        {
            // When both buttons are disabled, the A3 download, Conexão and Geral tabs are locked
            // as well. Any other combination leaves the tab state to setGuias.
            this.iucBotoesIniciarParar.setBotoesIniciarParar(abHabilitaBotaoIniciar, abHabilitaBotaoParar);
            if (!abHabilitaBotaoIniciar && !abHabilitaBotaoParar)
            {
                this.itbGuiaDownloadXMLA3.setHabilitada(false);
                this.itbGuiaConexao.setHabilitada(false);
                this.itbGuiaGeral.setHabilitada(false);
            }
        }

        public override void onCallMessageboxAsync(object sender, OnCallMessageboxArgs e)
        {

            // The single & evaluates both operands, so the message text is read even when the
            // panel is not closing. ENCERRAR_APLICACAO during panel shutdown queues
            // encerraAplicacao on the form's thread and returns.
            if (ControleAplicacao.isFechandoSistemaPainel() & e.getMensagemErro().Equals("ENCERRAR_APLICACAO"))
            {
                UtilsConsole.printLog("DW - ControleTelaBuscaEscritorio - onCallMessageboxAsync - ENCERRAR_APLICACAO - etapa 3/4");
                this.getFormControlado().BeginInvoke(new encerraAplicacaoDelegate(encerraAplicacao));
                return;
            }

            // Messages that arrive while the process is not running are ignored.
            if (!ControleAplicacao.isCorrendoEscritorio())
            {
                return;
            }

            // Stops the process in a fixed order. Both buttons are disabled on the UI queue, the
            // threads are finished on the calling thread, the start-type control is re-enabled and
            // Iniciar is made available again.
            this.iucBotoesIniciarParar.BeginInvoke(new setBotoesPararDelegate(setBotoesParar), false, false);
            this.finalizarThreads();
            this.iucInicializacaoTipo.BeginInvoke(new setInicializacaoTipoDelegate(setInicializacaoTipo), true);
            this.iucBotoesIniciarParar.BeginInvoke(new setBotoesPararDelegate(setBotoesParar), true, false);

            // While the executarFechar flag is set, the message is shown with every "TIMER"
            // removed (for example "TIMERabc" shows "abc"). The threads then restart at once, the
            // start type is locked and only Parar stays enabled.
            if (ControleAplicacao.isexecutarFechar())
            {
                UtilsMessageBox.messageBoxInformation(e.getMensagemErro().Replace("TIMER", ""));
                this.iniciarThreads();
                this.iucInicializacaoTipo.BeginInvoke(new setInicializacaoTipoDelegate(setInicializacaoTipo), false);
                this.iucBotoesIniciarParar.BeginInvoke(new setBotoesPararDelegate(setBotoesParar), false, true);
                this.itbGuiaDownloadXMLA3.BeginInvoke(new setGuiasDelegate(setGuias));
            }
            else
            {
                // A message containing TIMER asks for confirmation, and only an answer of 1
                // restarts the threads. The tabs are refreshed either way. Other messages are
                // shown as errors unless they carry APENAS_INTERROMPER_PROCESSO, which stops the
                // process silently.
                if (e.getMensagemErro().Contains("TIMER"))
                {
                    if (UtilsWindows.getMensagemConfirmacao(e.getMensagemErro().Replace("TIMER", "")) == 1)
                    {
                        this.iniciarThreads();
                        this.iucInicializacaoTipo.BeginInvoke(new setInicializacaoTipoDelegate(setInicializacaoTipo), false);
                        this.iucBotoesIniciarParar.BeginInvoke(new setBotoesPararDelegate(setBotoesParar), false, true);
                    }
                    this.itbGuiaDownloadXMLA3.BeginInvoke(new setGuiasDelegate(setGuias));
                }
                else
                {
                    if (!e.getMensagemErro().Contains("APENAS_INTERROMPER_PROCESSO"))
                    {
                        UtilsWindows.setMensagemErro(e.getMensagemErro());
                    }
                }
            }
        }

        protected override void setGuias()
        {
            // The A3 download tab is usable only while the process runs, and Geral and Conexão
            // only while it is stopped, so configuration cannot be changed during a run.
            this.itbGuiaDownloadXMLA3.setHabilitada(ControleAplicacao.isCorrendoEscritorio());
            this.itbGuiaGeral.setHabilitada(!ControleAplicacao.isCorrendoEscritorio());
            this.itbGuiaConexao.setHabilitada(!ControleAplicacao.isCorrendoEscritorio());
        }

        /// <summary>
        /// Método para habilitar o botão gravar
        /// </summary>
        private void habilitaBotaoGravar()
        {
            // Enabling Gravar also resets the buttons to Iniciar enabled and Parar disabled.
            // Starting stays blocked until saving clears the altered flag.
            if (this.iControleAplicacao.isAlterouCampoTela())
            {
                this.iucBotoesGravarFecharEncerrar.getBotaoGravar().habilitarBotao();
                this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
            }
        }

        protected void onClicouBotaoGravar(object sender, EventArgs e)
        {
            // After a successful save the start button is offered again, but only while the
            // process is not running.
            if (this.gravar() && !ControleAplicacao.isCorrendoEscritorio())
            {
                this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
            }
        }

        protected void onClicouBotaoFechar(object sender, EventArgs e)
        {
            // A running process is simply hidden in the tray. When nothing is running, the user
            // must confirm before the window hides.
            if (ControleAplicacao.isCorrendoEscritorio())
            {
                this.minimizarBandeja();
            }
            else
            {
                if (UtilsMessageBox.messageBoxQuestion("A importação de NF-e via Busca - NF-e não foi ativada. Deseja fechar mesmo assim?", "Atenção", MessageBoxIcon.Question))
                {
                    this.minimizarBandeja();
                }
            }
        }
        protected void onClicouBotaoEncerrar(object sender, EventArgs e)
        {
            this.of_encerrar();
        }

        private bool ValidacaoIniciarParar(bool abIniciar)
        {
            // Registered as the start and stop validation callback in criarGuiaInicializacao. The
            // result is that of isUtilizacaoBancoLiberada, which also shows a warning when it is
            // false.
            return this.validaIniciarParar();
        }

        protected void onBotaoIniciarClick(object sender, EventArgs e)
        {
            // Checks run in a fixed order: unsaved changes, station availability, configured
            // companies, then the connection test. Every failing branch resets the buttons to
            // Iniciar enabled and Parar disabled.
            UtilsACBR loUtilsACBR = new UtilsACBR(this.iControleAplicacao);

            Retorno loResultado = this.validarDadosEstacao();
            if (!this.iucBotoesGravarFecharEncerrar.ibAlterouValor)
            {
                if (loResultado.ibSucesso)
                {
                    if (!this.algumaEmpresaConfigurada())
                    {
                        UtilsMessageBox.messageBoxInformation("Não existe nenhuma empresa configurada para realizar o download de NF-e via Web Service. A importação de NF-e do BelmeLio não será inicializada.");
                        this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
                        return;
                    }

                    // The two notices about the certificate and the download window appear only on
                    // a start from the stopped state, which also clears the static start and stop
                    // flag.
                    if (!ControleAplicacao.isCorrendoEscritorio())
                    {
                        UtilsMessageBox.messageBoxInformation("Caso o certificado digital da empresa utilizado para realizar o download das NF-es tenha sido instalado com a opção 'Ativar proteção de chaves privadas fortes. Se ativar esta opção, você será avisado todas as vezes que uma chave privada for usada por um aplicativo.' marcada, é necessário que o mesmo seja removido do computador e instalado novamente sem esta opção marcada.");
                        UtilsMessageBox.messageBoxInformation("Serão baixadas as NF-es de entrada com emissão de até noventa dias anteriores a data atual. As NF-es somente serão baixadas após vinte e quatro horas da autorização de uso.");
                        ControleAplicacao.setIniciarPararDownload(false);
                    }

                    // Lists companies without a contador certificate but does not block the start.
                    this.avisarEmpresasSCSemCertificadoContador();

                    if (loUtilsACBR.testarConexao())
                    {
                        this.iniciarDownload();
                    }
                    else
                    {
                        this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
                    }
                }
                else
                {
                    UtilsMessageBox.messageBoxInformation(loResultado.isMensagemRetorno);
                    this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
                }
            }
            else
            {
                UtilsMessageBox.messageBoxInformation("Deve-se gravar as alterações antes de iniciar o processo.");
                this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
            }
        }

        private bool validaIniciarParar()
        {
            return isUtilizacaoBancoLiberada();
        }

        protected void onBotaoBaixarXMLsA3Click(object sender, EventArgs e)
        {
            // The sender is the grid itself, and column 3 of the current row holds a
            // DataGridViewDisableButtonCell. Clicks on a disabled cell are ignored; otherwise the
            // A3 download runs in a background worker.
            DataGridView loGrid = sender as DataGridView;
            DataGridViewDisableButtonCell loCelulaSelecionada = (DataGridViewDisableButtonCell)loGrid.Rows[loGrid.CurrentRow.Index].Cells[3];

            if (loCelulaSelecionada.Enabled)
            {
                this.inicializaBackGroundWorkerA3(sender, loCelulaSelecionada);
            }
        }

        /// <summary>
        /// Verifica se o programa de download e importação está executando
        /// </summary>
        /// <param name="abFinalizadoPeloTimer">Informa se o programa está em execução ou não, caso esteja como sendo finalizado pelo timer</param>
        /// <returns>Retorna se o programa de download e importação esta em execução</returns>
        protected override bool isEscritorioEmExecucao(ref bool abFinalizadoPeloTimer)
        {
            return true;
        }

        protected void onclicouBotaoTestarConexao(object sender, EventArgs e)
        {
            // loParte records the result: 1 when the server returned for true answers, 2 when only
            // the server returned for false answers, and -1 on failure. The test button stays
            // disabled until one of the exits below re-enables it.
            int loParte = 0;
            string lsServidor = ParametroConexaoWebBrasil.getServidorComunicadorWeb_A(true);
            string lsMsgErro = "Não foi possível acessar o servidor do Busca NF-e. Verifique se você está conectado a internet e se possui acesso ao seguinte endereço: " + lsServidor;
            string lsRetornoConexao = "";
            bool lbProxy = this.iucConfiguracaoProxy.getCheckProxy().Checked;

            InternetCW cwInternet = new InternetCW();

            this.iucConfiguracaoRecebimentoEscritorio.setHabilitarBotaoTestarConexao(false);

            if (lbProxy)
            {
                int liPortaProxy = UtilsCW.ParseToInt(this.iucConfiguracaoProxy.getTextPortaProxy().Text);
                string lsUsuarioProxy = this.iucConfiguracaoProxy.getTextUsuarioProxy().Text;
                string lsSenhaProxy = this.iucConfiguracaoProxy.getTextSenhaProxy().Text;
                string lsEnderecoProxy = this.iucConfiguracaoProxy.getTextEnderecoProxy().Text;

                // With the proxy option on, an empty address or a port that parses to 0 ends the
                // test at once with the error message.
                if (lsEnderecoProxy == "" || liPortaProxy == 0)
                {
                    UtilsMessageBox.messageBoxErro(lsMsgErro + ".");
                    this.iucConfiguracaoRecebimentoEscritorio.setHabilitarBotaoTestarConexao(true);

                    return;
                }

                // Empty strings replace a null user or password before they reach setDadosProxy.
                if (lsUsuarioProxy == null)
                {
                    lsUsuarioProxy = "";
                }
                if (lsSenhaProxy == null)
                {
                    lsSenhaProxy = "";
                }

                cwInternet.setDadosProxy(lbProxy, lsEnderecoProxy, liPortaProxy, lsUsuarioProxy, lsSenhaProxy, "");
                
            }

            Retorno loRetornoNumeroSerie;

            // The serial number goes into the request only with a database connection. Otherwise a
            // failed Retorno is used and its message text fills the element.
            if (ControleAplicacao.isConectadoBancoDados())
            {
                
                loRetornoNumeroSerie = (new ConsultasSybase(this.iControleAplicacao.iControleBancoCW.iConexao as MultiConexaoSybase)).getNumeroSerie();
            }
            else
            {
                loRetornoNumeroSerie = new Retorno(false);
            }

            // The request XML is built by string concatenation, and the serial number text is
            // inserted as it is.
            String lsXMLRequisicao = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><dadosRequisicao><tipo>11</tipo><numeroSerie>" + loRetornoNumeroSerie.isMensagemRetorno + "</numeroSerie><versao>1.0</versao></dadosRequisicao>\n";

            cwInternet.getConteudoHttpPost(lsServidor, lsXMLRequisicao, ref lsRetornoConexao, 2);
            // A data return code of 1 from the first address counts as success.
            if (this.getCodigoDadosRetorno(lsRetornoConexao) == 1)
            {
                loParte = 1;
            }
            else
            {
                // When the database records that the principal server was reached before, no
                // second address is tried and the result is failure.
                if (isConectouServidorPrincipal())
                {
                    loParte = -1;
                }
                else
                {
                    lsServidor = ParametroConexaoWebBrasil.getServidorComunicadorWeb_A(false);
                    cwInternet.getConteudoHttpPost(lsServidor, lsXMLRequisicao, ref lsRetornoConexao, 2);

                    if (this.getCodigoDadosRetorno(lsRetornoConexao) == 1)
                    {
                        loParte = 2;
                    }
                    else
                    {
                        loParte = -1;
                    }
                }
            }

            // Case 2 reports success together with a notice about the server used. Only the three
            // values set above are handled.
            switch (loParte)
            {
                case 1:
                    {
                        UtilsMessageBox.messageBoxInformation("A conexão com o servidor do Busca NF-e foi efetuada com sucesso.", "Aviso");
                    }
                    break;
                case -1:
                    {
                        UtilsMessageBox.messageBoxErro(lsMsgErro);
                    }
                    break;
                case 2:
                    {
                        UtilsMessageBox.messageBoxInformation("A Conexão com o servidor do Busca NF-e efetuada com sucesso, porém em um servidor que será descontinuado em breve.", "Aviso");
                    }
                    break;
            }
            
            this.iucConfiguracaoRecebimentoEscritorio.setHabilitarBotaoTestarConexao(true);
        }

        private bool isConectouServidorPrincipal()
        {
            // Reads the first row of CONECTOU_SERVIDOR_PRINCIPAL. A value above 0 means true,
            // while a null table or any exception, such as an empty result, gives false.
            int liQuantidade = 0;
            String lsSQL = @"SELECT CONECTOU_SERVIDOR_PRINCIPAL FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO";

            try
            {
                using (DataTable ldtQuery = this.iControleAplicacao.iControleBancoCW.executeQuery(lsSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
                {
                    if (ldtQuery != null)
                    {
                        liQuantidade = Convert.ToInt32(ldtQuery.Rows[0][0]);
                    }
                }
            }
            catch (Exception )
            {
                liQuantidade = 0;
            }
            
            return liQuantidade > 0;
        }

        private void onGridHistoricoClicouBotaoHistorico(object sender, EventArgs e)
        {
            int liCodigoHistorico = 0;

            // The event arguments are cast to DataGridViewCellEventArgs to get the clicked row.
            // The history code read from that row must parse to a value above 0, or an error is
            // shown instead of the history screen.
            int lineSelecionada = ((DataGridViewCellEventArgs)e).RowIndex;
            object ldtCodigoHistorico = this.iucDataGridHistorico.getRetornoValorCelula(this.iucDataGridHistorico.getDataGridView(), lineSelecionada);

            if (ldtCodigoHistorico != null)
            {
                liCodigoHistorico = UtilsCW.gf_null_int(ldtCodigoHistorico.ToString());
            }

            if (liCodigoHistorico > 0)
            {
                this.iControleTelaBuscaEscritorioHistorico = new ControleTelaBuscaEscritorioHistorico(this.iControleAplicacao, liCodigoHistorico);
                this.iControleTelaBuscaEscritorioHistorico.inicializar();
            }
            else
            {
                this.exibirMensagemErro("Ocorreu um erro ao abrir o histórico da empresa selecionada!");
            }
        }

        private void onGridHistoricoClicouBotaoErros(object sender, EventArgs e)
        {
            int liCodigoHistorico = 0;

            // Same lookup as the history button, but the code opens the error screen for that
            // history entry.
            int lineSelecionada = ((DataGridViewCellEventArgs)e).RowIndex;
            object ldtCodigoHistorico = this.iucDataGridHistorico.getRetornoValorCelula(this.iucDataGridHistorico.getDataGridView(), lineSelecionada);

            if (ldtCodigoHistorico != null)
            {
                liCodigoHistorico = UtilsCW.gf_null_int(ldtCodigoHistorico.ToString());
            }

            if (liCodigoHistorico > 0)
            {
                this.iControleTelaBuscaEscritorioErros = new ControleTelaBuscaEscritorioErros(this.iControleAplicacao, liCodigoHistorico);
                this.iControleTelaBuscaEscritorioErros.inicializar();
            }
            else
            {
                this.exibirMensagemErro("Ocorreu um erro ao abrir os erros da empresa selecionada!");
            }
        }

        private bool gerarCodigoIdentificador()
        {
            String lsIdEscritorio;

            // Gets the database serial number, removes its letters and writes the result both to
            // the control's stored text and to its text box. It then locks the control and marks
            // the screen altered. On failure the returned message is shown, and the method returns
            // the success flag.
            Retorno loRetorno = (new ConsultasSybase(this.iControleAplicacao.iConexao as MultiConexaoSybase)).getNumeroSerie();
            if (loRetorno.ibSucesso)
            {
                lsIdEscritorio = UtilsCW.removeLetras(loRetorno.isMensagemRetorno);
                iucIdentificacaoEscritorioUserControl.setTextoIdentificacaoEscritorio(lsIdEscritorio);
                iucIdentificacaoEscritorioUserControl.GetCampoTexto().Text = lsIdEscritorio;

                this.iucIdentificacaoEscritorioUserControl.desabilitarControles();
                this.iControleAplicacao.defineBuscaEscritorioTelaAlterada(true);
            }
            else
            {
                UtilsMessageBox.messageBoxInformation(loRetorno.isMensagemRetorno);
            }

            return loRetorno.ibSucesso;
        }

        private void onClicouBotaoGerarCodigo(object sender, EventArgs e)
        {
            // Generating a code needs a live database connection. After a successful generation
            // the Gravar check runs as if a value had been edited.
            if (ControleAplicacao.isConectadoBancoDados())
            {
                if (this.gerarCodigoIdentificador())
                    this.onAlterouValorHabilitaBotaoGravar(sender, e);
            }
            else
            {
                UtilsMessageBox.messageBoxInformation("Motor do banco de dados não está sendo executado.");
            }
        }

        #endregion

        #region Controle de Componentes
        protected override void criarGuias()
        {
            // The base calls this hook to build the screen, and carregarEventHandlers depends on
            // every control it creates.
            this.criarGuiasBuscaNFeEscritorio();
        }

        private void criarGuiasBuscaNFeEscritorio()
        {
            // Creates the tab control and adds it to the screen before any tab is added to it.
            this.criarTabControlPrincipal(ref this.itcTabControlPrincipal, 12, 12, 686, 465);
            this.adicionarTabControlPrincipal(this.itcTabControlPrincipal);

            this.itcTabControlPrincipal.DrawMode = TabDrawMode.OwnerDrawFixed;

            // The save buttons come from the main form, not from a tab, and must be set before the
            // handlers are wired.
            this.iucBotoesGravarFecharEncerrar = this.iFormPrincipal.getBotoesGravarFecharEncerrar();
            // Tabs are added in this order, which fixes their header order: Geral, Inicialização,
            // Conexão, A3, Histórico, Comunicação.
            this.criarGuiaGeral();
            this.criarGuiaInicializacao();
            this.criarGuiaConexao();
            this.criarGuiaDownloadXMLA3();
            this.criarGuiaHistorico();
            this.criarGuiaComunicacao();
        }

        private void criarGuiaGeral()
        {
            this.itbGuiaGeral = new TabPageExtendida();
            this.adicionarComponenteTabPage(this.itbGuiaGeral, "Geral", this.itcTabControlPrincipal);

            // The connection drop-down created with the controller object is placed on the Geral
            // tab here.
            this.adicionarComponente(this.iucConexaoBanco, this.itbGuiaGeral);

            this.iucHorarioDownloadNotasUserControl = new UserControlEscritorioDateTime();
            this.adicionarComponenteUserControl(this.iucHorarioDownloadNotasUserControl, this.itbGuiaGeral);

            this.iucHorarioEnvioNotasUserControl = new UserControlEscritorioHorarioEnvioBoxEOpcaoManifestacoesBoxeEmail(1);
            this.adicionarComponenteUserControl(this.iucHorarioEnvioNotasUserControl, this.itbGuiaGeral);

            // BoxE availability is checked against the connection state current at creation time,
            // and onTrocouConexaoBanco checks it again whenever the connection changes.
            this.verificaHabilitaEnviaBoxE(ControleAplicacao.isConectadoBancoDados());

            this.iucIdentificacaoEscritorioUserControl = new UserControlIdentificacaoEscritorioCompleta();
            this.adicionarComponenteUserControl(this.iucIdentificacaoEscritorioUserControl, this.itbGuiaGeral);
        }

        private void criarGuiaInicializacao()
        {
            this.itbGuiaInicializacao = new TabPageExtendida();
            this.adicionarComponenteTabPage(this.itbGuiaInicializacao, "Inicialização", this.itcTabControlPrincipal);

            this.iucInicializacaoTipo = new UserControlEscritorioInicializacaoTipo();
            this.adicionarComponenteUserControl(this.iucInicializacaoTipo, this.itbGuiaInicializacao);

            //Botões para Parar e Iniciar
            this.iucBotoesIniciarParar = new UserControlDynBotIniciarParar("Iniciar/Parar processo de importação de NF-e");
            // The start and stop buttons call ValidacaoIniciarParar, so a start is refused while
            // the database is not free for use.
            this.iucBotoesIniciarParar.setValidacaoEventoManual(ValidacaoIniciarParar);
            this.adicionarComponenteUserControl(this.iucBotoesIniciarParar, this.itbGuiaInicializacao);
        }

        private void criarGuiaConexao()
        {
            this.itbGuiaConexao = new TabPageExtendida();
            this.adicionarComponenteTabPage(this.itbGuiaConexao, "Conexão", this.itcTabControlPrincipal);

            this.iucConfiguracaoProxy = new UserControlEscritorioConfiguracaoProxy();
            this.adicionarComponenteUserControl(this.iucConfiguracaoProxy, this.itbGuiaConexao);

            this.iucConfiguracaoRecebimentoEscritorio = new ConfiguracaoRecebimentoXMLEscritorio();
            this.adicionarComponenteUserControl(this.iucConfiguracaoRecebimentoEscritorio, this.itbGuiaConexao);
        }

        private void criarGuiaDownloadXMLA3()
        {
            this.itbGuiaDownloadXMLA3 = new TabPageExtendida();
            this.adicionarComponenteTabPage(this.itbGuiaDownloadXMLA3, "Download do XML com Certificado A3", this.itcTabControlPrincipal);

            this.iucDataGridDownloadXMLA3 = new UserControlGridDownloadXMLEntradaA3();
            this.adicionarComponente(this.iucDataGridDownloadXMLA3, this.itbGuiaDownloadXMLA3);
            this.iucDataGridDownloadXMLA3.inicializar();
            // Follows the same rule as setGuias: the tab is enabled only while the process runs.
            this.itbGuiaDownloadXMLA3.setHabilitada(ControleAplicacao.isCorrendoEscritorio());
        }

        private void criarGuiaHistorico()
        {
            this.itbGuiaHistorico = new TabPageExtendida();
            this.adicionarComponenteTabPage(this.itbGuiaHistorico, "Histórico", this.itcTabControlPrincipal);

            this.iucDataGridHistorico = new UserControlGridHistorico();
            this.adicionarComponente(this.iucDataGridHistorico, this.itbGuiaHistorico);

            // The grid is initialized after it is placed on its tab. The Comunicação grid below
            // uses inicializa instead.
            this.iucDataGridHistorico.inicializar();
        }

        private void criarGuiaComunicacao()
        {
            this.itbGuiaComunicacao = new TabPageExtendida();
            this.adicionarComponenteTabPage(this.itbGuiaComunicacao, "Comunicação", this.itcTabControlPrincipal);

            this.iucDataGridComunicacao = new UserControlGridComunicacao();
            this.adicionarComponente(this.iucDataGridComunicacao, this.itbGuiaComunicacao);

            this.iucDataGridComunicacao.inicializa();
        }
        #endregion Componentes

        #region Manipulação do Banco de Dados
        public override void definirConexoes()
        {
            // Fills the drop-down, selects the saved connection, records its name in the
            // controller, connects and stores the result in the static connected flag. Each step
            // uses the previous one's result.
            this.populaDropDownConexoes();
            this.defineConexaoDropDown();
            string lsConexaoSelecionada = this.getConexaoSelecionada();
            this.iControleAplicacao.defineNomeConexaoAtual(lsConexaoSelecionada);
            ControleAplicacao.setConectadoBancoDados(this.iControleAplicacao.conectar());
        }

        /// <summary>
        /// método para pegar as conexões contidas no regedit.
        /// </summary>
        public void populaDropDownConexoes()
        {
            // The names are sorted before they are added. With none found, an error is shown and
            // the drop-down stays empty.
            string[] laConexoes = getTodasConexoesODBC();
            Array.Sort(laConexoes);

            if (laConexoes.Length > 0)
            {
                this.iucConexaoBanco.getDropDownList().Items.AddRange(laConexoes);
            }
            else
            {
                UtilsMessageBox.messageBoxErro("Não há nenhuma conexão Sybase 16 de usuário cadastrada.");
            }
        }

        /// <summary>
        /// método para nexecutar a conexão nas conexões.
        /// </summary>
        public void defineConexaoDropDown()
        {
            // A running process uses the connection from ConfiguracoesCW.getConexao. Otherwise the
            // name last stored by onTrocouConexaoBanco through gravarConexaoEscolhida is used.
            string lsConexaoEscolhida = "";
            if (ControleAplicacao.isCorrendoEscritorio())
            {
                lsConexaoEscolhida = ConfiguracoesCW.getConexao();
            }
            else
            {
                lsConexaoEscolhida = ConfiguracoesCW.lerConexaoEscolhida();
            }

            if (!string.IsNullOrEmpty(lsConexaoEscolhida))
            {
                // The first item that compararString finds equal is selected. When no item
                // matches, the selection stays unchanged, while an empty saved name selects index
                // 0.
                foreach (string lsConexoes in this.iucConexaoBanco.getDropDownList().Items)
                {
                    if (Utils.compararString(lsConexoes, lsConexaoEscolhida) == 0)
                    {
                        this.iucConexaoBanco.getDropDownList().SelectedIndex = this.iucConexaoBanco.getDropDownList().Items.IndexOf(lsConexoes);
                        return;
                    }
                }
            }
            else
            {
                this.iucConexaoBanco.getDropDownList().SelectedIndex = 0;
            }
        }

        private void onTrocouConexaoBanco(object sender, EventArgs e)
        {
            // Disconnects before switching. The screen is reset before reconnecting, so old values
            // do not stay visible when the new connection fails.
            this.iControleAplicacao.desconectar();
            string lsConexaoSelecionada = this.getConexaoSelecionada();
            this.iControleAplicacao.defineNomeConexaoAtual(lsConexaoSelecionada);
            this.resetarTela();
            ControleAplicacao.setConectadoBancoDados(this.iControleAplicacao.conectar());

            // After a successful connection the data is loaded and the choice is stored for the
            // next session. On failure, focus returns to the drop-down and the BoxE and start and
            // stop controls are disabled.
            if (ControleAplicacao.isConectadoBancoDados())
            {
                this.carregarDados();
                ConfiguracoesCW.gravarConexaoEscolhida(lsConexaoSelecionada);
                this.habilitaBotaoGravar();
            }
            else
            {
                this.focarCampoConexao();
                this.iucHorarioEnvioNotasUserControl.desabilitarControles();
                this.iucBotoesIniciarParar.desabilitarBotoesIniciarParar();
            }

            this.verificaHabilitaEnviaBoxE(ControleAplicacao.isConectadoBancoDados());
        }

        /// <summary>
        /// Método para setar o foco no campo conexão
        /// </summary>
        public void focarCampoConexao()
        {
            this.iucConexaoBanco.getDropDownList().Focus();
        }
        #endregion

        protected override void resetarTela()
        {
            // Gravar is disabled after every reset, so only later edits can enable it again.
            base.resetarTela();
            this.iucBotoesGravarFecharEncerrar.getBotaoGravar().desabilitarBotao();
        }

        public string getConexaoSelecionada()
        {
            // Returns the drop-down's text, which definirConexoes and onTrocouConexaoBanco use as
            // the connection name.
            return this.iucConexaoBanco.getDropDownList().Text;
        }

        protected override bool validarGuias()
        {
            // Checks stop at the first failure: database free for use, Geral, Inicialização, then
            // Conexão. When the proxy option is on, the last check also applies the proxy
            // settings.
            if (!this.isUtilizacaoBancoLiberada())
            {
                return false;
            }

            if (!this.validarGuiaGeral())
            {
                return false;
            }

            if (!this.validarGuiaInicializacao())
            {
                return false;
            }

            if (!this.validarGuiaConexaoInternet())
            {
                return false;
            }

            return true;
        }

        private bool isUtilizacaoBancoLiberada()
        {
            // Passes null to isBancoEscritorioLiberado. When the database is not free, the user is
            // told to wait for the update to finish.
            bool lbOpcaoLiberada = getControleAplicacao().isBancoEscritorioLiberado(null);
            if (!lbOpcaoLiberada)
                this.exibirMensagemAviso("O banco de dados está sendo atualizado ou auditoria está processando. Para gravar é necessário aguardar o término da atualização.");
             
            return lbOpcaoLiberada;
        }

        private bool validarGuiaGeral()
        {
            bool lbErro = false;

            string lsNomeConexao = this.iucConexaoBanco.getDropDownList().Text;
            DateTime ldtHoraFinal;
            DateTime ldtHoraInicial;
            DateTime ldtHoraEnviado;
            DateTime ldtHoraFinalBoxe;

            string lsIdentificacaoEscritorio = UtilsCW.removeNaoNumeros(this.iucIdentificacaoEscritorioUserControl.GetCampoTexto().Text);
            string lsEmailRetorno = this.iucHorarioEnvioNotasUserControl.getEmailRetorno().Text;
            string lsCaractere = null;
            
            // All four pickers are parsed with DateTime.Parse before any check runs, whatever
            // their check boxes say.
            ldtHoraInicial = DateTime.Parse(this.iucHorarioDownloadNotasUserControl.getDataHoraDWInicio().Text);
            ldtHoraFinal = DateTime.Parse(this.iucHorarioDownloadNotasUserControl.getDataHoraDWFim().Text);
            ldtHoraEnviado = DateTime.Parse(this.iucHorarioEnvioNotasUserControl.getHoraEnviadoHorarioEnvioBoxIni().Text);
            ldtHoraFinalBoxe = DateTime.Parse(this.iucHorarioEnvioNotasUserControl.getHoraEnviadoHorarioEnvioBoxFim().Text);
            
            // Every later check is guarded by !lbErro, so only the first problem found produces a
            // message.
            if (string.IsNullOrEmpty(lsNomeConexao))
            {
                lbErro = true;
                this.exibirMensagemAviso("Nenhuma conexão informada!");
            }

            if (!lbErro && string.IsNullOrEmpty(lsIdentificacaoEscritorio))
            {
                lbErro = true;
                this.exibirMensagemAviso("Deve ser gerado o código de identificação.");
            }

            if (!lbErro && this.iucHorarioDownloadNotasUserControl.getCheckBoxHorarioDownloadXML().Checked)
            {
                if (ldtHoraInicial == DateTime.MinValue)
                {
                    this.exibirMensagemAviso("Hora inicial não informada.");
                    lbErro = true;
                }

                if (!lbErro && ldtHoraFinal == DateTime.MinValue)
                {
                    this.exibirMensagemAviso("Hora final não informada.");
                    lbErro = true;
                }

                // A start later than the end is accepted and only reported as an overnight window.
                // For example, 22:00 to 06:00 shows the notice and is not an error.
                if (!lbErro && ldtHoraInicial > ldtHoraFinal)
                {
                    this.exibirMensagemInformacao("O horário final será no dia seguinte ao horário inicial para download.", "Aviso");
                }
            }

            // The BoxE checks run only when the database reports an active BoxE company, which
            // costs another query on each validation.
            if (isAlgumaEmpresaUsaBoxE())
            {
                if (!lbErro && this.iucHorarioEnvioNotasUserControl.isEnviadoHorarioEnvioBoxChecked())
                {
                    if (ldtHoraEnviado == DateTime.MinValue)
                    {
                        this.exibirMensagemAviso("Hora inicial não foi informada.");
                        lbErro = true;
                    }

                    if (!lbErro && ldtHoraFinalBoxe == DateTime.MinValue)
                    {
                        this.exibirMensagemAviso("Hora final não informada.");
                        lbErro = true;
                    }

                    if (!lbErro && ldtHoraEnviado > ldtHoraFinalBoxe)
                    {
                        this.exibirMensagemInformacao("O horário final será no dia seguinte ao horário inicial para envio.", "Aviso");
                    }
                }

                if (!lbErro && !lbErro && !ControleAplicacao.isCorrendoEscritorio())
                {
                    // The return e-mail must be non-empty, contain '@' and have no special
                    // characters. The characters found are put into the message through
                    // lsCaractere.
                    if (string.IsNullOrEmpty(lsEmailRetorno))
                    {
                        this.exibirMensagemAviso("E-mail de retorno não foi informado.");
                        lbErro = true;
                    }
                    if (!lbErro && !lsEmailRetorno.Contains("@"))
                    {
                        this.exibirMensagemAviso("Email de retorno inválido.");
                        lbErro = true;
                    }
                    if (!lbErro && UtilsCW.isPossuiCaracteresEspeciais(lsEmailRetorno, ref lsCaractere))
                    {
                        this.exibirMensagemAviso("Não é permitido informar e-mail com caractere(s) especial(is) " + lsCaractere + ".");
                        lbErro = true;
                    }
                }
            }

            if (lbErro)
            {
                // On any error, focus moves to the Geral tab.
                this.itbGuiaGeral.Focus();
                return false;
            }

            return true;
        }
        private bool validarGuiaInicializacao()
        {
            return true;
        }
        private bool validarGuiaConexaoInternet()
        {
            int liPortaProxy = 0;
            bool lbErro = false;

            // Proxy fields are checked only while the proxy option is on. The single | evaluates
            // both sides of the address and port test.
            bool lbProxy = this.iucConfiguracaoProxy.getCheckProxy().Checked;
            string lsUsuarioProxy = "";
            string lsSenhaProxy = "";
            string lsEnderecoProxy = "";

            if (lbProxy)
            {
                lsEnderecoProxy = this.iucConfiguracaoProxy.getTextEnderecoProxy().Text;
                liPortaProxy = UtilsCW.ParseToInt(this.iucConfiguracaoProxy.getTextPortaProxy().Text);

                if (string.IsNullOrEmpty(lsEnderecoProxy) | liPortaProxy == 0)
                {
                    this.exibirMensagemAviso("É obrigatório o preenchimento dos campos 'Endereço' e 'Porta' quando selecionado a opção 'Configurar proxy'.");
                    lbErro = true;
                    int liNumero = 0;
                    Int32.TryParse(this.iucConfiguracaoRecebimentoEscritorio.getmtxtPorta().Text, out liNumero);
                    // The incoming-connections port from the reception control must be between 1
                    // and 65535. For example, 0 or 70000 shows the range warning.
                    if (liNumero < 1 | liNumero > 65535)
                    {
                        this.exibirMensagemAviso("O número da porta a ser utilizada nas conexões de entrada deve ser entre 1 e 65535.");
                        lbErro = true;
                    }
                }

                lsUsuarioProxy = this.iucConfiguracaoProxy.getTextUsuarioProxy().Text;
                lsSenhaProxy = this.iucConfiguracaoProxy.getTextSenhaProxy().Text;
            }
            if (lbErro)
            {
                this.itbGuiaConexao.Focus();
                return false;
            }

            // With the proxy option on and no error, setaDadoProxy receives the entered address,
            // port, user and password.
            if (lbProxy)
            {
                this.setaDadoProxy(lbProxy, lsEnderecoProxy, liPortaProxy, lsUsuarioProxy, lsSenhaProxy);
            }

            return true;
        }

        #region Conversão entre os componentes e as classes de Banco de Dados
        protected override void definirDadosClasse()
        {
            this.definirDadosClasseGEConsultaWebServiceFederal();
            
        }

        private void definirDadosClasseGEConsultaWebServiceFederal()
        {
            // Builds a new object instead of reusing the loaded one, so fields skipped by the
            // conditions below keep the object's defaults.
            this.iDadosGEConsultaWebServiceFederal = new DadosGEConsultaWebServiceBelmeLio();

            this.iDadosGEConsultaWebServiceFederal.nomeConexao = this.iucConexaoBanco.getDropDownList().Text;
            // The download window is stored as "D" when its check box is ticked and "I" otherwise.
            // The start and end times are copied only in the "D" case.
            this.iDadosGEConsultaWebServiceFederal.horarioDownloadXML = this.iucHorarioDownloadNotasUserControl.getCheckBoxHorarioDownloadXML().Checked ? "D" : "I";

            if (this.iucHorarioDownloadNotasUserControl.getCheckBoxHorarioDownloadXML().Checked)
            {
                // Only TimeOfDay is kept, so the date part of the picker is dropped. For example,
                // 22:30 on any date is stored as 22:30:00.
                this.iDadosGEConsultaWebServiceFederal.horarioDownloadXMLInicio = this.iucHorarioDownloadNotasUserControl.getDataHoraDWInicio().Value.TimeOfDay;
                this.iDadosGEConsultaWebServiceFederal.horarioDownloadXMLFim = this.iucHorarioDownloadNotasUserControl.getDataHoraDWFim().Value.TimeOfDay;
            }

            this.iDadosGEConsultaWebServiceFederal.envioBoxe = this.iucHorarioEnvioNotasUserControl.isEnvioBoxeChecked();
            
            if (this.iucHorarioEnvioNotasUserControl.isEnviadoHorarioEnvioBoxChecked())
            {
                this.iDadosGEConsultaWebServiceFederal.horarioEnvioBoxeInicio = this.iucHorarioEnvioNotasUserControl.getHoraEnviadoHorarioEnvioBoxIni().Value.TimeOfDay;
                this.iDadosGEConsultaWebServiceFederal.horarioEnvioBoxeFim = this.iucHorarioEnvioNotasUserControl.getHoraEnviadoHorarioEnvioBoxFim().Value.TimeOfDay;
            }

            // The return e-mail is copied only while its field is enabled.
            if (this.iucHorarioEnvioNotasUserControl.getEmailRetorno().Enabled)
            {
                this.iDadosGEConsultaWebServiceFederal.emailRetorno = this.iucHorarioEnvioNotasUserControl.getEmailRetorno().Text;
            }
            
            this.iDadosGEConsultaWebServiceFederal.tipoInicializacao = this.iucInicializacaoTipo.getTipoInicializacao();
            this.iDadosGEConsultaWebServiceFederal.iniciarParar = this.iucBotoesIniciarParar.getTipoInicializacao();

            // Proxy values come from the static ConfiguracoesCW fields, not from the proxy
            // control's text boxes.
            if (ConfiguracoesCW.ibConfiguraProxy)
            {
                this.iDadosGEConsultaWebServiceFederal.configurarProxy = "S";
                this.iDadosGEConsultaWebServiceFederal.enderecoProxy = ConfiguracoesCW.isEnderecoProxy;
                this.iDadosGEConsultaWebServiceFederal.portaProxy = ConfiguracoesCW.ilPortaProxy;
                this.iDadosGEConsultaWebServiceFederal.usuarioProxy = ConfiguracoesCW.isUsuarioProxy;
                this.iDadosGEConsultaWebServiceFederal.senhaProxy = ConfiguracoesCW.isSenhaProxy;
            }
            else
            {
                this.iDadosGEConsultaWebServiceFederal.configurarProxy = "N";
            }

            // The port is converted only when it is non-empty. Convert.ToInt32 throws on text that
            // is not a number.
            if (this.iucConfiguracaoRecebimentoEscritorio.getPorta() != "")
            {
                this.iDadosGEConsultaWebServiceFederal.numeroPortaConexoesEntrada = Convert.ToInt32(this.iucConfiguracaoRecebimentoEscritorio.getPorta());
            }

            if (this.iucConfiguracaoRecebimentoEscritorio.getchkDesativarUpnp().Checked)
            {
                this.iDadosGEConsultaWebServiceFederal.desativarUpnp = "S";
            }
            else
            {
                this.iDadosGEConsultaWebServiceFederal.desativarUpnp = "N";
            }
            
            // Removes commas and dashes from the identifier before storing it, so "12,345-6"
            // becomes "123456".
            this.iDadosGEConsultaWebServiceFederal.codigoIdentificador = this.iucIdentificacaoEscritorioUserControl.GetCampoTexto().Text.Replace(",", "").Replace("-", "");
        }

        protected override bool gravarDadosJanela()
        {
            // The data object must already be built by definirDadosClasse, because it is saved as
            // it stands.
            UtilsACBR loUtilsACBR = new UtilsACBR(this.iControleAplicacao);

            bool lbSucessoGravar = false;
            
            try
            {
                //Atualizar Banco de dados
                this.iControleAplicacao.iControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLio(this.iDadosGEConsultaWebServiceFederal);
                // The result becomes true as soon as the save call returns. A later exception is
                // still shown and logged, but the method then returns true.
                lbSucessoGravar = true;
                this.exibirMensagemDadosGravadosSucesso();

                this.iucBotoesGravarFecharEncerrar.getBotaoGravar().desabilitarBotao();

                // After a save, automatic start is switched on and the screen is marked altered
                // for the controller.
                this.iControleAplicacao.defineInicializacaoAutomatica(true);
                this.iControleAplicacao.defineBuscaEscritorioTelaAlterada(true);

                Retorno loResultado = this.validarDadosEstacao();
                if (loResultado.ibSucesso)
                {
                    // The accounting-office regime starts the download right after saving without
                    // asking. Other regimes ask first, with today's date in dd/MM/yyyy form in the
                    // question.
                    if (UtilsCW.isRegimeEscritorioContabil())
                    {
                        this.iniciarDownload();
                        this.itcTabControlPrincipal.SelectedIndex = this.itcTabControlPrincipal.Controls.IndexOf(this.itbGuiaInicializacao);
                    }
                    else
                    {
                        string lsMensagem = "A partir de " + System.DateTime.Today.Date.ToString("dd/MM/yyyy") + " todas as notas serão manifestadas automaticamente como ciência da operação. Todas as NF-es de entradas após serem manifestadas serão baixadas automaticamente. Deseja gravar e iniciar o processo agora?";
                        if (UtilsMessageBox.messageBoxQuestion(lsMensagem, "Atenção", MessageBoxIcon.Question))
                        {
                            if (this.algumaEmpresaConfigurada())
                            {
                                // The static start and stop flag is set to true here, in contrast
                                // to false in iniciar and onBotaoIniciarClick.
                                ControleAplicacao.setIniciarPararDownload(true);

                                if (loUtilsACBR.testarConexao())
                                {
                                    this.iniciarDownload();
                                    this.itcTabControlPrincipal.SelectedIndex = this.itcTabControlPrincipal.Controls.IndexOf(this.itbGuiaInicializacao);
                                    this.iucBotoesGravarFecharEncerrar.getBotaoGravar().desabilitarBotao();
                                }
                            }
                            else
                            {
                                UtilsMessageBox.messageBoxInformation("Não existe nenhuma empresa configurada para realizar o download de NF-e via Web Service. A importação de NF-e do BelmeLio não será inicializada.");
                            }
                        }
                    }
                }
                else
                {
                    UtilsMessageBox.messageBoxInformation(loResultado.isMensagemRetorno);
                }
            }
            catch (Exception ex)
            {
                this.exibirMensagemErro("Ocorreu um erro ao gravar os dados da janela. Erro: " + ex.Message);
                UtilsCW.EscreveErro("Erro durante execução do método gravarDadosJanela(): " + ex.Message);
            }

            return lbSucessoGravar;
        }

        #endregion

        #region Carregar dados
        protected override bool carregarDados()
        {
            // The single | runs all six loaders even after one fails. Several of them return true
            // after catching their own error, so this branch is taken whenever no exception
            // escapes.
            if (this.carregarDadosGuiaGeral() | this.carregarDadosGuiaInicializacao() | this.carregarDadosGuiaConexao() | this.carregarDadosGuiaDownloadXMLA3() | this.carregarDadosGuiaHistorico() | this.carregarDadosGuiaComunicacao())
            {
                this.iucBotoesIniciarParar.setBotoesIniciarParar(true, false);
                this.iControleAplicacao.defineBuscaEscritorioTelaAlterada(true);

                // Station data is read here and later used by salvarDadosEstacao.
                this.iDadosEstacaoVinculada = this.iControleAplicacao.iControleBancoCW.getDadosGEComunicadorWebProcesso();
                return true;
            }

            return false;
        }

        protected override bool recarregarDados()
        {
            // Simply repeats carregarDados and returns its result.
            if (this.carregarDados())
            {
                return true;
            }

            return false;
        }

        private bool carregarDadosGuiaGeral()
        {
            string lsCodigoIdentificador = "";

            try
            {
                // A missing configuration row is replaced by a default object, so the controls
                // still load.
                this.iDadosGEConsultaWebServiceFederal = this.iControleAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLio();
                if (this.iDadosGEConsultaWebServiceFederal == null)
                {
                    this.iDadosGEConsultaWebServiceFederal = new DadosGEConsultaWebServiceBelmeLio();
                }

                this.iucHorarioDownloadNotasUserControl.carregarDadosHorariosDownloadNotas(this.iDadosGEConsultaWebServiceFederal.horarioDownloadXML, UtilsCW.converteTimeSpanParaDateTime(this.iDadosGEConsultaWebServiceFederal.horarioDownloadXMLInicio), UtilsCW.converteTimeSpanParaDateTime(this.iDadosGEConsultaWebServiceFederal.horarioDownloadXMLFim));
                this.iucHorarioEnvioNotasUserControl.carregarDadosHorariosEnvioManifestacoesBoxeEmail(this.iDadosGEConsultaWebServiceFederal.envioBoxe, UtilsCW.converteTimeSpanParaDateTime(this.iDadosGEConsultaWebServiceFederal.horarioEnvioBoxeInicio), UtilsCW.converteTimeSpanParaDateTime(this.iDadosGEConsultaWebServiceFederal.horarioEnvioBoxeFim), this.iDadosGEConsultaWebServiceFederal.emailRetorno);

                // A stored identifier is shown only when it is non-blank after trimming, and it
                // then locks the identification control so it cannot be edited.
                if (this.iDadosGEConsultaWebServiceFederal.codigoIdentificador != null)
                {
                    lsCodigoIdentificador = this.iDadosGEConsultaWebServiceFederal.codigoIdentificador.Trim();
                }

                if (!string.IsNullOrEmpty(lsCodigoIdentificador))
                {
                    this.iucIdentificacaoEscritorioUserControl.setTextoIdentificacaoEscritorio(this.iDadosGEConsultaWebServiceFederal.codigoIdentificador);
                    this.iucIdentificacaoEscritorioUserControl.GetCampoTexto().Text = this.iDadosGEConsultaWebServiceFederal.codigoIdentificador;
                    this.iucIdentificacaoEscritorioUserControl.desabilitarControles();
                }
            }
            catch (Exception e)
            {
                this.exibirMensagemErro("Ocorreu um erro ao carregar os dados da guia Geral. Erro: " + e.Message + ".");
                UtilsCW.EscreveErro("Erro durante execução do método carregarDadosGuiaGeral(): " + e.Message);
                return false;
            }

            return true;
        }

        private bool carregarDadosGuiaInicializacao()
        {
            try
            {
                // Reads the configuration again instead of reusing the object loaded for the Geral
                // tab.
                this.iDadosGEConsultaWebServiceFederal = this.iControleAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLio();
                if (this.iDadosGEConsultaWebServiceFederal == null)
                {
                    this.iDadosGEConsultaWebServiceFederal = new DadosGEConsultaWebServiceBelmeLio();
                }

                this.iucInicializacaoTipo.setTipoInicializacao(this.iDadosGEConsultaWebServiceFederal.tipoInicializacao);
            }
            catch (Exception e)
            {
                this.exibirMensagemErro("Ocorreu um erro ao carregar os dados da guia Inicialização. Erro: " + e.Message + ".");
                UtilsCW.EscreveErro("Erro durante execução do método carregarDadosGuiaInicializacao(): " + e.Message);
                return false;
            }

            return true;
        }

        private bool carregarDadosGuiaConexao()
        {
            // Has no try block, so a database exception here reaches the caller of carregarDados.
            this.iDadosGEConsultaWebServiceFederal = this.iControleAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLio();
            if (this.iDadosGEConsultaWebServiceFederal != null)
            {
                this.iucConfiguracaoProxy.setConfiguracao(UtilsCW.converteStringParaBoolean(this.iDadosGEConsultaWebServiceFederal.configurarProxy), this.iDadosGEConsultaWebServiceFederal.enderecoProxy, this.iDadosGEConsultaWebServiceFederal.portaProxy, this.iDadosGEConsultaWebServiceFederal.usuarioProxy, this.iDadosGEConsultaWebServiceFederal.senhaProxy);
                this.iucConfiguracaoRecebimentoEscritorio.definirValores(UtilsCW.converteStringParaBoolean(this.iDadosGEConsultaWebServiceFederal.desativarUpnp), this.iDadosGEConsultaWebServiceFederal.numeroPortaConexoesEntrada.ToString());
            }
            else
            {
                // Without a stored configuration, UPnP defaults to enabled and the incoming port
                // to 30000. The proxy control is left untouched.
                this.iucConfiguracaoRecebimentoEscritorio.definirValores(false, "30000");
            }

            return true;
        }

        private bool carregarDadosGuiaDownloadXMLA3()
        {
            // The A3 grid is not loaded in the local regime. Errors are shown and logged, and the
            // method returns true in every case.
            if (!UtilsCW.isRegimeExecutaLocal())
            {
                try
                {
                    using (DataTable ldtQuery = this.iControleAplicacao.iControleBancoCW.executeQuery(this.iucDataGridDownloadXMLA3.getInstrucaoSQLQuery(), "EFIMPORTADOR_XML_BELMELIO"))
                    {
                        this.iucDataGridDownloadXMLA3.setDadosDataGridDownloadXMLA3(ldtQuery);
                    }
                }
                catch (Exception e)
                {
                    this.exibirMensagemErro("Erro ao carregar a guia do download do XML A3 na janela principal. Erro: " + e.Message);
                    UtilsCW.EscreveErro("Erro durante execução do método carregarDadosGuiaDownloadXMLA3(): " + e.Message);
                }
            }
            return true;
        }

        private bool carregarDadosGuiaHistorico()
        {
            try
            {
                using (DataTable ldtQuery = this.iControleAplicacao.iControleBancoCW.executeQuery(this.iucDataGridHistorico.getInstrucaoSQLQuery(), "EFIMPORTADOR_XML_BELMELIO"))
                {
                    this.iucDataGridHistorico.setDadosGridHistorico(ldtQuery);
                }

                // The history grid decides through getRetornoHabilitarGuia whether its tab can be
                // selected.
                this.itbGuiaHistorico.setHabilitada(this.iucDataGridHistorico.getRetornoHabilitarGuia());
            }
            catch (Exception e)
            {
                this.exibirMensagemErro("Erro ao carregar o histórico na janela principal. Erro: " + e.Message);
                UtilsCW.EscreveErro("Erro durante execução do método carregarDadosGuiaHistorico(): " + e.Message);
            }
            return true;
        }

        private bool carregarDadosGuiaComunicacao()
        {
            DataTable ldtQuery = null;

            int liLinhaSelecionada = 0;
            int liScrollRow = 0;

            try
            {
                // Saves the scroll position and the current row of the communication grid before
                // reloading, so the user keeps their place.
                if (this.iucDataGridComunicacao.getInstrucaoSQLQuery().Rows.Count > 0)
                {
                    liScrollRow = this.iucDataGridComunicacao.getInstrucaoSQLQuery().FirstDisplayedScrollingRowIndex;

                    DataGridViewRow loSelectedRow = this.iucDataGridComunicacao.getInstrucaoSQLQuery().CurrentRow;

                    if (loSelectedRow != null)
                    {
                        liLinhaSelecionada = loSelectedRow.Index;
                    }
                }

                using (ldtQuery = this.iControleAplicacao.iControleBancoCW.executeQuery(this.iucDataGridComunicacao.getInstrucaoSQL(), "GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO"))
                {
                    this.iucDataGridComunicacao.setDadosGridComunicacao(ldtQuery);

                    // The place is restored only for a row index above 0 that still exists. For
                    // example, row 5 with scroll 3 is restored after a reload of 10 rows but not
                    // after a reload of 4. Row 0 needs no restore.
                    if (liLinhaSelecionada > 0 && liLinhaSelecionada < iucDataGridComunicacao.getInstrucaoSQLQuery().Rows.Count)
                    {
                        this.iucDataGridComunicacao.getInstrucaoSQLQuery().FirstDisplayedScrollingRowIndex = liScrollRow;
                        this.iucDataGridComunicacao.getInstrucaoSQLQuery().CurrentCell = this.iucDataGridComunicacao.getInstrucaoSQLQuery().Rows[liLinhaSelecionada].Cells[0];
                    }
                }
            }
            catch (Exception e)
            {
                this.exibirMensagemErro("Erro ao carregar a comunicação na janela principal. Erro: " + e.Message);
                UtilsCW.EscreveErro("Erro durante execução do método carregarDadosGuiaComunicacao(): " + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Método para recarregar Guias
        /// </summary>
        public override bool recarregarGuiasAtualizaveis()
        {
            try
            {
                // Only the A3 download tab is refreshed here, and only with a database connection.
                // Any exception is shown, logged and turned into false.
                if (AplicacaoCW.IsConectadoBancoDados() && this.recarregarGuiaDownloadXMLA3())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                UtilsMessageBox.messageBoxErro(e.Message);
                UtilsCW.EscreveErro("Erro durante execução do método recarregarGuiasAtualizaveis(): " + e.Message);
            }
            return false;
        }

        public bool recarregarGuiaDownloadXMLA3()
        {
            try
            {
                // Because carregarDadosGuiaDownloadXMLA3 returns true, the result depends only on
                // the database connection flag.
                if (AplicacaoCW.IsConectadoBancoDados() && this.carregarDadosGuiaDownloadXMLA3())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                UtilsMessageBox.messageBoxErro(e.Message);
                UtilsCW.EscreveErro("Erro durante execução do método recarregarGuiaDownloadXMLA3(): " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Método para recarregar a guia Histórico
        /// </summary>
        public override bool recarregarGuiaHistorico()
        {
            try
            {
                // Refreshes the history tab only while connected. Any exception is shown, logged
                // and gives false.
                if (AplicacaoCW.IsConectadoBancoDados() && this.carregarDadosGuiaHistorico())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                UtilsMessageBox.messageBoxErro(e.Message);
                UtilsCW.EscreveErro("Erro durante execução do método recarregarGuiaHistorico(): " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Método para recarregar a guia Comunicação
        /// </summary>
        public override bool recarregarGuiaComunicacao()
        {
            try
            {
                // Refreshes the communication grid only while connected, and it keeps its scroll
                // position and current row.
                if (AplicacaoCW.IsConectadoBancoDados() && this.carregarDadosGuiaComunicacao())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                UtilsMessageBox.messageBoxErro(e.Message);
                UtilsCW.EscreveErro("Erro durante execução do método recarregarGuiaComunicacao(): " + e.Message);
            }

            return false;
        }
        #endregion

        protected override bool algumaEmpresaConfigurada()
        {
            int liQuantidade = 0;

            // In the local regime every start check passes without a query.
            if (UtilsCW.isRegimeExecutaLocal())
            {
                return true;
            }

            // Counts companies marked for web service import that are not inactive, have UEFI_EMP
            // = 1 and a non-blank CGCE_EMP. Any exception gives 0, and so false.
            String lsSQL = @"SELECT COUNT(1)
                   FROM BETHADBA.EFIMPORTADOR_XML_BELMELIO AS EFIMPORTADOR_XML_BELMELIO INNER JOIN
  		                  BETHADBA.GEEMPRE AS GEEMPRE 
		                  ON (GEEMPRE.CODI_EMP = EFIMPORTADOR_XML_BELMELIO.CODI_EMP)
                  WHERE EFIMPORTADOR_XML_BELMELIO.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND
		                  GEEMPRE.STAT_EMP <> 'I' AND
                          GEEMPRE.UEFI_EMP = 1 AND
                          TRIM(COALESCE(GEEMPRE.CGCE_EMP,'')) <> ''";

            try
            {
                using (DataTable ldtQuery = this.iControleAplicacao.iControleBancoCW.executeQuery(lsSQL, "EFIMPORTADOR_XML_BELMELIO"))
                {
                    if (ldtQuery != null)
                    {
                        liQuantidade = Convert.ToInt32(ldtQuery.Rows[0][0]);
                    }
                }
            }
            catch (Exception e)
            {
                liQuantidade = 0;
                UtilsCW.EscreveErro("Erro durante execução do método algumaEmpresaConfigurada(): " + e.Message);
            }

            return liQuantidade > 0;
        }

        private List<string> getCodigosEmpresasSCSemCertificadoContador()
        {
            List<string> laCodigos = new List<string>();

            if (UtilsCW.isRegimeExecutaLocal())
            {
                return laCodigos;
            }

            // Selects companies that are not inactive, in state SC, marked for NFC-e output
            // import. Each one whose contador (CODI_CON) has no certificate record adds its
            // CODI_EMP to the list.
            String lsSQL = @"SELECT GEEMPRE.CODI_EMP, GEEMPRE.CODI_CON
                   FROM BETHADBA.EFIMPORTADOR_XML_BELMELIO AS EFIMPORTADOR_XML_BELMELIO INNER JOIN
		                  BETHADBA.GEEMPRE AS GEEMPRE
		                  ON (GEEMPRE.CODI_EMP = EFIMPORTADOR_XML_BELMELIO.CODI_EMP)
                  WHERE EFIMPORTADOR_XML_BELMELIO.IMPORTAR_NFCE_VIA_WEB_SERVICE_SAIDA = 'S' AND
		                  GEEMPRE.STAT_EMP <> 'I' AND
                          GEEMPRE.ESTA_EMP = 'SC'";

            try
            {
                using (DataTable ldtQuery = this.iControleAplicacao.iControleBancoCW.executeQuery(lsSQL, "EFIMPORTADOR_XML_BELMELIO"))
                {
                    if (ldtQuery != null)
                    {
                        foreach (DataRow dtRow in ldtQuery.Rows)
                        {
                            int liCodigoCon = Convert.ToInt32(dtRow["CODI_CON"]);
                            if (this.iControleAplicacao.iControleBancoCW.getDadosGECertificadosDigitaisDoContador(liCodigoCon) == null)
                            {
                                laCodigos.Add(dtRow["CODI_EMP"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, so the codes collected before the failure are still
                // returned.
                UtilsCW.EscreveErro("Erro durante execução do método getCodigosEmpresasSCSemCertificadoContador(): " + e.Message);
            }

            return laCodigos;
        }

        private void avisarEmpresasSCSemCertificadoContador()
        {
            // Quotes each code and joins all but the last with ", ", then adds " e " and the last
            // one. For ["10","20","30"] the text is "10", "20" e "30", each in quotes, while a
            // single ["7"] skips the " e " because the joined part is empty.
            var codigosSemCertificadoContador = this.getCodigosEmpresasSCSemCertificadoContador();
            if (codigosSemCertificadoContador.Count > 0)
            {
                String msg = String.Join(", ", codigosSemCertificadoContador.Take(codigosSemCertificadoContador.Count - 1).Select(c => "\"" + c + "\""));
                if (msg.Length > 0)
                {
                    msg += " e ";
                }
                msg += "\"" + codigosSemCertificadoContador.Last() + "\"";

                UtilsMessageBox.messageBoxInformation("Certificado digital do contador não configurado para as empresas " + msg + ". As Notas Fiscais de Consumidor Eletrônica (NFC-e) não serão baixadas para essas empresas.");
            }
        }

        /// <summary>
        /// Valida se o processo pode ser inicializado
        /// </summary>
        /// <returns>Retorna se a validação foi realizada com sucesso</returns>
        private Retorno validarDadosEstacao()
        {
            Retorno loRetorno = new Retorno();

            try
            {
                // Starting is allowed with no station record, with situacaoProcesso 0, or when the
                // last alive stamp is over a minute old. For example, an alive stamp of 10:00
                // blocks a start at 10:00:30 but allows one at 10:02.
                DadosProcesso loDadosEstacao = this.iControleAplicacao.iControleBancoCW.getDadosProcesso();
                if (loDadosEstacao != null)
                {
                    if (loDadosEstacao.situacaoProcesso == 0 || loDadosEstacao.dataHoraAlive.AddMinutes(1) < DateTime.Now)
                    {
                        loRetorno.ibSucesso = true;
                    }
                    else
                    {
                        loRetorno = UtilsCW.montaRetornoFalha("Não é possível iniciar pois o processo de importação já está sendo executado em outra estação.");
                    }
                }
                else
                {
                    loRetorno.ibSucesso = true;
                }
            }
            catch (Exception e)
            {
                // Any exception becomes a failed Retorno carrying the exception and is logged,
                // which blocks the start.
                loRetorno = UtilsCW.montaRetornoFalha(e);
                UtilsCW.EscreveErro("Erro durante execução do método validarDadosEstacao(): " + e.Message);
            }
            
            return loRetorno;
        }

        /// <summary>
        /// Salva os dados da estação e usuário que esta utilizando a aplicação
        /// </summary>
        private bool salvarDadosEstacao()
        {
            Retorno loRetorno = new Retorno();
            
            // Saves only while the process runs, writing this machine's name into the station
            // record. Otherwise the result is the success flag of a newly built Retorno.
            if (ControleAplicacao.isCorrendoEscritorio())
            {
                try
                {
                    if (this.iDadosEstacaoVinculada == null)
                    {
                        this.iDadosEstacaoVinculada = new DadosProcesso();
                    }

                    this.iDadosEstacaoVinculada.nomeEstacao = System.Environment.MachineName;

                    this.iControleAplicacao.iControleBancoCW.salvarDadosGEComunicadorWebProcesso(this.iDadosEstacaoVinculada);

                    loRetorno.ibSucesso = true;
                }
                catch (Exception e)
                {
                    loRetorno = UtilsCW.montaRetornoFalha(e);
                    UtilsCW.EscreveErro("Erro durante execução do método salvarDadosEstacao(): " + e.Message);
                }
            }
            
            return loRetorno.ibSucesso;
        }

        /// <summary>
        /// Evento lançado ao clicar sobre um título de GuiaControlada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itcTabControlPrincipal_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Cancels selection of a tab whose TabPageExtendida flag is disabled, so locked tabs
            // cannot be opened even though their headers stay visible.
            if (!((TabPageExtendida)e.TabPage).getHabilitada())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Evento invocado ao desenhar um cabeçalho de GuiaControlada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itcTabControlPrincipal_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Centers each header in its bounds using the tab's own header colour. For example, a
            // width of 100 and text 60 wide start at Left + 20, and the vertical offset adds 1
            // pixel. The text is measured with e.Font but drawn with the tab's Font.
            TabPage loTabPerformar = this.itcTabControlPrincipal.TabPages[e.Index];

            using (SolidBrush loBrush = new SolidBrush(((TabPageExtendida)this.itcTabControlPrincipal.TabPages[e.Index]).getCorFonteCabecalho()))
            {
                SizeF loTamanhoFonteCabecalho = e.Graphics.MeasureString(loTabPerformar.Text, e.Font);
                e.Graphics.DrawString(loTabPerformar.Text, loTabPerformar.Font, loBrush, e.Bounds.Left + (e.Bounds.Width - loTamanhoFonteCabecalho.Width) / 2, e.Bounds.Top + (e.Bounds.Height - loTamanhoFonteCabecalho.Height) / 2 + 1);
            }
        }

        protected override void setGreenSystemTrayIcon()
        {
            this.iFormPrincipal.setBlueSystemTrayIcon();
        }

        protected override void setGraySystemTrayIcon()
        {
            this.iFormPrincipal.setGraySystemTrayIcon();
        }

        public override FormPrincipal getFormPrincipal()
        {
            return this.iFormPrincipal;
        }

        /// <summary>
        /// Método para pegar as conexões do regedit
        /// </summary>
        /// <returns>String</returns>
        public static string[] getTodasConexoesODBC()
        {
            // Collects data source names from the machine-wide key and then from the per-user key,
            // keeping only entries whose driver string equals one of the listed driver names. A
            // missing key or read error is swallowed, and a name present in both keys is added
            // twice.
            List<string> laConexoes = new List<string>();

            try
            {
                using (Microsoft.Win32.RegistryKey loKeyReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources"))
                {
                    foreach (string lsName in loKeyReg.GetValueNames())
                    {
                        if (Utils.compararString(loKeyReg.GetValue(lsName).ToString(), "SQL Anywhere 16") == 0 ||
                            Utils.compararString(loKeyReg.GetValue(lsName).ToString(), "SQL Anywhere 17") == 0 ||
                            Utils.compararString(loKeyReg.GetValue(lsName).ToString(), "Sybase SQL Anywhere 5.0") == 0 ||
                            Utils.compararString(loKeyReg.GetValue(lsName).ToString(), "Adaptive Server Anywhere 6.0") == 0 ||
                            Utils.compararString(loKeyReg.GetValue(lsName).ToString(), "Adaptive Server Anywhere 7.0") == 0 ||
                            Utils.compararString(loKeyReg.GetValue(lsName).ToString(), "Adaptive Server Anywhere 9.0") == 0)
                        {
                            laConexoes.Add(lsName);
                        }
                    }
                }
            }
            catch
            {
            }

            try
            {
                using (Microsoft.Win32.RegistryKey loKeyRegUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources"))
                {
                    foreach (string lsName in loKeyRegUser.GetValueNames())
                    {
                        if (Utils.compararString(loKeyRegUser.GetValue(lsName).ToString(), "SQL Anywhere 16") == 0 ||
                            Utils.compararString(loKeyRegUser.GetValue(lsName).ToString(), "SQL Anywhere 17") == 0 ||
                            Utils.compararString(loKeyRegUser.GetValue(lsName).ToString(), "Sybase SQL Anywhere 5.0") == 0 ||
                            Utils.compararString(loKeyRegUser.GetValue(lsName).ToString(), "Adaptive Server Anywhere 6.0") == 0 ||
                            Utils.compararString(loKeyRegUser.GetValue(lsName).ToString(), "Adaptive Server Anywhere 7.0") == 0 ||
                            Utils.compararString(loKeyRegUser.GetValue(lsName).ToString(), "Adaptive Server Anywhere 9.0") == 0)
                        {
                            laConexoes.Add(lsName);
                        }
                    }
                }
            }
            catch
            {
            }

            return laConexoes.ToArray();
        }
    }

}
