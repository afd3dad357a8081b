namespace ComunicadorWeb.WebServiceFederal.Cliente
{
    partial class formSQL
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSQL));
            this.btnExecutar = new System.Windows.Forms.Button();
            this.btnFechar = new System.Windows.Forms.Button();
            this.btnSelecionarArquivo = new System.Windows.Forms.Button();
            this.tbCaminhoArquivo = new System.Windows.Forms.TextBox();
            this.labelCaminhoArquivo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnExecutar
            // 
            this.btnExecutar.Location = new System.Drawing.Point(449, 12);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(93, 23);
            this.btnExecutar.TabIndex = 0;
            this.btnExecutar.Text = "Executar";
            this.btnExecutar.UseVisualStyleBackColor = true;
            this.btnExecutar.Click += new System.EventHandler(this.btnExecutar_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(449, 41);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(93, 23);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // btnSelecionarArquivo
            // 
            this.btnSelecionarArquivo.Location = new System.Drawing.Point(410, 26);
            this.btnSelecionarArquivo.Name = "btnSelecionarArquivo";
            this.btnSelecionarArquivo.Size = new System.Drawing.Size(30, 23);
            this.btnSelecionarArquivo.TabIndex = 2;
            this.btnSelecionarArquivo.Text = "...";
            this.btnSelecionarArquivo.UseVisualStyleBackColor = true;
            this.btnSelecionarArquivo.Click += new System.EventHandler(this.btnSelecionarArquivo_Click);
            // 
            // tbCaminhoArquivo
            // 
            this.tbCaminhoArquivo.Location = new System.Drawing.Point(12, 28);
            this.tbCaminhoArquivo.Name = "tbCaminhoArquivo";
            this.tbCaminhoArquivo.Size = new System.Drawing.Size(392, 20);
            this.tbCaminhoArquivo.TabIndex = 3;
            this.tbCaminhoArquivo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCaminhoArquivo_KeyDown);
            // 
            // labelCaminhoArquivo
            // 
            this.labelCaminhoArquivo.AutoSize = true;
            this.labelCaminhoArquivo.Location = new System.Drawing.Point(12, 12);
            this.labelCaminhoArquivo.Name = "labelCaminhoArquivo";
            this.labelCaminhoArquivo.Size = new System.Drawing.Size(221, 13);
            this.labelCaminhoArquivo.TabIndex = 5;
            this.labelCaminhoArquivo.Text = "Caminho e nome do arquivo a ser executado:";
            // 
            // formSQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 74);
            this.ControlBox = false;
            this.Controls.Add(this.labelCaminhoArquivo);
            this.Controls.Add(this.tbCaminhoArquivo);
            this.Controls.Add(this.btnSelecionarArquivo);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.btnExecutar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSQL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Busca NF-e Cliente - Comandos SQL";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formSQL_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnExecutar;
        private System.Windows.Forms.Button btnFechar;
        private System.Windows.Forms.Button btnSelecionarArquivo;
        private System.Windows.Forms.TextBox tbCaminhoArquivo;
        private System.Windows.Forms.Label labelCaminhoArquivo;
    }
}
