/*
 * Read-only strip of labeled text boxes. 랫(UF, municipio, tiposOK) fills all three, and the
 * getters return the boxes themselves, so callers can change them after filling.
 */
using System.Windows.Forms;
using System.ComponentModel;
using b;

namespace 랫
{
    public class 럑 : 럜
    {
        private IContainer components;

        private Label lblUF;

        private TextBox txtUF;

        private TextBox txtMunicipio;

        private Label lblTiposOK;

        private TextBox txtTiposOK;

        public 럑()
        {
            InitializeComponent();
        }

        public void 랫(string UF, string municipio, string tiposOK)
        {
            txtUF.Text = UF;
            txtMunicipio.Text = municipio;
            txtTiposOK.Text = tiposOK;
        }

        public TextBox 랹()
        {
            return txtUF;
        }

        public TextBox 럊()
        {
            return txtMunicipio;
        }

        public TextBox 랕()
        {
            return txtTiposOK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The boxes are read-only, skipped by Tab, and placed at fixed x positions across an 860
        /// by 24 control.
        /// </summary>
        private void InitializeComponent()
        {
            lblUF = new Label();
            txtUF = new TextBox();
            txtMunicipio = new TextBox();
            lblTiposOK = new Label();
            txtTiposOK = new TextBox();
            SuspendLayout();
            lblUF.AutoSize = true;
            lblUF.Location = new System.Drawing.Point(4, 4);
            lblUF.Name = af.랩();
            lblUF.Size = new System.Drawing.Size(51, 13);
            lblUF.TabIndex = 0;
            lblUF.Text = af.러랶();
            txtUF.BackColor = System.Drawing.SystemColors.Control;
            txtUF.Location = new System.Drawing.Point(61, 0);
            txtUF.Name = af.러렄();
            txtUF.ReadOnly = true;
            txtUF.Size = new System.Drawing.Size(52, 20);
            txtUF.TabIndex = 1;
            txtUF.TabStop = false;
            txtUF.TextAlign = HorizontalAlignment.Right;
            txtMunicipio.BackColor = System.Drawing.SystemColors.Control;
            txtMunicipio.Location = new System.Drawing.Point(119, 0);
            txtMunicipio.Name = af.러럼();
            txtMunicipio.ReadOnly = true;
            txtMunicipio.Size = new System.Drawing.Size(529, 20);
            txtMunicipio.TabIndex = 2;
            txtMunicipio.TabStop = false;
            lblTiposOK.AutoSize = true;
            lblTiposOK.Location = new System.Drawing.Point(664, 4);
            lblTiposOK.Name = af.렂();
            lblTiposOK.Size = new System.Drawing.Size(53, 13);
            lblTiposOK.TabIndex = 3;
            lblTiposOK.Text = af.랜();
            txtTiposOK.BackColor = System.Drawing.SystemColors.Control;
            txtTiposOK.Location = new System.Drawing.Point(723, 0);
            txtTiposOK.Name = af.러런();
            txtTiposOK.ReadOnly = true;
            txtTiposOK.Size = new System.Drawing.Size(130, 20);
            txtTiposOK.TabIndex = 4;
            txtTiposOK.TabStop = false;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtTiposOK);
            Controls.Add(lblTiposOK);
            Controls.Add(txtMunicipio);
            Controls.Add(txtUF);
            Controls.Add(lblUF);
            Name = af.러랟();
            Size = new System.Drawing.Size(860, 24);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
