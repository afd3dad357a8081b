/*
 * Holds a masked text box that starts disabled until HabilitarIeSuframa enables it, and a button
 * whose click is forwarded through AoLimpar. This control never calls ConectarEventos, so edits
 * here do not raise the inherited Alterado event. DefinirMascara chooses the mask from a value's
 * length, and ObterIeSuframa returns the text after passing it through UtilsCW.removeNaoNumeros.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace 랫
{
	public class UserControlIeSuframa : UserControlGenerico
	{
		#region Eventos
		
		/// <summary> Evento disparado pelo botão Limpar.
		/// </summary>
		public EventHandler AoLimpar;
		
		#endregion Eventos

		#region Atributos Privados

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MaskedTextBox txtIeSuframa;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnLimparIeSuframa;

		#endregion Atributos Privados

		#region Construtores
		
		/// <summary>
		/// construtor
		/// </summary>
		public UserControlIeSuframa()
		{
			this.InitializeComponent();
		}
		
		#endregion Construtores

		#region Metodos Publicos
		
		/// <summary>
		/// Retorna o componente textBox
		/// </summary>
		public MaskedTextBox ObterTxtIeSuframa() { return this.txtIeSuframa; }
		/// <summary>
		/// Exposes the button so that callers can change its state or subscribe to it directly.
		/// </summary>
		public Button ObterBtnLimpar() { return this.btnLimparIeSuframa; }
		public void HabilitarIeSuframa(Boolean habilitar) { this.txtIeSuframa.Enabled = habilitar; }
		#endregion Metodos Publicos

		#region Metodos Privados

		/// <summary>
		/// Raises AoLimpar only; the text box is left as it is unless a subscriber changes it.
		/// </summary>
		private void btnLimparIeSuframa_Click(Object sender, System.EventArgs e) { this.DispararEvento(sender, e, AoLimpar); }
		
		#endregion Metodos Privados

		#region Retornos

		/// <summary>
		/// Retorna somente os numeros
		/// </summary>
		public String ObterIeSuframa()
		{
			return ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.removeNaoNumeros(this.txtIeSuframa.Text);
		}
		
		#endregion Retornos

		/// <summary>
		/// Define a mascara do campo conforme o tamanho do valor
		/// </summary>
		public void DefinirMascara(String ie_suframa)
		{
			String mask;
			// Length 15 selects 러럟. Length 13 and every other length, including empty, use 러럋, the
			// same mask the designer sets. A null value throws on Length.
			switch (ie_suframa.Length)
			{
				case 13: mask = b.af.러럋(); break;
				case 15: mask = b.af.러럟(); break;
				default: mask = b.af.러럋(); break;
			}
			this.ObterTxtIeSuframa().Mask = mask;
		}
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
			this.txtIeSuframa = new MaskedTextBox();
			this.groupBox1 = new GroupBox();
			this.btnLimparIeSuframa = new Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtIeSuframa
			// 
			this.txtIeSuframa.Enabled = false;
			this.txtIeSuframa.Location = new System.Drawing.Point(187, 34);
			this.txtIeSuframa.Mask = b.af.러럋();
			this.txtIeSuframa.Name = b.af.러럑();
			this.txtIeSuframa.PromptChar = ' ';
			this.txtIeSuframa.Size = new System.Drawing.Size(105, 20);
			this.txtIeSuframa.TabIndex = 2;
			// 
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.btnLimparIeSuframa);
			this.groupBox1.Controls.Add(this.txtIeSuframa);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = b.af.러럽();
			this.groupBox1.Size = new System.Drawing.Size(666, 77);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = b.af.러랥();
			// 
			// btnLimparIeSuframa
			// 
			this.btnLimparIeSuframa.Location = new System.Drawing.Point(25, 33);
			this.btnLimparIeSuframa.Name = b.af.러럶();
			this.btnLimparIeSuframa.Size = new System.Drawing.Size(156, 23);
			this.btnLimparIeSuframa.TabIndex = 3;
			this.btnLimparIeSuframa.Text = b.af.러럖();
			this.btnLimparIeSuframa.UseVisualStyleBackColor = true;
			this.btnLimparIeSuframa.Click += new EventHandler(this.btnLimparIeSuframa_Click);
			// 
			// UserControlIeSuframa
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = b.af.러렃();
			this.Size = new System.Drawing.Size(667, 77);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion Iniciar os componentes
	}
}
