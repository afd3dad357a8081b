/*
 * Builds read-only error grids for one company. GridErrosBase creates a DataGridView with one text
 * column per data field. The two subclasses pass their field and header lists, then compose the
 * query that selects that company's rows, newest first. Call setInscricaoEmpresa before
 * inicializarGrid, because the WHERE clause is copied into isSQLConsultar at that moment; after a
 * change of company, inicializarGrid must run again. The rows themselves arrive through
 * definirDataSource.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    /// <summary>
    /// Grid dos erros de uma empresa (janela Erros): a base das guias Erros de notas e Erros de comunicação.
    /// </summary>
    public class GridErrosBase : GridHistoricoBase
    {
        protected DataGridView iDataGridView;

        /// <summary>
        /// asColunas and asTitulos are paired by index, so asTitulos needs at least as many entries
        /// as asColunas or the loop throws IndexOutOfRangeException.
        /// </summary>
        public GridErrosBase(string[] asColunas, string[] asTitulos)
        {
            iDataGridView = new ComunicadorWeb.DataGridViewBase();
            // Without this the grid would also add a column for every DataTable field, on top of
            // the columns built below.
            iDataGridView.AutoGenerateColumns = false;
            iDataGridView.AllowUserToAddRows = false;
            iDataGridView.AllowUserToDeleteRows = false;
            iDataGridView.ReadOnly = true;
            iDataGridView.RowHeadersVisible = false;
            iDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            iDataGridView.Dock = DockStyle.Fill;
            iDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(onFormatarCelula);
            for (int i = 0; i < asColunas.Length; i++)
            {
                DataGridViewTextBoxColumn loColuna = new DataGridViewTextBoxColumn();
                loColuna.DataPropertyName = asColunas[i];
                loColuna.HeaderText = asTitulos[i];
                // The CHAVE column is named colunaChave; any other field gets coluna plus the
                // field name, so DATA_HORA becomes colunaDATA_HORA.
                loColuna.Name = asColunas[i] == "CHAVE" ? "colunaChave" : "coluna" + asColunas[i];
                iDataGridView.Columns.Add(loColuna);
            }
            Controls.Add(iDataGridView);
        }

        public void setInscricaoEmpresa(string asInscricaoEmpresa)
        {
            isInscricaoEmpresa = asInscricaoEmpresa;
        }

        public void definirDataSource(DataTable aDataTable)
        {
            iDataGridView.DataSource = aDataTable;
        }

        protected string getCondicaoEmpresa()
        {
            // Single quotes in the inscription are doubled so the value stays inside the SQL
            // literal, and null becomes an empty string: O'X yields CNPJ_DESTINATARIO = 'O''X'.
            return "CNPJ_DESTINATARIO = '" + (isInscricaoEmpresa ?? string.Empty).Replace("'", "''") + "'";
        }
    }

    /// <summary>
    /// Erros das notas da empresa (GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS).
    /// </summary>
    public class ErrosNotas : GridErrosBase
    {
        public ErrosNotas() : base(new string[] { "DATA_HORA", "CHAVE", "CODIGO_ERRO", "DESCRICAO_ERRO" },
                                   new string[] { "Data e hora", "Chave da NF-e", "Código", "Erro" })
        {
        }

        public void inicializarGrid()
        {
            isSQLConsultar = "SELECT DATA_HORA, CHAVE, CODIGO_ERRO, DESCRICAO_ERRO FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS " +
                             "WHERE " + getCondicaoEmpresa() + " ORDER BY DATA_HORA DESC";
        }
    }

    /// <summary>
    /// Erros de comunicação da empresa com os web services (GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO).
    /// </summary>
    public class ErrosComunicacao : GridErrosBase
    {
        public ErrosComunicacao() : base(new string[] { "DATA_HORA", "CODIGO_SITUACAO", "SITUACAO" },
                                         new string[] { "Data e hora", "Código", "Situação" })
        {
        }

        public void inicializarGrid()
        {
            isSQLConsultar = "SELECT DATA_HORA, CODIGO_SITUACAO, SITUACAO FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO " +
                             "WHERE " + getCondicaoEmpresa() + " ORDER BY DATA_HORA DESC";
        }
    }
}
