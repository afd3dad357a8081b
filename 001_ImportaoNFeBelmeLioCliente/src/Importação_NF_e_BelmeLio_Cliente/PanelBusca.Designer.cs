using System.ComponentModel;
using System.Windows.Forms;

namespace Importação_NF_e_BelmeLio_Cliente
{
    partial class PanelBusca
    {
        private IContainer components = null;

        private Button btnSelecionarArquivoXml;
        private Button btnFiltrar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnSelecionarArquivoXml = new System.Windows.Forms.Button();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSelecionarArquivoXml
            // 
            this.btnSelecionarArquivoXml.Location = new System.Drawing.Point(0, 0);
            this.btnSelecionarArquivoXml.Name = "btnSelecionarArquivoXml";
            this.btnSelecionarArquivoXml.Size = new System.Drawing.Size(75, 23);
            this.btnSelecionarArquivoXml.TabIndex = 0;
            this.btnSelecionarArquivoXml.Text = "Selecionar";
            this.btnSelecionarArquivoXml.UseVisualStyleBackColor = true;
            this.btnSelecionarArquivoXml.Click += new System.EventHandler(this.OnClicarBuscar);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Location = new System.Drawing.Point(0, 29);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(75, 23);
            this.btnFiltrar.TabIndex = 1;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.OnClicarFiltrar);
            // 
            // PanelBusca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFiltrar);
            this.Controls.Add(this.btnSelecionarArquivoXml);
            this.Name = "PanelBusca";
            this.Size = new System.Drawing.Size(76, 56);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
