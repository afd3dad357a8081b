/*
 * Shows rows of a DataTable in a read-only grid whose columns come from a DataGridModelo. A caller
 * first fills a DataGridModelo with column definitions and passes it to setModelo, then calls
 * inicializarGrid to build the columns, and then inserirLinhasGrid or insertRow to add rows. The
 * model and the table are kept in fields so that recarregar can rebuild columns and rows from them
 * later. Rows are copied by position from DataRow.ItemArray, so the table's column order must
 * match the order in which columns were added to the model. Subclasses can override
 * inicializarGrid, onClicouEmAlgumaCelula and definirSQL to add their own behaviour.
 */
using System;
using System.Collections.Generic;
using ComunicadorWeb.Visual.UserControls;
using System.Windows.Forms;
using System.Data;
using ServicoComunicadorWeb.ComunicadorWeb;
using ComunicadorWeb.UserControles;

namespace ComunicadorWeb.ComunicadorWeb.UserControls
{
    public partial class DataGridGenerica : UserControlBase
    {
        #region Atributos
        /// <summary>
        /// Column definitions read by criarColunas; it must be set through setModelo before
        /// inicializarGrid or recarregar, which use it without a null check.
        /// </summary>
        protected DataGridModelo            iDataGridModelo;
        /// <summary>
        /// Last table passed to setDataTable; recarregar lists it again, so rows added only through
        /// insertRow are lost on reload.
        /// </summary>
        protected DataTable                 iDataTableDados;
        /// <summary>
        /// Query text for subclasses; it stays null until definirSQL assigns it.
        /// </summary>
        protected string                    isSQLSource;
        #endregion

        #region Ctor
        public DataGridGenerica()
        {
            InitializeComponent();
        }
        #endregion

        #region Protected
        /// <summary>
        /// Gives cells and selected rows the parent's background colour, so a selected row shows no
        /// highlighted background, and turns on both scroll bars in place of the designer's
        /// vertical-only setting. The control must already have a parent, since Parent is read
        /// without a check.
        /// </summary>
        public virtual void inicializarGrid()
        {
            iDataGridView.DefaultCellStyle.BackColor        = this.Parent.BackColor;
            iDataGridView.RowsDefaultCellStyle.SelectionBackColor = this.Parent.BackColor;
            
            iDataGridView.ScrollBars                = ScrollBars.Both;

            criarColunas();
        }

        /// <summary>
        /// Stores the table and then appends its rows; existing rows are not cleared, so calling
        /// this twice with the same table shows each row twice.
        /// </summary>
        public void inserirLinhasGrid(DataTable adDataTable)
        {
            setDataTable(adDataTable);
            listar();
        }

        /// <summary>
        /// Adds the model's own column objects in list order, then turns off header-click sorting
        /// for every column now in the grid.
        /// </summary>
        protected void criarColunas()
        {
            for (int i = 0; i < iDataGridModelo.getListaColunas().Count; i++)
            {
                iDataGridView.Columns.Add(iDataGridModelo.getListaColunas()[i]);
            }

            desabilitarOrdenamentoColunas();
        }
        #endregion

        #region Dados
        /// <summary>
        /// Each DataRow becomes one grid row, its ItemArray values placed into the grid columns by
        /// position.
        /// </summary>
        protected void listar()
        {
            foreach (DataRow drLinha in iDataTableDados.Rows)
            {
                iDataGridView.Rows.Add(drLinha.ItemArray);
            }
        }

        /// <summary>
        /// Appends rows from the given table without storing it in iDataTableDados, so these rows
        /// do not survive recarregar.
        /// </summary>
        public void insertRow(DataTable dt)
        {
            foreach (DataRow drLinha in dt.Rows)
            {
                iDataGridView.Rows.Add(drLinha.ItemArray);
            }
        }

        /// <summary>
        /// Clears rows before columns, then rebuilds both from the stored model and table;
        /// setModelo and setDataTable must have been called first.
        /// </summary>
        public void recarregar()
        {
            iDataGridView.Rows.Clear();
            iDataGridView.Columns.Clear();
            iDataGridView.Refresh();
            criarColunas();
            listar();
        }

        public void setDataTable(DataTable adDataTable)
        {
            iDataTableDados = adDataTable;
        }

        public void setModelo(DataGridModelo aDataGridModelo)
        {
            iDataGridModelo = aDataGridModelo;
        }

        #endregion

        #region Ação
        /// <summary>
        /// Removes the rows but keeps the columns, so the grid can be filled again without calling
        /// inicializarGrid.
        /// </summary>
        public void limparDataGrid()
        {
            iDataGridView.Rows.Clear();
            iDataGridView.Refresh();
        }

        /// <summary>
        /// Wired to CellContentClick, which also fires when a button-column cell is clicked; the
        /// base version only writes a console message, so subclasses override it to react.
        /// </summary>
        protected virtual void onClicouEmAlgumaCelula(object sender, DataGridViewCellEventArgs e)
        {
            System.Console.WriteLine("Esse evento deve ser implementado na filha.");
        }

        private void desabilitarOrdenamentoColunas()
        {
            for (int i = 0; i < iDataGridView.Columns.Count; i++)
            {
                iDataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            } 
        }

        /// <summary>
        /// The grid indexer takes the column first and the row second; an index outside the grid
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public object getValorCelula(int aiColuna, int aiLinha)
        {
            return iDataGridView[aiColuna, aiLinha].Value;
        }

        /// <summary>
        /// Resetting this control means emptying its rows while its columns stay.
        /// </summary>
        public override void resetarValoresPadroes()
        {
            limparDataGrid();
        }
        #endregion

        #region Classe modelo da datagrid
        /// <summary>
        /// Collects column objects before they are placed in a grid; the same instances end up in
        /// the grid, so settings changed on them later show there too.
        /// </summary>
        public class DataGridModelo
        {
            #region Atributos
            /// <summary>
            /// Kept in the order the adicionarColuna methods were called, which becomes the grid's
            /// column order.
            /// </summary>
            protected List<DataGridViewColumn>          iListaColunas = new List<DataGridViewColumn>();
            /// <summary>
            /// Receives one entry for each column added through adicionarColunaBotao.
            /// </summary>
            protected List<int>                         listaBotoesAcao = new List<int>();

            /// <summary>
            /// Alignment codes 1, 2 and 3, exposed through the iiAlinharConteudo properties so
            /// callers can pass them to the adicionarColuna methods.
            /// </summary>
            private const int                           ALINHAMENTO_ESQUERDA    = 1;
            private const int                           ALINHAMENTO_DIREITA     = 2;
            private const int                           ALINHAMENTO_CENTRO      = 3;
            #endregion

            #region Atributos publicos de consulta
            public int iiAlinharConteudoEsquerda
            {
                get
                {
                    return ALINHAMENTO_ESQUERDA;
                }
            }

            public int iiAlinharConteudoDireita
            {
                get
                {
                    return ALINHAMENTO_DIREITA;
                }
            }

            public int iiAlinharConteudoCentro
            {
                get
                {
                    return ALINHAMENTO_CENTRO;
                }
            }
            #endregion

            /// <summary>
            /// Code 1 aligns the header left, 2 right and 3 centre, all vertically in the middle;
            /// any other code leaves the header's default alignment.
            /// </summary>
            protected void defineAlinhamentoCabecalho(DataGridViewColumn aColuna, int aiAlinhamentoCabecalho)
            {
                switch(aiAlinhamentoCabecalho)
                {
                    // Alinhar esquerda
                    case 1:
                        aColuna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case 2:
                        aColuna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case 3:
                        aColuna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Uses the same codes as the header but sets the column's default cell style, so every
            /// cell in the column gets the alignment.
            /// </summary>
            protected void defineAlinhamentoCelula(DataGridViewColumn aColuna, int aiAlinhamentoCelula)
            {
                switch (aiAlinhamentoCelula)
                {
                    // Alinhar esquerda
                    case 1:
                        aColuna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case 2:
                        aColuna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case 3:
                        aColuna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    default:
                        break;
                }
            }
            #region Criar DataGridViewColumn

            #region Cria uma coluna de texto
            public void adicionarColunaTexto(string asNomeCabecalho, string asNomeColuna, int aiLarguraCabecalho, int aiAlinhamentoCabecalho, int aiAlinhamentoCelulas)
            {
                DataGridViewTextBoxColumn oColuna   = new DataGridViewTextBoxColumn();
                oColuna.HeaderText                  = asNomeCabecalho;
                oColuna.Name                        = asNomeColuna;
                oColuna.Width                       = aiLarguraCabecalho;

                defineAlinhamentoCabecalho(oColuna, aiAlinhamentoCabecalho);
                defineAlinhamentoCelula(oColuna, aiAlinhamentoCelulas);

                iListaColunas.Add(oColuna);
            }
            #endregion

            #region Cria uma coluna de texto com mascara
            /// <summary>
            /// The format string goes into the column's cell style and the grid applies it when
            /// showing numeric values, e.g. "N2" shows 1234.5 as 1,234.50 in a culture using those
            /// separators.
            /// </summary>
            public void adicionarColunaTextoComMascara(string asNomeCabecalho, string asNomeColuna, int aiLarguraCabecalho, int aiAlinhamentoCabecalho, String asFormato, int aiAlinhamentoCelulas)
            {
                DataGridViewTextBoxColumn oColuna   = new DataGridViewTextBoxColumn();
                oColuna.HeaderText                  = asNomeCabecalho;
                oColuna.Name                        = asNomeColuna;
                oColuna.Width                       = aiLarguraCabecalho;
                oColuna.DefaultCellStyle.Format     = asFormato;

                defineAlinhamentoCabecalho(oColuna, aiAlinhamentoCabecalho);
                defineAlinhamentoCelula(oColuna, aiAlinhamentoCelulas);

                adicionarColunaLista(oColuna);
            }
            #endregion

            #region Cria uma coluna de botão
            /// <summary>
            /// UseColumnTextForButtonValue makes every button show asNomeBotao whatever the row's
            /// value; unlike the text columns, no cell alignment code is taken.
            /// </summary>
            public void adicionarColunaBotao(string asNomeCabecalho, string asNomeColuna, string asNomeBotao, int aiLarguraCabecalho, int aiAlinhamentoCabecalho)
            {
                DataGridViewButtonColumn oColuna    = new DataGridViewButtonColumn();
                oColuna.HeaderText                  = asNomeCabecalho;
                oColuna.Name                        = asNomeColuna;
                oColuna.Text                        = asNomeBotao;
                oColuna.UseColumnTextForButtonValue = true;
                oColuna.Width                       = aiLarguraCabecalho;

                defineAlinhamentoCabecalho(oColuna, aiAlinhamentoCabecalho);

                adicionarBotaoListaAcoesDisponiveis(oColuna);
                adicionarColunaLista(oColuna);
            }
            #endregion

            #region Cria uma coluna status
            /// <summary>
            /// The Webdings font makes the value's characters draw as symbols; abPossuiErro picks
            /// red or lime text for selected rows, fixed for the whole column.
            /// </summary>
            public void adicionarColunaStatus(string asNomeCabecalho, string asNomeColuna, int aiLarguraCabecalho, int aiAlinhamentoCabecalho, int aiAlinhamentoCelulas, bool abPossuiErro)
            {
                DataGridViewTextBoxColumn oColuna   = new DataGridViewTextBoxColumn();
                oColuna.HeaderText                  = asNomeCabecalho;
                oColuna.Name                        = asNomeColuna;
                oColuna.Width                       = aiLarguraCabecalho;

                oColuna.DefaultCellStyle.Font       = new System.Drawing.Font("Webdings", 10);
                if (abPossuiErro)
                {
                    oColuna.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    oColuna.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Lime;
                }

                defineAlinhamentoCabecalho(oColuna, aiAlinhamentoCabecalho);
                defineAlinhamentoCelula(oColuna, aiAlinhamentoCelulas);

                iListaColunas.Add(oColuna);
            }
            #endregion
            #endregion

            #region Adicionar listas
            private void adicionarBotaoListaAcoesDisponiveis(DataGridViewButtonColumn aColuna)
            {
                listaBotoesAcao.Add(aColuna.Index);
            }

            private void adicionarColunaLista(DataGridViewColumn aColuna)
            {
                iListaColunas.Add(aColuna);
            }
            #endregion

            #region Listar colunas
            /// <summary>
            /// Returns the live list, not a copy, so a caller adding to it changes what
            /// criarColunas builds.
            /// </summary>
            public List<DataGridViewColumn> getListaColunas()
            {
                return iListaColunas;
            }
            #endregion
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Upper-cases the column name so the match ignores case; a 14-character CNPJ gets its mask
        /// and a 44-character NF-e key is formatted, while values of other lengths are shown as
        /// they are.
        /// </summary>
        protected void onFormatarCelula(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            string lsNomeColuna = iDataGridView.Columns[e.ColumnIndex].Name.ToUpper();

            switch(lsNomeColuna)
            {
                case "CNPJ":
                    if(e.Value.ToString().Length == 14)
                        e.Value = UtilsCW.getInscricaoComMascara(e.Value.ToString(), 1); //Faz a mascara do CNPJ
                    break;

                case "CHAVE DA NF-E":
                    if (e.Value.ToString().Length == 44)
                        e.Value = UtilsCW.formatarChaveNFe(e.Value.ToString());
                    break;

                default: break;
                }
            }
        #endregion

        #region SQL
        /// <summary>
        /// Returns null until definirSQL has run.
        /// </summary>
        public String getSQLGrid()
        {
            return isSQLSource;
        }

        /// <summary>
        /// The base version sets an empty query, and subclasses override it with their own.
        /// </summary>
        public virtual void definirSQL()
        {
            isSQLSource = "";
        }

        public void aplicarFiltros(String[] asFiltros)
        {
            String lsSQL = null;
        }
        #endregion

        /// <summary>
        /// Disposes the designer components, if any, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
