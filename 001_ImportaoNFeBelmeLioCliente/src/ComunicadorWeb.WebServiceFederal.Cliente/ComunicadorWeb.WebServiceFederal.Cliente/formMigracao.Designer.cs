namespace ComunicadorWeb.WebServiceFederal.Cliente
{
    partial class formMigracao
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMigracao));
            this.barraProgressao = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.bgwMigracao = new System.ComponentModel.BackgroundWorker();
            this.label_etapa = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // barraProgressao
            // 
            this.barraProgressao.Location = new System.Drawing.Point(12, 112);
            this.barraProgressao.Name = "barraProgressao";
            this.barraProgressao.Size = new System.Drawing.Size(330, 23);
            this.barraProgressao.TabIndex = 0;
            this.barraProgressao.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(12, 139);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(252, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Carregando estruturas para migração de dados...";
            this.label1.UseCompatibleTextRendering = true;
            this.label1.UseWaitCursor = true;
            // 
            // bgwMigracao
            // 
            this.bgwMigracao.WorkerReportsProgress = true;
            this.bgwMigracao.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwMigracao_DoWork);
            this.bgwMigracao.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwMigracao_ProgressChanged);
            this.bgwMigracao.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwMigracao_RunWorkerCompleted);
            // 
            // label_etapa
            // 
            this.label_etapa.AutoSize = true;
            this.label_etapa.Enabled = false;
            this.label_etapa.Location = new System.Drawing.Point(279, 139);
            this.label_etapa.Name = "label_etapa";
            this.label_etapa.Size = new System.Drawing.Size(0, 16);
            this.label_etapa.TabIndex = 2;
            this.label_etapa.UseCompatibleTextRendering = true;
            this.label_etapa.UseWaitCursor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ComunicadorWeb.Properties.Resources.logoTR;
            this.pictureBox1.Location = new System.Drawing.Point(82, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(187, 107);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.UseWaitCursor = true;
            // 
            // formMigracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 165);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label_etapa);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.barraProgressao);
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "formMigracao";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Migração de dados - Busca NF-e Cliente";
            this.UseWaitCursor = true;
            this.Shown += new System.EventHandler(this.formMigracao_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar barraProgressao;
        private System.Windows.Forms.Label label1;
        public System.ComponentModel.BackgroundWorker bgwMigracao;
        private System.Windows.Forms.Label label_etapa;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
