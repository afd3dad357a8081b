/*
 * Builds three WinForms panels for the client's settings tabs in code, each deriving from
 * UserControlBase: an office identification code box, a proxy panel and a connection test button.
 * The first two expose their change event by forwarding add and remove to the inherited
 * onTrocouValor handler. Each of them calls relacionarEventoComHandlerAlterouValor(this) at the
 * end of its constructor, once every child control is in place. Data goes in through
 * setDadosControles, and callers read values back through getters that return the live controls
 * themselves. The button panel only re-raises its button's Click as EventClicouTestarConexao.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.UserControles;

namespace ComunicadorWeb.Controles.Busca.Cliente {
    /// <summary>
    /// Código de identificação do escritório contábil (guia Geral).
    /// </summary>
    public class UCConfiguracaoCliente : UserControlBase {
        private GroupBox igpbEscritorio;
        private Label ilblCodigo;
        private MaskedTextBox imtxtCodigoIdentificacaoEscritorio;

        /// <summary>
        /// Subscribers are stored in the inherited onTrocouValor delegate, so they are called
        /// whenever the base class invokes it, not from anything in this class.
        /// </summary>
        public event EventHandler Configuracao_Cliente_Alterado {
            add { onTrocouValor += value; }
            remove { onTrocouValor -= value; }
        }

        public UCConfiguracaoCliente() {
            igpbEscritorio = new GroupBox();
            ilblCodigo = new Label();
            imtxtCodigoIdentificacaoEscritorio = new MaskedTextBox();

            ilblCodigo.Text = "Código de identificação do escritório:";
            ilblCodigo.AutoSize = true;
            ilblCodigo.Location = new Point(24, 24);
            // Thirteen digit positions split as 3.4.5-1. With ExcludePromptAndLiterals, Text reads
            // back only the typed digits without dots, dash or prompt characters, so a complete
            // code comes back as a 13-character string.
            imtxtCodigoIdentificacaoEscritorio.Mask = "000.0000.00000-0";
            imtxtCodigoIdentificacaoEscritorio.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            imtxtCodigoIdentificacaoEscritorio.SetBounds(240, 20, 130, 20);
            igpbEscritorio.Text = "Escritório contábil";
            igpbEscritorio.SetBounds(0, 0, 666, 54);
            igpbEscritorio.Controls.Add(ilblCodigo);
            igpbEscritorio.Controls.Add(imtxtCodigoIdentificacaoEscritorio);
            Controls.Add(igpbEscritorio);
            Size = new Size(666, 54);

            // Runs after the group box and both of its children have been added to Controls.
            relacionarEventoComHandlerAlterouValor(this);
        }

        public void setDadosControles(string asCodigoIdentificador) {
            // A null code shows as an empty mask instead of being handed to the control.
            imtxtCodigoIdentificacaoEscritorio.Text = asCodigoIdentificador ?? "";
        }

        public MaskedTextBox getMaskedTextBoxCodigoIdentificacaoEscritorio() {
            return imtxtCodigoIdentificacaoEscritorio;
        }

        /// <summary>
        /// Empties the mask, so Text then reads as an empty string under ExcludePromptAndLiterals.
        /// </summary>
        public override void resetar() {
            imtxtCodigoIdentificacaoEscritorio.Text = "";
        }
    }

    /// <summary>
    /// Configuração do servidor proxy (guia Conexão).
    /// </summary>
    public class UCConfiguracaoProxy : UserControlBase {
        private GroupBox igpbProxy;
        private CheckBox ichkConfigurarProxy;
        private TextBox itxtEndereco;
        private TextBox itxtPorta;
        private TextBox itxtUsuario;
        private TextBox itxtSenha;

        public event EventHandler Configuracao_Proxy_Alterado {
            add { onTrocouValor += value; }
            remove { onTrocouValor -= value; }
        }

        public UCConfiguracaoProxy() {
            igpbProxy = new GroupBox();
            ichkConfigurarProxy = new CheckBox();
            ichkConfigurarProxy.Text = "Configurar proxy";
            ichkConfigurarProxy.AutoSize = true;
            ichkConfigurarProxy.Location = new Point(24, 22);
            // The handler reads the four text boxes created below. Checked does not change before
            // they exist, so the handler first runs at the explicit call at the end of the
            // constructor.
            ichkConfigurarProxy.CheckedChanged += new EventHandler(onTrocouConfigurarProxy);
            igpbProxy.Controls.Add(ichkConfigurarProxy);
            // criarCampo adds its label and box to igpbProxy, so the group box has to exist before
            // these calls.
            itxtEndereco = criarCampo("Endereço:", 24, 50, 300);
            itxtPorta = criarCampo("Porta:", 400, 50, 60);
            itxtUsuario = criarCampo("Usuário:", 24, 78, 200);
            itxtSenha = criarCampo("Senha:", 400, 78, 150);
            // Typed characters are shown masked; Text still holds the real password for
            // getTextBoxSenha callers.
            itxtSenha.UseSystemPasswordChar = true;
            igpbProxy.Text = "Proxy";
            igpbProxy.SetBounds(0, 0, 666, 112);
            Controls.Add(igpbProxy);
            Size = new Size(666, 112);
            // Brings the fields in line with the unchecked default, so all four start disabled
            // until the box is ticked.
            onTrocouConfigurarProxy(this, EventArgs.Empty);

            relacionarEventoComHandlerAlterouValor(this);
        }

        /// <summary>
        /// Puts the label 3 pixels lower than the box so the text lines up, and puts the box 70
        /// pixels to the right of the label's x. For Porta at x 400 and y 50, the label sits at
        /// (400, 53) and the box spans 470 to 530.
        /// </summary>
        private TextBox criarCampo(string asRotulo, int aiPosicaoX, int aiPosicaoY, int aiLargura) {
            Label llblRotulo = new Label();
            llblRotulo.Text = asRotulo;
            llblRotulo.AutoSize = true;
            llblRotulo.Location = new Point(aiPosicaoX, aiPosicaoY + 3);
            TextBox ltxtCampo = new TextBox();
            ltxtCampo.SetBounds(aiPosicaoX + 70, aiPosicaoY, aiLargura, 20);
            igpbProxy.Controls.Add(llblRotulo);
            igpbProxy.Controls.Add(ltxtCampo);
            return ltxtCampo;
        }

        /// <summary>
        /// Enables or disables the four fields together, always following the check box.
        /// </summary>
        private void onTrocouConfigurarProxy(object sender, EventArgs e) {
            itxtEndereco.Enabled = ichkConfigurarProxy.Checked;
            itxtPorta.Enabled = ichkConfigurarProxy.Checked;
            itxtUsuario.Enabled = ichkConfigurarProxy.Checked;
            itxtSenha.Enabled = ichkConfigurarProxy.Checked;
        }

        /// <summary>
        /// Setting Checked fires CheckedChanged when the value changes, which enables or disables
        /// the fields before their text is filled.
        /// </summary>
        public void setDadosControles(bool abConfigurarProxy, string asEndereco, long alPorta, string asUsuario, string asSenha) {
            ichkConfigurarProxy.Checked = abConfigurarProxy;
            itxtEndereco.Text = asEndereco ?? "";
            // A port of zero or below shows as an empty field, so reading it back gives an empty
            // string rather than "0".
            itxtPorta.Text = alPorta > 0 ? alPorta.ToString() : "";
            itxtUsuario.Text = asUsuario ?? "";
            itxtSenha.Text = asSenha ?? "";
        }

        public CheckBox getCheckBoxConfigurarProxy() { return ichkConfigurarProxy; }
        public TextBox getTextBoxEndereco() { return itxtEndereco; }
        public TextBox getTextBoxPorta() { return itxtPorta; }
        public TextBox getTextBoxUsuario() { return itxtUsuario; }
        public TextBox getTextBoxSenha() { return itxtSenha; }
    }

    /// <summary>
    /// Botão "Testar conexão" com o servidor do Busca NF-e (guia Conexão).
    /// </summary>
    public class UCBotaoTextarConexao : UserControlBase {
        private Button ibtnTestarConexao;

        public event EventHandler EventClicouTestarConexao;

        public UCBotaoTextarConexao() {
            ibtnTestarConexao = new Button();
            ibtnTestarConexao.Text = "Testar conexão";
            ibtnTestarConexao.SetBounds(0, 0, 110, 25);
            // Re-raises the click with the button as sender. When nobody has subscribed, the null
            // check makes the click do nothing.
            ibtnTestarConexao.Click += delegate(object sender, EventArgs e) { if (EventClicouTestarConexao != null) EventClicouTestarConexao(sender, e); };
            Controls.Add(ibtnTestarConexao);
            Size = new Size(110, 25);
        }

        /// <summary>
        /// Only toggles whether the button can be clicked; the event stays subscribed either way.
        /// </summary>
        public void setCheckEnabled(bool abHabilitado) {
            ibtnTestarConexao.Enabled = abHabilitado;
        }
    }
}
