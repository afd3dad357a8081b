/*
 * Builds a fixed-size dialog with three tabs in code and exposes every field through paired fill
 * and read methods. An outside controller loads stored settings into the controls and reads them
 * back when the Gravar button raises EventoGravar. Checkbox and combo handlers keep dependent
 * controls in step: NFC-e shows the state combo, NFC-e with "SC" shows the accountant row, NF-e
 * entry enables the confirmation option, and each document checkbox enables its own send group on
 * the third tab. Each send group keeps its choice as the code "E" or "B" plus a date. The
 * certificate combos hold ICertificado objects supplied by the caller.
 */
namespace ComunicadorWeb.WebServiceFederal.Cliente.Configuracao
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Configuração de uma empresa do Busca NF-e Cliente: guias Geral (inscrição e documentos a baixar), Certificados
    /// (certificado das entradas e das saídas) e Envio de notas (a partir de quando as notas baixadas vão ao escritório).
    /// Os campos são lidos e preenchidos pelo ControleTelaBuscaConfiguracao.
    /// </summary>
    public class FormConfiguracao : Form
    {
        /// <summary>
        /// Code for sending every downloaded note; GrupoEnvio.preencher treats any value other than
        /// ENVIO_A_PARTIR as this one.
        /// </summary>
        public const string ENVIO_TODAS = "E";
        /// <summary>
        /// Code for sending only notes issued from the group's date onward; it is the only value
        /// that selects the dated radio button.
        /// </summary>
        public const string ENVIO_A_PARTIR = "B";

        /// <summary>
        /// The Gravar click invokes this with the button as sender, and only if it is not null. The
        /// form itself neither validates nor closes, so the subscriber reads the fields and decides
        /// what happens. Being a public field rather than an event, any caller can also invoke it
        /// or overwrite it.
        /// </summary>
        public EventHandler EventoGravar;

        /// <summary>
        /// Tabs are added in the order Geral, Certificados, Envio de notas.
        /// aprDefinirFocoBotaoCertificado relies on index 1 being Certificados.
        /// </summary>
        private TabControl itcGuias;
        private TextBox itxtNomeEmpresa;
        private ComboBox icmbTipoInscricao;
        private TextBox itxtInscricao;
        /// <summary>
        /// Checking this only makes itxtInscricaoCertificado editable. The text typed there is kept
        /// and read back either way.
        /// </summary>
        private CheckBox ichkCertificadoManifestacao;
        private TextBox itxtInscricaoCertificado;
        private CheckBox ichkNFeEntrada;
        private CheckBox ichkConfirmarOperacao;
        private CheckBox ichkNFeSaida;
        private CheckBox ichkCTeEntrada;
        private CheckBox ichkCTeSaida;
        private CheckBox ichkNFSeEntrada;
        private CheckBox ichkNFSeServico;
        private CheckBox ichkNFCeSaida;
        /// <summary>
        /// The UF and accountant controls are kept in fields so the two visibility methods can show
        /// or hide each label together with its field.
        /// </summary>
        private Label ilblUfEmpresa;
        private ComboBox icmbUfEmpresa;
        private Label ilblContador;
        private TextBox itxtCodigoContador;
        private Button ibtnContador;
        private Label ilblNomeContador;
        private ComboBox icmbCertificado;
        private CheckBox ichkCertificadoA3;
        private ComboBox icmbCertificadoSaida;
        private CheckBox ichkCertificadoA3Saida;
        private TextBox itxtCNPJSaida;
        /// <summary>
        /// One send group per document type. aprPreencherRegraBOXE pairs each group with the Geral
        /// checkbox of the same document.
        /// </summary>
        private GrupoEnvio igrpNFEntrada;
        private GrupoEnvio igrpCTEntrada;
        private GrupoEnvio igrpNFSaida;
        private GrupoEnvio igrpCTSaida;
        private GrupoEnvio igrpNFSeEntrada;
        private GrupoEnvio igrpNFSeServico;
        private GrupoEnvio igrpNFCeSaida;
        private TextBox itxtEmailRetorno;

        public FormConfiguracao()
        {
            // Every control is created here. The fill and read methods dereference these fields,
            // so none of them may run before construction finishes.
            InitializeComponent();
        }

        /// <summary>
        /// Places every control at absolute coordinates. The y value passed to the helpers is the
        /// row position, with labels at x 12 and fields at x 130. Handlers are wired before any
        /// value is loaded, so the controller's later fills trigger the dependent updates. The two
        /// visibility calls at the end hide the UF and accountant rows while NFC-e is unchecked.
        /// Send groups are left enabled here and follow their checkboxes only after a
        /// CheckedChanged fires, which happens when a checkbox changes value.
        /// </summary>
        private void InitializeComponent()
        {
            this.itcGuias = new TabControl();
            this.itcGuias.SetBounds(12, 12, 560, 370);
            TabPage ltpGeral = new TabPage("Geral");
            TabPage ltpCertificados = new TabPage("Certificados");
            TabPage ltpEnvio = new TabPage("Envio de notas");
            this.itcGuias.TabPages.Add(ltpGeral);
            this.itcGuias.TabPages.Add(ltpCertificados);
            this.itcGuias.TabPages.Add(ltpEnvio);

            // Guia Geral
            this.itxtNomeEmpresa = adicionarTexto(ltpGeral, "Nome da empresa:", 12, 380);
            this.icmbTipoInscricao = new ComboBox();
            this.icmbTipoInscricao.DropDownStyle = ComboBoxStyle.DropDownList;
            this.icmbTipoInscricao.Items.AddRange(new object[] { "CNPJ", "CPF", "CEI", "CAEPF" });
            this.icmbTipoInscricao.SelectedIndex = 0;
            adicionarCampo(ltpGeral, "Tipo de inscrição:", 40, this.icmbTipoInscricao, 80);
            this.itxtInscricao = adicionarTexto(ltpGeral, "Inscrição:", 68, 150);
            this.ichkCertificadoManifestacao = adicionarOpcao(ltpGeral, "Certificado digital de outra inscrição (CEI/CAEPF):", 12, 96);
            this.ichkCertificadoManifestacao.Width = 300;
            this.itxtInscricaoCertificado = new TextBox();
            this.itxtInscricaoCertificado.SetBounds(320, 94, 150, 20);
            ltpGeral.Controls.Add(this.itxtInscricaoCertificado);
            this.ichkCertificadoManifestacao.CheckedChanged += delegate(object sender, EventArgs e) { aprPreencherInscricaoCertificado(this.ichkCertificadoManifestacao.Checked); };

            this.ichkNFeEntrada = adicionarOpcao(ltpGeral, "NF-e de entrada", 12, 128);
            this.ichkConfirmarOperacao = adicionarOpcao(ltpGeral, "Manifestar confirmação da operação", 200, 128);
            this.ichkConfirmarOperacao.Width = 260;
            this.ichkNFeSaida = adicionarOpcao(ltpGeral, "NF-e de saída", 12, 152);
            this.ichkCTeEntrada = adicionarOpcao(ltpGeral, "CT-e de entrada", 12, 176);
            this.ichkCTeSaida = adicionarOpcao(ltpGeral, "CT-e de saída", 200, 176);
            this.ichkNFSeEntrada = adicionarOpcao(ltpGeral, "NFS-e de entrada", 12, 200);
            this.ichkNFSeServico = adicionarOpcao(ltpGeral, "NFS-e de serviço", 200, 200);
            this.ichkNFCeSaida = adicionarOpcao(ltpGeral, "Nota Fiscal de Consumidor Eletrônica - NFC-e", 12, 224);
            this.ichkNFCeSaida.Width = 300;
            this.ichkNFeEntrada.CheckedChanged += delegate(object sender, EventArgs e) { aprPreencherRadioPodeManifestarConfirmacaoOperacao(this.ichkNFeEntrada.Checked); };
            this.ichkNFCeSaida.CheckedChanged += delegate(object sender, EventArgs e) { aprExibirLabelUfEmpresaSeRegimeEspecialNFCe(); aprExibirControleNFACE(); };

            this.icmbUfEmpresa = new ComboBox();
            this.icmbUfEmpresa.DropDownStyle = ComboBoxStyle.DropDownList;
            this.icmbUfEmpresa.Items.AddRange(new object[] { "", "SC", "SP" });
            this.ilblUfEmpresa = adicionarCampo(ltpGeral, "UF da empresa:", 252, this.icmbUfEmpresa, 60);
            this.icmbUfEmpresa.SelectedIndexChanged += delegate(object sender, EventArgs e) { aprExibirControleNFACE(); };
            this.itxtCodigoContador = new TextBox();
            this.ilblContador = adicionarCampo(ltpGeral, "Contador (F2/F7):", 280, this.itxtCodigoContador, 60);
            this.ibtnContador = new Button();
            this.ibtnContador.Text = "...";
            this.ibtnContador.SetBounds(196, 278, 30, 23);
            this.ilblNomeContador = new Label();
            this.ilblNomeContador.SetBounds(232, 283, 300, 20);
            ltpGeral.Controls.Add(this.ibtnContador);
            ltpGeral.Controls.Add(this.ilblNomeContador);

            // Guia Certificados
            this.icmbCertificado = new ComboBox();
            this.icmbCertificado.DropDownStyle = ComboBoxStyle.DropDownList;
            adicionarCampo(ltpCertificados, "Entradas:", 12, this.icmbCertificado, 400);
            this.ichkCertificadoA3 = adicionarOpcao(ltpCertificados, "Certificado tipo A3", 130, 40);
            this.icmbCertificadoSaida = new ComboBox();
            this.icmbCertificadoSaida.DropDownStyle = ComboBoxStyle.DropDownList;
            adicionarCampo(ltpCertificados, "Saídas:", 80, this.icmbCertificadoSaida, 400);
            this.ichkCertificadoA3Saida = adicionarOpcao(ltpCertificados, "Certificado tipo A3", 130, 108);
            this.itxtCNPJSaida = adicionarTexto(ltpCertificados, "CNPJ/CPF autorizado:", 136, 150);

            // Guia Envio de notas
            this.igrpNFEntrada = new GrupoEnvio(ltpEnvio, "NF-e de entrada", 8);
            this.igrpCTEntrada = new GrupoEnvio(ltpEnvio, "CT-e de entrada", 44);
            this.igrpNFSaida = new GrupoEnvio(ltpEnvio, "NF-e de saída", 80);
            this.igrpCTSaida = new GrupoEnvio(ltpEnvio, "CT-e de saída", 116);
            this.igrpNFSeEntrada = new GrupoEnvio(ltpEnvio, "NFS-e de entrada", 152);
            this.igrpNFSeServico = new GrupoEnvio(ltpEnvio, "NFS-e de serviço", 188);
            this.igrpNFCeSaida = new GrupoEnvio(ltpEnvio, "NFC-e", 224);
            this.itxtEmailRetorno = adicionarTexto(ltpEnvio, "E-mail de retorno:", 268, 300);
            foreach (CheckBox lchkOpcao in new CheckBox[] { this.ichkNFeEntrada, this.ichkCTeEntrada, this.ichkNFeSaida, this.ichkCTeSaida, this.ichkNFSeEntrada, this.ichkNFSeServico, this.ichkNFCeSaida })
                lchkOpcao.CheckedChanged += delegate(object sender, EventArgs e) { aprPreencherRegraBOXE(); };

            Button lbtnGravar = new Button();
            lbtnGravar.Text = "Gravar";
            lbtnGravar.SetBounds(416, 392, 75, 25);
            lbtnGravar.Click += delegate(object sender, EventArgs e) { if (EventoGravar != null) EventoGravar(sender, e); };
            Button lbtnFechar = new Button();
            lbtnFechar.Text = "Fechar";
            lbtnFechar.SetBounds(497, 392, 75, 25);
            lbtnFechar.Click += delegate(object sender, EventArgs e) { this.Close(); };

            this.Controls.Add(this.itcGuias);
            this.Controls.Add(lbtnGravar);
            this.Controls.Add(lbtnFechar);
            this.CancelButton = lbtnFechar;
            this.Text = "Configuração da empresa";
            this.ClientSize = new Size(584, 429);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            aprExibirLabelUfEmpresaSeRegimeEspecialNFCe();
            aprExibirControleNFACE();
        }

        /// <summary>
        /// The label sits 3 pixels lower so its text lines up with the 20-pixel field on the same
        /// row. The label is returned so callers such as the UF and accountant rows can hide it
        /// along with the field.
        /// </summary>
        private static Label adicionarCampo(Control aPai, string asRotulo, int aiPosicaoY, Control aCampo, int aiLargura)
        {
            Label llblRotulo = new Label();
            llblRotulo.Text = asRotulo;
            llblRotulo.SetBounds(12, aiPosicaoY + 3, 118, 20);
            aCampo.SetBounds(130, aiPosicaoY, aiLargura, 20);
            aPai.Controls.Add(llblRotulo);
            aPai.Controls.Add(aCampo);
            return llblRotulo;
        }

        /// <summary>
        /// The label from adicionarCampo is discarded, so rows made this way cannot be hidden
        /// through their label.
        /// </summary>
        private static TextBox adicionarTexto(Control aPai, string asRotulo, int aiPosicaoY, int aiLargura)
        {
            TextBox ltxtCampo = new TextBox();
            adicionarCampo(aPai, asRotulo, aiPosicaoY, ltxtCampo, aiLargura);
            return ltxtCampo;
        }

        /// <summary>
        /// Width is fixed at 180 pixels; callers widen longer captions afterwards, for example to
        /// 300 for the NFC-e option.
        /// </summary>
        private static CheckBox adicionarOpcao(Control aPai, string asTexto, int aiPosicaoX, int aiPosicaoY)
        {
            CheckBox lchkOpcao = new CheckBox();
            lchkOpcao.Text = asTexto;
            lchkOpcao.SetBounds(aiPosicaoX, aiPosicaoY, 180, 20);
            aPai.Controls.Add(lchkOpcao);
            return lchkOpcao;
        }

        /// <summary> envio das notas baixadas de um tipo: todas, ou a partir de uma data </summary>
        private class GrupoEnvio
        {
            /// <summary>
            /// Public so the form can reach irdbTodas.Parent, the group box, to enable the whole
            /// group, and can reach idtpData to read its date and hand it out as a focus target.
            /// </summary>
            public RadioButton irdbTodas;
            public RadioButton irdbAPartir;
            public DateTimePicker idtpData;

            /// <summary>
            /// Both radio buttons share the group box as parent, so WinForms lets only one of them
            /// be checked. Neither is checked until preencher runs, and in that state obter returns
            /// ENVIO_TODAS.
            /// </summary>
            public GrupoEnvio(Control aPai, string asTitulo, int aiPosicaoY)
            {
                GroupBox lgpbGrupo = new GroupBox();
                lgpbGrupo.Text = asTitulo;
                lgpbGrupo.SetBounds(8, aiPosicaoY, 536, 36);
                this.irdbTodas = new RadioButton();
                this.irdbTodas.Text = "Enviar todas as notas baixadas";
                this.irdbTodas.SetBounds(10, 12, 200, 20);
                this.irdbAPartir = new RadioButton();
                this.irdbAPartir.Text = "Enviar as emitidas a partir de";
                this.irdbAPartir.SetBounds(220, 12, 190, 20);
                this.idtpData = new DateTimePicker();
                this.idtpData.Format = DateTimePickerFormat.Short;
                this.idtpData.SetBounds(414, 10, 110, 20);
                // The picker starts enabled. Only this handler and preencher change that, tying it
                // to the dated option.
                this.irdbAPartir.CheckedChanged += delegate(object sender, EventArgs e) { this.idtpData.Enabled = this.irdbAPartir.Checked; };
                lgpbGrupo.Controls.Add(this.irdbTodas);
                lgpbGrupo.Controls.Add(this.irdbAPartir);
                lgpbGrupo.Controls.Add(this.idtpData);
                aPai.Controls.Add(lgpbGrupo);
            }

            /// <summary>
            /// Any code other than "B", including null or empty, selects "all". For example, "B"
            /// checks the dated button and enables the picker, while "E" or "X" checks "all" and
            /// disables it. The explicit Enabled line keeps the picker correct even when Checked
            /// did not change and no event fired.
            /// </summary>
            public void preencher(string asTipo)
            {
                this.irdbAPartir.Checked = asTipo == ENVIO_A_PARTIR;
                this.irdbTodas.Checked = asTipo != ENVIO_A_PARTIR;
                this.idtpData.Enabled = this.irdbAPartir.Checked;
            }

            public string obter()
            {
                return this.irdbAPartir.Checked ? ENVIO_A_PARTIR : ENVIO_TODAS;
            }

            /// <summary>
            /// Setting Value outside MinDate..MaxDate would throw, so such dates are ignored and
            /// the picker keeps its previous value. DateTime.MinValue, for example, lies below the
            /// default MinDate and leaves the picker unchanged.
            /// </summary>
            public void preencherData(DateTime adtData)
            {
                if (adtData >= this.idtpData.MinDate && adtData <= this.idtpData.MaxDate)
                    this.idtpData.Value = adtData;
            }
        }

        //==============================  GUIA GERAL  ==============================//

        public void aprPreencherNomeEmp(string asNome) { this.itxtNomeEmpresa.Text = asNome; }
        public string aprObterNomeEmp() { return this.itxtNomeEmpresa.Text; }
        /// <summary>
        /// The ControleFoco methods hand out the field itself so the caller can move focus to it.
        /// </summary>
        public Control aprObterControleFocoNomeEmpresa() { return this.itxtNomeEmpresa; }

        /// <summary>
        /// Index into CNPJ, CPF, CEI, CAEPF in that order. -1 clears the selection (and
        /// aprObterTipoInsc then returns -1); any other value outside 0..3 makes SelectedIndex
        /// throw.
        /// </summary>
        public void aprPreencherTipoInsc(int aiIndice) { this.icmbTipoInscricao.SelectedIndex = aiIndice; }
        public int aprObterTipoInsc() { return this.icmbTipoInscricao.SelectedIndex; }

        public void aprPreencherCNPJ(string asInscricao) { this.itxtInscricao.Text = asInscricao; }
        public string aprObterCNPJCpfCei() { return this.itxtInscricao.Text; }
        public Control aprObterControleFocoCNPJ() { return this.itxtInscricao; }

        /// <summary>
        /// A change of value fires CheckedChanged, which enables or disables the certificate
        /// inscription box.
        /// </summary>
        public void aprPreencherCertificadoManifestacao(bool abOutraInscricao) { this.ichkCertificadoManifestacao.Checked = abOutraInscricao; }
        public bool aprObterCertificadoManifestacao() { return this.ichkCertificadoManifestacao.Checked; }

        /// <summary> habilita a inscrição do certificado (a empresa com CEI/CAEPF usa o certificado de outra inscrição) </summary>
        public void aprPreencherInscricaoCertificado(bool abHabilitada) { this.itxtInscricaoCertificado.Enabled = abHabilitada; }

        /// <summary> inscrição do certificado usado para consultar a SEFAZ </summary>
        public void aprPreencherRadioPodeEnviarDFeSefazEntrada(string asInscricaoCertificado) { this.itxtInscricaoCertificado.Text = asInscricaoCertificado; }
        public bool aprObterRadioPodeEnviarDFeSefazEntrada() { return this.ichkNFeSaida.Enabled; }
        public string aprObterCNPJCpfCeiCertificado() { return this.itxtInscricaoCertificado.Text; }
        public Control aprObterControleFocoCNPJCertificado() { return this.itxtInscricaoCertificado; }

        /// <summary>
        /// A change here also enables or disables the confirmation option and the NF-e entry send
        /// group, through the handlers wired in InitializeComponent.
        /// </summary>
        public void aprPreencherImportarNotasViaWebServiceEntrada(bool abImportar) { this.ichkNFeEntrada.Checked = abImportar; }
        public bool aprObterImportarNotasViaWebServiceEntrada() { return this.ichkNFeEntrada.Checked; }
        public void aprPreencherImportarNotasViaWebServiceSaida(bool abImportar) { this.ichkNFeSaida.Checked = abImportar; }
        public bool aprObterImportarNotasViaWebServiceSaida() { return this.ichkNFeSaida.Checked; }

        public void aprPreencherConfirmarOperacao(bool abConfirmar) { this.ichkConfirmarOperacao.Checked = abConfirmar; }
        public bool aprObterManifestarConfirmacaoOperacao() { return this.ichkConfirmarOperacao.Checked; }
        /// <summary>
        /// Controls only enablement. A disabled confirmation checkbox keeps its Checked value and
        /// still reports it.
        /// </summary>
        public void aprPreencherRadioPodeManifestarConfirmacaoOperacao(bool abPode) { this.ichkConfirmarOperacao.Enabled = abPode; }

        /// <summary>
        /// The matching aprObterRadioPode method reads this Enabled state back, so a caller can
        /// check later whether it disabled the option.
        /// </summary>
        public void aprPreencherRadioPodeImportarCTeViaWebServiceEntrada(bool abPode) { this.ichkCTeEntrada.Enabled = abPode; }
        public bool aprObterRadioPodeImportarCTeViaWebServiceEntrada() { return this.ichkCTeEntrada.Enabled; }
        public void aprPreencherImportarCTeViaWebServiceEntrada(bool abImportar) { this.ichkCTeEntrada.Checked = abImportar; }
        public bool aprObterImportarCTeViaWebServiceEntrada() { return this.ichkCTeEntrada.Checked; }
        public void aprPreencherRadioPodeImportarCTeViaWebServiceSaida(bool abPode) { this.ichkCTeSaida.Enabled = abPode; }
        public bool aprObterRadioPodeImportarCTeViaWebServiceSaida() { return this.ichkCTeSaida.Enabled; }
        public void aprPreencherImportarCTeViaWebServiceSaida(bool abImportar) { this.ichkCTeSaida.Checked = abImportar; }
        public bool aprObterImportarCTeViaWebServiceSaida() { return this.ichkCTeSaida.Checked; }

        public void aprPreencherChkNFSeWebServiceEntrada(bool abImportar) { this.ichkNFSeEntrada.Checked = abImportar; }
        public bool aprObterNFSeWebServiceEntrada() { return this.ichkNFSeEntrada.Checked; }
        public void aprPreencherChkNFSeWebServiceServico(bool abImportar) { this.ichkNFSeServico.Checked = abImportar; }
        public bool aprObterNFSeWebServiceServico() { return this.ichkNFSeServico.Checked; }

        /// <summary>
        /// Only "", "SC" or "SP" can be chosen; any other string falls back to the empty entry. A
        /// change fires SelectedIndexChanged, which re-evaluates the accountant row.
        /// </summary>
        public void aprPreencherUfEmpresaNFCe(string asUF) { this.icmbUfEmpresa.SelectedItem = this.icmbUfEmpresa.Items.Contains(asUF) ? asUF : ""; }
        /// <summary>
        /// Returns "" while nothing is selected (SelectedIndex -1), which is the state until a
        /// value is filled.
        /// </summary>
        public string aprObterUfEmpresaNFCe() { return Convert.ToString(this.icmbUfEmpresa.SelectedItem ?? ""); }
        public void aprPreencherNFCeWebServiceSaida(bool abImportar) { this.ichkNFCeSaida.Checked = abImportar; }
        public bool aprObterNFCeWebServiceSaida() { return this.ichkNFCeSaida.Checked; }

        /// <summary> a UF da empresa é pedida quando baixa NFC-e (o download depende do estado) </summary>
        public void aprExibirLabelUfEmpresaSeRegimeEspecialNFCe()
        {
            // The label and combo follow the NFC-e checkbox together. A hidden combo keeps its
            // selection, so aprObterUfEmpresaNFCe can still return "SC" or "SP" with NFC-e off.
            this.ilblUfEmpresa.Visible = this.ichkNFCeSaida.Checked;
            this.icmbUfEmpresa.Visible = this.ichkNFCeSaida.Checked;
        }

        /// <summary> as NFC-e de SC são baixadas pelo contador: o contador é pedido nesse caso </summary>
        public void aprExibirControleNFACE()
        {
            // The row shows only when both conditions hold. NFC-e on with "SP" hides it; turning
            // NFC-e on while "SC" is already selected shows it. Both the checkbox and the combo
            // handlers call this, so either change updates the row.
            bool lbExibir = this.ichkNFCeSaida.Checked && aprObterUfEmpresaNFCe() == "SC";
            this.ilblContador.Visible = lbExibir;
            this.itxtCodigoContador.Visible = lbExibir;
            this.ibtnContador.Visible = lbExibir;
            this.ilblNomeContador.Visible = lbExibir;
        }

        public void aprPreencherCodigoContador(string asCodigo) { this.itxtCodigoContador.Text = asCodigo; }
        public string aprObterCodigoContador() { return this.itxtCodigoContador.Text; }
        /// <summary>
        /// The text box and button are handed out so the caller can attach its own key and click
        /// handling. This form attaches no handler to either.
        /// </summary>
        public TextBox aprObterTexBoxCodigoContador() { return this.itxtCodigoContador; }
        public Control aprObterControleFocoCodigoContador() { return this.itxtCodigoContador; }
        public Button aprObterBotaoContador() { return this.ibtnContador; }
        public void aprPreencherNomeContador(string asNome) { this.ilblNomeContador.Text = asNome; }

        /// <summary> foco no certificado (abTrocarGuia: vai à guia Certificados), senão no nome da empresa </summary>
        public void aprDefinirFocoBotaoCertificado(bool abTrocarGuia)
        {
            // Index 1 is the Certificados tab only because of the order the tabs were added in
            // InitializeComponent.
            if (abTrocarGuia)
            {
                this.itcGuias.SelectedIndex = 1;
                this.icmbCertificado.Focus();
            }
            else
            {
                this.itxtNomeEmpresa.Focus();
            }
        }

        public TabControl aprObterTabControl() { return this.itcGuias; }

        //==============================  GUIA CERTIFICADOS  ==============================//

        public void aprPreencherListaCertificados(List<AComunicacao.ICertificado> aoCertificados)
        {
            // Both combos receive the same objects, so one certificate can be chosen for both
            // entries and exits. Clearing first stops repeat calls from duplicating items, and it
            // also drops any earlier selection.
            this.icmbCertificado.Items.Clear();
            this.icmbCertificadoSaida.Items.Clear();
            foreach (AComunicacao.ICertificado loCertificado in aoCertificados)
            {
                this.icmbCertificado.Items.Add(loCertificado);
                this.icmbCertificadoSaida.Items.Add(loCertificado);
            }
        }

        /// <summary>
        /// The combo looks the item up with Equals. Certificado does not override Equals, so a
        /// match needs one of the very instances passed to aprPreencherListaCertificados.
        /// </summary>
        public void aprPreencherCertificadoDigital(AComunicacao.ICertificado aoCertificado) { this.icmbCertificado.SelectedItem = aoCertificado; }
        /// <summary>
        /// Returns null when nothing is selected.
        /// </summary>
        public AComunicacao.ICertificado aprObterCertificadoDigital() { return this.icmbCertificado.SelectedItem as AComunicacao.ICertificado; }
        public Control aprObterControleFocoCertificadoDigital() { return this.icmbCertificado; }
        public void aprPreencherCertificadoDigitalSaida(AComunicacao.ICertificado aoCertificado) { this.icmbCertificadoSaida.SelectedItem = aoCertificado; }
        public AComunicacao.ICertificado aprObterCertificadoDigitalSaida() { return this.icmbCertificadoSaida.SelectedItem as AComunicacao.ICertificado; }
        public Control aprObterControleFocoCertificadoDigitalSaida() { return this.icmbCertificadoSaida; }

        /// <summary>
        /// Stored as "S" or "N". Anything other than exactly "S", including "s" or null, leaves the
        /// box unchecked.
        /// </summary>
        public void aprPreencherCertificadoTipoA3(string asA3) { this.ichkCertificadoA3.Checked = asA3 == "S"; }
        public string aprObterCertificadoTipoA3() { return this.ichkCertificadoA3.Checked ? "S" : "N"; }
        public void aprPreencherCertificadoTipoA3Saida(string asA3) { this.ichkCertificadoA3Saida.Checked = asA3 == "S"; }
        public string aprObterCertificadoTipoA3Saida() { return this.ichkCertificadoA3Saida.Checked ? "S" : "N"; }

        public void aprPreencherCNPJSaida(string asInscricao) { this.itxtCNPJSaida.Text = asInscricao; }
        public string aprObterCNPJSaida() { return this.itxtCNPJSaida.Text; }
        public Control aprObterControleFocoCNPJSaida() { return this.itxtCNPJSaida; }

        //==============================  GUIA ENVIO DE NOTAS  ==============================//

        public void aprPreencheRadioNFEntrada(string asTipo) { this.igrpNFEntrada.preencher(asTipo); }
        public string aprObterRadioNotaEntrada() { return this.igrpNFEntrada.obter(); }
        public void aprPreencheDataNFEntrada(DateTime adtData) { this.igrpNFEntrada.preencherData(adtData); }
        /// <summary>
        /// Returns the date only, dropping the picker's time of day. It is returned even when "all"
        /// is selected or the picker is disabled, so it only means something alongside
        /// ENVIO_A_PARTIR.
        /// </summary>
        public DateTime aprObterDataNFEntrada() { return this.igrpNFEntrada.idtpData.Value.Date; }
        public Control aprObterControleDataNFEntrada() { return this.igrpNFEntrada.idtpData; }

        public void aprPreencheRadioCTE(string asTipo) { this.igrpCTEntrada.preencher(asTipo); }
        public string aprObterRadioCTEntrada() { return this.igrpCTEntrada.obter(); }
        public void aprPreencheDataCTE(DateTime adtData) { this.igrpCTEntrada.preencherData(adtData); }
        public DateTime aprObterDataCTEntrada() { return this.igrpCTEntrada.idtpData.Value.Date; }
        public Control aprObterControleDataCTEntrada() { return this.igrpCTEntrada.idtpData; }

        public void aprPreencheRadioNFSaida(string asTipo) { this.igrpNFSaida.preencher(asTipo); }
        public string aprObterRadioNotaSaida() { return this.igrpNFSaida.obter(); }
        public void aprPreencheDataNFSaida(DateTime adtData) { this.igrpNFSaida.preencherData(adtData); }
        public DateTime aprObterDataNFSaida() { return this.igrpNFSaida.idtpData.Value.Date; }
        public Control aprObterControleDataNFSaida() { return this.igrpNFSaida.idtpData; }

        public void aprPreencheRadioCTESaida(string asTipo) { this.igrpCTSaida.preencher(asTipo); }
        public string aprObterRadioCTSaida() { return this.igrpCTSaida.obter(); }
        public void aprPreencheDataCTESaida(DateTime adtData) { this.igrpCTSaida.preencherData(adtData); }
        public DateTime aprObterDataCTSaida() { return this.igrpCTSaida.idtpData.Value.Date; }
        public Control aprObterControleDataCTSaida() { return this.igrpCTSaida.idtpData; }

        public void aprPreencheRadioNFSeEntrada(string asTipo) { this.igrpNFSeEntrada.preencher(asTipo); }
        public string aprObterRadioNFSeEntrada() { return this.igrpNFSeEntrada.obter(); }
        public void aprPreencheDataNFSeEntrada(DateTime adtData) { this.igrpNFSeEntrada.preencherData(adtData); }
        public DateTime aprObterDataNFSeEntrada() { return this.igrpNFSeEntrada.idtpData.Value.Date; }
        public Control aprObterControleDataNFSeEntrada() { return this.igrpNFSeEntrada.idtpData; }

        public void aprPreencheRadioNFSeServico(string asTipo) { this.igrpNFSeServico.preencher(asTipo); }
        public string aprObterRadioNFSeServico() { return this.igrpNFSeServico.obter(); }
        public void aprPreencheDataNFSeServico(DateTime adtData) { this.igrpNFSeServico.preencherData(adtData); }
        public DateTime aprObterDataNFSeServico() { return this.igrpNFSeServico.idtpData.Value.Date; }
        public Control aprObterControleDataNFSeServico() { return this.igrpNFSeServico.idtpData; }

        /// <summary>
        /// The NFC-e group follows the same pattern as the groups above and is enabled by the NFC-e
        /// checkbox.
        /// </summary>
        public void aprPreencheRadioNFCE(string asTipo) { this.igrpNFCeSaida.preencher(asTipo); }
        public string aprObterRadioNFCESaida() { return this.igrpNFCeSaida.obter(); }
        public void aprPreencheDataNFCESaida(DateTime adtData) { this.igrpNFCeSaida.preencherData(adtData); }
        public DateTime aprObterDataNFCESaida() { return this.igrpNFCeSaida.idtpData.Value.Date; }
        public Control aprObterControleDataNFCESaida() { return this.igrpNFCeSaida.idtpData; }

        /// <summary> o envio das notas só existe para os documentos que a empresa baixa </summary>
        public void aprPreencherRegraBOXE()
        {
            // Parent is the GroupBox built in GrupoEnvio, so disabling it disables both radios and
            // the picker at once. The choices inside are kept and obter still reads them while
            // disabled. For example, unchecking CT-e de saída greys out the CT-e de saída group
            // but leaves its code and date as they were.
            this.igrpNFEntrada.irdbTodas.Parent.Enabled = this.ichkNFeEntrada.Checked;
            this.igrpCTEntrada.irdbTodas.Parent.Enabled = this.ichkCTeEntrada.Checked;
            this.igrpNFSaida.irdbTodas.Parent.Enabled = this.ichkNFeSaida.Checked;
            this.igrpCTSaida.irdbTodas.Parent.Enabled = this.ichkCTeSaida.Checked;
            this.igrpNFSeEntrada.irdbTodas.Parent.Enabled = this.ichkNFSeEntrada.Checked;
            this.igrpNFSeServico.irdbTodas.Parent.Enabled = this.ichkNFSeServico.Checked;
            this.igrpNFCeSaida.irdbTodas.Parent.Enabled = this.ichkNFCeSaida.Checked;
        }

        /// <summary>
        /// The address is passed through unchanged; the form does not check its format.
        /// </summary>
        public void aprPreencherAccountEmailRetorno(string asEmail) { this.itxtEmailRetorno.Text = asEmail; }
        public string aprObterAccountEmailRetorno() { return this.itxtEmailRetorno.Text; }
        public Control aprFocoEmailRetornoBoxe() { return this.itxtEmailRetorno; }
    }
}
