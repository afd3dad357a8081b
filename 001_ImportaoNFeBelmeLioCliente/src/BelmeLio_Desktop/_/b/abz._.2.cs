/*
 * Shows a read-only grid of type 람 with a key column and two date columns in a control derived
 * from 랊. Both date columns use the format from af.랤(). The four-argument 랫 stores a query text,
 * two dates and an integer and then hands the key column by reference to the base 랫. The
 * parameterless 랫 builds 랹럴 from those stored values, so it must follow that call.
 */
namespace 랫
{
    using b;
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Drawing;
    using System.Windows.Forms;

    public class 랠 : 랊
    {
        private IContainer components;
        private 람 grid;
        private DataGridViewTextBoxColumn keyColumn;
        private DataGridViewTextBoxColumn dateColumn;
        private DataGridViewTextBoxColumn secondDateColumn;

        public 랠()
        {
            this.InitializeComponent();
        }

        public void 랫()
        {
            string str = af.럋() + this.랹랭.ToString(af.럲()) + af.럋();
            string str2 = af.럋() + this.랹랻.ToString(af.럲()) + af.럋();
            string str3 = af.러럂();
            // Unlike 럩, only str3 depends on ah; when the flag is clear, str3 becomes af.러럪().
            if (!global::랫.랫.ah)
            {
                str3 = af.러럪();
            }
            // The fixed integers 2, 4, 140, 3 and -8 become text between af pieces around the
            // query, the company integer and the wrapped dates.
            this.랹럴 = af.러럲() + this.랹럕 + af.럾랍() + 2.ToString() + af.럾랩() + 4.ToString() + af.럾람() + this.랹럢.ToString() + af.러럄() + str3 + af.러랛() + str + af.러럄() + str3 + af.러럝() + str2 + af.럾랎() + 140.ToString() + af.럾럙() + 3.ToString() + af.럾랜() + (-8).ToString() + af.럾럔();
        }

        protected void 랫(object sender, DataGridViewCellFormattingEventArgs e)
        {
            base.랫(sender, e);
        }

        public void 랫(System.Data.DataTable dt)
        {
            this.grid.DataSource = dt;
        }

        public void 랫(string M_Query, DateTime 시작일, DateTime 종료일, int 회사코드)
        {
            this.랹럕 = M_Query;
            this.랹랭 = 시작일;
            this.랹랻 = 종료일;
            this.랹럢 = 회사코드;
            // Passing by reference lets the base 랫 read or replace this field.
            this.랫(ref this.keyColumn);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The date columns are fixed at 108 (0x6c) and 109 (0x6d) pixels and cannot be resized;
        /// together with the 600-pixel key column they need 817 pixels of the 709-pixel control.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            this.grid = new 람();
            this.keyColumn = new DataGridViewTextBoxColumn();
            this.dateColumn = new DataGridViewTextBoxColumn();
            this.secondDateColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.grid).BeginInit();
            base.SuspendLayout();
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BackgroundColor = SystemColors.Control;
            this.grid.BorderStyle = BorderStyle.Fixed3D;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = style;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.keyColumn, this.dateColumn, this.secondDateColumn });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = style2;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = af.랹랜();
            this.grid.ReadOnly = true;
            this.grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = style3;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.grid.Size = new Size(0x2c5, 0x190);
            this.grid.TabIndex = 4;
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.랫);
            this.keyColumn.DataPropertyName = af.러랐();
            style4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style4.BackColor = SystemColors.ButtonFace;
            style4.WrapMode = DataGridViewTriState.False;
            this.keyColumn.DefaultCellStyle = style4;
            this.keyColumn.HeaderText = af.랕렉();
            this.keyColumn.Name = af.랕럏();
            this.keyColumn.ReadOnly = true;
            this.keyColumn.Width = 600;
            this.dateColumn.DataPropertyName = af.러럷();
            style5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style5.BackColor = SystemColors.ButtonFace;
            style5.Format = af.랤();
            this.dateColumn.DefaultCellStyle = style5;
            this.dateColumn.HeaderText = af.러랏();
            this.dateColumn.Name = af.러랷();
            this.dateColumn.ReadOnly = true;
            this.dateColumn.Resizable = DataGridViewTriState.False;
            this.dateColumn.Width = 0x6c;
            this.secondDateColumn.DataPropertyName = af.러랒();
            style6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style6.BackColor = SystemColors.ButtonFace;
            style6.Format = af.랤();
            this.secondDateColumn.DefaultCellStyle = style6;
            this.secondDateColumn.HeaderText = af.러랦();
            this.secondDateColumn.Name = af.러럱();
            this.secondDateColumn.ReadOnly = true;
            this.secondDateColumn.Resizable = DataGridViewTriState.False;
            this.secondDateColumn.Width = 0x6d;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.grid);
            base.Name = af.럾럘();
            base.Size = new Size(0x2c5, 0x190);
            ((ISupportInitialize)this.grid).EndInit();
            base.ResumeLayout(false);
        }
    }
}
