/*
 * Defines the note grids of the history window and two header panels that supply its company line
 * and emission period. GridHistoricoNotas builds a read-only grid with three bound columns and
 * assembles the catalogue query. Each subclass fixes the note type, the third column and a WHERE
 * fragment through getCondicao. A caller sets the company, period and model with
 * definirArgumentosSQL before prepararSQL, which reads those fields into isSQLConsultar, and then
 * hands the resulting table to definirDataSource. Notes that have an entry in the errors table for
 * the same recipient and key are left out of every grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ServicoComunicadorWeb.WebServiceFederal;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    /// <summary>
    /// Grid de uma guia da janela Histórico: as notas da empresa no período, de um modelo (NF-e ou CT-e),
    /// de entrada ou de saída (TIPO_NOTA gravado pelo motor, ConstantesBelmeLio), numa situação do catálogo (a condição de cada guia)
    /// </summary>
    public abstract class GridHistoricoNotas : GridHistoricoBase
    {
        private ComunicadorWeb.DataGridViewBase iDataGridView;
        /// <summary>
        /// Kept so that definirArgumentosSQL can hand it to the inherited ajustaTextoColunaChave
        /// each time the arguments are set.
        /// </summary>
        private DataGridViewTextBoxColumn colunaChave;
        /// <summary>
        /// Note type fixed by the subclass, written straight into the query as a number.
        /// </summary>
        private int iiTipoNota;

        protected GridHistoricoNotas(int aiTipoNota, string asTituloData, string asColunaData)
        {
            this.iiTipoNota = aiTipoNota;
            this.iDataGridView = new ComunicadorWeb.DataGridViewBase();
            // With automatic columns off, only the three columns added below appear, even though
            // the query returns five fields.
            this.iDataGridView.AutoGenerateColumns = false;
            this.iDataGridView.AllowUserToAddRows = false;
            this.iDataGridView.AllowUserToDeleteRows = false;
            this.iDataGridView.ReadOnly = true;
            this.iDataGridView.RowHeadersVisible = false;
            this.iDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.iDataGridView.Dock = DockStyle.Fill;
            // onFormatarCelula is inherited and runs whenever the grid formats a cell for display.
            this.iDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.onFormatarCelula);
            this.colunaChave = adicionarColuna("colunaChave", "CHAVE_NOTA", "Chave da NF-e");
            adicionarColuna("colunaDataEmissao", "DATA_EMISSAO", "Data de emissão");
            // The third column comes from the subclass: for example DATA_ENVIO titled "Data do
            // envio", or XMOTIVO_DOWNLOAD titled "Motivo".
            adicionarColuna("colunaData", asColunaData, asTituloData);
            this.Controls.Add(this.iDataGridView);
            this.Size = new Size(820, 399);
        }

        private DataGridViewTextBoxColumn adicionarColuna(string asNome, string asCampo, string asTitulo)
        {
            DataGridViewTextBoxColumn loColuna = new DataGridViewTextBoxColumn();
            loColuna.Name = asNome;
            // DataPropertyName has to equal an alias in the SELECT; otherwise the column stays
            // empty after the table is bound.
            loColuna.DataPropertyName = asCampo;
            loColuna.HeaderText = asTitulo;
            this.iDataGridView.Columns.Add(loColuna);
            return loColuna;
        }

        /// <summary> condição da guia sobre o catálogo (GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO) </summary>
        protected abstract string getCondicao();

        /// <summary>
        /// Reads isInscricaoEmpresa, iiModeloNota and both dates, so it builds a stale or default
        /// filter if definirArgumentosSQL has not run first.
        /// </summary>
        public void prepararSQL()
        {
            string lsDataEmissao = "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_EMISSAO";
            // On the client the emission value is cut to its date, so a note emitted at 15:00 on
            // the final day still passes the upper-bound test. In the office the column is
            // compared as it is.
            if (!Servico.DadosAplicacao.ibEscritorio)
                lsDataEmissao = "DATE(GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_EMISSAO)";

            // Single quotes in the inscription are doubled so the value stays one string literal.
            // A null inscription becomes '' and matches only rows whose CNPJ is an empty string.
            // Dates are written as yyyy-MM-dd, and both bounds are inclusive.
            isSQLConsultar = @"SELECT GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CHAVE_NOTA AS CHAVE_NOTA,
                                      GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_EMISSAO AS DATA_EMISSAO,
                                      GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_DOWNLOAD AS DATA_DOWNLOAD,
                                      GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_ENVIO AS DATA_ENVIO,
                                      GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.XMOTIVO_DOWNLOAD AS XMOTIVO_DOWNLOAD
                                 FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO AS GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO
                                WHERE GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CNPJ_DESTINATARIO = '" + (isInscricaoEmpresa ?? string.Empty).Replace("'", "''") + @"' AND
                                      GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.TIPO_NOTA = " + iiTipoNota + @" AND
                                      GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.MODELO_NOTA = " + iiModeloNota + @" AND " +
                                     lsDataEmissao + " >= '" + idtDataInicial.ToString("yyyy-MM-dd") + @"' AND " +
                                     lsDataEmissao + " <= '" + idtDataFinal.ToString("yyyy-MM-dd") + @"' AND
                                      " + getCondicao() + @" AND
                                      NOT EXISTS(SELECT 1
                                                   FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS AS ERROS_NOTAS
                                                  WHERE ERROS_NOTAS.CNPJ_DESTINATARIO = GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CNPJ_DESTINATARIO AND
                                                        ERROS_NOTAS.CHAVE = GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CHAVE_NOTA)
                                ORDER BY GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_EMISSAO";
        }

        public void definirDataSource(DataTable aDataTable)
        {
            // Binding matches columns by DataPropertyName; fields of the table with no matching
            // column are not shown.
            iDataGridView.DataSource = aDataTable;
        }

        /// <summary>
        /// Only stores the arguments and retitles the key column. The query text changes only when
        /// prepararSQL is called afterwards.
        /// </summary>
        public void definirArgumentosSQL(string asInscricaoEmpresa, DateTime adtDataInicial, DateTime adtDataFinal, int aiModeloNota)
        {
            this.isInscricaoEmpresa = asInscricaoEmpresa;
            this.idtDataInicial = adtDataInicial;
            this.idtDataFinal = adtDataFinal;
            this.iiModeloNota = aiModeloNota;
            ajustaTextoColunaChave(ref colunaChave);
        }
    }

    /// <summary> notas de entrada com o XML baixado </summary>
    public class NFeEntradaBaixadas : GridHistoricoNotas
    {
        public NFeEntradaBaixadas() : base(ConstantesBelmeLio.TIPO_NOTA_ENTRADA, "Data do download", "DATA_DOWNLOAD") { }
        /// <summary>
        /// Any note with a download date counts, whether or not it was later sent.
        /// </summary>
        protected override string getCondicao() { return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_DOWNLOAD IS NOT NULL"; }
    }

    /// <summary> notas de entrada cujo XML não será baixado (download recusado pela SEFAZ ou não realizado) </summary>
    public class NFeEntradaNaoSeraoBaixadas : GridHistoricoNotas
    {
        public NFeEntradaNaoSeraoBaixadas() : base(ConstantesBelmeLio.TIPO_NOTA_ENTRADA, "Motivo", "XMOTIVO_DOWNLOAD") { }
        protected override string getCondicao()
        {
            // Lists notes flagged not to download, never downloaded and with the stored status
            // 140; the third column shows XMOTIVO_DOWNLOAD.
            return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.REALIZAR_DOWNLOAD = 'N' AND GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_DOWNLOAD IS NULL AND " +
                   "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.CSTAT_DOWNLOAD = 140";
        }
    }

    /// <summary> notas de entrada enviadas ao escritório (Box-e) </summary>
    public class NFeEntradaEnviadas : GridHistoricoNotas
    {
        public NFeEntradaEnviadas() : base(ConstantesBelmeLio.TIPO_NOTA_ENTRADA, "Data do envio", "DATA_ENVIO") { }
        /// <summary>
        /// Only the literal 'S' counts as sent, and the third column shows when the note was sent.
        /// </summary>
        protected override string getCondicao() { return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.ENVIOU_BOXE = 'S'"; }
    }

    /// <summary> notas de entrada baixadas e ainda não enviadas ao escritório (Box-e) </summary>
    public class NFeEntradaNaoEnviadas : GridHistoricoNotas
    {
        public NFeEntradaNaoEnviadas() : base(ConstantesBelmeLio.TIPO_NOTA_ENTRADA, "Data do download", "DATA_DOWNLOAD") { }
        protected override string getCondicao()
        {
            // COALESCE turns a null ENVIOU_BOXE into 'N'. Without it, NULL <> 'S' would be
            // unknown, and notes that were never flagged would drop out of the list.
            return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_DOWNLOAD IS NOT NULL AND COALESCE(GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.ENVIOU_BOXE, 'N') <> 'S'";
        }
    }

    /// <summary> notas de saída com o XML baixado </summary>
    public class NFeSaidaBaixadas : GridHistoricoNotas
    {
        public NFeSaidaBaixadas() : base(ConstantesBelmeLio.TIPO_NOTA_SAIDA, "Data do download", "DATA_DOWNLOAD") { }
        protected override string getCondicao() { return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_DOWNLOAD IS NOT NULL"; }
    }

    /// <summary> notas de saída canceladas </summary>
    public class NFeSaidaCanceladas : GridHistoricoNotas
    {
        public NFeSaidaCanceladas() : base(ConstantesBelmeLio.TIPO_NOTA_SAIDA, "Data do download", "DATA_DOWNLOAD") { }
        /// <summary>
        /// The cancelled-situation constant is concatenated as a number. The third column still
        /// shows the download date, and no download date is required.
        /// </summary>
        protected override string getCondicao() { return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.SITUACAO_NOTA = " + ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA; }
    }

    /// <summary> notas de saída enviadas ao escritório (Box-e) </summary>
    public class NFeSaidaEnviadas : GridHistoricoNotas
    {
        public NFeSaidaEnviadas() : base(ConstantesBelmeLio.TIPO_NOTA_SAIDA, "Data do envio", "DATA_ENVIO") { }
        protected override string getCondicao() { return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.ENVIOU_BOXE = 'S'"; }
    }

    /// <summary> notas de saída baixadas e ainda não enviadas ao escritório (Box-e) </summary>
    public class NFeSaidaNaoEnviadas : GridHistoricoNotas
    {
        public NFeSaidaNaoEnviadas() : base(ConstantesBelmeLio.TIPO_NOTA_SAIDA, "Data do download", "DATA_DOWNLOAD") { }
        protected override string getCondicao()
        {
            // Same pending rule as for incoming notes, with COALESCE keeping notes whose
            // ENVIOU_BOXE is null.
            return "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.DATA_DOWNLOAD IS NOT NULL AND COALESCE(GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO.ENVIOU_BOXE, 'N') <> 'S'";
        }
    }

    /// <summary> cabeçalho da janela Histórico: código, nome e inscrição da empresa </summary>
    public class HistoricoDadosEmpresaUserControl : UserControl
    {
        private Label ilblEmpresa;

        public HistoricoDadosEmpresaUserControl()
        {
            this.ilblEmpresa = new Label();
            this.ilblEmpresa.Dock = DockStyle.Fill;
            this.ilblEmpresa.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(this.ilblEmpresa);
            this.Size = new Size(860, 24);
        }

        public void definirValores(string asCodigo, string asNome, string asInscricao)
        {
            // Code 12, name Loja and inscription 123 give "Empresa: 12 - Loja    Inscrição: 123";
            // null parts show as empty text.
            this.ilblEmpresa.Text = "Empresa: " + asCodigo + " - " + asNome + "    Inscrição: " + asInscricao;
        }
    }

    /// <summary> período da janela Histórico (data inicial e final); abre com os últimos 30 dias </summary>
    public class HistoricoFiltroDataUserControl : UserControl
    {
        private GroupBox igpbPeriodo;
        private DateTimePicker idtpDataInicial;
        private DateTimePicker idtpDataFinal;

        public HistoricoFiltroDataUserControl()
        {
            this.igpbPeriodo = new GroupBox();
            this.igpbPeriodo.Text = "Período de emissão";
            this.igpbPeriodo.Dock = DockStyle.Fill;
            // Starts at today minus 30 days. With both ends included, the default period spans 31
            // calendar days.
            this.idtpDataInicial = criarData(16, DateTime.Today.AddDays(-30));
            Label llblAte = new Label();
            llblAte.Text = "até";
            llblAte.AutoSize = true;
            llblAte.Location = new Point(130, 26);
            this.igpbPeriodo.Controls.Add(llblAte);
            this.idtpDataFinal = criarData(160, DateTime.Today);
            this.Controls.Add(this.igpbPeriodo);
            this.Size = new Size(860, 60);
        }

        /// <summary>
        /// Adds the picker to igpbPeriodo, which therefore has to exist before the first call.
        /// </summary>
        private DateTimePicker criarData(int aiPosicaoX, DateTime adtValor)
        {
            DateTimePicker ldtpData = new DateTimePicker();
            ldtpData.Format = DateTimePickerFormat.Short;
            ldtpData.SetBounds(aiPosicaoX, 22, 100, 20);
            ldtpData.Value = adtValor;
            this.igpbPeriodo.Controls.Add(ldtpData);
            return ldtpData;
        }

        /// <summary>
        /// These return the live pickers; callers read Value to get the period bounds.
        /// </summary>
        public DateTimePicker getDataInicial()
        {
            return this.idtpDataInicial;
        }

        public DateTimePicker getDataFinal()
        {
            return this.idtpDataFinal;
        }
    }
}
