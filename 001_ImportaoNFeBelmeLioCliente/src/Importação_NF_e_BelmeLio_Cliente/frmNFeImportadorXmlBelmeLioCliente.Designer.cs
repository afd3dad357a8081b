using System.ComponentModel;
using System.Windows.Forms;
using PanelImportacao = Importação_NF_e_BelmeLio_Cliente.PanelFiltro;
using PanelImportados = Importação_NF_e_BelmeLio_Cliente.PanelFiltro;

namespace Importação_NF_e_BelmeLio_Cliente
{
    partial class frmNFeImportadorXmlBelmeLioCliente
    {
        private IContainer components = null;

        private TabControl tornetorTabGeral;
        private TabPage tornetorTabImportar;
        private TabPage tornetorTabImportados;
        private PanelImportacao tornetorPnlImportar;
        private PanelImportados tornetorPnlFiltro;
        private Button btnFiltrar;
        private Button btnRestaurarMDFe;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNFeImportadorXmlBelmeLioCliente));
            this.tornetorTabGeral = new System.Windows.Forms.TabControl();
            this.tornetorTabImportar = new System.Windows.Forms.TabPage();
            this.tornetorPnlImportar = new PanelImportacao();
            this.tornetorTabImportados = new System.Windows.Forms.TabPage();
            this.tornetorPnlFiltro = new PanelImportados();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.btnRestaurarMDFe = new System.Windows.Forms.Button();
            this.tornetorTabGeral.SuspendLayout();
            this.tornetorTabImportar.SuspendLayout();
            this.tornetorTabImportados.SuspendLayout();
            this.SuspendLayout();
            // 
            // tornetorTabGeral
            // 
            this.tornetorTabGeral.Controls.Add(this.tornetorTabImportar);
            this.tornetorTabGeral.Controls.Add(this.tornetorTabImportados);
            this.tornetorTabGeral.Location = new System.Drawing.Point(17, 14);
            this.tornetorTabGeral.Margin = new System.Windows.Forms.Padding(4);
            this.tornetorTabGeral.Name = "tornetorTabGeral";
            this.tornetorTabGeral.SelectedIndex = 0;
            this.tornetorTabGeral.Size = new System.Drawing.Size(1152, 718);
            this.tornetorTabGeral.TabIndex = 0;
            // 
            // tornetorTabImportar
            // 
            this.tornetorTabImportar.Controls.Add(this.tornetorPnlImportar);
            this.tornetorTabImportar.Location = new System.Drawing.Point(4, 25);
            this.tornetorTabImportar.Margin = new System.Windows.Forms.Padding(4);
            this.tornetorTabImportar.Name = "tornetorTabImportar";
            this.tornetorTabImportar.Padding = new System.Windows.Forms.Padding(4);
            this.tornetorTabImportar.Size = new System.Drawing.Size(1144, 689);
            this.tornetorTabImportar.TabIndex = 0;
            this.tornetorTabImportar.Text = "Selecionar";
            this.tornetorTabImportar.UseVisualStyleBackColor = true;
            // 
            // tornetorPnlImportar
            // 
            this.tornetorPnlImportar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tornetorPnlImportar.Location = new System.Drawing.Point(9, 9);
            this.tornetorPnlImportar.Margin = new System.Windows.Forms.Padding(5);
            this.tornetorPnlImportar.Name = "tornetorPnlImportar";
            this.tornetorPnlImportar.Size = new System.Drawing.Size(1124, 670);
            this.tornetorPnlImportar.TabIndex = 0;
            // 
            // tornetorTabImportados
            // 
            this.tornetorTabImportados.Controls.Add(this.tornetorPnlFiltro);
            this.tornetorTabImportados.Location = new System.Drawing.Point(4, 25);
            this.tornetorTabImportados.Margin = new System.Windows.Forms.Padding(4);
            this.tornetorTabImportados.Name = "tornetorTabImportados";
            this.tornetorTabImportados.Padding = new System.Windows.Forms.Padding(4);
            this.tornetorTabImportados.Size = new System.Drawing.Size(1144, 689);
            this.tornetorTabImportados.TabIndex = 1;
            this.tornetorTabImportados.Text = "Importados";
            this.tornetorTabImportados.UseVisualStyleBackColor = true;
            // 
            // tornetorPnlFiltro
            // 
            this.tornetorPnlFiltro.AutoScroll = true;
            this.tornetorPnlFiltro.Location = new System.Drawing.Point(9, 9);
            this.tornetorPnlFiltro.Margin = new System.Windows.Forms.Padding(5);
            this.tornetorPnlFiltro.Name = "tornetorPnlFiltro";
            this.tornetorPnlFiltro.Size = new System.Drawing.Size(1124, 670);
            this.tornetorPnlFiltro.TabIndex = 0;
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Location = new System.Drawing.Point(1188, 37);
            this.btnFiltrar.Margin = new System.Windows.Forms.Padding(4);
            this.btnFiltrar.MaximumSize = new System.Drawing.Size(104, 28);
            this.btnFiltrar.MinimumSize = new System.Drawing.Size(104, 28);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(104, 28);
            this.btnFiltrar.TabIndex = 4;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.Filtrar);
            // 
            // btnRestaurarMDFe
            // 
            this.btnRestaurarMDFe.Location = new System.Drawing.Point(1188, 73);
            this.btnRestaurarMDFe.Margin = new System.Windows.Forms.Padding(4);
            this.btnRestaurarMDFe.MaximumSize = new System.Drawing.Size(104, 28);
            this.btnRestaurarMDFe.MinimumSize = new System.Drawing.Size(104, 28);
            this.btnRestaurarMDFe.Name = "btnRestaurarMDFe";
            this.btnRestaurarMDFe.Size = new System.Drawing.Size(104, 28);
            this.btnRestaurarMDFe.TabIndex = 5;
            this.btnRestaurarMDFe.Text = "Restaurar MDF-e";
            this.btnRestaurarMDFe.UseVisualStyleBackColor = true;
            this.btnRestaurarMDFe.Visible = false;
            this.btnRestaurarMDFe.Click += new System.EventHandler(this.ExibirTelaRestaurarMDFe);
            // 
            // FormImportadorXMLBelmeLioCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1311, 722);
            this.Controls.Add(this.btnRestaurarMDFe);
            this.Controls.Add(this.btnFiltrar);
            this.Controls.Add(this.tornetorTabGeral);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1329, 769);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1329, 769);
            this.Name = "FormImportadorXMLBelmeLioCliente";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importador de NF-e";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TeclaPressionada);
            this.tornetorTabGeral.ResumeLayout(false);
            this.tornetorTabImportar.ResumeLayout(false);
            this.tornetorTabImportados.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
