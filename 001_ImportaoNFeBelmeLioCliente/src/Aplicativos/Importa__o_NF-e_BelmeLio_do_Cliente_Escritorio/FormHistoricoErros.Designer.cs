namespace ComunicadorWeb.WebServiceFederal.Escritorio
{
    partial class FormHistoricoErros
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHistoricoErros));
            this.tabErros = new System.Windows.Forms.TabControl();
            this.tabPageErros_notas = new System.Windows.Forms.TabPage();
            this.errosNotas = new global::ComunicadorWeb.WebServiceFederal.Escritorio.UserControls.ErrosNotas();
            this.tabPageErros_comunicacao = new System.Windows.Forms.TabPage();
            this.errosComunicacao = new global::ComunicadorWeb.WebServiceFederal.Escritorio.UserControls.ErrosComunicacao();
            this.btnFechar = new System.Windows.Forms.Button();
            this.btn_excluirErros = new System.Windows.Forms.Button();
            this.tabErros.SuspendLayout();
            this.tabPageErros_notas.SuspendLayout();
            this.tabPageErros_comunicacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabErros
            // 
            this.tabErros.Controls.Add(this.tabPageErros_notas);
            this.tabErros.Controls.Add(this.tabPageErros_comunicacao);
            this.tabErros.Location = new System.Drawing.Point(17, 14);
            this.tabErros.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabErros.Name = "tabErros";
            this.tabErros.SelectedIndex = 0;
            this.tabErros.Size = new System.Drawing.Size(1152, 718);
            this.tabErros.TabIndex = 0;
            // 
            // tabPageErros_notas
            // 
            this.tabPageErros_notas.Controls.Add(this.errosNotas);
            this.tabPageErros_notas.Location = new System.Drawing.Point(4, 25);
            this.tabPageErros_notas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageErros_notas.Name = "tabPageErros_notas";
            this.tabPageErros_notas.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageErros_notas.Size = new System.Drawing.Size(1144, 689);
            this.tabPageErros_notas.TabIndex = 0;
            this.tabPageErros_notas.Text = "Notas com erros";
            this.tabPageErros_notas.UseVisualStyleBackColor = true;
            // 
            // errosNotas
            // 
            this.errosNotas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.errosNotas.Location = new System.Drawing.Point(9, 9);
            this.errosNotas.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.errosNotas.Name = "errosNotas";
            this.errosNotas.Size = new System.Drawing.Size(1124, 670);
            this.errosNotas.TabIndex = 0;
            // 
            // tabPageErros_comunicacao
            // 
            this.tabPageErros_comunicacao.Controls.Add(this.errosComunicacao);
            this.tabPageErros_comunicacao.Location = new System.Drawing.Point(4, 25);
            this.tabPageErros_comunicacao.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageErros_comunicacao.Name = "tabPageErros_comunicacao";
            this.tabPageErros_comunicacao.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageErros_comunicacao.Size = new System.Drawing.Size(1144, 689);
            this.tabPageErros_comunicacao.TabIndex = 1;
            this.tabPageErros_comunicacao.Text = "Erros de comunicação";
            this.tabPageErros_comunicacao.UseVisualStyleBackColor = true;
            // 
            // errosComunicacao
            // 
            this.errosComunicacao.AutoScroll = true;
            this.errosComunicacao.Location = new System.Drawing.Point(9, 9);
            this.errosComunicacao.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.errosComunicacao.Name = "errosComunicacao";
            this.errosComunicacao.Size = new System.Drawing.Size(1124, 670);
            this.errosComunicacao.TabIndex = 0;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(1188, 37);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnFechar.MaximumSize = new System.Drawing.Size(104, 28);
            this.btnFechar.MinimumSize = new System.Drawing.Size(104, 28);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(104, 28);
            this.btnFechar.TabIndex = 4;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // btn_excluirErros
            // 
            this.btn_excluirErros.Location = new System.Drawing.Point(1188, 73);
            this.btn_excluirErros.Margin = new System.Windows.Forms.Padding(4);
            this.btn_excluirErros.MaximumSize = new System.Drawing.Size(104, 28);
            this.btn_excluirErros.MinimumSize = new System.Drawing.Size(104, 28);
            this.btn_excluirErros.Name = "btn_excluirErros";
            this.btn_excluirErros.Size = new System.Drawing.Size(104, 28);
            this.btn_excluirErros.TabIndex = 5;
            this.btn_excluirErros.Text = "Excluir Erros";
            this.btn_excluirErros.UseVisualStyleBackColor = true;
            this.btn_excluirErros.Visible = false;
            this.btn_excluirErros.Click += new System.EventHandler(this.btn_excluirErros_Click);
            // 
            // FormHistoricoErros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1311, 722);
            this.Controls.Add(this.btn_excluirErros);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.tabErros);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1329, 769);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1329, 769);
            this.Name = "FormHistoricoErros";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Busca NF-e - Erros";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormHistoricoErros_KeyDown);
            this.tabErros.ResumeLayout(false);
            this.tabPageErros_notas.ResumeLayout(false);
            this.tabPageErros_comunicacao.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabErros;
        private System.Windows.Forms.TabPage tabPageErros_notas;
        private System.Windows.Forms.TabPage tabPageErros_comunicacao;
        private System.Windows.Forms.Button btnFechar;
        private UserControls.ErrosNotas errosNotas;
        private UserControls.ErrosComunicacao errosComunicacao;
        private System.Windows.Forms.Button btn_excluirErros;
    }
}
