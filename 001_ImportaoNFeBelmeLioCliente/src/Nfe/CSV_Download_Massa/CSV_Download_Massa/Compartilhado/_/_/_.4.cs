/*
 * A time-window panel with two radio choices: any time, or an interval set by a start and an end
 * picker. Choosing the interval enables both pickers, and leaving it resets them to
 * DateTimePicker.MinimumDateTime. ObterModo turns the radio state into one of two mode strings,
 * and Preencher does the reverse, setting the radios and pickers from a stored mode and times.
 */
namespace 랫 {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UCHorario : 럜 {

        #region Campos
        private const string ModoI = "I";
        private const string ModoD = "D";
        private IContainer components;
        private System.Windows.Forms.GroupBox grupo;
        private System.Windows.Forms.Label lblAte;
        public System.Windows.Forms.DateTimePicker dtpFim;
        public System.Windows.Forms.DateTimePicker dtpInicio;
        private System.Windows.Forms.RadioButton rbIntervalo;
        private System.Windows.Forms.RadioButton rbQualquerHorario;
        #endregion

        #region Construtores
        public UCHorario() {
            InitializeComponent();
            랫(this);
        }

        #endregion

        #region Métodos
        /// <summary>
        /// Runs both when the interval radio is checked and when it is unchecked, because picking
        /// the other radio unchecks this one. The pickers follow its state and are reset when it
        /// turns off.
        /// </summary>
        private void rbIntervalo_CheckedChanged(object sender, EventArgs e) {
            dtpInicio.Enabled = rbIntervalo.Checked;
            dtpFim.Enabled = rbIntervalo.Checked;
            if (!rbIntervalo.Checked)
                LimparHorarios();
        }

        /// <summary>
        /// MinimumDateTime is the lowest value the picker accepts, 1753-01-01, the same value
        /// InitializeComponent gives both pickers. It serves as the empty value here.
        /// </summary>
        private void LimparHorarios() {
            dtpInicio.Value = DateTimePicker.MinimumDateTime;
            dtpFim.Value = DateTimePicker.MinimumDateTime;
        }

        public System.Windows.Forms.DateTimePicker ObterInicio() {
            return dtpInicio;
        }

        public System.Windows.Forms.DateTimePicker ObterFim() {
            return dtpFim;
        }

        public System.Windows.Forms.RadioButton ObterRadioIntervalo() {
            return rbIntervalo;
        }

        /// <summary>
        /// Any state other than the any-time radio being checked returns the interval mode string.
        /// </summary>
        public String ObterModo() {
            string modo;
            if (rbQualquerHorario.Checked)
                modo = b.af.러럒();
            else
                modo = b.af.럏랤();
            return modo;
        }

        public override void 랫() {
            LimparHorarios();
            랕(this);
        }

        /// <summary>
        /// A null modo falls back to the any-time mode. A string that matches neither mode leaves
        /// the radios and enabled flags as they were, yet the times are still written. Moving off
        /// the interval radio raises rbIntervalo_CheckedChanged, which would reset the pickers, so
        /// inicio and fim are written last to keep them. Both must lie within the picker's range or
        /// the assignment throws.
        /// </summary>
        public void Preencher(string modo, DateTime inicio, DateTime fim) {
            럊(this);
            if (modo == null)
                modo = b.af.러럒();

            if (modo == b.af.러럒()) {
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
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            grupo = new System.Windows.Forms.GroupBox();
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
            grupo.Controls.Add(lblAte);
            grupo.Controls.Add(dtpFim);
            grupo.Controls.Add(dtpInicio);
            grupo.Controls.Add(rbIntervalo);
            grupo.Controls.Add(rbQualquerHorario);
            grupo.Location = new System.Drawing.Point(0, 0);
            grupo.Name = b.af.랭();
            grupo.Size = new System.Drawing.Size(666, 81);
            grupo.TabIndex = 2;
            grupo.TabStop = false;
            grupo.Text = b.af.러럭();
            // 
            // lblAte
            // 
            lblAte.AutoSize = true;
            lblAte.Location = new System.Drawing.Point(210, 47);
            lblAte.Name = b.af.랩();
            lblAte.Size = new System.Drawing.Size(22, 13);
            lblAte.TabIndex = 5;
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
            dtpFim.TabIndex = 4;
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
            dtpInicio.TabIndex = 2;
            dtpInicio.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // rbIntervalo
            // 
            rbIntervalo.AutoSize = true;
            rbIntervalo.Location = new System.Drawing.Point(25, 43);
            rbIntervalo.Name = b.af.러랲();
            rbIntervalo.Size = new System.Drawing.Size(114, 17);
            rbIntervalo.TabIndex = 1;
            rbIntervalo.Text = b.af.러럛();
            rbIntervalo.UseVisualStyleBackColor = true;
            rbIntervalo.CheckedChanged += new System.EventHandler(rbIntervalo_CheckedChanged);
            // 
            // rbQualquerHorario
            // 
            rbQualquerHorario.AutoSize = true;
            rbQualquerHorario.Checked = true;
            rbQualquerHorario.Location = new System.Drawing.Point(25, 20);
            rbQualquerHorario.Name = b.af.러레();
            rbQualquerHorario.Size = new System.Drawing.Size(136, 17);
            rbQualquerHorario.TabIndex = 0;
            rbQualquerHorario.TabStop = true;
            rbQualquerHorario.Text = b.af.러랿();
            rbQualquerHorario.UseVisualStyleBackColor = true;
            // 
            // UCHorario
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grupo);
            Name = b.af.러럃();
            Size = new System.Drawing.Size(667, 83);
            grupo.ResumeLayout(false);
            grupo.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

    }
}
