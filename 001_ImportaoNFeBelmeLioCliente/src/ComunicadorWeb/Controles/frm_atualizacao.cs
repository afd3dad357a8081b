/*
 * Runs the schema update of the client's SQLite database on a background worker that starts once
 * the form is shown. The worker reads the embedded structure script and splits it into statements.
 * For each CREATE TABLE statement it creates the table if it is missing, or adds any columns it
 * lacks. It runs INSERT statements only into tables created in this run or tables with no rows,
 * then replaces the version row. A list of table names built during the loop links the table step
 * to the insert step, and completion either restarts or exits the application.
 */
namespace ComunicadorWeb.Controles
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using ServicoComunicadorWeb.BancoComunicadorWeb;
    using ServicoComunicadorWeb.BancoCW;
    using ServicoComunicadorWeb.ComunicadorWeb;

    /// <summary>
    /// Atualização do banco SQLite do cliente de uma versão anterior (GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO
    /// menor que a atual) para a estrutura atual: cria as tabelas e as colunas que faltam, conforme a estrutura do banco
    /// do cliente (ConexaoSQLite), e grava a versão. Ao terminar reinicia a aplicação, como a migração.
    /// (As instruções de cada versão da UpdateBanco estão na tabela de textos Textos.Mensagem, que não existe mais.)
    /// </summary>
    public class frm_atualizacao : Form
    {
        /// <summary>
        /// Written to the version table after every statement has run, and shown with the old
        /// version in the label and in the communication log.
        /// </summary>
        public const int VERSAO_ATUAL = 11;

        /// <summary>
        /// Group 1 takes the table name and group 2 everything between the first "(" and the last
        /// ")", across lines; "CREATE TABLE A (X INT, Y TEXT)" gives "A" and "X INT, Y TEXT".
        /// </summary>
        private static readonly Regex ioCriacaoTabela = new Regex(@"CREATE\s+TABLE\s+(\w+)\s*\((.*)\)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        /// <summary>
        /// Only the target table is captured; it decides whether the seed rows may run.
        /// </summary>
        private static readonly Regex ioInclusao = new Regex(@"INSERT\s+INTO\s+(\w+)", RegexOptions.IgnoreCase);

        private ControleBancoCW icControleBanco;
        private int iiVersaoBanco;
        private Label ilblSistema;
        private ProgressBar ipbBarraDeProgresso;
        private BackgroundWorker ibgwAtualizacao;

        public frm_atualizacao(ControleBancoCW aControleBancoCW, int aiVersaoBanco)
        {
            this.icControleBanco = aControleBancoCW;
            this.iiVersaoBanco = aiVersaoBanco;

            this.ilblSistema = new Label();
            this.ilblSistema.SetBounds(12, 12, 360, 20);
            this.ilblSistema.Text = "Atualizando o banco de dados da versão " + aiVersaoBanco + " para a versão " + VERSAO_ATUAL + "...";
            this.ipbBarraDeProgresso = new ProgressBar();
            this.ipbBarraDeProgresso.SetBounds(12, 40, 360, 20);
            this.Controls.Add(this.ilblSistema);
            this.Controls.Add(this.ipbBarraDeProgresso);
            this.ClientSize = new Size(384, 72);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca NF-e - Atualização do banco de dados";

            // DoWork runs on a pool thread; ProgressChanged and RunWorkerCompleted come back on
            // the UI thread.
            this.ibgwAtualizacao = new BackgroundWorker();
            this.ibgwAtualizacao.WorkerReportsProgress = true;
            this.ibgwAtualizacao.DoWork += new DoWorkEventHandler(this.ibgwAtualizacao_DoWork);
            this.ibgwAtualizacao.ProgressChanged += new ProgressChangedEventHandler(this.ibgwAtualizacao_ProgressChanged);
            this.ibgwAtualizacao.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ibgwAtualizacao_RunWorkerCompleted);
            // Starting in Shown rather than in the constructor means the window handle exists,
            // which the BeginInvoke inside DoWork needs.
            this.Shown += new EventHandler(this.frm_atualizacao_Shown);
        }

        private void frm_atualizacao_Shown(object sender, EventArgs e)
        {
            this.ibgwAtualizacao.RunWorkerAsync();
        }

        private void ibgwAtualizacao_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] lsInstrucoes = getInstrucoesEstrutura();
            List<string> llTabelasNovas = new List<string>();

            // The bar gets one unit per statement; BeginInvoke is used because the worker thread
            // must not touch the control directly.
            this.ipbBarraDeProgresso.BeginInvoke((MethodInvoker)delegate { this.ipbBarraDeProgresso.Maximum = lsInstrucoes.Length; });
            foreach (string lsInstrucao in lsInstrucoes)
            {
                Match loTabela = ioCriacaoTabela.Match(lsInstrucao);
                Match loInclusao = ioInclusao.Match(lsInstrucao);
                if (loTabela.Success)
                {
                    // Names are stored uppercased so that the INSERT lookups match regardless of
                    // case.
                    if (atualizarTabela(loTabela.Groups[1].Value, loTabela.Groups[2].Value, lsInstrucao))
                        llTabelasNovas.Add(loTabela.Groups[1].Value.ToUpper());
                }
                else if (loInclusao.Success && (llTabelasNovas.Contains(loInclusao.Groups[1].Value.ToUpper()) || isTabelaVazia(loInclusao.Groups[1].Value)))
                {
                    // The rows go in only when the table is new in this run or still empty, so
                    // data already in the database is not duplicated.
                    this.icControleBanco.iConexao.executaSQL(lsInstrucao);
                    // After the first INSERT fills an empty table, the table counts as new, so
                    // later INSERTs for the same table still run.
                    if (!llTabelasNovas.Contains(loInclusao.Groups[1].Value.ToUpper()))
                        llTabelasNovas.Add(loInclusao.Groups[1].Value.ToUpper());
                }
                // One unit for every statement, whether or not it executed anything.
                this.ibgwAtualizacao.ReportProgress(1);
            }

            // The version table is left with a single row; an exception before this point leaves
            // the old version in place.
            this.icControleBanco.iConexao.executaSQL("DELETE FROM GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO");
            this.icControleBanco.iConexao.executaSQL("INSERT INTO GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO_ATUALIZACAO (VERSAO) VALUES (" + VERSAO_ATUAL + ")");
        }

        /// <summary> as instruções da estrutura do banco do cliente, sem os comentários </summary>
        private static string[] getInstrucoesEstrutura()
        {
            string lsEstrutura;
            using (Stream loRecurso = typeof(ConexaoSQLite).Assembly.GetManifestResourceStream(ConexaoSQLite.RECURSO_ESTRUTURA))
            using (StreamReader loLeitor = new StreamReader(loRecurso))
            {
                // Line comments are stripped before splitting, so a ";" inside a comment cannot
                // split a statement.
                lsEstrutura = Regex.Replace(loLeitor.ReadToEnd(), @"--[^\n]*", "");
            }
            List<string> llInstrucoes = new List<string>();
            foreach (string lsInstrucao in lsEstrutura.Split(';'))
            {
                // Blank fragments, such as the text after the last ";", are dropped.
                if (lsInstrucao.Trim().Length > 0)
                    llInstrucoes.Add(lsInstrucao.Trim());
            }
            return llInstrucoes.ToArray();
        }

        /// <summary> cria a tabela, se não existe (retorna true), ou inclui nela as colunas que faltam </summary>
        private bool atualizarTabela(string asTabela, string asColunas, string asCriacao)
        {
            List<string> llColunasExistentes = new List<string>();
            using (DataTable ldtColunas = this.icControleBanco.iConexao.getDadosSelect("PRAGMA table_info(" + asTabela + ")", asTabela))
            {
                foreach (DataRow loColuna in ldtColunas.Rows)
                    llColunasExistentes.Add(Convert.ToString(loColuna["name"]).ToUpper());
            }

            // No columns means the table is missing, so the full CREATE statement runs.
            if (llColunasExistentes.Count == 0)
            {
                this.icControleBanco.iConexao.executaSQL(asCriacao);
                return true;
            }

            // Each comma-separated definition is taken as a column, and its first word is the
            // name. " VALOR NUMERIC DEFAULT 0" becomes "VALOR" and is added if absent. PRIMARY KEY
            // definitions are skipped because SQLite's ADD COLUMN does not accept them.
            foreach (string lsColuna in asColunas.Split(','))
            {
                string lsDefinicao = lsColuna.Trim();
                string lsNome = lsDefinicao.Split(' ')[0].ToUpper();
                if (lsNome.Length > 0 && !lsDefinicao.ToUpper().Contains("PRIMARY KEY") && !llColunasExistentes.Contains(lsNome))
                    this.icControleBanco.iConexao.executaSQL("ALTER TABLE " + asTabela + " ADD COLUMN " + lsDefinicao);
            }
            // The method returns false even when columns were added, so seed INSERTs for this
            // table then depend on isTabelaVazia.
            return false;
        }

        private bool isTabelaVazia(string asTabela)
        {
            using (DataTable ldtQuantidade = this.icControleBanco.iConexao.getDadosSelect("SELECT COUNT(1) FROM " + asTabela, asTabela))
            {
                // COUNT returns a single row whose first cell is the row count.
                return Convert.ToInt32(ldtQuantidade.Rows[0][0]) == 0;
            }
        }

        private void ibgwAtualizacao_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The guard keeps Value from going past Maximum.
            if (this.ipbBarraDeProgresso.Value < this.ipbBarraDeProgresso.Maximum)
                this.ipbBarraDeProgresso.Value += 1;
        }

        private void ibgwAtualizacao_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form is disposed before either branch ends the current run.
            this.Dispose();
            if (e.Error == null)
            {
                // Application.Restart starts the program again, so it opens against the updated
                // database.
                new ComunicacaoCW(this.icControleBanco.iConexao).adicionaComunicacao("Banco de dados atualizado da versão " + this.iiVersaoBanco + " para a versão " + VERSAO_ATUAL + ".");
                Application.Restart();
            }
            else
            {
                // Any exception thrown in DoWork arrives here through e.Error; it is logged to a
                // file before the user is told and the application closes.
                ControleLogErros.gerarArquivo("Erro durante a atualização do banco de dados: " + e.Error.Message);
                MessageBox.Show("Ocorreu um erro inesperado durante a atualização do banco de dados.", "Busca NF-e", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }
    }
}
