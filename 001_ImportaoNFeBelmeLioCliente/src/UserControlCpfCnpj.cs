/*
 * Edits a single masked value whose mask changes with focus. Entering the box switches to an
 * editing mask, and leaving it picks a mask from the length of the current text. DefinirValor sets
 * the mask before the text. The base ConectarEventos raises Alterado on every TextChanged,
 * including changes caused by these mask switches.
 */
using System;
using System.Windows.Forms;

namespace 랫
{
    public class UserControlCpfCnpj : UserControlGenerico
    {
         
        #region Atributos Privados

        private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox groupBox1;

		private System.Windows.Forms.Label lblCpfCnpj;

		private System.Windows.Forms.MaskedTextBox txtCpfCnpj;

		#endregion Atributos Privados

		#region Construtores

        public UserControlCpfCnpj()
		{
			this.InitializeComponent();
			this.ConectarEventos(this);
		}

		#endregion Construtores

        #region Metodos Publicos
		/// <summary>
		/// Retorna o componente textBox
		/// </summary>
		public MaskedTextBox ObterTxtCpfCnpj() { return this.txtCpfCnpj; }
		
		public void DefinirValor(String valor_digitado)
		{
			// The mask is set first so that the new text is fitted into the mask chosen for its
			// length.
			this.AjustarMascara(valor_digitado);
			this.txtCpfCnpj.Text = valor_digitado;
		}

		public void AjustarMascara(String valor_digitado)
		{
			// Defaults to 러럟. Length 13 switches to 러럋, and length 15 keeps 러럟, so null, empty and
			// any other length get 러럟. This default differs from
			// UserControlIeSuframa.DefinirMascara.
			String mask = b.af.러럟();
			if (valor_digitado != null && valor_digitado.Length == 13)
            {
                mask = b.af.러럋();
			}
			else if (valor_digitado != null && valor_digitado.Length == 15)
            {
                mask = b.af.러럟();
			}
            this.ObterTxtCpfCnpj().Mask = mask;
		}
        #endregion Metodos Publicos

        #region Metodos Privados
		/// <summary>
		/// mudar mascara
		/// </summary>
		private void AplicarMascaraEdicao()
		{
             this.txtCpfCnpj.Mask = b.af.러럎();
		}
		/// <summary>
		/// mudar mascara
		/// </summary>
		private void AjustarMascaraPeloTexto()
		{
			// Length is measured on Text as the editing mask formats it, so any literals it
			// includes count toward 13 or 15.
			String sender_text = this.ObterTxtCpfCnpj().Text;
			this.AjustarMascara(sender_text);
        }
        #endregion Metodos Privados

        #region Eventos Privados

        // muda mascara ao entrar no campo
		private void txtCpfCnpj_Enter(Object sender, System.EventArgs e) { this.AplicarMascaraEdicao();}
		
		// ajusta mascara ao sair do campo
		private void txtCpfCnpj_Leave(Object sender, System.EventArgs e) { this.AjustarMascaraPeloTexto();}
		
		#endregion Eventos Privados

		#region Handlers / Desmontar os componentes criados anteriormente
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion Handlers / Desmontar os componentes criados anteriormente
		
		#region Iniciar os componentes
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblCpfCnpj = new System.Windows.Forms.Label();
			this.txtCpfCnpj = new System.Windows.Forms.MaskedTextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblCpfCnpj);
			this.groupBox1.Controls.Add(this.txtCpfCnpj);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = b.af.러랸();
			this.groupBox1.Size = new System.Drawing.Size(666, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = b.af.러랞();
			//
			// lblCpfCnpj
			//
			this.lblCpfCnpj.AutoSize = true;
			this.lblCpfCnpj.Location = new System.Drawing.Point(25, 32);
			this.lblCpfCnpj.Name = b.af.랩();
			this.lblCpfCnpj.Size = new System.Drawing.Size(181, 13);
			this.lblCpfCnpj.TabIndex = 2;
			this.lblCpfCnpj.Text = b.af.러랠();
			// 
			// txtCpfCnpj
			// 
			this.txtCpfCnpj.Location = new System.Drawing.Point(212, 29);
			this.txtCpfCnpj.Mask = b.af.러럋();
			this.txtCpfCnpj.Name = b.af.러럩();
			this.txtCpfCnpj.PromptChar = ' ';
			this.txtCpfCnpj.Size = new System.Drawing.Size(105, 20);
			this.txtCpfCnpj.TabIndex = 1;
			this.txtCpfCnpj.Enter += new System.EventHandler(this.txtCpfCnpj_Enter);
			this.txtCpfCnpj.Leave += new System.EventHandler(this.txtCpfCnpj_Leave);
			// 
			// UserControlCpfCnpj
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = b.af.러럆();
			this.Size = new System.Drawing.Size(667, 73);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion Iniciar os componentes		
    }
}
