/*
 * A Windows Forms user control that lists companies set up for an A3 digital certificate, with a
 * download button on each row. inicializarGrid picks one of two SELECT statements based on
 * Servico.DadosAplicacao.ibEscritorio, and getSQLConsultar returns null until it has run.
 * definirDataSource binds whatever table it is given, and the columns match fields by the aliases
 * EMPRESA, NOME, CNPJ and TINS_EMP. A button click stores the row's CNPJ in
 * ClasseArgumentosTelas.lsCNPJEmpresaA3 and then invokes clicouBotaoBaixarXMLs. Cell formatting
 * masks the inscription using the hidden type column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.Controles.Busca;
using ComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    public class DataGridDownloadXMLA3 : UserControl
    {
        /// <summary>
        /// These indexes follow the order of Columns.AddRange in InitializeComponent. Letting users
        /// reorder columns changes only DisplayIndex, so the indexes still hold, but changing the
        /// AddRange order would break them.
        /// </summary>
        private const int COLUNA_CODIGO_EMPRESA = 0;
        private const int COLUNA_NOME_EMPRESA = 1;
        private const int COLUNA_CNPJ = 2;
        private const int COLUNA_BAIXAR_XML = 3;

        private string isSQLConsultar;

        private DataGridViewBase iDataGridView;
        private DataGridViewTextBoxColumn colunaEmpresa;
        private DataGridViewTextBoxColumn colunaNome;
        private DataGridViewTextBoxColumn colunaCNPJ;
        /// <summary>
        /// This column has no DataPropertyName, so its cells stay null and show the style's
        /// NullValue text.
        /// </summary>
        private ControleTelaBusca.DataGridViewDisableButtonColumn colunaBotaoArquivosNFe;
        /// <summary>
        /// This column is hidden and only supplies the inscription type that onFormatarCelula
        /// needs.
        /// </summary>
        private DataGridViewTextBoxColumn colunaTinsEmp;
        private IContainer components = null;

        public DataGridDownloadXMLA3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In office mode, a company is listed only if it is active (STAT_EMP &lt;&gt; 'I'),
        /// imports via web service, has local download 'E', and has either A3 flag set.
        /// </summary>
        private void prepararSQL()
        {
            isSQLConsultar = "SELECT EFIMPORTADOR_XML_BELMELIO.CODI_EMP AS EMPRESA,\r\n" +
                                        "GEEMPRE.NOME_EMP AS NOME,\r\n" +
		                            "GEEMPRE.CGCE_EMP AS CNPJ,\r\n" +
                                        "GEEMPRE.TINS_EMP AS TINS_EMP\r\n" +
                                   "FROM BETHADBA.EFIMPORTADOR_XML_BELMELIO EFIMPORTADOR_XML_BELMELIO INNER JOIN\r\n" +
	                             "BETHADBA.GEEMPRE AS GEEMPRE\r\n" +
	                              "ON (GEEMPRE.CODI_EMP = EFIMPORTADOR_XML_BELMELIO.CODI_EMP) LEFT OUTER JOIN\r\n" +
	                             "BETHADBA.GECONTADOR AS GECONTADOR\r\n" +
 	                               "ON (GECONTADOR.CODI_CON = GEEMPRE.CODI_CON)\r\n" +
                                  "WHERE EFIMPORTADOR_XML_BELMELIO.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND\r\n" +
		                             "((EFIMPORTADOR_XML_BELMELIO.CERTIFICADO_DIGITAL_A3 = 'S') OR\r\n" +
                                         "(EFIMPORTADOR_XML_BELMELIO.CERTIFICADO_DIGITAL_A3_SAIDA = 'S')) AND\r\n" +
		                             "EFIMPORTADOR_XML_BELMELIO.LOCAL_DOWNLOAD_XML = 'E' AND\r\n" +
		                             "GEEMPRE.STAT_EMP <> 'I'" ;
        }

        /// <summary>
        /// In client mode, the query reads a single table, takes EMPRESA from SEQUENCIAL, and
        /// filters only on the two A3 flags.
        /// </summary>
        private void prepararSQLCliente()
        {
            isSQLConsultar = "SELECT SEQUENCIAL AS EMPRESA,\r\n" +
                                        "NOME_EMPRESA AS NOME,\r\n" +
                                        "CNPJ AS CNPJ,\r\n" +
                                        "TINS_EMP AS TINS_EMP\r\n" +
                                        "   FROM EFIMPORTADOR_XML_BELMELIO EFIMPORTADOR_XML_BELMELIO \r\n" +
                                        "  WHERE EFIMPORTADOR_XML_BELMELIO.CERTIFICADO_DIGITAL_A3 = 'S' OR EFIMPORTADOR_XML_BELMELIO.CERTIFICADO_DIGITAL_A3_SAIDA = 'S'";

        }

        public void inicializarGrid()
        {
            // Turning off auto-generation means only the five designer columns appear, even if the
            // bound table has extra fields.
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

        public object getValorCelula(int aiColuna, int aiLinha)
        {
            return iDataGridView[aiColuna, aiLinha].Value;
        }

        /// <summary>
        /// This is a public delegate field rather than an event. It is called with the grid as
        /// sender and the cell's event args.
        /// </summary>
        public EventHandler clicouBotaoBaixarXMLs;

        private void onClicouEmAlgumaCelula(object sender, DataGridViewCellEventArgs e)
        {
            String lsCNPJ = "";

            DataGridView dataGridView = sender as DataGridView;
            if (!(dataGridView.Rows.Count > 0))
                return;

            // The switch uses the current cell instead of e.ColumnIndex. With CellSelect mode, a
            // click makes the clicked cell current.
            int liColunaAtual = dataGridView.CurrentCell.ColumnIndex;
            string lsNomeColuna = dataGridView.Columns[e.ColumnIndex].Name;

            switch (liColunaAtual)
            {
                case COLUNA_BAIXAR_XML:
                    // With no handler attached, the CNPJ is not stored either.
                    if (clicouBotaoBaixarXMLs != null)
                    {
                        // The CNPJ is read from the cell's raw value, which stays unmasked because
                        // formatting changes only what is displayed. It goes into the shared
                        // static before the handler runs, so the handler can read it.
                        lsCNPJ = Convert.ToString(dataGridView.CurrentRow.Cells[COLUNA_CNPJ].Value);
                        ClasseArgumentosTelas.lsCNPJEmpresaA3 = lsCNPJ;

                        clicouBotaoBaixarXMLs(dataGridView, e);
                    }
                    break;
            }
        }

        private void onFormatarCelula(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            if (!(dg.Rows.Count > 0))
                return;
            if (e.Value == null)
                return;

            int liTipoInscricao;
            string lsNomeColunaAtual = iDataGridView.Columns[e.ColumnIndex].Name;

            switch (lsNomeColunaAtual)
            {
                case "colunaCNPJ":
                    // Only values of 14 or 11 characters get masked. Any other length is shown
                    // unchanged.
                    if (e.Value.ToString().Length == 14 || e.Value.ToString().Length == 11)
                    {
                        liTipoInscricao = Convert.ToInt32(dg.Rows[e.RowIndex].Cells["colunaTinsEmp"].Value);
                        e.Value = UtilsCW.getInscricaoComMascara(e.Value.ToString(), liTipoInscricao);
                    }
                    break;
            }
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
        /// Builds the grid and its columns and wires up the click and formatting handlers. The
        /// AddRange order sets the indexes that the constants rely on.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.iDataGridView = new DataGridViewBase();
            this.colunaEmpresa = new DataGridViewTextBoxColumn();
            this.colunaNome = new DataGridViewTextBoxColumn();
            this.colunaCNPJ = new DataGridViewTextBoxColumn();
            this.colunaBotaoArquivosNFe = new ControleTelaBusca.DataGridViewDisableButtonColumn();
            this.colunaTinsEmp = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.iDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // iDataGridView
            // 
            this.iDataGridView.AllowUserToAddRows = false;
            this.iDataGridView.AllowUserToDeleteRows = false;
            this.iDataGridView.AllowUserToOrderColumns = true;
            this.iDataGridView.AllowUserToResizeRows = false;
            this.iDataGridView.BackgroundColor = SystemColors.ButtonFace;
            this.iDataGridView.BorderStyle = BorderStyle.Fixed3D;
            this.iDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.iDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.iDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.iDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.colunaEmpresa,
            this.colunaNome,
            this.colunaCNPJ,
            this.colunaBotaoArquivosNFe,
            this.colunaTinsEmp});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.iDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.iDataGridView.Dock = DockStyle.Fill;
            this.iDataGridView.Location = new Point(0, 0);
            this.iDataGridView.Margin = new Padding(4);
            this.iDataGridView.MultiSelect = false;
            this.iDataGridView.Name = "iDataGridView";
            this.iDataGridView.ReadOnly = true;
            this.iDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.iDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.iDataGridView.RowHeadersVisible = false;
            this.iDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.iDataGridView.Size = new Size(885, 524);
            this.iDataGridView.TabIndex = 0;
            this.iDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.onClicouEmAlgumaCelula);
            this.iDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.onFormatarCelula);
            // 
            // colunaEmpresa
            // 
            this.colunaEmpresa.DataPropertyName = "EMPRESA";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colunaEmpresa.DefaultCellStyle = dataGridViewCellStyle4;
            this.colunaEmpresa.FillWeight = 36.75214F;
            this.colunaEmpresa.HeaderText = "Empresa";
            this.colunaEmpresa.Name = "colunaEmpresa";
            this.colunaEmpresa.ReadOnly = true;
            this.colunaEmpresa.Resizable = DataGridViewTriState.False;
            this.colunaEmpresa.Width = 70;
            // 
            // colunaNome
            // 
            this.colunaNome.DataPropertyName = "NOME";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.colunaNome.DefaultCellStyle = dataGridViewCellStyle5;
            this.colunaNome.FillWeight = 36.75214F;
            this.colunaNome.HeaderText = "Nome";
            this.colunaNome.Name = "colunaNome";
            this.colunaNome.ReadOnly = true;
            this.colunaNome.Width = 385;
            // 
            // colunaCNPJ
            // 
            this.colunaCNPJ.DataPropertyName = "CNPJ";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colunaCNPJ.DefaultCellStyle = dataGridViewCellStyle6;
            this.colunaCNPJ.FillWeight = 36.75214F;
            this.colunaCNPJ.HeaderText = "Inscrição";
            this.colunaCNPJ.Name = "colunaCNPJ";
            this.colunaCNPJ.ReadOnly = true;
            this.colunaCNPJ.Resizable = DataGridViewTriState.False;
            this.colunaCNPJ.Width = 110;
            // 
            // colunaBotaoArquivosNFe
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = "Baixar XMLs";
            this.colunaBotaoArquivosNFe.DefaultCellStyle = dataGridViewCellStyle7;
            this.colunaBotaoArquivosNFe.FillWeight = 133.316F;
            this.colunaBotaoArquivosNFe.HeaderText = "Arquivos NF-e";
            this.colunaBotaoArquivosNFe.Name = "colunaBotaoArquivosNFe";
            this.colunaBotaoArquivosNFe.ReadOnly = true;
            this.colunaBotaoArquivosNFe.Resizable = DataGridViewTriState.False;
            this.colunaBotaoArquivosNFe.Text = "";
            this.colunaBotaoArquivosNFe.Width = 97;
            // 
            // colunaTinsEmp
            // 
            this.colunaTinsEmp.DataPropertyName = "TINS_EMP";
            this.colunaTinsEmp.HeaderText = "TinsEmp";
            this.colunaTinsEmp.Name = "colunaTinsEmp";
            this.colunaTinsEmp.ReadOnly = true;
            this.colunaTinsEmp.Resizable = DataGridViewTriState.False;
            this.colunaTinsEmp.Visible = false;
            // 
            // DataGridDownloadXMLA3
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.iDataGridView);
            this.Margin = new Padding(4);
            this.Name = "DataGridDownloadXMLA3";
            this.Size = new Size(885, 524);
            ((ISupportInitialize)(this.iDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
