/*
 * Migrates rows from tab-separated .DB text files in the executable's folder into the database
 * reached through ControleBancoCW, on a BackgroundWorker started once the form is shown. The
 * worker first loads or creates a progress record that holds one "done/total" string per table, or
 * "X" once that table is finished. It then runs six table migrations in a fixed order. Each
 * migration resumes from the count in its string, saves row by row, writes the new count to
 * SITUACAO_BANCO_CLIENTE after every row, and reports progress. Screen updates are posted to the
 * UI thread with BeginInvoke, and the completion handler either logs success and restarts the
 * application or shows an error and exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Certificados;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Cliente
{
    public partial class formMigracao : Form
    {
        #region Constantes de String definindo as etapas da migração para exibição na label.
        /// <summary>
        /// Each step text is both shown in label1 and used as a case key in setLabelText to choose
        /// the "Etapa (n/7)" text, so editing a constant changes both displays together.
        /// </summary>
        private const String MIGRANDO_DADOS_COMUNICACAO = "Migrando dados de comunicação...";
        private const String MIGRANDO_DADOS_CONFIGURACAO = "Migrando dados da configuração...";
        private const String MIGRANDO_DADOS_CERTIFICADOS = "Migrando dados dos certificados...";
        private const String MIGRANDO_DADOS_ERROS_COMUNICACAO = "Migrando dados de erros de comunicação...";
        private const String MIGRANDO_DADOS_ERROS_NOTAS = "Migrando dados de erros de notas...";
        private const String MIGRANDO_DADOS_CATALOGO = "Migrando dados do catálogo de notas...";
        private const String PROCESSANDO_ARQUIVOS_XML = "Processando arquivos .xml...";
        #endregion


        #region Constantes.
        /// <summary>
        /// Table holding the per-table progress strings. The per-row UPDATE statements have no
        /// WHERE clause, so each one sets the column on every row of this table.
        /// </summary>
        private const String TABELA = "SITUACAO_BANCO_CLIENTE";
        #endregion


        #region Atributos.
        /// <summary>
        /// Controller received in the constructor. Its iConexao serves the raw UPDATEs and the
        /// completion messages, and its salvar/get methods serve the row saves and the progress
        /// record.
        /// </summary>
        private ControleBancoCW icControleBanco;
        /// <summary>
        /// Loaded once by inicializaMigracao. Each step reads only its starting offset and its "X"
        /// marker from this in-memory copy. The per-row UPDATEs go straight to the table and never
        /// touch this object, so every step re-reads a fresh record before its final check.
        /// </summary>
        private DadosSituacaoBancoCliente iDadosSituacaoBanco;
        /// <summary>
        /// Set on the worker thread by the certificate step when any certificate lookup fails. Read
        /// on the UI thread by RunWorkerCompleted once the worker has finished.
        /// </summary>
        private Boolean ibCertificadoNaoInstalado = false;
        /// <summary>
        /// Masked CNPJs of certificates not found, joined with ", ". A Contains check keeps a CNPJ
        /// from being added twice, so two rows with the same CNPJ give a single entry.
        /// </summary>
        private String isCNPJCertificadosNaoInstalados = "";
        #endregion


        #region Construtores.
        /// <summary>
        /// Only stores the controller. No migration work begins until the Shown event starts the
        /// worker.
        /// </summary>
        public formMigracao(ControleBancoCW acControleBanco)
        {
            // Builds the designer controls; the form starts disabled and with the wait cursor, so
            // the user cannot interact while the migration runs.
            InitializeComponent();

            // Armazenando dados para utilizar ao longo da execução do programa.
            icControleBanco = acControleBanco;
        }
        #endregion


        #region Delegates.
        /// <summary>
        /// Both delegates carry setProgressBar and setLabelText through BeginInvoke, because the
        /// worker thread must not touch the controls directly.
        /// </summary>
        private delegate void setProgressBarDelegate(int aiMaximum);
        private delegate void setLabelTextDelegate(String asText);
        #endregion


        #region Eventos.
        /// <summary>
        /// Envoca o início da thread de processamento da migração para evitar a congelação do formulário na apresentação visual.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void formMigracao_Shown(object sender, EventArgs e)
        {
            // Starting in Shown lets the window paint before the long work begins. RunWorkerAsync
            // throws InvalidOperationException if the worker is already busy.
            bgwMigracao.RunWorkerAsync();
        }

        /// <summary>
        /// Ponto de início da migração dos dados.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwMigracao_DoWork(object sender, DoWorkEventArgs e)
        {
            // Must run first: every step below dereferences iDadosSituacaoBanco without a null
            // check.
            inicializaMigracao();
            // Steps run one after another on the worker thread in the order of their "Etapa"
            // numbers. Each step rethrows its exceptions, so the first failure skips the remaining
            // steps and reaches RunWorkerCompleted as e.Error.
            executaMigracaoGEConsultaWebServiceBelmeLio();
            executaMigracaoEFImportadorXMLBelmeLio();
            executaMigracaoGEConsultaWebServiceBelmeLioCatalogo();
            executaMigracaoGEConsultaWebServiceBelmeLioComunicacao();
            executaMigracaoGEConsultaWebServiceBelmeLioErrosComunicacao();
            executaMigracaoGEConsultaWebServiceBelmeLioErrosNotas();
        }

        /// <summary>
        /// Recupera a situação atual da migração, criando-a zerada caso ainda não exista.
        /// </summary>
        private void inicializaMigracao()
        {
            // A null result means no progress record exists yet, which is the first run.
            iDadosSituacaoBanco = icControleBanco.getDadosSituacaoBancoCliente();
            if (iDadosSituacaoBanco == null)
            {
                // Every table starts as "0/0": the part before the slash is read as a starting
                // offset of 0. When a source file is missing, "0" equals "0" at the end of the
                // step and the table is marked "X".
                iDadosSituacaoBanco = new DadosSituacaoBancoCliente();
                iDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio = "0/0";
                iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio = "0/0";
                iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo = "0/0";
                iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao = "0/0";
                iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao = "0/0";
                iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas = "0/0";
                // Saved right away, so the per-row UPDATEs in the steps have a row to write to.
                icControleBanco.salvarDadosSituacaoBancoCliente(iDadosSituacaoBanco);
            }
        }

        /// <summary>
        /// Finaliza a migração com sucesso ou exibe um erro inesperado em caso de falha.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwMigracao_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Encerrando esse formulário.
            Dispose();

            // Caso não ocorra nenhum erro durante a migração, será chamado o formulário principal.
            if (e.Error == null && e.Result == null)
            {
                // Alertando o usuário que os certificados não estavam instalados no Windows, portanto não foram migrados.
                ComunicacaoCW lComunicacao = new ComunicacaoCW(icControleBanco.iConexao);
                // Runs after Dispose has been called, which is possible because it only uses
                // fields and the controller's connection, not the controls. DoWork never sets
                // e.Result, so success depends on e.Error alone.
                if (ibCertificadoNaoInstalado)
                {
                    // The warning is recorded as a communication entry rather than shown in a
                    // dialog, and it is written before the success message.
                    lComunicacao.adicionaComunicacao("O(s) certificado(s) digital(is) das empresas de CNPJ " + isCNPJCertificadosNaoInstalados + " não estavam instalados no Windows, portanto não foram migrados.");
                }

                // Registrando que a migração de todos os dados foi realizada com sucesso.
                lComunicacao.adicionaComunicacao("Migração do banco de dados realizada com sucesso.");
                // Closes and relaunches the application. On the next start, steps whose progress
                // string is "X" return at their first check.
                Application.Restart();
            }
            // Caso contrário, o usuário será informado que ocorreu um erro inesperado, portanto a aplicação será encerrada.
            else
            {
                // Any exception rethrown by a step ends up here. Stored progress counts stay in
                // the database, so the next run resumes each unfinished table from its last saved
                // row.
                MessageBox.Show("Ocorreu um erro inesperado durante a migração do banco de dados.", "Busca NF-e 5.00", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Atualiza o progresso da barra de progressão.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwMigracao_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value passed to ReportProgress is ignored; each call adds one. ProgressBar
            // throws if Value goes past Maximum, so each step must report no more times than the
            // maximum it sent through setDadosProgressao.
            barraProgressao.Value++;
        }

        /// <summary>
        /// Método para setar alguns dados pertinentes a barra de progressão.
        /// </summary>
        /// <param name="aiMaximum">O máximo da barra de progressão.</param>
        private void setProgressBar(Int32 aiMaximum)
        {
            // Value is reset before Maximum is changed, so a new step with fewer rows than the
            // previous one still starts with an empty bar.
            barraProgressao.Value = 0;
            barraProgressao.Maximum = aiMaximum;
        }

        /// <summary>
        /// Método para setar o texto da label.
        /// </summary>
        /// <param name="asTexto"></param>
        private void setLabelText(String asTexto)
        {
            // Maps each of the seven step texts to its step number. A text outside these cases
            // would leave the previous "Etapa" text in place.
            switch (asTexto)
            {
                case MIGRANDO_DADOS_CONFIGURACAO:
                    this.label_etapa.Text = "Etapa (1/7)";
                    break;
                case MIGRANDO_DADOS_CERTIFICADOS:
                    this.label_etapa.Text = "Etapa (2/7)";
                    break;
                case PROCESSANDO_ARQUIVOS_XML:
                    this.label_etapa.Text = "Etapa (3/7)";
                    break;
                case MIGRANDO_DADOS_CATALOGO:
                    this.label_etapa.Text = "Etapa (4/7)";
                    break;
                case MIGRANDO_DADOS_COMUNICACAO:
                    this.label_etapa.Text = "Etapa (5/7)";
                    break;
                case MIGRANDO_DADOS_ERROS_COMUNICACAO:
                    this.label_etapa.Text = "Etapa (6/7)";
                    break;
                case MIGRANDO_DADOS_ERROS_NOTAS:
                    this.label_etapa.Text = "Etapa (7/7)";
                    break;
            }

            // label1 always receives the text, whatever the switch matched.
            label1.Text = asTexto;
        }

        /// <summary>
        /// Método para exibir os dados da barra de progressão e informar o texto da label para o usuário saber qual operação está encontrando no momento.
        /// </summary>
        /// <param name="aiMaximum">O maximo da barra de progressão.</param>
        /// <param name="asText">O texto da label de indica qual a operação que está ocorrendo.</param>
        private void setDadosProgressao(Int32 aiMaximum, String asText)
        {
            // Called from the worker thread. The text is logged there, and both control updates
            // are queued on the UI thread without waiting for them, so the worker continues at
            // once.
            ControleLog.inserirLogTXT(asText);
            barraProgressao.BeginInvoke(new setProgressBarDelegate(setProgressBar), aiMaximum);
            label1.BeginInvoke(new setLabelTextDelegate(setLabelText), asText);
        }
        #endregion


        #region Migração dos dados de comunicação da tabela 'GE_CONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO'
        /// <summary>
        /// Método para executar a migração dos dados de comunicação.
        /// </summary>
        private void executaMigracaoGEConsultaWebServiceBelmeLioComunicacao()
        {
            // Progress for this table counts rows taken from the end of the file, not line
            // positions from its start.
            Int64 liIndexFor = 0;
            Int32 liIndexSlash, liIndexLimite;
            Int32 liContagem = 0;
            String lsQtRegistros = "";

            // Caso o processo de migração desses dados já tenha sido realizado, nada será feito.
            if (iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao == "X")
                return;
            else
            {
                // IndexOf returns -1 when the string has no slash, and Substring(0, -1) then
                // throws before the try block; every value written by this code does contain a
                // slash.
                liIndexSlash = iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao.IndexOf("/");
                liIndexFor = Convert.ToInt64(iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao.Substring(0, liIndexSlash));
            }

            try
            {
                // Se aquivo existe, o plugin realiza a sua migração de dados.
                if (File.Exists(Path.Combine(UtilsCW.getCaminhoExe(), "banco_comunicacao.DB")))
                {
                    // Inserindo dados de Comunicação.
                    String[] lsvShell = File.ReadAllLines(Path.Combine(UtilsCW.getCaminhoExe(), "banco_comunicacao.DB"), Encoding.Default);

                    // An empty file skips the loop, and the final check decides on whatever
                    // progress string is stored.
                    if (lsvShell.Length > 0)
                    {
                        // At most 1000 lines are migrated, taken from the end of the file. The
                        // total stored after the slash is the cap or the file length, whichever is
                        // smaller.
                        if (lsvShell.Length > 1000)
                        {
                            lsQtRegistros = "1000";
                            liIndexLimite = 1000;
                            // The bar maximum is the number of rows still to do. For example, cap
                            // 1000 with stored "300/1000" gives 700.
                            setDadosProgressao(liIndexLimite - Convert.ToInt32(liIndexFor), MIGRANDO_DADOS_COMUNICACAO);
                        }
                        else
                        {
                            lsQtRegistros = Convert.ToString(lsvShell.Length);
                            liIndexLimite = lsvShell.Length;
                            setDadosProgressao(liIndexLimite - Convert.ToInt32(liIndexFor), MIGRANDO_DADOS_COMUNICACAO);
                        }

                        // The counter continues from the stored count, so the stored value always
                        // means rows done since the end of the file.
                        liContagem = Convert.ToInt32(liIndexFor);
                        // Walks backwards from the last unprocessed line. With a 1500-line file
                        // and "0/1000", li starts at 1500 and reads indexes 1499 down to 500. With
                        // "300/1000" it starts at 1200 and reads 1199 down to 500.
                        for (Int64 li = lsvShell.Length - liIndexFor; liContagem < liIndexLimite; li--)
                        {
                            // Fields by position: 0 sequencial, 1 date, 2 date and time, 3
                            // situacao. A line with fewer than four fields throws, which fails the
                            // step.
                            String[] lsvFor = lsvShell[li - 1].Split('\t');

                            // Incremented before the UPDATE, so the stored count includes the row
                            // saved just above.
                            liContagem++;

                            DadosGEConsultaWebServiceBelmeLioComunicacao ldGEConsultaWebServiceBelmeLioComunicacao = new DadosGEConsultaWebServiceBelmeLioComunicacao();
                            // Empty numeric or date fields are skipped and keep the entity's
                            // default value. Non-empty ones that fail to parse throw.
                            if (Convert.ToString(lsvFor[0]) != "")
                                ldGEConsultaWebServiceBelmeLioComunicacao.sequencial = Convert.ToInt64(lsvFor[0]);
                            if (Convert.ToString(lsvFor[1]) != "")
                                ldGEConsultaWebServiceBelmeLioComunicacao.dataSituacao = Convert.ToDateTime(lsvFor[1]);
                            if (Convert.ToString(lsvFor[2]) != "")
                                ldGEConsultaWebServiceBelmeLioComunicacao.dataHoraSituacao = Convert.ToDateTime(lsvFor[2]);
                            ldGEConsultaWebServiceBelmeLioComunicacao.situacao = Convert.ToString(lsvFor[3]);

                            // The row is saved before its count is written, so a crash between the
                            // two calls resumes on this same row.
                            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioComunicacao(ldGEConsultaWebServiceBelmeLioComunicacao);
                            // Writes, for example, "301/1000" after the 301st row from the end of
                            // the file.
                            icControleBanco.iConexao.executaSQL("UPDATE " + TABELA + " SET SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO" +
                                                    " = '" + Convert.ToString(liContagem) + "/" + lsQtRegistros + "'");
                            // One tick per saved row, matching the maximum set above.
                            bgwMigracao.ReportProgress(1);
                        }
                    }
                }

                #region Atualizando a tabela SITUACAO_BANCO_CLIENTE para sistemas a migração de dados ter sido realizada.
                // Re-read from the database because the loop updated the table and not
                // iDadosSituacaoBanco.
                DadosSituacaoBancoCliente ldDadosSituacaoBanco = icControleBanco.getDadosSituacaoBancoCliente();
                liIndexSlash = ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao.IndexOf("/");
                // Marks the table finished only when done equals total, for example "1000/1000" or
                // the "0/0" left when the file is missing. A partial value such as "300/1000"
                // stays as it is and is retried on the next run.
                if (ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao.Substring(0, liIndexSlash) == ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao.Substring(liIndexSlash + 1))
                {
                    ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioComunicacao = "X";
                    icControleBanco.salvarDadosSituacaoBancoCliente(ldDadosSituacaoBanco);
                }
                #endregion

                // Logged only when no exception occurred, even if the table was not marked "X".
                ControleLog.inserirLogTXT("Dados de comunicação migrados com sucesso.");
            }
            catch (Exception er)
            {
                // Only the message is logged. The bare throw keeps the original stack trace and
                // ends DoWork.
                ControleLog.inserirLogException("Erro durante execução do método executaMigracaoGEConsultaWebServiceBelmeLioComunicacao(): " + er.Message);
                throw;
            }
        }
        #endregion


        #region Migração dos dados de configuração da tabela 'GE_CONSULTA_WEB_SERVICE_BELMELIO_CLIENTE'.
        /// <summary>
        /// Método para executar a migração dos dados de configuração.
        /// </summary>
        private void executaMigracaoGEConsultaWebServiceBelmeLio()
        {
            // Unlike the communication step, this offset is a plain line index counted from the
            // start of the file.
            Int64 liIndexFor = 0;
            Int32 liIndexSlash;

            // Caso o processo de migração desses dados já tenha sido realizado, nada será feito.
            if (iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio == "X")
                return;
            else
            {
                // The number before the slash is the count of lines already saved, which is also
                // the index of the next line to read.
                liIndexSlash = iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio.IndexOf("/");
                liIndexFor = Convert.ToInt64(iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio.Substring(0, liIndexSlash));
            }

            // Errors from parsing, saving or the UPDATE all reach the catch below, which logs and
            // rethrows.
            try
            {
                // Se aquivo existe, o plugin realiza a sua migração de dados.
                if (File.Exists(Path.Combine(UtilsCW.getCaminhoExe(), "banco_geral.DB")))
                {
                    // Inserindo dados de Configuração geral.
                    String[] lsvShell = File.ReadAllLines(Path.Combine(UtilsCW.getCaminhoExe(), "banco_geral.DB"), Encoding.Default);

                    // An empty file skips the loop, and the stored "0/0" then becomes "X".
                    if (lsvShell.Length > 0)
                    {
                        // Total is the whole line count; nothing is capped in this step.
                        String lsQtRegistros = Convert.ToString(lsvShell.Length);
                        // For example, 3 lines with stored "1/3" give a bar maximum of 2.
                        setDadosProgressao(lsvShell.Length - Convert.ToInt32(liIndexFor), MIGRANDO_DADOS_CONFIGURACAO);
                        // Resumes at the first line not yet saved. With "1/3" it reads indexes 1
                        // and 2 and finally stores "3/3".
                        for (Int64 li = liIndexFor; li < lsvShell.Length; li++)
                        {
                            // Expects at least 14 tab-separated fields, 0 to 13. Fewer fields
                            // throw and stop the migration.
                            String[] lsvFor = lsvShell[li].Split('\t');
                            
                            DadosGEConsultaWebServiceBelmeLioCliente ldGEConsultaWebServiceBelmeLioCliente = new DadosGEConsultaWebServiceBelmeLioCliente();
                            // Text fields are copied as they are. Date and integer fields are
                            // converted only when non-empty, so blank values keep the entity
                            // defaults.
                            ldGEConsultaWebServiceBelmeLioCliente.horarioDownloadXML = Convert.ToString(lsvFor[0]);
                            if (Convert.ToString(lsvFor[1]) != "")
                                ldGEConsultaWebServiceBelmeLioCliente.horarioDownloadXMLInicioUtilizar = Convert.ToDateTime(lsvFor[1]);
                            if (Convert.ToString(lsvFor[2]) != "")
                                ldGEConsultaWebServiceBelmeLioCliente.horarioDownloadXMLFimUtilizar = Convert.ToDateTime(lsvFor[2]);
                            ldGEConsultaWebServiceBelmeLioCliente.envioBoxe = Convert.ToString(lsvFor[3]);
                            if (Convert.ToString(lsvFor[4]) != "")
                                ldGEConsultaWebServiceBelmeLioCliente.horarioEnvioBoxeInicioUtilizar = Convert.ToDateTime(lsvFor[4]);
                            if (Convert.ToString(lsvFor[5]) != "")
                                ldGEConsultaWebServiceBelmeLioCliente.horarioEnvioBoxeFimUtilizar = Convert.ToDateTime(lsvFor[5]);
                            ldGEConsultaWebServiceBelmeLioCliente.tipoInicializacao = Convert.ToString(lsvFor[6]);
                            if (Convert.ToString(lsvFor[7]) != "")
                                ldGEConsultaWebServiceBelmeLioCliente.iniciarParar = Convert.ToInt32(lsvFor[7]);
                            ldGEConsultaWebServiceBelmeLioCliente.configurarProxy = Convert.ToString(lsvFor[8]);
                            ldGEConsultaWebServiceBelmeLioCliente.enderecoProxy = Convert.ToString(lsvFor[9]);
                            if (Convert.ToString(lsvFor[10]) != "")
                                ldGEConsultaWebServiceBelmeLioCliente.portaProxy = Convert.ToInt32(lsvFor[10]);
                            ldGEConsultaWebServiceBelmeLioCliente.usuarioProxy = Convert.ToString(lsvFor[11]);
                            ldGEConsultaWebServiceBelmeLioCliente.senhaProxy = Convert.ToString(lsvFor[12]);
                            ldGEConsultaWebServiceBelmeLioCliente.codigoIdentificador = Convert.ToString(lsvFor[13]);

                            // Saved before the count is written, so an interruption between the
                            // two calls resumes on this same line.
                            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCliente(ldGEConsultaWebServiceBelmeLioCliente);
                            // Stores li + 1, the number of lines done, so the next run starts at
                            // the following index.
                            icControleBanco.iConexao.executaSQL("UPDATE " + TABELA + " SET SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO" +
                                                    " = '" + Convert.ToString(li + 1) + "/" + lsQtRegistros + "'");
                            // One tick per line, matching the maximum set above.
                            bgwMigracao.ReportProgress(1);
                        }
                    }
                }

                #region Atualizando a tabela permitindo que não seja mais necessário realizar essa verificação nas próximas aberturas.
                // A fresh read is needed because iDadosSituacaoBanco was not updated by the loop.
                DadosSituacaoBancoCliente ldDadosSituacaoBanco = icControleBanco.getDadosSituacaoBancoCliente();
                liIndexSlash = ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio.IndexOf("/");
                // Equal parts, such as "3/3" or "0/0", mean the table is complete. It is then
                // marked "X" and skipped by the early return on later runs.
                if (ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio.Substring(0, liIndexSlash) == ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio.Substring(liIndexSlash + 1))
                {
                    ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLio = "X";
                    icControleBanco.salvarDadosSituacaoBancoCliente(ldDadosSituacaoBanco);
                }
                #endregion

                // Logged after the completion check, whether or not the table was marked "X".
                ControleLog.inserirLogTXT("Dados da configuração migrados com sucesso.");
            }
            catch (Exception er)
            {
                // Logs the message and rethrows, which stops every later step in DoWork.
                ControleLog.inserirLogException("Erro durante execução do método executaMigracaoGEConsultaWebServiceBelmeLio(): " + er.Message);
                throw;
            }
        }
        #endregion


        #region Migração dos dados do 'GE_CONSULTA_WEB_SERVICE_BELMELIO_CATALOGO'.
        /// <summary>
        /// Método para executar a migração dos dados de catálogo.
        /// </summary>
        private void executaMigracaoGEConsultaWebServiceBelmeLioCatalogo()
        {
            // The offset here is an Int32 and is read inside the try block, only after the
            // embedded XML has been extracted.
            Int32 liIndexFor = 0;
            Int32 liIndexSlash;
            Int32 liContadorVetor = 0;
            // Holds the bytes of each embedded XML in match order. It is rebuilt from the whole
            // file on every run, including resumed runs.
            List<Byte[]> lsXmlNota = new List<Byte[]>();
            Boolean lbXmlEncontrado = false;

            // Caso o processo de migração desses dados já tenha sido realizado, nada será feito.
            if (iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo == "X")
                return;

            try
            {
                #region Migração de dados do catálogo de notas
                // Se aquivo existe, o plugin realiza a sua migração de dados.
                if (File.Exists(Path.Combine(UtilsCW.getCaminhoExe(), "banco_catalogo.DB")))
                {
                    // Inserindo dados do catálogo de NF-e, CT-e e NFS-e.
                    String lsShell = File.ReadAllText(Path.Combine(UtilsCW.getCaminhoExe(), "banco_catalogo.DB"), Encoding.Default);

                    // (?s) lets . match newlines, so an XML that spans several lines is captured
                    // whole. The lazy .+? ends each match at the first closing nfeProc tag.
                    MatchCollection matches = Regex.Matches(lsShell, "(?s)(<nfeProc[^>]*>)(.+?)(</nfeProc>)");
                    foreach (Match match in matches)
                    {
                        try
                        {
                            // The bar is set only at the first match, with a maximum of
                            // matches.Count. A file without matches never shows step 3.
                            if (!lbXmlEncontrado)
                            {
                                setDadosProgressao(matches.Count, PROCESSANDO_ARQUIVOS_XML);
                                lbXmlEncontrado = true;
                            }

                            // Doubled quotes are collapsed to single quotes before the text is
                            // encoded with Encoding.Default and stored.
                            lsXmlNota.Add(Encoding.Default.GetBytes(match.Value.Replace("\"\"", "\"")));
                            // The XML is replaced by the placeholder "regex_nfeProc", so each
                            // record fits on one line of the remaining text. The i-th placeholder
                            // is meant to pair with the i-th entry of lsXmlNota.
                            lsShell = lsShell.Replace(match.Value, "regex_nfeProc");
                            // Reported only when the match was processed without an exception.
                            bgwMigracao.ReportProgress(1);
                        }
                        catch (Exception)
                        {
                            // Fallback: the two halves of the match are replaced separately. When
                            // they stay adjacent in the text, the results join into the same
                            // placeholder.
                            String lsMetadeParte1 = match.Value.Substring(0, (match.Value.Length / 2));
                            String lsMetadeParte2 = match.Value.Substring((match.Value.Length / 2));
                            lsShell = lsShell.Replace(lsMetadeParte1, "regex_");
                            lsShell = lsShell.Replace(lsMetadeParte2, "nfeProc");
                        }
                    }

                    // Checks the text left after the replacements, not the original file contents.
                    if (lsShell.Length > 0)
                    {
                        // Recuperando o index para realizar a migração
                        liIndexSlash = iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo.IndexOf("/");
                        // Number of lines already migrated, which is also the index of the next
                        // line.
                        liIndexFor = Convert.ToInt32(iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo.Substring(0, liIndexSlash));

                        // Gravando o conteúdo do .db em um arquivo para ser manipulado.
                        File.WriteAllText(Path.Combine(UtilsCW.getCaminhoExe(), "banco_catalogo_temporario.DB"), lsShell, Encoding.Default);

                        // Alimentando banco de dados do Cliente.
                        String[] lsvShell = File.ReadAllLines(Path.Combine(UtilsCW.getCaminhoExe(), "banco_catalogo_temporario.DB"), Encoding.Default);
                        
                        // The temporary file only turns the modified text into lines through
                        // ReadAllLines. It is deleted in the finally block.
                        if (lsvShell.Length > 0)
                        {
                            String lsQtRegistros = Convert.ToString(lsvShell.Length);
                            // For example, 50 lines with stored "10/50" give a bar maximum of 40.
                            setDadosProgressao(lsvShell.Length - liIndexFor, MIGRANDO_DADOS_CATALOGO);
                            // On resume, counts the placeholders in column 15 of the lines already
                            // migrated, so the XML index continues where it stopped. For example,
                            // 4 placeholders among the first 10 lines start the index at
                            // lsXmlNota[4].
                            liContadorVetor = lsvShell.Take(liIndexFor).Count(l => l.Split('\t')[15].Contains("regex_nfeProc"));
                            // Reads forward from the stored offset to the end of the file.
                            for (Int32 li = liIndexFor; li < lsvShell.Length; li++)
                            {
                                // Expects at least 20 fields, 0 to 19. Column 6 is not read, and
                                // column 15 is only checked for the placeholder.
                                String[] lsvFor = lsvShell[li].Split('\t');
                                
                                DadosGEConsultaWebServiceBelmeLioCatalogo ldGEConsultaWebServiceBelmeLioCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                                // Empty numeric and date fields keep the entity defaults.
                                // Non-empty values that fail to parse throw.
                                if (Convert.ToString(lsvFor[0]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.catalogo = Convert.ToInt64(lsvFor[0]);
                                ldGEConsultaWebServiceBelmeLioCatalogo.chaveNota = Convert.ToString(lsvFor[1]);
                                ldGEConsultaWebServiceBelmeLioCatalogo.cnpjEmitente = Convert.ToString(lsvFor[2]);
                                ldGEConsultaWebServiceBelmeLioCatalogo.cnpjDestinatario = Convert.ToString(lsvFor[3]);
                                if (Convert.ToString(lsvFor[4]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.dataEmissao = Convert.ToDateTime(lsvFor[4]);
                                if (Convert.ToString(lsvFor[5]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.dataHoraRecebimento = Convert.ToDateTime(lsvFor[5]);
                                if (Convert.ToString(lsvFor[7]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.situacaoManifestacao = Convert.ToInt32(lsvFor[7]);
                                if (Convert.ToString(lsvFor[8]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.situacaoNota = Convert.ToInt32(lsvFor[8]);
                                if (Convert.ToString(lsvFor[9]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.cstatManifesto = Convert.ToInt32(lsvFor[9]);
                                ldGEConsultaWebServiceBelmeLioCatalogo.xMotivoManifesto = Convert.ToString(lsvFor[10]);
                                ldGEConsultaWebServiceBelmeLioCatalogo.realizarDownload = Convert.ToString(lsvFor[11]);
                                if (Convert.ToString(lsvFor[12]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.cstatDownload = Convert.ToInt32(lsvFor[12]);
                                ldGEConsultaWebServiceBelmeLioCatalogo.xMotivoDownload = Convert.ToString(lsvFor[13]);
                                if (Convert.ToString(lsvFor[14]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.dataDownload = Convert.ToDateTime(lsvFor[14]);
                                ldGEConsultaWebServiceBelmeLioCatalogo.enviouBoxe = Convert.ToString(lsvFor[16]);
                                if (Convert.ToString(lsvFor[17]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.dataEnvio = Convert.ToDateTime(lsvFor[17]);
                                if (Convert.ToString(lsvFor[18]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.quantidadeTentativasManifestacao = Convert.ToInt32(lsvFor[18]);
                                if (Convert.ToString(lsvFor[19]) != "")
                                    ldGEConsultaWebServiceBelmeLioCatalogo.tipoNota = Convert.ToInt32(lsvFor[19]);

                                // Only rows whose column 15 holds the placeholder receive an XML,
                                // and each one takes the next list entry. Rows without it leave
                                // xmlNota unset.
                                if (lsvFor[15].Contains("regex_nfeProc"))
                                {
                                    ldGEConsultaWebServiceBelmeLioCatalogo.xmlNota = lsXmlNota[liContadorVetor];
                                    liContadorVetor++;
                                }

                                // Saved before its count is written, so a crash between the two
                                // calls resumes on this row.
                                icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldGEConsultaWebServiceBelmeLioCatalogo);
                                // Stores li + 1 against the line count of the temporary file, not
                                // against the number of XML matches.
                                icControleBanco.iConexao.executaSQL("UPDATE " + TABELA + " SET SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO" +
                                                        " = '" + Convert.ToString(li + 1) + "/" + lsQtRegistros + "'");
                                // Counted against the maximum set by the second setDadosProgressao
                                // call, since setProgressBar reset the bar.
                                bgwMigracao.ReportProgress(1);
                            }
                        }
                    }
                }
                #endregion

                #region Atualizando a tabela permitindo que não seja mais necessário realizar essa verificação nas próximas aberturas.
                // Re-read for the same reason as in the other steps: the per-row UPDATEs did not
                // change iDadosSituacaoBanco.
                DadosSituacaoBancoCliente ldDadosSituacaoBanco = icControleBanco.getDadosSituacaoBancoCliente();
                liIndexSlash = ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo.IndexOf("/");
                // A missing source file leaves "0/0", which is equal on both sides and marks the
                // table "X".
                if (ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo.Substring(0, liIndexSlash) == ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo.Substring(liIndexSlash + 1))
                {
                    ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioCatalogo = "X";
                    icControleBanco.salvarDadosSituacaoBancoCliente(ldDadosSituacaoBanco);
                }
                #endregion

                // Reached only when extraction and all saves succeeded.
                ControleLog.inserirLogTXT("Dados do catálogo de notas migrados com sucesso.");
            }
            catch (Exception er)
            {
                // The finally block below still runs after the rethrow.
                ControleLog.inserirLogException("Erro durante execução do método executaMigracaoGEConsultaWebServiceBelmeLioCatalogo(): " + er.Message);
                throw;
            }
            finally
            {
                // Removes the temporary file on success and on failure alike, so the next run
                // always rebuilds it from banco_catalogo.DB.
                if (File.Exists(Path.Combine(UtilsCW.getCaminhoExe(), "banco_catalogo_temporario.DB")))
                    File.Delete(Path.Combine(UtilsCW.getCaminhoExe(), "banco_catalogo_temporario.DB"));
            }
        }
        #endregion


        #region Migração dos dados dos certificados da tabela 'EF_IMPORTADOR_XML_BELMELIO_CLIENTE'.
        /// <summary>
        /// Método para executar a migração dos dados dos certificados.
        /// </summary>
        private void executaMigracaoEFImportadorXMLBelmeLio()
        {
            // Progress for this table is a line index counted from the start of
            // banco_certificados.DB.
            Int32 liIndexFor = 0;
            Int32 liIndexSlash;
            Retorno lMensagemRetorno;

            // Caso o processo de migração desses dados já tenha sido realizado, nada será feito.
            if (iDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio == "X")
                return;
            else
            {
                liIndexSlash = iDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio.IndexOf("/");
                // The number of lines already migrated becomes the index of the first line to
                // read.
                liIndexFor = Convert.ToInt32(iDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio.Substring(0, liIndexSlash));
            }

            // The flag is reset only when this step runs. If the step returns early at "X", the
            // flag keeps its false initializer and no warning is recorded. On a resumed run, only
            // the lines processed in that run can set it.
            ibCertificadoNaoInstalado = false;
            try
            {
                // Se aquivo existe, o plugin realiza a sua migração de dados.
                if (File.Exists(Path.Combine(UtilsCW.getCaminhoExe(), "banco_certificados.DB")))
                {
                    // Inserindo certificados antigos.
                    String[] lsvShell = File.ReadAllLines(Path.Combine(UtilsCW.getCaminhoExe(), "banco_certificados.DB"), Encoding.Default);

                    // An empty file skips the loop, and the completion check below then marks
                    // "0/0" as done.
                    if (lsvShell.Length > 0)
                    {
                        // Total is the full line count, written after the slash in every UPDATE.
                        String lsQtRegistros = Convert.ToString(lsvShell.Length);
                        setDadosProgressao(lsvShell.Length - Convert.ToInt32(liIndexFor), MIGRANDO_DADOS_CERTIFICADOS);
                        // Resumes at the first line not yet saved and reads forward to the end of
                        // the file.
                        for (Int32 li = liIndexFor; li < lsvShell.Length; li++)
                        {
                            // Expects at least 15 fields, 0 to 14. Columns 6, 9 and 11 are not
                            // read.
                            String[] lsvFor = lsvShell[li].Split('\t');

                            // Verificando se o certificado que será migrado está instalado na máquina atual. Não sendo encontrado, a migração é continuada, porém será exibida no final um aviso sobre os certificados não encontrados no Windows.
                            lMensagemRetorno = ControleCertificados.getCertificado(Convert.ToString(lsvFor[0]), StoreName.My, StoreLocation.CurrentUser);
                            // The lookup uses column 0 in the current user's personal store. A
                            // failed lookup is only recorded; the row is still migrated below.
                            if (lMensagemRetorno.sucesso != true)
                            {
                                ibCertificadoNaoInstalado = true;
                                if (isCNPJCertificadosNaoInstalados == "")
                                {
                                    // The CNPJ comes from column 4 and is formatted by
                                    // getInscricaoComMascara before it is stored.
                                    isCNPJCertificadosNaoInstalados = UtilsCW.getInscricaoComMascara(Convert.ToString(lsvFor[4]), 0);
                                }
                                else
                                {
                                    // Substring search over the joined text, so a masked CNPJ
                                    // already in the list is not appended again.
                                    if (!isCNPJCertificadosNaoInstalados.Contains(UtilsCW.getInscricaoComMascara(Convert.ToString(lsvFor[4]), 0)))
                                    {
                                        isCNPJCertificadosNaoInstalados = isCNPJCertificadosNaoInstalados + ", " + UtilsCW.getInscricaoComMascara(Convert.ToString(lsvFor[4]), 0);
                                    }
                                }
                            }

                            DadosEFImportadorXMLBelmeLioCliente ldEFImportadorXMLBelmeLioCliente = new DadosEFImportadorXMLBelmeLioCliente();
                            // Sequence is the 1-based line position, so a resumed run gives the
                            // same numbers as an uninterrupted one.
                            ldEFImportadorXMLBelmeLioCliente.sequencial = li + 1;
                            ldEFImportadorXMLBelmeLioCliente.certificadoDigital = Convert.ToString(lsvFor[0]);
                            ldEFImportadorXMLBelmeLioCliente.emitidoPara = Convert.ToString(lsvFor[1]);
                            ldEFImportadorXMLBelmeLioCliente.emitidoPor = Convert.ToString(lsvFor[2]);
                            ldEFImportadorXMLBelmeLioCliente.validade = Convert.ToString(lsvFor[3]);
                            ldEFImportadorXMLBelmeLioCliente.cnpj = Convert.ToString(lsvFor[4]);
                            if (Convert.ToString(lsvFor[5]) != "")
                                ldEFImportadorXMLBelmeLioCliente.ultimoNSUEnviado = Convert.ToDecimal(lsvFor[5]);
                            ldEFImportadorXMLBelmeLioCliente.certificadoDigitalA3 = Convert.ToString(lsvFor[7]);
                            ldEFImportadorXMLBelmeLioCliente.envioNotasBaixadas = Convert.ToString(lsvFor[8]);
                            ldEFImportadorXMLBelmeLioCliente.emailRetorno = Convert.ToString(lsvFor[10]);
                            if (Convert.ToString(lsvFor[12]) != "")
                                ldEFImportadorXMLBelmeLioCliente.enviarNotasEntradaBoxeAPartir = Convert.ToDateTime(lsvFor[12]);
                            if (Convert.ToString(lsvFor[13]) != "")
                                ldEFImportadorXMLBelmeLioCliente.tipoNota = Convert.ToInt32(lsvFor[13]);
                            ldEFImportadorXMLBelmeLioCliente.inscricaoSaida = Convert.ToString(lsvFor[14]);

                            // Saved before the count is written, so an interruption between the
                            // two calls resumes on this line.
                            icControleBanco.salvarDadosEFImportadorXMLBelmeLioCliente(ldEFImportadorXMLBelmeLioCliente);
                            // Stores li + 1, the number of lines done.
                            icControleBanco.iConexao.executaSQL("UPDATE " + TABELA + " SET SITUACAO_EFIMPORTADOR_XML_BELMELIO" +
                                                    " = '" + Convert.ToString(li + 1) + "/" + lsQtRegistros + "'");
                            // One tick per line, matching the maximum sent to setDadosProgressao.
                            bgwMigracao.ReportProgress(1);
                        }
                    }
                }

                #region Atualizando a tabela permitindo que não seja mais necessário realizar essa verificação nas próximas aberturas.
                // A fresh read is needed because the loop's UPDATEs bypassed iDadosSituacaoBanco.
                DadosSituacaoBancoCliente ldDadosSituacaoBanco = icControleBanco.getDadosSituacaoBancoCliente();
                liIndexSlash = ldDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio.IndexOf("/");
                // Equal parts mark the table complete as "X"; unequal parts are retried from the
                // stored offset on the next run.
                if (ldDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio.Substring(0, liIndexSlash) == ldDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio.Substring(liIndexSlash + 1))
                {
                    ldDadosSituacaoBanco.situacaoEFImportadorXMLBelmeLio = "X";
                    icControleBanco.salvarDadosSituacaoBancoCliente(ldDadosSituacaoBanco);
                }
                #endregion

                // Logged even when some certificates were not found, since those rows were still
                // migrated.
                ControleLog.inserirLogTXT("Dados dos certificados migrados com sucesso.");
            }
            catch (Exception er)
            {
                // Logs and rethrows, which sends the failure to RunWorkerCompleted and skips the
                // later steps.
                ControleLog.inserirLogException("Erro durante execução do método executaMigracaoEFImportadorXMLBelmeLio(): " + er.Message);
                throw;
            }
        }
        #endregion


        #region Migração dos dados de erros de comunicação da tabela 'GE_CONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO'
        /// <summary>
        /// Método para executar a migração dos dados de erros de comunicação.
        /// </summary>
        private void executaMigracaoGEConsultaWebServiceBelmeLioErrosComunicacao()
        {
            // Same resume scheme as the configuration step: the offset is a line index counted
            // from the start of the file.
            Int64 liIndexFor = 0;
            Int32 liIndexSlash;
            
            // Caso o processo de migração desses dados já tenha sido realizado, nada será feito.
            if (iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao == "X")
                return;
            else
            {
                // The number before the slash gives the next line to read.
                liIndexSlash = iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.IndexOf("/");
                liIndexFor = Convert.ToInt64(iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.Substring(0, liIndexSlash));
            }

            try
            {
                // Se aquivo existe, o plugin realiza a sua migração de dados.
                if (File.Exists(Path.Combine(UtilsCW.getCaminhoExe(), "banco_erros_comunicacao.DB")))
                {
                    // Inserindo dados de erros de comunicação.
                    String[] lsvShell = File.ReadAllLines(Path.Combine(UtilsCW.getCaminhoExe(), "banco_erros_comunicacao.DB"), Encoding.Default);

                    // An empty or missing file leaves "0/0", which the final check marks "X".
                    if (lsvShell.Length > 0)
                    {
                        // The whole file is the total; nothing is capped in this step.
                        String lsQtRegistros = Convert.ToString(lsvShell.Length);
                        setDadosProgressao(lsvShell.Length - Convert.ToInt32(liIndexFor), MIGRANDO_DADOS_ERROS_COMUNICACAO);
                        // Reads forward from the stored offset to the last line.
                        for (Int64 li = liIndexFor; li < lsvShell.Length; li++)
                        {
                            // Expects fields 0 to 5: sequencial, CNPJ, error date, situation code,
                            // situation text, date and time.
                            String[] lsvFor = lsvShell[li].Split('\t');


                            DadosGEConsultaWebServiceBelmeLioErrosComunicacao ldGEConsultaWebServiceBelmeLioErrosComunicacao = new DadosGEConsultaWebServiceBelmeLioErrosComunicacao();
                            // Blank numeric and date fields keep the entity defaults; malformed
                            // values throw and fail the step.
                            if (Convert.ToString(lsvFor[0]) != "")
                                ldGEConsultaWebServiceBelmeLioErrosComunicacao.sequencial = Convert.ToInt64(lsvFor[0]);
                            ldGEConsultaWebServiceBelmeLioErrosComunicacao.cnpjDestinatario = Convert.ToString(lsvFor[1]);
                            if (Convert.ToString(lsvFor[2]) != "")
                                ldGEConsultaWebServiceBelmeLioErrosComunicacao.dataErro = Convert.ToDateTime(lsvFor[2]);
                            if (Convert.ToString(lsvFor[3]) != "")
                                ldGEConsultaWebServiceBelmeLioErrosComunicacao.codigoSituacao = Convert.ToInt32(lsvFor[3]);
                            ldGEConsultaWebServiceBelmeLioErrosComunicacao.situacao = Convert.ToString(lsvFor[4]);
                            if (Convert.ToString(lsvFor[5]) != "")
                                ldGEConsultaWebServiceBelmeLioErrosComunicacao.dataHora = Convert.ToDateTime(lsvFor[5]);

                            // Saved before the count is written, so an interruption between the
                            // two calls resumes on this line.
                            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(ldGEConsultaWebServiceBelmeLioErrosComunicacao);
                            // Stores li + 1 so a restart continues at the following line.
                            icControleBanco.iConexao.executaSQL("UPDATE " + TABELA + " SET SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO" +
                                                    " = '" + Convert.ToString(li + 1) + "/" + lsQtRegistros + "'");
                            // One tick per line, matching the maximum sent to setDadosProgressao.
                            bgwMigracao.ReportProgress(1);
                        }
                    }
                }

                #region Atualizando a tabela SITUACAO_BANCO_CLIENTE para sistemas a migração de dados ter sido realizada.
                // Re-read because the per-row UPDATEs changed only the database copy.
                DadosSituacaoBancoCliente ldDadosSituacaoBanco = icControleBanco.getDadosSituacaoBancoCliente();
                liIndexSlash = ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.IndexOf("/");
                // "X" is written only when done equals total.
                if (ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.Substring(0, liIndexSlash) == ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.Substring(liIndexSlash + 1))
                {
                    ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao = "X";
                    icControleBanco.salvarDadosSituacaoBancoCliente(ldDadosSituacaoBanco);
                }
                #endregion

                // Logged after the completion check has run.
                ControleLog.inserirLogTXT("Dados de erros de comunicação migrados com sucesso.");
            }
            catch (Exception er)
            {
                // Logs and rethrows, which skips the final step and ends DoWork with an error.
                ControleLog.inserirLogException("Erro durante execução do método executaMigracaoGEConsultaWebServiceBelmeLioErrosComunicacao(): " + er.Message);
                throw;
            }
        }
        #endregion


        #region Migração dos dados de erros de notas da tabela 'GE_CONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS'
        /// <summary>
        /// Método para executar a migração dos dados de erros de notas.
        /// </summary>
        private void executaMigracaoGEConsultaWebServiceBelmeLioErrosNotas()
        {
            // Last step: the offset is a line index counted from the start of
            // banco_erros_notas.DB.
            Int64 liIndexFor = 0;
            Int32 liIndexSlash;

            // Caso o processo de migração desses dados já tenha sido realizado, nada será feito.
            if (iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas == "X")
                return;
            else
            {
                // The number before the slash is both the count of lines saved and the index to
                // resume from.
                liIndexSlash = iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas.IndexOf("/");
                liIndexFor = Convert.ToInt64(iDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas.Substring(0, liIndexSlash));
            }

            try
            {
                // Se aquivo existe, o plugin realiza a sua migração de dados.
                if (File.Exists(Path.Combine(UtilsCW.getCaminhoExe(), "banco_erros_notas.DB")))
                {
                    // Inserindo dados de erros de notas.
                    String[] lsvShell = File.ReadAllLines(Path.Combine(UtilsCW.getCaminhoExe(), "banco_erros_notas.DB"), Encoding.Default);

                    // With no lines, the loop is skipped and the "0/0" value becomes "X" below.
                    if (lsvShell.Length > 0)
                    {
                        // The total written after the slash is the file's line count.
                        String lsQtRegistros = Convert.ToString(lsvShell.Length);
                        // The bar maximum is the number of lines still to process.
                        setDadosProgressao(lsvShell.Length - Convert.ToInt32(liIndexFor), MIGRANDO_DADOS_ERROS_NOTAS);
                        // Reads forward from the stored offset to the last line.
                        for (Int64 li = liIndexFor; li < lsvShell.Length; li++)
                        {
                            // Expects fields 0 to 5: sequencial, CNPJ, key, error code,
                            // description, date and time.
                            String[] lsvFor = lsvShell[li].Split('\t');


                            DadosGEConsultaWebServiceBelmeLioErrosNotas ldGEConsultaWebServiceBelmeLioErrosNotas = new DadosGEConsultaWebServiceBelmeLioErrosNotas();
                            // Blank numeric and date fields keep the entity defaults; malformed
                            // values throw and fail the step.
                            if (Convert.ToString(lsvFor[0]) != "")
                                ldGEConsultaWebServiceBelmeLioErrosNotas.sequencial = Convert.ToInt64(lsvFor[0]);
                            ldGEConsultaWebServiceBelmeLioErrosNotas.cnpjDestinatario = Convert.ToString(lsvFor[1]);
                            ldGEConsultaWebServiceBelmeLioErrosNotas.chave = Convert.ToString(lsvFor[2]);
                            if (Convert.ToString(lsvFor[3]) != "")
                                ldGEConsultaWebServiceBelmeLioErrosNotas.codigoErro = Convert.ToInt32(lsvFor[3]);
                            ldGEConsultaWebServiceBelmeLioErrosNotas.descricaoErro = Convert.ToString(lsvFor[4]);
                            if (Convert.ToString(lsvFor[5]) != "")
                                ldGEConsultaWebServiceBelmeLioErrosNotas.dataHora = Convert.ToDateTime(lsvFor[5]);

                            // Saved before the count is written, so an interruption between the
                            // two calls resumes on this line.
                            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosNotas(ldGEConsultaWebServiceBelmeLioErrosNotas);
                            // Stores li + 1, the number of lines done.
                            icControleBanco.iConexao.executaSQL("UPDATE " + TABELA + " SET SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS" +
                                                    " = '" + Convert.ToString(li + 1) + "/" + lsQtRegistros + "'");
                            // One tick per line, matching the maximum sent to setDadosProgressao.
                            bgwMigracao.ReportProgress(1);
                        }
                    }
                }

                #region Atualizando a tabela permitindo que não seja mais necessário realizar essa verificação nas próximas aberturas.
                // A fresh read from the database, as in the other steps.
                DadosSituacaoBancoCliente ldDadosSituacaoBanco = icControleBanco.getDadosSituacaoBancoCliente();
                liIndexSlash = ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas.IndexOf("/");
                // Equal counts mark the table "X", so this step returns at once on later runs.
                if (ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas.Substring(0, liIndexSlash) == ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas.Substring(liIndexSlash + 1))
                {
                    ldDadosSituacaoBanco.situacaoGEConsultaWebServiceBelmeLioErrosNotas = "X";
                    icControleBanco.salvarDadosSituacaoBancoCliente(ldDadosSituacaoBanco);
                }
                #endregion

                // Reached only when every line was saved without an exception.
                ControleLog.inserirLogTXT("Dados de erros de notas migrados com sucesso.");
            }
            catch (Exception er)
            {
                // Logs and rethrows; this is the last step, so the error goes straight to
                // RunWorkerCompleted.
                ControleLog.inserirLogException("Erro durante execução do método executaMigracaoGEConsultaWebServiceBelmeLioErrosNotas(): " + er.Message);
                throw;
            }
        }
        #endregion


        #region Métodos auxiliares.
        /// <summary>
        /// Método que confirmar se deseja repetir a operação ou ignorar a operação anterior e prosseguir para a próxima operação.
        /// </summary>
        /// <param name="asNomeArquivo">O nome do arquivo em questão.</param>
        /// <returns>True - repetir a operação novamente.\nFalse - ignorar a operação e finalizar este ciclo.</returns>
        private Boolean isRepetirOperacao(String asNomeArquivo)
        {
            // Yes/No dialog naming the file and the executable's folder. The result maps Yes to
            // true and any other result to false.
            DialogResult ldrRetorno = MessageBox.Show("O arquivo '" + asNomeArquivo + "' esperado não foi encontrado na pasta raiz: " + UtilsCW.getCaminhoExe() + ". " +
                "Deseja repetir a operação?" +
                "\r\n\r\nSim - O arquivo '" + asNomeArquivo + "' será procurado novamente na pasta raiz." +
                "\r\nNão - A migração do banco de dados prosseguirá e esta etapa será considerada concluída.", "Atenção",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Only DialogResult.Yes counts as a request to repeat.
            if (ldrRetorno == DialogResult.Yes)
                return true;
            else
                return false;
        }
        #endregion
    }
}
