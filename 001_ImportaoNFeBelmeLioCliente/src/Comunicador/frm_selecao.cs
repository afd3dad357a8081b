/*
 * A fixed-size dialog whose whole client area is one UcSelecao control. The constructor first
 * hands the control this form's close handler and only then tells it to load from the given
 * ControleBancoCW. The selected code and name are read straight from the control, so they are
 * meaningful only after the control has made a selection and closed the dialog.
 */
namespace ComunicadorWeb
{
    using ServicoComunicadorWeb.BancoComunicadorWeb;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frm_selecao : Form
    {
        private IContainer components;
        private UcSelecao ucSelecao;

        public int iiCodigoSelecionado
        {
            get
            {
                return this.ucSelecao.iiCodigoSelecionado;
            }
        }

        public string isNomeSelecionado
        {
            get
            {
                return this.ucSelecao.isNomeSelecionado;
            }
        }

        /// <summary>
        /// The embedded control raises this through the handler given in the constructor. It sets
        /// DialogResult to OK so that a caller using ShowDialog can tell a confirmed selection from
        /// closing the window.
        /// </summary>
        private void mtdBotaoFechar(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public frm_selecao(ControleBancoCW aControleBancoCW, int ai_controle_montagem_array_cert = 0)
        {
            this.InitializeComponent();
            // The handler must be wired before carregar so the control can already close the
            // dialog while it loads.
            this.ucSelecao.definirEventoFechar(new EventHandler(this.mtdBotaoFechar));
            this.ucSelecao.carregar(aControleBancoCW, ai_controle_montagem_array_cert);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_selecao));
            this.ucSelecao = new UcSelecao();
            this.SuspendLayout();
            this.ucSelecao.Location = new Point(0, 0);
            this.ucSelecao.Name = "";
            this.ucSelecao.Size = new Size(602, 364);
            this.ucSelecao.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(602, 364);
            this.Controls.Add(this.ucSelecao);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}
