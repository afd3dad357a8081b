/*
 * Defines the button and tab types used by the screens, plus the Gravar, Fechar and Encerrar
 * panel. BotaoCW exposes Enabled under the EnabledCW name. TabPage keeps its own flag, separate
 * from the base Enabled, and gives a title colour from it through getForeColor. The panel stacks
 * three BotaoCW vertically and re-raises their clicks as events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.UserControles;

namespace ComunicadorWeb.Controles.Busca.Cliente {
    /// <summary>
    /// Botão das telas do Busca NF-e: EnabledCW habilita ou desabilita o botão.
    /// </summary>
    public class BotaoCW : Button {
        public bool EnabledCW {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public void habilitarBotao() {
            EnabledCW = true;
        }

        public void desabilitarBotao() {
            EnabledCW = false;
        }
    }

    /// <summary>
    /// Guia das telas do Busca NF-e: uma guia desabilitada (EnabledCW) não pode ser selecionada e tem o título em cinza.
    /// </summary>
    public class TabPage : System.Windows.Forms.TabPage {
        private bool ibEnabledCW = true;

        public bool EnabledCW {
            get { return ibEnabledCW; }
            set {
                ibEnabledCW = value;
                // A tab with no parent has nothing to redraw. Otherwise the parent is invalidated
                // so it repaints, and the title can then take the colour from getForeColor.
                if (Parent != null) {
                    Parent.Invalidate();
                }
            }
        }

        public Color getForeColor() {
            return ibEnabledCW ? SystemColors.ControlText : SystemColors.GrayText;
        }
    }

    /// <summary>
    /// Botões Gravar, Fechar e Encerrar da janela principal.
    /// </summary>
    public class UCBotoesGravarFecharEncerrar : UserControlBase {
        private BotaoCW ibtnGravar;
        private BotaoCW ibtnFechar;
        private BotaoCW ibtnEncerrar;

        public event EventHandler BotaoClicouGravar;
        public event EventHandler BotaoClicouFechar;
        public event EventHandler BotaoClicouEncerrar;

        public UCBotoesGravarFecharEncerrar() {
            ibtnGravar = criarBotao("Gravar", 0);
            ibtnFechar = criarBotao("Fechar", 1);
            ibtnEncerrar = criarBotao("Encerrar", 2);
            // Gravar starts disabled and stays so until a caller enables it through
            // getBotaoGravar.
            ibtnGravar.EnabledCW = false;
            ibtnGravar.Click += delegate(object sender, EventArgs e) { if (BotaoClicouGravar != null) BotaoClicouGravar(sender, e); };
            ibtnFechar.Click += delegate(object sender, EventArgs e) { if (BotaoClicouFechar != null) BotaoClicouFechar(sender, e); };
            ibtnEncerrar.Click += delegate(object sender, EventArgs e) { if (BotaoClicouEncerrar != null) BotaoClicouEncerrar(sender, e); };
            Size = new Size(79, 100);
        }

        /// <summary>
        /// Places each button at y = position × 32, so Gravar, Fechar and Encerrar sit at 0, 32 and
        /// 64, each 25 pixels tall inside the 100-pixel panel. Each name is "btn" plus the text,
        /// for example btnGravar.
        /// </summary>
        private BotaoCW criarBotao(string asTexto, int aiPosicao) {
            BotaoCW loBotao = new BotaoCW();
            loBotao.Text = asTexto;
            loBotao.Name = "btn" + asTexto;
            loBotao.SetBounds(0, aiPosicao * 32, 75, 25);
            Controls.Add(loBotao);
            return loBotao;
        }

        public BotaoCW getBotaoGravar() {
            return ibtnGravar;
        }
    }
}
