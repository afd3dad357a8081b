using System.ComponentModel;
using System.Windows.Forms;
using ComunicadorWeb.Controles.Busca;
using CustomDataGridView = ComunicadorWeb.ComunicadorWeb.DataGridViewBase;

namespace Importação_NF_e_BelmeLio_Cliente
{
    partial class PanelFiltro
    {
        private IContainer components = null;

        private CustomDataGridView tornetorDataGridView;

        private DataGridViewTextBoxColumn NUM_NF_MDF;
        private DataGridViewTextBoxColumn tornetorColunaNomeParceiro;
        private DataGridViewTextBoxColumn CPF_CNPJ;
        private ControleTelaBusca.DataGridViewDisableButtonColumn tornetorColunaImagem;
        private DataGridViewTextBoxColumn ID_Tipo_Parceiro;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tornetorDataGridView = new CustomDataGridView();
            this.NUM_NF_MDF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tornetorColunaNomeParceiro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPF_CNPJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tornetorColunaImagem = new ComunicadorWeb.Controles.Busca.ControleTelaBusca.DataGridViewDisableButtonColumn();
            this.ID_Tipo_Parceiro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tornetorDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tornetorDataGridView
            // 
            this.tornetorDataGridView.AllowUserToAddRows = false;
            this.tornetorDataGridView.AllowUserToDeleteRows = false;
            this.tornetorDataGridView.AllowUserToOrderColumns = true;
            this.tornetorDataGridView.AllowUserToResizeRows = false;
            this.tornetorDataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.tornetorDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tornetorDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tornetorDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.tornetorDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tornetorDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NUM_NF_MDF,
            this.tornetorColunaNomeParceiro,
            this.CPF_CNPJ,
            this.tornetorColunaImagem,
            this.ID_Tipo_Parceiro});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tornetorDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.tornetorDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tornetorDataGridView.Location = new System.Drawing.Point(0, 0);
            this.tornetorDataGridView.MultiSelect = false;
            this.tornetorDataGridView.Name = "tornetorDataGridView";
            this.tornetorDataGridView.ReadOnly = true;
            this.tornetorDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tornetorDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.tornetorDataGridView.RowHeadersVisible = false;
            this.tornetorDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.tornetorDataGridView.Size = new System.Drawing.Size(664, 426);
            this.tornetorDataGridView.TabIndex = 0;
            this.tornetorDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnSelecionarMDFe);
            this.tornetorDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnFormatarCelula);
            // 
            // NUM_NF_MDF
            // 
            this.NUM_NF_MDF.DataPropertyName = "Numero";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.NUM_NF_MDF.DefaultCellStyle = dataGridViewCellStyle5;
            this.NUM_NF_MDF.FillWeight = 36.75214F;
            this.NUM_NF_MDF.HeaderText = "Num. MDF-e";
            this.NUM_NF_MDF.Name = "NUM_NF_MDF";
            this.NUM_NF_MDF.ReadOnly = true;
            this.NUM_NF_MDF.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NUM_NF_MDF.Width = 70;
            // 
            // tornetorColunaNomeParceiro
            // 
            this.tornetorColunaNomeParceiro.DataPropertyName = "Contato";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tornetorColunaNomeParceiro.DefaultCellStyle = dataGridViewCellStyle6;
            this.tornetorColunaNomeParceiro.FillWeight = 36.75214F;
            this.tornetorColunaNomeParceiro.HeaderText = "Nome Contato";
            this.tornetorColunaNomeParceiro.Name = "NOME_PARCEIRO";
            this.tornetorColunaNomeParceiro.ReadOnly = true;
            this.tornetorColunaNomeParceiro.Width = 355;
            // 
            // CPF_CNPJ
            // 
            this.CPF_CNPJ.DataPropertyName = "CPF_CNPJ";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.CPF_CNPJ.DefaultCellStyle = dataGridViewCellStyle7;
            this.CPF_CNPJ.FillWeight = 36.75214F;
            this.CPF_CNPJ.HeaderText = "CPF_CNPJ";
            this.CPF_CNPJ.Name = "CPF_CNPJ";
            this.CPF_CNPJ.ReadOnly = true;
            this.CPF_CNPJ.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CPF_CNPJ.Width = 140;
            // 
            // tornetorColunaImagem
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = "Restaurar XML";
            this.tornetorColunaImagem.DefaultCellStyle = dataGridViewCellStyle8;
            this.tornetorColunaImagem.FillWeight = 133.316F;
            this.tornetorColunaImagem.HeaderText = "Restaurar";
            this.tornetorColunaImagem.Name = "tornetorColunaImagem";
            this.tornetorColunaImagem.ReadOnly = true;
            this.tornetorColunaImagem.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tornetorColunaImagem.Text = "Restaurar";
            this.tornetorColunaImagem.Width = 97;
            // 
            // ID_Tipo_Parceiro
            // 
            this.ID_Tipo_Parceiro.DataPropertyName = "ID_Tipo_Parceiro";
            this.ID_Tipo_Parceiro.HeaderText = "ID_Tipo_Parceiro";
            this.ID_Tipo_Parceiro.Name = "ID_Tipo_Parceiro";
            this.ID_Tipo_Parceiro.ReadOnly = true;
            this.ID_Tipo_Parceiro.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ID_Tipo_Parceiro.Visible = false;
            // 
            // PanelFiltro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tornetorDataGridView);
            this.Name = "PanelFiltro";
            this.Size = new System.Drawing.Size(664, 426);
            ((System.ComponentModel.ISupportInitialize)(this.tornetorDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
