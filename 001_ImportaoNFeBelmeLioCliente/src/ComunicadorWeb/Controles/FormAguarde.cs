/*
 * Shows a small fixed dialog with a centred waiting message and no close box. When the dialog is
 * first shown, it asks the ControleTelaBusca passed to setControle to start its background worker.
 * setControle must therefore be called before the form is shown, because the Shown handler uses
 * that controller.
 */
namespace ControlUserControlsLibrary.PastaArquivos
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ComunicadorWeb.Controles.Busca;

    /// <summary> janela "aguarde" exibida enquanto o processo de busca é finalizado </summary>
    public class FormAguarde : Form
    {
        private ControleTelaBusca icControle;
        private Label ilblMensagem;

        public FormAguarde()
        {
            ilblMensagem = new Label();
            ilblMensagem.Text = "Aguarde, finalizando o processo de importação de NF-e...";
            ilblMensagem.TextAlign = ContentAlignment.MiddleCenter;
            ilblMensagem.Dock = DockStyle.Fill;
            Controls.Add(ilblMensagem);
            Text = "Busca NF-e";
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Shown += onExibiu;
        }

        public void setControle(ControleTelaBusca aControle)
        {
            icControle = aControle;
        }

        /// <summary>
        /// This runs on the Shown event rather than in the constructor, so the worker starts only
        /// once the dialog is already on screen.
        /// </summary>
        private void onExibiu(object sender, EventArgs e)
        {
            icControle.inicializaBackGroundWorkerProcessoThread();
        }
    }
}
