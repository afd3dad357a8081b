/*
 * A user control that holds a drop-down list inside a group box and passes the list's selection
 * change on as its own SelecaoAlterada notification, so a host can react without wiring itself to
 * the inner ComboBox. ObterComboBox hands out the list itself so the caller can fill it and read
 * it.
 */
namespace 랫 {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UCSelecao : UserControl {

        /// <summary>
        /// This is a public delegate field, not an event, so any caller can replace it with = and
        /// drop earlier handlers; it stays null until something is assigned.
        /// </summary>
        public EventHandler SelecaoAlterada;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.GroupBox grupo;

        #region General
        public UCSelecao() {
            InitializeComponent();
        }

        /// <summary>
        /// The null check skips the call when no handler is set, and the sender passed on is this
        /// control, not the inner ComboBox.
        /// </summary>
        public void DispararSelecaoAlterada(EventArgs e) {
            if (SelecaoAlterada != null)
                SelecaoAlterada(this, e);
        }

        public ComboBox ObterComboBox() {
            return comboBox;
        }
        #endregion

        #region Interactions
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e) {
            DispararSelecaoAlterada(e);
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
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.grupo = new System.Windows.Forms.GroupBox();
            this.grupo.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(122, 25);
            this.comboBox.Name = b.af.럴();
            this.comboBox.Size = new System.Drawing.Size(145, 21);
            this.comboBox.TabIndex = 2;
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(16, 28);
            this.label.Name = b.af.랩();
            this.label.Size = new System.Drawing.Size(97, 13);
            this.label.TabIndex = 0;
            this.label.Text = b.af.럕();
            // 
            // grupo
            // 
            this.grupo.Controls.Add(this.comboBox);
            this.grupo.Controls.Add(this.label);
            this.grupo.Location = new System.Drawing.Point(0, 0);
            this.grupo.Name = b.af.랭();
            this.grupo.Size = new System.Drawing.Size(666, 68);
            this.grupo.TabIndex = 1;
            this.grupo.TabStop = false;
            this.grupo.Text = b.af.랻();
            // 
            // UCSelecao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grupo);
            this.Name = b.af.럢();
            this.Size = new System.Drawing.Size(667, 69);
            this.grupo.ResumeLayout(false);
            this.grupo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
