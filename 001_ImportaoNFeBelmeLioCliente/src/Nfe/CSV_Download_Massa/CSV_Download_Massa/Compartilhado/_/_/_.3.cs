/*
 * A proxy settings panel in which a check box turns four entry fields (address, port, user,
 * password) on or off, and unchecking it also blanks them. The fields start disabled in
 * InitializeComponent and open only when the check box becomes checked, either by the user or by
 * Preencher. Preencher loads stored values into the fields, and the Obter accessors let the caller
 * read them back.
 */
namespace 랫 {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UCProxy : 럜 {
        
        #region Campos
        private IContainer components;
        private System.Windows.Forms.GroupBox grupo;
        private System.Windows.Forms.MaskedTextBox txtPorta;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.TextBox txtEndereco;
        private System.Windows.Forms.Label lblSenha;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.Label lblPorta;
        private System.Windows.Forms.Label lblEndereco;
        private System.Windows.Forms.CheckBox chkUsarProxy;
        #endregion

        #region Construtores

        public UCProxy() {
            InitializeComponent();
            랫(this);
        }

        #endregion

        #region Métodos

        private void HabilitarCampos() {
            txtEndereco.Enabled = true;
            txtPorta.Enabled = true;
            txtUsuario.Enabled = true;
            txtSenha.Enabled = true;
        }

        /// <summary>
        /// Focus moves to the check box first, so the keyboard focus is not left on a field that is
        /// about to become disabled.
        /// </summary>
        private void DesabilitarCampos() {
            chkUsarProxy.Focus();

            txtEndereco.Enabled = false;
            txtPorta.Enabled = false;
            txtUsuario.Enabled = false;
            txtSenha.Enabled = false;
        }

        public TextBox ObterEndereco() {
            return txtEndereco;
        }

        public MaskedTextBox ObterPorta() {
            return txtPorta;
        }

        public TextBox ObterUsuario() {
            return txtUsuario;
        }

        public TextBox ObterSenha() {
            return txtSenha;
        }

        public CheckBox ObterUsarProxy() {
            return chkUsarProxy;
        }

        /// <summary>
        /// Blanks all four fields and unchecks the box. If the box was checked, unchecking raises
        /// CheckedChanged, which calls this method a second time and then disables the fields.
        /// </summary>
        public override void 랫() {
            txtEndereco.Text = string.Empty;
            txtPorta.Text = string.Empty;
            txtUsuario.Text = string.Empty;
            txtSenha.Text = string.Empty;
            chkUsarProxy.Checked = false;
        }

        /// <summary>
        /// When usarProxy is false nothing is touched and earlier values stay. When it is true,
        /// checking the box raises CheckedChanged, which enables the fields before the texts are
        /// written; if the box was already checked, no event fires and the fields are already
        /// enabled.
        /// </summary>
        public void Preencher(bool usarProxy, string endereco, long porta, string usuario, string senha) {
            if (usarProxy) {
                chkUsarProxy.Checked = true;
                txtEndereco.Text = endereco;
                txtPorta.Text = porta.ToString();
                txtUsuario.Text = usuario;
                txtSenha.Text = senha;
            }
        }

        /// <summary>
        /// A checked box enables the fields. An unchecked box clears them through 랫 and then
        /// disables them, so a proxy that is switched off keeps no leftover values.
        /// </summary>
        private void chkUsarProxy_CheckedChanged(object sender, EventArgs e) {
            if (chkUsarProxy.Checked)
                HabilitarCampos();
            else {
                랫();
                DesabilitarCampos();
            }
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            grupo = new System.Windows.Forms.GroupBox();
            txtPorta = new System.Windows.Forms.MaskedTextBox();
            txtSenha = new System.Windows.Forms.TextBox();
            txtUsuario = new System.Windows.Forms.TextBox();
            txtEndereco = new System.Windows.Forms.TextBox();
            lblSenha = new System.Windows.Forms.Label();
            lblUsuario = new System.Windows.Forms.Label();
            lblPorta = new System.Windows.Forms.Label();
            lblEndereco = new System.Windows.Forms.Label();
            chkUsarProxy = new System.Windows.Forms.CheckBox();
            grupo.SuspendLayout();
            SuspendLayout();
            // 
            // grupo
            // 
            grupo.Controls.Add(txtPorta);
            grupo.Controls.Add(txtSenha);
            grupo.Controls.Add(txtUsuario);
            grupo.Controls.Add(txtEndereco);
            grupo.Controls.Add(lblSenha);
            grupo.Controls.Add(lblUsuario);
            grupo.Controls.Add(lblPorta);
            grupo.Controls.Add(lblEndereco);
            grupo.Controls.Add(chkUsarProxy);
            grupo.Location = new System.Drawing.Point(0, 0);
            grupo.Name = b.af.랭();
            grupo.Size = new System.Drawing.Size(666, 128);
            grupo.TabIndex = 1;
            grupo.TabStop = false;
            grupo.Text = b.af.러럫();
            // 
            // txtPorta
            // 
            txtPorta.Enabled = false;
            txtPorta.Location = new System.Drawing.Point(68, 45);
            txtPorta.Mask = b.af.러럚();
            txtPorta.Name = b.af.러랴();
            txtPorta.PromptChar = ' ';
            txtPorta.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            txtPorta.Size = new System.Drawing.Size(100, 20);
            txtPorta.TabIndex = 7;
            // 
            // txtSenha
            // 
            txtSenha.Enabled = false;
            txtSenha.Location = new System.Drawing.Point(68, 97);
            txtSenha.Name = b.af.러럔();
            txtSenha.PasswordChar = '*';
            txtSenha.Size = new System.Drawing.Size(217, 20);
            txtSenha.TabIndex = 9;
            // 
            // txtUsuario
            // 
            txtUsuario.Enabled = false;
            txtUsuario.Location = new System.Drawing.Point(68, 71);
            txtUsuario.MaxLength = 35;
            txtUsuario.Name = b.af.러랔();
            txtUsuario.Size = new System.Drawing.Size(217, 20);
            txtUsuario.TabIndex = 8;
            // 
            // txtEndereco
            // 
            txtEndereco.Enabled = false;
            txtEndereco.Location = new System.Drawing.Point(68, 21);
            txtEndereco.MaxLength = 93;
            txtEndereco.Name = b.af.러랎();
            txtEndereco.Size = new System.Drawing.Size(568, 20);
            txtEndereco.TabIndex = 6;
            // 
            // lblSenha
            // 
            lblSenha.AutoSize = true;
            lblSenha.Location = new System.Drawing.Point(6, 96);
            lblSenha.Name = b.af.럫();
            lblSenha.Size = new System.Drawing.Size(41, 13);
            lblSenha.TabIndex = 4;
            lblSenha.Text = b.af.러럙();
            // 
            // lblUsuario
            // 
            lblUsuario.AutoSize = true;
            lblUsuario.Location = new System.Drawing.Point(6, 72);
            lblUsuario.Name = b.af.럜럯();
            lblUsuario.Size = new System.Drawing.Size(46, 13);
            lblUsuario.TabIndex = 3;
            lblUsuario.Text = b.af.러랜();
            // 
            // lblPorta
            // 
            lblPorta.AutoSize = true;
            lblPorta.Location = new System.Drawing.Point(6, 48);
            lblPorta.Name = b.af.렂();
            lblPorta.Size = new System.Drawing.Size(35, 13);
            lblPorta.TabIndex = 2;
            lblPorta.Text = b.af.러럘();
            // 
            // lblEndereco
            // 
            lblEndereco.AutoSize = true;
            lblEndereco.Location = new System.Drawing.Point(6, 24);
            lblEndereco.Name = b.af.랩();
            lblEndereco.Size = new System.Drawing.Size(56, 13);
            lblEndereco.TabIndex = 1;
            lblEndereco.Text = b.af.러럳();
            // 
            // chkUsarProxy
            // 
            chkUsarProxy.AutoSize = true;
            chkUsarProxy.Location = new System.Drawing.Point(6, 0);
            chkUsarProxy.Name = b.af.러럧();
            chkUsarProxy.Size = new System.Drawing.Size(118, 17);
            chkUsarProxy.TabIndex = 0;
            chkUsarProxy.Text = b.af.러럓();
            chkUsarProxy.UseVisualStyleBackColor = true;
            chkUsarProxy.CheckedChanged += new System.EventHandler(chkUsarProxy_CheckedChanged);
            // 
            // UCProxy
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grupo);
            Name = b.af.러렀();
            Size = new System.Drawing.Size(666, 128);
            grupo.ResumeLayout(false);
            grupo.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
