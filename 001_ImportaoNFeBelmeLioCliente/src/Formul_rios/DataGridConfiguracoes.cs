using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Cliente.UserControls
{
    public partial class DataGridConfiguracoes : UserControl
    {
        #region Variáveis da classe

        private string isSQLConsultar;
        /// <summary>
        /// These indexes follow the order in which InitializeComponent adds the columns; user
        /// reordering changes display order only, so they stay valid.
        /// </summary>
        public const int COLUNA_CNPJ = 0;
        public const int COLUNA_BOTAO_EMPRESA = 2;

        public EventHandler clicouBotaoEmpresa;
        #endregion

        #region Construtores

        public DataGridConfiguracoes()
        {
            InitializeComponent();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Carrega a instrução SQL de consulta da grid.
        /// </summary>
        public void carregarSQL()
        {
            // Each alias must equal a column's DataPropertyName (NOME_EMPRESA, CNPJ, TINS_EMP) or
            // that column gets no data.
            isSQLConsultar =
                "SELECT " +
                   "NOME_EMPRESA AS NOME_EMPRESA, " +
                   "CNPJ AS CNPJ, " +
                   "TINS_EMP AS TINS_EMP " +
                "FROM EFIMPORTADOR_XML_BELMELIO " +
                "ORDER BY SEQUENCIAL";
        }

        /// <summary>
        /// Define o DataSource do DataGridView.
        /// </summary>
        /// <param name="aDataTable">DataTable a ser inserido no DataGridView.</param>
        public void definirDataSource(DataTable aDataTable)
        {
            iDataGridView.DataSource = aDataTable;
        }

        /// <summary>
        /// Retorna o SQL de consulta da grid.
        /// </summary>
        public string getSQLConsultar()
        {
            return isSQLConsultar;
        }

        /// <summary>
        /// Retorna o DataGridViewBase.
        /// </summary>
        public DataGridView getDataGridView()
        {
            return iDataGridView;
        }

        /// <summary>
        /// Evento de formatacao de celulas.
        /// </summary>
        private void onFormatarCelula(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView miDGV = (DataGridView)sender;

            if (miDGV.Rows.Count <= 0)
                return;

            if (e.Value == null)
                return;

            switch (iDataGridView.Columns[e.ColumnIndex].Name)
            {
                case "colunaCNPJ":
                {
                    // Only 11 or 14 character values get a mask; any other length is shown
                    // unchanged.
                    if ((e.Value.ToString().Length == 14) || (e.Value.ToString().Length == 11))
                    {
                        // The hidden TINS_EMP column of the same row picks the mask, so it must
                        // stay in the grid even while invisible.
                        int liTins = Convert.ToInt32(iDataGridView.Rows[e.RowIndex].Cells["colunaTinsEmp"].Value);
                        e.Value = UtilsCW.getInscricaoComMascara(e.Value.ToString(), liTins);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Evento de clique da grid.
        /// </summary>
        private void onClicouEmAlgumaCelula(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the button column are forwarded to clicouBotaoEmpresa, with the grid
            // as sender.
            int liColunaSelecionada = (sender as DataGridView).CurrentCell.ColumnIndex;
            if (liColunaSelecionada == COLUNA_BOTAO_EMPRESA)
            {
                clicouBotaoEmpresa.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Retorna o valor de uma célula especificada.
        /// </summary>
        /// <param name="aiLinha">Indice da linha a ser usada.</param>
        /// <param name="aiColuna">Indice da coluna a ser usada.</param>
        public object getValorCelula(int aiLinha, int aiColuna)
        {
            // The grid indexer takes the column first, then the row, the reverse of this method's
            // parameters.
            return iDataGridView[aiColuna, aiLinha].Value;
        }

        #endregion
    }
}
