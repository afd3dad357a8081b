/*
 * Builds the SQL that reads recent communication status rows, at most 1000 from the last 15 days,
 * newest first, and shows a supplied DataTable in the designer's read-only grid. Call
 * inicializarGrid first: it stops the grid from adding its own columns, so only the two designer
 * columns bound to DATA_HORA_SITUACAO and SITUACAO appear, and it builds the SQL. Until then
 * getSQLConsultar returns an empty string. Another class runs that SQL and passes the result to
 * definirDataSource.
 */
using Servico;
using System;
using System.Data;
using System.Windows.Forms;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    public partial class DataGridComunicacao : UserControl
    {
        private string isSQLConsultar = string.Empty;
        private DateTime idtDataInicial;

        public DataGridComunicacao()
        {
            this.InitializeComponent();
        }

        private void preparaSQL()
        {
            DateTime dtDataInicial = System.DateTime.Now;
            dtDataInicial = dtDataInicial.AddDays(-15);
            string sNroRegistros = "1000";
            // The cutoff is 15 days before the current local time, with the time part dropped,
            // quoted as a 'yyyy-MM-dd' literal and concatenated into the SQL.
            string sDataInicial = "'" + dtDataInicial.ToString("yyyy-MM-dd") + "'";

            this.isSQLConsultar = "SELECT TOP " + sNroRegistros + " DATA_HORA_SITUACAO AS DATA_HORA_SITUACAO,\r\n" +
                                 "                                 SITUACAO AS SITUACAO\r\n" +
                                 "                                 FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO\r\n" +
                                 "                                 WHERE DATA_SITUACAO >= " + sDataInicial +
                                 "\r\n                                 ORDER BY DATA_HORA_SITUACAO DESC, SEQUENCIAL DESC LIMIT " + sNroRegistros;

            // One template serves both SQL dialects: the true case keeps TOP and drops LIMIT, the
            // other drops TOP and compares DATE(DATA_SITUACAO). That replacement matches only the
            // WHERE column, since DATA_HORA_SITUACAO does not contain DATA_SITUACAO.
            if (DadosAplicacao.ibEscritorio)
            {
                this.isSQLConsultar = this.isSQLConsultar.Replace(" LIMIT " + sNroRegistros, "");
            }
            else
            {
                this.isSQLConsultar = this.isSQLConsultar.Replace(" TOP " + sNroRegistros, "").Replace("DATA_SITUACAO", "DATE(DATA_SITUACAO)");
            }
        }

        public void inicializarGrid()
        {
            // Indica se as colunas do Grid serao criadas automaticamente
            this.iDataGridView.AutoGenerateColumns = false;

            // Prepara a string do SQL Pesquisar
            this.preparaSQL();
        }

        public void definirDataSource(System.Data.DataTable aDataTable)
        {
            // Define o DataSource do GRID
            this.iDataGridView.DataSource = aDataTable;
        }

        /* Retorna o SQL de consulta */
        public string getSQLConsultar()
        {
            return this.isSQLConsultar;
        }

        /* Retorna o DataGrid */
        public DataGridView getDataGrid()
        {
            return this.iDataGridView;
        }

        /* Retorna o valor de uma celula do DataGrid */
        public object getValorCelula(int aiColuna, int aiLinha)
        {
            // The indexer takes the column first, then the row, and throws
            // ArgumentOutOfRangeException when either is out of range.
            return this.iDataGridView[aiColuna, aiLinha].Value;
        }
    }
}
