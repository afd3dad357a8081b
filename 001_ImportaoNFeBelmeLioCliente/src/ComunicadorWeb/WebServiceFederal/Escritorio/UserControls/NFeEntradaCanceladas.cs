/*
 * Shows, in a read-only grid, the incoming NF-e keys from the web-service catalog that the query
 * treats as cancelled, with their emission and download dates. Callers set the filter with
 * definirArgumentosSQL, then call prepararSQL, which reads those inherited fields and writes the
 * query text into isSQLConsultar. A result table is bound with definirDataSource.
 * Servico.DadosAplicacao.ibEscritorio decides how the emission date is compared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ServicoComunicadorWeb.WebServiceFederal;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    public class NFeEntradaCanceladas : GridHistoricoBase
    {
        /// <summary>
        /// Columns bind by DataPropertyName to the query aliases CHAVE_NOTA, DATA_EMISSAO and
        /// DATA_DOWNLOAD, so renaming an alias in prepararSQL leaves that column blank.
        /// </summary>
        private System.Windows.Forms.DataGridView iDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaChave;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaDataEmissao;
        private System.Windows.Forms.DataGridViewTextBoxColumn colunaDataDownload;

        private System.ComponentModel.IContainer components = null;

        public NFeEntradaCanceladas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// preparar o SQL de pesquisa
        /// verifica se eh escritorio ou cliente para montar o SQL correto
        /// </summary>
        public void prepararSQL()
        {
            // The bounds become quoted literals with the time of day dropped, and both are
            // inclusive. When ibEscritorio is false, DATE() cuts DATA_EMISSAO to its day as well,
            // so an emission at any hour of the final day still passes the <= test.
            string lsDataInicial = "'" + idtDataInicial.ToString("yyyy-MM-dd") + "'";
            string lsDataFinal = "'" + idtDataFinal.ToString("yyyy-MM-dd") + "'";
            string lsDataEmissao = "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_EMISSAO";

            if (!Servico.DadosAplicacao.ibEscritorio)
                lsDataEmissao = "DATE(GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_EMISSAO)";

            // Keeps rows with the chosen recipient inscription, TIPO_NOTA 1, the chosen model, an
            // emission date in range, SITUACAO_NOTA equal to the cancelled constant and
            // SITUACAO_MANIFESTACAO -4. It drops any key that has a row for the same recipient in
            // the errors table.
            isSQLConsultar = @"SELECT GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CHAVE_NOTA AS CHAVE_NOTA,
                                           GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_EMISSAO AS DATA_EMISSAO,
                                           GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_DOWNLOAD AS DATA_DOWNLOAD
                                      FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO AS GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO
                                     WHERE GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CNPJ_DESTINATARIO = '" + (isInscricaoEmpresa ?? string.Empty).Replace("'", "''") + @"' AND
                                           GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.TIPO_NOTA = 1 AND
                                           GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.MODELO_NOTA = " + iiModeloNota + @" AND " +
                                          lsDataEmissao + " >= " + lsDataInicial + @" AND " +
                                          lsDataEmissao + " <= " + lsDataFinal + @" AND
                                           GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.SITUACAO_NOTA = " + ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA + @" AND
                                           GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.SITUACAO_MANIFESTACAO = -4 AND
                                           NOT EXISTS(SELECT 1
        				                                    FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS AS ERROS_NOTAS
        				                                    WHERE ERROS_NOTAS.CNPJ_DESTINATARIO = GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CNPJ_DESTINATARIO AND
        				                                          ERROS_NOTAS.CHAVE = GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CHAVE_NOTA)";

        }

        protected void onFormatarCelula(object sender, DataGridViewCellFormattingEventArgs e)
        {
            base.onFormatarCelula(sender, e);
        }

        public void definirDataSource(DataTable aDataTable)
        {
            iDataGridView.DataSource = aDataTable;
        }

        /// <summary>
        /// Must run before prepararSQL, which reads these fields. There a null inscription becomes
        /// '' and quotes are doubled, so 12'3 is written as '12''3'.
        /// </summary>
        public void definirArgumentosSQL(string asInscricaoEmpresa, DateTime adtDataInicial,
                                         DateTime adtDataFinal, int aiModeloNota)
        {
            this.isInscricaoEmpresa = asInscricaoEmpresa;
            this.idtDataInicial = adtDataInicial;
            this.idtDataFinal = adtDataFinal;
            iiModeloNota = aiModeloNota;
            ajustaTextoColunaChave(ref colunaChave);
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
        /// The column widths add up to 817 against a 709-wide grid that fills the control. Both
        /// date columns show their values as dd/MM/yyyy and cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle lDgvCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle lDgvCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle lDgvCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle lDgvCelulaStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle lDgvCelulaStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle lDgvCelulaStyle3 = new System.Windows.Forms.DataGridViewCellStyle();

            this.iDataGridView = new System.Windows.Forms.DataGridView();
            this.colunaChave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaDataEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colunaDataDownload = new System.Windows.Forms.DataGridViewTextBoxColumn();

            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).BeginInit();

            this.SuspendLayout();


            this.iDataGridView.AllowUserToAddRows = false;
            this.iDataGridView.AllowUserToDeleteRows = false;
            this.iDataGridView.AllowUserToOrderColumns = true;
            this.iDataGridView.AllowUserToResizeRows = false;
            this.iDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.iDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lDgvCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            lDgvCellStyle.BackColor = System.Drawing.SystemColors.Control;
            lDgvCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lDgvCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            lDgvCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            lDgvCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            lDgvCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.ColumnHeadersDefaultCellStyle = lDgvCellStyle;
            this.iDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colunaChave,
            this.colunaDataEmissao,
            this.colunaDataDownload});
            lDgvCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            lDgvCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            lDgvCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lDgvCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            lDgvCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            lDgvCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            lDgvCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.iDataGridView.DefaultCellStyle = lDgvCellStyle2;
            this.iDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iDataGridView.Location = new System.Drawing.Point(0, 0);

            this.iDataGridView.MultiSelect = false;
            this.iDataGridView.Name = "iDataGridView";
            this.iDataGridView.ReadOnly = true;
            this.iDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            lDgvCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            lDgvCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            lDgvCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lDgvCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            lDgvCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            lDgvCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            lDgvCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iDataGridView.RowHeadersDefaultCellStyle = lDgvCellStyle3;
            this.iDataGridView.RowHeadersVisible = false;
            this.iDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.iDataGridView.Size = new System.Drawing.Size(709, 400);
            this.iDataGridView.TabIndex = 0;
            this.iDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(onFormatarCelula);

            this.colunaChave.DataPropertyName = "CHAVE_NOTA";
            lDgvCelulaStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            lDgvCelulaStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            lDgvCelulaStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaChave.DefaultCellStyle = lDgvCelulaStyle;
            this.colunaChave.HeaderText = "Chave da NF-e";
            this.colunaChave.Name = "colunaChave";
            this.colunaChave.ReadOnly = true;
            this.colunaChave.Width = 600;

            this.colunaDataEmissao.DataPropertyName = "DATA_EMISSAO";
            lDgvCelulaStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            lDgvCelulaStyle2.BackColor = System.Drawing.SystemColors.ButtonFace;
            lDgvCelulaStyle2.Format = "dd/MM/yyyy";
            this.colunaDataEmissao.DefaultCellStyle = lDgvCelulaStyle2;
            this.colunaDataEmissao.HeaderText = "Data de Emissão";
            this.colunaDataEmissao.Name = "colunaDataEmissao";
            this.colunaDataEmissao.ReadOnly = true;
            this.colunaDataEmissao.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaDataEmissao.Width = 108;

            this.colunaDataDownload.DataPropertyName = "DATA_DOWNLOAD";
            lDgvCelulaStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            lDgvCelulaStyle3.BackColor = System.Drawing.SystemColors.ButtonFace;
            lDgvCelulaStyle3.Format = "dd/MM/yyyy";
            this.colunaDataDownload.DefaultCellStyle = lDgvCelulaStyle3;
            this.colunaDataDownload.HeaderText = "Data Download";
            this.colunaDataDownload.Name = "colunaDataDownload";
            this.colunaDataDownload.ReadOnly = true;
            this.colunaDataDownload.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colunaDataDownload.Width = 109;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iDataGridView);
            this.Name = "NFeEntradaCanceladas";
            this.Size = new System.Drawing.Size(709, 400);
            ((System.ComponentModel.ISupportInitialize)(this.iDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
