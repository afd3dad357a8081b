/*
 * Offers a pair of radio buttons that choose automatic or manual start-up and maps them to the
 * codes "A" and "M". getTipoInicializacao reads the choice, and definirValores sets it from a
 * code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.UserControles;

namespace ComunicadorWeb.Visual.UserControls
{
    public class InicializacaoTipo : UserControlBase
    {
        private RadioButton rdbtnInicializacaoManual;
        private RadioButton rdbtnInicializacaoAutomatica;
        private GroupBox gpbTipo;
        public const string TIPO_INICIALIZACAO_AUTOMATICA = "A";
        public const string TIPO_INICIALIZACAO_MANUAL = "M";


        private System.ComponentModel.IContainer components = null;

        public InicializacaoTipo()
      {
         InitializeComponent();
         // Runs after InitializeComponent, so the radio buttons already exist when this control is
         // handed to the inherited handler setup.
         relacionarEventoComHandlerAlterouValor(this);
      }

        public RadioButton getrdbtnInicializacaoAutomatica()
        {
            return rdbtnInicializacaoAutomatica;
        }

        public RadioButton getrdbtnInicializacaoManual()
        {
            return rdbtnInicializacaoManual;
        }

        /// <summary>
        /// Only a checked automatic button gives "A"; anything else, even both buttons unchecked,
        /// gives "M".
        /// </summary>
        public string getTipoInicializacao()
        {
            if (rdbtnInicializacaoAutomatica.Checked)
                return TIPO_INICIALIZACAO_AUTOMATICA;
            else
                return TIPO_INICIALIZACAO_MANUAL;
        }

        /// <summary>
        /// Codes other than "A" or "M", including null, match no case and leave the choice as it
        /// was. Checking one button clears the other, since both sit in gpbTipo.
        /// </summary>
        public void definirValores(string asTipoInicializacao)
        {
            switch (asTipoInicializacao)
            {
                case TIPO_INICIALIZACAO_AUTOMATICA:
                    {
                        this.rdbtnInicializacaoAutomatica.Checked = true;
                        break;
                    }

                case TIPO_INICIALIZACAO_MANUAL:
                    {
                        this.rdbtnInicializacaoManual.Checked = true;
                        break;
                    }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Manual starts checked, so a new control reports "M" until it is changed.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdbtnInicializacaoManual = new System.Windows.Forms.RadioButton();
            this.rdbtnInicializacaoAutomatica = new System.Windows.Forms.RadioButton();
            this.gpbTipo = new System.Windows.Forms.GroupBox();
            this.gpbTipo.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbtnInicializacaoManual
            // 
            this.rdbtnInicializacaoManual.AutoSize = true;
            this.rdbtnInicializacaoManual.Checked = true;
            this.rdbtnInicializacaoManual.Location = new System.Drawing.Point(27, 49);
            this.rdbtnInicializacaoManual.Name = "rdbtnInicializacaoManual";
            this.rdbtnInicializacaoManual.Size = new System.Drawing.Size(60, 17);
            this.rdbtnInicializacaoManual.TabIndex = 1;
            this.rdbtnInicializacaoManual.TabStop = true;
            this.rdbtnInicializacaoManual.Text = "Manual";
            this.rdbtnInicializacaoManual.UseVisualStyleBackColor = true;
            // 
            // rdbtnInicializacaoAutomatica
            // 
            this.rdbtnInicializacaoAutomatica.AutoSize = true;
            this.rdbtnInicializacaoAutomatica.Location = new System.Drawing.Point(27, 26);
            this.rdbtnInicializacaoAutomatica.Name = "rdbtnInicializacaoAutomatica";
            this.rdbtnInicializacaoAutomatica.Size = new System.Drawing.Size(78, 17);
            this.rdbtnInicializacaoAutomatica.TabIndex = 0;
            this.rdbtnInicializacaoAutomatica.Text = "Automática";
            this.rdbtnInicializacaoAutomatica.UseVisualStyleBackColor = true;
            // 
            // gpbTipo
            // 
            this.gpbTipo.Controls.Add(this.rdbtnInicializacaoManual);
            this.gpbTipo.Controls.Add(this.rdbtnInicializacaoAutomatica);
            this.gpbTipo.Location = new System.Drawing.Point(0, 0);
            this.gpbTipo.Name = "gpbTipo";
            this.gpbTipo.Size = new System.Drawing.Size(666, 74);
            this.gpbTipo.TabIndex = 1;
            this.gpbTipo.TabStop = false;
            this.gpbTipo.Text = "Tipo";
            // 
            // InicializacaoTipo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpbTipo);
            this.Name = "InicializacaoTipo";
            this.Size = new System.Drawing.Size(666, 74);
            this.gpbTipo.ResumeLayout(false);
            this.gpbTipo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
