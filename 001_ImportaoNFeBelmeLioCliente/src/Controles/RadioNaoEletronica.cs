/*
 * Holds two radio buttons in a group box and converts the checked one to and from a pair of code
 * strings. rdbNao starts checked. The base class hooks each button's Click to the shared Alterado
 * event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 랫
{
	public class RadioNaoEletronica : UserControlGenerico
	{
		#region Atributos Privados

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton rdbNao;
		private System.Windows.Forms.RadioButton rdbSim;
		private System.Windows.Forms.GroupBox groupBox1;
		public const String Anual = "A";
		public const String Mensal = "M";
		#endregion Atributos Privados

		#region Construtores

		public RadioNaoEletronica()
		{
			this.InitializeComponent();
			// Runs after InitializeComponent so that the group box and both buttons already exist
			// when the base walks the control tree.
			this.ConectarEventos(this);
		}

		#endregion Construtores

		#region Metodos Publicos

		public RadioButton ObterRdbSim() { return this.rdbSim; }
		public RadioButton ObterRdbNao() { return this.rdbNao; }
		public String ObterValor()
		{
			String valor;
			// Any state other than rdbSim checked returns the second code.
			if (this.rdbSim.Checked)
			{
				valor = b.af.럏랺();
			}
			else
			{
				valor = b.af.럏럗();
			}
			return (valor);
		}
		/// <summary>
		/// A value that matches neither code leaves the current selection as it is.
		/// </summary>
		public void DefinirValor(String valor)
		{
			if (valor == b.af.럏랺())
			{
				this.rdbSim.Checked = true;
			}
			else if( valor == b.af.럏럗())
			{
				this.rdbNao.Checked = true;
			}
		}

		#endregion Metodos Publicos

		#region Metodos Protegidos

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion Metodos Protegidos

		#region Metodos Privados

		private void InitializeComponent()
		{
			this.rdbNao = new RadioButton();
			this.rdbSim    = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.groupBox1.SuspendLayout();
			
			this.SuspendLayout();
			// 
			// rdbNao
			// 
			this.rdbNao.AutoSize = true;
			this.rdbNao.Checked = true;
			this.rdbNao.Location = new System.Drawing.Point(27, 49);
			this.rdbNao.Name = b.af.러럐();
			this.rdbNao.Size = new System.Drawing.Size(60, 17);
			this.rdbNao.TabIndex = 1;
			this.rdbNao.TabStop = true;
			this.rdbNao.Text = b.af.러랼();
			this.rdbNao.UseVisualStyleBackColor = true;
			// 
			// rdbSim
			// 
			this.rdbSim.AutoSize = true;
			this.rdbSim.Location = new System.Drawing.Point(27, 26);
			this.rdbSim.Name = b.af.러랯();
			this.rdbSim.Size = new System.Drawing.Size(78, 17);
			this.rdbSim.TabIndex = 0;
			this.rdbSim.Text = b.af.러랾();
			this.rdbSim.UseVisualStyleBackColor = true;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(rdbNao);
			this.groupBox1.Controls.Add(rdbSim);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = b.af.러랡();
			this.groupBox1.Size = new System.Drawing.Size(666, 74);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = b.af.러럥();
			// 
			// RadioNaoEletronica
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = b.af.러랗();
			this.Size = new System.Drawing.Size(666, 74);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion Metodos Privados
	}
}
