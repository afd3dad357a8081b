using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComunicadorWeb.Controles.Busca.Escritorio;
using Uteis;
using ControlesFormularioCW = ComunicadorWeb.UserControles.UserControlBase;
using MensagensDesignerTexto = ImportacaoNFeBelmeLio.MensagensInterfaceTexto;

namespace ImportacaoNFeBelmeLio
{
    public class QuadroPeriodoEnvioCW : ControlesFormularioCW
    {
        private const String GroupBoxNameBoxE = "Envio de notas para o BOX-e";
        private const String GroupBoxNameEscritorio = "Configuração de envio das notas para o Escritório";
        private const String TipoEnvioF = "F";
        private const String TipoEnvioD = "D";

        #region variaveis

        private ControleTelaBuscaEscritorio iControleTelaEscritorio;
        private IContainer iComponentes;
        private System.Windows.Forms.GroupBox iGroupBoxPeriodoEnvio;
        private System.Windows.Forms.Label iLabelSeparador;
        /// <summary>
        /// Public fields, so callers can read and change the pickers without the getters.
        /// </summary>
        public System.Windows.Forms.DateTimePicker iDateTimePickerFim;
        public System.Windows.Forms.DateTimePicker iDateTimePickerInicio;
        private System.Windows.Forms.RadioButton iRadioButtonPeriodo;
        private System.Windows.Forms.RadioButton iRadioButtonTodos;

        #endregion

        #region contrutor

        /// <summary>
        /// Construtor do Controle que determina o período de envio das notas.
        /// </summary>
        public QuadroPeriodoEnvioCW()
        {
            // customInitializeComponent, from the base control, runs after the designer setup, so
            // it sees the controls already built.
            this.InitializeComponent();

            // INICIALIZAR CONTROLES
            this.customInitializeComponent(this);
        }
        #endregion

        #region getters e setters
        public DateTimePicker getDateTimePickerInicio()
        {
            return this.iDateTimePickerInicio;
        }

        public DateTimePicker getDateTimePickerFim()
        {
            return this.iDateTimePickerFim;
        }

        public RadioButton getRadioButtonTodos()
        {
            return this.iRadioButtonTodos;
        }

        public RadioButton getRadioButtonPeriodo()
        {
            return this.iRadioButtonPeriodo;
        }

        public bool isTodos()
        {
            return this.iRadioButtonTodos.Checked;
        }

        public bool isPeriodo()
        {
            return this.iRadioButtonPeriodo.Checked;
        }

        public String getTipoEnvio()
        {
            String resultado;
            if (this.isTodos())
            {
                resultado = MensagensInterfaceTexto.eEnvioTodos();
            }
            else
            {
                resultado = MensagensInterfaceTexto.eEnvioPeriodo();
            }

            return resultado;
        }
        #endregion


        #region metodos privados
        /// <summary>
        /// Define o texto do grupo.
        /// </summary>
        private void setGroupBoxNome(GroupBox grupoBox, String nome)
        {
            grupoBox.Text = nome;
        }

        /// <summary>
        /// Remove um controle do quadro.
        /// </summary>
        /// <param name="componente">Controle que será removido.</param>
        private void removerControle(Control componente)
        {
            this.Controls.Remove(componente);
        }

        /// <summary>
        /// Redimencionar controles de acordo com o controle removido.
        /// </summary>
        private void redimencionarControle(Control grupoRemover, GroupBox grupoAlterar)
        {
            // Shrinks this control by the removed control's height, then gives the group box this
            // control's new height. Example: 77 minus a 30 high control leaves 47, and the group
            // box becomes 47 high.
            this.SetBounds(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, this.Bounds.Height - grupoRemover.Bounds.Height);
            grupoAlterar.SetBounds(grupoAlterar.Bounds.X, grupoAlterar.Bounds.Y, grupoAlterar.Bounds.Width, this.Bounds.Height);
        }

        private void habilitarPersonalizacoes(bool habilitar)
        {
            this.iDateTimePickerInicio.Enabled = habilitar;
            this.iDateTimePickerFim.Enabled = habilitar;
            this.iRadioButtonPeriodo.Enabled = habilitar;
            this.iRadioButtonTodos.Enabled = habilitar;
        }
        #endregion

        public override void setDefault()
        {
            // The times are cleared before the base defaults run.
            this.limparHorarios();
            this.setDefaultControles(this);
        }

        private void valorAlterado(object sender, EventArgs e)
        {
        }

        private void limparHorarios()
        {
            // MinimumDateTime is the same 1753-01-01 value the designer sets, so cleared and
            // initial states match.
            this.iDateTimePickerInicio.Value = System.Windows.Forms.DateTimePicker.MinimumDateTime;
            this.iDateTimePickerFim.Value = System.Windows.Forms.DateTimePicker.MinimumDateTime;
        }

        /// <summary>
        /// Carrega o tipo de envio e o período informados.
        /// </summary>
        public void carregar(String tipo, DateTime inicio, DateTime fim)
        {
            if (tipo == null)
            {
                tipo = MensagensInterfaceTexto.eEnvioTodos();
            }

            this.carregarControles(this);

            // An unrecognized type leaves the radios as carregarControles set them.
            if (tipo == MensagensInterfaceTexto.eEnvioTodos())
            {
                this.iRadioButtonTodos.Checked = true;
                this.iDateTimePickerInicio.Enabled = false;
                this.iDateTimePickerFim.Enabled = false;
            }
            else if (tipo == MensagensInterfaceTexto.eEnvioPeriodo())
            {
                this.iRadioButtonPeriodo.Checked = true;
            }

            // The times are assigned last, so any clearing triggered by the radio changes above
            // cannot overwrite them.
            this.iDateTimePickerInicio.Value = inicio;
            this.iDateTimePickerFim.Value = fim;
        }

        #region eventos
        private void radioButtonTodosCheckedChanged(object sender, EventArgs e)
        {
            this.iDateTimePickerInicio.Enabled = this.iRadioButtonPeriodo.Checked;
            this.iDateTimePickerFim.Enabled = this.iRadioButtonPeriodo.Checked;
            if (!this.iRadioButtonPeriodo.Checked)
            {
                this.limparHorarios();
            }
        }
        #endregion

        /// <summary>
        /// Liberar recursos da classe na memória.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose. A null container is
            // skipped.
            if (disposing && (iComponentes != null))
            {
                iComponentes.Dispose();
            }
            base.Dispose(disposing);
        }

        #region componentes
        /// <summary>
        /// Instanciar as classes do formulário.
        /// </summary>
        private void InitializeComponent()
        {
            this.iGroupBoxPeriodoEnvio = new System.Windows.Forms.GroupBox();
            this.iLabelSeparador = new System.Windows.Forms.Label();
            this.iDateTimePickerFim = new System.Windows.Forms.DateTimePicker();
            this.iDateTimePickerInicio = new System.Windows.Forms.DateTimePicker();
            this.iRadioButtonPeriodo = new System.Windows.Forms.RadioButton();
            this.iRadioButtonTodos = new System.Windows.Forms.RadioButton();
            this.iGroupBoxPeriodoEnvio.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPeriodoEnvio
            // 
            this.iGroupBoxPeriodoEnvio.Controls.Add(this.iLabelSeparador);
            this.iGroupBoxPeriodoEnvio.Controls.Add(this.iDateTimePickerFim);
            this.iGroupBoxPeriodoEnvio.Controls.Add(this.iDateTimePickerInicio);
            this.iGroupBoxPeriodoEnvio.Controls.Add(this.iRadioButtonPeriodo);
            this.iGroupBoxPeriodoEnvio.Controls.Add(this.iRadioButtonTodos);
            this.iGroupBoxPeriodoEnvio.Location = new System.Drawing.Point(0, 0);
            this.iGroupBoxPeriodoEnvio.Name = MensagensDesignerTexto.QuadroPeriodoName();
            this.iGroupBoxPeriodoEnvio.Size = new System.Drawing.Size(666, 76);
            this.iGroupBoxPeriodoEnvio.TabIndex = 5;
            this.iGroupBoxPeriodoEnvio.TabStop = false;
            this.iGroupBoxPeriodoEnvio.Text = MensagensDesignerTexto.QuadroPeriodoText();
            // 
            // labelSeparador
            // 
            this.iLabelSeparador.AutoSize = true;
            this.iLabelSeparador.Location = new System.Drawing.Point(210, 46);
            this.iLabelSeparador.Name = MensagensDesignerTexto.QuadroPeriodoLabelName();
            this.iLabelSeparador.Size = new System.Drawing.Size(22, 13);
            this.iLabelSeparador.TabIndex = 6;
            this.iLabelSeparador.Text = MensagensDesignerTexto.QuadroPeriodoLabelText();
            // 
            // dateTimePickerFim
            // 
            this.iDateTimePickerFim.CustomFormat = MensagensDesignerTexto.QuadroPeriodoCustomFormat();
            this.iDateTimePickerFim.Enabled = false;
            this.iDateTimePickerFim.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.iDateTimePickerFim.Location = new System.Drawing.Point(238, 43);
            this.iDateTimePickerFim.Name = MensagensDesignerTexto.QuadroPeriodoFimName();
            this.iDateTimePickerFim.ShowUpDown = true;
            this.iDateTimePickerFim.Size = new System.Drawing.Size(51, 20);
            this.iDateTimePickerFim.TabIndex = 5;
            this.iDateTimePickerFim.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // dateTimePickerInicio
            // 
            this.iDateTimePickerInicio.CustomFormat = MensagensDesignerTexto.QuadroPeriodoCustomFormat();
            this.iDateTimePickerInicio.Enabled = false;
            this.iDateTimePickerInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.iDateTimePickerInicio.Location = new System.Drawing.Point(153, 43);
            this.iDateTimePickerInicio.Name = MensagensDesignerTexto.QuadroPeriodoInicioName();
            this.iDateTimePickerInicio.ShowUpDown = true;
            this.iDateTimePickerInicio.Size = new System.Drawing.Size(51, 20);
            this.iDateTimePickerInicio.TabIndex = 3;
            this.iDateTimePickerInicio.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // radioButtonPeriodo
            // 
            this.iRadioButtonPeriodo.AutoSize = true;
            this.iRadioButtonPeriodo.Enabled = false;
            this.iRadioButtonPeriodo.Location = new System.Drawing.Point(25, 44);
            this.iRadioButtonPeriodo.Name = MensagensDesignerTexto.QuadroPeriodoRadioButtonPeriodoName();
            this.iRadioButtonPeriodo.Size = new System.Drawing.Size(114, 17);
            this.iRadioButtonPeriodo.TabIndex = 1;
            this.iRadioButtonPeriodo.Text = MensagensDesignerTexto.QuadroPeriodoRadioButtonPeriodoText();
            this.iRadioButtonPeriodo.UseVisualStyleBackColor = true;
            // 
            // radioButtonTodos
            // 
            this.iRadioButtonTodos.AutoSize = true;
            this.iRadioButtonTodos.Checked = true;
            this.iRadioButtonTodos.Location = new System.Drawing.Point(25, 20);
            this.iRadioButtonTodos.Name = MensagensDesignerTexto.QuadroPeriodoRadioButtonTodosName();
            this.iRadioButtonTodos.Size = new System.Drawing.Size(193, 17);
            this.iRadioButtonTodos.TabIndex = 0;
            this.iRadioButtonTodos.TabStop = true;
            this.iRadioButtonTodos.Text = MensagensDesignerTexto.QuadroPeriodoRadioButtonTodosText();
            this.iRadioButtonTodos.UseVisualStyleBackColor = true;
            this.iRadioButtonTodos.CheckedChanged += this.radioButtonTodosCheckedChanged;
            // 
            // QuadroPeriodoEnvio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iGroupBoxPeriodoEnvio);
            this.Name = MensagensDesignerTexto.QuadroPeriodoNome();
            this.Size = new System.Drawing.Size(671, 77);
            this.iGroupBoxPeriodoEnvio.ResumeLayout(false);
            this.iGroupBoxPeriodoEnvio.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
