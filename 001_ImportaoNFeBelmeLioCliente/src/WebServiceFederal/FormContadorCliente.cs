/*
 * Edits one accountant record. The constructor loads the record by code, or starts a blank one,
 * and fills the fields. Gravar checks the name and CPF, rejects a CPF already held by another
 * record, and reads the chosen .pfx or .p12 file if the path or password changed. It then saves
 * through ControleBancoCW and closes the dialog with OK, after which the caller reads the code and
 * name back. On any failure a warning is shown, the dialog stays open and nothing is saved.
 */
namespace ComunicadorWeb.WebServiceFederal.Cliente.Configuracao
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;
    using ServicoComunicadorWeb.BancoComunicadorWeb;
    using ServicoComunicadorWeb.BancoCW;
    using ServicoComunicadorWeb.ComunicadorWeb;

    /// <summary>
    /// Cadastro de um contador (nome, CPF e o certificado digital A1 dele), usado no download das NFC-e de SC
    /// </summary>
    public class FormDadosContadorCliente : Form
    {
        private ControleBancoCW icControleBanco;
        /// <summary>
        /// The record being edited. It is never null after the constructor, which uses an empty
        /// DadosGEContadorCliente when the code is 0 or less or no record comes back.
        /// </summary>
        private DadosGEContadorCliente iDados;
        private TextBox itxtNome;
        private MaskedTextBox imtxtCPF;
        private TextBox itxtArquivoCertificado;
        private TextBox itxtSenhaCertificado;

        public FormDadosContadorCliente(ControleBancoCW aControleBancoCW, int aiCodigo)
        {
            this.icControleBanco = aControleBancoCW;
            // Codes of 0 or less skip the lookup entirely and start a new record.
            this.iDados = aiCodigo > 0 ? aControleBancoCW.getDadosGEContadorCliente("WHERE CODIGO = " + aiCodigo) : null;
            if (this.iDados == null)
                this.iDados = new DadosGEContadorCliente();

            this.itxtNome = criarCampo("Nome:", 12, 260);
            // With this mask and ExcludePromptAndLiterals, Text holds only the typed digits.
            // 111.222.333-44 on screen reads back as "11122233344", 11 characters.
            this.imtxtCPF = new MaskedTextBox("000.000.000-00");
            this.imtxtCPF.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            adicionarCampo("CPF:", 40, this.imtxtCPF, 110);
            this.itxtArquivoCertificado = criarCampo("Certificado (.pfx):", 68, 230);
            Button lbtnArquivo = new Button();
            lbtnArquivo.Text = "...";
            lbtnArquivo.SetBounds(362, 66, 30, 23);
            lbtnArquivo.Click += new EventHandler(this.onClicouArquivo);
            this.Controls.Add(lbtnArquivo);
            this.itxtSenhaCertificado = criarCampo("Senha do certificado:", 96, 150);
            this.itxtSenhaCertificado.UseSystemPasswordChar = true;

            Button lbtnGravar = new Button();
            lbtnGravar.Text = "Gravar";
            lbtnGravar.SetBounds(236, 132, 75, 25);
            lbtnGravar.Click += new EventHandler(this.onClicouGravar);
            Button lbtnFechar = new Button();
            lbtnFechar.Text = "Fechar";
            // This DialogResult closes a modal dialog with Cancel without any handler, and
            // CancelButton makes Esc do the same.
            lbtnFechar.DialogResult = DialogResult.Cancel;
            lbtnFechar.SetBounds(317, 132, 75, 25);
            this.Controls.Add(lbtnGravar);
            this.Controls.Add(lbtnFechar);
            this.CancelButton = lbtnFechar;

            // Null fields of a new record show as empty text. onClicouGravar applies the same ??
            // "" in its change check, so an untouched blank record counts as unchanged.
            this.itxtNome.Text = this.iDados.nome ?? "";
            this.imtxtCPF.Text = this.iDados.cpf ?? "";
            this.itxtArquivoCertificado.Text = this.iDados.nomeArquivoCert ?? "";
            this.itxtSenhaCertificado.Text = this.iDados.senhaCert ?? "";

            this.Text = "Contador";
            this.ClientSize = new Size(404, 169);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private TextBox criarCampo(string asRotulo, int aiPosicaoY, int aiLargura)
        {
            TextBox ltxtCampo = new TextBox();
            adicionarCampo(asRotulo, aiPosicaoY, ltxtCampo, aiLargura);
            return ltxtCampo;
        }

        private void adicionarCampo(string asRotulo, int aiPosicaoY, Control aCampo, int aiLargura)
        {
            Label llblRotulo = new Label();
            llblRotulo.Text = asRotulo;
            llblRotulo.SetBounds(12, aiPosicaoY + 3, 120, 20);
            aCampo.SetBounds(132, aiPosicaoY, aiLargura, 20);
            this.Controls.Add(llblRotulo);
            this.Controls.Add(aCampo);
        }

        private void onClicouArquivo(object sender, EventArgs e)
        {
            // Only the chosen path is copied here; the file is read when Gravar is clicked.
            using (OpenFileDialog loDialogo = new OpenFileDialog())
            {
                loDialogo.Filter = "Certificado digital (*.pfx;*.p12)|*.pfx;*.p12";
                if (loDialogo.ShowDialog(this) == DialogResult.OK)
                    this.itxtArquivoCertificado.Text = loDialogo.FileName;
            }
        }

        private void onClicouGravar(object sender, EventArgs e)
        {
            // The length test works because the mask drops literals and prompts, so a partly typed
            // CPF yields fewer than 11 characters.
            if (string.IsNullOrWhiteSpace(this.itxtNome.Text) || this.imtxtCPF.Text.Length != 11)
            {
                MessageBox.Show("Informe o nome e o CPF do contador.", "Contador", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // This record's own code is passed so the lookup can leave it out and a record is not
            // blocked by its own CPF.
            if (this.icControleBanco.getDadosGEContadorClientePorCPF(this.imtxtCPF.Text, this.iDados.codigo) != null)
            {
                MessageBox.Show("Já existe um contador com este CPF.", "Contador", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // The file is read only when the path or password differs from what was loaded, so
                // an unchanged record keeps its stored bytes without touching the disk. Changing
                // only the password re-reads the same file, which must then open with the new
                // password. A new record with both fields blank skips this block entirely.
                if (this.itxtArquivoCertificado.Text != (this.iDados.nomeArquivoCert ?? "") || this.itxtSenhaCertificado.Text != (this.iDados.senhaCert ?? ""))
                {
                    byte[] lbConteudo = File.ReadAllBytes(this.itxtArquivoCertificado.Text);
                    // Loading the certificate checks the password before anything is stored, since
                    // a wrong password throws into the catch. The parsed object only supplies the
                    // descriptive fields below; the raw file bytes are what is kept.
                    X509Certificate2 loCertificado = new X509Certificate2(lbConteudo, this.itxtSenhaCertificado.Text);
                    this.iDados.conteudoCert = lbConteudo;
                    this.iDados.nomeArquivoCert = this.itxtArquivoCertificado.Text;
                    this.iDados.senhaCert = this.itxtSenhaCertificado.Text;
                    this.iDados.tipoCert = 1;
                    this.iDados.nomeAmigavelCert = loCertificado.FriendlyName;
                    this.iDados.emitidoParaCert = loCertificado.GetNameInfo(X509NameType.SimpleName, false);
                    // true returns the issuer's simple name and false the subject's.
                    this.iDados.emitidoPorCert = loCertificado.GetNameInfo(X509NameType.SimpleName, true);
                    this.iDados.validadeInicioCert = loCertificado.NotBefore;
                    this.iDados.validadeFimCert = loCertificado.NotAfter;
                }
            }
            catch (Exception lEx)
            {
                // The file read and certificate load both come before the assignments, so a
                // missing file or wrong password leaves the record as it was.
                MessageBox.Show("Não foi possível ler o certificado digital: " + lEx.Message, "Contador", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Name and CPF are copied into the record only after every check has passed.
            this.iDados.nome = this.itxtNome.Text;
            this.iDados.cpf = this.imtxtCPF.Text;
            this.icControleBanco.salvarDadosGEContadorCliente(this.iDados);
            // Setting DialogResult closes the modally shown form with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns iDados.codigo as it stands after the save, or the loaded value if the dialog was
        /// cancelled.
        /// </summary>
        public long aprObterCodigoSelecionado() { return this.iDados.codigo; }

        public string aprObterNomeSelecionado() { return this.iDados.nome; }
    }
}
