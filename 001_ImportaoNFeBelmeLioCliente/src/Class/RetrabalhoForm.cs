/*
 * A small, fixed, topmost wait window with a marquee progress bar, a label and no control box, so
 * the user cannot close it. DefinirControleTelaBusca must be called before the form is shown,
 * because the Shown handler uses that object.
 */
using ComunicadorWeb.Controles.Busca;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 랫
{
    public class RetrabalhoForm : Form
    {
        private ControleTelaBusca controleTelaBusca;

        private IContainer components;
        private Label label1;
        private ProgressBar progressBar1;

        public RetrabalhoForm()
        {
            InitializeComponent();
        }


        public void DefinirControleTelaBusca(ControleTelaBusca controleTelaBusca)
        {
            this.controleTelaBusca = controleTelaBusca;
        }

        private void FormRetrabalho_Shown(object sender, EventArgs e)
        {
            // Starts the caller's background processing when the window is first displayed.
            controleTelaBusca.inicializaBackGroundWorkerProcessoThread();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RetrabalhoForm));
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 41);
            this.label1.Name = b.af.랩();
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = b.af.럏량();
            this.label1.UseWaitCursor = true;
            //
            // progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(18, 14);
            this.progressBar1.Name = b.af.럏럡();
            this.progressBar1.Size = new System.Drawing.Size(189, 24);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            this.progressBar1.UseWaitCursor = true;
            //
            // FormRetrabalho
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 68);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(b.af.럒())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = b.af.럏랚();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = b.af.럏럤();
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.UseWaitCursor = true;
            this.Shown += new System.EventHandler(this.FormRetrabalho_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
