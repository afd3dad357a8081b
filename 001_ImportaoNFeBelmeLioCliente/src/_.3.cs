/*
 * Shows a read-only, full-row-select date-and-message grid and builds a query limited to a cutoff
 * fifteen days before Initialize runs. The cutoff is fixed when the query is built, so GetQuery
 * keeps returning the same text until Initialize is called again.
 */
using b;
using 랫;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace 랫
{
	public class RecentMessageGridControl : UserControl
	{
		public RecentMessageGridControl()
		{
			this.InitializeComponent();
		}

		private void BuildQuery()
		{
			DateTime now = DateTime.Now;
			// For example, at 10:00 on the 20th the cutoff becomes 10:00 on the 5th of the same
			// month.
			now = now.AddDays(-15.0);
			string value = af.랕랴();
			string value2 = af.럋() + now.ToString(af.럲()) + af.럋();
			this.query = af.랕럔() + value + af.랕랔() + value2 + af.랕랎() + value;
			// This static flag picks which fragment-plus-cutoff piece is replaced, and the false
			// branch makes one more replacement.
			if (global::랫.랫.ah)
			{
				this.query = this.query.Replace(af.랕럙() + value, af.랿());
				return;
			}
			this.query = this.query.Replace(af.랕랜() + value, af.랿()).Replace(af.랕럘(), af.랕럳());
		}

		public void Initialize()
		{
			this.grid.AutoGenerateColumns = false;
			this.BuildQuery();
		}

		public void SetDataSource(DataTable a)
		{
			this.grid.DataSource = a;
		}

		public string GetQuery()
		{
			return this.query;
		}

		public DataGridView GetGrid()
		{
			return this.grid;
		}

		/// <summary>
		/// The DataGridView indexer takes the column first, so a is the column index and c the row
		/// index; indices out of range throw.
		/// </summary>
		public object GetCellValue(int a, int c)
		{
			return this.grid[a, c].Value;
		}

		protected override void Dispose(bool a)
		{
			if (a && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(a);
		}

		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			this.grid = new DataGridView();
			this.dateColumn = new DataGridViewTextBoxColumn();
			this.messageColumn = new DataGridViewTextBoxColumn();
			((ISupportInitialize)this.grid).BeginInit();
			base.SuspendLayout();
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BackgroundColor = SystemColors.ButtonFace;
			this.grid.BorderStyle = BorderStyle.Fixed3D;
			this.grid.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Control;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Columns.AddRange(new DataGridViewColumn[]
			{
				this.dateColumn,
				this.messageColumn
			});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = SystemColors.Control;
			dataGridViewCellStyle2.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.Window;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			this.grid.DefaultCellStyle = dataGridViewCellStyle2;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 0);
			this.grid.MultiSelect = false;
			this.grid.Name = af.랹랜();
			this.grid.ReadOnly = true;
			this.grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.grid.RowHeadersVisible = false;
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new Size(664, 426);
			this.grid.TabIndex = 0;
			this.dateColumn.DataPropertyName = af.랕럧();
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Format = af.랕럓();
			this.dateColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.dateColumn.FillWeight = 36.75214f;
			this.dateColumn.HeaderText = af.랕렀();
			this.dateColumn.Name = af.랕럛();
			this.dateColumn.ReadOnly = true;
			this.dateColumn.Resizable = DataGridViewTriState.False;
			this.dateColumn.Width = 120;
			this.messageColumn.DataPropertyName = af.랕렂();
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
			this.messageColumn.DefaultCellStyle = dataGridViewCellStyle5;
			this.messageColumn.FillWeight = 36.75214f;
			this.messageColumn.HeaderText = af.랕렅();
			this.messageColumn.Name = af.랕럫();
			this.messageColumn.ReadOnly = true;
			this.messageColumn.Width = 700;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoScroll = true;
			base.Controls.Add(this.grid);
			base.Name = af.랕럒();
			base.Size = new Size(664, 426);
			((ISupportInitialize)this.grid).EndInit();
			base.ResumeLayout(false);
		}

		private string query;

		private IContainer components;

		private DataGridView grid;

		private DataGridViewTextBoxColumn dateColumn;

		private DataGridViewTextBoxColumn messageColumn;
	}
}
