/*
 * A modal picker that lists the given contador/cliente records in a grid and filters them as the
 * user types. The grid is bound through a BindingSource, and filtrar swaps the source's list
 * without touching the grid columns. Double-clicking a data row or pressing Enter in the grid
 * copies that row's code and name into the public properties and closes with OK. Escape closes
 * with Cancel and leaves the properties at their defaults, 0 and null.
 */
namespace ComunicadorWeb
{
    using ServicoComunicadorWeb.BancoCW;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class frm_selecaoContadorCliente : Form
    {
        /// <summary>
        /// The full list passed in. Filtering never changes it; each filter builds a new list from
        /// it.
        /// </summary>
        private List<DadosGEContadorCliente> ilstContadoresClientes;
        private IContainer components;
        private Label lblPesquisa;
        private TextBox txtPesquisa;
        private DataGridView dgvContadoresClientes;
        private DataGridViewTextBoxColumn colCodigo;
        private DataGridViewTextBoxColumn colNome;
        private Label lblQuantidade;
        /// <summary>
        /// Sits between the grid and the current filtered list, so filtrar only replaces its
        /// DataSource.
        /// </summary>
        private BindingSource ibsContadoresClientes = new BindingSource();

        public int iiCodigoSelecionado { get; private set; }

        public string isNomeSelecionado { get; private set; }

        public frm_selecaoContadorCliente(List<DadosGEContadorCliente> alstContadoresClientes)
        {
            this.InitializeComponent();
            this.ilstContadoresClientes = alstContadoresClientes;
            // The source is bound before the first filtrar call, so the grid shows the full list
            // as soon as the form opens.
            this.dgvContadoresClientes.DataSource = this.ibsContadoresClientes;
            this.filtrar();
        }

        /// <summary>
        /// The search text is trimmed, and blank text shows the whole list. Otherwise a row matches
        /// when its code, written as a number, contains the text, or its name contains it without
        /// regard to case. For example, "12" matches code 312 and also the name "Lote 12". The
        /// count label is then set from the list that is shown.
        /// </summary>
        private void filtrar()
        {
            string lsFiltro = this.txtPesquisa.Text.Trim();
            List<DadosGEContadorCliente> llstFiltrados;

            if (string.IsNullOrEmpty(lsFiltro))
                llstFiltrados = this.ilstContadoresClientes;
            else
                llstFiltrados = this.ilstContadoresClientes.Where(lContador => lContador.codigo.ToString().Contains(lsFiltro) || lContador.nome.IndexOf(lsFiltro, StringComparison.OrdinalIgnoreCase) >= 0).ToList();

            this.ibsContadoresClientes.DataSource = llstFiltrados;
            this.lblQuantidade.Text = "Quantidade: " + llstFiltrados.Count.ToString();
        }

        /// <summary>
        /// Does nothing when no row is current, for example when the filter leaves the grid empty.
        /// Otherwise it reads the bound record of the current row, converts its codigo to int, and
        /// closes with OK.
        /// </summary>
        private void selecionar()
        {
            if (this.dgvContadoresClientes.CurrentRow == null)
                return;

            DadosGEContadorCliente ldadosGEContadorCliente = (DadosGEContadorCliente)this.dgvContadoresClientes.CurrentRow.DataBoundItem;
            this.iiCodigoSelecionado = (int)ldadosGEContadorCliente.codigo;
            this.isNomeSelecionado = ldadosGEContadorCliente.nome;

            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            this.filtrar();
        }

        private void dgvContadoresClientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a column header gives RowIndex -1, so only data rows select.
            if (e.RowIndex >= 0)
                this.selecionar();
        }

        private void dgvContadoresClientes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled and suppresses it so the key is not processed further
                // after the selection.
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.selecionar();
            }
        }

        /// <summary>
        /// This handler fires even while the grid or text box has focus, because
        /// InitializeComponent sets KeyPreview to true.
        /// </summary>
        private void frm_selecaoContadorCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_selecaoContadorCliente));
            this.lblPesquisa = new Label();
            this.txtPesquisa = new TextBox();
            this.dgvContadoresClientes = new DataGridView();
            this.colCodigo = new DataGridViewTextBoxColumn();
            this.colNome = new DataGridViewTextBoxColumn();
            this.lblQuantidade = new Label();
            ((ISupportInitialize)this.dgvContadoresClientes).BeginInit();
            this.SuspendLayout();
            this.lblPesquisa.AutoSize = true;
            this.lblPesquisa.Location = new Point(12, 15);
            this.lblPesquisa.Name = "";
            this.lblPesquisa.Size = new Size(43, 13);
            this.lblPesquisa.TabIndex = 0;
            this.lblPesquisa.Text = "Pesquisa:";
            this.txtPesquisa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPesquisa.Location = new Point(70, 12);
            this.txtPesquisa.Name = "";
            this.txtPesquisa.Size = new Size(278, 20);
            this.txtPesquisa.TabIndex = 1;
            this.txtPesquisa.TextChanged += new EventHandler(this.txtPesquisa_TextChanged);
            this.dgvContadoresClientes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvContadoresClientes.AllowUserToAddRows = false;
            this.dgvContadoresClientes.AllowUserToDeleteRows = false;
            this.dgvContadoresClientes.AllowUserToResizeRows = false;
            this.dgvContadoresClientes.AutoGenerateColumns = false;
            this.dgvContadoresClientes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvContadoresClientes.Columns.AddRange(new DataGridViewColumn[] { this.colCodigo, this.colNome });
            this.dgvContadoresClientes.Location = new Point(12, 45);
            this.dgvContadoresClientes.MultiSelect = false;
            this.dgvContadoresClientes.Name = "";
            this.dgvContadoresClientes.ReadOnly = true;
            this.dgvContadoresClientes.RowHeadersWidth = 25;
            this.dgvContadoresClientes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvContadoresClientes.Size = new Size(336, 320);
            this.dgvContadoresClientes.TabIndex = 2;
            this.dgvContadoresClientes.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvContadoresClientes_CellDoubleClick);
            this.dgvContadoresClientes.KeyDown += new KeyEventHandler(this.dgvContadoresClientes_KeyDown);
            this.colCodigo.DataPropertyName = "codigo";
            this.colCodigo.HeaderText = "Código";
            this.colCodigo.Name = "";
            this.colCodigo.ReadOnly = true;
            this.colCodigo.Width = 70;
            this.colNome.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colNome.DataPropertyName = "nome";
            this.colNome.HeaderText = "Nome";
            this.colNome.Name = "";
            this.colNome.ReadOnly = true;
            this.lblQuantidade.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblQuantidade.AutoSize = true;
            this.lblQuantidade.Location = new Point(12, 375);
            this.lblQuantidade.Name = "";
            this.lblQuantidade.Size = new Size(97, 13);
            this.lblQuantidade.TabIndex = 3;
            this.lblQuantidade.Text = "";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 400);
            this.Controls.Add(this.lblPesquisa);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.dgvContadoresClientes);
            this.Controls.Add(this.lblQuantidade);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleção de contador";
            this.KeyDown += new KeyEventHandler(this.frm_selecaoContadorCliente_KeyDown);
            ((ISupportInitialize)this.dgvContadoresClientes).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
