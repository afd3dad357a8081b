/*
 * A sending-schedule panel that pairs the any-time/interval choice with a destination text box.
 * The constructor's tipo picks a layout: 0 keeps the designer layout, 1 replaces the group title,
 * and 2 replaces the title, removes the destination row and shrinks the control to match.
 * Habilitar switches the panel through base-class calls and, when turning it on, brings the
 * pickers back in line with the radios. Preencher loads a stored mode, times and destination, and
 * ObterModo and the Obter accessors read them back.
 */
namespace 랫 {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UCEnvio : 럜 {

        #region Campos
        private const string TituloBoxe = "Envio de notas para o BOX-e";
        private const string TituloEscritorio = "Configuração de envio das notas para o Escritório";
        private const string ModoF = "F";
        private const string ModoD = "D";
        /// <summary>
        /// Holds the last value given to Habilitar and is read only inside that method.
        /// </summary>
        private bool habilitado;
        private IContainer components;
        private System.Windows.Forms.GroupBox grupo;
        private System.Windows.Forms.Label lblAte;
        public System.Windows.Forms.DateTimePicker dtpFim;
        public System.Windows.Forms.DateTimePicker dtpInicio;
        private System.Windows.Forms.RadioButton rbIntervalo;
        private System.Windows.Forms.RadioButton rbQualquerHorario;
        private System.Windows.Forms.TextBox txtDestino;
        private System.Windows.Forms.Label lblDestino;
        #endregion

        #region Construtores
        public UCEnvio(int tipo) {
            InitializeComponent();
            base.랫(this);
            // A tipo other than 1 or 2 matches no case and so behaves like 0, keeping the designer
            // title and the destination row.
            switch (tipo) {
                case 0:
                    break;
                case 1:
                    DefinirTitulo(grupo, b.af.러럈());
                    break;
                case 2:
                    DefinirTitulo(grupo, b.af.러랱());
                    RemoverControle(txtDestino);
                    RemoverControle(lblDestino);
                    // This runs after the removal but still uses the removed text box's height,
                    // which the removal does not change.
                    ReduzirAltura(txtDestino, grupo);
                    Refresh();
                    break;
            }
        }
        #endregion

        #region Métodos
        public System.Windows.Forms.DateTimePicker ObterInicio() {
            return dtpInicio;
        }

        public System.Windows.Forms.DateTimePicker ObterFim() {
            return dtpFim;
        }

        public System.Windows.Forms.RadioButton ObterRadioQualquerHorario() {
            return rbQualquerHorario;
        }

        public System.Windows.Forms.RadioButton ObterRadioIntervalo() {
            return rbIntervalo;
        }

        public bool QualquerHorarioSelecionado() {
            return rbQualquerHorario.Checked;
        }

        public bool IntervaloSelecionado() {
            return rbIntervalo.Checked;
        }

        public System.Windows.Forms.TextBox ObterDestino() {
            return txtDestino;
        }

        /// <summary>
        /// The any-time string here is 러럾, not the 러럒 that UCHorario uses, while the interval
        /// string 럏랤 is the same in both.
        /// </summary>
        public String ObterModo() {
            string modo;
            if (this.QualquerHorarioSelecionado())
                modo = b.af.러럾();
            else
                modo = b.af.럏랤();
            return modo;
        }

        private void DefinirTitulo(GroupBox grupoAlvo, string titulo) {
            grupoAlvo.Text = titulo;
        }

        private void RemoverControle(Control controle) {
            grupo.Controls.Remove(controle);
        }

        /// <summary>
        /// Shrinks this control by the height of controle, then gives the group the control's new
        /// height. With the designer sizes, the control goes from 118 to 118 − 20 = 98, and the
        /// group goes from 117 to 98.
        /// </summary>
        private void ReduzirAltura(Control controle, GroupBox grupoAlvo) {
            this.SetBounds(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height - controle.Bounds.Height);
            grupoAlvo.SetBounds(grupoAlvo.Bounds.X, grupoAlvo.Bounds.Y, grupoAlvo.Bounds.Width, this.Bounds.Height);
        }

        public override void 랫() {
            txtDestino.Text = string.Empty;
            LimparHorarios();
            랕(this);
        }

        private void LimparHorarios() {
            dtpInicio.Value = DateTimePicker.MinimumDateTime;
            dtpFim.Value = DateTimePicker.MinimumDateTime;
        }

        /// <summary>
        /// AtualizarHorarios runs after the base call, so the enabled state of the pickers is set
        /// from the interval radio last.
        /// </summary>
        public void Habilitar(bool valor) {
            habilitado = valor;
            if (habilitado) {
                base.럊();
                AtualizarHorarios();
            } else {
                base.랕();
            }
        }

        /// <summary>
        /// A null modo falls back to the any-time mode, and an unknown string leaves the radios
        /// untouched but still writes the times. The times are written after the radio change
        /// because moving off the interval radio raises rbIntervalo_CheckedChanged, which resets
        /// the pickers.
        /// </summary>
        public void Preencher(string modo, DateTime inicio, DateTime fim, string destino) {
            if (modo == null)
                modo = b.af.러럾();

            if (modo == b.af.러럾()) {
                rbQualquerHorario.Checked = true;
                dtpInicio.Enabled = false;
                dtpFim.Enabled = false;
            } else if (modo == b.af.럏랤()) {
                rbIntervalo.Checked = true;
                dtpInicio.Enabled = true;
                dtpFim.Enabled = true;
            }
            dtpInicio.Value = inicio;
            dtpFim.Value = fim;
            // When global::랫.랫.럾() is true, the destination box is disabled and destino is
            // ignored, so the box keeps whatever text it had.
            if (global::랫.랫.럾()) {
                txtDestino.Enabled = false;
            } else {
                txtDestino.Text = destino;
            }
        }

        private void rbIntervalo_CheckedChanged(object sender, EventArgs e) {
            AtualizarHorarios();
        }

        /// <summary>
        /// Used by both the radio handler and Habilitar, so both apply the same rule: the pickers
        /// can be edited only for an interval and are reset to MinimumDateTime otherwise.
        /// </summary>
        private void AtualizarHorarios() {
            dtpInicio.Enabled = rbIntervalo.Checked;
            dtpFim.Enabled = rbIntervalo.Checked;
            if (!rbIntervalo.Checked)
                LimparHorarios();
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
            txtDestino = new System.Windows.Forms.TextBox();
            lblDestino = new System.Windows.Forms.Label();
            lblAte = new System.Windows.Forms.Label();
            dtpFim = new System.Windows.Forms.DateTimePicker();
            dtpInicio = new System.Windows.Forms.DateTimePicker();
            rbIntervalo = new System.Windows.Forms.RadioButton();
            rbQualquerHorario = new System.Windows.Forms.RadioButton();
            grupo.SuspendLayout();
            SuspendLayout();
            // 
            // grupo
            // 
            grupo.Controls.Add(txtDestino);
            grupo.Controls.Add(lblDestino);
            grupo.Controls.Add(lblAte);
            grupo.Controls.Add(dtpFim);
            grupo.Controls.Add(dtpInicio);
            grupo.Controls.Add(rbIntervalo);
            grupo.Controls.Add(rbQualquerHorario);
            grupo.Location = new System.Drawing.Point(0, 0);
            grupo.Name = b.af.러럹();
            grupo.Size = new System.Drawing.Size(666, 117);
            grupo.TabIndex = 4;
            grupo.TabStop = false;
            grupo.Text = b.af.러랧();
            // 
            // txtDestino
            // 
            txtDestino.Enabled = false;
            txtDestino.Location = new System.Drawing.Point(117, 76);
            txtDestino.Name = b.af.러랪();
            txtDestino.Size = new System.Drawing.Size(528, 20);
            txtDestino.TabIndex = 8;
            // 
            // lblDestino
            // 
            lblDestino.AutoSize = true;
            lblDestino.Location = new System.Drawing.Point(22, 79);
            lblDestino.Name = b.af.러럵();
            lblDestino.Size = new System.Drawing.Size(89, 13);
            lblDestino.TabIndex = 7;
            lblDestino.Text = b.af.러럍();
            // 
            // lblAte
            // 
            lblAte.AutoSize = true;
            lblAte.Location = new System.Drawing.Point(210, 46);
            lblAte.Name = b.af.렂();
            lblAte.Size = new System.Drawing.Size(22, 13);
            lblAte.TabIndex = 6;
            lblAte.Text = b.af.러럅();
            // 
            // dtpFim
            // 
            dtpFim.CustomFormat = b.af.러럺();
            dtpFim.Enabled = false;
            dtpFim.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpFim.Location = new System.Drawing.Point(238, 43);
            dtpFim.Name = b.af.러랊();
            dtpFim.ShowUpDown = true;
            dtpFim.Size = new System.Drawing.Size(51, 20);
            dtpFim.TabIndex = 5;
            dtpFim.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // dtpInicio
            // 
            dtpInicio.CustomFormat = b.af.러럺();
            dtpInicio.Enabled = false;
            dtpInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpInicio.Location = new System.Drawing.Point(153, 43);
            dtpInicio.Name = b.af.러랮();
            dtpInicio.ShowUpDown = true;
            dtpInicio.Size = new System.Drawing.Size(51, 20);
            dtpInicio.TabIndex = 3;
            dtpInicio.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // rbIntervalo
            // 
            rbIntervalo.AutoSize = true;
            rbIntervalo.Enabled = false;
            rbIntervalo.Location = new System.Drawing.Point(25, 44);
            rbIntervalo.Name = b.af.러랲();
            rbIntervalo.Size = new System.Drawing.Size(114, 17);
            rbIntervalo.TabIndex = 1;
            rbIntervalo.Text = b.af.러럛();
            rbIntervalo.UseVisualStyleBackColor = true;
            rbIntervalo.CheckedChanged += new System.EventHandler(this.rbIntervalo_CheckedChanged);
            // 
            // rbQualquerHorario
            // 
            rbQualquerHorario.AutoSize = true;
            rbQualquerHorario.Checked = true;
            rbQualquerHorario.Location = new System.Drawing.Point(25, 20);
            rbQualquerHorario.Name = b.af.러럮();
            rbQualquerHorario.Size = new System.Drawing.Size(193, 17);
            rbQualquerHorario.TabIndex = 0;
            rbQualquerHorario.TabStop = true;
            rbQualquerHorario.Text = b.af.러량();
            rbQualquerHorario.UseVisualStyleBackColor = true;
            // 
            // UCEnvio
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grupo);
            Name = b.af.러래();
            Size = new System.Drawing.Size(667, 118);
            grupo.ResumeLayout(false);
            grupo.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
