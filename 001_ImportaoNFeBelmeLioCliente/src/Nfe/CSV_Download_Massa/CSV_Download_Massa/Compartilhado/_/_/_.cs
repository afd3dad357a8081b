/*
 * A start/stop panel for a processing run. Each button click first asks the Confirmar callback,
 * passing true for start and false for stop. Only a true answer swaps which button is enabled and
 * raises Iniciado or Parado. DispararEvento picks the event by comparing the clicked button's Name
 * with the names set in InitializeComponent, where both buttons also start disabled.
 */
namespace 랫 {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UCProcessamento : 럜 {
        #region Delegates
        public delegate bool ConfirmarAcao(bool iniciar);
        #endregion

        #region Campos
        /// <summary>
        /// This is a public delegate field. While it is null, every click counts as refused, so the
        /// buttons never change and no event is raised.
        /// </summary>
        public ConfirmarAcao Confirmar;
        private IContainer components;
        private System.Windows.Forms.GroupBox grupo;
        private 럔 botaoParar;
        private 럔 botaoIniciar;
        #endregion

        #region Eventos
        public event EventHandler Iniciado;
        public event EventHandler Parado;
        #endregion


        #region Construtores
        public UCProcessamento(String titulo) {
            InitializeComponent();
            grupo.Text = titulo;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// A nomeBotao that matches neither button name raises nothing, and an event with no
        /// handlers is skipped.
        /// </summary>
        public void DispararEvento(String nomeBotao, EventArgs e) {
            if (nomeBotao == b.af.러랺()) {
                if (Iniciado != null) {
                    Iniciado(this, e);
                }
            } else if (nomeBotao == b.af.러랍()) {
                if (Parado != null) {
                    Parado(this, e);
                }
            }
        }

        /// <summary>
        /// Returns 0 while the start button is enabled and 1 otherwise. The stop button is not
        /// checked, so both buttons disabled also reads as 1.
        /// </summary>
        public int ObterEstado() {
            int estado;
            if (botaoIniciar.Enabled)
                estado = 0;
            else
                estado = 1;
            return estado;
        }

        public override void 랫() {
            botaoIniciar.랫();
            botaoParar.랹();
        }

        private void botaoIniciar_Click(object sender, EventArgs e) {
            bool confirmado = false;
            if (Confirmar != null) {
                confirmado = Confirmar(true);
            }

            if (confirmado) {
                botaoIniciar.Enabled = false;
                botaoParar.Enabled = true;
                DispararEvento(botaoIniciar.Name, e);
            }
        }
        private void botaoParar_Click(object sender, EventArgs e) {
            bool confirmado = false;
            if (Confirmar != null) {
                confirmado = Confirmar(false);
            }

            if (confirmado) {
                botaoIniciar.Enabled = true;
                botaoParar.Enabled = false;
                DispararEvento(botaoParar.Name, e);
            }
        }

        /// <summary>
        /// Sets both buttons directly, without asking Confirmar and without raising an event. For
        /// example, (true, false) gives the idle state that ObterEstado reports as 0.
        /// </summary>
        public void HabilitarBotoes(bool iniciar, bool parar) {
            botaoIniciar.Enabled = iniciar;
            botaoParar.Enabled = parar;
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            grupo = new System.Windows.Forms.GroupBox();
            botaoParar = new 럔();
            botaoIniciar = new 럔();
            grupo.SuspendLayout();
            SuspendLayout();
            // 
            // grupo
            // 
            grupo.Controls.Add(botaoParar);
            grupo.Controls.Add(botaoIniciar);
            grupo.Location = new System.Drawing.Point(0, 0);
            grupo.Name = b.af.랭();
            grupo.Size = new System.Drawing.Size(666, 64);
            grupo.TabIndex = 1;
            grupo.TabStop = false;
            grupo.Text = b.af.러랩();
            // 
            // botaoParar
            // 
            botaoParar.Enabled = false;
            botaoParar.Location = new System.Drawing.Point(108, 28);
            botaoParar.Name = b.af.러랍();
            botaoParar.Size = new System.Drawing.Size(75, 23);
            botaoParar.TabIndex = 3;
            botaoParar.Text = b.af.러람();
            botaoParar.UseVisualStyleBackColor = true;
            botaoParar.Click += new System.EventHandler(botaoParar_Click);
            // 
            // botaoIniciar
            // 
            botaoIniciar.Enabled = false;
            botaoIniciar.Location = new System.Drawing.Point(27, 28);
            botaoIniciar.Name = b.af.러랺();
            botaoIniciar.Size = new System.Drawing.Size(75, 23);
            botaoIniciar.TabIndex = 2;
            botaoIniciar.Text = b.af.러렂();
            botaoIniciar.UseVisualStyleBackColor = true;
            botaoIniciar.Click += new System.EventHandler(botaoIniciar_Click);
            // 
            // UCProcessamento
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grupo);
            Name = b.af.러렅();
            Size = new System.Drawing.Size(666, 64);
            grupo.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

    }
}
