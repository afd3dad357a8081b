namespace ComunicadorWeb.ComunicadorWeb.UserControls
{
    partial class DataGridGenerica
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.iDataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // iDataGridView
            // 
            this.iDataGridView.AllowUserToAddRows = false;
            this.iDataGridView.AllowUserToDeleteRows = false;
            this.iDataGridView.AllowUserToResizeColumns = false;
            this.iDataGridView.AllowUserToResizeRows = false;
            this.iDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.iDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.iDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.iDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.iDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iDataGridView.GridColor = System.Drawing.Color.LightGray;
            this.iDataGridView.Location = new System.Drawing.Point(0, 0);
            this.iDataGridView.MultiSelect = false;
            this.iDataGridView.Name = "iDataGridView";
            this.iDataGridView.ReadOnly = true;
            this.iDataGridView.RowHeadersVisible = false;
            this.iDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.iDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.iDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.iDataGridView.Size = new System.Drawing.Size(39, 40);
            this.iDataGridView.TabIndex = 0;
            this.iDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.onClicouEmAlgumaCelula);
            // 
            // DataGridGenerica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iDataGridView);
            this.Name = "DataGridGenerica";
            this.Size = new System.Drawing.Size(39, 40);
            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView iDataGridView;
    }
}
