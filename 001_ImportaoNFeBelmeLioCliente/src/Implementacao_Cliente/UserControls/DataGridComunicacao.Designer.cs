namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    partial class DataGridComunicacao
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle estiloCabecalhoColunas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCelulaPadrao = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecalhoLinhas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColunaDataHora = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColunaSituacao = new System.Windows.Forms.DataGridViewCellStyle();
            this.iDataGridView = new System.Windows.Forms.DataGridView();
            this.colunaDataHora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaSituacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // iDataGridView
            // 
            this.iDataGridView.AllowUserToAddRows = false;
            this.iDataGridView.AllowUserToDeleteRows = false;
            this.iDataGridView.AllowUserToOrderColumns = true;
            this.iDataGridView.AllowUserToResizeRows = false;
            this.iDataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.iDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            estiloCabecalhoColunas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloCabecalhoColunas.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecalhoColunas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoColunas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecalhoColunas.SelectionBackColor = System.Drawing.SystemColors.Control;
            estiloCabecalhoColunas.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecalhoColunas.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.ColumnHeadersDefaultCellStyle = estiloCabecalhoColunas;
            this.iDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.iDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colunaDataHora,
            this.colunaSituacao});
            estiloCelulaPadrao.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloCelulaPadrao.BackColor = System.Drawing.SystemColors.Control;
            estiloCelulaPadrao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCelulaPadrao.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCelulaPadrao.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCelulaPadrao.SelectionForeColor = System.Drawing.SystemColors.Window;
            estiloCelulaPadrao.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.DefaultCellStyle = estiloCelulaPadrao;
            this.iDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iDataGridView.Location = new System.Drawing.Point(0, 0);
            this.iDataGridView.MultiSelect = false;
            this.iDataGridView.Name = "iDataGridView";
            this.iDataGridView.ReadOnly = true;
            this.iDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            estiloCabecalhoLinhas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoLinhas.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecalhoLinhas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoLinhas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecalhoLinhas.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.RowHeadersDefaultCellStyle = estiloCabecalhoLinhas;
            this.iDataGridView.RowHeadersVisible = false;
            this.iDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.iDataGridView.Size = new System.Drawing.Size(664, 426);
            this.iDataGridView.TabIndex = 0;
            // 
            // colunaDataHora
            // 
            this.colunaDataHora.DataPropertyName = "DATA_HORA_SITUACAO";
            estiloColunaDataHora.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloColunaDataHora.Format = "dd/MM/yyyy - HH:mm:ss";
            this.colunaDataHora.DefaultCellStyle = estiloColunaDataHora;
            this.colunaDataHora.FillWeight = 36.75214F;
            this.colunaDataHora.HeaderText = "Data e hora";
            this.colunaDataHora.Name = "colunaDataHora";
            this.colunaDataHora.ReadOnly = true;
            this.colunaDataHora.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaDataHora.Width = 120;
            // 
            // colunaSituacao
            // 
            this.colunaSituacao.DataPropertyName = "SITUACAO";
            estiloColunaSituacao.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloColunaSituacao.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaSituacao.DefaultCellStyle = estiloColunaSituacao;
            this.colunaSituacao.FillWeight = 36.75214F;
            this.colunaSituacao.HeaderText = "Situação";
            this.colunaSituacao.Name = "colunaSituacao";
            this.colunaSituacao.ReadOnly = true;
            this.colunaSituacao.Width = 700;
            // 
            // DataGridComunicacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.iDataGridView);
            this.Name = "DataGridComunicacao";
            this.Size = new System.Drawing.Size(664, 426);
            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView iDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaDataHora;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaSituacao;
    }
}
