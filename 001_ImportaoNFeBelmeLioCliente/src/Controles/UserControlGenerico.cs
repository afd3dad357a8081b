/*
 * Base user control that raises a single Alterado event whenever a supported child control
 * changes, and enables or disables the child controls in bulk. ConectarEventos walks the control
 * tree, going down into group boxes, and hooks Click or TextChanged to ControleAlterado, which
 * forwards to DispararAlteracao. Subclasses call it after building their controls.
 * DefinirHabilitado walks the tree the same way to set Enabled, then sets this control's TabStop
 * from whether any leaf control is still enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace 랫
{
	public class UserControlGenerico : UserControl
	{
		#region Eventos
		
		/// <summary> Evento disparado quando um dos controles filhos é alterado.
		/// </summary>
		public EventHandler Alterado;
		
		#endregion Eventos

		#region Atributos Privados
		
		private IContainer components = null;

		#endregion Atributos Privados

		#region Construtores
		
		public UserControlGenerico() { this.InitializeComponent(); }
		
		#endregion Construtores

		#region Metodos Publicos
		
		public virtual void Limpar() { Console.WriteLine(b.af.랳()); }
		public virtual void Habilitar() { Console.WriteLine(b.af.럁()); }

		#endregion Metodos Publicos

		#region Metodos Protegidos

		protected void DispararAlteracao(System.EventArgs e)
		{
			if (Alterado != null)
				Alterado(this, e);
		}

		protected void ConectarEventos(Control controlePai)
		{
			foreach (Control controle in controlePai.Controls)
			{
				// Type checks compare exact types, so subclasses of these control types are
				// neither entered nor hooked.
				if (controle.GetType() == typeof(GroupBox))
				{
					// Reassigning controlePai does not change the collection already being
					// enumerated; it only hands the group box to the recursive call.
					controlePai = controle;
					this.ConectarEventos(controlePai);
				}
				if (controle.GetType() == typeof(RadioButton))
					controle.Click += ControleAlterado;
				else if (controle.GetType() == typeof(TextBox))
					controle.TextChanged += ControleAlterado;
				else if (controle.GetType() == typeof(MaskedTextBox))
					controle.TextChanged += ControleAlterado;
				else if (controle.GetType() == typeof(CheckBox))
					controle.Click += ControleAlterado;
				else if (controle.GetType() == typeof(DateTimePicker))
					controle.TextChanged += ControleAlterado;
			}
		}

		/// <summary>
		/// Group boxes themselves are never tested, only what they contain. An empty tree returns
		/// false, and once a true is found the short-circuit skips any further recursion.
		/// </summary>
		private Boolean PossuiControleHabilitado(Control controlePai)
		{
			Boolean retorno = false;
			foreach (Control controle in controlePai.Controls)
			{
				if (controle.GetType() == typeof(GroupBox))
					retorno = retorno || this.PossuiControleHabilitado(controle);
				else
					retorno = retorno || controle.Enabled;
			}
			return retorno;
		}

		protected void DefinirHabilitado(Control controlePai, Boolean habilitado)
		{
			foreach (Control controle in controlePai.Controls)
			{
				if (controle.GetType() == typeof(GroupBox))
					this.DefinirHabilitado(controle, habilitado);
				if (controle.GetType() != typeof(GroupBox))
					controle.Enabled = habilitado;
			}
			// Each recursive call into a group box also recomputes this, so the outermost call
			// sets the final value. For example, one TextBox still enabled inside a group box
			// keeps TabStop true.
			this.TabStop = this.PossuiControleHabilitado(this);
		}

		#endregion Metodos Protegidos

		#region Metodos Privados

		public void HabilitarControles(Control controle) { this.DefinirHabilitado(controle, true); }
		public void DesabilitarControles(Control controle) { this.DefinirHabilitado(controle, false); }
		public void HabilitarControles() { this.DefinirHabilitado(this, true); }
		public void DesabilitarControles() { this.DefinirHabilitado(this, false); }

		protected void ControleAlterado(Object newSender, System.EventArgs newE) { this.DispararAlteracao(newE); }

		/// <summary>
		/// Lets subclasses raise their own EventHandler fields. A null handler means there are no
		/// subscribers, and nothing happens.
		/// </summary>
		protected void DispararEvento(Object newSender, System.EventArgs newE, System.EventHandler newEventHandler)
		{
			if (newEventHandler != null)
				newEventHandler(newSender, newE);
		}

		#endregion Metodos Privados


		#region Handlers / Desmontar os componentes criados anteriormente

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion Handlers / Desmontar os componentes criados anteriormente

		#region Iniciar os componentes

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion Iniciar os componentes
	}
}
