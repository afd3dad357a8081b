/*
 * Routes user-facing messages to either Windows Forms message boxes or the text log, depending on
 * the Servico.DadosAplicacao.ibIxteBex flag. When the flag is set, nothing is shown and each
 * message is written through ControleLog.inserirLogTXTIxteBex instead. The nested
 * AutoClosingMessageBox always shows a dialog. A one-shot timer closes that dialog after five
 * minutes, and the method reports whether the user or the timer closed it.
 */
using ServicoComunicadorWeb;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ComunicadorWeb.ComunicadorWeb
{
    public static class MensagensUtils
    {
        public const int ICONE_PERGUNTA = 1;
        public const int ENCERROU_OK = 0;
        public const int ENCERROU_TIMER = 1;
        /// <summary>
        /// Milliseconds: 300000 / 1000 = 300 seconds, which is five minutes before the error box
        /// closes itself.
        /// </summary>
        public const int TIMER_CINCO_MINUTOS = 300000;

        /// <summary>
        /// Unlike the other helpers, this one never shows a dialog and always logs as information,
        /// whatever the mode.
        /// </summary>
        public static void exibeMensagemPeriodica(String asMensagem)
        {
            ControleLog.inserirLogTXTIxteBex(ControleLog.CATEGORIA_INFORMACAO, asMensagem);
        }

        public static void exibeMensagemErro(String asMensagem)
        {
            if (!Servico.DadosAplicacao.ibIxteBex)
            {
                MessageBox.Show(asMensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ControleLog.inserirLogTXTIxteBex(ControleLog.CATEGORIA_ERRO, asMensagem);
            }
        }

        public static void exibeMensagemAviso(String asMensagem)
        {
            if (!Servico.DadosAplicacao.ibIxteBex)
            {
                MessageBox.Show(asMensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ControleLog.inserirLogTXTIxteBex(ControleLog.CATEGORIA_INFORMACAO, asMensagem);
            }
        }

        public static void exibeMensagemInformacao(String asMensagem, string asTitulo)
        {
            if (!Servico.DadosAplicacao.ibIxteBex)
            {
                MessageBox.Show(asMensagem, asTitulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ControleLog.inserirLogTXTIxteBex(ControleLog.CATEGORIA_INFORMACAO, asMensagem);
            }
        }

        public static void exibeMensagemDadosGravadosSucesso()
        {
            if (!Servico.DadosAplicacao.ibIxteBex)
            {
                MessageBox.Show("Dados gravados com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ControleLog.inserirLogTXTIxteBex(ControleLog.CATEGORIA_INFORMACAO, "Dados gravados com sucesso!");
            }
        }

        /// <summary>
        /// Returns false only when a dialog was shown and the user clicked No.
        /// </summary>
        public static bool exibeMensagemPerguntaSimNao(String asMensagem, string asTitulo, int aiIcone)
        {
            bool lbRetorno = true;

            // In log mode nobody can answer, so the message is logged in the error category and
            // the method returns true, as if Yes had been chosen.
            if (!Servico.DadosAplicacao.ibIxteBex)
            {
                DialogResult ldrResult = MessageBox.Show(asMensagem, asTitulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ldrResult == DialogResult.No)
                    lbRetorno = false;
            }
            else
            {
                ControleLog.inserirLogTXTIxteBex(ControleLog.CATEGORIA_ERRO, asMensagem);
            }

            return lbRetorno;
        }

        /// <summary>
        /// Always shows a dialog, even in log mode, and blocks until it closes. Returns ENCERROU_OK
        /// (0) or ENCERROU_TIMER (1).
        /// </summary>
        public static int exibeMensagemErroTimer(String asMensagem)
        {
            int liRetorno = ENCERROU_OK;
            AutoClosingMessageBox.Show(asMensagem, "Erro", ref liRetorno);

            return liRetorno;
        }

        /// <summary>
        /// Each instance does all its work in its constructor. The private constructor keeps
        /// callers on the static Show entry point.
        /// </summary>
        public class AutoClosingMessageBox
        {
            const int WM_CLOSE = 0x0010;
            /// <summary>
            /// Used for one shot only. The period is Timeout.Infinite, and the callback disposes
            /// the timer after it runs.
            /// </summary>
            System.Threading.Timer _timeoutTimer;
            /// <summary>
            /// Starts at 0 (ENCERROU_OK). Only the timer callback changes it.
            /// </summary>
            int iiRetorno;
            string _caption;

            [DllImport("user32.dll", SetLastError = true)]
            static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// The timer must be created before MessageBox.Show, because Show blocks this thread
            /// until the box is closed.
            /// </summary>
            AutoClosingMessageBox(string text, string caption, ref int liRetorno)
            {
                _caption = caption;
                _timeoutTimer = new System.Threading.Timer(OnTimerElapsed,
                    null, TIMER_CINCO_MINUTOS, Timeout.Infinite);
                // The dialog uses the warning icon, whatever caption is passed.
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // If the user dismissed the box before the timer fired, this still holds its
                // initial ENCERROU_OK.
                liRetorno = iiRetorno;
            }

            public static void Show(string asMensagem, String asTitulo, ref int aiRetorno)
            {
                new AutoClosingMessageBox(asMensagem, asTitulo, ref aiRetorno);
            }

            /// <summary>
            /// Runs on a thread-pool thread, not the thread that is blocked in MessageBox.Show.
            /// </summary>
            void OnTimerElapsed(object state)
            {
                // The box is found only by its window caption, so the caption given to Show is
                // what ties the timer to the dialog.
                IntPtr mbWnd = FindWindow(null, _caption);
                if (mbWnd != IntPtr.Zero)
                    SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);

                iiRetorno = ENCERROU_TIMER;
                _timeoutTimer.Dispose();
            }
        }
    }
}
