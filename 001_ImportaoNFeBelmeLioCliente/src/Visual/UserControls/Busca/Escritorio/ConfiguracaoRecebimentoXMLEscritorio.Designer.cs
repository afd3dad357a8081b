namespace ComunicadorWeb.Visual.UserControls.Busca.Escritorio
{
    partial class ConfiguracaoRecebimentoXMLEscritorio
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mtxtPorta = new System.Windows.Forms.MaskedTextBox();
            this.chkDesativarUpnp = new System.Windows.Forms.CheckBox();
            this.btTestarConexao = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mtxtPorta);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(666, 74);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuração para recebimento dos XMLs baixados diretamente pelo cliente do escrit" +
    "ório";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(279, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Número da porta a ser utilizada nas conexões de entrada:";
            // 
            // mtxtPorta
            // 
            this.mtxtPorta.Location = new System.Drawing.Point(300, 27);
            this.mtxtPorta.Mask = "######";
            this.mtxtPorta.Name = "mtxtPorta";
            this.mtxtPorta.PromptChar = ' ';
            this.mtxtPorta.Size = new System.Drawing.Size(72, 20);
            this.mtxtPorta.TabIndex = 0;
            this.mtxtPorta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkDesativarUpnp
            // 
            this.chkDesativarUpnp.AutoSize = true;
            this.chkDesativarUpnp.Location = new System.Drawing.Point(18, 51);
            this.chkDesativarUpnp.Name = "chkDesativarUpnp";
            this.chkDesativarUpnp.Size = new System.Drawing.Size(100, 17);
            this.chkDesativarUpnp.TabIndex = 2;
            this.chkDesativarUpnp.Text = "Desativar uPnP";
            this.chkDesativarUpnp.UseVisualStyleBackColor = true;
            // 
            // btTestarConexao
            // 
            this.btTestarConexao.Location = new System.Drawing.Point(563, 79);
            this.btTestarConexao.Name = "btTestarConexao";
            this.btTestarConexao.Size = new System.Drawing.Size(103, 23);
            this.btTestarConexao.TabIndex = 3;
            this.btTestarConexao.Text = "&Testar  Conexão";
            this.btTestarConexao.UseVisualStyleBackColor = true;
            this.btTestarConexao.Click += new System.EventHandler(this.btTestarConexao_Click);
            // 
            // ConfiguracaoRecebimentoXMLEscritorio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btTestarConexao);
            this.Controls.Add(this.chkDesativarUpnp);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConfiguracaoRecebimentoXMLEscritorio";
            this.Size = new System.Drawing.Size(666, 102);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox mtxtPorta;
        private System.Windows.Forms.CheckBox chkDesativarUpnp;
        private System.Windows.Forms.Button btTestarConexao;
    }
}
