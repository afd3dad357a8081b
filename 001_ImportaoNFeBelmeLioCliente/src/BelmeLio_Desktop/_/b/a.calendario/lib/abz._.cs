/*
 * Hosts a read-only, fill-docked grid of type 람 with a key column and a text column inside a
 * control derived from 랊. The four-argument 랫 stores a query text, two dates and an integer in
 * inherited members and passes the key column to the base 랫. The parameterless 랫 reads those
 * stored values back to build 랹럴, so it reflects them only after the four-argument call.
 * 랫(DataTable) binds the table to the grid through each column's DataPropertyName.
 */
namespace 랫
{
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Drawing;
    using System.Windows.Forms;

    public class 럩 : 랊
    {
        private IContainer components;
        private 람 grid;
        private DataGridViewTextBoxColumn keyColumn;
        private DataGridViewTextBoxColumn textColumn;

        public 럩()
        {
            this.InitializeComponent();
        }

        public void 랫()
        {
            // Each date is formatted with the pattern from af.럲() and wrapped on both sides by the
            // text from af.럋().
            string str = b.af.럋() + this.랹랭.ToString(b.af.럲()) + b.af.럋();
            string str2 = b.af.럋() + this.랹랻.ToString(b.af.럲()) + b.af.럋();
            string str3 = b.af.러럂();
            string str4 = "";
            // The static flag ah picks the pieces: when it is set, str3 keeps its first value and
            // str4 gets af.러럕(); otherwise both are replaced.
            if (global::랫.랫.ah)
            {
                str4 = b.af.러럕();
            }
            else
            {
                str3 = b.af.러럪();
                str4 = b.af.러랻();
            }
            // The fixed integers are turned into text with ToString, so -9 becomes "-9", and are
            // placed between af pieces after the query, the company integer and both wrapped
            // dates.
            this.랹럴 = b.af.럾럳() + str4 + b.af.럾럧() + this.랹럕 + b.af.럾럓() + 1.ToString() + b.af.럾렀() + this.랹럢.ToString() + b.af.러럄() + str3 + b.af.러랛() + str + b.af.러럄() + str3 + b.af.러럝() + str2 + b.af.럾럒() + (-9).ToString() + b.af.럾럭() + 2.ToString() + b.af.럾레() + 3.ToString() + b.af.럾레() + (-5).ToString() + b.af.럾레() + (-6).ToString() + b.af.럾레() + (-7).ToString() + b.af.럾랿() + 6.ToString() + b.af.럾럃() + (-10).ToString() + b.af.럾레() + (-3).ToString() + b.af.럾럈();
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
            // The key column goes by reference, so the base 랫 can read or replace this field.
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
        /// The columns take 350 + 467 (0x1d3) = 817 pixels, which is more than the 709-pixel
        /// (0x2c5) width, so at that size the grid needs a horizontal scroll bar.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            this.grid = new 람();
            this.keyColumn = new DataGridViewTextBoxColumn();
            this.textColumn = new DataGridViewTextBoxColumn();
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
            style.Font = new Font(b.af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = style;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.keyColumn, this.textColumn });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font(b.af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = style2;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = b.af.랹랜();
            this.grid.ReadOnly = true;
            this.grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font(b.af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = style3;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.grid.Size = new System.Drawing.Size(0x2c5, 0x190);
            this.grid.TabIndex = 2;
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.랫);
            this.keyColumn.DataPropertyName = b.af.러랐();
            style4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style4.BackColor = SystemColors.ButtonFace;
            style4.WrapMode = DataGridViewTriState.False;
            this.keyColumn.DefaultCellStyle = style4;
            this.keyColumn.HeaderText = b.af.랕렉();
            this.keyColumn.Name = b.af.랕럏();
            this.keyColumn.ReadOnly = true;
            this.keyColumn.Width = 350;
            this.textColumn.DataPropertyName = b.af.럾랱();
            style5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style5.BackColor = SystemColors.ButtonFace;
            style5.WrapMode = DataGridViewTriState.False;
            this.textColumn.DefaultCellStyle = style5;
            this.textColumn.HeaderText = b.af.럾랤();
            this.textColumn.Name = b.af.럾랪();
            this.textColumn.ReadOnly = true;
            this.textColumn.Width = 0x1d3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.grid);
            base.Name = b.af.럾럵();
            base.Size = new System.Drawing.Size(0x2c5, 0x190);
            ((ISupportInitialize)this.grid).EndInit();
            base.ResumeLayout(false);
        }
    }
}
