/*
 * Grid of rows with status, code, name and inscrição, two button columns and two hidden bound
 * columns. Callers first call 렁() to turn off column auto-generation and pick one of two query
 * texts, which 럜() returns, then bind a DataTable with 랫(DataTable). After binding, each status
 * cell is colored from its row's colPendencias value, and clicks in the button columns raise 랹럀 or
 * 랹랶.
 */
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace 랫
{
    public class 럺 : UserControl
    {
        private string consulta;

        /// <summary>
        /// These indexes follow the Columns.AddRange order in InitializeComponent: 3 is
        /// colInscricao and 7 is colCodigoUF. The click handler, ColorirStatus and 러 use literal 0,
        /// 4, 5 and 6 instead, so both must change together if columns move.
        /// </summary>
        private const int ColunaStatus = 0;

        private const int ColunaCodigo = 1;

        private const int ColunaNome = 2;

        private const int ColunaPrimeiroBotao = 4;

        private const int ColunaSegundoBotao = 5;

        private const int ColunaPendencias = 6;

        public EventHandler 랹럀;

        public EventHandler 랹랶;

        private IContainer components;

        private 람 dgvNotas;

        private DataGridViewTextBoxColumn colStatus;

        private DataGridViewTextBoxColumn colCodigo;

        private DataGridViewTextBoxColumn colNome;

        private DataGridViewTextBoxColumn colInscricao;

        private DataGridViewButtonColumn colPrimeiroBotao;

        private DataGridViewButtonColumn colSegundoBotao;

        private DataGridViewTextBoxColumn colPendencias;

        private DataGridViewTextBoxColumn colCodigoUF;

        public int 랫()
        {
            return ColunaCodigo;
        }

        public int 랹()
        {
            return ColunaNome;
        }

        public 럺()
        {
            InitializeComponent();
        }

        private void DefinirConsultaPrincipal()
        {
            consulta = b.af.럊랓();
        }

        private void DefinirConsultaSecundaria()
        {
            consulta = b.af.럊럠();
        }

        /// <summary>
        /// Must run before 랫(DataTable). With AutoGenerateColumns off, only the designer columns
        /// appear, and they take their values from DataTable columns through DataPropertyName.
        /// </summary>
        public void 렁()
        {
            dgvNotas.AutoGenerateColumns = false;
            if (global::랫.랫.ah)
            {
                DefinirConsultaPrincipal();
            }
            else
            {
                DefinirConsultaSecundaria();
            }
        }

        public void 랫(DataTable tabela)
        {
            dgvNotas.DataSource = tabela;
        }

        public string 럜()
        {
            return consulta;
        }

        public DataGridView 럏()
        {
            return dgvNotas;
        }

        /// <summary>
        /// An out-of-range row or column returns null instead of throwing, so null can mean either
        /// a bad index or a null cell value.
        /// </summary>
        public object 랫(int coluna, int linha)
        {
            if (linha < 0 || linha >= dgvNotas.Rows.Count || coluna < 0 || coluna >= dgvNotas.Columns.Count)
            {
                return null;
            }
            return dgvNotas[coluna, linha].Value;
        }

        private void dgvNotas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (e.RowIndex >= 0 && e.RowIndex < dataGridView.Rows.Count)
            {
                // The column comes from CurrentCell, not e.ColumnIndex. Header clicks are filtered
                // out above by RowIndex, and e is forwarded so subscribers can read the row.
                int columnIndex = dataGridView.CurrentCell.ColumnIndex;
                switch (columnIndex)
                {
                    case 4:
                        if (this.랹럀 != null)
                        {
                            this.랹럀(this, e);
                        }
                        break;
                    case 5:
                        if (this.랹랶 != null)
                        {
                            this.랹랶(this, e);
                        }
                        break;
                }
            }
        }

        private void dgvNotas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // Only colInscricao values of 11 or 14 characters are masked. The UF code comes from
            // the hidden colCodigoUF cell of the same row, and a null there converts to 0.
            if (dataGridView.Rows.Count > 0 && e.Value != null && dgvNotas.Columns[e.ColumnIndex].Name == b.af.럊럷() && (e.Value.ToString().Length == 14 || e.Value.ToString().Length == 11))
            {
                int codigoUF = Convert.ToInt32(dataGridView.Rows[e.RowIndex].Cells[b.af.럊랏()].Value);
                e.Value = UtilsCW.getInscricaoComMascara(e.Value.ToString(), codigoUF);
            }
        }

        private void dgvNotas_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (((DataGridView)sender).Rows.Count > 0)
            {
                this.ColorirStatus();
            }
        }

        /// <summary>
        /// colPendencias above 0 turns the status text red, while 0, negatives or null turn it
        /// lime; for example, 2 gives red. The selection text color is set to match, so a selected
        /// cell keeps its color.
        /// </summary>
        private void ColorirStatus()
        {
            foreach (DataGridViewRow row in (IEnumerable)dgvNotas.Rows)
            {
                if (Convert.ToInt32(row.Cells[6].Value) > 0)
                {
                    row.Cells[0].Style.ForeColor = Color.Red;
                    row.Cells[0].Style.SelectionForeColor = row.Cells[0].Style.ForeColor;
                }
                else
                {
                    row.Cells[0].Style.ForeColor = Color.Lime;
                    row.Cells[0].Style.SelectionForeColor = row.Cells[0].Style.ForeColor;
                }
            }
        }

        /// <summary>
        /// Uses the same test as ColorirStatus: returns true at the first row with colPendencias
        /// above 0, and false for an empty grid.
        /// </summary>
        public bool 러()
        {
            foreach (object row in (IEnumerable)dgvNotas.Rows)
            {
                if (Convert.ToInt32(((DataGridViewRow)row).Cells[6].Value) > 0)
                {
                    return true;
                }
            }
            return false;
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
        /// Button cells are unbound and show the fixed text af.럊랽() in every row. Selection colors
        /// equal the normal colors, so selecting a cell does not change its background.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            dgvNotas = new 람();
            colStatus = new DataGridViewTextBoxColumn();
            colCodigo = new DataGridViewTextBoxColumn();
            colNome = new DataGridViewTextBoxColumn();
            colInscricao = new DataGridViewTextBoxColumn();
            colPrimeiroBotao = new DataGridViewButtonColumn();
            colSegundoBotao = new DataGridViewButtonColumn();
            colPendencias = new DataGridViewTextBoxColumn();
            colCodigoUF = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dgvNotas).BeginInit();
            SuspendLayout();
            dgvNotas.AllowUserToAddRows = false;
            dgvNotas.AllowUserToDeleteRows = false;
            dgvNotas.AllowUserToOrderColumns = true;
            dgvNotas.AllowUserToResizeRows = false;
            dgvNotas.BackgroundColor = SystemColors.ButtonFace;
            dgvNotas.BorderStyle = BorderStyle.Fixed3D;
            dgvNotas.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font(b.af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgvNotas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvNotas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvNotas.Columns.AddRange(new DataGridViewColumn[] { colStatus, colCodigo, colNome, colInscricao, colPrimeiroBotao, colSegundoBotao, colPendencias, colCodigoUF });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font(b.af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvNotas.DefaultCellStyle = dataGridViewCellStyle2;
            dgvNotas.Dock = DockStyle.Fill;
            dgvNotas.Location = new Point(0, 0);
            dgvNotas.MultiSelect = false;
            dgvNotas.Name = b.af.랹랜();
            dgvNotas.ReadOnly = true;
            dgvNotas.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font(b.af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dgvNotas.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvNotas.RowHeadersVisible = false;
            dgvNotas.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvNotas.Size = new Size(664, 426);
            dgvNotas.TabIndex = 0;
            dgvNotas.CellContentClick += new DataGridViewCellEventHandler(dgvNotas_CellContentClick);
            dgvNotas.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvNotas_CellFormatting);
            dgvNotas.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgvNotas_DataBindingComplete);
            colStatus.DataPropertyName = b.af.럊램();
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new Font(b.af.럊럴(), 8.25f);
            colStatus.DefaultCellStyle = dataGridViewCellStyle4;
            colStatus.FillWeight = 36.75214f;
            colStatus.HeaderText = b.af.럊럕();
            colStatus.Name = b.af.럊랭();
            colStatus.ReadOnly = true;
            colStatus.Resizable = DataGridViewTriState.False;
            colStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            colStatus.Width = 50;
            colCodigo.DataPropertyName = b.af.럊랻();
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            colCodigo.DefaultCellStyle = dataGridViewCellStyle5;
            colCodigo.FillWeight = 97.45693f;
            colCodigo.HeaderText = b.af.럊랒();
            colCodigo.Name = b.af.럊럢();
            colCodigo.ReadOnly = true;
            colCodigo.Resizable = DataGridViewTriState.False;
            colCodigo.Width = 70;
            colNome.DataPropertyName = b.af.럊랳();
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            colNome.DefaultCellStyle = dataGridViewCellStyle6;
            colNome.FillWeight = 103.7327f;
            colNome.HeaderText = b.af.럊럀();
            colNome.Name = b.af.럊럁();
            colNome.ReadOnly = true;
            colNome.Width = 282;
            colInscricao.DataPropertyName = b.af.럊랝();
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colInscricao.DefaultCellStyle = dataGridViewCellStyle7;
            colInscricao.FillWeight = 124.7136f;
            colInscricao.HeaderText = b.af.럊렄();
            colInscricao.Name = b.af.럊럷();
            colInscricao.ReadOnly = true;
            colInscricao.Resizable = DataGridViewTriState.False;
            colInscricao.Width = 140;
            colPrimeiroBotao.FillWeight = 133.316f;
            colPrimeiroBotao.HeaderText = b.af.럊럻();
            colPrimeiroBotao.Name = b.af.럊랰();
            colPrimeiroBotao.ReadOnly = true;
            colPrimeiroBotao.Resizable = DataGridViewTriState.False;
            colPrimeiroBotao.Text = b.af.럊랽();
            colPrimeiroBotao.UseColumnTextForButtonValue = true;
            colPrimeiroBotao.Width = 60;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            colSegundoBotao.DefaultCellStyle = dataGridViewCellStyle8;
            colSegundoBotao.FillWeight = 104.0287f;
            colSegundoBotao.HeaderText = b.af.랕랫();
            colSegundoBotao.Name = b.af.랕랹();
            colSegundoBotao.ReadOnly = true;
            colSegundoBotao.Resizable = DataGridViewTriState.False;
            colSegundoBotao.Text = b.af.럊랽();
            colSegundoBotao.UseColumnTextForButtonValue = true;
            colSegundoBotao.Width = 60;
            colPendencias.DataPropertyName = b.af.랕럊();
            colPendencias.HeaderText = b.af.랕랕();
            colPendencias.Name = b.af.랕렁();
            colPendencias.ReadOnly = true;
            colPendencias.Resizable = DataGridViewTriState.False;
            colPendencias.Visible = false;
            colCodigoUF.DataPropertyName = b.af.럊랋();
            colCodigoUF.HeaderText = b.af.럊랑();
            colCodigoUF.Name = b.af.럊랏();
            colCodigoUF.ReadOnly = true;
            colCodigoUF.Resizable = DataGridViewTriState.False;
            colCodigoUF.Visible = false;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(dgvNotas);
            Name = b.af.랕럜();
            Size = new Size(664, 426);
            ((ISupportInitialize)dgvNotas).EndInit();
            ResumeLayout(false);
        }
    }
}
