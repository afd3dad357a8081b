/*
 * Serves as the base for history grid controls. It holds protected fields for the query, company
 * registration, date range and document model that derived controls fill. It also formats
 * 44-character keys in a column named colunaChave and sets that column's header by document model.
 */
using System;
using System.Windows.Forms;
using ComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    public class GridHistoricoBase: UserControl
    {
        protected string isSQLConsultar;
        protected string isInscricaoEmpresa;
        protected DateTime idtDataInicial;
        protected DateTime idtDataFinal;
        protected int iiModeloNota;

        protected void onFormatarCelula(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var senderGrid = (DataGridView)sender;
            bool bUmaLinhaOuMais;

            bUmaLinhaOuMais = senderGrid.Rows.Count > 0;
            if (!bUmaLinhaOuMais)
                return;

            if (e.Value == null)
                return;

            string column = senderGrid.Columns[e.ColumnIndex].Name;

            switch (column)
            {
                case "colunaChave":

                    // A 44-character key is passed to UtilsCW.formatarChaveNFe; a key of any other
                    // length is shown as stored.
                    if (e.Value.ToString().Length == 44)
                    {
                        e.Value = UtilsCW.formatarChaveNFe(e.Value.ToString());
                    }

                    break;
            }
        }

        protected void ajustaTextoColunaChave(ref DataGridViewTextBoxColumn aColunaChave)
        {
            string sHeaderText = "";
            // Models other than NFE and CTE leave the header empty.
            switch (iiModeloNota)
            {
                case ModeloDocumento.NFE:
                    sHeaderText = "Chave da NF-e";
                    break;

                case ModeloDocumento.CTE:
                    sHeaderText = "Chave do CT-e";
                    break;
            }

            aColunaChave.HeaderText = sHeaderText;
        }

        /// <summary>
        /// Returns null until a derived control assigns the query.
        /// </summary>
        public string getSQLConsultar()
        {
            return isSQLConsultar;
        }
    }
}
