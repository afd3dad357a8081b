/*
 * A user control that shows tabular data in one read-only DataGridView docked to fill it. A nested
 * ColunasGrid collects column objects with header and cell alignment, and a DataTable supplies the
 * rows. Both are stored first, through DefinirColunas and DefinirDados, and then pushed into the
 * grid by ConfigurarGrid or CriarColunas and by AdicionarLinhas. Rows are copied by position from
 * each DataRow's ItemArray, so the table's column order has to match the order in which columns
 * were added to ColunasGrid. RecriarGrid rebuilds everything from the stored objects, and a
 * cell-formatting handler masks two named columns by value length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace 랫
{
    /// <summary>
    ///     Componente com uma datagrid configurada para exibir colunas e dados genéricos.
    /// </summary>
    public class BackgroundWorkerPersonalizado : 럜
    {
        /// <summary>
        /// Column source read by CriarColunas, so DefinirColunas must run before ConfigurarGrid or
        /// RecriarGrid.
        /// </summary>
        protected ColunasGrid colunasGrid;
        /// <summary>
        /// Last table passed to DefinirDados, directly or through CarregarDados. AdicionarLinhas
        /// and RecriarGrid read it again, so tables appended with AdicionarDados are not kept here.
        /// </summary>
        protected DataTable dadosGrid;
        /// <summary>
        /// Stays null until DefinirSqlCarregamento runs, and ObterSqlCarregamento returns it as it
        /// is.
        /// </summary>
        protected string sqlCarregamento;


        public BackgroundWorkerPersonalizado()
        {
            // Creates realDataGridView, which every other member assumes exists.
            InitializeComponent();
        }

        /// <summary>
        ///     Configura a aparência da datagrid a partir do controle pai e cria as colunas.
        /// </summary>
        public virtual void ConfigurarGrid()
        {
            // Needs the control to already sit in a container, since Parent is read here. Giving
            // the selection the same back color as the cells makes selected rows look unselected.
            realDataGridView.DefaultCellStyle.BackColor = Parent.BackColor;
            realDataGridView.RowsDefaultCellStyle.SelectionBackColor = Parent.BackColor;
            // Replaces the vertical-only scroll setting made in InitializeComponent.
            realDataGridView.ScrollBars = ScrollBars.Both;

            this.CriarColunas();
        }

        public void CarregarDados(DataTable dataTable)
        {
            // Stores the table and appends its rows without clearing the current rows or creating
            // columns, so call LimparLinhas first to replace content, and make sure the columns
            // already exist.
            this.DefinirDados(dataTable);

            this.AdicionarLinhas();
        }

        /// <summary>
        ///     Cria as colunas da Datagrid.
        /// </summary>
        protected void CriarColunas()
        {
            // The same column objects are added each time, and a WinForms column can belong to
            // only one grid. For that reason one ColunasGrid should feed one grid, and RecriarGrid
            // clears the columns before calling this again.
            for (var i = 0; i < colunasGrid.ObterColunas().Count; i++)
            {
                realDataGridView.Columns.Add(colunasGrid.ObterColunas()[i]);
            }

            // Runs after the loop because it only touches columns already in the grid.
            this.DesabilitarOrdenacao();
        }

        /// <summary>
        ///     Adiciona dados retornado em uma consulta ao BD, na Datagrid.
        /// </summary>
        protected void AdicionarLinhas()
        {
            foreach (DataRow row in dadosGrid.Rows)
            {
                // Values go in by position: with ItemArray {"A", 10}, the first grid column gets
                // "A" and the second gets 10, whatever the columns are named.
                realDataGridView.Rows.Add(row.ItemArray);
            }
        }

        /// <summary>
        ///     Adiciona dados retornado em uma consulta ao BD, na Datagrid.
        /// </summary>
        public void AdicionarDados(DataTable dataTable)
        {
            // Appends rows as AdicionarLinhas does but does not store the table, so a later
            // RecriarGrid shows only the dadosGrid rows.
            foreach (DataRow row in dataTable.Rows)
            {
                realDataGridView.Rows.Add(row.ItemArray);
            }
        }

        /// <summary>
        ///     Remove as linhas e colunas da grid e recria os dados.
        /// </summary>
        public void RecriarGrid()
        {
            // Rows are cleared before columns, and Refresh repaints the empty grid before columns
            // and rows are rebuilt from colunasGrid and dadosGrid.
            realDataGridView.Rows.Clear();
            realDataGridView.Columns.Clear();
            realDataGridView.Refresh();

            this.CriarColunas();
            this.AdicionarLinhas();
        }

        /// <summary>
        ///     Recebe uma nova fonte de informação para ser adicionada na Datagrid.
        /// </summary>
        /// <param name="dataTable"></param>
        public void DefinirDados(DataTable dataTable)
        {
            dadosGrid = dataTable;
        }

        /// <summary>
        ///     Recebe um objeto para tratar a lógica de criação de colunas na Datagrid.
        /// </summary>
        /// <param name="values"></param>
        public void DefinirColunas(ColunasGrid values)
        {
            colunasGrid = values;
        }

        /// <summary>
        ///     Remove as linhas da datagrid
        /// </summary>
        public void LimparLinhas()
        {
            // Keeps the columns and the stored dadosGrid, so RecriarGrid can restore the rows.
            realDataGridView.Rows.Clear();
            realDataGridView.Refresh();
        }

        /// <summary>
        ///     Trata o clique no conteúdo da célula da datagrid.
        /// </summary>
        protected virtual void realDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Hooked to CellContentClick in InitializeComponent. It is virtual, so a subclass can
            // replace this reaction, for example for button columns; the base only writes a text
            // to the console.
            Console.WriteLine(b.af.럹렁());
        }

        /// <summary>
        ///     Desabilitar a opção de "Order by" nas colunas da datagrid.
        /// </summary>
        private void DesabilitarOrdenacao()
        {
            // With sorting off, rows stay in the order they were added, so a row index passed to
            // ObterValor matches that order.
            for (var i = 0; i < realDataGridView.Columns.Count; i++)
            {
                realDataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        public object ObterValor(int coluna, int linha)
        {
            // The indexer takes the column first and then the row: ObterValor(2, 0) reads the
            // third column of the first row, and indexes out of range throw.
            return realDataGridView[coluna, linha].Value;
        }

        /// <summary>
        ///     Ação da grid para o carregamento inicial da classe chamada.
        /// </summary>
        public override void 랫()
        {
            // Override of the base hook that only clears rows, leaving the columns and the stored
            // data in place.
            this.LimparLinhas();
        }

        /// <summary>
        ///     Formata os valores das colunas de inscrição e de chave de acesso.
        /// </summary>
        protected void realDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Upper-casing the column name makes the comparison independent of the case used when
            // the column was created.
            var colname = realDataGridView.Columns[e.ColumnIndex].Name.ToUpper();

            if (colname == b.af.럘())
            {
                // Masking applies only to values of exactly 14 characters, and any other value is
                // shown unchanged. Only the displayed text changes; the cell value stays as
                // loaded.
                if (e.Value.ToString().Length == 14)
                {
                    e.Value = UtilsCW.getInscricaoComMascara(e.Value.ToString(), 1);
                }
            }
            else if (colname == b.af.랕렉())
            {
                // Same rule for this column, with a length of exactly 44 characters.
                if (e.Value.ToString().Length == 44)
                {
                    e.Value = UtilsCW.formatarChaveNFe(e.Value.ToString());
                }
            }
        }

        /// <summary>
        ///     Método para retornar a SQL de carregamanto
        /// </summary>
        /// <returns>String contendo o SQL</returns>
        public string ObterSqlCarregamento()
        {
            return sqlCarregamento;
        }

        public virtual void DefinirSqlCarregamento()
        {
            // Virtual, so a subclass can supply its own query; the base assigns a fixed text.
            sqlCarregamento = b.af.랿();
        }

        private IContainer components;
        /// <summary>
        /// Public, so owners and subclasses can reach the grid directly.
        /// </summary>
        public DataGridView realDataGridView;

        public void DefinirValores(string[] values)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid setup: read-only, single full-row selection, no row headers, no user adding,
        /// deleting or resizing, and docked to fill the control.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.realDataGridView = new DataGridView();
            ((ISupportInitialize)(this.realDataGridView)).BeginInit();
            this.SuspendLayout();
            //
            // realDataGridView
            //
            this.realDataGridView.AllowUserToAddRows = false;
            this.realDataGridView.AllowUserToDeleteRows = false;
            this.realDataGridView.AllowUserToResizeColumns = false;
            this.realDataGridView.AllowUserToResizeRows = false;
            this.realDataGridView.BackgroundColor = SystemColors.Control;
            this.realDataGridView.BorderStyle = BorderStyle.Fixed3D;
            this.realDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.realDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font(b.af.랹럙(), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.realDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.realDataGridView.Dock = DockStyle.Fill;
            this.realDataGridView.GridColor = Color.LightGray;
            this.realDataGridView.Location = new Point(0, 0);
            this.realDataGridView.MultiSelect = false;
            this.realDataGridView.Name = b.af.랹랜();
            this.realDataGridView.ReadOnly = true;
            this.realDataGridView.RowHeadersVisible = false;
            this.realDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.realDataGridView.ScrollBars = ScrollBars.Vertical;
            this.realDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.realDataGridView.Size = new Size(39, 40);
            this.realDataGridView.TabIndex = 0;
            this.realDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.realDataGridView_CellContentClick);
            //
            // BackgroundWorkerPersonalizado
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.realDataGridView);
            this.Name = b.af.럹럜();
            this.Size = new Size(39, 40);
            ((ISupportInitialize)(this.realDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builder for column definitions. Each Adicionar method creates one column, sets its
        /// title, name and width, applies the alignment codes and appends the column to colunas in
        /// call order.
        /// </summary>
        public class ColunasGrid
        {
            /// <summary>
            /// Alignment codes 1 to 3, exposed through Esquerda, Direita and Centro so callers can
            /// pass them to the Adicionar methods.
            /// </summary>
            private const int AlinhamentoEsquerda = 1;
            private const int AlinhamentoDireita = 2;
            private const int AlinhamentoCentro = 3;

            public int Esquerda
            {
                get { return AlinhamentoEsquerda; }
            }

            public int Direita
            {
                get { return AlinhamentoDireita; }
            }

            public int Centro
            {
                get { return AlinhamentoCentro; }
            }

            /// <summary>
            /// The order here is the order in which columns appear in the grid, and so the position
            /// where each ItemArray value lands.
            /// </summary>
            protected List<DataGridViewColumn> colunas = new List<DataGridViewColumn>();
            protected List<int> indicesBotoes = new List<int>();

            /// <summary>
            /// Any code other than 1, 2 or 3 matches no case and leaves the header alignment as it
            /// was.
            /// </summary>
            protected void AlinharCabecalho(DataGridViewColumn coluna, int alinhamento)
            {
                switch (alinhamento)
                {
                    case AlinhamentoEsquerda:
                        coluna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case AlinhamentoDireita:
                        coluna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case AlinhamentoCentro:
                        coluna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                }
            }


            /// <summary>
            /// Same mapping for the cell style: an unknown code leaves the cell alignment
            /// unchanged.
            /// </summary>
            protected void AlinharCelulas(DataGridViewColumn coluna, int alinhamento)
            {
                switch (alinhamento)
                {
                    case AlinhamentoEsquerda:
                        coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case AlinhamentoDireita:
                        coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case AlinhamentoCentro:
                        coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                }
            }

            public void AdicionarColunaTexto(string titulo, string nome, int largura, int alinhamentoCabecalho, int alinhamentoCelula)
            {
                var column = new DataGridViewTextBoxColumn();
                column.HeaderText = titulo;
                column.Name = nome;
                column.Width = largura;

                this.AlinharCabecalho(column, alinhamentoCabecalho);
                this.AlinharCelulas(column, alinhamentoCelula);

                colunas.Add(column);
            }

            /// <summary>
            /// Format is a .NET format string applied when cells are displayed; for example, "N2"
            /// shows 1234.5 as 1,234.50 under an en-US culture.
            /// </summary>
            public void AdicionarColunaTexto(string titulo, string nome, int largura, int alinhamentoCabecalho, string formato, int alinhamentoCelula)
            {
                var column = new DataGridViewTextBoxColumn();
                column.HeaderText = titulo;
                column.Name = nome;
                column.Width = largura;
                column.DefaultCellStyle.Format = formato;

                this.AlinharCabecalho(column, alinhamentoCabecalho);
                this.AlinharCelulas(column, alinhamentoCelula);

                this.AdicionarColuna(column);
            }

            /// <summary>
            /// With UseColumnTextForButtonValue, every button shows texto instead of the cell
            /// value. Only the header is aligned here.
            /// </summary>
            public void AdicionarColunaBotao(string titulo, string nome, string texto, int largura, int alinhamentoCabecalho)
            {
                var column = new DataGridViewButtonColumn();
                column.HeaderText = titulo;
                column.Name = nome;
                column.Text = texto;
                column.UseColumnTextForButtonValue = true;
                column.Width = largura;

                this.AlinharCabecalho(column, alinhamentoCabecalho);

                this.RegistrarBotao(column);

                this.AdicionarColuna(column);
            }

            /// <summary>
            /// Uses a 10-point font, and the selection text color depends on conectado.
            /// </summary>
            public void AdicionarColunaStatus(string titulo, string nome, int largura, int alinhamentoCabecalho, int alinhamentoCelula, bool conectado)
            {
                var column = new DataGridViewTextBoxColumn();
                column.HeaderText = titulo;
                column.Name = nome;
                column.Width = largura;
                column.DefaultCellStyle.Font = new System.Drawing.Font(b.af.럊럴(), 10F);
                if (conectado)
                {
                    column.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    column.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Lime;
                }

                this.AlinharCabecalho(column, alinhamentoCabecalho);
                this.AlinharCelulas(column, alinhamentoCelula);

                colunas.Add(column);
            }

            private void RegistrarBotao(DataGridViewButtonColumn coluna)
            {
                indicesBotoes.Add(coluna.Index);
            }

            private void AdicionarColuna(DataGridViewColumn coluna)
            {
                colunas.Add(coluna);
            }

            /// <summary>
            /// Returns the live list, so changes made through it reach the next CriarColunas.
            /// </summary>
            public List<DataGridViewColumn> ObterColunas()
            {
                return colunas;
            }
        }
    }
}
