/*
 * Builds the dialog's picture, label and marquee progress bar, and wires the worker's DoWork and
 * RunWorkerCompleted handlers. The worker starts from the Shown event, so the upgrade begins only
 * once the window is visible; the close box is hidden.
 */
using Textos;
using System.ComponentModel;
using System.Windows.Forms;

namespace Importação_NF_e_BelmeLio_Cliente {
    partial class UpdateBanco {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox iconStop;
        private System.Windows.Forms.Label lbSistema;
        private System.Windows.Forms.ProgressBar barraDeProgresso;
        public BackgroundWorker backgroundWorker;

        private void UpdateBanco_Shown(object sen, System.EventArgs e) {
            this.backgroundWorker.RunWorkerAsync();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateBanco));
            this.iconStop = new System.Windows.Forms.PictureBox();
            this.lbSistema = new System.Windows.Forms.Label();
            this.barraDeProgresso = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.iconStop)).BeginInit();
            this.SuspendLayout();
            // 
            // iconStop
            // 
            this.iconStop.Image = ((System.Drawing.Image)(Recursos.ImagemAtualizacao()));
            this.iconStop.Location = new System.Drawing.Point(11, 2);
            this.iconStop.Name = Mensagem.Atualizar745();
            this.iconStop.Size = new System.Drawing.Size(330, 107);
            this.iconStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.iconStop.TabIndex = 6;
            this.iconStop.TabStop = false;
            this.iconStop.UseWaitCursor = true;
            // 
            // lbSistema
            // 
            this.lbSistema.AutoSize = true;
            this.lbSistema.Enabled = false;
            this.lbSistema.Location = new System.Drawing.Point(11, 138);
            this.lbSistema.Name = Mensagem.Atualizar746();
            this.lbSistema.Size = new System.Drawing.Size(265, 17);
            this.lbSistema.TabIndex = 5;
            this.lbSistema.Text = Mensagem.Atualizar754();
            this.lbSistema.UseCompatibleTextRendering = true;
            this.lbSistema.UseWaitCursor = true;
            // 
            // barraDeProgresso
            // 
            this.barraDeProgresso.Location = new System.Drawing.Point(11, 111);
            this.barraDeProgresso.Name = Mensagem.Atualizar747();
            this.barraDeProgresso.Size = new System.Drawing.Size(330, 23);
            this.barraDeProgresso.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.barraDeProgresso.TabIndex = 4;
            this.barraDeProgresso.UseWaitCursor = true;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // UpdateBanco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 161);
            this.ControlBox = false;
            this.Controls.Add(this.iconStop);
            this.Controls.Add(this.lbSistema);
            this.Controls.Add(this.barraDeProgresso);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Mensagem.Atualizar748())));
            this.Name = Mensagem.Atualizar750();
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Mensagem.Atualizar743();
            this.Shown += new System.EventHandler(this.UpdateBanco_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.iconStop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
