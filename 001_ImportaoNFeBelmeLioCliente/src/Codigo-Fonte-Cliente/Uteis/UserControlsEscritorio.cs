/*
 * Wraps the controls of the escritório window behind the getters, setters and events the window
 * code calls. The quadros of the Geral guia build their group box in the constructor and expose
 * their inner controls. Their named change events forward to the inherited onTrocouValor, so a
 * handler added through either name is one subscription. The time-window checkboxes enable or
 * disable their pair of HH:mm pickers on every check change and once at construction. The grid,
 * proxy, button and initialization classes mostly pass calls straight to base methods under the
 * names the window uses.
 */
namespace ComunicadorWeb.ComunicadorWeb.Uteis
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using global::ComunicadorWeb.UserControles;
    using global::ComunicadorWeb.UserControles.Busca;
    using global::ComunicadorWeb.Controles.Busca.Cliente;
    using ServicoComunicadorWeb.ComunicadorWeb;

    /// <summary>
    /// Guia da janela do escritório: uma guia desabilitada não pode ser aberta e tem o título em cinza.
    /// </summary>
    public class TabPageExtendida : global::ComunicadorWeb.Controles.Busca.Cliente.TabPage
    {
        public void setHabilitada(bool abHabilitada)
        {
            // The enabled state lives only in the inherited EnabledCW; this class keeps no copy of
            // its own, and getHabilitada reads the same value back.
            this.EnabledCW = abHabilitada;
        }

        public bool getHabilitada()
        {
            return this.EnabledCW;
        }

        public Color getCorFonteCabecalho()
        {
            return this.getForeColor();
        }
    }

    /// <summary>
    /// Quadro do horário para download das NF-e do escritório (guia Geral): em qualquer horário ou somente entre
    /// a hora inicial e a final (HORARIO_DOWNLOAD_XML: I ou D, como o motor os lê).
    /// </summary>
    public class UserControlEscritorioDateTime : UserControlBase
    {
        private GroupBox igpbHorario;
        /// <summary>
        /// Checked means downloads are limited to the window between idtpInicio and idtpFim;
        /// unchecked corresponds to HORARIO_DOWNLOAD_XML I.
        /// </summary>
        private CheckBox ichkHorarioDownloadXML;
        private DateTimePicker idtpInicio;
        private DateTimePicker idtpFim;

        /// <summary>
        /// Adding or removing here changes the inherited onTrocouValor directly, so subscribing by
        /// this name or by onTrocouValor is the same subscription.
        /// </summary>
        public event EventHandler onAlterouHorarioDownloadNotas
        {
            add { this.onTrocouValor += value; }
            remove { this.onTrocouValor -= value; }
        }

        public UserControlEscritorioDateTime()
        {
            this.igpbHorario = new GroupBox();
            this.igpbHorario.Text = "Horário para download das NF-e";
            // The group box and the control share the 666 by 50 size set below, so the group fills
            // the whole control.
            this.igpbHorario.SetBounds(0, 0, 666, 50);

            this.ichkHorarioDownloadXML = new CheckBox();
            this.ichkHorarioDownloadXML.Text = "Somente entre";
            this.ichkHorarioDownloadXML.SetBounds(12, 20, 110, 20);
            this.ichkHorarioDownloadXML.CheckedChanged += new EventHandler(this.onTrocouHorarioDownloadXML);

            this.idtpInicio = UserControlEscritorioDateTime.criarCampoHora(128, 19);
            this.idtpFim = UserControlEscritorioDateTime.criarCampoHora(232, 19);

            Label llbE = new Label();
            llbE.Text = "e";
            llbE.SetBounds(212, 22, 14, 16);

            this.igpbHorario.Controls.Add(this.ichkHorarioDownloadXML);
            this.igpbHorario.Controls.Add(this.idtpInicio);
            this.igpbHorario.Controls.Add(llbE);
            this.igpbHorario.Controls.Add(this.idtpFim);
            this.Controls.Add(this.igpbHorario);
            this.Size = new Size(666, 50);

            // Runs only after every child control has been added to the group box and the group
            // box to this control.
            this.relacionarEventoComHandlerAlterouValor(this);
            // CheckedChanged does not fire for the initial unchecked state, so this call is what
            // disables both pickers at start.
            this.onTrocouHorarioDownloadXML(this, EventArgs.Empty);
        }

        /// <summary> campo de hora (HH:mm) dos quadros de horário </summary>
        public static DateTimePicker criarCampoHora(int aiPosicaoX, int aiPosicaoY)
        {
            DateTimePicker ldtpHora = new DateTimePicker();
            ldtpHora.Format = DateTimePickerFormat.Custom;
            ldtpHora.CustomFormat = "HH:mm";
            // An up-down spinner instead of a drop-down calendar, which suits a time-only field.
            ldtpHora.ShowUpDown = true;
            // Today's date at midnight, so a new field shows 00:00; only hour and minute are
            // displayed and edited.
            ldtpHora.Value = DateTime.Today;
            ldtpHora.SetBounds(aiPosicaoX, aiPosicaoY, 70, 20);
            return ldtpHora;
        }

        private void onTrocouHorarioDownloadXML(object sender, EventArgs e)
        {
            // Both pickers follow the checkbox alone; unlike the Box-e quadro, there is no
            // separate enabled flag to consult.
            this.idtpInicio.Enabled = this.ichkHorarioDownloadXML.Checked;
            this.idtpFim.Enabled = this.ichkHorarioDownloadXML.Checked;
        }

        public void carregarDadosHorariosDownloadNotas(string asHorarioDownloadXML, DateTime adtInicio, DateTime adtFim)
        {
            // Only D checks the box; I, null or any other code leaves it unchecked. Setting
            // Checked raises CheckedChanged when the value changes, which updates the pickers'
            // Enabled state.
            this.ichkHorarioDownloadXML.Checked = asHorarioDownloadXML == "D";
            // The full DateTime is assigned, though the pickers show only its hour and minute.
            this.idtpInicio.Value = adtInicio;
            this.idtpFim.Value = adtFim;
        }

        /// <summary>
        /// Returns the live checkbox, so callers read and change the control itself rather than a
        /// copy of its state.
        /// </summary>
        public CheckBox getCheckBoxHorarioDownloadXML()
        {
            return this.ichkHorarioDownloadXML;
        }

        public DateTimePicker getDataHoraDWInicio()
        {
            return this.idtpInicio;
        }

        public DateTimePicker getDataHoraDWFim()
        {
            return this.idtpFim;
        }

        public override void resetar()
        {
            this.carregarDadosHorariosDownloadNotas("I", DateTime.Today, DateTime.Today);
        }
    }

    /// <summary>
    /// Quadro do envio das notas ao Box-e (guia Geral): envia ou não, horário do envio e o e-mail de retorno
    /// das manifestações.
    /// </summary>
    public class UserControlEscritorioHorarioEnvioBoxEOpcaoManifestacoesBoxeEmail : UserControlBase
    {
        private int iiTipoQuadro;
        private GroupBox igpbEnvio;
        private CheckBox ichkEnvioBoxe;
        private CheckBox ichkHorarioEnvio;
        private DateTimePicker idtpInicio;
        private DateTimePicker idtpFim;
        private TextBox itxtEmailRetorno;

        /// <summary>
        /// Forwards to the inherited onTrocouValor in the same way as the download-hours quadro.
        /// </summary>
        public event EventHandler onAlteroHorarioOuOpcoesManifestacoesBoxeEmailAlterado
        {
            add { this.onTrocouValor += value; }
            remove { this.onTrocouValor -= value; }
        }

        /// <param name="aiTipoQuadro">1: quadro da janela principal do escritório</param>
        public UserControlEscritorioHorarioEnvioBoxEOpcaoManifestacoesBoxeEmail(int aiTipoQuadro)
        {
            this.iiTipoQuadro = aiTipoQuadro;

            this.igpbEnvio = new GroupBox();
            this.igpbEnvio.Text = "Envio das NF-e ao Box-e";
            this.igpbEnvio.SetBounds(0, 0, 666, 104);

            this.ichkEnvioBoxe = new CheckBox();
            this.ichkEnvioBoxe.Text = "Enviar as NF-e ao Box-e";
            this.ichkEnvioBoxe.SetBounds(12, 20, 300, 20);

            this.ichkHorarioEnvio = new CheckBox();
            this.ichkHorarioEnvio.Text = "Somente entre";
            this.ichkHorarioEnvio.SetBounds(12, 46, 110, 20);
            // Only the time-window checkbox drives the pickers; ichkEnvioBoxe has no handler of
            // its own here.
            this.ichkHorarioEnvio.CheckedChanged += new EventHandler(this.onTrocouHorarioEnvio);

            this.idtpInicio = UserControlEscritorioDateTime.criarCampoHora(128, 45);
            this.idtpFim = UserControlEscritorioDateTime.criarCampoHora(232, 45);

            Label llbE = new Label();
            llbE.Text = "e";
            llbE.SetBounds(212, 48, 14, 16);

            Label llbEmail = new Label();
            llbEmail.Text = "E-mail de retorno:";
            llbEmail.SetBounds(12, 76, 110, 16);

            this.itxtEmailRetorno = new TextBox();
            this.itxtEmailRetorno.SetBounds(128, 73, 300, 20);

            this.igpbEnvio.Controls.Add(this.ichkEnvioBoxe);
            this.igpbEnvio.Controls.Add(this.ichkHorarioEnvio);
            this.igpbEnvio.Controls.Add(this.idtpInicio);
            this.igpbEnvio.Controls.Add(llbE);
            this.igpbEnvio.Controls.Add(this.idtpFim);
            this.igpbEnvio.Controls.Add(llbEmail);
            this.igpbEnvio.Controls.Add(this.itxtEmailRetorno);
            this.Controls.Add(this.igpbEnvio);
            this.Size = new Size(666, 104);

            this.relacionarEventoComHandlerAlterouValor(this);
            // Applies the initial state once: the box starts unchecked, so both pickers start
            // disabled.
            this.onTrocouHorarioEnvio(this, EventArgs.Empty);
        }

        private void onTrocouHorarioEnvio(object sender, EventArgs e)
        {
            // The pickers are enabled only while the checkbox is both enabled and checked, so
            // after setEnabled(false) they stay disabled even if a window was loaded.
            this.idtpInicio.Enabled = this.ichkHorarioEnvio.Enabled && this.ichkHorarioEnvio.Checked;
            // The end picker always mirrors the start picker.
            this.idtpFim.Enabled = this.idtpInicio.Enabled;
        }

        public void carregarDadosHorariosEnvioManifestacoesBoxeEmail(string asEnvioBoxe, DateTime adtInicio, DateTime adtFim, string asEmailRetorno)
        {
            this.ichkEnvioBoxe.Checked = UtilsCW.converteStringParaBoolean(asEnvioBoxe);
            // The window flag is not stored separately but inferred from the times: 08:00 and
            // 18:00 check it, while 00:00 and 00:00 leave it unchecked, whatever the dates.
            this.ichkHorarioEnvio.Checked = adtInicio.TimeOfDay != adtFim.TimeOfDay;
            this.idtpInicio.Value = adtInicio;
            this.idtpFim.Value = adtFim;
            this.itxtEmailRetorno.Text = asEmailRetorno ?? "";
        }

        public string isEnvioBoxeChecked()
        {
            // Gives the choice as S or N rather than as a bool.
            return this.ichkEnvioBoxe.Checked ? "S" : "N";
        }

        public bool isEnviadoHorarioEnvioBoxChecked()
        {
            // Reports the checkbox even while it is disabled, so a disabled but checked window
            // still returns true.
            return this.ichkHorarioEnvio.Checked;
        }

        public DateTimePicker getHoraEnviadoHorarioEnvioBoxIni()
        {
            return this.idtpInicio;
        }

        public DateTimePicker getHoraEnviadoHorarioEnvioBoxFim()
        {
            return this.idtpFim;
        }

        public TextBox getEmailRetorno()
        {
            return this.itxtEmailRetorno;
        }

        public void setEnabled(bool abHabilitado)
        {
            // Every child of the group box is switched, pickers included. The call below then
            // corrects the pickers, so enabling the quadro does not enable them while the window
            // box is unchecked.
            foreach (Control loControle in this.igpbEnvio.Controls)
            {
                loControle.Enabled = abHabilitado;
            }
            this.onTrocouHorarioEnvio(this, EventArgs.Empty);
        }

        public void desabilitarControles()
        {
            // Same as setEnabled(false); this class has no matching enable shortcut, so
            // re-enabling goes through setEnabled(true).
            this.setEnabled(false);
        }
    }

    /// <summary>
    /// Quadro do código de identificação do escritório (guia Geral): o código é gerado a partir do número de série.
    /// </summary>
    public class UserControlIdentificacaoEscritorioCompleta : UserControlBase
    {
        /// <summary>
        /// Held apart from the text typed in imtxCodigo; it changes only through
        /// setTextoIdentificacaoEscritorio and never follows edits in the field by itself.
        /// </summary>
        private string isTextoIdentificacaoEscritorio = "";
        private GroupBox igpbIdentificacao;
        private MaskedTextBox imtxCodigo;
        private Button ibtnGerarCodigo;
        private Label ilbObrigatoriedade;

        public event EventHandler onClickAlterarValorIdentificacaoEscritorio
        {
            add { this.onTrocouValor += value; }
            remove { this.onTrocouValor -= value; }
        }

        /// <summary>
        /// A plain event, not tied to onTrocouValor, so a click on Gerar código reaches only its
        /// own subscribers.
        /// </summary>
        public event EventHandler onClicouBotaoGerarCodigo;

        public UserControlIdentificacaoEscritorioCompleta()
        {
            this.igpbIdentificacao = new GroupBox();
            this.igpbIdentificacao.Text = "Código de identificação do escritório";
            this.igpbIdentificacao.SetBounds(0, 0, 666, 72);

            this.imtxCodigo = new MaskedTextBox();
            this.imtxCodigo.SetBounds(12, 22, 160, 20);

            this.ibtnGerarCodigo = new Button();
            this.ibtnGerarCodigo.Text = "Gerar código";
            this.ibtnGerarCodigo.SetBounds(180, 20, 100, 25);
            // Re-raised with the button as sender; when there is no subscriber, the click does
            // nothing.
            this.ibtnGerarCodigo.Click += delegate(object sender, EventArgs e) { if (this.onClicouBotaoGerarCodigo != null) this.onClicouBotaoGerarCodigo(sender, e); };

            this.ilbObrigatoriedade = new Label();
            this.ilbObrigatoriedade.Text = "É necessário gerar o código de identificação do escritório.";
            this.ilbObrigatoriedade.ForeColor = Color.Red;
            this.ilbObrigatoriedade.SetBounds(12, 48, 500, 16);
            // Hidden until showMensagemObrigatoriedade(true) is called.
            this.ilbObrigatoriedade.Visible = false;

            this.igpbIdentificacao.Controls.Add(this.imtxCodigo);
            this.igpbIdentificacao.Controls.Add(this.ibtnGerarCodigo);
            this.igpbIdentificacao.Controls.Add(this.ilbObrigatoriedade);
            this.Controls.Add(this.igpbIdentificacao);
            this.Size = new Size(666, 72);

            this.relacionarEventoComHandlerAlterouValor(this);
        }

        public MaskedTextBox GetCampoTexto()
        {
            return this.imtxCodigo;
        }

        public string getTextoIdentificacaoEscritorio()
        {
            return this.isTextoIdentificacaoEscritorio;
        }

        public void setTextoIdentificacaoEscritorio(string asTexto)
        {
            // Null is stored as an empty string, so getTextoIdentificacaoEscritorio never returns
            // null.
            this.isTextoIdentificacaoEscritorio = asTexto ?? "";
        }

        public void showMensagemObrigatoriedade(bool abExibir)
        {
            this.ilbObrigatoriedade.Visible = abExibir;
        }

        public void desabilitarControles()
        {
            // Only the field and the button are disabled; the obligation message keeps its current
            // visibility.
            this.imtxCodigo.Enabled = false;
            this.ibtnGerarCodigo.Enabled = false;
        }
    }

    /// <summary>
    /// Quadro do tipo de inicialização (automática ou manual) da guia Inicialização do escritório.
    /// </summary>
    public class UserControlEscritorioInicializacaoTipo : QuadroInicializacaoTipo
    {
        public void setTipoInicializacao(string asTipoInicializacao)
        {
            // The code is passed unchanged to the inherited setSelectedValue.
            this.setSelectedValue(asTipoInicializacao);
        }

        public void habilitarControles()
        {
            this.habilitaInicializacaoTipo();
        }

        public void desabilitarControles()
        {
            this.deabilitaInicializacaoTipo();
        }
    }

    /// <summary>
    /// Botões Iniciar e Parar do processo de importação do escritório (guia Inicialização).
    /// </summary>
    public class UserControlDynBotIniciarParar : UCBotoesIniciarParar
    {
        public UserControlDynBotIniciarParar(string asTitulo) : base(asTitulo)
        {
        }

        public void setBotoesIniciarParar(bool abHabilitaBotaoIniciar, bool abHabilitaBotaoParar)
        {
            // Passes the two flags in the same order to the inherited setBotoesPararEnabled.
            this.setBotoesPararEnabled(abHabilitaBotaoIniciar, abHabilitaBotaoParar);
        }

        public void desabilitarBotoesIniciarParar()
        {
            this.setBotoesPararEnabled(false, false);
        }

        /// <summary> 1 quando o processo está iniciado </summary>
        public int getTipoInicializacao()
        {
            return (int)this.iniciarSelecionado();
        }

        public void setEventoIniciar(EventHandler aEvento)
        {
            // Registers the handler through the inherited new_EventClicouIniciar; setEventoParar
            // does the same for Parar.
            this.new_EventClicouIniciar(aEvento);
        }

        public void setEventoParar(EventHandler aEvento)
        {
            this.new_EventClicouParar(aEvento);
        }

        public void setValidacaoEventoManual(delegateValidacaoIniciarParar aValidacao)
        {
            this.deligadelegateValidacaoIniciarParar = aValidacao;
        }
    }

    /// <summary>
    /// Quadro da configuração do proxy do escritório (guia Conexão).
    /// </summary>
    public class UserControlEscritorioConfiguracaoProxy : UCConfiguracaoProxy
    {
        public event EventHandler onClickAlterarValorCheckProxy
        {
            // Subscribers attach to the inherited Configuracao_Proxy_Alterado itself, so they run
            // whenever the base raises that event.
            add { this.Configuracao_Proxy_Alterado += value; }
            remove { this.Configuracao_Proxy_Alterado -= value; }
        }

        public void setConfiguracao(bool abConfigurarProxy, string asEndereco, int aiPorta, string asUsuario, string asSenha)
        {
            // The five values go in the same order to the inherited setDadosControles.
            this.setDadosControles(abConfigurarProxy, asEndereco, aiPorta, asUsuario, asSenha);
        }

        /// <summary>
        /// Like the getters below, returns the base's own control, so reading its Text gives the
        /// current on-screen value.
        /// </summary>
        public CheckBox getCheckProxy()
        {
            return this.getCheckBoxConfigurarProxy();
        }

        public TextBox getTextEnderecoProxy()
        {
            return this.getTextBoxEndereco();
        }

        public TextBox getTextPortaProxy()
        {
            return this.getTextBoxPorta();
        }

        public TextBox getTextUsuarioProxy()
        {
            return this.getTextBoxUsuario();
        }

        public TextBox getTextSenhaProxy()
        {
            return this.getTextBoxSenha();
        }
    }

    /// <summary>
    /// Grid das empresas da guia Download do XML com Certificado A3 do escritório.
    /// </summary>
    public class UserControlGridDownloadXMLEntradaA3 : UCDataGridDownloadXMLA3
    {
        public event EventHandler onBotaoBaixarXMLsA3Click
        {
            // Clicks on the A3 download button are subscribed straight on the inherited
            // new_EventClickBaixarXMLsA3.
            add { this.new_EventClickBaixarXMLsA3 += value; }
            remove { this.new_EventClickBaixarXMLsA3 -= value; }
        }

        public void inicializar()
        {
            this.setDataGridCabecalho();
        }

        public string getInstrucaoSQLQuery()
        {
            return this.getSql();
        }

        public void setDadosDataGridDownloadXMLA3(DataTable aDataTable)
        {
            this.setDataGridDados(aDataTable);
        }
    }

    /// <summary>
    /// Grid das empresas da guia Histórico do escritório, com os botões Histórico e Erros.
    /// </summary>
    public class UserControlGridHistorico : UCDataGridHistorico
    {
        public event EventHandler onClicouBotaoHistorico
        {
            // The Histórico and Erros button events both subscribe directly on the corresponding
            // inherited events.
            add { this.new_EventClicouBotaoHistorico += value; }
            remove { this.new_EventClicouBotaoHistorico -= value; }
        }

        public event EventHandler onClicouBotaoErros
        {
            add { this.new_EventClicouBotaoErros += value; }
            remove { this.new_EventClicouBotaoErros -= value; }
        }

        public void inicializar()
        {
            this.setDataGridCabecalho();
        }

        public string getInstrucaoSQLQuery()
        {
            return this.getSql();
        }

        public void setDadosGridHistorico(DataTable aDataTable)
        {
            this.setDataGridDados(aDataTable);
        }

        public DataGridView getDataGridView()
        {
            return this.getGrid();
        }

        /// <summary> a chave da empresa (código) da linha do grid </summary>
        public object getRetornoValorCelula(DataGridView aGrid, int aiLinha)
        {
            // Reads the cell at the CNPJ column index and row aiLinha of the grid passed in; a row
            // outside that grid throws ArgumentOutOfRangeException.
            return aGrid[this.getIndexColunaCNPJ(), aiLinha].Value;
        }

        /// <summary> a guia Histórico fica habilitada quando há empresas a mostrar </summary>
        public bool getRetornoHabilitarGuia()
        {
            return this.gridTemRegistro();
        }
    }

    /// <summary>
    /// Grid da guia Comunicação do escritório.
    /// </summary>
    public class UserControlGridComunicacao : UCDataGridComunicacao
    {
        public void inicializa()
        {
            this.setDataGridCabecalho();
        }

        public string getInstrucaoSQL()
        {
            return this.getSqlSemLimiteRegistrosDownloadID();
        }

        public DataGridView getInstrucaoSQLQuery()
        {
            // Returns the grid control itself; the query text is given by getInstrucaoSQL.
            return this.getDataGridView();
        }

        public void setDadosGridComunicacao(DataTable aDataTable)
        {
            // The table goes to the inherited setDataGridDados, as in the other grid wrappers.
            this.setDataGridDados(aDataTable);
        }
    }
}
