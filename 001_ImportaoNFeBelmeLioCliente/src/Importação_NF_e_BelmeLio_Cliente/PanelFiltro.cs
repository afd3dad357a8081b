/*
 * Grid panel used for both form tabs. It shows rows from a DataTable the controller supplies,
 * using only the designer's columns. Clicking the Restaurar column stores that row's CPF/CNPJ in
 * ParametroContato and raises EventoRestaurar. During formatting, 11- or 14-character values in
 * the CPF_CNPJ column are masked according to the row's hidden ID_Tipo_Parceiro value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ComunicadorWeb.Controles.Busca;
using ServicoComunicadorWeb.ComunicadorWeb;
using Configuracao = Servico.DadosAplicacao;

namespace Importação_NF_e_BelmeLio_Cliente
{
    public partial class PanelFiltro : UserControl
    {
        /// <summary>
        /// These are the designer's column positions; reordering the columns in the designer
        /// requires changing these values.
        /// </summary>
        const int ColunaNumero = 0;
        const int ColunaNome = 1;
        const int ColunaCpfCnpj = 2;
        const int ColunaRestaurar = 3;

        public EventHandler EventoRestaurar;
        /// <summary>
        /// Holds a column name picked by IniciarPopulacaoDados and stays null until that method
        /// runs.
        /// </summary>
        private string filtro;
        public PanelFiltro()
        {
            InitializeComponent();
        }

        private void AmarrarGradeEmpresa()
        {
            filtro = "ID_Filial";
        }

        private void AmarrarGradeConhecimento()
        {
            filtro = "Contato";
        }

        public void IniciarPopulacaoDados()
        {
            // With auto-generation off, the grid shows only the designer's columns, bound through
            // their DataPropertyName, and ignores any extra table columns.
            this.tornetorDataGridView.AutoGenerateColumns = false;

            if (Configuracao.UsaCadastroEmpresa)
            {
                this.AmarrarGradeEmpresa();
            }
            else
            {
                this.AmarrarGradeConhecimento();
            }            
        }

        public void popularGrade(DataTable dataTable)
        {
            this.tornetorDataGridView.DataSource = dataTable;
        }

        public string getFilter()
        {
            return filtro;
        }

        public DataGridView getDataGridView()
        {
            return this.tornetorDataGridView;
        }

        public object getValue(int pColuna, int pLinha)
        {
            return this.tornetorDataGridView[pColuna, pLinha].Value;
        }

        private void OnSelecionarMDFe(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView datagrid = sender as DataGridView;
            if (datagrid.Rows.Count > 0)
            {
                int selectedCollumIndex = datagrid.CurrentCell.ColumnIndex;
                var nomeCampo = datagrid.Columns[e.ColumnIndex].Name;
                // The restore only fires when the current cell is in column 3 and something is
                // subscribed.
                if (selectedCollumIndex == ColunaRestaurar && this.EventoRestaurar != null)
                {
                    // The CPF/CNPJ from column 2 is stored in the shared static before the event
                    // is raised, so the handler can read it from ParametroContato.
                    ParametroContato.CpfCnpj = Convert.ToString(datagrid.CurrentRow.Cells[2].Value);
                    this.EventoRestaurar(datagrid, e);
                }
            }
        }

        private void OnFormatarCelula(object senderGrade, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView sender = (DataGridView)senderGrade;
            
            if (sender.Rows.Count <= 0)
                return;
            if (e.Value == null)
                return;
            if (this.tornetorDataGridView.Columns[e.ColumnIndex].Name == "CPF_CNPJ")
            {
                // Only 11- or 14-character values are masked, and the row's ID_Tipo_Parceiro
                // decides the mask. For example, an 11-character value in a row of a given type is
                // replaced by UtilsCW's masked form, while a 9-character value is shown unchanged.
                if (e.Value.ToString().Length == 14 || e.Value.ToString().Length == 11)
                {
                    var tipoParceiro = Convert.ToInt32(sender.Rows[e.RowIndex].Cells["ID_Tipo_Parceiro"].Value);
                    e.Value = UtilsCW.getInscricaoComMascara(e.Value.ToString(), tipoParceiro);
                }
            }
        }
	}
}
