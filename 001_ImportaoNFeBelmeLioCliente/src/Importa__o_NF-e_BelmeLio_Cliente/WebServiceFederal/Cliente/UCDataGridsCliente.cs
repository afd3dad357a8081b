using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.WebServiceFederal.Cliente.UserControls;
using ComunicadorWeb.WebServiceFederal.Escritorio.UserControls;

namespace ComunicadorWeb.Controles.Busca.Cliente {
    /// <summary>
    /// Grid das empresas da guia Configurações.
    /// </summary>
    public class UCDataGrid : DataGridConfiguracoes {
        public UCDataGrid() {
            Size = new Size(666, 398);
            carregarSQL();
        }

        public event EventHandler new_EventClicouBotaoGrid {
            add { clicouBotaoEmpresa += value; }
            remove { clicouBotaoEmpresa -= value; }
        }

        public void setDataGridDados(DataTable aDataTable) { definirDataSource(aDataTable); }
        public DataGridView getGrid() { return getDataGridView(); }
        public object getDataGridRowCell(int aiLinha, int aiColuna) { return getValorCelula(aiLinha, aiColuna); }
    }

    /// <summary>
    /// Grid das empresas com certificado A3 da guia Download do XML com Certificado A3.
    /// </summary>
    public class UCDataGridDownloadXMLA3 : DataGridDownloadXMLA3 {
        public UCDataGridDownloadXMLA3() {
            Size = new Size(666, 426);
        }

        public event EventHandler new_EventClickBaixarXMLsA3 {
            add { clicouBotaoBaixarXMLs += value; }
            remove { clicouBotaoBaixarXMLs -= value; }
        }

        public void setDataGridCabecalho() { inicializarGrid(); }
        public string getSql() { return getSQLConsultar(); }
        public void setDataGridDados(DataTable aDataTable) { definirDataSource(aDataTable); }
    }

    /// <summary>
    /// Grid das empresas da guia Histórico, com os botões Histórico e Erros.
    /// </summary>
    public class UCDataGridHistorico : DataGridHistorico {
        // a coluna da chave da empresa (CODI_EMP, no cliente o SEQUENCIAL): o controle da tela a esconde e lê dela,
        // como número, a empresa do histórico e dos erros
        private const int COLUNA_CNPJ = 1;
        private const int COLUNA_ESTADO = 0;

        public UCDataGridHistorico() {
            Size = new Size(666, 426);
        }

        public event EventHandler new_EventClicouBotaoHistorico {
            add { clicouBotaoHistorico += value; }
            remove { clicouBotaoHistorico -= value; }
        }

        public event EventHandler new_EventClicouBotaoErros {
            add { clicouBotaoErros += value; }
            remove { clicouBotaoErros -= value; }
        }

        public void setDataGridCabecalho() { inicializarGrid(); }
        public string getSql() { return getSQLConsultar(); }
        public void setDataGridDados(DataTable aDataTable) { definirDataSource(aDataTable); }
        public DataGridView getGrid() { return getDataGrid(); }
        public object getDataGridRowCell(int aiColuna, int aiLinha) { return getValorCelula(aiColuna, aiLinha); }
        public int getIndexColunaCNPJ() { return COLUNA_CNPJ; }
        public int getIndexColunaEstado() { return COLUNA_ESTADO; }
        public bool gridTemRegistro() { return getDataGrid().Rows.Count > 0; }
    }

    /// <summary>
    /// Grid da guia Comunicação: as situações registradas pelo processo.
    /// </summary>
    public class UCDataGridComunicacao : DataGridComunicacao {
        public UCDataGridComunicacao() {
            Size = new Size(666, 426);
        }

        public void setDataGridCabecalho() { inicializarGrid(); }
        public string getSqlSemLimiteRegistrosDownloadID() { return getSQLConsultar(); }
        public void setDataGridDados(DataTable aDataTable) { definirDataSource(aDataTable); }
        public DataGridView getDataGridView() { return getDataGrid(); }
    }
}
