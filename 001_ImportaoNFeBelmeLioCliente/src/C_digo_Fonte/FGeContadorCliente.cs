/*
 * Shows client records, each with a name, a CPF and a certificate, and lets the user browse,
 * search, create, edit, delete and save them. Inicializar must run first, because Carregar and the
 * handlers read controleBanco and listaClientes. Carregar reloads the list and picks indiceAtual.
 * ExibirRegistro copies that record, or a blank one with the next free code, into the fields.
 * AtualizarEstadoControles then enables controls from emEdicao and indiceAtual. Edits are compared
 * against a snapshot taken on entering edit mode, and Salvar validates, persists, reloads and
 * raises ClienteSalvo.
 */
namespace 랫
{
    using ServicoComunicadorWeb.ComunicadorWeb;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;

    public class FGeContadorCliente : 럜
    {
        private const int TipoCertificadoArquivo = 1;
        private ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW controleBanco;
        private List<ServicoComunicadorWeb.BancoCW.DadosGEContadorCliente> listaClientes;
        /// <summary>
        /// Raw certificate bytes. They come from the stored record or are read from the file in
        /// CarregarCertificado, and LimparCertificado resets them to null. Salvar writes them out
        /// as conteudoCert.
        /// </summary>
        private byte[] conteudoCertificado;
        /// <summary>
        /// Set only by ExibirCertificado and reset to null by LimparCertificado. Salvar refuses to
        /// save while it is null.
        /// </summary>
        private 랪 certificado;
        /// <summary>
        /// True while a new or existing record is being edited. It locks navigation and unlocks the
        /// input fields.
        /// </summary>
        private bool emEdicao;
        /// <summary>
        /// This field and the next four hold the snapshot taken by GuardarValoresOriginais, which
        /// HouveAlteracao compares the current field values against.
        /// </summary>
        private string nomeOriginal;
        private string cpfOriginal;
        private string arquivoOriginal;
        private string senhaOriginal;
        private int tipoCertificadoOriginal;
        private int codigoCliente;
        private string nomeCliente;
        /// <summary>
        /// An index into listaClientes. Any value outside the list, normally -1, means the blank
        /// new-record layout is shown.
        /// </summary>
        private int indiceAtual = -1;
        /// <summary>
        /// The password paired with conteudoCertificado. A typed password replaces it only after
        /// the certificate opens with it, so Salvar stores a password that is known to work.
        /// </summary>
        private string senhaCertificado = b.af.랿();
        /// <summary>
        /// The index shown before Novo or Editar was pressed, restored by CancelarEdicao.
        /// </summary>
        private int indiceAnterior = -1;
        private IContainer components;
        private Label lblCodigo;
        private TextBox txtCodigo;
        private Button btnPrimeiro;
        private Button btnAnterior;
        private Button btnProximo;
        private Button btnUltimo;
        private Button btnNovo;
        private Button btnEditar;
        private Button btnSalvar;
        private Button btnPesquisar;
        private Label lblNome;
        private TextBox txtNome;
        private Label lblCpf;
        private TextBox txtCpf;
        private GroupBox grpCertificado;
        private Label lblTipoCertificado;
        private ComboBox cmbTipoCertificado;
        private Label lblArquivo;
        private TextBox txtArquivo;
        private Button btnProcurarArquivo;
        private Label lblSenha;
        private TextBox txtSenha;
        private Label lblNomeAmigavel;
        private TextBox txtNomeAmigavel;
        private Label lblEmitidoPara;
        private TextBox txtEmitidoPara;
        private Label lblEmitidoPor;
        private TextBox txtEmitidoPor;
        private Label lblValidadeInicio;
        private TextBox txtValidadeInicio;
        private Label lblValidadeFim;
        private TextBox txtValidadeFim;
        private ContextMenuStrip menuContexto;
        private ToolStripMenuItem mnuExcluir;

        /// <summary>
        /// Raised at the end of a successful Salvar, after the list has been reloaded.
        /// </summary>
        public event EventHandler ClienteSalvo;

        public int CodigoCliente
        {
            get
            {
                return this.codigoCliente;
            }
            private set
            {
                this.codigoCliente = value;
            }
        }

        public string NomeCliente
        {
            get
            {
                return this.nomeCliente;
            }
            private set
            {
                this.nomeCliente = value;
            }
        }

        public bool EmEdicao
        {
            get
            {
                return this.emEdicao;
            }
        }

        public FGeContadorCliente()
        {
            this.InitializeComponent();
            // The combo gets a single item and starts at index 0. Salvar stores certificate type 1
            // whatever the selection.
            this.cmbTipoCertificado.Items.Add(b.af.럾럥());
            this.cmbTipoCertificado.SelectedIndex = 0;
        }

        public void Inicializar(ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW controle, int codigo = 0)
        {
            this.controleBanco = controle;
            this.Carregar(codigo);
        }

        /// <summary>
        /// Chooses which record to show. A positive codigo wins. Otherwise the code of the record
        /// currently shown is kept, and with none the last record is shown. Example: indiceAtual 2
        /// holds code 17; after Carregar(0) the list is reloaded and 17 is looked up again, even if
        /// its position changed.
        /// </summary>
        public void Carregar(int codigo = 0)
        {
            // Leaving edit mode here discards any pending edit, since fields are refilled from the
            // reloaded list.
            this.emEdicao = false;
            this.indiceAnterior = -1;
            int codigoCliente = codigo;
            // The current code must be read before listaClientes is replaced, because afterwards
            // indiceAtual may point at a different record.
            if ((codigoCliente <= 0) && ((this.indiceAtual >= 0) && ((this.listaClientes != null) && (this.indiceAtual < this.listaClientes.Count))))
            {
                codigoCliente = (int) this.listaClientes[this.indiceAtual].codigo;
            }
            this.listaClientes = this.controleBanco.getListaDadosGEContadorCliente(b.af.럾랗());
            if (codigoCliente > 0)
            {
                // FindIndex yields -1 when the code is missing, which makes ExibirRegistro show
                // the blank layout.
                this.indiceAtual = this.listaClientes.FindIndex(p => p.codigo == codigoCliente);
            }
            else if (this.listaClientes.Count > 0)
            {
                this.indiceAtual = this.listaClientes.Count - 1;
            }
            else
            {
                this.indiceAtual = -1;
            }
            this.ExibirRegistro();
        }

        private void ExibirRegistro()
        {
            if ((this.indiceAtual < 0) || (this.indiceAtual >= this.listaClientes.Count))
            {
                // The proposed code is the current maximum plus one, so a maximum of 41 shows 42.
                // Salvar later parses this text back into the record's code.
                this.txtCodigo.Text = (this.controleBanco.getMax(b.af.럾랖(), b.af.럾랙()) + 1).ToString();
                this.txtNome.Text = b.af.랿();
                this.txtCpf.Text = b.af.랿();
                this.txtArquivo.Text = b.af.랿();
                this.txtSenha.Text = b.af.랿();
                this.senhaCertificado = b.af.랿();
                this.LimparCertificado();
            }
            else
            {
                ServicoComunicadorWeb.BancoCW.DadosGEContadorCliente cliente = this.listaClientes[this.indiceAtual];
                this.txtCodigo.Text = cliente.codigo.ToString();
                this.txtNome.Text = cliente.nome;
                this.txtCpf.Text = UtilsCW.getInscricaoComMascara(cliente.cpf, 2);
                this.txtArquivo.Text = cliente.nomeArquivoCert;
                this.txtSenha.Text = cliente.senhaCert;
                // The stored password is the one used to open the stored bytes below.
                this.senhaCertificado = cliente.senhaCert;
                this.conteudoCertificado = cliente.conteudoCert;
                if ((this.conteudoCertificado != null) && (this.conteudoCertificado.Length > 0))
                {
                    try
                    {
                        // Any exception while opening the bytes with the stored password blanks
                        // the certificate details instead of failing the display.
                        랪 dadosCertificado = new 랪(new X509Certificate2(this.conteudoCertificado, this.senhaCertificado));
                        this.ExibirCertificado(dadosCertificado);
                    }
                    catch (Exception)
                    {
                        this.LimparCertificado();
                        랍.럊(b.af.럾럣());
                    }
                }
                else
                {
                    this.LimparCertificado();
                }
            }
            this.AtualizarEstadoControles();
        }

        private void AtualizarEstadoControles()
        {
            // flag means a record is shown, flag2 means a new record is being edited, and flag3
            // means an existing record is being edited. Example: new record (emEdicao true,
            // indiceAtual -1) enables btnNovo with its alternate caption and disables btnEditar.
            // Editing index 3 does the reverse.
            bool flag = ((this.listaClientes != null) && (this.indiceAtual >= 0)) && (this.indiceAtual < this.listaClientes.Count);
            bool flag2 = this.emEdicao && (this.indiceAtual < 0);
            bool flag3 = this.emEdicao && !flag2;
            this.btnNovo.Enabled = !this.emEdicao || flag2;
            this.btnNovo.Text = flag2 ? b.af.럾럦() : b.af.럾럯();
            this.btnEditar.Enabled = flag3 || (!this.emEdicao && flag);
            this.btnEditar.Text = flag3 ? b.af.럾럦() : b.af.럾랣();
            // Save is enabled only when some field differs from the snapshot.
            this.btnSalvar.Enabled = this.emEdicao && this.HouveAlteracao();
            this.btnPesquisar.Enabled = !this.emEdicao;
            this.btnPrimeiro.Enabled = !this.emEdicao;
            this.btnAnterior.Enabled = !this.emEdicao;
            this.btnProximo.Enabled = !this.emEdicao;
            this.btnUltimo.Enabled = !this.emEdicao;
            this.txtNome.Enabled = this.emEdicao;
            this.txtCpf.Enabled = this.emEdicao;
            this.cmbTipoCertificado.Enabled = this.emEdicao;
            this.txtArquivo.Enabled = this.emEdicao;
            this.btnProcurarArquivo.Enabled = this.emEdicao;
            this.txtSenha.Enabled = this.emEdicao;
            this.mnuExcluir.Enabled = !this.emEdicao && flag;
        }

        /// <summary>
        /// While editing, the same button cancels instead of starting a new record.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            if (this.emEdicao == true)
            {
                this.CancelarEdicao();
            }
            else
            {
                // ExibirRegistro must blank the fields before GuardarValoresOriginais runs.
                // Otherwise the snapshot would hold the old record and HouveAlteracao would be
                // true at once.
                this.indiceAnterior = this.indiceAtual;
                this.indiceAtual = -1;
                this.emEdicao = true;
                this.ExibirRegistro();
                this.GuardarValoresOriginais();
                this.AtualizarEstadoControles();
                this.txtNome.Focus();
            }
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            if (this.emEdicao == true)
            {
                this.CancelarEdicao();
            }
            else
            {
                // indiceAtual is kept, so the fields already show the record, and the snapshot
                // taken next matches them.
                this.indiceAnterior = this.indiceAtual;
                this.emEdicao = true;
                this.GuardarValoresOriginais();
                this.AtualizarEstadoControles();
                this.txtNome.Focus();
            }
        }

        /// <summary>
        /// Without changes it leaves edit mode directly. With changes it leaves only if 랍.랫 returns
        /// true. Restoring indiceAnterior and calling ExibirRegistro reloads the saved values over
        /// the typed ones.
        /// </summary>
        private void CancelarEdicao()
        {
            if (!this.HouveAlteracao() || 랍.랫(b.af.럾렇(), b.af.렁럒(), MessageBoxIcon.Question))
            {
                this.emEdicao = false;
                this.indiceAtual = this.indiceAnterior;
                this.indiceAnterior = -1;
                this.ExibirRegistro();
            }
        }

        private void GuardarValoresOriginais()
        {
            this.nomeOriginal = this.txtNome.Text;
            this.cpfOriginal = this.txtCpf.Text;
            this.arquivoOriginal = this.txtArquivo.Text;
            this.senhaOriginal = this.txtSenha.Text;
            this.tipoCertificadoOriginal = this.cmbTipoCertificado.SelectedIndex;
        }

        private bool HouveAlteracao()
        {
            // Before any snapshot the originals are null, but this is only consulted in edit mode,
            // which always takes a snapshot first.
            return ((((this.txtNome.Text != this.nomeOriginal) || (this.txtCpf.Text != this.cpfOriginal)) || ((this.txtArquivo.Text != this.arquivoOriginal) || (this.txtSenha.Text != this.senhaOriginal))) || (this.cmbTipoCertificado.SelectedIndex != this.tipoCertificadoOriginal));
        }

        /// <summary>
        /// Wired to TextChanged on name, CPF, file and password, and to the combo's selection
        /// change, so Save tracks every edit.
        /// </summary>
        private void Campo_Changed(object sender, EventArgs e)
        {
            this.AtualizarEstadoControles();
        }

        private void mnuExcluir_Click(object sender, EventArgs e)
        {
            if (!this.emEdicao && ((this.indiceAtual >= 0) && (this.indiceAtual < this.listaClientes.Count)))
            {
                ServicoComunicadorWeb.BancoCW.DadosGEContadorCliente cliente = this.listaClientes[this.indiceAtual];
                // Deletion is refused when this query, filtered by the client's code, returns any
                // rows.
                if (this.controleBanco.getListaDadosEFImportadorXMLBelmeLioCliente(b.af.럾럋() + Convert.ToString(cliente.codigo)).Count > 0)
                {
                    랍.럊(b.af.럾럟());
                }
                else if (랍.랫(((b.af.럾럑() + cliente.nome) + b.af.럾럽()), b.af.렁럒(), MessageBoxIcon.Question))
                {
                    this.controleBanco.excluirDadosGEContadorCliente(cliente.codigo);
                    // Clearing the index stops Carregar from looking up the deleted code, so it
                    // falls back to the last remaining record.
                    this.indiceAtual = -1;
                    this.Carregar(0);
                }
            }
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            if ((this.listaClientes == null) || (this.listaClientes.Count == 0))
            {
                랍.럊(b.af.럾랥());
            }
            else
            {
                // The dialog works on the same list instance. A returned code that is not in the
                // list leaves indiceAtual at -1 and the blank layout is shown.
                럗 pesquisa = new 럗(this.listaClientes);
                if (pesquisa.ShowDialog(base.FindForm()) == DialogResult.OK)
                {
                    this.indiceAtual = this.listaClientes.FindIndex(p => p.codigo == pesquisa.랫());
                    this.ExibirRegistro();
                }
            }
        }

        private void ExibirCertificado(랪 dadosCertificado)
        {
            // Keeping the object lets Salvar check the certificate and read its validity dates.
            this.certificado = dadosCertificado;
            this.txtNomeAmigavel.Text = dadosCertificado.렁();
            this.txtEmitidoPara.Text = dadosCertificado.랹();
            this.txtEmitidoPor.Text = dadosCertificado.럜();
            // Both dates use the same format string.
            this.txtValidadeInicio.Text = dadosCertificado.러().ToString(b.af.랤());
            this.txtValidadeFim.Text = dadosCertificado.렉().ToString(b.af.랤());
        }

        private void LimparCertificado()
        {
            this.certificado = null;
            this.txtNomeAmigavel.Text = b.af.랿();
            this.txtEmitidoPara.Text = b.af.랿();
            this.txtEmitidoPor.Text = b.af.랿();
            this.txtValidadeInicio.Text = b.af.랿();
            this.txtValidadeFim.Text = b.af.랿();
            // Dropping the bytes as well means any path that clears the details also leaves
            // nothing to save until a certificate loads again.
            this.conteudoCertificado = null;
        }

        private void btnPrimeiro_Click(object sender, EventArgs e)
        {
            if (this.listaClientes.Count > 0)
            {
                this.indiceAtual = 0;
                this.ExibirRegistro();
            }
        }

        private void btnAnterior_Click(object sender, EventArgs e)
        {
            // From -1 or 0 nothing happens, so the index never goes negative through this button.
            if (this.indiceAtual > 0)
            {
                this.indiceAtual--;
                this.ExibirRegistro();
            }
        }

        private void btnProximo_Click(object sender, EventArgs e)
        {
            // From the blank layout (-1) with at least one record, this moves to index 0, since -1
            // is less than Count - 1.
            if (this.indiceAtual < (this.listaClientes.Count - 1))
            {
                this.indiceAtual++;
                this.ExibirRegistro();
            }
        }

        private void btnUltimo_Click(object sender, EventArgs e)
        {
            if (this.listaClientes.Count > 0)
            {
                this.indiceAtual = this.listaClientes.Count - 1;
                this.ExibirRegistro();
            }
        }

        private void btnProcurarArquivo_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog {
                Title = b.af.럾럶(),
                Filter = b.af.럾럖(),
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.txtArquivo.Text = dialog.FileName;
                // Loading needs both file and password. Without a password, txtSenha_Leave loads
                // it later.
                if (!string.IsNullOrEmpty(this.txtSenha.Text))
                {
                    this.CarregarCertificado();
                }
            }
        }

        /// <summary>
        /// An empty path clears the details. A missing file clears them, reports and keeps focus
        /// here. An existing file loads only if a password is present.
        /// </summary>
        private void txtArquivo_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtArquivo.Text))
            {
                this.LimparCertificado();
            }
            else if (!File.Exists(this.txtArquivo.Text))
            {
                this.LimparCertificado();
                랍.럊(b.af.럾렃());
                this.txtArquivo.Focus();
            }
            else if (!string.IsNullOrEmpty(this.txtSenha.Text))
            {
                this.CarregarCertificado();
            }
        }

        private void txtSenha_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtArquivo.Text) && !string.IsNullOrEmpty(this.txtSenha.Text))
            {
                this.CarregarCertificado();
            }
        }

        private void CarregarCertificado()
        {
            // Opens the file with the typed password. On success it shows the certificate, adopts
            // the password, then reads the file's bytes with the single-argument overload. A
            // failed byte read leaves conteudoCertificado null.
            럍 retorno = 럵.랫(this.txtArquivo.Text, this.txtSenha.Text);
            if (retorno.랫())
            {
                this.ExibirCertificado((랪) retorno.럜());
                this.senhaCertificado = this.txtSenha.Text;
                럍 retornoConteudo = 럵.랫(this.txtArquivo.Text);
                this.conteudoCertificado = retornoConteudo.랫() ? ((byte[]) retornoConteudo.럜()) : null;
            }
            else
            {
                this.LimparCertificado();
                // Result code -3 is handled apart, with focus sent back to the password. Any other
                // failure is passed with its text to 럘.랹, and focus goes to the browse button.
                if (retorno.렁() == -3)
                {
                    랍.럊(b.af.럾럎());
                    this.txtSenha.Focus();
                }
                else
                {
                    럘.랹(b.af.럾랸() + retorno.랕());
                    랍.랹(b.af.럾랞());
                    this.btnProcurarArquivo.Focus();
                }
            }
        }

        private void txtCpf_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the same inscription kind, 2, that the mask calls pass.
            UtilsCW.tratarKeyPressInscricao(e, this.txtCpf.Text, 2);
        }

        private void txtCpf_Validating(object sender, CancelEventArgs e)
        {
            // A blank CPF passes. A valid one is rewritten with its mask. An invalid one sets
            // Cancel, which keeps focus in the box.
            if (!string.IsNullOrWhiteSpace(this.txtCpf.Text))
            {
                if (UtilsCW.isCPFValido(this.txtCpf.Text))
                {
                    this.txtCpf.Text = UtilsCW.getInscricaoComMascara(this.txtCpf.Text, 2);
                }
                else
                {
                    랍.럊(b.af.렁랓());
                    e.Cancel = true;
                }
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            this.Salvar();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, returning false with focus on
        /// the offending control: name, CPF present, CPF valid, CPF unique, file, loaded
        /// certificate, then the 럵.랫 check, which can be overridden when 랍.랫 returns true.
        /// </summary>
        public bool Salvar()
        {
            if (string.IsNullOrWhiteSpace(this.txtNome.Text))
            {
                랍.럊(b.af.럾랠());
                this.txtNome.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.txtCpf.Text))
            {
                랍.럊(b.af.럾럩());
                this.txtCpf.Focus();
                return false;
            }
            if (!UtilsCW.isCPFValido(this.txtCpf.Text))
            {
                this.txtCpf.Focus();
                return false;
            }
            int result = 0;
            // When parsing fails, result stays 0.
            int.TryParse(this.txtCodigo.Text, out result);
            // The CPF is reduced to digits before the duplicate lookup and storage, so masked and
            // unmasked input compare the same.
            string cpf = UtilsCW.removeNaoNumeros(this.txtCpf.Text);
            // The lookup receives both the digits and the current code. Any non-null result stops
            // the save.
            if (this.controleBanco.getDadosGEContadorClientePorCPF(cpf, result) != null)
            {
                랍.럊(b.af.럾럆());
                this.txtCpf.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.txtArquivo.Text))
            {
                랍.럊(b.af.럾럸());
                this.btnProcurarArquivo.Focus();
                return false;
            }
            if (this.certificado == null)
            {
                랍.럊(b.af.럾럂());
                this.txtSenha.Focus();
                return false;
            }
            if (!럵.랫(this.certificado).랫() && !랍.랫(b.af.럾럪(), b.af.렁럒(), MessageBoxIcon.Question))
            {
                return false;
            }
            // The record takes senhaCertificado and conteudoCertificado rather than the raw text
            // boxes. Type is always 1.
            ServicoComunicadorWeb.BancoCW.DadosGEContadorCliente cliente = new ServicoComunicadorWeb.BancoCW.DadosGEContadorCliente {
                codigo = result,
                nome = this.txtNome.Text,
                cpf = cpf,
                tipoCert = 1L,
                nomeArquivoCert = this.txtArquivo.Text,
                senhaCert = this.senhaCertificado,
                nomeAmigavelCert = this.txtNomeAmigavel.Text,
                emitidoParaCert = this.txtEmitidoPara.Text,
                emitidoPorCert = this.txtEmitidoPor.Text,
                conteudoCert = this.conteudoCertificado
            };
            if (this.certificado != null)
            {
                cliente.validadeInicioCert = new DateTime?(this.certificado.러());
                cliente.validadeFimCert = new DateTime?(this.certificado.렉());
            }
            this.controleBanco.salvarDadosGEContadorCliente(cliente);
            // The code is read from the record after the call, so a value set during saving is the
            // one reloaded.
            this.CodigoCliente = (int) cliente.codigo;
            this.NomeCliente = cliente.nome;
            // Carregar leaves edit mode and reselects the saved record before listeners are
            // notified.
            this.Carregar(this.CodigoCliente);
            if (this.ClienteSalvo != null)
            {
                this.ClienteSalvo(this, EventArgs.Empty);
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // components owns menuContexto, so disposing it releases the context menu.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every handler. The code box and the certificate detail boxes
        /// are always disabled, the password box masks input, and menuContexto is attached to
        /// nearly every control so Excluir is reachable from anywhere on the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblCodigo = new Label();
            this.txtCodigo = new TextBox();
            this.btnPrimeiro = new Button();
            this.btnAnterior = new Button();
            this.btnProximo = new Button();
            this.btnUltimo = new Button();
            this.btnNovo = new Button();
            this.btnEditar = new Button();
            this.btnSalvar = new Button();
            this.btnPesquisar = new Button();
            this.lblNome = new Label();
            this.txtNome = new TextBox();
            this.lblCpf = new Label();
            this.txtCpf = new TextBox();
            this.grpCertificado = new GroupBox();
            this.lblTipoCertificado = new Label();
            this.cmbTipoCertificado = new ComboBox();
            this.lblArquivo = new Label();
            this.txtArquivo = new TextBox();
            this.btnProcurarArquivo = new Button();
            this.lblSenha = new Label();
            this.txtSenha = new TextBox();
            this.lblNomeAmigavel = new Label();
            this.txtNomeAmigavel = new TextBox();
            this.lblEmitidoPara = new Label();
            this.txtEmitidoPara = new TextBox();
            this.lblEmitidoPor = new Label();
            this.txtEmitidoPor = new TextBox();
            this.lblValidadeInicio = new Label();
            this.txtValidadeInicio = new TextBox();
            this.lblValidadeFim = new Label();
            this.txtValidadeFim = new TextBox();
            this.menuContexto = new ContextMenuStrip(this.components);
            this.mnuExcluir = new ToolStripMenuItem();
            this.grpCertificado.SuspendLayout();
            this.menuContexto.SuspendLayout();
            this.SuspendLayout();
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Location = new Point(12, 15);
            this.lblCodigo.Name = b.af.럾럲();
            this.lblCodigo.Size = new Size(0x2d, 13);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = b.af.럾럿();
            this.lblCodigo.ContextMenuStrip = this.menuContexto;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new Point(90, 12);
            this.txtCodigo.Name = b.af.럾럞();
            this.txtCodigo.Size = new Size(100, 20);
            this.txtCodigo.TabIndex = 1;
            this.txtCodigo.ContextMenuStrip = this.menuContexto;
            this.btnPrimeiro.Location = new Point(200, 11);
            this.btnPrimeiro.Name = b.af.럾럄();
            this.btnPrimeiro.Size = new Size(30, 0x17);
            this.btnPrimeiro.TabIndex = 9;
            this.btnPrimeiro.Text = b.af.럾랛();
            this.btnPrimeiro.UseVisualStyleBackColor = true;
            this.btnPrimeiro.Click += new EventHandler(this.btnPrimeiro_Click);
            this.btnAnterior.Location = new Point(0xe9, 11);
            this.btnAnterior.Name = b.af.럾럝();
            this.btnAnterior.Size = new Size(30, 0x17);
            this.btnAnterior.TabIndex = 10;
            this.btnAnterior.Text = b.af.럾렆();
            this.btnAnterior.UseVisualStyleBackColor = true;
            this.btnAnterior.Click += new EventHandler(this.btnAnterior_Click);
            this.btnProximo.Location = new Point(0x10a, 11);
            this.btnProximo.Name = b.af.럾랬();
            this.btnProximo.Size = new Size(30, 0x17);
            this.btnProximo.TabIndex = 11;
            this.btnProximo.Text = b.af.럾럨();
            this.btnProximo.UseVisualStyleBackColor = true;
            this.btnProximo.Click += new EventHandler(this.btnProximo_Click);
            this.btnUltimo.Location = new Point(0x12b, 11);
            this.btnUltimo.Name = b.af.럾럌();
            this.btnUltimo.Size = new Size(30, 0x17);
            this.btnUltimo.TabIndex = 12;
            this.btnUltimo.Text = b.af.럾략();
            this.btnUltimo.UseVisualStyleBackColor = true;
            this.btnUltimo.Click += new EventHandler(this.btnUltimo_Click);
            this.btnNovo.Location = new Point(500, 7);
            this.btnNovo.Name = b.af.럾랐();
            this.btnNovo.Size = new Size(90, 0x17);
            this.btnNovo.TabIndex = 13;
            this.btnNovo.Text = b.af.럾럯();
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new EventHandler(this.btnNovo_Click);
            this.btnEditar.Location = new Point(500, 30);
            this.btnEditar.Name = b.af.럾럷();
            this.btnEditar.Size = new Size(90, 0x17);
            this.btnEditar.TabIndex = 14;
            this.btnEditar.Text = b.af.럾랣();
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Click += new EventHandler(this.btnEditar_Click);
            this.btnSalvar.Location = new Point(500, 0x35);
            this.btnSalvar.Name = b.af.럜런();
            this.btnSalvar.Size = new Size(90, 0x17);
            this.btnSalvar.TabIndex = 15;
            this.btnSalvar.Text = b.af.러랚();
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.btnPesquisar.Location = new Point(500, 0x4c);
            this.btnPesquisar.Name = b.af.럾랏();
            this.btnPesquisar.Size = new Size(90, 0x17);
            this.btnPesquisar.TabIndex = 0x10;
            this.btnPesquisar.Text = b.af.럾랷();
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new Point(12, 0x2d);
            this.lblNome.Name = b.af.럾랒();
            this.lblNome.Size = new Size(0x26, 13);
            this.lblNome.TabIndex = 2;
            this.lblNome.Text = b.af.럜랴();
            this.lblNome.ContextMenuStrip = this.menuContexto;
            this.txtNome.Location = new Point(90, 0x2a);
            this.txtNome.Name = b.af.럜럫();
            this.txtNome.Size = new Size(400, 20);
            this.txtNome.TabIndex = 3;
            this.txtNome.ContextMenuStrip = this.menuContexto;
            this.txtNome.TextChanged += new EventHandler(this.Campo_Changed);
            this.lblCpf.AutoSize = true;
            this.lblCpf.Location = new Point(12, 0x48);
            this.lblCpf.Name = b.af.럾랦();
            this.lblCpf.Size = new Size(0x1d, 13);
            this.lblCpf.TabIndex = 4;
            this.lblCpf.Text = b.af.럾럱();
            this.lblCpf.ContextMenuStrip = this.menuContexto;
            this.txtCpf.Location = new Point(90, 0x45);
            this.txtCpf.Name = b.af.럾럀();
            this.txtCpf.Size = new Size(100, 20);
            this.txtCpf.TabIndex = 5;
            this.txtCpf.KeyPress += new KeyPressEventHandler(this.txtCpf_KeyPress);
            this.txtCpf.Validating += new CancelEventHandler(this.txtCpf_Validating);
            this.txtCpf.ContextMenuStrip = this.menuContexto;
            this.txtCpf.TextChanged += new EventHandler(this.Campo_Changed);
            this.grpCertificado.Controls.Add(this.lblTipoCertificado);
            this.grpCertificado.Controls.Add(this.cmbTipoCertificado);
            this.grpCertificado.Controls.Add(this.lblArquivo);
            this.grpCertificado.Controls.Add(this.txtArquivo);
            this.grpCertificado.Controls.Add(this.btnProcurarArquivo);
            this.grpCertificado.Controls.Add(this.lblSenha);
            this.grpCertificado.Controls.Add(this.txtSenha);
            this.grpCertificado.Controls.Add(this.lblNomeAmigavel);
            this.grpCertificado.Controls.Add(this.txtNomeAmigavel);
            this.grpCertificado.Controls.Add(this.lblEmitidoPara);
            this.grpCertificado.Controls.Add(this.txtEmitidoPara);
            this.grpCertificado.Controls.Add(this.lblEmitidoPor);
            this.grpCertificado.Controls.Add(this.txtEmitidoPor);
            this.grpCertificado.Controls.Add(this.lblValidadeInicio);
            this.grpCertificado.Controls.Add(this.txtValidadeInicio);
            this.grpCertificado.Controls.Add(this.lblValidadeFim);
            this.grpCertificado.Controls.Add(this.txtValidadeFim);
            this.grpCertificado.Location = new Point(12, 100);
            this.grpCertificado.Name = b.af.럾랶();
            this.grpCertificado.Size = new Size(0x242, 250);
            this.grpCertificado.TabIndex = 6;
            this.grpCertificado.TabStop = false;
            this.grpCertificado.Text = b.af.럾렄();
            this.grpCertificado.ContextMenuStrip = this.menuContexto;
            this.lblTipoCertificado.AutoSize = true;
            this.lblTipoCertificado.Location = new Point(15, 0x1c);
            this.lblTipoCertificado.Name = b.af.럾럼();
            this.lblTipoCertificado.Size = new Size(0x65, 13);
            this.lblTipoCertificado.TabIndex = 0;
            this.lblTipoCertificado.Text = b.af.럾런();
            this.lblTipoCertificado.ContextMenuStrip = this.menuContexto;
            this.cmbTipoCertificado.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTipoCertificado.FormattingEnabled = true;
            this.cmbTipoCertificado.Location = new Point(160, 0x19);
            this.cmbTipoCertificado.Name = b.af.럾랟();
            this.cmbTipoCertificado.Size = new Size(100, 0x15);
            this.cmbTipoCertificado.TabIndex = 1;
            this.cmbTipoCertificado.ContextMenuStrip = this.menuContexto;
            this.cmbTipoCertificado.SelectedIndexChanged += new EventHandler(this.Campo_Changed);
            this.lblArquivo.AutoSize = true;
            this.lblArquivo.Location = new Point(15, 0x3a);
            this.lblArquivo.Name = b.af.럾랋();
            this.lblArquivo.Size = new Size(0x30, 13);
            this.lblArquivo.TabIndex = 2;
            this.lblArquivo.Text = b.af.럾랑();
            this.lblArquivo.ContextMenuStrip = this.menuContexto;
            this.txtArquivo.Location = new Point(160, 0x37);
            this.txtArquivo.Name = b.af.럾럇();
            this.txtArquivo.Size = new Size(370, 20);
            this.txtArquivo.TabIndex = 3;
            this.txtArquivo.ContextMenuStrip = this.menuContexto;
            this.txtArquivo.TextChanged += new EventHandler(this.Campo_Changed);
            this.txtArquivo.Leave += new EventHandler(this.txtArquivo_Leave);
            this.btnProcurarArquivo.Location = new Point(0x218, 0x36);
            this.btnProcurarArquivo.Name = b.af.렁랣();
            this.btnProcurarArquivo.Size = new Size(30, 0x17);
            this.btnProcurarArquivo.TabIndex = 4;
            this.btnProcurarArquivo.Text = b.af.럊랽();
            this.btnProcurarArquivo.UseVisualStyleBackColor = true;
            this.btnProcurarArquivo.Click += new EventHandler(this.btnProcurarArquivo_Click);
            this.lblSenha.AutoSize = true;
            this.lblSenha.Location = new Point(15, 0x58);
            this.lblSenha.Name = b.af.럾랓();
            this.lblSenha.Size = new Size(40, 13);
            this.lblSenha.TabIndex = 5;
            this.lblSenha.Text = b.af.러럙();
            this.lblSenha.ContextMenuStrip = this.menuContexto;
            this.txtSenha.Location = new Point(160, 0x55);
            this.txtSenha.Name = b.af.럾럠();
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(200, 20);
            this.txtSenha.TabIndex = 6;
            this.txtSenha.Leave += new EventHandler(this.txtSenha_Leave);
            this.txtSenha.ContextMenuStrip = this.menuContexto;
            this.txtSenha.TextChanged += new EventHandler(this.Campo_Changed);
            this.lblNomeAmigavel.AutoSize = true;
            this.lblNomeAmigavel.Location = new Point(15, 0x76);
            this.lblNomeAmigavel.Name = b.af.럾램();
            this.lblNomeAmigavel.Size = new Size(0x26, 13);
            this.lblNomeAmigavel.TabIndex = 7;
            this.lblNomeAmigavel.Text = b.af.럜랴();
            this.lblNomeAmigavel.ContextMenuStrip = this.menuContexto;
            this.txtNomeAmigavel.BackColor = SystemColors.Control;
            this.txtNomeAmigavel.Enabled = false;
            this.txtNomeAmigavel.Location = new Point(160, 0x73);
            this.txtNomeAmigavel.Name = b.af.럾럴();
            this.txtNomeAmigavel.Size = new Size(400, 20);
            this.txtNomeAmigavel.TabIndex = 8;
            this.txtNomeAmigavel.ContextMenuStrip = this.menuContexto;
            this.lblEmitidoPara.AutoSize = true;
            this.lblEmitidoPara.Location = new Point(15, 0x94);
            this.lblEmitidoPara.Name = b.af.럾럕();
            this.lblEmitidoPara.Size = new Size(0x49, 13);
            this.lblEmitidoPara.TabIndex = 9;
            this.lblEmitidoPara.Text = b.af.럜랪();
            this.lblEmitidoPara.ContextMenuStrip = this.menuContexto;
            this.txtEmitidoPara.BackColor = SystemColors.Control;
            this.txtEmitidoPara.Enabled = false;
            this.txtEmitidoPara.Location = new Point(160, 0x91);
            this.txtEmitidoPara.Name = b.af.럾랭();
            this.txtEmitidoPara.Size = new Size(400, 20);
            this.txtEmitidoPara.TabIndex = 10;
            this.txtEmitidoPara.ContextMenuStrip = this.menuContexto;
            this.lblEmitidoPor.AutoSize = true;
            this.lblEmitidoPor.Location = new Point(15, 180);
            this.lblEmitidoPor.Name = b.af.럾랻();
            this.lblEmitidoPor.Size = new Size(0x45, 13);
            this.lblEmitidoPor.TabIndex = 11;
            this.lblEmitidoPor.Text = b.af.럜럈();
            this.lblEmitidoPor.ContextMenuStrip = this.menuContexto;
            this.txtEmitidoPor.BackColor = SystemColors.Control;
            this.txtEmitidoPor.Enabled = false;
            this.txtEmitidoPor.Location = new Point(160, 0xaf);
            this.txtEmitidoPor.Name = b.af.럾럢();
            this.txtEmitidoPor.Size = new Size(400, 20);
            this.txtEmitidoPor.TabIndex = 12;
            this.txtEmitidoPor.ContextMenuStrip = this.menuContexto;
            this.lblValidadeInicio.AutoSize = true;
            this.lblValidadeInicio.Location = new Point(15, 0xd0);
            this.lblValidadeInicio.Name = b.af.럾랳();
            this.lblValidadeInicio.Size = new Size(0x44, 13);
            this.lblValidadeInicio.TabIndex = 13;
            this.lblValidadeInicio.Text = b.af.럾럁();
            this.lblValidadeInicio.ContextMenuStrip = this.menuContexto;
            this.txtValidadeInicio.BackColor = SystemColors.Control;
            this.txtValidadeInicio.Enabled = false;
            this.txtValidadeInicio.Location = new Point(160, 0xcd);
            this.txtValidadeInicio.Name = b.af.럾랝();
            this.txtValidadeInicio.Size = new Size(100, 20);
            this.txtValidadeInicio.TabIndex = 14;
            this.txtValidadeInicio.ContextMenuStrip = this.menuContexto;
            this.lblValidadeFim.AutoSize = true;
            this.lblValidadeFim.Location = new Point(280, 0xd0);
            this.lblValidadeFim.Name = b.af.럾럻();
            this.lblValidadeFim.Size = new Size(0x1c, 13);
            this.lblValidadeFim.TabIndex = 15;
            this.lblValidadeFim.Text = b.af.럾랰();
            this.lblValidadeFim.ContextMenuStrip = this.menuContexto;
            this.txtValidadeFim.BackColor = SystemColors.Control;
            this.txtValidadeFim.Enabled = false;
            this.txtValidadeFim.Location = new Point(320, 0xcd);
            this.txtValidadeFim.Name = b.af.럾랽();
            this.txtValidadeFim.Size = new Size(100, 20);
            this.txtValidadeFim.TabIndex = 0x10;
            this.txtValidadeFim.ContextMenuStrip = this.menuContexto;
            this.menuContexto.Items.AddRange(new ToolStripItem[] { this.mnuExcluir });
            this.menuContexto.Name = b.af.럹랫();
            this.menuContexto.Size = new Size(0xa1, 0x1a);
            this.mnuExcluir.Name = b.af.럹랹();
            this.mnuExcluir.Size = new Size(160, 0x16);
            this.mnuExcluir.Text = b.af.럹럊();
            this.mnuExcluir.Click += new EventHandler(this.mnuExcluir_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lblCodigo);
            base.Controls.Add(this.txtCodigo);
            base.Controls.Add(this.btnPrimeiro);
            base.Controls.Add(this.btnAnterior);
            base.Controls.Add(this.btnProximo);
            base.Controls.Add(this.btnUltimo);
            base.Controls.Add(this.btnNovo);
            base.Controls.Add(this.btnEditar);
            base.Controls.Add(this.btnSalvar);
            base.Controls.Add(this.btnPesquisar);
            base.Controls.Add(this.lblNome);
            base.Controls.Add(this.txtNome);
            base.Controls.Add(this.lblCpf);
            base.Controls.Add(this.txtCpf);
            base.Controls.Add(this.grpCertificado);
            base.ContextMenuStrip = this.menuContexto;
            base.Name = b.af.럹랕();
            base.Size = new Size(0x25a, 0x16c);
            this.grpCertificado.ResumeLayout(false);
            this.grpCertificado.PerformLayout();
            this.menuContexto.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
