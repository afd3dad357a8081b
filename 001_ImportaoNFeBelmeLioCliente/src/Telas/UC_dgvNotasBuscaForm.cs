/*
 * Search grid that stores the caller's parameters in the base fields, retitles its first column
 * from the type, builds the query text from those fields when asked, and shows the DataTable it is
 * given. Call the setter before building the query, or the identifier becomes empty and both dates
 * are DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using b;

namespace 랫
{
    public class 럟 : 랊
    {
        private IContainer components;

        private 람 dgvNotas;

        private DataGridViewTextBoxColumn colMunDFesAutorizados;

        private DataGridViewTextBoxColumn colPrimeiraData;

        private DataGridViewTextBoxColumn colSegundaData;

        public 럟()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each date is formatted with af.럲() and wrapped on both sides by af.럋(). The af text
        /// chosen by ah comes before each date, and 랹럢 and the fixed numbers are inserted as
        /// decimal text.
        /// </summary>
        public void 랫()
        {
            string dataInicial = af.럋() + 랹랭.ToString(af.럲()) + af.럋();
            string dataFinal = af.럋() + 랹랻.ToString(af.럲()) + af.럋();
            string text = af.러럂();
            if (!global::랫.랫.ah)
            {
                text = af.러럪();
            }
            랹럴 = af.러럲() + 랹럕 + af.러럿() + 1.ToString() + af.러럞() + 랹럢.ToString() + af.러럄() + text + af.러랛() + dataInicial + af.러럄() + text + af.러럝() + dataFinal + af.러렆() + 140.ToString() + af.러랬() + 3.ToString() + af.러럨() + (-7).ToString() + af.러럌() + 6.ToString() + af.러략();
        }

        protected void 랫(object sender, DataGridViewCellFormattingEventArgs e)
        {
            base.랫(sender, e);
        }

        public void 랫(DataTable tabela)
        {
            dgvNotas.DataSource = tabela;
        }

        /// <summary>
        /// 랹럢 must be stored before the header call, because the base helper reads it to choose the
        /// column title.
        /// </summary>
        public void 랫(string identificador, DateTime inicio, DateTime fim, int tipo)
        {
            랹럕 = identificador;
            랹랭 = inicio;
            랹랻 = fim;
            랹럢 = tipo;
            this.랫(ref colMunDFesAutorizados);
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
        /// The first column is named af.랕럏(), the name the base formatter matches, so only that
        /// column gets the 44-character formatting. Both date columns use the format af.랤().
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            dgvNotas = new 람();
            colMunDFesAutorizados = new DataGridViewTextBoxColumn();
            colPrimeiraData = new DataGridViewTextBoxColumn();
            colSegundaData = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dgvNotas).BeginInit();
            SuspendLayout();
            dgvNotas.AllowUserToAddRows = false;
            dgvNotas.AllowUserToDeleteRows = false;
            dgvNotas.AllowUserToOrderColumns = true;
            dgvNotas.AllowUserToResizeRows = false;
            dgvNotas.BackgroundColor = SystemColors.Control;
            dgvNotas.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgvNotas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvNotas.Columns.AddRange(new DataGridViewColumn[] { colMunDFesAutorizados, colPrimeiraData, colSegundaData });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvNotas.DefaultCellStyle = dataGridViewCellStyle2;
            dgvNotas.Dock = DockStyle.Fill;
            dgvNotas.Location = new Point(0, 0);
            dgvNotas.MultiSelect = false;
            dgvNotas.Name = af.랹랜();
            dgvNotas.ReadOnly = true;
            dgvNotas.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dgvNotas.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvNotas.RowHeadersVisible = false;
            dgvNotas.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvNotas.Size = new Size(709, 400);
            dgvNotas.TabIndex = 0;
            dgvNotas.CellFormatting += new DataGridViewCellFormattingEventHandler(this.랫);
            colMunDFesAutorizados.DataPropertyName = af.러랐();
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.ButtonFace;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            colMunDFesAutorizados.DefaultCellStyle = dataGridViewCellStyle4;
            colMunDFesAutorizados.HeaderText = af.랕렉();
            colMunDFesAutorizados.Name = af.랕럏();
            colMunDFesAutorizados.ReadOnly = true;
            colMunDFesAutorizados.Width = 600;
            colPrimeiraData.DataPropertyName = af.러럷();
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = SystemColors.ButtonFace;
            dataGridViewCellStyle5.Format = af.랤();
            colPrimeiraData.DefaultCellStyle = dataGridViewCellStyle5;
            colPrimeiraData.HeaderText = af.러랏();
            colPrimeiraData.Name = af.러랷();
            colPrimeiraData.ReadOnly = true;
            colPrimeiraData.Resizable = DataGridViewTriState.False;
            colPrimeiraData.Width = 108;
            colSegundaData.DataPropertyName = af.러랒();
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = SystemColors.ButtonFace;
            dataGridViewCellStyle6.Format = af.랤();
            colSegundaData.DefaultCellStyle = dataGridViewCellStyle6;
            colSegundaData.HeaderText = af.러랦();
            colSegundaData.Name = af.러럱();
            colSegundaData.ReadOnly = true;
            colSegundaData.Resizable = DataGridViewTriState.False;
            colSegundaData.Width = 109;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dgvNotas);
            Name = af.러럀();
            Size = new Size(709, 400);
            ((ISupportInitialize)dgvNotas).EndInit();
            ResumeLayout(false);
        }
    }
}
