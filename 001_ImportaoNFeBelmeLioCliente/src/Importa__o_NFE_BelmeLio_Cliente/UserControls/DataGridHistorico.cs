/*
 * Lists one row per company with a red or lime status marker based on its count of communication
 * errors, and raises events when a row's history or errors button is clicked. Callers first run
 * inicializarGrid, which picks one of two SQL queries by the office flag. They then read that text
 * with getSQLConsultar, run it themselves and pass the resulting DataTable to definirDataSource.
 * When binding completes, the status cells are repainted, and cell formatting masks the
 * registration column using the hidden type column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    public partial class DataGridHistorico : UserControl
    {
        /// <summary>
        /// Holds the query text chosen by inicializarGrid; it stays null until that call.
        /// </summary>
        string isSQLConsultar;

        /// <summary>
        /// Raised with this control as sender and the grid's DataGridViewCellEventArgs as e, so
        /// handlers can cast e back to read the clicked row.
        /// </summary>
        public EventHandler clicouBotaoHistorico;
        public EventHandler clicouBotaoErros;

        /// <summary>
        /// These indexes follow the order in which the designer adds the columns: status 0, company
        /// 1, name 2, registration 3, history button 4, errors button 5, hidden error count 6,
        /// hidden registration type 7. Inserting or reordering designer columns requires updating
        /// them.
        /// </summary>
        const int COLUNA_FAROL_STATUS = 0;
        const int COLUNA_CODIGO_EMPRESA = 1;
        const int COLUNA_NOME = 2;
        const int COLUNA_BOTAO_HISTORICO = 4;
        const int COLUNA_BOTAO_ERROS = 5;
        const int COLUNA_QUANTIDADE_ERROS = 6; 

        /// <summary>
        /// Exposes the company column index so callers can pass it to getValorCelula without
        /// knowing the layout.
        /// </summary>
        public int iiColunaCodigoEmpresa
        {
            get { return COLUNA_CODIGO_EMPRESA; }
        }

        public int iiColunaNome
        {
            get { return COLUNA_NOME; }
        }

        public DataGridHistorico()
        {
            InitializeComponent();
        }

        void prepararSQL()
        {            
            // Each alias must equal a designer column's DataPropertyName, because automatic column
            // generation is off. Only companies flagged 'S' for web service import and whose
            // status is not 'I' are listed. The lateral subquery counts error rows for the
            // company's CNPJ, excluding situation code 656.
            isSQLConsultar =
                @"SELECT 'n' AS STATUS,
                                      EFIMPORTADOR_XML_BELMELIO.CODI_EMP AS CODI_EMP,
                                      GEEMPRE.NOME_EMP AS NOME_EMP,
                                      GEEMPRE.CGCE_EMP AS CGCE_EMP,
                                      TDQUANTIDADE_ERROS_COMUNICACAO.QUANTIDADE_ERROS_COMUNICACAO AS QUANTIDADE_ERROS_COMUNICACAO,
                                      GEEMPRE.TINS_EMP AS TINS_EMP
                                 FROM BETHADBA.EFIMPORTADOR_XML_BELMELIO AS EFIMPORTADOR_XML_BELMELIO INNER JOIN
	                                   BETHADBA.GEEMPRE AS GEEMPRE ON
	                                   (GEEMPRE.CODI_EMP = EFIMPORTADOR_XML_BELMELIO.CODI_EMP),
	                                   LATERAL(SELECT COUNT(1) AS QUANTIDADE_ERROS_COMUNICACAO
					                                 FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO AS GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO
				                                   WHERE GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO.CNPJ_DESTINATARIO = GEEMPRE.CGCE_EMP
                                               AND GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO.CODIGO_SITUACAO <> 656) AS TDQUANTIDADE_ERROS_COMUNICACAO
                                WHERE EFIMPORTADOR_XML_BELMELIO.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND
		                                GEEMPRE.STAT_EMP <> 'I'";
        }

        private void prepararSQLCliente()
        {
            // Reads the importer table alone, with no filter, using its sequence number as the
            // company code and a correlated subquery for the same error count.
            isSQLConsultar =
            @"SELECT 'n' AS STATUS,
                                           FEDERAL.SEQUENCIAL AS CODI_EMP,
                                           FEDERAL.NOME_EMPRESA AS NOME_EMP,
                                           FEDERAL.CNPJ AS CGCE_EMP,
                                           (SELECT COUNT(1)
					                               FROM GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO AS COMUNICACAO
				                                 WHERE COMUNICACAO.CNPJ_DESTINATARIO = FEDERAL.CNPJ
                                             AND COMUNICACAO.CODIGO_SITUACAO <> 656) AS QUANTIDADE_ERROS_COMUNICACAO,
                                           FEDERAL.TINS_EMP AS TINS_EMP
                                      FROM EFIMPORTADOR_XML_BELMELIO AS FEDERAL";
        }

        public void inicializarGrid()
        {
            // Kept off so that binding the DataTable fills only the designer columns instead of
            // adding one column per result field.
            iDataGridView.AutoGenerateColumns = false;

            if (Servico.DadosAplicacao.ibEscritorio)
            {
                prepararSQL();
            }
            else
            {
                prepararSQLCliente();
            }            
        }

        /// <summary>
        /// Setting the source fires DataBindingComplete, which paints the status markers through
        /// onCarregouDados.
        /// </summary>
        public void definirDataSource(DataTable aDataTable)
        {
            iDataGridView.DataSource = aDataTable;
        }

        public string getSQLConsultar()
        {
            return isSQLConsultar;
        }

        public DataGridView getDataGrid()
        {
            return iDataGridView;
        }

        /// <summary>
        /// Takes the column first, then the row; indexes outside the grid throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public object getValorCelula(int aiColuna, int aiLinha)
        {
            return iDataGridView[aiColuna, aiLinha].Value;
        }

        private void onClicouEmAlgumaCelula(object sender, DataGridViewCellEventArgs e)
        {
            bool bUmaLinhaOuMais;

            {
                var senderGrid = sender as DataGridView;
                bUmaLinhaOuMais = senderGrid.Rows.Count > 0;
                if (!bUmaLinhaOuMais)
                    return;

                // The column is taken from the grid's current cell rather than from e.
                int iColuna = senderGrid.CurrentCell.ColumnIndex;

                String column = senderGrid.Columns[e.ColumnIndex].Name;

                // Column 4 raises clicouBotaoHistorico and column 5 raises clicouBotaoErros, each
                // only when a handler is attached; other columns do nothing.
                switch (iColuna)
                {
                    case COLUNA_BOTAO_HISTORICO:
                        if (clicouBotaoHistorico != null)
                        {
                            clicouBotaoHistorico(this, e);
                        }
                        break;

                    case COLUNA_BOTAO_ERROS:
                        if (clicouBotaoErros != null)
                        {
                            clicouBotaoErros(this, e);
                        }
                        break;
                }
            }
        }

        private void onFormatarCelula(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var senderGrid = (DataGridView)sender;
            bool bUmaLinhaOuMais;

            bUmaLinhaOuMais = senderGrid.Rows.Count > 0;
            if (!bUmaLinhaOuMais)
                return;

            // Null values keep the default formatting.
            if (e.Value == null)
                return;

            int iTipoInscEmpresa;

            string column = iDataGridView.Columns[e.ColumnIndex].Name;

            switch (column) {
                case "colunaCNPJ":

                    // Only 14- or 11-character values are masked, using the same row's hidden
                    // TINS_EMP value as the registration type; a 12-character value, for example,
                    // is shown unchanged.
                    if (e.Value.ToString().Length == 14
                        || e.Value.ToString().Length == 11)
                    {
                        iTipoInscEmpresa = Convert.ToInt32(senderGrid.Rows[e.RowIndex].Cells["colunaTinsEmp"].Value);
                        e.Value = UtilsCW.getInscricaoComMascara(e.Value.ToString(), iTipoInscEmpresa);
                    }

                    break;
            }
        }

        private void onCarregouDados(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var senderGrid = (DataGridView)sender;
            bool bUmaLinhaOuMais;

            // An empty result skips painting.
            bUmaLinhaOuMais = senderGrid.Rows.Count > 0;
            if (!bUmaLinhaOuMais)
                return;

            paintFarolStatus();
        }

        private void paintFarolStatus()
        {
            int iQuantidadeErros = 0;       
            
            // Each row's hidden error count sets its marker: 3 errors give red, 0 gives lime. The
            // selection colour copies the fore colour so the marker keeps its colour when
            // selected.
            foreach (DataGridViewRow lDataGridViewRow in iDataGridView.Rows)
            {
                iQuantidadeErros = Convert.ToInt32(lDataGridViewRow.Cells[COLUNA_QUANTIDADE_ERROS].Value);

                if (iQuantidadeErros > 0)
                {
                    lDataGridViewRow.Cells[COLUNA_FAROL_STATUS].Style.ForeColor = System.Drawing.Color.Red;
                    lDataGridViewRow.Cells[COLUNA_FAROL_STATUS].Style.SelectionForeColor = lDataGridViewRow.Cells[COLUNA_FAROL_STATUS].Style.ForeColor;
                }
                else
                {
                    lDataGridViewRow.Cells[COLUNA_FAROL_STATUS].Style.ForeColor = System.Drawing.Color.Lime;
                    lDataGridViewRow.Cells[COLUNA_FAROL_STATUS].Style.SelectionForeColor = lDataGridViewRow.Cells[COLUNA_FAROL_STATUS].Style.ForeColor;
                }                
            }
        }
               

        public bool isContemErro()
        {   
            int iQuantidadeErros = 0;

            // Stops at the first row whose hidden count is above zero; an empty grid returns
            // false.
            foreach (DataGridViewRow lDataGridViewRow in iDataGridView.Rows)
            {
                iQuantidadeErros = Convert.ToInt32(lDataGridViewRow.Cells[COLUNA_QUANTIDADE_ERROS].Value);

                if (iQuantidadeErros > 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
