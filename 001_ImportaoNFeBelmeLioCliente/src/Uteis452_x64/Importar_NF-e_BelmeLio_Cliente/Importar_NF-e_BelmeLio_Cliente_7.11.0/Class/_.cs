using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace 랫
{
    /// <summary>
    ///     Classe para auxiliar no tratamento de messagebox do sistema.
    /// </summary>
    public static class Mensagens
    {
        public const int RespostaSim = 1;
        public const int RespostaNao = 0;
        public const int RespostaTempoEsgotado = 1;
        /// <summary>
        /// 300000 ms is 5 minutes.
        /// </summary>
        public const int TempoLimiteMilissegundos = 300000;

        /// <summary>
        ///     Mostra o MessageBox de informações.
        /// </summary>
        /// <param name="texto">Texto de informação</param>
        public static void MostrarInformacao(string texto)
        {
            럘.랫(0, texto);
        }

        /// <summary>
        ///     Mostra o MessageBox de erro.
        /// </summary>
        /// <param name="texto">Texto de erro</param>
        public static void MostrarErro(string texto)
        {
            // When 럾() is true, the text goes to 럘.랫 and no modal dialog is shown.
            if (!global::랫.랫.럾())
            {
                MessageBox.Show(texto, b.af.럏럊(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                럘.랫(2, texto);
            }
        }

        /// <summary>
        ///     Mostra o MessageBox de alerta.
        /// </summary>
        /// <param name="texto">Texto de alerta</param>
        public static void MostrarAlerta(string texto)
        {
            if (!global::랫.랫.럾())
            {
                MessageBox.Show(texto, b.af.럵(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                럘.랫(1, texto);
            }
        }

        /// <summary>
        ///     Mostra o MessageBox com um Dialog customizado
        /// </summary>
        /// <param name="text">Texto do MessageBox</param>
        /// <param name="title">Título do MessageBox</param>
        public static void MostrarCustomizado(string text, string title)
        {
            if (!global::랫.랫.럾())
            {
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                럘.랫(1, text);
            }
        }

        /// <summary>
        ///     Mostra o MessageBox de acesso.
        /// </summary>
        public static void MostrarAcesso()
        {
            if (!global::랫.랫.럾())
            {
                MessageBox.Show(b.af.럏랕(), b.af.랯(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                럘.랫(1, b.af.럏랕());
            }
        }

        /// <summary>
        ///     Mostra o MessageBox de confirmação.
        /// </summary>
        /// <param name="text">Texto do MessageBox</param>
        /// <param name="title">Título do MessageBox</param>
        /// <param name="icon">Ícone do MessageBox</param>
        /// <returns>True caso a opção escolhida seja "SIM". False caso contrário.</returns>
        public static bool Confirmar(string text, string title, MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            // In the branch without a dialog the confirmation is taken as Yes.
            var retorno = true;

            if (!global::랫.랫.럾())
            {
                // Only No returns false; a Yes/No box offers no other way to close it.
                if (MessageBox.Show(@text, title, MessageBoxButtons.YesNo, icon) == DialogResult.No)
                {
                    retorno = false;
                }
            }
            else
            {
                럘.랫(2, text);
            }

            return retorno;
        }

        /// <summary>
        /// Always shows a dialog, even when 럾() is true. Returns 1 when the timer closed the box
        /// and 0 when the user closed it first.
        /// </summary>
        public static int MostrarAlertaTemporizado(string texto)
        {
            var resp = 0;

            MessageBoxTemporizado.Mostrar(texto, b.af.럏럊(), ref resp);

            return resp;
        }

        /// <summary>
        /// The constructor is private, so the box is shown only through Mostrar.
        /// </summary>
        public class MessageBoxTemporizado
        {
            private System.Threading.Timer timer;
            private int respostaFechamento;
            private string tituloJanela;
            /// <summary>
            /// 16 is WM_CLOSE (0x0010).
            /// </summary>
            private const int WM_CLOSE = 16;

            private MessageBoxTemporizado(string texto, string titulo, ref int resposta)
            {
                tituloJanela = titulo;
                // A period of -1 makes the timer fire only once, after TempoLimiteMilissegundos.
                timer = new System.Threading.Timer(this.FecharJanela, null, TempoLimiteMilissegundos, -1);
                // Show blocks the constructor, so resposta is set only after the box has closed.
                MessageBox.Show(
                    texto,
                    titulo,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                resposta = respostaFechamento;
            }

            public static void Mostrar(string texto, string titulo, ref int resposta)
            {
                new MessageBoxTemporizado(texto, titulo, ref resposta);
            }

            private void FecharJanela(object estado)
            {
                // Runs on a thread-pool thread. The box is found by its title, so tituloJanela
                // must equal the title passed to Show.
                var handle = FindWindow(null, tituloJanela);
                if (handle != IntPtr.Zero)
                {
                    SendMessage(handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
                respostaFechamento = 1;
                timer.Dispose();
            }

            [DllImport("user32.dll", SetLastError = true)]
            private static extern IntPtr FindWindow(string className, string windowTitle);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        }
    }
}
