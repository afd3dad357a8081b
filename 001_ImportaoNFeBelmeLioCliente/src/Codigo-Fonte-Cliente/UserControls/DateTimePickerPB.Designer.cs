namespace ComunicadorWeb.ComunicadorWeb.UserControls
{
    partial class DateTimePickerPB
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
            this.campoData = new System.Windows.Forms.MaskedTextBox();
            this.seletorUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.seletorUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // campoData
            // 
            this.campoData.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Insert;
            this.campoData.Location = new System.Drawing.Point(0, 0);
            this.campoData.Mask = "00/00/0000";
            this.campoData.Name = "campoData";
            this.campoData.Size = new System.Drawing.Size(82, 20);
            this.campoData.TabIndex = 2;
            this.campoData.ValidatingType = typeof(System.DateTime);
            this.campoData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onKeyDown);
            this.campoData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onKeyPress);
            this.campoData.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.onPreviewKeyDown);
            // 
            // seletorUpDown
            // 
            this.seletorUpDown.Location = new System.Drawing.Point(67, 0);
            this.seletorUpDown.Name = "seletorUpDown";
            this.seletorUpDown.Size = new System.Drawing.Size(17, 20);
            this.seletorUpDown.TabIndex = 3;
            this.seletorUpDown.ValueChanged += new System.EventHandler(this.onTrocouValorNumberedUpDown);
            // 
            // DateTimePickerPB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.seletorUpDown);
            this.Controls.Add(this.campoData);
            this.Name = "DateTimePickerPB";
            this.Size = new System.Drawing.Size(82, 20);
            ((System.ComponentModel.ISupportInitialize)(this.seletorUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MaskedTextBox campoData;
        private System.Windows.Forms.NumericUpDown seletorUpDown;
    }
}
