/*
 * Edits filter, event, history and schedule settings on three tabs and exposes them through public
 * properties and the EventoSalvar delegate. The constructor builds the controls and binds the
 * Sim/Não, Desativado/Ativado and UF tables; assigning Historicos then fills both history combos.
 * Change handlers cascade: the inscrição type, the UF and the event checkboxes decide which
 * history, schedule, time and document controls are enabled, and disabling one also resets its
 * value. Nearly every handler enables OK, which invokes EventoSalvar. Validating handlers check
 * the inscrições and the e-mail, mask valid inscrições and cancel on bad input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Recursos;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ImportacaoNFeBelmeLioClientBR
{
    /// <summary>
    /// Janela de configuração de filtros, eventos, históricos e agendamentos.
    /// </summary>
    public class ConfiguracaoForm : Form
    {
        public const string TipoE = "E";

        public const string TipoB = "B";

        /// <summary>
        /// Evento do clique do botão OK.
        /// </summary>
        public EventHandler EventoSalvar;

        /// <summary>
        /// Os históricos disponíveis para seleção.
        /// </summary>
        private List<Historico> historicos;

        /// <summary>
        /// O histórico selecionado no primeiro grupo.
        /// </summary>
        private Historico historicoPrimario;

        /// <summary>
        /// O histórico selecionado no segundo grupo.
        /// </summary>
        private Historico historicoSecundario;

        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private TabControl tabControlPrincipal;
        private TabPage tabPageGeral;
        private TabPage tabPageHistoricos;
        private TabPage tabPageAgendamento;
        private GroupBox grpEventos;
        private GroupBox grpFiltros;
        private Label lblNumeroDoc;
        private TextBox txtNumeroDoc;
        private TextBox txtNomeDoc;
        private Button btnPesquisarDoc;
        private TextBox txtInscricao;
        private Label lblInscricao;
        private Label lblFiltroCnpjApurar;
        private GroupBox grpHistoricoPrimario;
        private Label lblPeriodoPrimario;
        private Label lblNomePrimario;
        private Label lblCodigoPrimario;
        private Label lblHistoricoPrimario;
        private GroupBox grpHistoricoSecundario;
        private ComboBox cboSituacaoSecundario;
        private Label lblSituacaoSecundario;
        private TextBox txtPeriodoSecundario;
        private TextBox txtNomeSecundario;
        private TextBox txtCodigoSecundario;
        private ComboBox cboHistoricoSecundario;
        private Label lblPeriodoSecundario;
        private Label lblNomeSecundario;
        private Label lblCodigoSecundario;
        private Label lblHistoricoSecundario;
        private ComboBox cboSituacaoPrimario;
        private Label lblSituacaoPrimario;
        private TextBox txtPeriodoPrimario;
        private TextBox txtNomePrimario;
        private TextBox txtCodigoPrimario;
        /// <summary>
        /// After ReloadSettings, index 0 of this combo is a blank entry and index n shows the
        /// description of historicos[n - 1].
        /// </summary>
        private ComboBox cboHistoricoPrimario;
        private GroupBox grpAgendamento1;
        private Label lblHora1A;
        private ComboBox cboAgendar1A;
        private Label lblAgendar1B;
        private Label lblAgendar1A;
        private Button btnOk;
        private Button btnCancelar;
        private GroupBox grpEmail;
        private Label lblEmail;
        private GroupBox grpAgendamento2;
        private Label lblHora2B;
        private ComboBox cboAgendar2B;
        private Label lblHora2A;
        private ComboBox cboAgendar2A;
        private Label lblAgendar2B;
        private Label lblAgendar2A;
        private Label lblHora1B;
        private ComboBox cboAgendar1B;
        private GroupBox grpEventos2;
        private CheckBox chkEnvConfOper;
        private CheckBox chkEnvDesconOpeImpresNFe;
        private CheckBox chkConsultaIniciais;
        private GroupBox grpEventos1;
        private CheckBox chkEnvCienciaOper;
        private CheckBox chkEnvDesconOper;
        private CheckBox chkEnvConfOpeNaoRealiz;
        private TextBox txtEmail;
        private TextBox txtFiltroCnpjApurar;
        /// <summary>
        /// Editable only while enabled: its EnabledChanged handler changes ReadOnly and the
        /// background together with Enabled.
        /// </summary>
        private TextBox txtCpfCnpjSecundario;
        private Label lblCpfCnpjSecundario;
        private DateTimePicker dtpHora2A;
        private DateTimePicker dtpHora2B;
        private Label lblAgendar2C;
        private ComboBox cboAgendar2C;
        private Label lblHora2C;
        private DateTimePicker dtpHora2C;
        private DateTimePicker dtpHora1A;
        private DateTimePicker dtpHora1B;
        private TextBox txtInscricaoComplementar;
        private Label lblInscricaoComplementar;
        /// <summary>
        /// Its index is turned into an inscrição type code by UtilsCW.getTipoInscricaoFromIndex;
        /// codes 1, 2, 3 and 6 are the ones this form acts on.
        /// </summary>
        private ComboBox cboTipoInscricao;
        private CheckBox chkEnvOpNaoRealiz;
        private Label lblAgendar1C;
        private Label lblHora1C;
        private ComboBox cboAgendar1C;
        private DateTimePicker dtpHora1C;
        private Label lblAgendar3A;
        private Label lblHora3A;
        private ComboBox cboAgendar3A;
        private DateTimePicker dtpHora3A;
        private GroupBox grpEventos3;
        private GroupBox grpAgendamento3;
        private Label lblUf;
        /// <summary>
        /// Bound to a 27-row single-column table; only the values Textos.Uf24() and Textos.Uf25()
        /// unlock the envInfoFisco options.
        /// </summary>
        private ComboBox cboUf;
        private CheckBox chkEnvInfoFisco;
        private GroupBox grpObservacao;
        private Label lblObservacao;

        /// <summary>
        /// Obtém o valor do filtroCNPJApurarTextBox.
        /// </summary>
        public string filtroCNPJApurarTextBox
        {
            get
            {
                return txtFiltroCnpjApurar.Text;
            }
            set
            {
                txtFiltroCnpjApurar.Text = value;
            }
        }

        /// <summary>
        /// Obtém o TextBox do filtro de CNPJ.
        /// </summary>
        public TextBox cnpjTextBox
        {
            get
            {
                // Returns the control itself, so callers can change it or subscribe to it
                // directly, while filtroCNPJApurarTextBox only reads and writes its Text.
                return txtFiltroCnpjApurar;
            }
        }

        /// <summary>
        /// Obtém o valor do inscricaoTextBox.
        /// </summary>
        public string inscricaoTextBox
        {
            get
            {
                return txtInscricao.Text;
            }
            set
            {
                txtInscricao.Text = value;
            }
        }

        /// <summary>
        /// Obtém o TextBox da inscrição.
        /// </summary>
        public TextBox inscricaoTextBox2
        {
            get
            {
                return txtInscricao;
            }
        }

        /// <summary>
        /// Obtém o valor do nomeEmpresarialTextBox
        /// </summary>
        public string nomeEmpresarialTextBox
        {
            get
            {
                // Despite the property name, this reads and writes the inscrição complementar box,
                // txtInscricaoComplementar.
                return txtInscricaoComplementar.Text;
            }
            set
            {
                txtInscricaoComplementar.Text = value;
            }
        }

        /// <summary>
        /// Obtém o TextBox da inscrição complementar.
        /// </summary>
        public TextBox nomeEmpresarialTextBox1
        {
            get
            {
                return txtInscricaoComplementar;
            }
        }

        /// <summary>
        /// Obtém o valor do tipoInscricaoComboBox.
        /// </summary>
        public int tipoInscricaoComboBox
        {
            get
            {
                // SelectedIndex is the raw list position, -1 when nothing is selected;
                // UtilsCW.getTipoInscricaoFromIndex turns it into the type code used elsewhere.
                return cboTipoInscricao.SelectedIndex;
            }
            set
            {
                // Setting a different index raises cboTipoInscricao_SelectedIndexChanged, which
                // clears both inscrição boxes unless confirmouTrocaTipoInscricao is false.
                cboTipoInscricao.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Obtém o ComboBox do tipo de inscrição.
        /// </summary>
        public ComboBox tipoInscricaoComboBox1
        {
            get
            {
                return cboTipoInscricao;
            }
        }

        /// <summary>
        /// Obtém o valor do numeroDocTextBox
        /// </summary>
        public string numeroDocTextBox
        {
            get
            {
                return txtNumeroDoc.Text;
            }
            set
            {
                txtNumeroDoc.Text = value;
            }
        }

        /// <summary>
        /// Obtém o TextBox numeroDocTextBox.
        /// </summary>
        public TextBox numeroDocTextBox1
        {
            get
            {
                return txtNumeroDoc;
            }
        }

        /// <summary>
        /// Obtém o valor do nomeDocTextBox
        /// </summary>
        public string nomeDocTextBox
        {
            get
            {
                return txtNomeDoc.Text;
            }
            set
            {
                txtNomeDoc.Text = value;
            }
        }

        /// <summary>
        /// Obtém o botão de pesquisa do documento.
        /// </summary>
        public Button pesquisarDocButton
        {
            get
            {
                // Returns the button itself; AtualizarCamposDocumento decides whether it is
                // visible.
                return btnPesquisarDoc;
            }
        }

        /// <summary>
        /// Obtém o valor do envCienciaCheck
        /// </summary>
        public bool enveCienciaOperCheck
        {
            get
            {
                return chkEnvCienciaOper.Checked;
            }
            set
            {
                chkEnvCienciaOper.Checked = value;
            }
        }

        /// <summary>
        /// Obtém o valor do envConfOperCheck
        /// </summary>
        public bool envConfOperCheck
        {
            get
            {
                return chkEnvConfOper.Checked;
            }
            set
            {
                // Assigning a new value raises chkEnvConfOper_CheckedChanged, so the secondary
                // history group and schedule 2A are re-evaluated.
                chkEnvConfOper.Checked = value;
            }
        }

        /// <summary>
        /// Obtém se o controle está ou não habilitado para envConfOperCheck
        /// </summary>
        public bool envConfOperCheck_Enabled
        {
            get
            {
                return chkEnvConfOper.Enabled;
            }
            set
            {
                chkEnvConfOper.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém o valor do envOpNaoRealizCheck
        /// </summary>
        public bool envOpNaoRealizCheck
        {
            get
            {
                return chkEnvOpNaoRealiz.Checked;
            }
            set
            {
                chkEnvOpNaoRealiz.Checked = value;
            }
        }

        /// <summary>
        /// Obtém se o controle está ou não habilitado para envOpNaoRealizCheck
        /// </summary>
        public bool envOpNaoRealizCheck_Enabled
        {
            get
            {
                return chkEnvOpNaoRealiz.Enabled;
            }
            set
            {
                chkEnvOpNaoRealiz.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém o valor do envDesconOperCheck
        /// </summary>
        public bool envDesconOperCheck
        {
            get
            {
                return chkEnvDesconOper.Checked;
            }
            set
            {
                chkEnvDesconOper.Checked = value;
            }
        }

        /// <summary>
        /// Obtém se o controle está ou não habilitado para envDesconOperCheck
        /// </summary>
        public bool envDesconOperCheck_Enabled
        {
            get
            {
                return chkEnvDesconOper.Enabled;
            }
            set
            {
                chkEnvDesconOper.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém o valor do envDesconOpeImpresNFeCheck
        /// </summary>
        public bool envDesconOpeImpresNFeCheck
        {
            get
            {
                return chkEnvDesconOpeImpresNFe.Checked;
            }
            set
            {
                chkEnvDesconOpeImpresNFe.Checked = value;
            }
        }

        /// <summary>
        /// Obtém se o controle está ou não habilitado para envDesconOpeImpresNFeCheck
        /// </summary>
        public bool envDesconOpeImpresNFeCheck_Enabled
        {
            get
            {
                return chkEnvDesconOpeImpresNFe.Enabled;
            }
            set
            {
                chkEnvDesconOpeImpresNFe.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém o valor do envConfOpeNaoRealizCheck
        /// </summary>
        public bool envConfOpeNaoRealizCheck
        {
            get
            {
                return chkEnvConfOpeNaoRealiz.Checked;
            }
            set
            {
                chkEnvConfOpeNaoRealiz.Checked = value;
            }
        }

        /// <summary>
        /// Obtém se o controle está ou não habilitado para envConfOpeNaoRealizCheck
        /// </summary>
        public bool envConfOpeNaoRealizCheck_Enabled
        {
            get
            {
                return chkEnvConfOpeNaoRealiz.Enabled;
            }
            set
            {
                chkEnvConfOpeNaoRealiz.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém o valor do consultaIniciaisCheck
        /// </summary>
        public bool consultaIniciaisCheck
        {
            get
            {
                return chkConsultaIniciais.Checked;
            }
            set
            {
                chkConsultaIniciais.Checked = value;
            }
        }

        /// <summary>
        /// Obtém ou define se o CheckBox consultaIniciaisCheck está ou não habilitado
        /// </summary>
        public bool consultaIniciaisCheck_Enabled
        {
            get
            {
                return chkConsultaIniciais.Enabled;
            }
            set
            {
                chkConsultaIniciais.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém ou define se o TextBox da inscrição complementar está ou não habilitado.
        /// </summary>
        public bool nomeEmpresarialTextBox_Enabled
        {
            get
            {
                // Goes through nomeEmpresarialTextBox1, which returns txtInscricaoComplementar.
                return this.nomeEmpresarialTextBox1.Enabled;
            }
            set
            {
                this.nomeEmpresarialTextBox1.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém ou define se o rótulo da inscrição complementar está ou não habilitado.
        /// </summary>
        public bool nomeEmpresarialLabel_Enabled
        {
            get
            {
                return lblInscricaoComplementar.Enabled;
            }
            set
            {
                lblInscricaoComplementar.Enabled = value;
            }
        }

        /// <summary>
        /// Obtém o valor selecionado na situação do primeiro histórico.
        /// </summary>
        public string destinatarioEmailTextBox
        {
            get
            {
                // Despite the name, returns the selected value of the primary situação combo,
                // which is the value column (Textos.ValorSim() or Textos.ValorNao()) of the table
                // bound in CarregarCombosDataTimePickers, not the displayed description.
                return cboSituacaoPrimario.SelectedValue.ToString();
            }
            set
            {
                // Selects the row whose value column equals the given string.
                cboSituacaoPrimario.SelectedValue = value;
            }
        }

        /// <summary>
        /// Obtém o valor selecionado na situação do segundo histórico.
        /// </summary>
        public string tipoDestinatarioTextBox
        {
            get
            {
                // Same as the primary situação getter, for the secondary group's combo.
                return cboSituacaoSecundario.SelectedValue.ToString();
            }
            set
            {
                cboSituacaoSecundario.SelectedValue = value;
            }
        }

        /// <summary>
        /// Obtém o valor do destinatarioEmailTextBox1.
        /// </summary>
        public string destinatarioEmailTextBox1
        {
            get
            {
                // Despite the name, this is the secondary CPF/CNPJ box; its text may carry the
                // mask added by txtCpfCnpjSecundario_Validating.
                return txtCpfCnpjSecundario.Text;
            }
            set
            {
                txtCpfCnpjSecundario.Text = value;
            } 
        }
        
        /// <summary>
        /// Obtém o TextBox destinatarioEmailTextBox1.
        /// </summary>
        public TextBox destinatarioEmailTextBox2
        {
            get
            {
                return txtCpfCnpjSecundario;
            }
        }

        /// <summary>
        /// Define os históricos disponíveis e carrega os ComboBox de históricos.
        /// </summary>
        public List<Historico> Historicos
        {
            set
            {
                // AtribuirValorHistoricoAcorda, AtribuirValorHistoricoDormir and both
                // AtribuirTimer methods index into this same list, so it must be assigned before
                // any history is selected.
                historicos = value;
                // Fills both history combos at once, each with a blank entry followed by every
                // description.
                this.ReloadSettings();
            }
        }

        /// <summary>
        /// Obtém o histórico selecionado no primeiro grupo.
        /// </summary>
        public Historico HistoricoPrimario
        {
            get
            {
                // Set by AtribuirTimerIntervalo; null when the blank entry is selected or no
                // history was assigned.
                return historicoPrimario;
            }
        }

        /// <summary>
        /// Obtém o ComboBox do primeiro histórico.
        /// </summary>
        public ComboBox historicoPrimarioComboBox
        {
            get
            {
                return cboHistoricoPrimario;
            }
        }

        /// <summary>
        /// Obtém o histórico selecionado no segundo grupo.
        /// </summary>
        public Historico HistoricoSecundario
        {
            get
            {
                return historicoSecundario;
            }
        }

        /// <summary>
        /// Obtém o ComboBox do segundo histórico.
        /// </summary>
        public ComboBox historicoSecundarioComboBox
        {
            get
            {
                return cboHistoricoSecundario;
            }
        }

        /// <summary>
        /// Obtém o TextBox do e-mail.
        /// </summary>
        public TextBox emailTextBox
        {
            get
            {
                return txtEmail;
            }
        }

        public ComboBox agendar1AComboBox
        {
            get
            {
                return cboAgendar1A;
            }
        }

        public ComboBox agendar2AComboBox
        {
            get
            {
                return cboAgendar2A;
            }
        }

        public ComboBox agendar1BComboBox
        {
            get
            {
                return cboAgendar1B;
            }
        }

        public ComboBox agendar2BComboBox
        {
            get
            {
                return cboAgendar2B;
            }
        }

        public ComboBox agendar2CComboBox
        {
            get
            {
                return cboAgendar2C;
            }
        }

        public ComboBox agendar1CComboBox
        {
            get
            {
                return cboAgendar1C;
            }
        }

        public ComboBox agendar3AComboBox
        {
            get
            {
                return cboAgendar3A;
            }
        }

        public string agendar1A
        {
            get
            {
                // Returns the value column (Textos.ValorAgendarDesativado() or
                // Textos.ValorAgendarAtivado()) of the bound table, not the displayed description.
                return cboAgendar1A.SelectedValue.ToString();
            }
            set
            {
                // Assigning a value selects the matching row and raises
                // cboAgendar1A_SelectedIndexChanged, which syncs dtpHora1A.
                cboAgendar1A.SelectedValue = value;
            }
        }

        public DateTime hora1A
        {
            get
            {
                // The picker starts at today's date at midnight, set by
                // CarregarCombosDataTimePickers; its value is returned whether or not the picker
                // is enabled.
                return dtpHora1A.Value;
            }
            set
            {
                dtpHora1A.Value = value;
            }
        }

        public string agendar1B
        {
            get
            {
                return cboAgendar1B.SelectedValue.ToString();
            }
            set
            {
                cboAgendar1B.SelectedValue = value;
            }
        }

        public DateTime hora1B
        {
            get
            {
                return dtpHora1B.Value;
            }
            set
            {
                dtpHora1B.Value = value;
            }
        }

        public string agendar2A
        {
            get
            {
                return cboAgendar2A.SelectedValue.ToString();
            }
            set
            {
                cboAgendar2A.SelectedValue = value;
            }
        }

        public DateTime hora2A
        {
            get
            {
                return dtpHora2A.Value;
            }
            set
            {
                dtpHora2A.Value = value;
            }
        }

        public string agendar2B
        {
            get
            {
                return cboAgendar2B.SelectedValue.ToString();
            }
            set
            {
                cboAgendar2B.SelectedValue = value;
            }
        }

        public DateTime hora2B
        {
            get
            {
                return dtpHora2B.Value;
            }
            set
            {
                dtpHora2B.Value = value;
            }
        }

        public string agendar2C
        {
            get
            {
                // Unlike the other agendar getters, this one tolerates no selection and returns
                // Textos.Vazio() instead.
                if (cboAgendar2C.SelectedValue != null)
                {
                    return cboAgendar2C.SelectedValue.ToString();
                }
                return Textos.Vazio();
            }
            set
            {
                cboAgendar2C.SelectedValue = value;
            }
        }

        public DateTime hora2C
        {
            get
            {
                return dtpHora2C.Value;
            }
            set
            {
                dtpHora2C.Value = value;
            }
        }

        public string agendar1C
        {
            get
            {
                return cboAgendar1C.SelectedValue.ToString();
            }
            set
            {
                cboAgendar1C.SelectedValue = value;
            }
        }

        public DateTime hora1C
        {
            get
            {
                return dtpHora1C.Value;
            }
            set
            {
                dtpHora1C.Value = value;
            }
        }

        public string agendar3A
        {
            get
            {
                return cboAgendar3A.SelectedValue.ToString();
            }
            set
            {
                cboAgendar3A.SelectedValue = value;
            }
        }

        public DateTime hora3A
        {
            get
            {
                return dtpHora3A.Value;
            }
            set
            {
                dtpHora3A.Value = value;
            }
        }

        /// <summary>
        /// Obtém o valor do e-mail.
        /// </summary>
        public string FiltroCnpjTextBoxOficioAlert
        {
            get
            {
                // Despite the name, this reads and writes txtEmail; ControlarEmail clears the
                // e-mail through this setter.
                return txtEmail.Text;
            }
            set
            {
                txtEmail.Text = value;
            }
        }

        /// <summary>
        /// Obtém ou define a UF selecionada.
        /// </summary>
        public string uf
        {
            get
            {
                // The null-conditional covers the -1 index set at the end of
                // CarregarCombosDataTimePickers, when no UF is selected.
                return cboUf.SelectedValue?.ToString() ?? Textos.Vazio();
            }
            set
            {
                // A non-empty value selects the row with that value; null or empty clears the
                // selection. Either change runs cboUf_SelectedIndexChanged and its chain of
                // updates.
                if (!string.IsNullOrEmpty(value))
                {
                    cboUf.SelectedValue = value;
                    return;
                }
                cboUf.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Obtém o ComboBox da UF.
        /// </summary>
        public ComboBox ufComboBox
        {
            get
            {
                return cboUf;
            }
        }

        /// <summary>
        /// Obtém o valor do envInfoFisco
        /// </summary>
        public bool envInfoFisco
        {
            get
            {
                return chkEnvInfoFisco.Checked;
            }
            set
            {
                // Changing the value raises chkEnvInfoFisco_CheckedChanged; AtualizarEnvInfoFisco
                // forces it back to false for UFs other than Textos.Uf24() and Textos.Uf25().
                chkEnvInfoFisco.Checked = value;
            }
        }

        /// <summary>
        /// Index to restore when the user declines a type change; -1 until the first confirmed
        /// change, and updated only on confirmed changes.
        /// </summary>
        protected int indiceTipoInscricaoAnterior = -1;

        /// <summary>
        /// Written by cboTipoInscricao_SelectionChangeCommitted and read by
        /// cboTipoInscricao_SelectedIndexChanged; true lets the change go ahead and clear the
        /// inscrição fields, false makes it revert.
        /// </summary>
        protected bool confirmouTrocaTipoInscricao = true;

        /// <summary>
        /// Cria a janela e carrega os ComboBox e DateTimePickers.
        /// </summary>
        public ConfiguracaoForm()
        {
            // Controls must exist before the lists can be bound, so InitializeComponent runs
            // first.
            InitializeComponent();
            // Binding selects first rows and raises change handlers, so those handlers already run
            // here, before Historicos is assigned.
            CarregarCombosDataTimePickers();
        }

        #region Métodos de inicialização de janela.
        /// <summary>
        /// Carrega as datas e as fontes de dados dos ComboBox.
        /// </summary>
        void CarregarCombosDataTimePickers()
        {
            // Resets all seven pickers to today's date at midnight, replacing the fixed dates set
            // in InitializeComponent; each assignment that changes a value raises ValueChanged and
            // enables OK.
            dtpHora1A.Value = DateTime.Now.Date;
            dtpHora1B.Value = DateTime.Now.Date;
            dtpHora2A.Value = DateTime.Now.Date;
            dtpHora2B.Value = DateTime.Now.Date;
            dtpHora2C.Value = DateTime.Now.Date;
            dtpHora1C.Value = DateTime.Now.Date;
            dtpHora3A.Value = DateTime.Now.Date;

            // Rows are added Sim first and Não second, so SelectedIndex 1 means Não;
            // AtribuirValorIntervalo and AtribuirValorCancelamento use that index when they reset
            // the situação.
            DataTable dtSituacaoPrimario = new DataTable();
            dtSituacaoPrimario.Columns.Add(Textos.ColunaValorSituacao());
            dtSituacaoPrimario.Columns.Add(Textos.ColunaDescricaoSituacao());
            dtSituacaoPrimario.Rows.Add(new object[] { Textos.ValorSim(), Textos.DescricaoSim() });
            dtSituacaoPrimario.Rows.Add(new object[] { Textos.ValorNao(), Textos.DescricaoNao() });
            // ValueMember and DisplayMember are set before DataSource so the combo binds with the
            // right columns at once.
            cboSituacaoPrimario.ValueMember = Textos.ColunaValorSituacao();
            cboSituacaoPrimario.DisplayMember = Textos.ColunaDescricaoSituacao();
            cboSituacaoPrimario.DataSource = dtSituacaoPrimario;

            DataTable dtSituacaoSecundario = new DataTable();
            dtSituacaoSecundario.Columns.Add(Textos.ColunaValorSituacao());
            dtSituacaoSecundario.Columns.Add(Textos.ColunaDescricaoSituacao());
            dtSituacaoSecundario.Rows.Add(new object[] { Textos.ValorSim(), Textos.DescricaoSim() });
            dtSituacaoSecundario.Rows.Add(new object[] { Textos.ValorNao(), Textos.DescricaoNao() });
            cboSituacaoSecundario.ValueMember = Textos.ColunaValorSituacao();
            cboSituacaoSecundario.DisplayMember = Textos.ColunaDescricaoSituacao();
            cboSituacaoSecundario.DataSource = dtSituacaoSecundario;

            // Only hides the situação controls; they keep their bound values, and the getters
            // still return them.
            if (!Parametros.ExibirSituacao())
            {
                lblSituacaoSecundario.Visible = false;
                lblSituacaoPrimario.Visible = false;
                cboSituacaoPrimario.Visible = false;
                cboSituacaoSecundario.Visible = false;
            }

            // Every schedule table lists Desativado first and Ativado second, so SelectedIndex 0
            // means disabled; the ControlarAgendar methods and AtualizarAgendamentoInfoFisco reset
            // to 0 for that reason, and Controle_DataTimePikcer compares against the Ativado
            // value.
            DataTable dtAgendar1A = new DataTable();
            dtAgendar1A.Columns.Add(Textos.ColunaValorAgendar());
            dtAgendar1A.Columns.Add(Textos.ColunaDescricaoAgendar());
            dtAgendar1A.Rows.Add(new object[] { Textos.ValorAgendarDesativado(), Textos.DescricaoAgendarDesativado() });
            dtAgendar1A.Rows.Add(new object[] { Textos.ValorAgendarAtivado(), Textos.DescricaoAgendarAtivado() });
            cboAgendar1A.ValueMember = Textos.ColunaValorAgendar();
            cboAgendar1A.DisplayMember = Textos.ColunaDescricaoAgendar();
            cboAgendar1A.DataSource = dtAgendar1A;

            DataTable dtAgendar1B = new DataTable();
            dtAgendar1B.Columns.Add(Textos.ColunaValorAgendar());
            dtAgendar1B.Columns.Add(Textos.ColunaDescricaoAgendar());
            dtAgendar1B.Rows.Add(new object[] { Textos.ValorAgendarDesativado(), Textos.DescricaoAgendarDesativado() });
            dtAgendar1B.Rows.Add(new object[] { Textos.ValorAgendarAtivado(), Textos.DescricaoAgendarAtivado() });
            cboAgendar1B.ValueMember = Textos.ColunaValorAgendar();
            cboAgendar1B.DisplayMember = Textos.ColunaDescricaoAgendar();
            cboAgendar1B.DataSource = dtAgendar1B;

            DataTable dtAgendar2A = new DataTable();
            dtAgendar2A.Columns.Add(Textos.ColunaValorAgendar());
            dtAgendar2A.Columns.Add(Textos.ColunaDescricaoAgendar());
            dtAgendar2A.Rows.Add(new object[] { Textos.ValorAgendarDesativado(), Textos.DescricaoAgendarDesativado() });
            dtAgendar2A.Rows.Add(new object[] { Textos.ValorAgendarAtivado(), Textos.DescricaoAgendarAtivado() });
            cboAgendar2A.ValueMember = Textos.ColunaValorAgendar();
            cboAgendar2A.DisplayMember = Textos.ColunaDescricaoAgendar();
            cboAgendar2A.DataSource = dtAgendar2A;

            DataTable dtAgendar2B = new DataTable();
            dtAgendar2B.Columns.Add(Textos.ColunaValorAgendar());
            dtAgendar2B.Columns.Add(Textos.ColunaDescricaoAgendar());
            dtAgendar2B.Rows.Add(new object[] { Textos.ValorAgendarDesativado(), Textos.DescricaoAgendarDesativado() });
            dtAgendar2B.Rows.Add(new object[] { Textos.ValorAgendarAtivado(), Textos.DescricaoAgendarAtivado() });
            cboAgendar2B.ValueMember = Textos.ColunaValorAgendar();
            cboAgendar2B.DisplayMember = Textos.ColunaDescricaoAgendar();
            cboAgendar2B.DataSource = dtAgendar2B;

            DataTable dtAgendar2C = new DataTable();
            dtAgendar2C.Columns.Add(Textos.ColunaValorAgendar());
            dtAgendar2C.Columns.Add(Textos.ColunaDescricaoAgendar());
            dtAgendar2C.Rows.Add(new object[] { Textos.ValorAgendarDesativado(), Textos.DescricaoAgendarDesativado() });
            dtAgendar2C.Rows.Add(new object[] { Textos.ValorAgendarAtivado(), Textos.DescricaoAgendarAtivado() });
            cboAgendar2C.ValueMember = Textos.ColunaValorAgendar();
            cboAgendar2C.DisplayMember = Textos.ColunaDescricaoAgendar();
            cboAgendar2C.DataSource = dtAgendar2C;

            DataTable dtAgendar1C = new DataTable();
            dtAgendar1C.Columns.Add(Textos.ColunaValorAgendar());
            dtAgendar1C.Columns.Add(Textos.ColunaDescricaoAgendar());
            dtAgendar1C.Rows.Add(new object[] { Textos.ValorAgendarDesativado(), Textos.DescricaoAgendarDesativado() });
            dtAgendar1C.Rows.Add(new object[] { Textos.ValorAgendarAtivado(), Textos.DescricaoAgendarAtivado() });
            cboAgendar1C.ValueMember = Textos.ColunaValorAgendar();
            cboAgendar1C.DisplayMember = Textos.ColunaDescricaoAgendar();
            cboAgendar1C.DataSource = dtAgendar1C;

            DataTable dtAgendar3A = new DataTable();
            dtAgendar3A.Columns.Add(Textos.ColunaValorAgendar());
            dtAgendar3A.Columns.Add(Textos.ColunaDescricaoAgendar());
            dtAgendar3A.Rows.Add(new object[] { Textos.ValorAgendarDesativado(), Textos.DescricaoAgendarDesativado() });
            dtAgendar3A.Rows.Add(new object[] { Textos.ValorAgendarAtivado(), Textos.DescricaoAgendarAtivado() });
            cboAgendar3A.ValueMember = Textos.ColunaValorAgendar();
            cboAgendar3A.DisplayMember = Textos.ColunaDescricaoAgendar();
            cboAgendar3A.DataSource = dtAgendar3A;

            // One column serves as both display and value, so the uf property reads and writes the
            // same strings the user sees.
            DataTable dtUf = new DataTable();
            dtUf.Columns.Add(Textos.ColunaUf());
            dtUf.Rows.Add(new object[] { Textos.Uf01() });
            dtUf.Rows.Add(new object[] { Textos.Uf02() });
            dtUf.Rows.Add(new object[] { Textos.Uf03() });
            dtUf.Rows.Add(new object[] { Textos.Uf04() });
            dtUf.Rows.Add(new object[] { Textos.Uf05() });
            dtUf.Rows.Add(new object[] { Textos.Uf06() });
            dtUf.Rows.Add(new object[] { Textos.Uf07() });
            dtUf.Rows.Add(new object[] { Textos.Uf08() });
            dtUf.Rows.Add(new object[] { Textos.Uf09() });
            dtUf.Rows.Add(new object[] { Textos.Uf10() });
            dtUf.Rows.Add(new object[] { Textos.Uf11() });
            dtUf.Rows.Add(new object[] { Textos.Uf12() });
            dtUf.Rows.Add(new object[] { Textos.Uf13() });
            dtUf.Rows.Add(new object[] { Textos.Uf14() });
            dtUf.Rows.Add(new object[] { Textos.Uf15() });
            dtUf.Rows.Add(new object[] { Textos.Uf16() });
            dtUf.Rows.Add(new object[] { Textos.Uf17() });
            dtUf.Rows.Add(new object[] { Textos.Uf18() });
            dtUf.Rows.Add(new object[] { Textos.Uf19() });
            dtUf.Rows.Add(new object[] { Textos.Uf20() });
            dtUf.Rows.Add(new object[] { Textos.Uf21() });
            dtUf.Rows.Add(new object[] { Textos.Uf22() });
            dtUf.Rows.Add(new object[] { Textos.Uf23() });
            dtUf.Rows.Add(new object[] { Textos.Uf24() });
            dtUf.Rows.Add(new object[] { Textos.Uf25() });
            dtUf.Rows.Add(new object[] { Textos.Uf26() });
            dtUf.Rows.Add(new object[] { Textos.Uf27() });
            cboUf.DisplayMember = Textos.ColunaUf();
            cboUf.ValueMember = Textos.ColunaUf();
            cboUf.DataSource = dtUf;
            // Binding selects the first row; setting -1 leaves no UF chosen, which through
            // cboUf_SelectedIndexChanged disables and unchecks chkEnvInfoFisco.
            cboUf.SelectedIndex = -1;
        }
        #endregion
        
        #region Conjunto de Métodos de Eventos.
        /// <summary>
        /// Atribui o histórico selecionado no primeiro ComboBox e habilita o botão OK.
        /// </summary>
        private void AtribuirValorHistoricoAcorda(object sender, EventArgs e)
        {
            // Index 0 is the blank entry and -1 means no selection, both mapping to null; index n
            // maps to historicos[n - 1], e.g. the third item (index 2) is historicos[1]. Passing
            // sender as origem stops AtribuirTimerIntervalo from setting SelectedIndex again.
            AtribuirTimerIntervalo((0 >= cboHistoricoPrimario.SelectedIndex) ? null : historicos[cboHistoricoPrimario.SelectedIndex - 1], sender);
            // Any history change, including the reset done by AtribuirValorIntervalo, enables OK.
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Atribui o histórico selecionado no segundo ComboBox e habilita o botão OK.
        /// </summary>
        private void AtribuirValorHistoricoDormir(object sender, EventArgs e)
        {
            // Same mapping as the primary combo: a selection above 0 picks historicos[index - 1],
            // otherwise null clears the secondary fields.
            AtribuirTimerCancelar((0 >= cboHistoricoSecundario.SelectedIndex) ? null : historicos[cboHistoricoSecundario.SelectedIndex - 1], sender);
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Popula os dois ComboBox de históricos com a lista de históricos fornecida.
        /// </summary>
        private void ReloadSettings()
        {
            // The blank entry goes first so a history can be cleared, and it shifts every history
            // one position down, which is why lookups use index - 1 and IndexOf + 1.
            cboHistoricoPrimario.Items.Add(Textos.Vazio());
            cboHistoricoSecundario.Items.Add(Textos.Vazio());

            // Adiciona os históricos disponíveis.
            foreach (Historico hTimer in historicos)
            {
                // Only descriptions are stored as items, so the combo cannot map back to a
                // Historico by itself; the list position is the only link.
                this.cboHistoricoPrimario.Items.Add(hTimer.ObterDescricao());
                this.cboHistoricoSecundario.Items.Add(hTimer.ObterDescricao());
            }
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Invokes the public delegate field directly, so a caller must assign EventoSalvar
            // before OK can be clicked; OK does not close the form itself.
            EventoSalvar.Invoke(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without invoking EventoSalvar, so nothing is handed back.
            Close();
        }
        
        /// <summary>
        /// This checkbox drives the primary history, schedules 1A and 2A (2A is shared with
        /// chkEnvConfOper), and whether chkEnvOpNaoRealiz can be used.
        /// </summary>
        private void chkEnvCienciaOper_CheckedChanged(object sender, EventArgs e)
        {
            AtribuirValorIntervalo();
            ControlarAgendar1A();
            ControlarAgendar2A();
            // When this box is cleared, ControlarEnvOpNaoRealiz also unchecks and disables
            // chkEnvOpNaoRealiz.
            ControlarEnvOpNaoRealiz();
            ReiniciarNotificadorIntervalo(true);
        }

        private void chkEnvDesconOper_CheckedChanged(object sender, EventArgs e)
        {
            // chkEnvDesconOper counts toward the primary history and drives only schedule 1B.
            AtribuirValorIntervalo();
            ControlarAgendar1B();
            ReiniciarNotificadorIntervalo(true);
        }

        private void chkEnvConfOper_CheckedChanged(object sender, EventArgs e)
        {
            // chkEnvConfOper belongs to the secondary history group, so it calls
            // AtribuirValorCancelamento rather than AtribuirValorIntervalo.
            AtribuirValorCancelamento();
            // chkEnvConfOper is one of the two boxes that enable schedule 2A.
            ControlarAgendar2A();
            ReiniciarNotificadorIntervalo(true);
        }

        private void chkEnvDesconOpeImpresNFe_CheckedChanged(object sender, EventArgs e)
        {
            // The second box of the secondary history group; it drives schedule 2B.
            AtribuirValorCancelamento();
            ControlarAgendar2B();
            ReiniciarNotificadorIntervalo(true);
        }

        private void chkEnvConfOpeNaoRealiz_CheckedChanged(object sender, EventArgs e)
        {
            // Counts toward the primary history and drives schedule 1C.
            AtribuirValorIntervalo();
            ControlarAgendar1C();
            ReiniciarNotificadorIntervalo(true);
        }

        private void chkConsultaIniciais_CheckedChanged(object sender, EventArgs e)
        {
            // Counts toward the primary history and drives schedule 3A.
            AtribuirValorIntervalo();
            ControlarAgendar3A();
            ReiniciarNotificadorIntervalo(true);
        }
        
        /// <summary>
        /// Habilita a escolha do primeiro histórico conforme os eventos marcados.
        /// </summary>
        private void AtribuirValorIntervalo()
        {
            // Computes whether any event needing the primary history is on: the four checkboxes,
            // or envInfoFisco only when the UF is Textos.Uf25(). For example, envInfoFisco checked
            // with Textos.Uf24() and nothing else leaves the combo disabled.
            string ufSelecionada = cboUf.SelectedValue?.ToString() ?? Textos.Vazio();
            bool infoFisco = this.envInfoFisco && ufSelecionada.Equals(Textos.Uf25());
            // The | operator on bools evaluates every operand; none has side effects, so the
            // result equals that of ||.
            bool habilitar = this.enveCienciaOperCheck | this.envDesconOperCheck | this.envConfOpeNaoRealizCheck | consultaIniciaisCheck | infoFisco;

            // The situação combo is enabled and disabled together with the history combo.
            cboHistoricoPrimario.Enabled = habilitar;
            cboSituacaoPrimario.Enabled = habilitar;

            if (!habilitar)
            {
                // This method also runs from cboUf_SelectedIndexChanged during construction,
                // before ReloadSettings has added any item, and setting index 0 on an empty combo
                // would throw.
                if (cboHistoricoPrimario.Items.Count > 0)
                {
                    // Selecting the blank entry raises AtribuirValorHistoricoAcorda, which sets
                    // historicoPrimario to null and clears the name, code and period boxes.
                    cboHistoricoPrimario.SelectedIndex = 0;
                }
                // Index 1 is the Não row.
                cboSituacaoPrimario.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Habilita a escolha do segundo histórico conforme os eventos marcados.
        /// </summary>
        private void AtribuirValorCancelamento()
        {
            // Only chkEnvConfOper and chkEnvDesconOpeImpresNFe use the secondary history; when
            // both are off, the history, the CPF/CNPJ text and the situação are reset.
            bool habilitar = this.envConfOperCheck | this.envDesconOpeImpresNFeCheck;

            cboHistoricoSecundario.Enabled = habilitar;
            cboSituacaoSecundario.Enabled = habilitar;
            // Toggling Enabled also fires txtCpfCnpjSecundario_EnabledChanged, which sets ReadOnly
            // and the background to match.
            txtCpfCnpjSecundario.Enabled = habilitar;

            if (!habilitar)
            {
                // Selecting the blank entry raises AtribuirValorHistoricoDormir, which nulls
                // historicoSecundario and clears its boxes.
                cboHistoricoSecundario.SelectedIndex = 0;
                txtCpfCnpjSecundario.Text = Textos.Vazio();
                cboSituacaoSecundario.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Habilita o DateTimePicker quando o ComboBox associado está habilitado e com o agendamento ativado.
        /// </summary>
        private void Controle_DataTimePikcer(ref ComboBox combo, ref DateTimePicker picker)
        {
            // With no selection the picker is disabled. Otherwise it is enabled only if the combo
            // is enabled and its value equals Textos.ValorAgendarAtivado(); e.g. an enabled combo
            // on Desativado, or a disabled combo on Ativado, both leave the picker disabled.
            if (combo.SelectedValue != null)
            {
                picker.Enabled = combo.Enabled & combo.SelectedValue.Equals(Textos.ValorAgendarAtivado());
                return;
            }
            picker.Enabled = false;
        }

        /// <summary>
        /// Habilita o CheckBox envInfoFisco conforme a UF selecionada.
        /// </summary>
        public void AtualizarEnvInfoFisco()
        {
            string ufSelecionada = cboUf.SelectedValue?.ToString() ?? Textos.Vazio();

            // Only the UFs Textos.Uf25() and Textos.Uf24() allow the envInfoFisco option; any
            // other value, including none, disables it.
            if (ufSelecionada.Equals(Textos.Uf25()) || ufSelecionada.Equals(Textos.Uf24()))
            {
                chkEnvInfoFisco.Enabled = true;
                return;
            }

            chkEnvInfoFisco.Enabled = false;
            // Unchecking raises chkEnvInfoFisco_CheckedChanged, which re-evaluates the primary
            // history, schedule 2C and the document fields.
            chkEnvInfoFisco.Checked = false;
        }

        /// <summary>
        /// Habilita o agendamento do envInfoFisco conforme a UF e o tipo de inscrição.
        /// </summary>
        public void AtualizarAgendamentoInfoFisco()
        {
            string ufSelecionada = cboUf.SelectedValue?.ToString() ?? Textos.Vazio();
            // Schedule 2C needs three things: envInfoFisco checked, the UF is Textos.Uf25() or
            // Textos.Uf24(), and a CNPJ or CPF type. The && skips TipoInscricaoCnpjOuCpf when the
            // first two fail.
            bool habilitar = this.envInfoFisco && (ufSelecionada.Equals(Textos.Uf25()) || ufSelecionada.Equals(Textos.Uf24()));

            cboAgendar2C.Enabled = habilitar && this.TipoInscricaoCnpjOuCpf();

            if (!cboAgendar2C.Enabled)
            {
                // Index 0 is Desativado; the picker is disabled explicitly as well, since the
                // combo's handler only reaches Controle_DataTimePikcer when the index actually
                // changes.
                cboAgendar2C.SelectedIndex = 0;
                dtpHora2C.Enabled = false;
                return;
            }

            // When the combo is enabled, the picker follows the combo's value as usual.
            this.Controle_DataTimePikcer(ref cboAgendar2C, ref dtpHora2C);
        }

        /// <summary>
        /// Mostra os campos de documento conforme a UF e o envInfoFisco.
        /// </summary>
        public void AtualizarCamposDocumento()
        {
            // Document fields appear only for the UF Textos.Uf24() with envInfoFisco checked;
            // Textos.Uf25() enables envInfoFisco but keeps these fields hidden.
            bool exibir = (cboUf.SelectedValue?.ToString() ?? Textos.Vazio()).Equals(Textos.Uf24()) && this.envInfoFisco;

            lblNumeroDoc.Visible = exibir;
            txtNumeroDoc.Visible = exibir;
            txtNomeDoc.Visible = exibir;
            btnPesquisarDoc.Visible = exibir;
        }

        private void cboUf_SelectedIndexChanged(object sender, EventArgs e)
        {
            // AtualizarEnvInfoFisco goes first because it may uncheck envInfoFisco, and the three
            // calls after it read that checkbox.
            this.AtualizarEnvInfoFisco();
            this.AtribuirValorIntervalo();
            this.AtualizarAgendamentoInfoFisco();
            this.AtualizarCamposDocumento();
            ReiniciarNotificadorIntervalo(true);
        }

        private void chkEnvInfoFisco_CheckedChanged(object sender, EventArgs e)
        {
            // Same chain as a UF change, minus AtualizarEnvInfoFisco, since the UF has not
            // changed.
            this.AtribuirValorIntervalo();
            this.AtualizarAgendamentoInfoFisco();
            this.AtualizarCamposDocumento();
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Indica se o tipo de inscrição selecionado é CNPJ ou CPF.
        /// </summary>
        private bool TipoInscricaoCnpjOuCpf()
        {
            // Codes 1 and 2 are the types txtInscricao_Validating checks with isCNPJValido and
            // isCPFValido; a -1 index is passed to UtilsCW as it is.
            int tipo = UtilsCW.getTipoInscricaoFromIndex(this.tipoInscricaoComboBox);
            return tipo == 1 || tipo == 2;
        }

        private void ControlarAgendar1A()
        {
            // For CNPJ or CPF the combo follows chkEnvCienciaOper; for any other type it is
            // disabled and put back on Desativado.
            if (this.TipoInscricaoCnpjOuCpf())
            {
                cboAgendar1A.Enabled = this.enveCienciaOperCheck;
            }
            else
            {
                cboAgendar1A.Enabled = false;
                cboAgendar1A.SelectedIndex = 0;
            }
            // Runs last so the picker reflects the combo's final Enabled state and value.
            this.Controle_DataTimePikcer(ref cboAgendar1A, ref dtpHora1A);
        }

        private void ControlarAgendar1B()
        {
            // For types other than CNPJ or CPF the schedule goes back to Desativado; whether the
            // combo stays usable then depends only on chkEnvDesconOper, which
            // ConfigurarPorTipoInscricao clears for codes 3 and 6.
            if (!this.TipoInscricaoCnpjOuCpf())
            {
                cboAgendar1B.SelectedIndex = 0;
            }
            // Enabled follows chkEnvDesconOper whatever the type.
            cboAgendar1B.Enabled = this.envDesconOperCheck;
            this.Controle_DataTimePikcer(ref cboAgendar1B, ref dtpHora1B);
        }

        private void ControlarAgendar2A()
        {
            if (this.TipoInscricaoCnpjOuCpf())
            {
                // Schedule 2A is shared: either chkEnvConfOper or chkEnvCienciaOper enables it.
                cboAgendar2A.Enabled = this.envConfOperCheck || this.enveCienciaOperCheck;
            }
            else
            {
                cboAgendar2A.Enabled = false;
                cboAgendar2A.SelectedIndex = 0;
            }
            this.Controle_DataTimePikcer(ref cboAgendar2A, ref dtpHora2A);
        }

        private void ControlarAgendar2B()
        {
            // Same pattern as ControlarAgendar1B, driven by chkEnvDesconOpeImpresNFe, which
            // ConfigurarPorTipoInscricao also clears for codes 3 and 6.
            if (!this.TipoInscricaoCnpjOuCpf())
            {
                cboAgendar2B.SelectedIndex = 0;
            }
            cboAgendar2B.Enabled = this.envDesconOpeImpresNFeCheck;
            this.Controle_DataTimePikcer(ref cboAgendar2B, ref dtpHora2B);
        }

        private void ControlarAgendar1C()
        {
            // Same pattern as ControlarAgendar1B, driven by chkEnvConfOpeNaoRealiz.
            if (!this.TipoInscricaoCnpjOuCpf())
            {
                cboAgendar1C.SelectedIndex = 0;
            }
            cboAgendar1C.Enabled = this.envConfOpeNaoRealizCheck;
            this.Controle_DataTimePikcer(ref cboAgendar1C, ref dtpHora1C);
        }

        private void ControlarAgendar3A()
        {
            // Same pattern as ControlarAgendar1B, driven by chkConsultaIniciais.
            if (!this.TipoInscricaoCnpjOuCpf())
            {
                cboAgendar3A.SelectedIndex = 0;
            }
            cboAgendar3A.Enabled = consultaIniciaisCheck;
            this.Controle_DataTimePikcer(ref cboAgendar3A, ref dtpHora3A);
        }

        /// <summary>
        /// Habilita o e-mail somente para inscrição CNPJ ou CPF.
        /// </summary>
        private void ControlarEmail()
        {
            // E-mail is allowed only for CNPJ or CPF; for other types the text is cleared through
            // FiltroCnpjTextBoxOficioAlert, whose setter writes txtEmail.
            this.emailTextBox.Enabled = this.TipoInscricaoCnpjOuCpf();
            if (!this.emailTextBox.Enabled)
            {
                this.FiltroCnpjTextBoxOficioAlert = Textos.Vazio();
            }
        }

        /// <summary>
        /// Habilita o envOpNaoRealizCheck somente quando o envCienciaCheck está marcado.
        /// </summary>
        private void ControlarEnvOpNaoRealiz()
        {
            // The option can be used only while chkEnvCienciaOper is checked.
            this.envOpNaoRealizCheck_Enabled = this.enveCienciaOperCheck;
            if (!this.enveCienciaOperCheck)
            {
                // Assigns the already-false value of chkEnvCienciaOper, which unchecks the option.
                this.envOpNaoRealizCheck = this.enveCienciaOperCheck;
            }
        }

        /// <summary>
        /// Atribui o primeiro histórico e mostra os seus dados.
        /// </summary>
        public void AtribuirTimerIntervalo(Historico historico, object origem = null)
        {
            // A null origem means the call came from outside the combo's handler, so the combo is
            // moved to match; handler calls pass sender and skip that step.
            bool selecionarNoCombo = origem == null;
            historicoPrimario = historico;

            // Null clears the name, code and period boxes but leaves the combo and the situação as
            // they are.
            if (historicoPrimario == null)
            {
                txtNomePrimario.Text = Textos.Vazio();
                txtCodigoPrimario.Text = Textos.Vazio();
                txtPeriodoPrimario.Text = Textos.Vazio();
                return;
            }

            if (selecionarNoCombo)
            {
                // IndexOf + 1 accounts for the blank entry at index 0; e.g. historicos[2] is shown
                // at index 3. The history must be an element of the list given to Historicos.
                // Changing the index re-enters this method through AtribuirValorHistoricoAcorda
                // with the same history.
                cboHistoricoPrimario.SelectedIndex = historicos.IndexOf(historicoPrimario) + 1;
            }

            cboHistoricoPrimario.SelectedValue = historicoPrimario.ObterDescricao();
            txtNomePrimario.Text = historicoPrimario.ObterNome();
            // ObterCodigo is reached through a cast to HistoricoBase, so the history must be of
            // that type or derived from it, or the cast throws InvalidCastException.
            txtCodigoPrimario.Text = ((HistoricoBase)historicoPrimario).ObterCodigo();
            // The period shows start and end, each formatted with Textos.FormatoPeriodo() and
            // joined by Textos.SeparadorPeriodo().
            txtPeriodoPrimario.Text = historicoPrimario.ObterInicio().ToString(Textos.FormatoPeriodo()) + Textos.SeparadorPeriodo() + historicoPrimario.ObterFim().ToString(Textos.FormatoPeriodo());

            // The situação combo mirrors PossuiSituacao(): true selects the Sim row, false the Não
            // row.
            if (historico.PossuiSituacao())
            {
                cboSituacaoPrimario.SelectedValue = Textos.ValorSim();
                return;
            }
            cboSituacaoPrimario.SelectedValue = Textos.ValorNao();
        }

        /// <summary>
        /// Atribui o segundo histórico e mostra os seus dados.
        /// </summary>
        public void AtribuirTimerCancelar(Historico historico, object origem = null)
        {
            // Same flow as AtribuirTimerIntervalo, for the secondary group, which also carries a
            // CPF/CNPJ box.
            bool selecionarNoCombo = origem == null;
            historicoSecundario = historico;

            if (historicoSecundario == null)
            {
                txtNomeSecundario.Text = Textos.Vazio();
                txtCodigoSecundario.Text = Textos.Vazio();
                txtPeriodoSecundario.Text = Textos.Vazio();
                // A null history also empties the CPF/CNPJ box, which the primary group does not
                // have.
                txtCpfCnpjSecundario.Text = Textos.Vazio();
                return;
            }

            if (selecionarNoCombo)
            {
                cboHistoricoSecundario.SelectedIndex = historicos.IndexOf(historicoSecundario) + 1;
            }

            txtNomeSecundario.Text = historicoSecundario.ObterNome();
            txtCodigoSecundario.Text = ((HistoricoBase)historicoSecundario).ObterCodigo();
            txtPeriodoSecundario.Text = historicoSecundario.ObterInicio().ToString(Textos.FormatoPeriodo()) + Textos.SeparadorPeriodo() + historicoSecundario.ObterFim().ToString(Textos.FormatoPeriodo());
            // Enabling raises txtCpfCnpjSecundario_EnabledChanged, which makes the box editable
            // with a white background.
            txtCpfCnpjSecundario.Enabled = true;

            if (historico.PossuiSituacao())
            {
                cboSituacaoSecundario.SelectedValue = Textos.ValorSim();
                return;
            }
            cboSituacaoSecundario.SelectedValue = Textos.ValorNao();
        }
        #endregion

        #region Validações
        private void txtInscricao_Validating(object sender, CancelEventArgs e)
        {
            // The type comes from the current combo index, so the same text is judged by the type
            // chosen now; cboTipoInscricao_SelectedIndexChanged clears this text on a confirmed
            // type change.
            int tipo = UtilsCW.getTipoInscricaoFromIndex(this.tipoInscricaoComboBox);
            bool valido = true;
            string descricaoTipo = Textos.Vazio();

            // Empty or blank input is accepted as it is, with valido still true.
            if (!string.IsNullOrWhiteSpace(this.inscricaoTextBox))
            {
                // Codes 1, 2, 3 and 6 have their own validator and label; any other code keeps
                // valido true and goes straight to masking.
                switch (tipo)
                {
                    case 1:
                        valido = UtilsCW.isCNPJValido(this.inscricaoTextBox);
                        descricaoTipo = Textos.TipoCnpj();
                        break;
                    case 2:
                        valido = UtilsCW.isCPFValido(this.inscricaoTextBox);
                        descricaoTipo = Textos.TipoCpf();
                        break;
                    case 3:
                        valido = UtilsCW.isCEIValido(this.inscricaoTextBox);
                        descricaoTipo = Textos.TipoCei();
                        break;
                    case 6:
                        valido = UtilsCW.isCAEPFValido(this.inscricaoTextBox);
                        descricaoTipo = Textos.TipoCaepf();
                        break;
                }

                if (valido)
                {
                    // On success the text is replaced by its masked form for the same type, which
                    // raises txtInscricao_TextChanged and enables OK.
                    this.inscricaoTextBox = UtilsCW.getInscricaoComMascara(this.inscricaoTextBox, tipo);
                }
                else
                {
                    // The message starts with the type label chosen in the switch.
                    Mensageiro.ExibirErro(descricaoTipo + Textos.MensagemInscricaoInvalida());
                }
            }

            if (!valido)
            {
                // Cancelling Validating keeps focus in the box until the value is fixed or
                // cleared.
                e.Cancel = true;
            }
        }

        private void txtEmail_Validating(object sender, CancelEventArgs e)
        {
            string email = txtEmail.Text;
            string caracteresInvalidos = Textos.Vazio();
            // Starts invalid; only the empty case and the final else set it to true.
            bool valido = false;

            if (string.IsNullOrWhiteSpace(email))
            {
                valido = true;
            }
            else if (email.IndexOf(Textos.MarcadorEmail()) < 0)
            {
                // Text that lacks Textos.MarcadorEmail() is rejected before the character check
                // runs.
                Mensageiro.ExibirErro(Textos.MensagemEmailInvalido());
            }
            else if (UtilsCW.possuiCaracteresInvalidos(email, ref caracteresInvalidos))
            {
                // UtilsCW.possuiCaracteresInvalidos fills caracteresInvalidos through ref; its
                // separator is swapped for the display separator before the list is shown.
                Mensageiro.ExibirErro(Textos.MensagemCaracteresInvalidosInicio() + caracteresInvalidos.Replace(Textos.SeparadorCaracteres(), Textos.SeparadorCaracteresExibicao()) + Textos.MensagemCaracteresInvalidosFim());
            }
            else
            {
                valido = true;
            }

            if (!valido)
            {
                e.Cancel = true;
            }
        }

        private void txtCpfCnpjSecundario_EnabledChanged(object sender, EventArgs e)
        {
            // Enabled and ReadOnly move together, so a disabled box also refuses edits;
            // Color.Empty puts the background back to the control's default.
            if (txtCpfCnpjSecundario.Enabled)
            {
                txtCpfCnpjSecundario.ReadOnly = false;
                txtCpfCnpjSecundario.BackColor = Color.White;
                return;
            }
            txtCpfCnpjSecundario.ReadOnly = true;
            txtCpfCnpjSecundario.BackColor = Color.Empty;
        }

        private void txtCpfCnpjSecundario_Validating(object sender, CancelEventArgs e)
        {
            bool valido = false;
            // Length is measured on the unmasked text, so a masked entry is judged by its digits;
            // MaxLength 18 leaves room for 14 digits plus mask characters.
            string inscricao = UtilsCW.getInscricaoSemMascara(txtCpfCnpjSecundario.Text);

            if (!string.IsNullOrWhiteSpace(inscricao))
            {
                // 11 characters are checked as CPF and masked with type 2, 14 are checked as CNPJ
                // and masked with type 1; any other length is rejected with a size message.
                switch (inscricao.Length)
                {
                    case 11:
                        valido = UtilsCW.isCPFValido(inscricao);
                        if (valido)
                        {
                            txtCpfCnpjSecundario.Text = UtilsCW.getInscricaoComMascara(inscricao, 2);
                        }
                        else
                        {
                            Mensageiro.ExibirErro(Textos.MensagemCpfInvalido());
                        }
                        break;
                    case 14:
                        valido = UtilsCW.isCNPJValido(inscricao);
                        if (valido)
                        {
                            txtCpfCnpjSecundario.Text = UtilsCW.getInscricaoComMascara(inscricao, 1);
                        }
                        else
                        {
                            Mensageiro.ExibirErro(Textos.MensagemCnpjInvalido());
                        }
                        break;
                    default:
                        Mensageiro.ExibirErro(Textos.MensagemCpfCnpjTamanhoInvalido());
                        break;
                }

                // Empty or blank input skips the switch and is accepted; only a failed check
                // cancels.
                if (!valido)
                {
                    e.Cancel = true;
                }
            }
        }

        private void txtCpfCnpjSecundario_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering always passes type 1 for this box, whatever type is chosen in
            // cboTipoInscricao.
            UtilsCW.tratarKeyPressInscricao(e, txtCpfCnpjSecundario.Text, 1);
        }

        private void txtInscricao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the secondary box, filtering here follows the type chosen in
            // cboTipoInscricao.
            int tipo = UtilsCW.getTipoInscricaoFromIndex(this.tipoInscricaoComboBox);
            UtilsCW.tratarKeyPressInscricao(e, txtInscricao.Text, tipo);
        }

        private void txtNumeroDoc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control characters such as Backspace get through; Handled = true
            // drops any other key.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtInscricaoComplementar_Validating(object sender, CancelEventArgs e)
        {
            // The check runs on every exit, but its result only matters when the box is not blank.
            bool valido = UtilsCW.isInscricaoValida(this.nomeEmpresarialTextBox);

            if (!string.IsNullOrWhiteSpace(this.nomeEmpresarialTextBox))
            {
                if (valido)
                {
                    // 11 unmasked characters get the type 2 mask, the one
                    // txtCpfCnpjSecundario_Validating uses for CPF; any other valid length gets
                    // the type 1 mask.
                    if (UtilsCW.getInscricaoSemMascara(this.nomeEmpresarialTextBox).Length == 11)
                    {
                        this.nomeEmpresarialTextBox = UtilsCW.getInscricaoComMascara(this.nomeEmpresarialTextBox, 2);
                    }
                    else
                    {
                        this.nomeEmpresarialTextBox = UtilsCW.getInscricaoComMascara(this.nomeEmpresarialTextBox, 1);
                    }
                }
                else
                {
                    Mensageiro.ExibirErro(Textos.MensagemInscricaoComplementarInvalida());
                }

                if (!valido)
                {
                    e.Cancel = true;
                }
            }
        }

        private void txtInscricaoComplementar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Like the secondary CPF/CNPJ box, key filtering always passes type 1.
            UtilsCW.tratarKeyPressInscricao(e, txtInscricaoComplementar.Text, 1);
        }
        #endregion

        /// <summary>
        /// Obtém o TabControl da janela.
        /// </summary>
        public TabControl ObterTabControl()
        {
            // Returns the tab control holding the three tab pages.
            return tabControlPrincipal;
        }

        /// <summary>
        /// Attached to txtNumeroDoc.TextChanged; any edit enables OK.
        /// </summary>
        private void txtNumeroDoc_TextChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Each schedule combo change re-syncs its own picker and enables OK; the same pair of
        /// calls appears for all seven combos.
        /// </summary>
        private void cboAgendar1A_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Controle_DataTimePikcer(ref cboAgendar1A, ref dtpHora1A);
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboAgendar2A_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Controle_DataTimePikcer(ref cboAgendar2A, ref dtpHora2A);
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboAgendar1B_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Controle_DataTimePikcer(ref cboAgendar1B, ref dtpHora1B);
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboAgendar2B_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Controle_DataTimePikcer(ref cboAgendar2B, ref dtpHora2B);
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboAgendar2C_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Controle_DataTimePikcer(ref cboAgendar2C, ref dtpHora2C);
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboAgendar1C_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Controle_DataTimePikcer(ref cboAgendar1C, ref dtpHora1C);
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboAgendar3A_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Controle_DataTimePikcer(ref cboAgendar3A, ref dtpHora3A);
            ReiniciarNotificadorIntervalo(true);
        }
                
        /// <summary>
        /// Attached to txtFiltroCnpjApurar.TextChanged in InitializeComponent.
        /// </summary>
        private void FiltroNomeTextBox_TextChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void txtInscricao_TextChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Attached to cboSituacaoSecundario.SelectedIndexChanged.
        /// </summary>
        private void TipoCancSituacoesTitular_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboSituacaoPrimario_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Picker changes, including those made by code, only enable OK.
        /// </summary>
        private void dtpHora1A_ValueChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void dtpHora1B_ValueChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void dtpHora2A_ValueChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void dtpHora2B_ValueChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void dtpHora2C_ValueChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void dtpHora1C_ValueChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void dtpHora3A_ValueChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Habilita ou desabilita o botão OK.
        /// </summary>
        public void ReiniciarNotificadorIntervalo(bool habilitar)
        {
            // Only this method changes btnOk.Enabled after InitializeComponent, which starts it
            // disabled; every call in this class passes true, and the handlers that call it also
            // run for changes made by code, such as binding in the constructor. OK stays disabled
            // only if a caller passes false after its last programmatic change.
            btnOk.Enabled = habilitar;
        }

        private void txtCpfCnpjSecundario_TextChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void HabilitarEnvConfOper(bool habilitar)
        {
            // Disabling also unchecks, which raises chkEnvConfOper_CheckedChanged; enabling leaves
            // the check state alone.
            this.envConfOperCheck_Enabled = habilitar;
            if (!habilitar)
            {
                this.envConfOperCheck = habilitar;
            }
        }

        private void HabilitarEventosDesconhecimento(bool habilitar)
        {
            // Same pattern for the two desconhecimento checkboxes; unchecking each runs its
            // handler and resets the schedules it drives.
            this.envDesconOperCheck_Enabled = habilitar;
            this.envDesconOpeImpresNFeCheck_Enabled = habilitar;
            if (!habilitar)
            {
                this.envDesconOperCheck = habilitar;
                this.envDesconOpeImpresNFeCheck = habilitar;
            }
        }

        private void HabilitarInscricaoComplementar(bool habilitar)
        {
            this.nomeEmpresarialTextBox_Enabled = habilitar;
            this.nomeEmpresarialLabel_Enabled = habilitar;
            // Disabling clears the text, so a value typed for code 3 or 6 does not survive a
            // switch to CNPJ or CPF.
            if (!habilitar)
            {
                this.nomeEmpresarialTextBox = Textos.Vazio();
            }
        }

        /// <summary>
        /// Ajusta os eventos e a inscrição complementar conforme o tipo de inscrição.
        /// </summary>
        private void ConfigurarPorTipoInscricao(int indice)
        {
            // Codes 1 and 2 enable all event options and clear the inscrição complementar; codes 3
            // and 6 turn off the desconhecimento options and open the complementar box. Any other
            // code leaves everything as it was, and chkEnvConfOper is enabled in both branches.
            switch (UtilsCW.getTipoInscricaoFromIndex(indice))
            {
                case 1:
                case 2:
                    this.HabilitarEnvConfOper(true);
                    this.HabilitarEventosDesconhecimento(true);
                    this.HabilitarInscricaoComplementar(false);
                    break;
                case 3:
                case 6:
                    this.HabilitarEnvConfOper(true);
                    this.HabilitarEventosDesconhecimento(false);
                    this.HabilitarInscricaoComplementar(true);
                    break;
            }
        }

        private void cboTipoInscricao_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag comes from cboTipoInscricao_SelectionChangeCommitted, which only user
            // choices raise; changes made by code see its last value, true until a user declines.
            if (confirmouTrocaTipoInscricao)
            {
                // Both inscrição boxes are cleared first because the old text was masked and
                // validated for the previous type.
                this.inscricaoTextBox = Textos.Vazio();
                this.nomeEmpresarialTextBox = Textos.Vazio();
                // ConfigurarPorTipoInscricao runs before the ControlarAgendar calls because it may
                // uncheck event boxes that they read.
                this.ConfigurarPorTipoInscricao(this.tipoInscricaoComboBox);
                this.ControlarAgendar1A();
                this.ControlarAgendar2A();
                this.ControlarAgendar1B();
                this.ControlarAgendar2B();
                this.ControlarAgendar1C();
                this.ControlarAgendar3A();
                this.ControlarEmail();
                ReiniciarNotificadorIntervalo(true);
                // Stored only on confirmed changes, so a declined change can be undone.
                indiceTipoInscricaoAnterior = this.tipoInscricaoComboBox;
                txtInscricao.Focus();
                return;
            }
            // Declined: restore the previous index, e.g. moving from index 0 to 1 and answering No
            // puts the combo back on 0. This raises the handler once more with the flag still
            // false, and setting the same index again raises nothing, so it stops there.
            this.tipoInscricaoComboBox = indiceTipoInscricaoAnterior;
        }

        private void txtInscricaoComplementar_TextChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        private void cboTipoInscricao_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Reset to true first so a choice made with an empty inscrição box goes ahead without
            // asking.
            confirmouTrocaTipoInscricao = true;
            if (!string.IsNullOrWhiteSpace(this.inscricaoTextBox))
            {
                // Only a Yes answer keeps the change; No sets the flag false so
                // cboTipoInscricao_SelectedIndexChanged restores the previous index.
                if (MessageBox.Show(Textos.PerguntaTrocaTipoInscricao(), Textos.TituloTrocaTipoInscricao(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    confirmouTrocaTipoInscricao = true;
                    return;
                }
                confirmouTrocaTipoInscricao = false;
            }
        }

        private void chkEnvOpNaoRealiz_CheckedChanged(object sender, EventArgs e)
        {
            ReiniciarNotificadorIntervalo(true);
        }

        /// <summary>
        /// Releases the designer container only on explicit disposal; the base call disposes the
        /// form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tab pages and all controls, wires every change, key and validation
        /// handler above, and starts OK and most history and schedule controls disabled; the fixed
        /// picker dates set here are replaced in CarregarCombosDataTimePickers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfiguracaoForm));
            this.tabControlPrincipal = new TabControl();
            this.tabPageGeral = new TabPage();
            this.grpObservacao = new GroupBox();
            this.lblObservacao = new Label();
            this.grpEventos = new GroupBox();
            this.grpEventos3 = new GroupBox();
            this.chkConsultaIniciais = new CheckBox();
            this.grpEventos2 = new GroupBox();
            this.chkEnvConfOper = new CheckBox();
            this.chkEnvDesconOpeImpresNFe = new CheckBox();
            this.chkEnvInfoFisco = new CheckBox();
            this.grpEventos1 = new GroupBox();
            this.chkEnvOpNaoRealiz = new CheckBox();
            this.chkEnvCienciaOper = new CheckBox();
            this.chkEnvDesconOper = new CheckBox();
            this.chkEnvConfOpeNaoRealiz = new CheckBox();
            this.grpFiltros = new GroupBox();
            this.btnPesquisarDoc = new Button();
            this.txtNomeDoc = new TextBox();
            this.txtNumeroDoc = new TextBox();
            this.lblNumeroDoc = new Label();
            this.txtInscricaoComplementar = new TextBox();
            this.lblInscricaoComplementar = new Label();
            this.cboUf = new ComboBox();
            this.lblUf = new Label();
            this.cboTipoInscricao = new ComboBox();
            this.txtInscricao = new TextBox();
            this.txtFiltroCnpjApurar = new TextBox();
            this.lblInscricao = new Label();
            this.lblFiltroCnpjApurar = new Label();
            this.tabPageHistoricos = new TabPage();
            this.grpHistoricoSecundario = new GroupBox();
            this.txtCpfCnpjSecundario = new TextBox();
            this.cboSituacaoSecundario = new ComboBox();
            this.lblSituacaoSecundario = new Label();
            this.txtPeriodoSecundario = new TextBox();
            this.txtNomeSecundario = new TextBox();
            this.txtCodigoSecundario = new TextBox();
            this.cboHistoricoSecundario = new ComboBox();
            this.lblPeriodoSecundario = new Label();
            this.lblNomeSecundario = new Label();
            this.lblCodigoSecundario = new Label();
            this.lblHistoricoSecundario = new Label();
            this.lblCpfCnpjSecundario = new Label();
            this.grpHistoricoPrimario = new GroupBox();
            this.cboSituacaoPrimario = new ComboBox();
            this.lblSituacaoPrimario = new Label();
            this.txtPeriodoPrimario = new TextBox();
            this.txtNomePrimario = new TextBox();
            this.txtCodigoPrimario = new TextBox();
            this.cboHistoricoPrimario = new ComboBox();
            this.lblPeriodoPrimario = new Label();
            this.lblNomePrimario = new Label();
            this.lblCodigoPrimario = new Label();
            this.lblHistoricoPrimario = new Label();
            this.tabPageAgendamento = new TabPage();
            this.grpEmail = new GroupBox();
            this.txtEmail = new TextBox();
            this.lblEmail = new Label();
            this.grpAgendamento3 = new GroupBox();
            this.lblAgendar3A = new Label();
            this.lblHora3A = new Label();
            this.cboAgendar3A = new ComboBox();
            this.dtpHora3A = new DateTimePicker();
            this.grpAgendamento2 = new GroupBox();
            this.lblHora2B = new Label();
            this.cboAgendar2B = new ComboBox();
            this.lblHora2A = new Label();
            this.cboAgendar2A = new ComboBox();
            this.lblAgendar2B = new Label();
            this.lblAgendar2A = new Label();
            this.dtpHora2A = new DateTimePicker();
            this.dtpHora2B = new DateTimePicker();
            this.lblAgendar2C = new Label();
            this.cboAgendar2C = new ComboBox();
            this.lblHora2C = new Label();
            this.dtpHora2C = new DateTimePicker();
            this.grpAgendamento1 = new GroupBox();
            this.lblHora1B = new Label();
            this.cboAgendar1B = new ComboBox();
            this.lblHora1A = new Label();
            this.cboAgendar1A = new ComboBox();
            this.lblAgendar1B = new Label();
            this.lblAgendar1A = new Label();
            this.dtpHora1A = new DateTimePicker();
            this.dtpHora1B = new DateTimePicker();
            this.lblAgendar1C = new Label();
            this.lblHora1C = new Label();
            this.cboAgendar1C = new ComboBox();
            this.dtpHora1C = new DateTimePicker();
            this.btnOk = new Button();
            this.btnCancelar = new Button();
            this.tabControlPrincipal.SuspendLayout();
            this.tabPageGeral.SuspendLayout();
            this.grpObservacao.SuspendLayout();
            this.grpEventos.SuspendLayout();
            this.grpEventos3.SuspendLayout();
            this.grpEventos2.SuspendLayout();
            this.grpEventos1.SuspendLayout();
            this.grpFiltros.SuspendLayout();
            this.tabPageHistoricos.SuspendLayout();
            this.grpHistoricoSecundario.SuspendLayout();
            this.grpHistoricoPrimario.SuspendLayout();
            this.tabPageAgendamento.SuspendLayout();
            this.grpEmail.SuspendLayout();
            this.grpAgendamento3.SuspendLayout();
            this.grpAgendamento2.SuspendLayout();
            this.grpAgendamento1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlPrincipal
            // 
            this.tabControlPrincipal.Controls.Add(this.tabPageGeral);
            this.tabControlPrincipal.Controls.Add(this.tabPageHistoricos);
            this.tabControlPrincipal.Controls.Add(this.tabPageAgendamento);
            this.tabControlPrincipal.Location = new Point(13, 11);
            this.tabControlPrincipal.Name = Textos.NomeTabControlPrincipal();
            this.tabControlPrincipal.SelectedIndex = 0;
            this.tabControlPrincipal.Size = new Size(830, 540);
            this.tabControlPrincipal.TabIndex = 0;
            // 
            // tabPageGeral
            // 
            this.tabPageGeral.BackColor = SystemColors.Control;
            this.tabPageGeral.Controls.Add(this.grpObservacao);
            this.tabPageGeral.Controls.Add(this.grpEventos);
            this.tabPageGeral.Controls.Add(this.grpFiltros);
            this.tabPageGeral.Location = new Point(4, 22);
            this.tabPageGeral.Name = Textos.NomeTabPageGeral();
            this.tabPageGeral.Padding = new Padding(3);
            this.tabPageGeral.Size = new Size(822, 514);
            this.tabPageGeral.TabIndex = 0;
            this.tabPageGeral.Text = Textos.TextoTabPageGeral();
            // 
            // grpObservacao
            // 
            this.grpObservacao.Controls.Add(this.lblObservacao);
            this.grpObservacao.Location = new Point(3, 459);
            this.grpObservacao.Name = Textos.NomeGrpObservacao();
            this.grpObservacao.Size = new Size(813, 55);
            this.grpObservacao.TabIndex = 10;
            this.grpObservacao.TabStop = false;
            this.grpObservacao.Text = Textos.TextoGrpObservacao();
            // 
            // lblObservacao
            // 
            this.lblObservacao.AutoSize = true;
            this.lblObservacao.Location = new Point(19, 25);
            this.lblObservacao.Name = Textos.NomeLblObservacao();
            this.lblObservacao.Size = new Size(573, 13);
            this.lblObservacao.TabIndex = 0;
            this.lblObservacao.Text = Textos.TextoLblObservacao();
            // 
            // grpEventos
            // 
            this.grpEventos.Controls.Add(this.grpEventos3);
            this.grpEventos.Controls.Add(this.grpEventos2);
            this.grpEventos.Controls.Add(this.grpEventos1);
            this.grpEventos.Location = new Point(3, 119);
            this.grpEventos.Name = Textos.NomeGrpEventos();
            this.grpEventos.Size = new Size(813, 337);
            this.grpEventos.TabIndex = 3;
            this.grpEventos.TabStop = false;
            this.grpEventos.Text = Textos.TextoGrpEventos();
            // 
            // grpEventos3
            // 
            this.grpEventos3.Controls.Add(this.chkConsultaIniciais);
            this.grpEventos3.Location = new Point(3, 245);
            this.grpEventos3.Name = Textos.NomeGrpEventos3();
            this.grpEventos3.Size = new Size(804, 83);
            this.grpEventos3.TabIndex = 5;
            this.grpEventos3.TabStop = false;
            this.grpEventos3.Text = Textos.TextoGrupo3();
            // 
            // chkConsultaIniciais
            // 
            this.chkConsultaIniciais.AutoSize = true;
            this.chkConsultaIniciais.Location = new Point(22, 25);
            this.chkConsultaIniciais.Name = Textos.NomeChkConsultaIniciais();
            this.chkConsultaIniciais.Size = new Size(222, 17);
            this.chkConsultaIniciais.TabIndex = 10;
            this.chkConsultaIniciais.Text = Textos.TextoChkOpcao3();
            this.chkConsultaIniciais.UseVisualStyleBackColor = true;
            this.chkConsultaIniciais.CheckedChanged += new EventHandler(this.chkConsultaIniciais_CheckedChanged);
            // 
            // grpEventos2
            // 
            this.grpEventos2.Controls.Add(this.chkEnvConfOper);
            this.grpEventos2.Controls.Add(this.chkEnvDesconOpeImpresNFe);
            this.grpEventos2.Controls.Add(this.chkEnvInfoFisco);
            this.grpEventos2.Location = new Point(3, 143);
            this.grpEventos2.Name = Textos.NomeGrpEventos2();
            this.grpEventos2.Size = new Size(804, 101);
            this.grpEventos2.TabIndex = 4;
            this.grpEventos2.TabStop = false;
            this.grpEventos2.Text = Textos.TextoGrupo2();
            // 
            // chkEnvConfOper
            // 
            this.chkEnvConfOper.AutoSize = true;
            this.chkEnvConfOper.Location = new Point(22, 23);
            this.chkEnvConfOper.Name = Textos.NomeChkEnvConfOper();
            this.chkEnvConfOper.Size = new Size(161, 17);
            this.chkEnvConfOper.TabIndex = 7;
            this.chkEnvConfOper.Text = Textos.TextoChkOpcao1();
            this.chkEnvConfOper.UseVisualStyleBackColor = true;
            this.chkEnvConfOper.CheckedChanged += new EventHandler(this.chkEnvConfOper_CheckedChanged);
            // 
            // chkEnvDesconOpeImpresNFe
            // 
            this.chkEnvDesconOpeImpresNFe.AutoSize = true;
            this.chkEnvDesconOpeImpresNFe.Location = new Point(22, 45);
            this.chkEnvDesconOpeImpresNFe.Name = Textos.NomeChkEnvDesconOpeImpresNFe();
            this.chkEnvDesconOpeImpresNFe.Size = new Size(245, 17);
            this.chkEnvDesconOpeImpresNFe.TabIndex = 8;
            this.chkEnvDesconOpeImpresNFe.Text = Textos.TextoChkOpcao2();
            this.chkEnvDesconOpeImpresNFe.UseVisualStyleBackColor = true;
            this.chkEnvDesconOpeImpresNFe.CheckedChanged += new EventHandler(this.chkEnvDesconOpeImpresNFe_CheckedChanged);
            // 
            // chkEnvInfoFisco
            // 
            this.chkEnvInfoFisco.AutoSize = true;
            this.chkEnvInfoFisco.Location = new Point(22, 67);
            this.chkEnvInfoFisco.Name = Textos.NomeChkEnvInfoFisco();
            this.chkEnvInfoFisco.Size = new Size(241, 17);
            this.chkEnvInfoFisco.TabIndex = 9;
            this.chkEnvInfoFisco.Text = Textos.TextoChkEnvInfoFisco();
            this.chkEnvInfoFisco.UseVisualStyleBackColor = true;
            this.chkEnvInfoFisco.CheckedChanged += new EventHandler(this.chkEnvInfoFisco_CheckedChanged);
            // 
            // grpEventos1
            // 
            this.grpEventos1.Controls.Add(this.chkEnvOpNaoRealiz);
            this.grpEventos1.Controls.Add(this.chkEnvCienciaOper);
            this.grpEventos1.Controls.Add(this.chkEnvDesconOper);
            this.grpEventos1.Controls.Add(this.chkEnvConfOpeNaoRealiz);
            this.grpEventos1.Location = new Point(3, 19);
            this.grpEventos1.Name = Textos.NomeGrpEventos1();
            this.grpEventos1.Size = new Size(804, 123);
            this.grpEventos1.TabIndex = 1;
            this.grpEventos1.TabStop = false;
            this.grpEventos1.Text = Textos.TextoGrupo1();
            // 
            // chkEnvOpNaoRealiz
            // 
            this.chkEnvOpNaoRealiz.AutoSize = true;
            this.chkEnvOpNaoRealiz.Location = new Point(22, 46);
            this.chkEnvOpNaoRealiz.Name = Textos.NomeChkEnvOpNaoRealiz();
            this.chkEnvOpNaoRealiz.Size = new Size(637, 17);
            this.chkEnvOpNaoRealiz.TabIndex = 5;
            this.chkEnvOpNaoRealiz.Text = Textos.TextoChkEnvOpNaoRealiz();
            this.chkEnvOpNaoRealiz.UseVisualStyleBackColor = true;
            this.chkEnvOpNaoRealiz.CheckedChanged += new EventHandler(this.chkEnvOpNaoRealiz_CheckedChanged);
            // 
            // chkEnvCienciaOper
            // 
            this.chkEnvCienciaOper.AutoSize = true;
            this.chkEnvCienciaOper.Location = new Point(22, 25);
            this.chkEnvCienciaOper.Name = Textos.NomeChkEnvCienciaOper();
            this.chkEnvCienciaOper.Size = new Size(161, 17);
            this.chkEnvCienciaOper.TabIndex = 4;
            this.chkEnvCienciaOper.Text = Textos.TextoChkOpcao1();
            this.chkEnvCienciaOper.UseVisualStyleBackColor = true;
            this.chkEnvCienciaOper.CheckedChanged += new EventHandler(this.chkEnvCienciaOper_CheckedChanged);
            // 
            // chkEnvDesconOper
            // 
            this.chkEnvDesconOper.AutoSize = true;
            this.chkEnvDesconOper.Location = new Point(22, 67);
            this.chkEnvDesconOper.Name = Textos.NomeChkEnvDesconOper();
            this.chkEnvDesconOper.Size = new Size(245, 17);
            this.chkEnvDesconOper.TabIndex = 6;
            this.chkEnvDesconOper.Text = Textos.TextoChkOpcao2();
            this.chkEnvDesconOper.UseVisualStyleBackColor = true;
            this.chkEnvDesconOper.CheckedChanged += new EventHandler(this.chkEnvDesconOper_CheckedChanged);
            // 
            // chkEnvConfOpeNaoRealiz
            // 
            this.chkEnvConfOpeNaoRealiz.AutoSize = true;
            this.chkEnvConfOpeNaoRealiz.Location = new Point(22, 88);
            this.chkEnvConfOpeNaoRealiz.Name = Textos.NomeChkEnvConfOpeNaoRealiz();
            this.chkEnvConfOpeNaoRealiz.Size = new Size(222, 17);
            this.chkEnvConfOpeNaoRealiz.TabIndex = 9;
            this.chkEnvConfOpeNaoRealiz.Text = Textos.TextoChkOpcao3();
            this.chkEnvConfOpeNaoRealiz.UseVisualStyleBackColor = true;
            this.chkEnvConfOpeNaoRealiz.CheckedChanged += new EventHandler(this.chkEnvConfOpeNaoRealiz_CheckedChanged);
            // 
            // grpFiltros
            // 
            this.grpFiltros.Controls.Add(this.btnPesquisarDoc);
            this.grpFiltros.Controls.Add(this.txtNomeDoc);
            this.grpFiltros.Controls.Add(this.txtNumeroDoc);
            this.grpFiltros.Controls.Add(this.lblNumeroDoc);
            this.grpFiltros.Controls.Add(this.txtInscricaoComplementar);
            this.grpFiltros.Controls.Add(this.lblInscricaoComplementar);
            this.grpFiltros.Controls.Add(this.cboUf);
            this.grpFiltros.Controls.Add(this.lblUf);
            this.grpFiltros.Controls.Add(this.cboTipoInscricao);
            this.grpFiltros.Controls.Add(this.txtInscricao);
            this.grpFiltros.Controls.Add(this.txtFiltroCnpjApurar);
            this.grpFiltros.Controls.Add(this.lblInscricao);
            this.grpFiltros.Controls.Add(this.lblFiltroCnpjApurar);
            this.grpFiltros.Location = new Point(3, 1);
            this.grpFiltros.Name = Textos.NomeGrpFiltros();
            this.grpFiltros.Size = new Size(813, 118);
            this.grpFiltros.TabIndex = 0;
            this.grpFiltros.TabStop = false;
            this.grpFiltros.Text = Textos.TextoGrpFiltros();
            // 
            // btnPesquisarDoc
            // 
            this.btnPesquisarDoc.Location = new Point(766, 76);
            this.btnPesquisarDoc.Name = Textos.NomeBtnPesquisarDoc();
            this.btnPesquisarDoc.Size = new Size(30, 23);
            this.btnPesquisarDoc.TabIndex = 18;
            this.btnPesquisarDoc.Text = Textos.TextoBtnPesquisarDoc();
            this.btnPesquisarDoc.UseVisualStyleBackColor = true;
            // 
            // txtNomeDoc
            // 
            this.txtNomeDoc.BackColor = SystemColors.Control;
            this.txtNomeDoc.Enabled = false;
            this.txtNomeDoc.Location = new Point(161, 77);
            this.txtNomeDoc.Name = Textos.NomeTxtNomeDoc();
            this.txtNomeDoc.Size = new Size(600, 20);
            this.txtNomeDoc.TabIndex = 17;
            // 
            // txtNumeroDoc
            // 
            this.txtNumeroDoc.Location = new Point(98, 77);
            this.txtNumeroDoc.Name = Textos.NomeTxtNumeroDoc();
            this.txtNumeroDoc.Size = new Size(59, 20);
            this.txtNumeroDoc.TabIndex = 16;
            this.txtNumeroDoc.TextChanged += new EventHandler(this.txtNumeroDoc_TextChanged);
            this.txtNumeroDoc.KeyPress += new KeyPressEventHandler(this.txtNumeroDoc_KeyPress);
            // 
            // lblNumeroDoc
            // 
            this.lblNumeroDoc.AutoSize = true;
            this.lblNumeroDoc.Location = new Point(22, 81);
            this.lblNumeroDoc.Name = Textos.NomeLblNumeroDoc();
            this.lblNumeroDoc.Size = new Size(53, 13);
            this.lblNumeroDoc.TabIndex = 15;
            this.lblNumeroDoc.Text = Textos.TextoLblNumeroDoc();
            // 
            // txtInscricaoComplementar
            // 
            this.txtInscricaoComplementar.Enabled = false;
            this.txtInscricaoComplementar.Location = new Point(656, 51);
            this.txtInscricaoComplementar.Name = Textos.NomeTxtInscricaoComplementar();
            this.txtInscricaoComplementar.Size = new Size(140, 20);
            this.txtInscricaoComplementar.TabIndex = 3;
            this.txtInscricaoComplementar.TextChanged += new EventHandler(this.txtInscricaoComplementar_TextChanged);
            this.txtInscricaoComplementar.KeyPress += new KeyPressEventHandler(this.txtInscricaoComplementar_KeyPress);
            this.txtInscricaoComplementar.Validating += new CancelEventHandler(this.txtInscricaoComplementar_Validating);
            // 
            // lblInscricaoComplementar
            // 
            this.lblInscricaoComplementar.AutoSize = true;
            this.lblInscricaoComplementar.Enabled = false;
            this.lblInscricaoComplementar.Location = new Point(496, 54);
            this.lblInscricaoComplementar.Name = Textos.NomeLblInscricaoComplementar();
            this.lblInscricaoComplementar.Size = new Size(162, 13);
            this.lblInscricaoComplementar.TabIndex = 7;
            this.lblInscricaoComplementar.Text = Textos.TextoLblInscricaoComplementar();
            // 
            // cboUf
            // 
            this.cboUf.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUf.FormattingEnabled = true;
            this.cboUf.Location = new Point(368, 50);
            this.cboUf.Name = Textos.NomeCboUf();
            this.cboUf.Size = new Size(60, 21);
            this.cboUf.TabIndex = 14;
            this.cboUf.SelectedIndexChanged += new EventHandler(this.cboUf_SelectedIndexChanged);
            // 
            // lblUf
            // 
            this.lblUf.AutoSize = true;
            this.lblUf.Location = new Point(340, 54);
            this.lblUf.Name = Textos.NomeLblUf();
            this.lblUf.Size = new Size(24, 13);
            this.lblUf.TabIndex = 13;
            this.lblUf.Text = Textos.TextoLblUf();
            // 
            // cboTipoInscricao
            // 
            this.cboTipoInscricao.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTipoInscricao.FormattingEnabled = true;
            this.cboTipoInscricao.Items.AddRange(new object[] {
            Textos.TipoInscricao1(),
            Textos.TipoInscricao2(),
            Textos.TipoInscricao3(),
            Textos.TipoInscricao4()});
            this.cboTipoInscricao.Location = new Point(98, 50);
            this.cboTipoInscricao.Name = Textos.NomeCboTipoInscricao();
            this.cboTipoInscricao.Size = new Size(87, 21);
            this.cboTipoInscricao.TabIndex = 1;
            this.cboTipoInscricao.SelectedIndexChanged += new EventHandler(this.cboTipoInscricao_SelectedIndexChanged);
            this.cboTipoInscricao.SelectionChangeCommitted += new EventHandler(this.cboTipoInscricao_SelectionChangeCommitted);
            // 
            // txtInscricao
            // 
            this.txtInscricao.Location = new Point(190, 50);
            this.txtInscricao.Name = Textos.NomeTxtInscricao();
            this.txtInscricao.Size = new Size(140, 20);
            this.txtInscricao.TabIndex = 2;
            this.txtInscricao.TextChanged += new EventHandler(this.txtInscricao_TextChanged);
            this.txtInscricao.KeyPress += new KeyPressEventHandler(this.txtInscricao_KeyPress);
            this.txtInscricao.Validating += new CancelEventHandler(this.txtInscricao_Validating);
            // 
            // txtFiltroCnpjApurar
            // 
            this.txtFiltroCnpjApurar.Location = new Point(98, 22);
            this.txtFiltroCnpjApurar.Name = Textos.NomeTxtFiltroCnpjApurar();
            this.txtFiltroCnpjApurar.Size = new Size(699, 20);
            this.txtFiltroCnpjApurar.TabIndex = 0;
            this.txtFiltroCnpjApurar.TextChanged += new EventHandler(this.FiltroNomeTextBox_TextChanged);
            // 
            // lblInscricao
            // 
            this.lblInscricao.AutoSize = true;
            this.lblInscricao.Location = new Point(21, 54);
            this.lblInscricao.Name = Textos.NomeLblInscricao();
            this.lblInscricao.Size = new Size(77, 13);
            this.lblInscricao.TabIndex = 1;
            this.lblInscricao.Text = Textos.TextoLblInscricao();
            // 
            // lblFiltroCnpjApurar
            // 
            this.lblFiltroCnpjApurar.AutoSize = true;
            this.lblFiltroCnpjApurar.Location = new Point(21, 25);
            this.lblFiltroCnpjApurar.Name = Textos.NomeLblFiltroCnpjApurar();
            this.lblFiltroCnpjApurar.Size = new Size(38, 13);
            this.lblFiltroCnpjApurar.TabIndex = 0;
            this.lblFiltroCnpjApurar.Text = Textos.TextoLblFiltroCnpjApurar();
            // 
            // tabPageHistoricos
            // 
            this.tabPageHistoricos.BackColor = SystemColors.Control;
            this.tabPageHistoricos.Controls.Add(this.grpHistoricoSecundario);
            this.tabPageHistoricos.Controls.Add(this.grpHistoricoPrimario);
            this.tabPageHistoricos.Location = new Point(4, 22);
            this.tabPageHistoricos.Name = Textos.NomeTabPageHistoricos();
            this.tabPageHistoricos.Padding = new Padding(3);
            this.tabPageHistoricos.Size = new Size(822, 514);
            this.tabPageHistoricos.TabIndex = 1;
            this.tabPageHistoricos.Text = Textos.TextoTabPageHistoricos();
            // 
            // grpHistoricoSecundario
            // 
            this.grpHistoricoSecundario.Controls.Add(this.txtCpfCnpjSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.cboSituacaoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.lblSituacaoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.txtPeriodoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.txtNomeSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.txtCodigoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.cboHistoricoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.lblPeriodoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.lblNomeSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.lblCodigoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.lblHistoricoSecundario);
            this.grpHistoricoSecundario.Controls.Add(this.lblCpfCnpjSecundario);
            this.grpHistoricoSecundario.Location = new Point(3, 151);
            this.grpHistoricoSecundario.Name = Textos.NomeGrpHistoricoSecundario();
            this.grpHistoricoSecundario.Size = new Size(813, 141);
            this.grpHistoricoSecundario.TabIndex = 10;
            this.grpHistoricoSecundario.TabStop = false;
            this.grpHistoricoSecundario.Text = Textos.TextoGrpHistoricoSecundario();
            // 
            // txtCpfCnpjSecundario
            // 
            this.txtCpfCnpjSecundario.BackColor = SystemColors.Control;
            this.txtCpfCnpjSecundario.Enabled = false;
            this.txtCpfCnpjSecundario.Location = new Point(651, 101);
            this.txtCpfCnpjSecundario.MaxLength = 18;
            this.txtCpfCnpjSecundario.Name = Textos.NomeTxtCpfCnpjSecundario();
            this.txtCpfCnpjSecundario.ReadOnly = true;
            this.txtCpfCnpjSecundario.Size = new Size(156, 20);
            this.txtCpfCnpjSecundario.TabIndex = 5;
            this.txtCpfCnpjSecundario.EnabledChanged += new EventHandler(this.txtCpfCnpjSecundario_EnabledChanged);
            this.txtCpfCnpjSecundario.TextChanged += new EventHandler(this.txtCpfCnpjSecundario_TextChanged);
            this.txtCpfCnpjSecundario.KeyPress += new KeyPressEventHandler(this.txtCpfCnpjSecundario_KeyPress);
            this.txtCpfCnpjSecundario.Validating += new CancelEventHandler(this.txtCpfCnpjSecundario_Validating);
            // 
            // cboSituacaoSecundario
            // 
            this.cboSituacaoSecundario.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSituacaoSecundario.Enabled = false;
            this.cboSituacaoSecundario.FormattingEnabled = true;
            this.cboSituacaoSecundario.Location = new Point(391, 100);
            this.cboSituacaoSecundario.Name = Textos.NomeCboSituacaoSecundario();
            this.cboSituacaoSecundario.Size = new Size(64, 21);
            this.cboSituacaoSecundario.TabIndex = 4;
            this.cboSituacaoSecundario.SelectedIndexChanged += new EventHandler(this.TipoCancSituacoesTitular_SelectedIndexChanged);
            // 
            // lblSituacaoSecundario
            // 
            this.lblSituacaoSecundario.AutoSize = true;
            this.lblSituacaoSecundario.Location = new Point(330, 104);
            this.lblSituacaoSecundario.Name = Textos.NomeLblSituacaoSecundario();
            this.lblSituacaoSecundario.Size = new Size(55, 13);
            this.lblSituacaoSecundario.TabIndex = 8;
            this.lblSituacaoSecundario.Text = Textos.TextoLblSituacao();
            // 
            // txtPeriodoSecundario
            // 
            this.txtPeriodoSecundario.BackColor = SystemColors.Control;
            this.txtPeriodoSecundario.Location = new Point(120, 101);
            this.txtPeriodoSecundario.Name = Textos.NomeTxtPeriodoSecundario();
            this.txtPeriodoSecundario.ReadOnly = true;
            this.txtPeriodoSecundario.Size = new Size(144, 20);
            this.txtPeriodoSecundario.TabIndex = 7;
            this.txtPeriodoSecundario.TabStop = false;
            // 
            // txtNomeSecundario
            // 
            this.txtNomeSecundario.BackColor = SystemColors.Control;
            this.txtNomeSecundario.Location = new Point(120, 75);
            this.txtNomeSecundario.Name = Textos.NomeTxtNomeSecundario();
            this.txtNomeSecundario.ReadOnly = true;
            this.txtNomeSecundario.Size = new Size(687, 20);
            this.txtNomeSecundario.TabIndex = 6;
            this.txtNomeSecundario.TabStop = false;
            // 
            // txtCodigoSecundario
            // 
            this.txtCodigoSecundario.BackColor = SystemColors.Control;
            this.txtCodigoSecundario.Location = new Point(120, 49);
            this.txtCodigoSecundario.Name = Textos.NomeTxtCodigoSecundario();
            this.txtCodigoSecundario.ReadOnly = true;
            this.txtCodigoSecundario.Size = new Size(687, 20);
            this.txtCodigoSecundario.TabIndex = 5;
            this.txtCodigoSecundario.TabStop = false;
            // 
            // cboHistoricoSecundario
            // 
            this.cboHistoricoSecundario.BackColor = SystemColors.Window;
            this.cboHistoricoSecundario.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboHistoricoSecundario.Enabled = false;
            this.cboHistoricoSecundario.FormattingEnabled = true;
            this.cboHistoricoSecundario.Location = new Point(120, 22);
            this.cboHistoricoSecundario.Name = Textos.NomeCboHistoricoSecundario();
            this.cboHistoricoSecundario.Size = new Size(687, 21);
            this.cboHistoricoSecundario.TabIndex = 3;
            this.cboHistoricoSecundario.SelectedIndexChanged += new EventHandler(this.AtribuirValorHistoricoDormir);
            // 
            // lblPeriodoSecundario
            // 
            this.lblPeriodoSecundario.AutoSize = true;
            this.lblPeriodoSecundario.Location = new Point(22, 104);
            this.lblPeriodoSecundario.Name = Textos.NomeLblPeriodoSecundario();
            this.lblPeriodoSecundario.Size = new Size(51, 13);
            this.lblPeriodoSecundario.TabIndex = 3;
            this.lblPeriodoSecundario.Text = Textos.TextoLblPeriodo();
            // 
            // lblNomeSecundario
            // 
            this.lblNomeSecundario.AutoSize = true;
            this.lblNomeSecundario.Location = new Point(22, 78);
            this.lblNomeSecundario.Name = Textos.NomeLblNomeSecundario();
            this.lblNomeSecundario.Size = new Size(62, 13);
            this.lblNomeSecundario.TabIndex = 2;
            this.lblNomeSecundario.Text = Textos.TextoLblNome();
            // 
            // lblCodigoSecundario
            // 
            this.lblCodigoSecundario.AutoSize = true;
            this.lblCodigoSecundario.Location = new Point(22, 52);
            this.lblCodigoSecundario.Name = Textos.NomeLblCodigoSecundario();
            this.lblCodigoSecundario.Size = new Size(68, 13);
            this.lblCodigoSecundario.TabIndex = 1;
            this.lblCodigoSecundario.Text = Textos.TextoLblCodigo();
            // 
            // lblHistoricoSecundario
            // 
            this.lblHistoricoSecundario.AutoSize = true;
            this.lblHistoricoSecundario.Location = new Point(22, 25);
            this.lblHistoricoSecundario.Name = Textos.NomeLblHistoricoSecundario();
            this.lblHistoricoSecundario.Size = new Size(92, 13);
            this.lblHistoricoSecundario.TabIndex = 0;
            this.lblHistoricoSecundario.Text = Textos.TextoLblHistorico();
            // 
            // lblCpfCnpjSecundario
            // 
            this.lblCpfCnpjSecundario.AutoSize = true;
            this.lblCpfCnpjSecundario.Location = new Point(488, 104);
            this.lblCpfCnpjSecundario.Name = Textos.NomeLblCpfCnpjSecundario();
            this.lblCpfCnpjSecundario.Size = new Size(157, 13);
            this.lblCpfCnpjSecundario.TabIndex = 11;
            this.lblCpfCnpjSecundario.Text = Textos.TextoLblCpfCnpjSecundario();
            // 
            // grpHistoricoPrimario
            // 
            this.grpHistoricoPrimario.Controls.Add(this.cboSituacaoPrimario);
            this.grpHistoricoPrimario.Controls.Add(this.lblSituacaoPrimario);
            this.grpHistoricoPrimario.Controls.Add(this.txtPeriodoPrimario);
            this.grpHistoricoPrimario.Controls.Add(this.txtNomePrimario);
            this.grpHistoricoPrimario.Controls.Add(this.txtCodigoPrimario);
            this.grpHistoricoPrimario.Controls.Add(this.cboHistoricoPrimario);
            this.grpHistoricoPrimario.Controls.Add(this.lblPeriodoPrimario);
            this.grpHistoricoPrimario.Controls.Add(this.lblNomePrimario);
            this.grpHistoricoPrimario.Controls.Add(this.lblCodigoPrimario);
            this.grpHistoricoPrimario.Controls.Add(this.lblHistoricoPrimario);
            this.grpHistoricoPrimario.Location = new Point(3, 1);
            this.grpHistoricoPrimario.Name = Textos.NomeGrpHistoricoPrimario();
            this.grpHistoricoPrimario.Size = new Size(813, 145);
            this.grpHistoricoPrimario.TabIndex = 0;
            this.grpHistoricoPrimario.TabStop = false;
            this.grpHistoricoPrimario.Text = Textos.TextoGrpHistoricoPrimario();
            // 
            // cboSituacaoPrimario
            // 
            this.cboSituacaoPrimario.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSituacaoPrimario.Enabled = false;
            this.cboSituacaoPrimario.FormattingEnabled = true;
            this.cboSituacaoPrimario.Location = new Point(391, 100);
            this.cboSituacaoPrimario.Name = Textos.NomeCboSituacaoPrimario();
            this.cboSituacaoPrimario.Size = new Size(64, 21);
            this.cboSituacaoPrimario.TabIndex = 2;
            this.cboSituacaoPrimario.SelectedIndexChanged += new EventHandler(this.cboSituacaoPrimario_SelectedIndexChanged);
            // 
            // lblSituacaoPrimario
            // 
            this.lblSituacaoPrimario.AutoSize = true;
            this.lblSituacaoPrimario.Location = new Point(330, 104);
            this.lblSituacaoPrimario.Name = Textos.NomeLblSituacaoPrimario();
            this.lblSituacaoPrimario.Size = new Size(55, 13);
            this.lblSituacaoPrimario.TabIndex = 8;
            this.lblSituacaoPrimario.Text = Textos.TextoLblSituacao();
            // 
            // txtPeriodoPrimario
            // 
            this.txtPeriodoPrimario.BackColor = SystemColors.Control;
            this.txtPeriodoPrimario.Location = new Point(120, 101);
            this.txtPeriodoPrimario.Name = Textos.NomeTxtPeriodoPrimario();
            this.txtPeriodoPrimario.ReadOnly = true;
            this.txtPeriodoPrimario.Size = new Size(144, 20);
            this.txtPeriodoPrimario.TabIndex = 7;
            this.txtPeriodoPrimario.TabStop = false;
            // 
            // txtNomePrimario
            // 
            this.txtNomePrimario.BackColor = SystemColors.Control;
            this.txtNomePrimario.Location = new Point(120, 75);
            this.txtNomePrimario.Name = Textos.NomeTxtNomePrimario();
            this.txtNomePrimario.ReadOnly = true;
            this.txtNomePrimario.Size = new Size(687, 20);
            this.txtNomePrimario.TabIndex = 6;
            this.txtNomePrimario.TabStop = false;
            // 
            // txtCodigoPrimario
            // 
            this.txtCodigoPrimario.BackColor = SystemColors.Control;
            this.txtCodigoPrimario.Location = new Point(120, 49);
            this.txtCodigoPrimario.Name = Textos.NomeTxtCodigoPrimario();
            this.txtCodigoPrimario.ReadOnly = true;
            this.txtCodigoPrimario.Size = new Size(687, 20);
            this.txtCodigoPrimario.TabIndex = 2;
            this.txtCodigoPrimario.TabStop = false;
            // 
            // cboHistoricoPrimario
            // 
            this.cboHistoricoPrimario.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboHistoricoPrimario.Enabled = false;
            this.cboHistoricoPrimario.FormattingEnabled = true;
            this.cboHistoricoPrimario.Location = new Point(120, 22);
            this.cboHistoricoPrimario.Name = Textos.NomeCboHistoricoPrimario();
            this.cboHistoricoPrimario.Size = new Size(687, 21);
            this.cboHistoricoPrimario.TabIndex = 1;
            this.cboHistoricoPrimario.SelectedIndexChanged += new EventHandler(this.AtribuirValorHistoricoAcorda);
            // 
            // lblPeriodoPrimario
            // 
            this.lblPeriodoPrimario.AutoSize = true;
            this.lblPeriodoPrimario.Location = new Point(22, 104);
            this.lblPeriodoPrimario.Name = Textos.NomeLblPeriodoPrimario();
            this.lblPeriodoPrimario.Size = new Size(51, 13);
            this.lblPeriodoPrimario.TabIndex = 3;
            this.lblPeriodoPrimario.Text = Textos.TextoLblPeriodo();
            // 
            // lblNomePrimario
            // 
            this.lblNomePrimario.AutoSize = true;
            this.lblNomePrimario.Location = new Point(22, 78);
            this.lblNomePrimario.Name = Textos.NomeLblNomePrimario();
            this.lblNomePrimario.Size = new Size(62, 13);
            this.lblNomePrimario.TabIndex = 2;
            this.lblNomePrimario.Text = Textos.TextoLblNome();
            // 
            // lblCodigoPrimario
            // 
            this.lblCodigoPrimario.AutoSize = true;
            this.lblCodigoPrimario.Location = new Point(22, 52);
            this.lblCodigoPrimario.Name = Textos.NomeLblCodigoPrimario();
            this.lblCodigoPrimario.Size = new Size(68, 13);
            this.lblCodigoPrimario.TabIndex = 1;
            this.lblCodigoPrimario.Text = Textos.TextoLblCodigo();
            // 
            // lblHistoricoPrimario
            // 
            this.lblHistoricoPrimario.AutoSize = true;
            this.lblHistoricoPrimario.Location = new Point(22, 25);
            this.lblHistoricoPrimario.Name = Textos.NomeLblHistoricoPrimario();
            this.lblHistoricoPrimario.Size = new Size(92, 13);
            this.lblHistoricoPrimario.TabIndex = 0;
            this.lblHistoricoPrimario.Text = Textos.TextoLblHistorico();
            // 
            // tabPageAgendamento
            // 
            this.tabPageAgendamento.BackColor = SystemColors.Control;
            this.tabPageAgendamento.Controls.Add(this.grpEmail);
            this.tabPageAgendamento.Controls.Add(this.grpAgendamento3);
            this.tabPageAgendamento.Controls.Add(this.grpAgendamento2);
            this.tabPageAgendamento.Controls.Add(this.grpAgendamento1);
            this.tabPageAgendamento.Location = new Point(4, 22);
            this.tabPageAgendamento.Name = Textos.NomeTabPageAgendamento();
            this.tabPageAgendamento.Padding = new Padding(3);
            this.tabPageAgendamento.Size = new Size(822, 514);
            this.tabPageAgendamento.TabIndex = 2;
            this.tabPageAgendamento.Text = Textos.TextoTabPageAgendamento();
            // 
            // grpEmail
            // 
            this.grpEmail.Controls.Add(this.txtEmail);
            this.grpEmail.Controls.Add(this.lblEmail);
            this.grpEmail.Location = new Point(3, 350);
            this.grpEmail.Name = Textos.NomeGrpEmail();
            this.grpEmail.Size = new Size(813, 79);
            this.grpEmail.TabIndex = 17;
            this.grpEmail.TabStop = false;
            this.grpEmail.Text = Textos.TextoGrpEmail();
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = SystemColors.Window;
            this.txtEmail.Location = new Point(166, 30);
            this.txtEmail.Name = Textos.NomeTxtEmail();
            this.txtEmail.Size = new Size(641, 20);
            this.txtEmail.TabIndex = 9;
            this.txtEmail.TextChanged += new EventHandler(this.txtEmail_TextChanged);
            this.txtEmail.Validating += new CancelEventHandler(this.txtEmail_Validating);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(22, 33);
            this.lblEmail.Name = Textos.NomeLblEmail();
            this.lblEmail.Size = new Size(138, 13);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = Textos.TextoLblEmail();
            // 
            // grpAgendamento3
            // 
            this.grpAgendamento3.Controls.Add(this.lblAgendar3A);
            this.grpAgendamento3.Controls.Add(this.lblHora3A);
            this.grpAgendamento3.Controls.Add(this.cboAgendar3A);
            this.grpAgendamento3.Controls.Add(this.dtpHora3A);
            this.grpAgendamento3.Location = new Point(3, 267);
            this.grpAgendamento3.Name = Textos.NomeGrpAgendamento3();
            this.grpAgendamento3.Size = new Size(813, 75);
            this.grpAgendamento3.TabIndex = 16;
            this.grpAgendamento3.TabStop = false;
            this.grpAgendamento3.Text = Textos.TextoGrupo3();
            // 
            // lblAgendar3A
            // 
            this.lblAgendar3A.AutoSize = true;
            this.lblAgendar3A.Location = new Point(22, 30);
            this.lblAgendar3A.Name = Textos.NomeLblAgendar3A();
            this.lblAgendar3A.Size = new Size(206, 13);
            this.lblAgendar3A.TabIndex = 19;
            this.lblAgendar3A.Text = Textos.TextoLblAgendarOpcao3();
            // 
            // lblHora3A
            // 
            this.lblHora3A.AutoSize = true;
            this.lblHora3A.Location = new Point(477, 29);
            this.lblHora3A.Name = Textos.NomeLblHora3A();
            this.lblHora3A.Size = new Size(58, 13);
            this.lblHora3A.TabIndex = 20;
            this.lblHora3A.Text = Textos.TextoLblHora();
            // 
            // cboAgendar3A
            // 
            this.cboAgendar3A.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAgendar3A.Enabled = false;
            this.cboAgendar3A.FormattingEnabled = true;
            this.cboAgendar3A.Items.AddRange(new object[] {
            Textos.DescricaoAgendarDesativado(),
            Textos.DescricaoAgendarAtivado()});
            this.cboAgendar3A.Location = new Point(270, 27);
            this.cboAgendar3A.Name = Textos.NomeCboAgendar3A();
            this.cboAgendar3A.Size = new Size(161, 21);
            this.cboAgendar3A.TabIndex = 21;
            this.cboAgendar3A.SelectedIndexChanged += new EventHandler(this.cboAgendar3A_SelectedIndexChanged);
            // 
            // dtpHora3A
            // 
            this.dtpHora3A.CustomFormat = Textos.FormatoHora();
            this.dtpHora3A.Enabled = false;
            this.dtpHora3A.Format = DateTimePickerFormat.Custom;
            this.dtpHora3A.ImeMode = ImeMode.Off;
            this.dtpHora3A.Location = new Point(541, 26);
            this.dtpHora3A.Name = Textos.NomeDtpHora3A();
            this.dtpHora3A.ShowUpDown = true;
            this.dtpHora3A.Size = new Size(68, 20);
            this.dtpHora3A.TabIndex = 22;
            this.dtpHora3A.Value = new DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtpHora3A.ValueChanged += new EventHandler(this.dtpHora3A_ValueChanged);
            // 
            // grpAgendamento2
            // 
            this.grpAgendamento2.Controls.Add(this.lblHora2B);
            this.grpAgendamento2.Controls.Add(this.cboAgendar2B);
            this.grpAgendamento2.Controls.Add(this.lblHora2A);
            this.grpAgendamento2.Controls.Add(this.cboAgendar2A);
            this.grpAgendamento2.Controls.Add(this.lblAgendar2B);
            this.grpAgendamento2.Controls.Add(this.lblAgendar2A);
            this.grpAgendamento2.Controls.Add(this.dtpHora2A);
            this.grpAgendamento2.Controls.Add(this.dtpHora2B);
            this.grpAgendamento2.Controls.Add(this.lblAgendar2C);
            this.grpAgendamento2.Controls.Add(this.cboAgendar2C);
            this.grpAgendamento2.Controls.Add(this.lblHora2C);
            this.grpAgendamento2.Controls.Add(this.dtpHora2C);
            this.grpAgendamento2.Location = new Point(3, 135);
            this.grpAgendamento2.Name = Textos.NomeGrpAgendamento2();
            this.grpAgendamento2.Size = new Size(813, 125);
            this.grpAgendamento2.TabIndex = 15;
            this.grpAgendamento2.TabStop = false;
            this.grpAgendamento2.Text = Textos.TextoGrupo2();
            // 
            // lblHora2B
            // 
            this.lblHora2B.AutoSize = true;
            this.lblHora2B.Location = new Point(477, 56);
            this.lblHora2B.Name = Textos.NomeLblHora2B();
            this.lblHora2B.Size = new Size(58, 13);
            this.lblHora2B.TabIndex = 13;
            this.lblHora2B.Text = Textos.TextoLblHora();
            // 
            // cboAgendar2B
            // 
            this.cboAgendar2B.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAgendar2B.Enabled = false;
            this.cboAgendar2B.FormattingEnabled = true;
            this.cboAgendar2B.Items.AddRange(new object[] {
            Textos.DescricaoAgendarDesativado(),
            Textos.DescricaoAgendarAtivado()});
            this.cboAgendar2B.Location = new Point(270, 53);
            this.cboAgendar2B.Name = Textos.NomeCboAgendar2B();
            this.cboAgendar2B.Size = new Size(161, 21);
            this.cboAgendar2B.TabIndex = 7;
            this.cboAgendar2B.SelectedIndexChanged += new EventHandler(this.cboAgendar2B_SelectedIndexChanged);
            // 
            // lblHora2A
            // 
            this.lblHora2A.AutoSize = true;
            this.lblHora2A.Location = new Point(477, 29);
            this.lblHora2A.Name = Textos.NomeLblHora2A();
            this.lblHora2A.Size = new Size(58, 13);
            this.lblHora2A.TabIndex = 10;
            this.lblHora2A.Text = Textos.TextoLblHora();
            // 
            // cboAgendar2A
            // 
            this.cboAgendar2A.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAgendar2A.Enabled = false;
            this.cboAgendar2A.FormattingEnabled = true;
            this.cboAgendar2A.Items.AddRange(new object[] {
            Textos.DescricaoAgendarDesativado(),
            Textos.DescricaoAgendarAtivado()});
            this.cboAgendar2A.Location = new Point(270, 26);
            this.cboAgendar2A.Name = Textos.NomeCboAgendar2A();
            this.cboAgendar2A.Size = new Size(161, 21);
            this.cboAgendar2A.TabIndex = 5;
            this.cboAgendar2A.SelectedIndexChanged += new EventHandler(this.cboAgendar2A_SelectedIndexChanged);
            // 
            // lblAgendar2B
            // 
            this.lblAgendar2B.AutoSize = true;
            this.lblAgendar2B.Location = new Point(22, 57);
            this.lblAgendar2B.Name = Textos.NomeLblAgendar2B();
            this.lblAgendar2B.Size = new Size(229, 13);
            this.lblAgendar2B.TabIndex = 1;
            this.lblAgendar2B.Text = Textos.TextoLblAgendarOpcao2();
            // 
            // lblAgendar2A
            // 
            this.lblAgendar2A.AutoSize = true;
            this.lblAgendar2A.Location = new Point(22, 30);
            this.lblAgendar2A.Name = Textos.NomeLblAgendar2A();
            this.lblAgendar2A.Size = new Size(145, 13);
            this.lblAgendar2A.TabIndex = 0;
            this.lblAgendar2A.Text = Textos.TextoLblAgendarOpcao1();
            // 
            // dtpHora2A
            // 
            this.dtpHora2A.CustomFormat = Textos.FormatoHora();
            this.dtpHora2A.Enabled = false;
            this.dtpHora2A.Format = DateTimePickerFormat.Custom;
            this.dtpHora2A.ImeMode = ImeMode.Off;
            this.dtpHora2A.Location = new Point(541, 26);
            this.dtpHora2A.Name = Textos.NomeDtpHora2A();
            this.dtpHora2A.ShowUpDown = true;
            this.dtpHora2A.Size = new Size(68, 20);
            this.dtpHora2A.TabIndex = 6;
            this.dtpHora2A.Value = new DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtpHora2A.ValueChanged += new EventHandler(this.dtpHora2A_ValueChanged);
            // 
            // dtpHora2B
            // 
            this.dtpHora2B.CustomFormat = Textos.FormatoHora();
            this.dtpHora2B.Enabled = false;
            this.dtpHora2B.Format = DateTimePickerFormat.Custom;
            this.dtpHora2B.ImeMode = ImeMode.Off;
            this.dtpHora2B.Location = new Point(541, 53);
            this.dtpHora2B.Name = Textos.NomeDtpHora2B();
            this.dtpHora2B.ShowUpDown = true;
            this.dtpHora2B.Size = new Size(68, 20);
            this.dtpHora2B.TabIndex = 8;
            this.dtpHora2B.Value = new DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtpHora2B.ValueChanged += new EventHandler(this.dtpHora2B_ValueChanged);
            // 
            // lblAgendar2C
            // 
            this.lblAgendar2C.AutoSize = true;
            this.lblAgendar2C.Location = new Point(22, 82);
            this.lblAgendar2C.Name = Textos.NomeLblAgendar2C();
            this.lblAgendar2C.Size = new Size(225, 13);
            this.lblAgendar2C.TabIndex = 14;
            this.lblAgendar2C.Text = Textos.TextoLblAgendarInfoFisco();
            // 
            // cboAgendar2C
            // 
            this.cboAgendar2C.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAgendar2C.Enabled = false;
            this.cboAgendar2C.FormattingEnabled = true;
            this.cboAgendar2C.Items.AddRange(new object[] {
            Textos.DescricaoAgendarDesativado(),
            Textos.DescricaoAgendarAtivado()});
            this.cboAgendar2C.Location = new Point(270, 80);
            this.cboAgendar2C.Name = Textos.NomeCboAgendar2C();
            this.cboAgendar2C.Size = new Size(161, 21);
            this.cboAgendar2C.TabIndex = 9;
            this.cboAgendar2C.SelectedIndexChanged += new EventHandler(this.cboAgendar2C_SelectedIndexChanged);
            // 
            // lblHora2C
            // 
            this.lblHora2C.AutoSize = true;
            this.lblHora2C.Location = new Point(477, 82);
            this.lblHora2C.Name = Textos.NomeLblHora2C();
            this.lblHora2C.Size = new Size(58, 13);
            this.lblHora2C.TabIndex = 15;
            this.lblHora2C.Text = Textos.TextoLblHora();
            // 
            // dtpHora2C
            // 
            this.dtpHora2C.CustomFormat = Textos.FormatoHora();
            this.dtpHora2C.Enabled = false;
            this.dtpHora2C.Format = DateTimePickerFormat.Custom;
            this.dtpHora2C.ImeMode = ImeMode.Off;
            this.dtpHora2C.Location = new Point(541, 80);
            this.dtpHora2C.Name = Textos.NomeDtpHora2C();
            this.dtpHora2C.ShowUpDown = true;
            this.dtpHora2C.Size = new Size(68, 20);
            this.dtpHora2C.TabIndex = 10;
            this.dtpHora2C.Value = new DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtpHora2C.ValueChanged += new EventHandler(this.dtpHora2C_ValueChanged);
            // 
            // grpAgendamento1
            // 
            this.grpAgendamento1.Controls.Add(this.lblHora1B);
            this.grpAgendamento1.Controls.Add(this.cboAgendar1B);
            this.grpAgendamento1.Controls.Add(this.lblHora1A);
            this.grpAgendamento1.Controls.Add(this.cboAgendar1A);
            this.grpAgendamento1.Controls.Add(this.lblAgendar1B);
            this.grpAgendamento1.Controls.Add(this.lblAgendar1A);
            this.grpAgendamento1.Controls.Add(this.dtpHora1A);
            this.grpAgendamento1.Controls.Add(this.dtpHora1B);
            this.grpAgendamento1.Controls.Add(this.lblAgendar1C);
            this.grpAgendamento1.Controls.Add(this.lblHora1C);
            this.grpAgendamento1.Controls.Add(this.cboAgendar1C);
            this.grpAgendamento1.Controls.Add(this.dtpHora1C);
            this.grpAgendamento1.Location = new Point(3, 1);
            this.grpAgendamento1.Name = Textos.NomeGrpAgendamento1();
            this.grpAgendamento1.Size = new Size(813, 127);
            this.grpAgendamento1.TabIndex = 1;
            this.grpAgendamento1.TabStop = false;
            this.grpAgendamento1.Text = Textos.TextoGrupo1();
            // 
            // lblHora1B
            // 
            this.lblHora1B.AutoSize = true;
            this.lblHora1B.Location = new Point(477, 56);
            this.lblHora1B.Name = Textos.NomeLblHora1B();
            this.lblHora1B.Size = new Size(58, 13);
            this.lblHora1B.TabIndex = 13;
            this.lblHora1B.Text = Textos.TextoLblHora();
            // 
            // cboAgendar1B
            // 
            this.cboAgendar1B.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAgendar1B.Enabled = false;
            this.cboAgendar1B.FormattingEnabled = true;
            this.cboAgendar1B.Items.AddRange(new object[] {
            Textos.DescricaoAgendarDesativado(),
            Textos.DescricaoAgendarAtivado()});
            this.cboAgendar1B.Location = new Point(270, 54);
            this.cboAgendar1B.Name = Textos.NomeCboAgendar1B();
            this.cboAgendar1B.Size = new Size(161, 21);
            this.cboAgendar1B.TabIndex = 3;
            this.cboAgendar1B.SelectedIndexChanged += new EventHandler(this.cboAgendar1B_SelectedIndexChanged);
            // 
            // lblHora1A
            // 
            this.lblHora1A.AutoSize = true;
            this.lblHora1A.Location = new Point(477, 30);
            this.lblHora1A.Name = Textos.NomeLblHora1A();
            this.lblHora1A.Size = new Size(58, 13);
            this.lblHora1A.TabIndex = 10;
            this.lblHora1A.Text = Textos.TextoLblHora();
            // 
            // cboAgendar1A
            // 
            this.cboAgendar1A.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAgendar1A.Enabled = false;
            this.cboAgendar1A.FormattingEnabled = true;
            this.cboAgendar1A.Items.AddRange(new object[] {
            Textos.DescricaoAgendarDesativado(),
            Textos.DescricaoAgendarAtivado()});
            this.cboAgendar1A.Location = new Point(270, 26);
            this.cboAgendar1A.Name = Textos.NomeCboAgendar1A();
            this.cboAgendar1A.Size = new Size(161, 21);
            this.cboAgendar1A.TabIndex = 1;
            this.cboAgendar1A.SelectedIndexChanged += new EventHandler(this.cboAgendar1A_SelectedIndexChanged);
            // 
            // lblAgendar1B
            // 
            this.lblAgendar1B.AutoSize = true;
            this.lblAgendar1B.Location = new Point(22, 57);
            this.lblAgendar1B.Name = Textos.NomeLblAgendar1B();
            this.lblAgendar1B.Size = new Size(229, 13);
            this.lblAgendar1B.TabIndex = 1;
            this.lblAgendar1B.Text = Textos.TextoLblAgendarOpcao2();
            // 
            // lblAgendar1A
            // 
            this.lblAgendar1A.AutoSize = true;
            this.lblAgendar1A.Location = new Point(22, 30);
            this.lblAgendar1A.Name = Textos.NomeLblAgendar1A();
            this.lblAgendar1A.Size = new Size(145, 13);
            this.lblAgendar1A.TabIndex = 0;
            this.lblAgendar1A.Text = Textos.TextoLblAgendarOpcao1();
            // 
            // dtpHora1A
            // 
            this.dtpHora1A.CustomFormat = Textos.FormatoHora();
            this.dtpHora1A.Enabled = false;
            this.dtpHora1A.Format = DateTimePickerFormat.Custom;
            this.dtpHora1A.ImeMode = ImeMode.Off;
            this.dtpHora1A.Location = new Point(541, 27);
            this.dtpHora1A.Name = Textos.NomeDtpHora1A();
            this.dtpHora1A.ShowUpDown = true;
            this.dtpHora1A.Size = new Size(68, 20);
            this.dtpHora1A.TabIndex = 2;
            this.dtpHora1A.Value = new DateTime(2018, 4, 2, 0, 0, 0, 0);
            this.dtpHora1A.ValueChanged += new EventHandler(this.dtpHora1A_ValueChanged);
            // 
            // dtpHora1B
            // 
            this.dtpHora1B.CustomFormat = Textos.FormatoHora();
            this.dtpHora1B.Enabled = false;
            this.dtpHora1B.Format = DateTimePickerFormat.Custom;
            this.dtpHora1B.ImeMode = ImeMode.Off;
            this.dtpHora1B.Location = new Point(541, 53);
            this.dtpHora1B.Name = Textos.NomeDtpHora1B();
            this.dtpHora1B.ShowUpDown = true;
            this.dtpHora1B.Size = new Size(68, 20);
            this.dtpHora1B.TabIndex = 4;
            this.dtpHora1B.Value = new DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtpHora1B.ValueChanged += new EventHandler(this.dtpHora1B_ValueChanged);
            // 
            // lblAgendar1C
            // 
            this.lblAgendar1C.AutoSize = true;
            this.lblAgendar1C.Location = new Point(22, 83);
            this.lblAgendar1C.Name = Textos.NomeLblAgendar1C();
            this.lblAgendar1C.Size = new Size(206, 13);
            this.lblAgendar1C.TabIndex = 19;
            this.lblAgendar1C.Text = Textos.TextoLblAgendarOpcao3();
            // 
            // lblHora1C
            // 
            this.lblHora1C.AutoSize = true;
            this.lblHora1C.Location = new Point(477, 82);
            this.lblHora1C.Name = Textos.NomeLblHora1C();
            this.lblHora1C.Size = new Size(58, 13);
            this.lblHora1C.TabIndex = 16;
            this.lblHora1C.Text = Textos.TextoLblHora();
            // 
            // cboAgendar1C
            // 
            this.cboAgendar1C.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAgendar1C.Enabled = false;
            this.cboAgendar1C.FormattingEnabled = true;
            this.cboAgendar1C.Items.AddRange(new object[] {
            Textos.DescricaoAgendarDesativado(),
            Textos.DescricaoAgendarAtivado()});
            this.cboAgendar1C.Location = new Point(270, 80);
            this.cboAgendar1C.Name = Textos.NomeCboAgendar1C();
            this.cboAgendar1C.Size = new Size(161, 21);
            this.cboAgendar1C.TabIndex = 17;
            this.cboAgendar1C.SelectedIndexChanged += new EventHandler(this.cboAgendar1C_SelectedIndexChanged);
            // 
            // dtpHora1C
            // 
            this.dtpHora1C.CustomFormat = Textos.FormatoHora();
            this.dtpHora1C.Enabled = false;
            this.dtpHora1C.Format = DateTimePickerFormat.Custom;
            this.dtpHora1C.ImeMode = ImeMode.Off;
            this.dtpHora1C.Location = new Point(541, 79);
            this.dtpHora1C.Name = Textos.NomeDtpHora1C();
            this.dtpHora1C.ShowUpDown = true;
            this.dtpHora1C.Size = new Size(68, 20);
            this.dtpHora1C.TabIndex = 18;
            this.dtpHora1C.Value = new DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.dtpHora1C.ValueChanged += new EventHandler(this.dtpHora1C_ValueChanged);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(685, 555);
            this.btnOk.Name = Textos.NomeBtnOk();
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = Textos.TextoBtnOk();
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(766, 555);
            this.btnCancelar.Name = Textos.NomeBtnCancelar();
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = Textos.TextoBtnCancelar();
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ConfiguracaoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(850, 585);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControlPrincipal);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject(Textos.ChaveIcone());
            this.Name = Textos.NomeFormulario();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Textos.TituloFormulario();
            this.tabControlPrincipal.ResumeLayout(false);
            this.tabPageGeral.ResumeLayout(false);
            this.grpObservacao.ResumeLayout(false);
            this.grpObservacao.PerformLayout();
            this.grpEventos.ResumeLayout(false);
            this.grpEventos3.ResumeLayout(false);
            this.grpEventos3.PerformLayout();
            this.grpEventos2.ResumeLayout(false);
            this.grpEventos2.PerformLayout();
            this.grpEventos1.ResumeLayout(false);
            this.grpEventos1.PerformLayout();
            this.grpFiltros.ResumeLayout(false);
            this.grpFiltros.PerformLayout();
            this.tabPageHistoricos.ResumeLayout(false);
            this.grpHistoricoSecundario.ResumeLayout(false);
            this.grpHistoricoSecundario.PerformLayout();
            this.grpHistoricoPrimario.ResumeLayout(false);
            this.grpHistoricoPrimario.PerformLayout();
            this.tabPageAgendamento.ResumeLayout(false);
            this.grpEmail.ResumeLayout(false);
            this.grpEmail.PerformLayout();
            this.grpAgendamento3.ResumeLayout(false);
            this.grpAgendamento3.PerformLayout();
            this.grpAgendamento2.ResumeLayout(false);
            this.grpAgendamento2.PerformLayout();
            this.grpAgendamento1.ResumeLayout(false);
            this.grpAgendamento1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
