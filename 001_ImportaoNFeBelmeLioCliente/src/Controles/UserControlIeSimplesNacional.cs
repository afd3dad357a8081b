/*
 * Edits a masked text value and a checkbox in one user control, and forwards its clear button's
 * click through AoLimpar instead of clearing anything itself. Limpar resets both fields directly,
 * DefinirValores loads them, and ObterIeSimplesNacional returns the masked box's text. The
 * checkbox and the button sit outside the group box, directly on the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace 랫
{
    public class UserControlIeSimplesNacional : UserControlGenerico
    {
        #region  Eventos

        public EventHandler AoLimpar;

		#endregion Eventos

		#region Atributos Privados

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblIeSimplesNacional;
        private System.Windows.Forms.MaskedTextBox txtIeSimplesNacional;
        private System.Windows.Forms.CheckBox chkContribuinte;
        private System.Windows.Forms.Button btnLimparIeSimplesNacional;

		#endregion Atributos Privados

		#region Construtores

		/// <summary>
		/// construtor
		/// </summary>
		public UserControlIeSimplesNacional()
		{
			this.InitializeComponent();
			// Hooks the masked box inside the group box and the checkbox on the control to
			// Alterado. The button is not one of the hooked types.
			this.ConectarEventos(this);
		}

		#endregion Construtores

		#region Metodos Publicos

		/// <summary>
		/// Retorna o componente textBox
		/// </summary>
		public MaskedTextBox ObterTxtIeSimplesNacional() { return this.txtIeSimplesNacional; }
        public CheckBox ObterChkContribuinte() { return this.chkContribuinte; }
        public override void Limpar() 
        { 
        	chkContribuinte.Checked = false;
        	// Assigning Text raises TextChanged when the text differs, so clearing can also fire
        	// Alterado. Setting Checked does not raise Click.
        	txtIeSimplesNacional.Text = String.Empty;
        }

        #endregion Metodos Publicos

        #region Metodos Privados

        /// <summary>
        /// Only raises AoLimpar. The fields are cleared only if a subscriber does it, for example
        /// by calling Limpar.
        /// </summary>
        private void btnLimparIeSimplesNacional_Click(Object sender, System.EventArgs e) { this.DispararEvento(sender, e, AoLimpar); }

        public void HabilitarBotaoLimpar(Boolean habilitar) { this.btnLimparIeSimplesNacional.Enabled = habilitar; }
        #endregion Metodos Privados

        #region Retornos

        public String ObterIeSimplesNacional()
        {
            // With the default TextMaskFormat, mask literals are included in this text.
            // ObterIeSuframa, by contrast, filters its value.
            return (this.txtIeSimplesNacional.Text);
        }

		#endregion Retornos

		#region Metodos Publicos

		/// <summary>
		/// Atribui valor do banco de dados ao compo
		/// </summary>
		public void DefinirValores(Boolean is_contribuinte, String ie_simples)
		{
			// Loading values can also raise Alterado through the text box's TextChanged.
			this.chkContribuinte.Checked = is_contribuinte;
			this.txtIeSimplesNacional.Text = ie_simples;
		}

		#endregion Metodos Publicos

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
			this.groupBox1 = new GroupBox();
			this.lblIeSimplesNacional = new Label();
			this.txtIeSimplesNacional = new MaskedTextBox();
			this.chkContribuinte = new CheckBox();
			this.btnLimparIeSimplesNacional = new Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblIeSimplesNacional);
			this.groupBox1.Controls.Add(this.txtIeSimplesNacional);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = b.af.랭();
			this.groupBox1.Size = new System.Drawing.Size(666, 74);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = b.af.러랖();
			// 
			// lblIeSimplesNacional
			// 
			this.lblIeSimplesNacional.AutoSize = true;
			this.lblIeSimplesNacional.Location = new System.Drawing.Point(15, 30);
			this.lblIeSimplesNacional.Name = b.af.랩();
			this.lblIeSimplesNacional.Size = new System.Drawing.Size(279, 13);
			this.lblIeSimplesNacional.TabIndex = 1;
			this.lblIeSimplesNacional.Text = b.af.러랙();
			// 
			// txtIeSimplesNacional
			//
			this.txtIeSimplesNacional.Location = new System.Drawing.Point(300, 27);
			this.txtIeSimplesNacional.Mask = b.af.러럚();
			this.txtIeSimplesNacional.Name = b.af.러랴();
			this.txtIeSimplesNacional.PromptChar = ' ';
			this.txtIeSimplesNacional.Size = new System.Drawing.Size(72, 20);
			this.txtIeSimplesNacional.TabIndex = 0;
			this.txtIeSimplesNacional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkContribuinte
			// 
			this.chkContribuinte.AutoSize = true;
			this.chkContribuinte.Location = new System.Drawing.Point(18, 51);
			this.chkContribuinte.Name = b.af.러럣();
			this.chkContribuinte.Size = new System.Drawing.Size(100, 17);
			this.chkContribuinte.TabIndex = 2;
			this.chkContribuinte.Text = b.af.러럯();
			this.chkContribuinte.UseVisualStyleBackColor = true;
			// 
			// btnLimparIeSimplesNacional
			// 
			this.btnLimparIeSimplesNacional.Location = new System.Drawing.Point(563, 79);
			this.btnLimparIeSimplesNacional.Name = b.af.러럦();
			this.btnLimparIeSimplesNacional.Size = new System.Drawing.Size(103, 23);
			this.btnLimparIeSimplesNacional.TabIndex = 3;
			this.btnLimparIeSimplesNacional.Text = b.af.러랣();
			this.btnLimparIeSimplesNacional.UseVisualStyleBackColor = true;
			this.btnLimparIeSimplesNacional.Click += new EventHandler(this.btnLimparIeSimplesNacional_Click);
			// 
			// UserControlIeSimplesNacional
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnLimparIeSimplesNacional);
			this.Controls.Add(this.chkContribuinte);
			this.Controls.Add(this.groupBox1);
			this.Name = b.af.러렇();
			this.Size = new System.Drawing.Size(666, 102);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

		#endregion Iniciar os componentes
	}
}
