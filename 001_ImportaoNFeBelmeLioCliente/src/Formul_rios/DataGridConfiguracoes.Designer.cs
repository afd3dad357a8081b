namespace ComunicadorWeb.WebServiceFederal.Cliente.UserControls
{
    partial class DataGridConfiguracoes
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.iDataGridView = new global::ComunicadorWeb.ComunicadorWeb.DataGridViewBase();
            this.colunaCNPJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaBotaoEmpresa = new System.Windows.Forms.DataGridViewButtonColumn();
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.iDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.iDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colunaCNPJ,
            this.colunaNome,
            this.colunaBotaoEmpresa,
            this.colunaTinsEmp});
            this.iDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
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
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.iDataGridView.RowHeadersVisible = false;
            this.iDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.iDataGridView.Size = new System.Drawing.Size(885, 491);
            this.iDataGridView.TabIndex = 4;
            this.iDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.onClicouEmAlgumaCelula);
            this.iDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.onFormatarCelula);
            // 
            // colunaCNPJ
            // 
            this.colunaCNPJ.DataPropertyName = "CNPJ";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "00\\\\.000\\\\.000\\\\/0000\\\\-00";
            dataGridViewCellStyle4.NullValue = "null";
            this.colunaCNPJ.DefaultCellStyle = dataGridViewCellStyle4;
            this.colunaCNPJ.HeaderText = "Inscrição Empresa";
            this.colunaCNPJ.MaxInputLength = 18;
            this.colunaCNPJ.Name = "colunaCNPJ";
            this.colunaCNPJ.ReadOnly = true;
            this.colunaCNPJ.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaCNPJ.Width = 120;
            // 
            // colunaNome
            // 
            this.colunaNome.DataPropertyName = "NOME_EMPRESA";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.colunaNome.DefaultCellStyle = dataGridViewCellStyle5;
            this.colunaNome.HeaderText = "Nome";
            this.colunaNome.Name = "colunaNome";
            this.colunaNome.ReadOnly = true;
            this.colunaNome.Width = 464;
            // 
            // colunaBotaoEmpresa
            // 
            this.colunaBotaoEmpresa.HeaderText = "Empresa";
            this.colunaBotaoEmpresa.Name = "colunaBotaoEmpresa";
            this.colunaBotaoEmpresa.ReadOnly = true;
            this.colunaBotaoEmpresa.Text = "...";
            this.colunaBotaoEmpresa.UseColumnTextForButtonValue = true;
            this.colunaBotaoEmpresa.Width = 78;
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
            // DataGridConfiguracoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iDataGridView);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DataGridConfiguracoes";
            this.Size = new System.Drawing.Size(885, 491);
            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private global::ComunicadorWeb.ComunicadorWeb.DataGridViewBase iDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaCNPJ;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaNome;
        private System.Windows.Forms.DataGridViewButtonColumn colunaBotaoEmpresa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaTinsEmp;
    }
}
