/*
 * Shows a read-only four-column grid (date, key, code, description) bound to a DataTable the
 * caller supplies, and builds a query with a filter value embedded twice. SetFilter must come
 * before Initialize, which builds the query once. GetQuery returns that query, and SetDataSource
 * binds the rows.
 */
using b;
using 랫;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace 랫
{
	public class InvoiceGridControl : UserControl
	{
		public InvoiceGridControl()
		{
			this.InitializeComponent();
		}

		private void BuildQuery()
		{
			this.query = af.랕랧() + this.filterValue + af.랕럅() + this.filterValue + af.랕럺();
		}

		protected void Grid_CellFormatting(object a, DataGridViewCellFormattingEventArgs c)
		{
			if (((DataGridView)a).Rows.Count <= 0)
			{
				return;
			}
			if (c.Value == null)
			{
				return;
			}
			// The key column is the one named af.랕럏(), so its 44-character values are shown
			// through UtilsCW.formatarChaveNFe. Other lengths and other columns keep their stored
			// text.
			if (this.grid.Columns[c.ColumnIndex].Name == af.랕럏() && c.Value.ToString().Length == 44)
			{
				c.Value = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.formatarChaveNFe(c.Value.ToString());
			}
		}

		public void Initialize()
		{
			// Turned off so that binding shows only the four designer columns, each matched to a
			// table column by its DataPropertyName.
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

		public void SetFilter(string a)
		{
			this.filterValue = a;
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
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			this.grid = new DataGridView();
			this.dateColumn = new DataGridViewTextBoxColumn();
			this.keyColumn = new DataGridViewTextBoxColumn();
			this.codeColumn = new DataGridViewTextBoxColumn();
			this.descriptionColumn = new DataGridViewTextBoxColumn();
			((ISupportInitialize)this.grid).BeginInit();
			base.SuspendLayout();
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BackgroundColor = SystemColors.Control;
			this.grid.BorderStyle = BorderStyle.Fixed3D;
			this.grid.CellBorderStyle = DataGridViewCellBorderStyle.RaisedVertical;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.grid.Columns.AddRange(new DataGridViewColumn[]
			{
				this.dateColumn,
				this.keyColumn,
				this.codeColumn,
				this.descriptionColumn
			});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font(af.랹럙(), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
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
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.grid.RowHeadersVisible = false;
			this.grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.grid.Size = new Size(843, 544);
			this.grid.TabIndex = 4;
			this.dateColumn.DataPropertyName = af.랕랊();
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = SystemColors.ButtonFace;
			dataGridViewCellStyle4.Format = af.랕랮();
			this.dateColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.dateColumn.HeaderText = af.랕랲();
			this.dateColumn.Name = af.랕럛();
			this.dateColumn.ReadOnly = true;
			this.dateColumn.Resizable = DataGridViewTriState.False;
			this.dateColumn.Width = 120;
			this.keyColumn.DataPropertyName = af.랕럮();
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = SystemColors.ButtonFace;
			dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
			this.keyColumn.DefaultCellStyle = dataGridViewCellStyle5;
			this.keyColumn.HeaderText = af.랕량();
			this.keyColumn.Name = af.랕럏();
			this.keyColumn.ReadOnly = true;
			this.keyColumn.Width = 350;
			this.codeColumn.DataPropertyName = af.랕럡();
			dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.BackColor = SystemColors.ButtonFace;
			this.codeColumn.DefaultCellStyle = dataGridViewCellStyle6;
			this.codeColumn.HeaderText = af.랕랚();
			this.codeColumn.Name = af.랕럤();
			this.codeColumn.ReadOnly = true;
			this.codeColumn.Resizable = DataGridViewTriState.False;
			this.codeColumn.Width = 50;
			this.descriptionColumn.DataPropertyName = af.랕랢();
			dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = SystemColors.ButtonFace;
			dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
			this.descriptionColumn.DefaultCellStyle = dataGridViewCellStyle7;
			this.descriptionColumn.HeaderText = af.랕랤();
			this.descriptionColumn.Name = af.랕럗();
			this.descriptionColumn.ReadOnly = true;
			this.descriptionColumn.Width = 320;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.grid);
			base.Name = af.랕랺();
			base.Size = new Size(843, 544);
			((ISupportInitialize)this.grid).EndInit();
			base.ResumeLayout(false);
		}

		private string query;

		private string filterValue;

		private IContainer components;

		private DataGridView grid;

		private DataGridViewTextBoxColumn dateColumn;

		private DataGridViewTextBoxColumn keyColumn;

		private DataGridViewTextBoxColumn codeColumn;

		private DataGridViewTextBoxColumn descriptionColumn;
	}
}
