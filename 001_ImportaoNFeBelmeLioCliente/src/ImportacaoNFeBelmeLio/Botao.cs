/*
 * Builds a small panel holding three buttons (Iniciar, Voltar, Configurar) and republishes their
 * clicks through public EventHandler fields. Whatever owns the panel assigns those fields and
 * receives the clicks with the panel as sender. setDefault returns the buttons to their starting
 * state: Iniciar disabled, the other two enabled.
 */
using System;
using System.Drawing;

using Uteis;
using ComunicadorWeb.Controles.Busca.Cliente;
using ControlesFormularioCW = ComunicadorWeb.UserControles.UserControlBase;
using MensagensDesignerTexto = ImportacaoNFeBelmeLio.MensagensInterfaceTexto;

namespace ImportacaoNFeBelmeLio
{
    /// <summary>
    /// Controle de botões da tela principal.
    /// </summary>
    public class ControleBotaoCW : ControlesFormularioCW
    {
        #region variaveis
        // Delegates
        /// <summary>
        /// Delegate de evento de click de botão de iniciar consulta.
        /// </summary>
        public EventHandler delegateClickBotaoIniciar;

        /// <summary>
        /// Delegate de evento de click de botão de fechar tela.
        /// </summary>
        public EventHandler delegateClickBotaoVoltar;

        /// <summary>
        /// Delegate de evento de click de botão de configuração.
        /// </summary>
        public EventHandler delegateClickBotaoConfigurar;

        //CONTROLES
        private System.ComponentModel.IContainer iComponentes;
        /// <summary>
        /// Created in InitializeComponent and never replaced afterwards, so the getters below
        /// always return the same instances.
        /// </summary>
        private BotaoCW iButtonIniciar;
        private BotaoCW iButtonVoltar;
        private BotaoCW iButtonConfiguracao;

        #endregion

        #region contrutor

        /// <summary>
        /// Construtor do controle de Botões da tela principal, sendo(Iniciar, Voltar, Configuração).
        /// </summary>
        public ControleBotaoCW()
        {
            // The buttons exist only after this call, so every getter and setDefault relies on the
            // constructor having run it.
            this.InitializeComponent();
        }

        #endregion
        #region getters e setters

        public BotaoCW getButtonIniciar()
        {
            return this.iButtonIniciar;
        }

        public BotaoCW getButtonVoltar()
        {
            return this.iButtonVoltar;
        }

        public BotaoCW getButtonConfiguracao()
        {
            return this.iButtonConfiguracao;
        }

        /// <summary>
        /// Reads Enabled directly, so the result follows the last setDefault, habilitarBotao or
        /// desabilitarBotao call on this button.
        /// </summary>
        public bool isButtonIniciarHabilitado()
        {
            return this.iButtonIniciar.Enabled;
        }
        #endregion eventos

        #region eventos
        /// <summary>
        /// Evento de click do botão iniciar.
        /// </summary>
        private void clickBotaoIniciar(object sender, EventArgs e)
        {
            // The delegate is optional, and the null check makes an unassigned field a no-op
            // click.
            if (this.delegateClickBotaoIniciar != null)
            {
                // The panel itself is passed as sender instead of the button, so handlers cannot
                // tell from the sender which button fired.
                this.delegateClickBotaoIniciar(this, e);
            }
        }

        /// <summary>
        /// Evento de click do botão Voltar.
        /// </summary>
        private void clickBotaoVoltar(object sender, EventArgs e)
        {
            if (this.delegateClickBotaoVoltar != null)
            {
                this.delegateClickBotaoVoltar(this, e);
            }
        }

        /// <summary>
        /// Evento de click do botão configuração.
        /// </summary>
        private void clickBotaoConfiguracao(object sender, EventArgs e)
        {
            if (this.delegateClickBotaoConfigurar != null)
            {
                this.delegateClickBotaoConfigurar(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Matches the designer's initial state, where only Iniciar starts with Enabled = false.
        /// </summary>
        public override void setDefault()
        {
            this.iButtonIniciar.desabilitarBotao();
            this.iButtonVoltar.habilitarBotao();
            this.iButtonConfiguracao.habilitarBotao();
        }

        /// <summary>
        /// Liberar recursos da classe na memória.
        /// </summary>
        /// <param name="disposing">Atributo de liberação de recusros.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Instanciar as classes do formulário.
        /// </summary>
        private void InitializeComponent()
        {
            this.iButtonIniciar = new BotaoCW();
            this.iButtonVoltar = new BotaoCW();
            this.iButtonConfiguracao = new BotaoCW();
            this.SuspendLayout();
            // 
            // button_iniciar
            // 
            this.iButtonIniciar.Enabled = false;
            this.iButtonIniciar.Location = new System.Drawing.Point(0, 0);
            this.iButtonIniciar.Name = "button_iniciar";
            this.iButtonIniciar.Size = new System.Drawing.Size(75, 23);
            this.iButtonIniciar.TabIndex = 10;
            this.iButtonIniciar.Text = MensagensDesignerTexto.Iniciar();
            this.iButtonIniciar.UseVisualStyleBackColor = true;
            this.iButtonIniciar.Click += this.clickBotaoIniciar;
            // 
            // button_voltar
            // 
            this.iButtonVoltar.Location = new System.Drawing.Point(0, 30);
            this.iButtonVoltar.Name = "button_voltar";
            this.iButtonVoltar.Size = new System.Drawing.Size(75, 23);
            this.iButtonVoltar.TabIndex = 11;
            this.iButtonVoltar.Text = MensagensDesignerTexto.Sair();
            this.iButtonVoltar.UseVisualStyleBackColor = true;
            this.iButtonVoltar.Click += this.clickBotaoVoltar;
            // 
            // button_configuracao
            // 
            this.iButtonConfiguracao.Location = new System.Drawing.Point(0, 59);
            this.iButtonConfiguracao.Name = "button_configuracao";
            this.iButtonConfiguracao.Size = new System.Drawing.Size(75, 23);
            this.iButtonConfiguracao.TabIndex = 12;
            this.iButtonConfiguracao.Text = MensagensDesignerTexto.Configurar();
            this.iButtonConfiguracao.UseVisualStyleBackColor = true;
            this.iButtonConfiguracao.Click += this.clickBotaoConfiguracao; 
            // 
            // ControleBotaoCW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iButtonConfiguracao);
            this.Controls.Add(this.iButtonVoltar);
            this.Controls.Add(this.iButtonIniciar);
            this.Name = MensagensDesignerTexto.getControleBotaoCW();
            this.Size = new System.Drawing.Size(75, 85);
            this.ResumeLayout(false);
        }
        #endregion(Windows Form Designer generated code)
    }
}
