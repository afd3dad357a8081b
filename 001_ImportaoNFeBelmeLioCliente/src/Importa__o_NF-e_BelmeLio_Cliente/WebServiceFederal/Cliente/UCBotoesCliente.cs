/*
 * Builds two button panels in code. UCBotoesIncluirExcluirLinha places Incluir and Excluir side by
 * side and re-raises each click through its own event. UCBotoesIniciarParar puts Iniciar and Parar
 * in a titled group box. Its owner registers one handler per button, may set a validation delegate
 * that can cancel a click, and keeps the enabled state in step with the process through
 * setBotoesPararEnabled, which iniciarSelecionado reads back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.UserControles;

namespace ComunicadorWeb.Controles.Busca.Cliente {
    /// <summary>
    /// Botões Incluir e Excluir da guia Configurações (empresas).
    /// </summary>
    public class UCBotoesIncluirExcluirLinha : UserControlBase {
        private Button ibtnIncluir;
        private Button ibtnExcluir;

        public event EventHandler BotaoClicouIncluir;
        public event EventHandler BotaoClicouExcluir;

        public UCBotoesIncluirExcluirLinha() {
            ibtnIncluir = new Button();
            ibtnIncluir.Text = "Incluir";
            ibtnIncluir.SetBounds(0, 0, 75, 25);
            // The handler checks for subscribers first, so a click with nobody listening does
            // nothing.
            ibtnIncluir.Click += delegate(object sender, EventArgs e) { if (BotaoClicouIncluir != null) BotaoClicouIncluir(sender, e); };
            ibtnExcluir = new Button();
            ibtnExcluir.Text = "Excluir";
            // Excluir starts at x = 81: Incluir spans 0 to 75, plus a 6-pixel gap.
            ibtnExcluir.SetBounds(81, 0, 75, 25);
            ibtnExcluir.Click += delegate(object sender, EventArgs e) { if (BotaoClicouExcluir != null) BotaoClicouExcluir(sender, e); };
            Controls.Add(ibtnIncluir);
            Controls.Add(ibtnExcluir);
            Size = new Size(156, 25);
        }
    }

    /// <summary>
    /// Botões Iniciar e Parar do processo de importação (guia Inicialização).
    /// </summary>
    public class UCBotoesIniciarParar : UserControlBase {
        /// <summary>
        /// Called with true for Iniciar and false for Parar; returning false cancels that click.
        /// </summary>
        public delegate bool delegateValidacaoIniciarParar(bool abIniciar);

        public delegateValidacaoIniciarParar deligadelegateValidacaoIniciarParar;

        private GroupBox igpbProcesso;
        private Button ibtnIniciar;
        private Button ibtnParar;
        private EventHandler iEventoIniciar;
        private EventHandler iEventoParar;

        public UCBotoesIniciarParar(string asTitulo) {
            igpbProcesso = new GroupBox();
            ibtnIniciar = new Button();
            ibtnIniciar.Text = "Iniciar";
            ibtnIniciar.SetBounds(27, 22, 75, 25);
            ibtnIniciar.Click += new EventHandler(onClicouIniciar);
            ibtnParar = new Button();
            ibtnParar.Text = "Parar";
            ibtnParar.SetBounds(108, 22, 75, 25);
            ibtnParar.Click += new EventHandler(onClicouParar);
            igpbProcesso.Text = asTitulo;
            igpbProcesso.SetBounds(0, 0, 666, 60);
            igpbProcesso.Controls.Add(ibtnIniciar);
            igpbProcesso.Controls.Add(ibtnParar);
            Controls.Add(igpbProcesso);
            Size = new Size(666, 60);
            // Both buttons start disabled until the owner sets the state for the current process.
            setBotoesPararEnabled(false, false);
        }

        /// <summary>
        /// Each call replaces the previous handler rather than adding one, so only the last one
        /// registered runs.
        /// </summary>
        public void new_EventClicouIniciar(EventHandler aEvento) {
            iEventoIniciar = aEvento;
        }

        public void new_EventClicouParar(EventHandler aEvento) {
            iEventoParar = aEvento;
        }

        private void onClicouIniciar(object sender, EventArgs e) {
            // A registered handler is required. With no validation delegate the click goes
            // through; with one, the delegate must return true for the handler to run.
            if (iEventoIniciar != null && (deligadelegateValidacaoIniciarParar == null || deligadelegateValidacaoIniciarParar(true))) {
                iEventoIniciar(sender, e);
            }
        }

        private void onClicouParar(object sender, EventArgs e) {
            if (iEventoParar != null && (deligadelegateValidacaoIniciarParar == null || deligadelegateValidacaoIniciarParar(false))) {
                iEventoParar(sender, e);
            }
        }

        public void setBotoesPararEnabled(bool abHabilitaBotaoIniciar, bool abHabilitaBotaoParar) {
            ibtnIniciar.Enabled = abHabilitaBotaoIniciar;
            ibtnParar.Enabled = abHabilitaBotaoParar;
        }

        /// <summary> 1 quando o processo está iniciado (o botão Parar está disponível) </summary>
        public long iniciarSelecionado() {
            // The result depends only on the Parar button: enabled gives 1 and disabled gives 0,
            // whatever state Iniciar is in.
            return ibtnParar.Enabled ? 1 : 0;
        }
    }
}
