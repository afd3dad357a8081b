/*
 * Runs the main window of the client-side NF-e importer. It builds the tab pages and their user
 * controls, wires their events, fills them from the local database, validates and saves edits, and
 * starts or stops the download process. Most methods override ControleTelaBusca members. Every
 * control field stays null until its criarGuia method creates it, so criarGuias must run before
 * carregarEventHandlers, the loaders or the validators. Company edits stay in ioListaEmpresas and
 * isListaEmpresasRemover and reach the database only in
 * definirDadosClasseEFImportadorXMLBelmeLioCliente. The shared flag read through
 * FuncoesBuscaNFe.getServicoEstaParado decides which tabs and buttons are enabled.
 */
using ComunicadorWeb.UserControles.Busca.Modelos;
using ComunicadorWeb.WebServiceFederal.Escritorio.UserControls;
using ComunicadorWeb.WebServiceFederal.Escritorio;
using ComunicadorWeb.WebServiceFederal.Cliente.Configuracao;
using UCInicializacaoTipo = ComunicadorWeb.UserControles.Busca.QuadroInicializacaoTipo;
using UCConexaoBanco = ComunicadorWeb.UserControles.Busca.QuadroConexaoBanco;
using Microsoft.Win32;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComunicadorWeb.Controles.Busca.Cliente {
    public class ControleTelaBuscaCliente : ControleTelaBusca {
        /// <summary>
        /// Application controller passed to the constructor. It supplies the database access object
        /// (iControleBancoCW), the connection and the authorization and auto-start flags used
        /// throughout this class.
        /// </summary>
        private ControleAplicacao iControleAplicacao;
        /// <summary>
        /// Created in the constructor. It is the form this controller shows and hides, the owner of
        /// the tray icon, and the source of the Save/Close/End button strip.
        /// </summary>
        private FormPrincipal iFormPrincipal;
        private TabControl itcTabControlPrincipal;
        private TabPage itbGuiaGeral;
        private TabPage itbGuiaConfiguracoes;
        private TabPage itbGuiaContador;
        private TabPage itbGuiaInicializacao;
        private TabPage itbGuiaConexao;
        private TabPage itbGuiaDownloadXMLA3;
        private TabPage itbGuiaHistorico;
        private TabPage itbGuiaComunicacao;
        /// <summary>
        /// Settings record for the window. Each carregarDadosGuia* method overwrites it with a
        /// fresh read from the database, and definirDadosClasseGEConsultaWebServiceFederal replaces
        /// it with a new record built from the controls before saving.
        /// </summary>
        private DadosGEConsultaWebServiceBelmeLioCliente iDadosGEConsultaWebServiceFederalCliente;
        private UCBotoesGravarFecharEncerrar iucBotoesGravarFecharEncerrar;
        private ControleTelaBuscaEscritorioHistorico iControleTelaBuscaEscritorioHistorico;
        private ControleTelaBuscaEscritorioErros iControleTelaBuscaEscritorioErros;
        private ControleTelaBuscaConfiguracao iControleTelaBuscaConfiguracao;
        private UCHorarioDownloadNotasCliente iucHorarioDownloadNotasUserControl;
        private UCHorarioEnvioNotasCliente iucHorarioEnvioNotasUserControl;
        private UCConfiguracaoCliente iucConfiguracaoCliente;
        private UCBotoesIncluirExcluirLinha iucBotoesIncluirExcluirLinhaConfiguracao;
        private UCInicializacaoTipo iucInicializacaoTipo;
        private UCBotoesIniciarParar iucBotoesIniciarParar;
        private UCDataGrid iucDataGridConfiguracoes;
        /// <summary>
        /// In-memory company list shown in the Configurações grid. It is read from the database
        /// only while null, is edited by Excluir and replaced after the configuration screen saves,
        /// and is written back only by definirDadosClasseEFImportadorXMLBelmeLioCliente.
        /// </summary>
        private List<DadosEFImportadorXMLBelmeLioCliente> ioListaEmpresas;
        /// <summary>
        /// Unlike the other controls it is created at construction and never placed on a tab here.
        /// It exists so getQuadroConexaoBanco and focarCampoConexao always have an instance to
        /// return.
        /// </summary>
        private UCConexaoBanco iucConexaoBanco = new UCConexaoBanco();
        private UCContador iucContador;
        private UCConfiguracaoProxy iucConfiguracaoProxy;
        private UCBotaoTextarConexao iucBotaoTextarConexao;
        private UCDataGridDownloadXMLA3 iucDataGridDownloadXMLA3;
        private UCDataGridHistorico iucDataGridHistorico;
        /// <summary>
        /// Public, unlike the other controls, so code outside this class can reach the
        /// communication grid directly.
        /// </summary>
        public UCDataGridComunicacao iucDataGridComunicacao;

        public override void inicializar() {
            base.inicializar();
        }

        /// <summary>
        /// CNPJs removed from the grid but not yet deleted from the database. The list is drained
        /// and cleared when the company data is saved.
        /// </summary>
        private List<string> isListaEmpresasRemover = new List<string>();

        /// <summary>
        /// Only stores the controller and creates the form. No tabs or controls exist until
        /// criarGuias runs.
        /// </summary>
        public ControleTelaBuscaCliente(ControleAplicacao aControleAplicacao) {
            iControleAplicacao = aControleAplicacao;
            iFormPrincipal = new FormPrincipal();

        }

        protected override System.Windows.Forms.Form getFormControlado() {
            return iFormPrincipal;
        }

        /// <summary>
        /// Hides the window instead of closing it and shows the tray balloon with a 5000 ms
        /// timeout.
        /// </summary>
        protected override void minimizarBandeja() {
            esconderForm();
            iFormPrincipal.getSystemTrayIcon().ShowBalloonTip(5000);

        }

        /// <summary>
        /// Returns true unconditionally, so in validarGuiaGeral the send-window checks depend only
        /// on the send option in iucHorarioEnvioNotasUserControl.
        /// </summary>
        private bool isAlgumaEmpresaUsaBoxE() {
            return true;
        }

        protected override ControleAplicacao getControleAplicacao() {
            return iControleAplicacao;
        }

        public override UCInicializacaoTipo getQuadroInicializacaoTipo() {
            return iucInicializacaoTipo;
        }

        public override UCConexaoBanco getQuadroConexaoBanco() {
            return iucConexaoBanco;
        }

        /// <summary>
        /// Needs criarGuiaGeral to have created the download-schedule control, otherwise this
        /// throws NullReferenceException.
        /// </summary>
        protected override void defineFocoInicial() {
            iucHorarioDownloadNotasUserControl.Focus();
        }

        /// <summary>
        /// Subscribes to events of controls built in criarGuias, so it must run after them. Each
        /// call adds the handlers again, so a second call would make every handler fire twice.
        /// </summary>
        protected override void carregarEventHandlers() {
            iFormPrincipal.KeyDown += new KeyEventHandler(onTeclouEscTela);
            iFormPrincipal.KeyPress += new KeyEventHandler(onTeclouEnterTela);
            iFormPrincipal.FormClosing += new FormClosingEventHandler(onClicouFechar);

            iucBotoesIncluirExcluirLinhaConfiguracao.BotaoClicouIncluir += new EventHandler(onConfiguracaoClicouBotaoIncluir);
            // Two handlers on the same event run in subscription order, so the row is removed and
            // the grid refreshed before habilitaBotaoGravar enables Save.
            iucBotoesIncluirExcluirLinhaConfiguracao.BotaoClicouExcluir += new EventHandler(onConfiguracaoClicouBotaoExcluir);
            iucBotoesIncluirExcluirLinhaConfiguracao.BotaoClicouExcluir += new EventHandler(onAlterouValorHabilitaBotaoGravar);

            iucBotoesGravarFecharEncerrar.BotaoClicouEncerrar += new EventHandler(onClicouBotaoEncerrar);
            iucBotoesGravarFecharEncerrar.BotaoClicouGravar += new EventHandler(onClicouBotaoGravar);
            iucBotoesGravarFecharEncerrar.BotaoClicouFechar += new EventHandler(onClicouBotaoFechar);

            // The Start/Stop control takes its handlers through methods instead of exposing events
            // for +=.
            iucBotoesIniciarParar.new_EventClicouIniciar(new EventHandler(onBotaoIniciarClick));
            iucBotoesIniciarParar.new_EventClicouParar(new EventHandler(onBotaoPararClick));
            iucDataGridDownloadXMLA3.new_EventClickBaixarXMLsA3 += new EventHandler(onBotaoBaixarXMLsA3Click);

            iucBotaoTextarConexao.EventClicouTestarConexao += new EventHandler(onclicouBotaoTestarConexao);

            // Each change in the schedule, startup, proxy or client controls goes through
            // onAlterouValorHabilitaBotaoGravar, which enables Save and locks Start/Stop until the
            // change is saved.
            iucHorarioDownloadNotasUserControl.Horario_Collapsed += new EventHandler(onAlterouValorHabilitaBotaoGravar);

            iucHorarioEnvioNotasUserControl.Horario_Collapsed += new EventHandler(onAlterouValorHabilitaBotaoGravar);
            iucInicializacaoTipo.Inicializacao_Tipo_Alterado += new EventHandler(onAlterouValorHabilitaBotaoGravar);
            iucConfiguracaoProxy.Configuracao_Proxy_Alterado += new EventHandler(onAlterouValorHabilitaBotaoGravar);
            iucConfiguracaoCliente.Configuracao_Cliente_Alterado += new EventHandler(onAlterouValorHabilitaBotaoGravar);

            iucDataGridHistorico.new_EventClicouBotaoHistorico += new EventHandler(onGridHistoricoClicouBotaoHistorico);
            iucDataGridHistorico.new_EventClicouBotaoErros += new EventHandler(onGridHistoricoClicouBotaoErros);

            iucDataGridConfiguracoes.new_EventClicouBotaoGrid += new EventHandler(onGridConfiguracoesClicouBotaoEmpresa);

            // The tabs are owner-drawn (DrawMode is set in criarGuiasBuscaNFeCliente), so DrawItem
            // must paint every header. Selecting blocks entry into pages whose EnabledCW is false.
            itcTabControlPrincipal.DrawItem += new DrawItemEventHandler(itcTabControlPrincipal_DrawItem);
            itcTabControlPrincipal.Selecting += new TabControlCancelEventHandler(itcTabControlPrincipal_Selecting);
        }

        /// <summary>
        /// Unless ibEncerrou is set, the close is cancelled and the window goes to the tray
        /// instead. The title-bar close button alone therefore never ends the application.
        /// </summary>
        private void onClicouFechar(object sender, FormClosingEventArgs e) {
            if (!ibEncerrou) {
                e.Cancel = true;
                minimizarBandeja();
            }
        }

        private void onTeclouEscTela(object sender, KeyEventArgs e) {
            minimizarBandeja();
        }

        private void onTeclouEnterTela(object sender, KeyEventArgs e) {
            of_simula_tab(e);
        }

        /// <summary>
        /// Marks the key as handled so the control does not process it, then queues a TAB keystroke
        /// so focus moves to the next control.
        /// </summary>
        private void of_simula_tab(KeyEventArgs e) {
            e.SuppressKeyPress = true;
            SendKeys.Send("{TAB}");
        }

        private void onAlterouValorHabilitaBotaoGravar(object sender, EventArgs e) {
            habilitaBotaoGravar();
        }

        /// <summary>
        /// Save is enabled only when the controller reports changes as authorized. Start and Stop
        /// are disabled in every case and stay off until a successful save in onClicouBotaoGravar,
        /// a load, or a start re-enables them.
        /// </summary>
        public void habilitaBotaoGravar() {
            if (iControleAplicacao.isAlteracaoAutorizada()) {
                iucBotoesGravarFecharEncerrar.getBotaoGravar().EnabledCW = true;
            }
            iucBotoesIniciarParar.setBotoesPararEnabled(false, false);
        }

        /// <summary>
        /// gravar (base class) returns whether the save succeeded. Start is re-enabled, with Stop
        /// off, only when it succeeded and getServicoEstaParado returns false.
        /// </summary>
        protected void onClicouBotaoGravar(object sender, EventArgs e) {
            if (gravar()) {
                if (!FuncoesBuscaNFe.getServicoEstaParado()) {
                    iucBotoesIniciarParar.setBotoesPararEnabled(true, false);
                }
            }
        }

        /// <summary>
        /// When getServicoEstaParado returns true the window hides immediately. Otherwise the user
        /// must confirm a yes/no question first, and answering no leaves the window open.
        /// </summary>
        protected void onClicouBotaoFechar(object sender, EventArgs e) {
            if (FuncoesBuscaNFe.getServicoEstaParado()) {
                minimizarBandeja();
            } else {
                if (UtilsUI.ShowMessageBoxQuestion("A importação de NF-e via Busca - NF-e não foi ativada. Deseja fechar mesmo assim?", "Atenção", MessageBoxIcon.Question)) {
                    minimizarBandeja();
                }
            }
        }

        protected void onClicouBotaoEncerrar(object sender, EventArgs e) {
            of_encerrar();
        }

        /// <summary>
        /// Installed in criarGuiaInicializacao as the Start/Stop control's validation delegate. It
        /// accepts both directions without checks.
        /// </summary>
        private bool ValidacaoIniciarParar(bool abIniciar) {
            return true;
        }

        protected override void setInicializacaoTipo(bool abHabilitaInicializacaoTipo) {
            if (abHabilitaInicializacaoTipo) {
                ((UCInicializacaoTipo)iucInicializacaoTipo).habilitaInicializacaoTipo();
            } else {
                ((UCInicializacaoTipo)iucInicializacaoTipo).deabilitaInicializacaoTipo();
            }
        }

        /// <summary>
        /// Only the combination (false, false) also disables the A3 download, Configurações,
        /// Conexão and Geral tabs. Any other combination leaves tab states as they were, and
        /// setGuias re-derives them later.
        /// </summary>
        protected override void setBotoesParar(bool abHabilitaBotaoIniciar, bool abHabilitaBotaoParar) {
            iucBotoesIniciarParar.setBotoesPararEnabled(abHabilitaBotaoIniciar, abHabilitaBotaoParar);
            if ((abHabilitaBotaoIniciar == false) && (abHabilitaBotaoParar == false)) {
                itbGuiaDownloadXMLA3.EnabledCW = false;
                itbGuiaConfiguracoes.EnabledCW = false;
                itbGuiaConexao.EnabledCW = false;
                itbGuiaGeral.EnabledCW = false;
            }
        }

        /// <summary>
        /// Does nothing while getServicoEstaParado returns false. UI updates go through
        /// BeginInvoke, so they are queued to each control's thread and run in the order queued,
        /// after this method has continued. The process is stopped first (threads ended, startup
        /// type unlocked, Start enabled). A message containing "TIMER" has that marker removed and
        /// is asked as a question. An answer of 1 restarts the threads, and the queued calls that
        /// follow leave startup type locked and only Stop enabled. Tab states are then re-derived.
        /// A message containing "APENAS_INTERROMPER_PROCESSO" stops silently. Any other message is
        /// shown as a warning.
        /// </summary>
        public override void onCallMessageboxAsync(object sender, MessageboxAsyncEventArgs e) {
            if (!FuncoesBuscaNFe.getServicoEstaParado()) {
                return;
            }
            iucBotoesIniciarParar.BeginInvoke(new setBotoesPararDelegate(this.setBotoesParar), new object[] { false, false });
            finalizarThreads();
            iucInicializacaoTipo.BeginInvoke(new setInicializacaoTipoDelegate(this.setInicializacaoTipo), new object[] { true });
            iucBotoesIniciarParar.BeginInvoke(new setBotoesPararDelegate(this.setBotoesParar), new object[] { true, false });

            if (e.getMensagem().Contains("TIMER")) {
                if (UtilsUI.ShowMessageBoxQuestion(e.getMensagem().Replace("TIMER", "")) == 1) {
                    iniciarThreads();
                    iucInicializacaoTipo.BeginInvoke(new setInicializacaoTipoDelegate(this.setInicializacaoTipo), new object[] { false });
                    iucBotoesIniciarParar.BeginInvoke(new setBotoesPararDelegate(this.setBotoesParar), new object[] { false, true });
                }
                itbGuiaDownloadXMLA3.BeginInvoke(new setGuiasDelegate(this.setGuias), new object[] { });
            }
            else if (e.getMensagem().Contains("APENAS_INTERROMPER_PROCESSO") == false) {
                UtilsUI.ShowMessageBoxWarn(e.getMensagem());
            }
        }

        /// <summary>
        /// The A3 download tab is enabled when getServicoEstaParado returns true, and
        /// Configurações, Conexão and Geral only when it returns false, so the two groups are never
        /// enabled together. Other tabs are not touched.
        /// </summary>
        protected override void setGuias() {
            itbGuiaDownloadXMLA3.EnabledCW = FuncoesBuscaNFe.getServicoEstaParado();
            itbGuiaConfiguracoes.EnabledCW = !FuncoesBuscaNFe.getServicoEstaParado();
            itbGuiaConexao.EnabledCW = !FuncoesBuscaNFe.getServicoEstaParado();
            itbGuiaGeral.EnabledCW = !FuncoesBuscaNFe.getServicoEstaParado();
        }
        
        /// <summary>
        /// With no company row in the database, an error is shown and only Start stays usable.
        /// Otherwise, when the automatic-update option is on, two notices are shown and the shared
        /// flag is cleared before iniciarDownload. In both of those cases the download starts.
        /// </summary>
        protected void onBotaoIniciarClick(object sender, EventArgs e) {
            if (!algumaEmpresaConfigurada()) {
                UtilsUI.ShowMessageBoxError("Não existe nenhuma empresa configurada para realizar o download de NF-e via Web Service. A importação de NF-e do BelmeLio não será inicializada.");
                iucBotoesIniciarParar.setBotoesPararEnabled(true, false);
            } else {
                if (FuncoesBuscaNFeCliente.getInstalarAutomaticamenteAtualizacaoBuscaNFeCliente75()) {
                    UtilsUI.ShowMessageBoxError("Caso o certificado digital da empresa utilizado para realizar o download das NF-es tenha sido instalado com a opção 'Ativar proteção de chaves privadas fortes. Se ativar esta opção, você será avisado todas as vezes que uma chave privada for usada por um aplicativo.' marcada, é necessário que o mesmo seja removido do computador e instalado novamente sem esta opção marcada.");
                    UtilsUI.ShowMessageBoxError("Serão baixadas as NF-es de entrada com emissão de até noventa dias anteriores a data atual. As NF-es somente serão baixadas após vinte e quatro horas da autorização de uso.");

                    FuncoesBuscaNFe.setServicoEstaParado(false);
                }
                iniciarDownload();
            }
        }

        /// <summary>
        /// The sender is expected to be the A3 grid. Its column 3 cell in the current row is the
        /// button cell, and the background worker starts only when that cell is enabled, so clicks
        /// on disabled rows do nothing.
        /// </summary>
        protected void onBotaoBaixarXMLsA3Click(object sender, EventArgs e) {
            DataGridView dgv = sender as DataGridView;
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)dgv.Rows[dgv.CurrentRow.Index].Cells[3];
            if (cell.Enabled == true) {
                inicializaBackGroundWorkerA3(sender, cell);
            }
        }

        /// <summary>
        /// Posts a type-11 XML request carrying the serial number to the primary server. A 200
        /// status gives code 1. Otherwise the registry flag from isConectouServidorPrincipal
        /// decides: if set, the result is -1 without trying further; if not, the secondary address
        /// is tried, giving 2 on 200 and -1 otherwise. The test button is disabled while this runs
        /// and re-enabled at both exits.
        /// </summary>
        protected void onclicouBotaoTestarConexao(object sender, EventArgs e) {
            int codigoRetorno = 0;
            string numeroSerie = "";
            string conteudoHTTP = "";
            string mensagemRetorno = "";
            string enderecoServidor = FuncoesUtilitarias.getEnderecoServidor(true);
            string mensagemErro = "Não foi possível acessar o servidor do Busca NF-e. Verifique se você está conectado a internet e se possui acesso ao seguinte endereço: " + enderecoServidor;

            bool lbConfigurarProxy = iucConfiguracaoProxy.getCheckBoxConfigurarProxy().Checked;
            ServicoComunicadorWeb.ComunicadorWeb.InternetCW InternetCW = new ServicoComunicadorWeb.ComunicadorWeb.InternetCW();
            // Disables the test button until the result is shown, so repeated clicks cannot start
            // overlapping tests.
            iucBotaoTextarConexao.setCheckEnabled(false);

            // Proxy data from the screen is applied only when the box is checked. A blank address,
            // or a port that ParseToInt turns into 0, ends the test with the error text plus a
            // period.
            if (lbConfigurarProxy) {
                int liPorta;
                liPorta = ServicoComunicadorWeb.CustomExtensions.ParseToInt(iucConfiguracaoProxy.getTextBoxPorta().Text);

                string lsUsuarioProxy = iucConfiguracaoProxy.getTextBoxUsuario().Text;
                string lsSenhaProxy = iucConfiguracaoProxy.getTextBoxSenha().Text;
                string lsEndereco = iucConfiguracaoProxy.getTextBoxEndereco().Text;


                if ((lsEndereco == "") || (liPorta == 0)) {
                    UtilsUI.ShowMessageBoxWarn(mensagemErro + ".");
                    iucBotaoTextarConexao.setCheckEnabled(true);
                    return;
                }

                if (lsUsuarioProxy == null) lsUsuarioProxy = "";
                if (lsSenhaProxy == null) lsSenhaProxy = "";

                InternetCW.setDadosProxy(lbConfigurarProxy, lsEndereco, liPorta, lsUsuarioProxy, lsSenhaProxy, "");
            }

            // Keeps only digits, then round-trips through Int64 to drop leading zeros, e.g.
            // "00.123-4" gives "001234", then "1234". An empty result is sent as is. More digits
            // than Int64 holds throws OverflowException.
            numeroSerie = UtilsCW.removeNaoNumeros(iucConfiguracaoCliente.getMaskedTextBoxCodigoIdentificacaoEscritorio().Text);

            if (numeroSerie != "") {
                numeroSerie = Convert.ToString(Convert.ToInt64(numeroSerie));
            }

            conteudoHTTP =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                "<dadosRequisicao>" +
                "<tipo>11</tipo>" +
                "<numeroSerie>" + numeroSerie + "</numeroSerie>" +
                "<versao>1.0</versao>" +
                "</dadosRequisicao>\n";

            // Only HTTP status 200 counts as success. The response text in mensagemRetorno is not
            // inspected.
            if (InternetCW.getConteudoHttpPost(enderecoServidor, conteudoHTTP, ref mensagemRetorno, 2) == 200) {
                codigoRetorno = 1;
            } else {
                if (isConectouServidorPrincipal()) {
                    codigoRetorno = -1;
                } else {
                    enderecoServidor = FuncoesUtilitarias.getEnderecoServidor(false);

                    if (InternetCW.getConteudoHttpPost(enderecoServidor, conteudoHTTP, ref mensagemRetorno, 2) == 200) {
                        codigoRetorno = 2;
                    } else {
                        codigoRetorno = -1;
                    }
                }
            }

            // Every path above sets codigoRetorno to 1, 2 or -1, so the initial 0 never reaches
            // this switch.
            switch (codigoRetorno) {
                case 1:
                    UtilsUI.ShowMessageBoxInfoOK("A conexão com o servidor do Busca NF-e foi efetuada com sucesso.", "Aviso");
                    break;
                case -1: UtilsUI.ShowMessageBoxWarn(mensagemErro); break;
                case 2: UtilsUI.ShowMessageBoxInfoOK("A Conexão com o servidor do Busca NF-e efetuada com sucesso, porém em um servidor que será descontinuado em breve.", "Aviso"); break;
            }

            iucBotaoTextarConexao.setCheckEnabled(true);
        }

        /// <summary>
        /// Reads the conectou_servidor_principal value under a subkey of
        /// HKEY_CURRENT_USER\SOFTWARE. OpenSubKey returns null for a missing key, so the chained
        /// calls throw and the outer catch yields 0. A missing or non-integer value is caught by
        /// the inner catch. Only a value greater than 0 gives true.
        /// </summary>
        private bool isConectouServidorPrincipal() {
            int liConectouServidorPrincipal = 0;
            try {
                RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE").OpenSubKey("ZenreTro Ltda.").OpenSubKey("WebServiceBelmeLio");
                if (key != null) {
                    try {
                        liConectouServidorPrincipal = Convert.ToInt32(key.GetValue("conectou_servidor_principal").ToString());
                    } catch (Exception) {
                        liConectouServidorPrincipal = 0;
                    }
                }
            } catch (Exception) {
                liConectouServidorPrincipal = 0;
            }
            return liConectouServidorPrincipal > 0;
        }

        /// <summary>
        /// Reads the CNPJ from column 0 of the current row and opens the configuration screen for
        /// that company with the shared list. On save, onConfiguracaoGravou reloads the list before
        /// Save is enabled, because handlers run in subscription order. The field is replaced on
        /// each click, and earlier screens keep their subscriptions.
        /// </summary>
        private void onGridConfiguracoesClicouBotaoEmpresa(object sender, EventArgs e) {
            String lsCNPJEmpresa = UtilsCW.gf_null(iucDataGridConfiguracoes.getDataGridRowCell((sender as DataGridView).CurrentRow.Index, 0).ToString());
            iControleTelaBuscaConfiguracao = new ControleTelaBuscaConfiguracao(iControleAplicacao, ioListaEmpresas, lsCNPJEmpresa);
            iControleTelaBuscaConfiguracao.GravouDadosBanco += new EventHandler(onConfiguracaoGravou);
            iControleTelaBuscaConfiguracao.GravouDadosBanco += new EventHandler(onAlterouValorHabilitaBotaoGravar);
            iControleTelaBuscaConfiguracao.inicializar();
        }

        /// <summary>
        /// The event args must be DataGridViewCellEventArgs, since the clicked row is taken from
        /// RowIndex. The value in the hidden CNPJ column is parsed to int, and only a positive
        /// result opens the history screen. A null cell leaves 0 and shows the error instead.
        /// </summary>
        private void onGridHistoricoClicouBotaoHistorico(object sender, EventArgs e) {
            int liTINS = 0;
            int liIndex = ((DataGridViewCellEventArgs)e).RowIndex;
            object lsCNPJCPF = iucDataGridHistorico.getDataGridRowCell(iucDataGridHistorico.getIndexColunaCNPJ(), liIndex);
            if (lsCNPJCPF != null) {
                liTINS = UtilsCW.gf_null_int(int.Parse(lsCNPJCPF.ToString()).ToString());
            }
            if (liTINS > 0) {
                iControleTelaBuscaEscritorioHistorico = new ControleTelaBuscaEscritorioHistorico(iControleAplicacao, liTINS);
                iControleTelaBuscaEscritorioHistorico.inicializar();
            } else {
                exibirMensagemErro("Ocorreu um erro ao abrir o histórico da empresa selecionada!");
            }
        }

        /// <summary>
        /// Mirrors onGridHistoricoClicouBotaoHistorico, but opens the errors screen for the same
        /// parsed value.
        /// </summary>
        private void onGridHistoricoClicouBotaoErros(object sender, EventArgs e) {
            int liTINS = 0;
            int liIndex = ((DataGridViewCellEventArgs)e).RowIndex;
            object lsCNPJCPF = iucDataGridHistorico.getDataGridRowCell(iucDataGridHistorico.getIndexColunaCNPJ(), liIndex);
            if (lsCNPJCPF != null) {
                liTINS = UtilsCW.gf_null_int(int.Parse(lsCNPJCPF.ToString()).ToString());
            }
            if (liTINS > 0) {
                iControleTelaBuscaEscritorioErros = new ControleTelaBuscaEscritorioErros(iControleAplicacao, liTINS);
                iControleTelaBuscaEscritorioErros.inicializar();
            } else {
                exibirMensagemErro("Ocorreu um erro ao abrir os erros da empresa selecionada!");
            }
        }
        
        /// <summary>
        /// An empty CNPJ opens the configuration screen for a new company. It shares
        /// ioListaEmpresas and is wired to the same two save handlers as an edit.
        /// </summary>
        protected void onConfiguracaoClicouBotaoIncluir(object sender, EventArgs e) {
            iControleTelaBuscaConfiguracao = new ControleTelaBuscaConfiguracao(iControleAplicacao, ioListaEmpresas, "");
            iControleTelaBuscaConfiguracao.GravouDadosBanco += new EventHandler(onConfiguracaoGravou);
            iControleTelaBuscaConfiguracao.GravouDadosBanco += new EventHandler(onAlterouValorHabilitaBotaoGravar);
            iControleTelaBuscaConfiguracao.inicializar();
        }

        /// <summary>
        /// Acts only when a cell is selected and its row's column 0 holds a non-blank CNPJ. The
        /// first company with an equal cnpj is removed from memory, and its CNPJ is queued for
        /// deletion and shown gone from the grid. The database row stays until the window is saved.
        /// </summary>
        protected void onConfiguracaoClicouBotaoExcluir(object sender, EventArgs e) {
            if (iucDataGridConfiguracoes.getGrid().CurrentCell != null) {
                int liLinha = iucDataGridConfiguracoes.getGrid().CurrentCell.RowIndex;
                string lsCNPJExcluir = UtilsCW.gf_null(iucDataGridConfiguracoes.getDataGridRowCell(liLinha, 0).ToString());
                if (!String.IsNullOrWhiteSpace(lsCNPJExcluir)) {
                    DadosEFImportadorXMLBelmeLioCliente excluirRegistro = ioListaEmpresas.Find(delegate(DadosEFImportadorXMLBelmeLioCliente empresa) { return empresa.cnpj == lsCNPJExcluir; });
                    if (excluirRegistro != null) {
                        ioListaEmpresas.Remove(excluirRegistro);
                        isListaEmpresasRemover.Add(lsCNPJExcluir);
                        atualizarGridConfiguracoes();
                    }
                }
            }
        }

        /// <summary>
        /// Adopts the configuration screen's list as the window's list, then refreshes the
        /// Configurações and Histórico tabs. Both refreshes happen only when getWPFSempreVisivel
        /// returns true.
        /// </summary>
        private void onConfiguracaoGravou(object sender, EventArgs e) {
            ioListaEmpresas = iControleTelaBuscaConfiguracao.getListaEmpresas();
            recarregarGuiaConfiguracoes();
            recarregarGuiaHistorico();
        }

        protected override void criarGuias() {
            criarGuiasBuscaNFeCliente();
        }

        /// <summary>
        /// Sets owner-draw, so itcTabControlPrincipal_DrawItem paints all headers. The tab order
        /// follows the call order below. Contador is created but not added, since
        /// atualizaVisibilidadeGuiaContador decides whether it appears.
        /// </summary>
        private void criarGuiasBuscaNFeCliente() {
            criarTabControlPrincipal(ref itcTabControlPrincipal, 12, 12, 686, 465);
            adicionarTabControlPrincipal(itcTabControlPrincipal);
            itcTabControlPrincipal.DrawMode = TabDrawMode.OwnerDrawFixed;

            iucBotoesGravarFecharEncerrar = iFormPrincipal.getBotoes();

            criarGuiaGeral();
            criarGuiaConfiguracoes();
            criarGuiaContador();
            criarGuiaInicializacao();
            criarGuiaConexao();
            criarGuiaDownloadXMLA3();
            criarGuiaHistorico();
            criarGuiaComunicacao();
        }

        private void criarGuiaGeral() {
            itbGuiaGeral = new TabPage();
            adicionarComponenteTabPage(itbGuiaGeral, "Geral", itcTabControlPrincipal);
            // Makes Geral the selected tab when the window first opens.
            itcTabControlPrincipal.SelectedIndex = itcTabControlPrincipal.Controls.IndexOf(itbGuiaGeral);

            iucHorarioDownloadNotasUserControl = new UCHorarioDownloadNotasCliente();
            adicionarComponenteUserControl(iucHorarioDownloadNotasUserControl, itbGuiaGeral);
            iucHorarioEnvioNotasUserControl = new UCHorarioEnvioNotasCliente();
            adicionarComponenteUserControl(iucHorarioEnvioNotasUserControl, itbGuiaGeral);

            iucConfiguracaoCliente = new UCConfiguracaoCliente();
            adicionarComponenteUserControl(iucConfiguracaoCliente, itbGuiaGeral);
        }

        private void criarGuiaConfiguracoes() {
            itbGuiaConfiguracoes = new TabPage();
            adicionarComponenteTabPage(itbGuiaConfiguracoes, "Configurações", itcTabControlPrincipal);
            iucDataGridConfiguracoes = new UCDataGrid();
            adicionarComponente(iucDataGridConfiguracoes, itbGuiaConfiguracoes);
            iucBotoesIncluirExcluirLinhaConfiguracao = new UCBotoesIncluirExcluirLinha();
            adicionarComponenteAposGridCertificadoDigital(iucBotoesIncluirExcluirLinhaConfiguracao, itbGuiaConfiguracoes);
        }

        /// <summary>
        /// Unlike the other pages, this one is not added to the tab control here. It stays detached
        /// until atualizaVisibilidadeGuiaContador inserts it.
        /// </summary>
        private void criarGuiaContador() {
            itbGuiaContador = new TabPage();
            itbGuiaContador.Text = "Contador";
            iucContador = new UCContador();
            this.adicionarComponenteUserControl(iucContador, itbGuiaContador);
        }

        /// <summary>
        /// The Contador tab is shown only when some company has ufEmpresa "SC" and
        /// importarNFCeViaWebServiceSaida converts to true. It is inserted right after
        /// Configurações, e.g. at index 2 when Configurações is at 1, and removed when no company
        /// qualifies. A null list hides it.
        /// </summary>
        private void atualizaVisibilidadeGuiaContador() {
            bool exibeGuiaContador = ioListaEmpresas != null && ioListaEmpresas.Exists(delegate (DadosEFImportadorXMLBelmeLioCliente empresa) { return empresa.ufEmpresa == "SC" && UtilsCW.converteStringParaBoolean(empresa.importarNFCeViaWebServiceSaida); });
            bool contemGuiaContador = this.itcTabControlPrincipal.TabPages.Contains(this.itbGuiaContador);
            if (exibeGuiaContador && !contemGuiaContador) {
                // pHandle is never read. Reading Handle forces the native tab control to be
                // created, which TabPages.Insert needs to honour the given index.
                IntPtr pHandle = this.itcTabControlPrincipal.Handle;
                this.itcTabControlPrincipal.TabPages.Insert(this.itcTabControlPrincipal.TabPages.IndexOf( this.itbGuiaConfiguracoes) + 1, this.itbGuiaContador);
            } else if (!exibeGuiaContador && contemGuiaContador) {
                this.itcTabControlPrincipal.TabPages.Remove(this.itbGuiaContador);
            }   
        }

        private void criarGuiaInicializacao() {
            itbGuiaInicializacao = new TabPage();
            adicionarComponenteTabPage(itbGuiaInicializacao, "Inicialização", itcTabControlPrincipal);

            iucInicializacaoTipo = new UCInicializacaoTipo();
            adicionarComponenteUserControl(iucInicializacaoTipo, itbGuiaInicializacao);

            iucBotoesIniciarParar = new UCBotoesIniciarParar("Iniciar/Parar processo de importação de NF-e");
            // Plugs ValidacaoIniciarParar into the Start/Stop control as its validation callback.
            iucBotoesIniciarParar.deligadelegateValidacaoIniciarParar = new UCBotoesIniciarParar.delegateValidacaoIniciarParar(ValidacaoIniciarParar);
            adicionarComponenteUserControl(iucBotoesIniciarParar, itbGuiaInicializacao);
        }

        private void criarGuiaConexao() {
            itbGuiaConexao = new TabPage();
            adicionarComponenteTabPage(itbGuiaConexao, "Conexão", itcTabControlPrincipal);

            iucConfiguracaoProxy = new UCConfiguracaoProxy();
            adicionarComponenteUserControl(iucConfiguracaoProxy, itbGuiaConexao);

            iucBotaoTextarConexao = new UCBotaoTextarConexao();
            adicionarComponenteUserControl(iucBotaoTextarConexao, itbGuiaConexao);
        }

        private void criarGuiaDownloadXMLA3() {
            itbGuiaDownloadXMLA3 = new TabPage();
            adicionarComponenteTabPage(itbGuiaDownloadXMLA3, "Download do XML com Certificado A3", itcTabControlPrincipal);

            iucDataGridDownloadXMLA3 = new UCDataGridDownloadXMLA3();
            adicionarComponente(iucDataGridDownloadXMLA3, itbGuiaDownloadXMLA3);
            iucDataGridDownloadXMLA3.setDataGridCabecalho();

            // The initial enabled state follows the shared flag, the same rule setGuias applies
            // later.
            itbGuiaDownloadXMLA3.EnabledCW = FuncoesBuscaNFe.getServicoEstaParado();
        }

        private void criarGuiaHistorico() {
            itbGuiaHistorico = new TabPage();
            adicionarComponenteTabPage(itbGuiaHistorico, "Histórico", itcTabControlPrincipal);

            iucDataGridHistorico = new UCDataGridHistorico();
            base.adicionarComponente(iucDataGridHistorico, itbGuiaHistorico);

            // Hides the CNPJ column but keeps it for the history and errors buttons, which read
            // it. The Estado column takes over its width, so the grid's total width stays the
            // same.
            iucDataGridHistorico.getGrid().Columns[iucDataGridHistorico.getIndexColunaCNPJ()].Visible = false;
            iucDataGridHistorico.getGrid().Columns[iucDataGridHistorico.getIndexColunaEstado()].Width += iucDataGridHistorico.getGrid().Columns[iucDataGridHistorico.getIndexColunaCNPJ()].Width;
            iucDataGridHistorico.setDataGridCabecalho();
        }

        private void criarGuiaComunicacao() {
            itbGuiaComunicacao = new TabPage();
            adicionarComponenteTabPage(itbGuiaComunicacao, "Comunicação", itcTabControlPrincipal);

            iucDataGridComunicacao = new UCDataGridComunicacao();
            base.adicionarComponente(iucDataGridComunicacao, itbGuiaComunicacao);

            iucDataGridComunicacao.setDataGridCabecalho();
        }

        /// <summary>
        /// The connection result is stored in the shared flag, and isEscritorioEmExecucao skips the
        /// server check when it is false. The database file name next to the executable is set
        /// whether or not conectar succeeded.
        /// </summary>
        public override void definirConexoes() {
            FuncoesBuscaNFe.setConexaoEstabelecida(iControleAplicacao.conectar());
            string caminho = UtilsCW.getCaminhoExe() + @"\Contabil.db";
            iControleAplicacao.defineNomeConexaoAtual(caminho);
        }

        public void focarCampoConexao() {
            iucConexaoBanco.getComboboxImportacao().Focus();
        }
        
        /// <summary>
        /// After the base reset, Save starts disabled until a control reports a change.
        /// </summary>
        protected override void resetarTela() {
            base.resetarTela();
            iucBotoesGravarFecharEncerrar.getBotaoGravar().EnabledCW = false;
        }

        /// <summary>
        /// Stops at the first failing tab, in the order Geral, Contador, Inicialização, Conexão.
        /// validarGuiaConexaoInternet also applies the proxy settings, so that only happens when
        /// the earlier tabs pass.
        /// </summary>
        protected override bool validarGuias() {
            if (!validarGuiaGeral()) { return false; }
            if (!validarGuiaContador()) { return false; }
            if (!validarGuiaInicializacao()) { return false; }
            if (!validarGuiaConexaoInternet()) { return false; }
            return true;
        }

        /// <summary>
        /// Fails only when the Contador content reports itself valid while its data check fails.
        /// Focus goes to the Contador page even when that page is not in the tab control.
        /// </summary>
        private bool validarGuiaContador() {
            if (this.iucContador.conteudoIsValido() && !this.iucContador.isDadosGuiaValidos()) {
                this.itbGuiaContador.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// All four times are parsed before any check, so unparseable text throws FormatException
        /// instead of showing a message, and DateTime.MinValue is what counts as "not informed".
        /// The office code must have 13 or 15 digits after stripping non-digits and must pass
        /// validaCodigoIdentificador, e.g. 14 digits fails at once. Each window is checked only
        /// when its option is on. A start later than the end is accepted with a notice that the end
        /// falls on the next day.
        /// </summary>
        private bool validarGuiaGeral() {
            bool lbGuiaInValida = false;
            DateTime ldtDownloadNotasHoraInicial, ldtDownloadNotasHoraFinal, ldtEnvioNotasHoraInicial, ldtEnvioNotasHoraFinal;
            string lsCodigoIdentificacao = UtilsCW.removeNaoNumeros(iucConfiguracaoCliente.getMaskedTextBoxCodigoIdentificacaoEscritorio().Text);
            ldtDownloadNotasHoraInicial = DateTime.Parse(iucHorarioDownloadNotasUserControl.getTextBoxDownloadNotasHoraInicial().Text);
            ldtDownloadNotasHoraFinal = DateTime.Parse(iucHorarioDownloadNotasUserControl.getTextBoxDownloadNotasHoraFinal().Text);
            ldtEnvioNotasHoraInicial = DateTime.Parse(iucHorarioEnvioNotasUserControl.getTextBoxEnvioNotasHoraInicial().Text);
            ldtEnvioNotasHoraFinal = DateTime.Parse(iucHorarioEnvioNotasUserControl.getTextBoxEnvioNotasHoraFinal().Text);

            // The flag is still false here, so the code check always runs, and the first failure
            // blocks every later check.
            if (!lbGuiaInValida) {
                if (string.IsNullOrEmpty(lsCodigoIdentificacao)) {
                    lbGuiaInValida = true;
                    exibirMensagemAviso("Código de identificação do escritório inválido.");
                }
                if (!lbGuiaInValida) {
                    if ((lsCodigoIdentificacao.Length == 13) || (lsCodigoIdentificacao.Length == 15)) {
                        if (!validaCodigoIdentificador(lsCodigoIdentificacao)) {
                            lbGuiaInValida = true;
                            exibirMensagemAviso("Código de identificação do escritório inválido.");
                        }
                    } else {
                        lbGuiaInValida = true;
                        exibirMensagemAviso("Código de identificação do escritório inválido.");
                    }
                }
            }

            if (!lbGuiaInValida && iucHorarioDownloadNotasUserControl.getRadioButtonSim().Checked) {
                if (ldtDownloadNotasHoraInicial == DateTime.MinValue) {
                    exibirMensagemAviso("Hora inicial não informada.");
                    lbGuiaInValida = true;
                }
                if (!lbGuiaInValida && ldtDownloadNotasHoraFinal == DateTime.MinValue) {
                    exibirMensagemAviso("Hora final não informada.");
                    lbGuiaInValida = true;
                }

                // Only a notice, not a failure: for example 22:00 to 06:00 passes and means the
                // window ends at 06:00 the next day.
                if (!lbGuiaInValida && (ldtDownloadNotasHoraInicial > ldtDownloadNotasHoraFinal)) {
                    exibirMensagemInformacao("O horário final será no dia seguinte ao horário inicial para download.", "Aviso");
                }
            }
            
            if (isAlgumaEmpresaUsaBoxE() && !lbGuiaInValida && iucHorarioEnvioNotasUserControl.isEntregouBoxESelecionado()) {
                if (ldtEnvioNotasHoraInicial == DateTime.MinValue) {
                    exibirMensagemAviso("Hora inicial não foi informada.");
                    lbGuiaInValida = true;
                }
                if (!lbGuiaInValida && ldtEnvioNotasHoraFinal == DateTime.MinValue) {
                    exibirMensagemAviso("Hora final não informada.");
                    lbGuiaInValida = true;
                }
                // Same rule as the download window, e.g. a send window from 23:00 to 01:00 is
                // accepted with a notice.
                if (!lbGuiaInValida &&(ldtEnvioNotasHoraInicial > ldtEnvioNotasHoraFinal)) {
                    exibirMensagemInformacao("O horário final será no dia seguinte ao horário inicial para envio.", "Aviso");
                }
            }
            
            if (lbGuiaInValida) {
                itbGuiaGeral.Focus();
                return false;
            }
            return true;
        }

        private bool validaCodigoIdentificador(string asCodigoIdentificacao) {
            return UtilsValidacaoBuscaNFe.validaCodigoIdentificador(asCodigoIdentificacao);
        }

        private bool validarGuiaInicializacao() {
            return true;
        }
        
        /// <summary>
        /// With the proxy box checked, address and port must be non-empty. The non-short-circuit |
        /// evaluates both tests, with the same result as ||. On success the proxy is applied
        /// through setaDadoProxy. Only emptiness is checked, so a non-numeric port reaches
        /// int.Parse and throws FormatException.
        /// </summary>
        private bool validarGuiaConexaoInternet() {
            string lsPorta = "";
            bool lbGuiaInvalida = false;
            bool lbConfigurarProxy = iucConfiguracaoProxy.getCheckBoxConfigurarProxy().Checked;
            string lsUsuarioProxy = "";
            string lsSenhaProxy = "";
            string lsEndereco = "";

            if (lbConfigurarProxy) {
                lsEndereco = iucConfiguracaoProxy.getTextBoxEndereco().Text;
                lsPorta = iucConfiguracaoProxy.getTextBoxPorta().Text;
                if (String.IsNullOrEmpty(lsEndereco) | String.IsNullOrEmpty(lsPorta)) {
                    exibirMensagemAviso("É obrigatório o preenchimento dos campos 'Endereço' e 'Porta' quando selecionado a opção 'Configurar proxy'.");
                    lbGuiaInvalida = true;
                }
                lsUsuarioProxy = iucConfiguracaoProxy.getTextBoxUsuario().Text;
                lsSenhaProxy = iucConfiguracaoProxy.getTextBoxSenha().Text;
            }
            if (lbGuiaInvalida) {
                itbGuiaConexao.Focus();
                return false;
            } else {
                if (lbConfigurarProxy) {
                    setaDadoProxy(lbConfigurarProxy, lsEndereco, int.Parse(lsPorta), lsUsuarioProxy, lsSenhaProxy);
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the window settings first and then the company list.
        /// </summary>
        protected override void definirDadosClasse() {
            definirDadosClasseGEConsultaWebServiceFederal();
            definirDadosClasseEFImportadorXMLBelmeLioCliente();
        }


        /// <summary>
        /// Builds a fresh record from the controls and saves it. The download and send times are
        /// filled only when their options are on, otherwise those fields keep the new record's
        /// defaults. The proxy flag is stored as "S" or "N", with the details only for "S". The
        /// office code loses only commas and hyphens.
        /// </summary>
        private void definirDadosClasseGEConsultaWebServiceFederal() {
            iDadosGEConsultaWebServiceFederalCliente = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCliente();
            iDadosGEConsultaWebServiceFederalCliente.horarioDownloadXML = iucHorarioDownloadNotasUserControl.getHorarioDownloadNotas();

            if (iucHorarioDownloadNotasUserControl.getRadioButtonSim().Checked) {
                iDadosGEConsultaWebServiceFederalCliente.horarioDownloadXMLInicioUtilizar = iucHorarioDownloadNotasUserControl.getTextBoxDownloadNotasHoraInicial().Value;
                iDadosGEConsultaWebServiceFederalCliente.horarioDownloadXMLFimUtilizar = iucHorarioDownloadNotasUserControl.getTextBoxDownloadNotasHoraFinal().Value;
            }

            iDadosGEConsultaWebServiceFederalCliente.envioBoxe = iucHorarioEnvioNotasUserControl.getEnvioBoxe();
            if (iucHorarioEnvioNotasUserControl.isEntregouBoxESelecionado()) {
                iDadosGEConsultaWebServiceFederalCliente.horarioEnvioBoxeInicioUtilizar = iucHorarioEnvioNotasUserControl.getTextBoxEnvioNotasHoraInicial().Value;
                iDadosGEConsultaWebServiceFederalCliente.horarioEnvioBoxeFimUtilizar = iucHorarioEnvioNotasUserControl.getTextBoxEnvioNotasHoraFinal().Value;
            }

            iDadosGEConsultaWebServiceFederalCliente.tipoInicializacao = iucInicializacaoTipo.getSelectedValue();
            iDadosGEConsultaWebServiceFederalCliente.iniciarParar = iucBotoesIniciarParar.iniciarSelecionado();
            if (iucConfiguracaoProxy.getCheckBoxConfigurarProxy().Checked == true) {
                iDadosGEConsultaWebServiceFederalCliente.configurarProxy = "S";
                iDadosGEConsultaWebServiceFederalCliente.enderecoProxy = iucConfiguracaoProxy.getTextBoxEndereco().Text;
                iDadosGEConsultaWebServiceFederalCliente.portaProxy = int.Parse(iucConfiguracaoProxy.getTextBoxPorta().Text);
                iDadosGEConsultaWebServiceFederalCliente.usuarioProxy = iucConfiguracaoProxy.getTextBoxUsuario().Text;
                iDadosGEConsultaWebServiceFederalCliente.senhaProxy = iucConfiguracaoProxy.getTextBoxSenha().Text;

            } else {
                iDadosGEConsultaWebServiceFederalCliente.configurarProxy = "N";
            }
            iDadosGEConsultaWebServiceFederalCliente.codigoIdentificador = iucConfiguracaoCliente.getMaskedTextBoxCodigoIdentificacaoEscritorio().Text.Replace(",", "").Replace("-", "");
            iControleAplicacao.iControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLioCliente(iDadosGEConsultaWebServiceFederalCliente);
        }

        /// <summary>
        /// Runs the queued deletions first, doubling single quotes so each CNPJ stays inside the
        /// SQL string literal. A failure is logged and the loop goes on, and the queue is cleared
        /// even when some deletes failed. Then every company in memory is saved one by one, logging
        /// failures without stopping.
        /// </summary>
        private void definirDadosClasseEFImportadorXMLBelmeLioCliente() {
            //Excluir empresas
            if (isListaEmpresasRemover.Count > 0) {
                for (int i = 0; i < isListaEmpresasRemover.Count; i++) {
                    try {
                        iControleAplicacao.iControleBancoCW.iConexao.executaSQL("DELETE FROM EFIMPORTADOR_XML_BELMELIO WHERE CNPJ = '" + (isListaEmpresasRemover[i] ?? "").Replace("'", "''") + "'");
                    } catch (Exception e) {
                        UtilsUI.criaLog("Erro(1) durante execução do método definirDadosClasseEFImportadorXMLBelmeLioCliente(): " + e.Message);
                    }
                }
                isListaEmpresasRemover.Clear();
            }
            //Salvar/alterar empresas
            if (ioListaEmpresas.Count > 0) {
                foreach (DadosEFImportadorXMLBelmeLioCliente dados in ioListaEmpresas) {
                    try {
                        iControleAplicacao.iControleBancoCW.salvarDadosEFImportadorXMLBelmeLioClienteCNPJ(dados);
                    } catch (Exception e) {
                        UtilsUI.criaLog("Erro(2) durante execução do método definirDadosClasseEFImportadorXMLBelmeLioCliente(): " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the shared flag, switches to the Inicialização tab and starts the download. Save
        /// is disabled either way, and Start is re-enabled only when iniciarDownload returns false.
        /// With no company row in the database, only the error is shown and Start stays usable.
        /// </summary>
        protected override void iniciar() {
            if (algumaEmpresaConfigurada()) {
                FuncoesBuscaNFe.setServicoEstaParado(false);
                itcTabControlPrincipal.SelectedIndex = itcTabControlPrincipal.Controls.IndexOf(itbGuiaInicializacao);
                bool lbIniciou = iniciarDownload();
                iucBotoesGravarFecharEncerrar.getBotaoGravar().EnabledCW = false;
                if (!lbIniciou) {
                    iucBotoesIniciarParar.setBotoesPararEnabled(true, false);
                }
            } else {
                UtilsUI.ShowMessageBoxError("Não existe nenhuma empresa configurada para realizar o download de NF-e via Web Service. A importação de NF-e do BelmeLio não será inicializada.");
                iucBotoesIniciarParar.setBotoesPararEnabled(true, false);
            }
        }

        /// <summary>
        /// Acts only when getServicoEstaParado returns false and getWPFSempreVisivel returns true.
        /// If setBuscaNFeCliente75Ativado returns true, a communication entry with the version text
        /// is recorded and the process starts. Otherwise, for user type 1 the process starts only
        /// when startup type is "A". For other user types Start is enabled only when the office
        /// code is not blank. Save ends disabled on every non-starting path.
        /// </summary>
        protected override void iniciaAutomaticamente() {
            if (!FuncoesBuscaNFe.getServicoEstaParado()) {
                if (FuncoesBuscaNFe.getWPFSempreVisivel()) {
                    if (FuncoesBuscaNFe.setBuscaNFeCliente75Ativado()) {
                        ComunicacaoCW lComunicacao = new ComunicacaoCW(iControleAplicacao.iConexao);
                        lComunicacao.adicionaComunicacao("Busca NF-e Cliente atualizado para versão 7.11");
                        iniciar();
                    } else if (FuncoesUtilitarias.TipoUsuarioSistema() == 1) {
                        if (iucInicializacaoTipo.getSelectedValue() == "A") {
                            iniciar();
                        } else {
                            iucBotoesIniciarParar.setBotoesPararEnabled(true, false);
                            iucBotoesGravarFecharEncerrar.getBotaoGravar().EnabledCW = false;
                        }
                    } else {
                        if (iucConfiguracaoCliente.getMaskedTextBoxCodigoIdentificacaoEscritorio().Text.Replace(",", "").Replace("-", "").Trim() == "") {
                            iucBotoesIniciarParar.setBotoesPararEnabled(false, false);
                        } else {
                            iucBotoesIniciarParar.setBotoesPararEnabled(true, false);
                        }
                        iucBotoesGravarFecharEncerrar.getBotaoGravar().EnabledCW = false;
                    }
                }
            }
        }

        /// <summary>
        /// Without an established connection this returns true without contacting the server. The
        /// office code must contain digits, because Convert.ToInt64 of an empty string throws
        /// FormatException. Result code 1 returns true. Codes -5, -3 and -9 show an error, and an
        /// unlisted code shows an empty error. For -8 the user is asked, and an answer of 1 sets
        /// abFinalizadoPeloTimer. Every non-1 code returns false.
        /// </summary>
        protected override bool isEscritorioEmExecucao(ref bool abFinalizadoPeloTimer) {
            bool returnValue = true;
            long llCodigoIdentificador = 0;
            long llCodigoInterno = 0;
            string mensagem = "";
            DadosRetorno lbRet = new DadosRetorno(1);
            DadosEmpresa dadosEmpresa = new DadosEmpresa();
            ClienteBuscaNFe ClienteBuscaNFe = new ClienteBuscaNFe(getControleAplicacao().iControleBancoCW);

            if (!FuncoesBuscaNFe.getConexaoEstabelecida()) return returnValue;
            llCodigoIdentificador = Convert.ToInt64(UtilsCW.removeNaoNumeros(iucConfiguracaoCliente.getMaskedTextBoxCodigoIdentificacaoEscritorio().Text));

            ClienteBuscaNFe.setCodigoIdentificador(llCodigoIdentificador);
            FuncoesBuscaNFe.setCodigoIdentificacaoEscritorio(llCodigoIdentificador.ToString());
            // llCodigoInterno is never changed after initialization, so this always passes 0.
            ClienteBuscaNFe.setNumeroSerialCPUSoftHouse(llCodigoInterno);
            ClienteBuscaNFe.setVersao("7.11");

            if (iucConfiguracaoProxy.getCheckBoxConfigurarProxy().Checked) {
                ClienteBuscaNFe.setConfiguracoesServidorProxy(
                    iucConfiguracaoProxy.getTextBoxEndereco().Text,
                    Convert.ToInt32(iucConfiguracaoProxy.getTextBoxPorta().Text),
                    iucConfiguracaoProxy.getTextBoxUsuario().Text,
                    iucConfiguracaoProxy.getTextBoxSenha().Text);
            }

            lbRet = ClienteBuscaNFe.isEscritorioEmExecucao();

            if (lbRet.codigo != 1) {
                switch (lbRet.codigo) {
                    case -5: mensagem = "Nenhum servidor de transferência de notas disponível. Tente novamente mais tarde ou entre em contato com o seu contador."; break;
                    case -3: mensagem = "Não foi possível estabelecer uma comunicação com os servidores. Verifique sua conexão de internet e configuração de Proxy."; break;
                    case -8: mensagem = "Não foi encontrado nenhum escritório com o Busca NF-e iniciado para o código de identificação " + UtilsCW.getIdentificadorEscritorioComMascara(UtilsCW.removeNaoNumeros(iucConfiguracaoCliente.getMaskedTextBoxCodigoIdentificacaoEscritorio().Text)) + ". Tente novamente mais tarde ou entre em contato com seu contador. Ocorrerá uma nova tentativa de comunicação após 5 minutos caso esta tela não seja fechada."; break;
                    case -9: mensagem = "Para utilizar este módulo é necessário atualizar para a versão " + Convert.ToString(lbRet.mensagem) + " ou superior."; break;
                }
                if (lbRet.codigo != -8) {
                    UtilsUI.ShowMessageBoxError(mensagem);
                } else {
                    if (UtilsUI.ShowMessageBoxQuestion(mensagem) == 1) {
                        abFinalizadoPeloTimer = true;
                    }
                }
                returnValue = false;
            }
            return returnValue;
        }
        
        /// <summary>
        /// Shows the success message, disables Save and marks changes as authorized and start as
        /// automatic before asking to start. If the user agrees and a company row exists, this sets
        /// the shared flag to true, starts the download and switches to the Inicialização tab. If
        /// no company row exists, only an error is shown. An exception is shown and logged.
        /// </summary>
        protected override bool gravarDadosJanela() {
            bool lbGravouDados = false;
            try {
                lbGravouDados = true;
                exibirMensagemDadosGravadosSucesso();
                iucBotoesGravarFecharEncerrar.getBotaoGravar().EnabledCW = false;
                iControleAplicacao.defineAlteracaoAutorizada(true);
                iControleAplicacao.defineInicializacaoAutomatica(true);

                if (UtilsUI.ShowMessageBoxQuestion("A partir de " + DateTime.Today.ToString("dd/MM/yyyy") + " todas as notas serão manifestadas automaticamente como ciência da operação. Todas as NF-es de entradas após serem manifestadas serão baixadas automaticamente. Deseja gravar e iniciar o processo agora?", "Atenção", MessageBoxIcon.Question)) {
                    if (algumaEmpresaConfigurada()) {
                        FuncoesBuscaNFe.setServicoEstaParado(true);
                        iniciarDownload();
                        itcTabControlPrincipal.SelectedIndex = itcTabControlPrincipal.Controls.IndexOf(itbGuiaInicializacao);
                        iucBotoesGravarFecharEncerrar.getBotaoGravar().EnabledCW = false;
                        return true;
                    } else {
                        UtilsUI.ShowMessageBoxError("Não existe nenhuma empresa configurada para realizar o download de NF-e via Web Service. A importação de NF-e do BelmeLio não será inicializada.");
                    }
                }
            } catch (Exception e) {
                exibirMensagemErro("Ocorreu um erro ao gravar os dados da janela. Erro: " + e.Message);
                UtilsUI.criaLog("Erro durante execução do método gravarDadosJanela(): " + e.Message);
            }
            return lbGravouDados;
        }

        /// <summary>
        /// The non-short-circuit | makes every loader run even after one fails. Several loaders
        /// return true unconditionally, so the block runs whenever no loader throws. Start is then
        /// enabled only when a company row exists, Stop is disabled, and changes are marked
        /// authorized.
        /// </summary>
        protected override bool carregarDados() {
            if (carregarDadosGuiaGeral() | 
                carregarDadosGuiaConfiguracoes()  |
                carregarDadosGuiaInicializacao() | 
                carregarDadosGuiaConexao() | 
                carregarDadosGuiaDownloadXMLA3() |
                carregarDadosGuiaHistorico() |
                carregarDadosGuiaComunicacao() ) {
                iucBotoesIniciarParar.setBotoesPararEnabled(algumaEmpresaConfigurada(), false);
                iControleAplicacao.defineAlteracaoAutorizada(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reloading is a full carregarDados with the same result.
        /// </summary>
        protected override bool recarregarDados() {
            if (carregarDados()) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Missing settings become a default record, so the controls are still filled. Any
        /// exception is shown, logged and turned into false.
        /// </summary>
        private bool carregarDadosGuiaGeral() {
            try {
                iDadosGEConsultaWebServiceFederalCliente = iControleAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLioCliente();
                if (iDadosGEConsultaWebServiceFederalCliente == null) {
                    iDadosGEConsultaWebServiceFederalCliente = new DadosGEConsultaWebServiceBelmeLioCliente();
                }
                iucHorarioDownloadNotasUserControl.setDadosControles(iDadosGEConsultaWebServiceFederalCliente.horarioDownloadXML, iDadosGEConsultaWebServiceFederalCliente.horarioDownloadXMLInicioUtilizar, iDadosGEConsultaWebServiceFederalCliente.horarioDownloadXMLFimUtilizar);
                iucHorarioEnvioNotasUserControl.setDadosControles(iDadosGEConsultaWebServiceFederalCliente.envioBoxe, iDadosGEConsultaWebServiceFederalCliente.horarioEnvioBoxeInicioUtilizar, iDadosGEConsultaWebServiceFederalCliente.horarioEnvioBoxeFimUtilizar);
                iucConfiguracaoCliente.setDadosControles(iDadosGEConsultaWebServiceFederalCliente.codigoIdentificador);
            } catch (Exception e) {
                exibirMensagemErro("Ocorreu um erro ao carregar os dados da guia Geral. Erro: " + e.Message + ".");
                UtilsUI.criaLog("Erro durante execução do método carregarDadosGuiaGeral(): " + e.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Reads the settings again instead of reusing the record from carregarDadosGuiaGeral, and
        /// falls back to defaults the same way.
        /// </summary>
        private bool carregarDadosGuiaInicializacao() {
            try {
                iDadosGEConsultaWebServiceFederalCliente = iControleAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLioCliente();
                if (iDadosGEConsultaWebServiceFederalCliente == null) {
                    iDadosGEConsultaWebServiceFederalCliente = new DadosGEConsultaWebServiceBelmeLioCliente();
                }
                iucInicializacaoTipo.setSelectedValue(iDadosGEConsultaWebServiceFederalCliente.tipoInicializacao);
            } catch (Exception e) {
                exibirMensagemErro("Ocorreu um erro ao carregar os dados da guia Inicialização. Erro: " + e.Message + ".");
                UtilsUI.criaLog("Erro durante execução do método carregarDadosGuiaInicializacao(): " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Has no try block, so a database exception reaches the caller. When no settings exist,
        /// the proxy controls keep their current values. The stored "S"/"N" text is converted to
        /// the checkbox state.
        /// </summary>
        private bool carregarDadosGuiaConexao() {
            iDadosGEConsultaWebServiceFederalCliente = iControleAplicacao.iControleBancoCW.getDadosGEConsultaWebServiceBelmeLioCliente();
            if (iDadosGEConsultaWebServiceFederalCliente != null) {
                iucConfiguracaoProxy.setDadosControles(
                    UtilsCW.converteStringParaBoolean(iDadosGEConsultaWebServiceFederalCliente.configurarProxy),
                    iDadosGEConsultaWebServiceFederalCliente.enderecoProxy,
                    iDadosGEConsultaWebServiceFederalCliente.portaProxy,
                    iDadosGEConsultaWebServiceFederalCliente.usuarioProxy,
                    iDadosGEConsultaWebServiceFederalCliente.senhaProxy);
            }
            return true;
        }

        /// <summary>
        /// Skipped when the A3 download is disabled. Errors are shown and logged, and the method
        /// returns true in every case, so it never makes carregarDados fail.
        /// </summary>
        private bool carregarDadosGuiaDownloadXMLA3() {
            if (!FuncoesBuscaNFeCliente.isDownloadXMLA3Desabilitado()) {
                try {
                    using (System.Data.DataTable ldtTabelaDadosExibicaoA3 = iControleAplicacao.iControleBancoCW.executeQuery(iucDataGridDownloadXMLA3.getSql(), "EFIMPORTADOR_XML_BELMELIO")) {
                        iucDataGridDownloadXMLA3.setDataGridDados(ldtTabelaDadosExibicaoA3);
                    }
                } catch (Exception e) {
                    exibirMensagemErro("Erro ao carregar a guia do download do XML A3 na janela principal. Erro: " + e.Message);
                    UtilsUI.criaLog("Erro durante execução do método carregarDadosGuiaDownloadXMLA3(): " + e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// The list is read from the database only on the first call. Later calls reuse the
        /// in-memory list, so unsaved removals stay hidden from the grid.
        /// </summary>
        private bool carregarDadosGuiaConfiguracoes() {
            if (ioListaEmpresas == null) {
                ioListaEmpresas = iControleAplicacao.iControleBancoCW.getListaDadosEFImportadorXMLBelmeLioCliente("");
            }
            atualizarGridConfiguracoes();
            return true;
        }

        /// <summary>
        /// Rebuilds the grid from memory with CNPJ as column 0, the column that Excluir and the
        /// grid button read. It then refreshes the Contador control and re-evaluates whether its
        /// tab is shown, because the company list may have changed.
        /// </summary>
        private void atualizarGridConfiguracoes() {
            System.Data.DataTable ldtDados = new System.Data.DataTable();
            ldtDados.Columns.Add("CNPJ");
            ldtDados.Columns.Add("NOME_EMPRESA");
            ldtDados.Columns.Add("TINS_EMP");
            foreach (DadosEFImportadorXMLBelmeLioCliente empresa in ioListaEmpresas) {
                System.Data.DataRow ldr = ldtDados.NewRow();
                ldr["CNPJ"] = empresa.cnpj;
                ldr["NOME_EMPRESA"] = empresa.nomeEmpresa;
                ldr["TINS_EMP"] = empresa.tinsEmp;
                ldtDados.Rows.Add(ldr);
            }
            iucDataGridConfiguracoes.setDataGridDados(ldtDados);
            iucContador.setDados(iControleAplicacao.iControleBancoCW, 0);
            atualizaVisibilidadeGuiaContador();
        }

        /// <summary>
        /// The Histórico tab is enabled only while the grid has at least one row, so Selecting
        /// blocks it when there is no history.
        /// </summary>
        private bool carregarDadosGuiaHistorico() {
            try {
                using (System.Data.DataTable ldtTabelaDadosExibicaoA3 = iControleAplicacao.iControleBancoCW.executeQuery(iucDataGridHistorico.getSql(), "EFIMPORTADOR_XML_BELMELIO")) {
                    iucDataGridHistorico.setDataGridDados(ldtTabelaDadosExibicaoA3);
                }
                itbGuiaHistorico.EnabledCW = iucDataGridHistorico.gridTemRegistro();
            } catch (Exception e) {
                exibirMensagemErro("Erro ao carregar o histórico na janela principal. Erro: " + e.Message);
                UtilsUI.criaLog("Erro durante execução do método carregarDadosGuiaHistorico(): " + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Remembers the first visible row and the current row, reloads, then restores both only
        /// when the saved current row is above 0 and still exists. For example, row 5 of a reload
        /// returning 10 rows is restored, while with 4 rows the grid keeps its default position.
        /// </summary>
        private bool carregarDadosGuiaComunicacao() {
            System.Data.DataTable ldtTabelaDadosExibicaoA3;
            Int32 liLinhaCursor = 0;
            Int32 liPrimeiraLinhaExibida = 0;
            try {
                if (iucDataGridComunicacao.getDataGridView().Rows.Count > 0) {
                    liPrimeiraLinhaExibida = iucDataGridComunicacao.getDataGridView().FirstDisplayedScrollingRowIndex;
                    DataGridViewRow linhaCursor = iucDataGridComunicacao.getDataGridView().CurrentRow;
                    if (linhaCursor != null) {
                        liLinhaCursor = linhaCursor.Index;
                    }
                }
                ldtTabelaDadosExibicaoA3 = iControleAplicacao.iControleBancoCW.executeQuery(iucDataGridComunicacao.getSqlSemLimiteRegistrosDownloadID(), "GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO");
                iucDataGridComunicacao.setDataGridDados(ldtTabelaDadosExibicaoA3);

                if ((liLinhaCursor > 0) && (liLinhaCursor < iucDataGridComunicacao.getDataGridView().Rows.Count)) {
                    iucDataGridComunicacao.getDataGridView().FirstDisplayedScrollingRowIndex = liPrimeiraLinhaExibida;
                    iucDataGridComunicacao.getDataGridView().CurrentCell = iucDataGridComunicacao.getDataGridView().Rows[liLinhaCursor].Cells[0];
                }
            } catch (Exception e) {
                exibirMensagemErro("Erro ao carregar a comunicação na janela principal. Erro: " + e.Message);
                UtilsUI.criaLog("Erro durante execução do método carregarDadosGuiaComunicacao(): " + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Only the A3 download tab counts as refreshable here, and only when getWPFSempreVisivel
        /// returns true. An exception is shown as a warning and the method returns false.
        /// </summary>
        public override bool recarregarGuiasAtualizaveis() {
            try {
                if (FuncoesBuscaNFe.getWPFSempreVisivel()) {
                    if (recarregarGuiaDownloadXMLA3()) {
                        return true;
                    }
                }
            } catch (Exception e) {
                UtilsUI.ShowMessageBoxWarn(e.Message);
            }
            return false;
        }
        
        /// <summary>
        /// The braceless outer if controls the inner one, so this returns false without loading
        /// when getWPFSempreVisivel returns false.
        /// </summary>
        public bool recarregarGuiaDownloadXMLA3() {
            try {
                if (FuncoesBuscaNFe.getWPFSempreVisivel())
                    if (carregarDadosGuiaDownloadXMLA3()) {
                    return true;
                }
            } catch (Exception e) {
                UtilsUI.ShowMessageBoxWarn(e.Message);
                UtilsUI.criaLog("Erro durante execução do método recarregarGuiaDownloadXMLA3(): " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Same pattern as recarregarGuiaDownloadXMLA3: it loads only when getWPFSempreVisivel
        /// returns true, and reports exceptions as a warning plus a log entry.
        /// </summary>
        public override bool recarregarGuiaHistorico() {
            try {
                if (FuncoesBuscaNFe.getWPFSempreVisivel())
                    if (carregarDadosGuiaHistorico()) {
                    return true;
                }
            } catch (Exception e) {
                UtilsUI.ShowMessageBoxWarn(e.Message);
                UtilsUI.criaLog("Erro durante execução do método recarregarGuiaHistorico(): " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Same pattern: reloading the communication grid keeps the cursor through
        /// carregarDadosGuiaComunicacao.
        /// </summary>
        public override bool recarregarGuiaComunicacao() {
            try {
                if (FuncoesBuscaNFe.getWPFSempreVisivel())
                    if (carregarDadosGuiaComunicacao()) {
                    return true;
                }
            } catch (Exception e) {
                UtilsUI.ShowMessageBoxWarn(e.Message);
                UtilsUI.criaLog("Erro durante execução do método recarregarGuiaComunicacao(): " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Same pattern, and it also re-evaluates the Contador tab through
        /// atualizarGridConfiguracoes.
        /// </summary>
        private bool recarregarGuiaConfiguracoes() {
            try {
                if (FuncoesBuscaNFe.getWPFSempreVisivel())
                    if (carregarDadosGuiaConfiguracoes()) {
                    return true;
                }
            } catch (Exception e) {
                UtilsUI.ShowMessageBoxWarn(e.Message);
                UtilsUI.criaLog("Erro durante execução do método recarregarGuiaConfiguracoes(): " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Counts company rows in the database, not in ioListaEmpresas, so additions and removals
        /// that are not yet saved do not affect the result. A null table yields false.
        /// </summary>
        protected override bool algumaEmpresaConfigurada() {
            int liEmpresas = 0;
            string sql =
                "SELECT COUNT(1)\r\n" +
                "                  FROM EFIMPORTADOR_XML_BELMELIO AS EFIMPORTADOR_XML_BELMELIO";


            using (System.Data.DataTable ldtTabelaDadosExibicaoA3 = iControleAplicacao.iControleBancoCW.executeQuery(sql, "EFIMPORTADOR_XML_BELMELIO")) {
                if (ldtTabelaDadosExibicaoA3 != null) {
                    liEmpresas = Convert.ToInt32(ldtTabelaDadosExibicaoA3.Rows[0][0]);
                }
            }

            return liEmpresas > 0;
        }

        protected override void finalizarAplicacaoParaAtualizacao() {
            // Hands shutdown for an update to the controller, always passing false.
            getControleAplicacao().finalizarAplicacaoParaAtualizacao(false);
        }

        /// <summary>
        /// Cancels the switch into any page whose EnabledCW is false, so disabled tabs cannot be
        /// opened by click or keyboard. Entering Contador resets its office count to 0 first.
        /// </summary>
        private void itcTabControlPrincipal_Selecting(object sender, TabControlCancelEventArgs e) {
            if (!((TabPage)e.TabPage).EnabledCW) {
                e.Cancel = true;
            } else if (e.TabPage == itbGuiaContador) {
                iucContador.setQuantidadeEscritorios(0);
            }
        }

        /// <summary>
        /// Centers each header's text in its bounds and shifts it 1 pixel down. The text is
        /// measured with the event font but drawn with the page font, and its color comes from the
        /// page's getForeColor.
        /// </summary>
        private void itcTabControlPrincipal_DrawItem(object sender, DrawItemEventArgs e) {
            System.Windows.Forms.TabPage current = itcTabControlPrincipal.TabPages[e.Index];
            using (SolidBrush b = new SolidBrush(((TabPage)itcTabControlPrincipal.TabPages[e.Index]).getForeColor())) {
                SizeF sz = e.Graphics.MeasureString(current.Text, e.Font);
                e.Graphics.DrawString(current.Text, current.Font, b, e.Bounds.Left + (e.Bounds.Width - sz.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sz.Height) / 2 + 1);
            }
        }

        /// <summary>
        /// The tray icon lives on the form, so both icon switches only delegate to it.
        /// </summary>
        protected override void setGreenSystemTrayIcon() {
            iFormPrincipal.setGreenSystemTrayIcon();
        }

        protected override void setGraySystemTrayIcon() {
            iFormPrincipal.setGraySystemTrayIcon();
        }

        public override FormPrincipal getFormPrincipal() {
            return iFormPrincipal;
        }
    }//fim
}//end namespace
