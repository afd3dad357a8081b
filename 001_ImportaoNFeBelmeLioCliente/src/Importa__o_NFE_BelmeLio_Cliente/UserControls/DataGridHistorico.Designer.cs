namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    partial class DataGridHistorico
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

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.iDataGridView = new global::ComunicadorWeb.ComunicadorWeb.DataGridViewBase();
            this.colunaSTATUS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.empresa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaCNPJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaBotaoHistorico = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colunaBotaoErros = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colunaQuantidadeErros = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaTinsEmp = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.iDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.iDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colunaSTATUS,
            this.empresa,
            this.nome,
            this.colunaCNPJ,
            this.colunaBotaoHistorico,
            this.colunaBotaoErros,
            this.colunaQuantidadeErros,
            this.colunaTinsEmp});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.iDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.iDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iDataGridView.Location = new System.Drawing.Point(0, 0);
            this.iDataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.iDataGridView.MultiSelect = false;
            this.iDataGridView.Name = "iDataGridView";
            this.iDataGridView.ReadOnly = true;
            this.iDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.iDataGridView.RowHeadersVisible = false;
            this.iDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.iDataGridView.Size = new System.Drawing.Size(885, 524);
            this.iDataGridView.TabIndex = 0;
            this.iDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.onClicouEmAlgumaCelula);
            this.iDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.onFormatarCelula);
            this.iDataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.onCarregouDados);
            // 
            // colunaSTATUS
            // 
            this.colunaSTATUS.DataPropertyName = "STATUS";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Webdings", 8.25F);
            this.colunaSTATUS.DefaultCellStyle = dataGridViewCellStyle4;
            this.colunaSTATUS.FillWeight = 36.75214F;
            this.colunaSTATUS.HeaderText = "Status";
            this.colunaSTATUS.Name = "colunaSTATUS";
            this.colunaSTATUS.ReadOnly = true;
            this.colunaSTATUS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaSTATUS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colunaSTATUS.Width = 50;
            // 
            // empresa
            // 
            this.empresa.DataPropertyName = "CODI_EMP";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.empresa.DefaultCellStyle = dataGridViewCellStyle5;
            this.empresa.FillWeight = 97.45693F;
            this.empresa.HeaderText = "Empresa";
            this.empresa.Name = "empresa";
            this.empresa.ReadOnly = true;
            this.empresa.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.empresa.Width = 70;
            // 
            // nome
            // 
            this.nome.DataPropertyName = "NOME_EMP";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.nome.DefaultCellStyle = dataGridViewCellStyle6;
            this.nome.FillWeight = 103.7327F;
            this.nome.HeaderText = "Nome";
            this.nome.Name = "nome";
            this.nome.ReadOnly = true;
            this.nome.Width = 312;
            // 
            // colunaCNPJ
            // 
            this.colunaCNPJ.DataPropertyName = "CGCE_EMP";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colunaCNPJ.DefaultCellStyle = dataGridViewCellStyle7;
            this.colunaCNPJ.FillWeight = 124.7136F;
            this.colunaCNPJ.HeaderText = "Inscrição";
            this.colunaCNPJ.Name = "colunaCNPJ";
            this.colunaCNPJ.ReadOnly = true;
            this.colunaCNPJ.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaCNPJ.Width = 110;
            // 
            // colunaBotaoHistorico
            // 
            this.colunaBotaoHistorico.FillWeight = 133.316F;
            this.colunaBotaoHistorico.HeaderText = "Histórico";
            this.colunaBotaoHistorico.Name = "colunaBotaoHistorico";
            this.colunaBotaoHistorico.ReadOnly = true;
            this.colunaBotaoHistorico.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaBotaoHistorico.Text = "...";
            this.colunaBotaoHistorico.UseColumnTextForButtonValue = true;
            this.colunaBotaoHistorico.Width = 60;
            // 
            // colunaBotaoErros
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaBotaoErros.DefaultCellStyle = dataGridViewCellStyle8;
            this.colunaBotaoErros.FillWeight = 104.0287F;
            this.colunaBotaoErros.HeaderText = "Erros";
            this.colunaBotaoErros.Name = "colunaBotaoErros";
            this.colunaBotaoErros.ReadOnly = true;
            this.colunaBotaoErros.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaBotaoErros.Text = "...";
            this.colunaBotaoErros.UseColumnTextForButtonValue = true;
            this.colunaBotaoErros.Width = 60;
            // 
            // colunaQuantidadeErros
            // 
            this.colunaQuantidadeErros.DataPropertyName = "QUANTIDADE_ERROS_COMUNICACAO";
            this.colunaQuantidadeErros.HeaderText = "QuantidadeErros";
            this.colunaQuantidadeErros.Name = "colunaQuantidadeErros";
            this.colunaQuantidadeErros.ReadOnly = true;
            this.colunaQuantidadeErros.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaQuantidadeErros.Visible = false;
            // 
            // colunaTinsEmp
            // 
            this.colunaTinsEmp.DataPropertyName = "TINS_EMP";
            this.colunaTinsEmp.HeaderText = "TinsEmp";
            this.colunaTinsEmp.Name = "colunaTinsEmp";
            this.colunaTinsEmp.ReadOnly = true;
            this.colunaTinsEmp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaTinsEmp.Visible = false;
            // 
            // DataGridHistorico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.iDataGridView);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DataGridHistorico";
            this.Size = new System.Drawing.Size(885, 524);
            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private global::ComunicadorWeb.ComunicadorWeb.DataGridViewBase iDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaSTATUS;
        private System.Windows.Forms.DataGridViewTextBoxColumn empresa;
        private System.Windows.Forms.DataGridViewTextBoxColumn nome;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaCNPJ;
        private System.Windows.Forms.DataGridViewButtonColumn colunaBotaoHistorico;
        private System.Windows.Forms.DataGridViewButtonColumn colunaBotaoErros;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaQuantidadeErros;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaTinsEmp;
    }
}
