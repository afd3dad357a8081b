/*
 * Runs a one-time migration at startup on a background worker while this window shows progress.
 * Each step reads a tab-separated file in the executable's folder and saves its rows into the
 * database through the shared controller objControleBancoCW. Each step's progress is kept in the
 * status record as a processed count, the separator charBARRAPORCENTO and a total. That value is
 * rewritten after every row, so an interrupted run resumes at the next row, and a step already
 * marked igualCONCLUIDA is skipped. VerificaSituacaoBanco must run first, because every step reads
 * the status it loads. When the worker ends, the completion handler either queues messages and
 * restarts the application, or shows an error and exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Importação_NF_e_BelmeLio_Cliente
{
    public partial class frmSplash : Form
    {
        /// <summary>
        /// Inicializa uma nova instância da classe frmSplash
        /// </summary>
        /// <param name="pobjControleBancoCW">ClasseControleBanco</param>        
        public frmSplash(ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW pobjControleBancoCW)
        {
            // The designer sets up the controls and wires backgroundWorker1's DoWork,
            // ProgressChanged and RunWorkerCompleted events, plus the Shown event that starts the
            // migration.
            InitializeComponent();
            // The controller is kept for the whole life of the form. Every migration step saves
            // through it, and the completion handler reuses its iConexao connection.
            this.objControleBancoCW = pobjControleBancoCW;
        }

        /// <summary>
        /// Evento do objeto backgroundworker, chama o evento DoWork() 
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Argumentos do evento</param>
        private void frmSplash_Shown(object sender, EventArgs e)
        {
            // Starting the worker from Shown rather than the constructor lets the window paint
            // before the long-running work begins. DoWork then runs on a thread-pool thread, so it
            // must not touch the controls directly.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Evento do backgroundworker.
        /// Todas as opções de migração do banco, executadas após é chamado o método backgroundWorker1_RunWorkerCompleted().
        /// O método backgroundWorker1_DoWork() é chamado assincronamente.
        /// Ele inicializa o aplicativo do comunicador e faz a migração dos dados 
        /// necessários para inicialização para a base de dados do comunicador.
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Argumentos do evento</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {          
            // The order matters. VerificaSituacaoBanco fills DadosSituacaoBancoCliente, which is
            // null until then and which every later step reads. MigrarConfiguracao sets
            // bCriouCertificados and strCnpjListaCertificados, which the completion handler uses.
            // Each step catches exceptions inside its own try block, so a failing table is logged
            // and the others still run. Only an exception thrown outside those blocks ends this
            // handler early and reaches RunWorkerCompleted as e.Error. An example is a status
            // string that cannot be parsed in any step except the catalog step.
            this.VerificaSituacaoBanco();
            this.MigrarLogDownload();
            this.MigrarConfiguracao();
            this.MigrarCatalogo();
            this.MigrarLogComunicacao();
            this.MigrarLogErrosComunicacao();
            this.MigrarLogErrosNotas();
        }

        /// <summary>
        /// Makes sure a status record exists before any migration step parses it.
        /// </summary>
        private void VerificaSituacaoBanco()
        {
            // A null result means no status record has been stored yet. In that case the block
            // below creates one.
            DadosSituacaoBancoCliente = objControleBancoCW.getDadosSituacaoBancoCliente();

            #region Insere situações de import das tabelas do plugin
            // On the first run, all six step statuses start at igualZERO, so every migration step
            // will process its file from the beginning.
            if (DadosSituacaoBancoCliente == null)
            {
                DadosSituacaoBancoCliente = new ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente();
                DadosSituacaoBancoCliente.situacaoEFImportadorXMLBelmeLio = igualZERO;
                DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLio = igualZERO;
                DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioCatalogo = igualZERO;
                DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioComunicacao = igualZERO;
                DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao = igualZERO;
                DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosNotas = igualZERO;
                // The record is saved at once. This way the per-row updates and the re-reads done
                // at the end of each step find a stored record.
                objControleBancoCW.salvarDadosSituacaoBancoCliente(DadosSituacaoBancoCliente);
            }
            #endregion
        }
        /// <summary>
        /// Evento que informa para o formulário principal que os eventos devem ser executados novament
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Argumentos do evento</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The splash window is disposed first, in both branches, so it is closed before the
            // application restarts or exits. The event arguments stay usable after the form is
            // gone.
            this.Dispose();

            // e.Error is non-null only when an exception escaped backgroundWorker1_DoWork.
            // Failures caught inside the individual steps only go to the log and still count as
            // success here.
            if (e.Error == null)
            {
                // The message object is built on the controller's connection, so the queued
                // messages are stored through the same database the migration just filled.
                ServicoComunicadorWeb.ComunicadorWeb.ComunicacaoCW ComunicacaoCW = new ServicoComunicadorWeb.ComunicadorWeb.ComunicacaoCW(objControleBancoCW.iConexao);
                // This message is added only when MigrarConfiguracao found at least one
                // certificate that failed validation. Its text is the prefix constant, then the
                // joined masked numbers collected in strCnpjListaCertificados, then
                // strFimListaCertificados.
                if (bCriouCertificados)
                    ComunicacaoCW.adicionaComunicacao(ComunicacaoCW.STR_COMUNICACAO_COMUNICADOR_NOVOS_CERTIFICADOS + strCnpjListaCertificados + strFimListaCertificados);

                // This second message is queued on every successful completion, whether or not any
                // certificate failed.
                ComunicacaoCW.adicionaComunicacao(ComunicacaoCW.STR_COMUNICACAO_COMUNICADOR_NUMERO_SERIE_ALTERADA);
                // The restart relaunches the program, so the main window starts against the
                // migrated database. Steps that finished are now marked igualCONCLUIDA and will be
                // skipped.
                Application.Restart();
            }
            else
            {
                // An exception escaped the migration. The user is told, and the application closes
                // without restarting. The saved per-step statuses let the next launch resume where
                // each step stopped.
                MessageBox.Show("O banco do comunicador não pôde ser migrado por algum motivo. O aplicativo será fechado!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }
        /// <summary>
        /// Evento do progressbar
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Argumentos do evento</param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each migration loop calls ReportProgress(1) once per saved row. Because the bar's
            // Maximum was set to the number of rows remaining, a complete pass fills the bar
            // exactly once per step.
            progressBar1.Value += 1;
        }
        /// <summary>
        /// Passa o valor máximo do progressbar
        /// </summary>
        /// <param name="pintValorMaximo">inteiro para o valor máximo do progressbar</param>
        private void ResetaProgressBar(int pintValorMaximo)
        {
            // Called on the UI thread through BeginInvoke. The value is zeroed before the new
            // Maximum is set, so each step's bar starts empty.
            progressBar1.Value = 0;
            progressBar1.Maximum = pintValorMaximo;
        }

        /// <summary>
        /// Passa a descrição de migração dos dados
        /// </summary>
        /// <param name="pstrDescricao">string com a descrição a ser passada</param>
        private void ResetaLabel(string pstrDescricao)
        {
            // A null description skips the lookup but is still assigned to lbDescricaoMigracao
            // below.
            if (pstrDescricao != null)
            {
                // The switch first groups descriptions by length and then confirms each one by
                // exact equality. Only the listed descriptions change lbMensagemAguarde, and any
                // other text leaves its previous message in place. If a description constant
                // changes length, its case value must change with it, or its message silently
                // stops updating.
                switch (pstrDescricao.Length)
                {
                    case 33:
                        if (pstrDescricao == descricaoMigracaoDownload)
                            lbMensagemAguarde.Text = mensagemAguardeDownload;
                        break;
                    case 34:
                        if (pstrDescricao == descricaoMigracaoConfig)
                            lbMensagemAguarde.Text = mensagemAguardeConfig;
                        break;
                    case 28:
                        if (pstrDescricao == descricaoMigracaoExtraindoXml)
                            lbMensagemAguarde.Text = mensagemAguardeExtraindoXml;
                        break;
                    case 38:
                        if (pstrDescricao == descricaoMigracaoCatalogo)
                            lbMensagemAguarde.Text = mensagemAguardeCatalogo;
                        break;
                    case 32:
                        if (pstrDescricao == descricaoMigracaoComunicacao)
                            lbMensagemAguarde.Text = mensagemAguardeComunicacao;
                        break;
                    case 41:
                        if (pstrDescricao == descricaoMigracaoErrosComunicacao)
                            lbMensagemAguarde.Text = mensagemAguardeErrosComunicacao;
                        break;
                    case 35:
                        if (pstrDescricao == descricaoMigracaoErrosNotas)
                            lbMensagemAguarde.Text = mensagemAguardeErrosNotas;
                        break;
                }
            }
            // The description label is updated on every call, whether or not a matching wait
            // message was found.
            lbDescricaoMigracao.Text = pstrDescricao;
        }

        /// <summary>
        /// Passa um inteiro para setar o progressbar e uma descrição da migração
        /// </summary>
        /// <param name="pintMaximoValor">inteiro com o valor máximo do progressbar</param>
        /// <param name="pstrDescricao">string com a descrição a ser passada</param>
        private void ResetaProgressBar(int pintMaximoValor, string pstrDescricao)
        {
            // Logging happens on the worker thread. Both control updates below are marshalled to
            // the UI thread, because they are called from DoWork.
            ArquivoLogCW.escreveMensagem(pstrDescricao);                        
            // The delegate type takes one int, so it binds to the one-parameter ResetaProgressBar
            // overload, not to this method, and no recursion happens. BeginInvoke queues the call
            // and returns without waiting for it.
            progressBar1.BeginInvoke( (System.Delegate)new delegMetodoResetaProgressBar(this.ResetaProgressBar), pintMaximoValor);
            // The description goes to ResetaLabel on the UI thread in the same way. It is queued
            // after the bar reset.
            lbDescricaoMigracao.BeginInvoke( (System.Delegate)new delegMetodoResetaLabel(this.ResetaLabel), pstrDescricao);
        }

        /// <summary>
        /// Efetua a migração dos dados da situação de consulta de código de serviço do aplicativo (consulta chave de nota) do Portal web service
        /// para a base ODBC em que o aplicativo atua
        /// </summary>
        private void MigrarLogComunicacao()
        {
            // Migrates at most the newest 1000 lines of the communication log, reading from the
            // end of the file backwards.
            long lngUltimoSequencialRegistro = 0;

            if (DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioComunicacao == igualCONCLUIDA)
                return;

            // The text before charBARRAPORCENTO is the number of lines already migrated. This
            // parse is outside the try block, so a status with no separator or a non-numeric
            // prefix throws out of DoWork. The completion handler then shows the error message and
            // exits.
            int intIndiceLinhaBarra = DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioComunicacao.IndexOf(charBARRAPORCENTO);
            lngUltimoSequencialRegistro = Convert.ToInt64(DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioComunicacao.Substring(0, intIndiceLinhaBarra));

            try
            {                
                // Holds the total written into the status. It is the capped value
                // txtLimiteRegistros when the file is longer than 1000 lines, otherwise the real
                // line count.
                string txtTotalRegistros = igualVAZIO;
                if (System.IO.File.Exists(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + pathLogIntegracoesPortalWebService))
                {
                    string[] arrayLinhasArquivo = System.IO.File.ReadAllLines(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + pathLogIntegracoesPortalWebService, System.Text.Encoding.Default);
                    var VarIntLinhasArquivo = arrayLinhasArquivo.Length;
                    int intCount = 0;

                    if (VarIntLinhasArquivo > 0)
                    {
                        int intMaximoValor = 0;
                        // The number of rows to migrate is capped at 1000. The bar gets only the
                        // rows still left. For example, with 1500 lines and 200 already done, the
                        // bar maximum is 1000 - 200 = 800.
                        if (VarIntLinhasArquivo > 1000)
                        {
                            txtTotalRegistros = txtLimiteRegistros;
                            intMaximoValor = 1000;
                            ResetaProgressBar(intMaximoValor - Convert.ToInt32(lngUltimoSequencialRegistro), descricaoMigracaoComunicacao);
                        }
                        else
                        {
                            txtTotalRegistros = Convert.ToString(VarIntLinhasArquivo);
                            intMaximoValor = VarIntLinhasArquivo;
                            ResetaProgressBar(intMaximoValor - Convert.ToInt32(lngUltimoSequencialRegistro), descricaoMigracaoComunicacao);
                        }

                        // The count resumes from the stored value, so the loop ends once the same
                        // cap or line count is reached, as in the first run.
                        intCount = Convert.ToInt32(lngUltimoSequencialRegistro);
                        // The index walks backwards from the newest line. Example: with 1500 lines
                        // and nothing done, i starts at 1500, reads index 1499 first, and stops
                        // after 1000 rows at index 500. With 200 already done, i starts at 1300
                        // and continues at index 1299. Resuming this way assumes the file's line
                        // count has not changed between runs.
                        for (long i = VarIntLinhasArquivo - lngUltimoSequencialRegistro; intCount < intMaximoValor; i--)
                        {
                            // Columns 0 to 3 are indexed directly. A line with fewer than four
                            // tab-separated fields throws, and the catch below logs it. The step
                            // then stops, with the status left at the last saved count.
                            string[] arrayDadosLinha = arrayLinhasArquivo[i - 1].Split(new char[] { '\t' });

                            // The count is raised before saving, so the stored status includes the
                            // row being written now.
                            intCount += 1;
                            ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioComunicacao objGEConsultaWebServiceBelmeLioComunicacao = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioComunicacao();

                            // An empty field leaves the property at its default instead of failing
                            // the conversion.
                            if (Convert.ToString(arrayDadosLinha[0]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioComunicacao.sequencial = Convert.ToInt64(arrayDadosLinha[0]);
                            if (Convert.ToString(arrayDadosLinha[1]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioComunicacao.dataSituacao = Convert.ToDateTime(arrayDadosLinha[1]);
                            if (Convert.ToString(arrayDadosLinha[2]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioComunicacao.dataHoraSituacao = Convert.ToDateTime(arrayDadosLinha[2]);
                            objGEConsultaWebServiceBelmeLioComunicacao.situacao = Convert.ToString(arrayDadosLinha[3]);

                            objControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLioComunicacao(objGEConsultaWebServiceBelmeLioComunicacao);
                            // Progress is saved after every row as count, separator, total. A run
                            // that is cut off resumes at the next unsaved line.
                            objControleBancoCW.iConexao.executaSQL(sqlUpdateSituacaoComunicacao + Convert.ToString(intCount) + charBARRAPORCENTO + txtTotalRegistros + R_ASPAS);

                            backgroundWorker1.ReportProgress(1);
                        }
                    }
                }

                // The status is re-read from the database, because the per-row updates go straight
                // to SQL and never change DadosSituacaoBancoCliente. The step is marked concluded
                // only when the count text equals the total text. In the capped case, that means
                // intCount equals txtLimiteRegistros. If the file is missing, nothing is written,
                // and the step concludes only if the stored count already equals its total.
                ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente objSituacaoAtual = objControleBancoCW.getDadosSituacaoBancoCliente();
                intIndiceLinhaBarra = objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioComunicacao.IndexOf(charBARRAPORCENTO);
                if(objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioComunicacao.Substring(0, intIndiceLinhaBarra) == objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioComunicacao.Substring(intIndiceLinhaBarra + 1))
                {
                    objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioComunicacao = igualCONCLUIDA;
                    objControleBancoCW.salvarDadosSituacaoBancoCliente(objSituacaoAtual);
                }
                ArquivoLogCW.escreveMensagem(EscreverLogMigracaoLogComunicacaoEFinalizado);
            }
            catch (Exception Ex)
            {
                // The error is only logged, and the status keeps the last saved count. The next
                // start resumes this step from that row.
                ArquivoLogCW.escreveErro(EscreverLogErroMigracaoLogComunicacao + Ex.Message);
            }
        }
        /// <summary>
        /// Efetua a migração dos dados da situação de consulta de código de serviço do aplicativo do Portal web service
        /// para a base ODBC em que o aplicativo atua
        /// </summary>
        private void MigrarLogErrosComunicacao()
        {
            long ultimoSequencialRegistro = 0;            

            if (DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao == igualCONCLUIDA)
                return;


            // The same count and total parse as the other steps, also outside the try block. A
            // malformed status ends DoWork with an error.
            int intIndiceBarra = DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.IndexOf(charBARRAPORCENTO);
            ultimoSequencialRegistro = Convert.ToInt64(DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.Substring(0, intIndiceBarra));


            try
            {
                if (System.IO.File.Exists(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogErrosConsultaWebService))
                {
                    string[] linhasArquivo = System.IO.File.ReadAllLines(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogErrosConsultaWebService, System.Text.Encoding.Default);
                    // Unlike the communication log, there is no cap here. The total is the full
                    // line count, and lines are read front to back.
                    string txtTotalRegistros = Convert.ToString(linhasArquivo.Length);

                    if (linhasArquivo.Length > 0)
                    {
                        // The bar covers only the rows still left. For example, 10 lines with 3
                        // done gives a maximum of 7.
                        ResetaProgressBar(linhasArquivo.Length - Convert.ToInt32(ultimoSequencialRegistro), descricaoMigracaoErrosComunicacao);

                        // i is zero-based, and the status stores i + 1 after row i. Example: a
                        // status of 3 of 10 resumes at index 3, the fourth line.
                        for (long i = ultimoSequencialRegistro; i < linhasArquivo.Length; i++)
                        {
                            // Six tab-separated columns, 0 to 5, are required per line. A shorter
                            // line throws and stops the step at the last saved count.
                            string[] arrayDadosLinha = linhasArquivo[i].Split(new char[] { '\t' });
                            ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioErrosComunicacao objGEConsultaWebServiceBelmeLioErroConsulta = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioErrosComunicacao();
                               
                            if (Convert.ToString(arrayDadosLinha[0]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioErroConsulta.sequencial = Convert.ToInt64(arrayDadosLinha[0]);
                                // Despite its indentation, this assignment runs for every row. It
                                // is not governed by the empty check above it, and neither is the
                                // assignment to situacao two checks below.
                                objGEConsultaWebServiceBelmeLioErroConsulta.cnpjDestinatario = Convert.ToString(arrayDadosLinha[1]);
                            if (Convert.ToString(arrayDadosLinha[2]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioErroConsulta.dataErro = Convert.ToDateTime(arrayDadosLinha[2]);
                            if (Convert.ToString(arrayDadosLinha[3]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioErroConsulta.codigoSituacao = Convert.ToInt32(arrayDadosLinha[3]);
                                objGEConsultaWebServiceBelmeLioErroConsulta.situacao = Convert.ToString(arrayDadosLinha[4]);
                            if (Convert.ToString(arrayDadosLinha[5]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioErroConsulta.dataHora = Convert.ToDateTime(arrayDadosLinha[5]);
                            

                            objControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(objGEConsultaWebServiceBelmeLioErroConsulta);
                            // Stores the one-based position of the row just saved, against the
                            // full line count.
                            objControleBancoCW.iConexao.executaSQL(sqlUpdateSituacaoErrosComunicacao + Convert.ToString(i + 1) + charBARRAPORCENTO + txtTotalRegistros + R_ASPAS);
                            backgroundWorker1.ReportProgress(1);
                        }
                    }
                }

                // The completion check re-reads the database status, for the same reason as in
                // MigrarLogComunicacao. Count equal to total marks the step igualCONCLUIDA.
                ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente objSituacaoAtual = objControleBancoCW.getDadosSituacaoBancoCliente();
                intIndiceBarra = objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.IndexOf(charBARRAPORCENTO);
                if (objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.Substring(0, intIndiceBarra) == objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao.Substring(intIndiceBarra + 1))
                {
                    objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao = igualCONCLUIDA;
                    objControleBancoCW.salvarDadosSituacaoBancoCliente(objSituacaoAtual);
                }
                ArquivoLogCW.escreveMensagem(EscreverLogMigracaoLogErrosComunicacaoEFinalizado);
            }
            catch (Exception Ex)
            {
                // Only logs the error. The saved count lets the next run continue from the failing
                // row.
                ArquivoLogCW.escreveErro(EscreverLogErroMigracaoLogErrosComunicacao + Ex.Message);
            }
        }
        /// <summary>
        /// Efetua a migração dos dados de erros de notas do aplicativo do Portal web service
        /// para a base ODBC em que o aplicativo atua
        /// </summary>
        private void MigrarLogErrosNotas()
        {
            // Migrates the note-error log in file order, resuming from the saved count like
            // MigrarLogErrosComunicacao.
            long ultimoSequencialRegistro = 0;

            if (DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosNotas == igualCONCLUIDA)
                return;

            // A malformed status throws outside the try block and ends DoWork with an error.
            int intIndiceBarra = DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosNotas.IndexOf(charBARRAPORCENTO);
            ultimoSequencialRegistro = Convert.ToInt64(DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioErrosNotas.Substring(0, intIndiceBarra));

            try
            {
                if (System.IO.File.Exists(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogErrosNotas))
                {
                    string[] linhasArquivo = System.IO.File.ReadAllLines(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogErrosNotas, System.Text.Encoding.Default);

                    if (linhasArquivo.Length > 0)
                    {
                        // The total is computed only when the file has lines. The progress status
                        // is therefore written only when at least one row exists.
                        string txtTotalRegistros = Convert.ToString(linhasArquivo.Length);

                        ResetaProgressBar(linhasArquivo.Length - Convert.ToInt32(ultimoSequencialRegistro), descricaoMigracaoErrosNotas);

                        for (long i = ultimoSequencialRegistro; i < linhasArquivo.Length; i++)
                        {
                            // Needs columns 0 to 5. The text columns 1, 2 and 4 are copied as they
                            // are. The numeric and date columns are converted only when not equal
                            // to igualVAZIO.
                            string[] arrayDadosLinha = linhasArquivo[i].Split(new char[] { '\t' });
                            ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioErrosNotas objGEConsultaWebServiceBelmeLioErroNota = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioErrosNotas();

                            if (Convert.ToString(arrayDadosLinha[0]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioErroNota.sequencial = Convert.ToInt64(arrayDadosLinha[0]);
                            objGEConsultaWebServiceBelmeLioErroNota.cnpjDestinatario = Convert.ToString(arrayDadosLinha[1]);
                            objGEConsultaWebServiceBelmeLioErroNota.chave = Convert.ToString(arrayDadosLinha[2]);
                            if (Convert.ToString(arrayDadosLinha[3]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioErroNota.codigoErro = Convert.ToInt32(arrayDadosLinha[3]);
                            objGEConsultaWebServiceBelmeLioErroNota.descricaoErro = Convert.ToString(arrayDadosLinha[4]);
                            if (Convert.ToString(arrayDadosLinha[5]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLioErroNota.dataHora = Convert.ToDateTime(arrayDadosLinha[5]);

                            objControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLioErrosNotas(objGEConsultaWebServiceBelmeLioErroNota);
                            // Saves progress as the one-based row number over the line count, so a
                            // restart skips rows already saved.
                            objControleBancoCW.iConexao.executaSQL(sqlUpdateSituacaoErrosNotas + Convert.ToString(i + 1) + charBARRAPORCENTO + txtTotalRegistros + R_ASPAS);
                            backgroundWorker1.ReportProgress(1);
                        }
                    }
                }

                // Concludes only when the stored count equals the stored total in the freshly read
                // status.
                ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente objSituacaoAtual = objControleBancoCW.getDadosSituacaoBancoCliente();
                intIndiceBarra = objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosNotas.IndexOf(charBARRAPORCENTO);
                if (objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosNotas.Substring(0, intIndiceBarra) == objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosNotas.Substring(intIndiceBarra + 1))
                {
                    objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioErrosNotas = igualCONCLUIDA;
                    objControleBancoCW.salvarDadosSituacaoBancoCliente(objSituacaoAtual);
                }
                ArquivoLogCW.escreveMensagem(EscreverLogMigracaoLogErrosNotasEFinalizado);
            }
            catch (Exception Ex)
            {
                // The exception is logged. The status is not marked concluded, so this step runs
                // again on the next start.
                ArquivoLogCW.escreveErro(EscreverLogErroMigracaoLogErrosNotas + Ex.Message);
            }
        }
        /// <summary>
        /// Efetua a migração dos dados da situação de download do aplicativo do Portal web service
        /// para a base ODBC em que o aplicativo atua
        /// </summary>
        private void MigrarLogDownload()
        {
            // Migrates the download settings log. Each line becomes one record with 14
            // tab-separated columns, 0 to 13.
            long ultimoSequencialRegistro = 0;
            if (DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLio == igualCONCLUIDA)
                return;

            // Parsed outside the try block, like the other log steps, so a bad status ends DoWork
            // with an error.
            int intIndiceBarra = DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLio.IndexOf(charBARRAPORCENTO);
            ultimoSequencialRegistro = Convert.ToInt64(DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLio.Substring(0, intIndiceBarra));

            try
            {
                if (System.IO.File.Exists(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogSituacao))
                {
                    string[] linhasArquivo = System.IO.File.ReadAllLines(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogSituacao, System.Text.Encoding.Default);
                    var intLinhasArquivo = linhasArquivo.Length;
                    string txtTotalRegistros = Convert.ToString(linhasArquivo.Length);

                    if (intLinhasArquivo > 0)
                    {
                        // The bar maximum is the lines left, which is the total minus the stored
                        // count.
                        ResetaProgressBar(linhasArquivo.Length - Convert.ToInt32(ultimoSequencialRegistro), descricaoMigracaoDownload);

                        // Resumes at the zero-based index equal to the stored count, and stores i
                        // + 1 after each row.
                        for (long i = ultimoSequencialRegistro; i < linhasArquivo.Length; i++)
                        {
                            // Every line must have at least 14 fields. Otherwise an index out of
                            // range stops the step at the last saved row.
                            string[] arrayDadosLinha = linhasArquivo[i].Split(new char[] { '\t' });
                            ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCliente objGEConsultaWebServiceBelmeLio = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCliente();

                                // Despite its indentation, this assignment always runs. So do
                                // those for columns 3, 6, 8, 9, 11, 12 and 13, which are copied as
                                // text without an empty check.
                                objGEConsultaWebServiceBelmeLio.horarioDownloadXML = Convert.ToString(arrayDadosLinha[0]);
                            if (Convert.ToString(arrayDadosLinha[1]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLio.horarioDownloadXMLInicioUtilizar = Convert.ToDateTime(arrayDadosLinha[1]);
                            if (Convert.ToString(arrayDadosLinha[2]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLio.horarioDownloadXMLFimUtilizar = Convert.ToDateTime(arrayDadosLinha[2]);
                                objGEConsultaWebServiceBelmeLio.envioBoxe = Convert.ToString(arrayDadosLinha[3]);
                            if (Convert.ToString(arrayDadosLinha[4]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLio.horarioEnvioBoxeInicioUtilizar = Convert.ToDateTime(arrayDadosLinha[4]);
                            if (Convert.ToString(arrayDadosLinha[5]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLio.horarioEnvioBoxeFimUtilizar = Convert.ToDateTime(arrayDadosLinha[5]);
                                objGEConsultaWebServiceBelmeLio.tipoInicializacao = Convert.ToString(arrayDadosLinha[6]);
                            // Numeric columns 7 and 10 are converted only when not equal to
                            // igualVAZIO. A non-numeric value throws and stops the step.
                            if (Convert.ToString(arrayDadosLinha[7]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLio.iniciarParar = Convert.ToInt32(arrayDadosLinha[7]);
                                objGEConsultaWebServiceBelmeLio.configurarProxy = Convert.ToString(arrayDadosLinha[8]);
                                objGEConsultaWebServiceBelmeLio.enderecoProxy = Convert.ToString(arrayDadosLinha[9]);
                            if (Convert.ToString(arrayDadosLinha[10]) != igualVAZIO)
                                objGEConsultaWebServiceBelmeLio.portaProxy = Convert.ToInt32(arrayDadosLinha[10]);
                                objGEConsultaWebServiceBelmeLio.usuarioProxy = Convert.ToString(arrayDadosLinha[11]);
                                objGEConsultaWebServiceBelmeLio.senhaProxy = Convert.ToString(arrayDadosLinha[12]);
                                objGEConsultaWebServiceBelmeLio.codigoIdentificador = Convert.ToString(arrayDadosLinha[13]);

                            objControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLioCliente(objGEConsultaWebServiceBelmeLio);
                            // Writes the per-row progress, so an interruption leaves the count at
                            // the last row saved.
                            objControleBancoCW.iConexao.executaSQL(sqlUpdateSituacaoDownload + Convert.ToString(i + 1) + charBARRAPORCENTO + txtTotalRegistros + R_ASPAS);
                            backgroundWorker1.ReportProgress(1);
                        }
                    }
                }

                // The completion check uses the re-read database status. The in-memory copy still
                // holds the value from before this step.
                ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente objSituacaoAtual = objControleBancoCW.getDadosSituacaoBancoCliente();
                intIndiceBarra = objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLio.IndexOf(charBARRAPORCENTO);
                if (objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLio.Substring(0, intIndiceBarra) == objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLio.Substring(intIndiceBarra + 1))
                {
                    objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLio = igualCONCLUIDA;
                    objControleBancoCW.salvarDadosSituacaoBancoCliente(objSituacaoAtual);
                }
                ArquivoLogCW.escreveMensagem(EscreverLogMigracaoLogDownloadPSEFinalizada);
            }
            catch (Exception Ex)
            {
                // The error is logged, and the step keeps its partial count for the next run.
                ArquivoLogCW.escreveErro(EscreverLogErroMigracaoLogDownloadPSE + Ex.Message);
            }
        }
        /// <summary>
        /// Efetua a migração dos dados da situação de catálogo de notas do aplicativo do Portal web service
        /// para a base ODBC em que o aplicativo atua
        /// </summary>
        private void MigrarCatalogo()
        {
            // Migrates the note catalog, whose rows can carry embedded XML documents. The XML is
            // extracted first, and the remaining text is then split into tab-separated rows.
            int ultimoSequencialRegistro = 0;
            int numerosXmlPSE = 0;
            int i;
            int intIndiceBarra;
            List<byte[]> listaXmls = new List<byte[]>();
            bool bMudouProgressBar = false;

            // Unlike the other steps, the status count is parsed later, inside the try block. A
            // malformed status here is logged instead of ending DoWork.
            if (DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioCatalogo == igualCONCLUIDA)
                return;

            try
            {
                if (System.IO.File.Exists(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + pathLogCatalogo))
                {
                    // The file is read as a single string, so regexExtrairXmls runs over the whole
                    // content rather than line by line. The rows are only split after each XML is
                    // removed.
                    string conteudoArquivoCatalogo = System.IO.File.ReadAllText(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + pathLogCatalogo, System.Text.Encoding.Default);
                    MatchCollection listaMatchesXml = System.Text.RegularExpressions.Regex.Matches(conteudoArquivoCatalogo, regexExtrairXmls);

                    foreach (Match xml in listaMatchesXml)
                    {
                        try
                        {
                            // The bar is reset once, on the first match, to the number of matches.
                            // If there are no matches, this phase leaves the bar as it was.
                            if (!bMudouProgressBar)
                            {   
                                ResetaProgressBar(listaMatchesXml.Count, descricaoMigracaoExtraindoXml);
                                bMudouProgressBar = true;
                            }
                            listaXmls.Add(System.Text.Encoding.Default.GetBytes(xml.Value.Replace("\\u0027", "'")));

                            // Each XML is replaced by the XMLExtraido marker, so its row keeps a
                            // plain field in column 15. If two matches have identical text, the
                            // first Replace swaps both occurrences, but each match still adds its
                            // bytes. The list length therefore stays equal to the number of
                            // markers.
                            conteudoArquivoCatalogo = conteudoArquivoCatalogo.Replace(xml.Value, XMLExtraido);
                            backgroundWorker1.ReportProgress(1);
                        }
                        catch (Exception)
                        {
                            // If a step above throws, the two halves of the XML text are swapped
                            // for the txtXmlNULL and XMLExtraidoIncompleto markers instead.
                            // Example: a 10-character match has characters 0 to 4 and 5 to 9
                            // replaced separately. The outer loop continues with the next match.
                            string txtXml1 = xml.Value.Substring(0, xml.Value.Length / 2);
                            string txtXml2 = xml.Value.Substring(xml.Value.Length / 2);
                            conteudoArquivoCatalogo = conteudoArquivoCatalogo.Replace(txtXml1, txtXmlNULL);
                            conteudoArquivoCatalogo = conteudoArquivoCatalogo.Replace(txtXml2, XMLExtraidoIncompleto);
                        }
                    }

                    if (conteudoArquivoCatalogo.Length > 0)
                    {
                        // The resume count is read here, inside the try block. Any parse failure
                        // goes to the catch and the finally block.
                        intIndiceBarra = DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioCatalogo.IndexOf(charBARRAPORCENTO);
                        ultimoSequencialRegistro = Convert.ToInt32(DadosSituacaoBancoCliente.situacaoGEConsultaWebServiceBelmeLioCatalogo.Substring(0, intIndiceBarra));

                        // The stripped text is written to arquivoCatalogoSemXml and read back with
                        // ReadAllLines, to split it into rows. The finally block deletes this file
                        // on both success and failure.
                        System.IO.File.WriteAllText(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + arquivoCatalogoSemXml, conteudoArquivoCatalogo, System.Text.Encoding.Default);
                        string[] linhasArquivo = System.IO.File.ReadAllLines(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + arquivoCatalogoSemXml, System.Text.Encoding.Default);

                        if (linhasArquivo.Length > 0)
                        {
                            string txtTotalRegistros = Convert.ToString(linhasArquivo.Length);   
                                // The bar maximum is the rows left, which is the line count minus
                                // the stored count.
                                ResetaProgressBar(linhasArquivo.Length - Convert.ToInt32(ultimoSequencialRegistro), descricaoMigracaoCatalogo);

                            // The XML markers in column 15 are counted among rows that were
                            // already migrated. This way numerosXmlPSE points at the next unused
                            // entry in listaXmls. Example: with 5 rows, XML in rows 1 and 3, and 3
                            // rows done, the count is 1, so row 3 takes listaXmls[1].
                            for (i = 0; i < ultimoSequencialRegistro && i < linhasArquivo.Length; i++)
                            {
                                if (linhasArquivo[i].Split(new char[] { '\t' })[15].Contains(XMLExtraido))
                                    numerosXmlPSE += 1;
                            }

                            // The row index is zero-based. The status stores i + 1 after each row,
                            // so a resume starts at the stored count.
                            for (i = ultimoSequencialRegistro; i < linhasArquivo.Length; i++)
                            {
                                // Columns 0 to 19 are used, except column 6, which is never read.
                                // Column 15 holds only the marker left by the extraction. A line
                                // with fewer than 20 fields throws and stops the step.
                                string[] arrayDadosLinha = linhasArquivo[i].Split(new char[] { '\t' });
                                ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo objConsultaWebServiceCatalogo = new ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo();

                                if (Convert.ToString(arrayDadosLinha[0]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.catalogo = Convert.ToInt64(arrayDadosLinha[0]);
                                    objConsultaWebServiceCatalogo.chaveNota = Convert.ToString(arrayDadosLinha[1]);
                                    objConsultaWebServiceCatalogo.cnpjEmitente = Convert.ToString(arrayDadosLinha[2]);
                                    objConsultaWebServiceCatalogo.cnpjDestinatario = Convert.ToString(arrayDadosLinha[3]);
                                if (Convert.ToString(arrayDadosLinha[4]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.dataEmissao = Convert.ToDateTime(arrayDadosLinha[4]);
                                if (Convert.ToString(arrayDadosLinha[5]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.dataHoraRecebimento = Convert.ToDateTime(arrayDadosLinha[5]);
                                if (Convert.ToString(arrayDadosLinha[7]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.situacaoManifestacao = Convert.ToInt32(arrayDadosLinha[7]);
                                if (Convert.ToString(arrayDadosLinha[8]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.situacaoNota = Convert.ToInt32(arrayDadosLinha[8]);
                                if (Convert.ToString(arrayDadosLinha[9]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.cstatManifesto = Convert.ToInt32(arrayDadosLinha[9]);
                                    objConsultaWebServiceCatalogo.xMotivoManifesto = Convert.ToString(arrayDadosLinha[10]);
                                    objConsultaWebServiceCatalogo.realizarDownload = Convert.ToString(arrayDadosLinha[11]);
                                if (Convert.ToString(arrayDadosLinha[12]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.cstatDownload = Convert.ToInt32(arrayDadosLinha[12]);
                                    objConsultaWebServiceCatalogo.xMotivoDownload = Convert.ToString(arrayDadosLinha[13]);
                                if (Convert.ToString(arrayDadosLinha[14]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.dataDownload = Convert.ToDateTime(arrayDadosLinha[14]);
                                    objConsultaWebServiceCatalogo.enviouBoxe = Convert.ToString(arrayDadosLinha[16]);
                                if (Convert.ToString(arrayDadosLinha[17]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.dataEnvio = Convert.ToDateTime(arrayDadosLinha[17]);
                                if (Convert.ToString(arrayDadosLinha[18]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.quantidadeTentativasManifestacao = Convert.ToInt32(arrayDadosLinha[18]);
                                if (Convert.ToString(arrayDadosLinha[19]) != igualVAZIO)
                                    objConsultaWebServiceCatalogo.tipoNota = Convert.ToInt32(arrayDadosLinha[19]);

                                // A row with the marker takes the next XML in order. This lines up
                                // because both the matches and the markers come from the same
                                // left-to-right pass over the file.
                                if (arrayDadosLinha[15].Contains(XMLExtraido))
                                {
                                    objConsultaWebServiceCatalogo.xmlNota = listaXmls[numerosXmlPSE];
                                    numerosXmlPSE += 1;
                                }

                                objControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(objConsultaWebServiceCatalogo);
                                // Saves the row position and the line count, so a restart repeats
                                // the extraction and then skips the saved rows.
                                objControleBancoCW.iConexao.executaSQL(sqlUpdateSituacaoCatalogo + Convert.ToString(i + 1) + charBARRAPORCENTO + txtTotalRegistros + R_ASPAS);
                                backgroundWorker1.ReportProgress(1);
                            }
                        }
                    }                    
                }

                // Marks the catalog concluded only when the re-read count equals its total. A
                // missing file leaves the stored status unchanged.
                ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente objSituacaoAtual = objControleBancoCW.getDadosSituacaoBancoCliente();
                intIndiceBarra = objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioCatalogo.IndexOf(charBARRAPORCENTO);
                if (objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioCatalogo.Substring(0, intIndiceBarra) == objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioCatalogo.Substring(intIndiceBarra + 1))
                {
                    objSituacaoAtual.situacaoGEConsultaWebServiceBelmeLioCatalogo = igualCONCLUIDA;
                    objControleBancoCW.salvarDadosSituacaoBancoCliente(objSituacaoAtual);
                }
                ArquivoLogCW.escreveMensagem(EscreverLogMigracaoCatalogoEFinalizado);

            }
            catch (Exception Ex)
            {
                // The failure is logged, and the catalog status keeps the last saved row. The
                // whole extraction is redone on the next start.
                ArquivoLogCW.escreveErro(EscreverLogErroMigracaoCatalogo + Ex.Message);
            }
            finally
            {
                // The temporary stripped copy is removed whether the step finished or threw, so a
                // later run always rebuilds it from the source file.
                if (System.IO.File.Exists(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + arquivoCatalogoSemXml))
                    System.IO.File.Delete(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + arquivoCatalogoSemXml);
            }
        }

        /// <summary>
        /// Efetua a migração dos dados de configurações de vários estabelecimentos 
        /// do aplicativo do Portal web service para a base ODBC em que o aplicativo atua
        /// </summary>
        private void MigrarConfiguracao()
        {
            // Migrates the per-establishment settings. For each row it also checks whether the
            // certificate is present, and collects the masked numbers of those that fail.
            int ultimoSequencialRegistro = 0;
            if (DadosSituacaoBancoCliente.situacaoEFImportadorXMLBelmeLio == igualCONCLUIDA)
                return;
            // This flag is reset only when this step actually runs. If the step is already
            // concluded, the flag stays false, and the completion handler sends no certificate
            // message.
            bCriouCertificados = false;

            int intIndiceBarra = DadosSituacaoBancoCliente.situacaoEFImportadorXMLBelmeLio.IndexOf(charBARRAPORCENTO);
            // A malformed status throws outside the try block and ends DoWork with an error.
            ultimoSequencialRegistro = Convert.ToInt32(DadosSituacaoBancoCliente.situacaoEFImportadorXMLBelmeLio.Substring(0, intIndiceBarra));

            try
            {               
                if (System.IO.File.Exists(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogConfig))
                {
                    string[] linhasArquivo = System.IO.File.ReadAllLines(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + LogConfig, System.Text.Encoding.Default);
                    
                    if (linhasArquivo.Length > 0)
                    {
                        string txtTotalRegistros = Convert.ToString(linhasArquivo.Length);

                        // The bar maximum is the line count minus the rows already saved.
                        ResetaProgressBar(linhasArquivo.Length - Convert.ToInt32(ultimoSequencialRegistro), descricaoMigracaoConfig);
                        
                        for (int i = ultimoSequencialRegistro; i < linhasArquivo.Length; i++)
                        {
                            string[] arrayDadosLinha = linhasArquivo[i].Split(new char[] { '\t' });

                            // Column 0's certificate text is checked against the current user's
                            // personal (My) store. A failed result adds column 4's number, masked,
                            // to the list reported after completion.
                            RetornoLeitura ldlRetorno = ValidadorCertificado.StringParaValidade(Convert.ToString(arrayDadosLinha[0]), StoreName.My, StoreLocation.CurrentUser);
                            if (!ldlRetorno.Sucesso)
                            {
                                bCriouCertificados = true;
                                // The first number is stored alone, and later ones are appended
                                // after charBARRAREP. A number already in the list is skipped.
                                // Example: rows with numbers A, B and A give A, then charBARRAREP,
                                // then B.
                                if (strCnpjListaCertificados == igualVAZIO)
                                    strCnpjListaCertificados = ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getInscricaoComMascara(Convert.ToString(arrayDadosLinha[4]) , 0);
                                else if (!strCnpjListaCertificados.Contains(ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getInscricaoComMascara(Convert.ToString(arrayDadosLinha[4]) , 0)))
                                    strCnpjListaCertificados = strCnpjListaCertificados + charBARRAREP + ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getInscricaoComMascara(Convert.ToString(arrayDadosLinha[4]),0);
                            }                            

                            ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente objEFImportadorXMLBelmeLio = new ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente();
                            // The record's sequence is the one-based row position, the same number
                            // the status stores. Resumed rows keep consistent numbering.
                            objEFImportadorXMLBelmeLio.sequencial = i + 1;
                            objEFImportadorXMLBelmeLio.certificadoDigital = Convert.ToString(arrayDadosLinha[0]);
                            objEFImportadorXMLBelmeLio.emitidoPara = Convert.ToString(arrayDadosLinha[1]);
                            objEFImportadorXMLBelmeLio.emitidoPor = Convert.ToString(arrayDadosLinha[2]);
                            objEFImportadorXMLBelmeLio.validade = Convert.ToString(arrayDadosLinha[3]);
                            objEFImportadorXMLBelmeLio.cnpj = Convert.ToString(arrayDadosLinha[4]);
                            if (Convert.ToString(arrayDadosLinha[5]) != igualVAZIO)
                                objEFImportadorXMLBelmeLio.ultimoNSUEnviado = Convert.ToDecimal(arrayDadosLinha[5]);
                                //arrayDadosLinha[6] = Codigo da situacao Webservices - nao esta sendo utilizado no cliente 
                            objEFImportadorXMLBelmeLio.certificadoDigitalA3 = Convert.ToString(arrayDadosLinha[7]);
                            // Columns 9 and 11 are not read. Columns 0 to 4, 7, 8, 10 and 14 are
                            // copied as text without an empty check.
                            objEFImportadorXMLBelmeLio.envioNotasBaixadas = Convert.ToString(arrayDadosLinha[8]);
                            objEFImportadorXMLBelmeLio.emailRetorno = Convert.ToString(arrayDadosLinha[10]);
                            if (Convert.ToString(arrayDadosLinha[12]) != igualVAZIO)
                                objEFImportadorXMLBelmeLio.enviarNotasEntradaBoxeAPartir = Convert.ToDateTime(arrayDadosLinha[12]);
                            if (Convert.ToString(arrayDadosLinha[13]) != igualVAZIO)
                                objEFImportadorXMLBelmeLio.tipoNota = Convert.ToInt32(arrayDadosLinha[13]);
                            objEFImportadorXMLBelmeLio.inscricaoSaida = Convert.ToString(arrayDadosLinha[14]);

                            objControleBancoCW.salvarDadosEFImportadorXMLBelmeLioCliente(objEFImportadorXMLBelmeLio);
                            // Stores the one-based row number over the line count after each
                            // record is saved.
                            objControleBancoCW.iConexao.executaSQL(sqlUpdateSituacaoConfig + Convert.ToString(i + 1) + charBARRAPORCENTO + txtTotalRegistros + R_ASPAS);
                            backgroundWorker1.ReportProgress(1);
                        }
                    }                    
                }

                // Concludes the step only when the re-read count equals the total.
                ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente objSituacaoAtual = objControleBancoCW.getDadosSituacaoBancoCliente();
                intIndiceBarra = objSituacaoAtual.situacaoEFImportadorXMLBelmeLio.IndexOf(charBARRAPORCENTO);
                if (objSituacaoAtual.situacaoEFImportadorXMLBelmeLio.Substring(0, intIndiceBarra) == objSituacaoAtual.situacaoEFImportadorXMLBelmeLio.Substring(intIndiceBarra + 1))
                {
                    objSituacaoAtual.situacaoEFImportadorXMLBelmeLio = igualCONCLUIDA;
                    objControleBancoCW.salvarDadosSituacaoBancoCliente(objSituacaoAtual);
                }
                ArquivoLogCW.escreveMensagem(EscreverLogMigracaoConfigEFinalizado);

            }
            catch (Exception Ex)
            {
                // Only logs the error. Certificate failures found before the exception still
                // trigger the message, because bCriouCertificados keeps its value.
                ArquivoLogCW.escreveErro(EscreverLogErroMigracaoConfig + Ex.Message);
            }            
        }       

        /// <summary>
        /// Método que pergunta se o usuário que confirmar a exclusão do arquivo.
        /// </summary>
        /// <param name="nomeArquivo">Nome do arquivo a ser perguntado</param>
        /// <returns>True para execução deletando o arquivo. False para execução não deletando o arquivo</returns>
        private bool MostrarMensagemDeletarArquivo(string nomeArquivo)
        {
            // The question is built from fixed text pieces around the file name and the
            // executable's folder. Yes returns true, and any other answer returns false.
            if (MessageBox.Show(escrever + nomeArquivo + sendoCriado + ServicoComunicadorWeb.ComunicadorWeb.UtilsCW.getCaminhoExe() + trocaNome + nomeArquivo +outro,
                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                return true;

            return false;
        }

        /// <summary>
        /// Evento de fechamento do form que garante q os objetos usados sejam destruídos?
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components. It stays null, so this branch is
            // skipped, and only the base form disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Componentização do form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbDescricaoMigracao = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lbMensagemAguarde = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 112);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(330, 23);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.UseWaitCursor = true;
            // 
            // lbDescricaoMigracao
            // 
            this.lbDescricaoMigracao.AutoSize = true;
            this.lbDescricaoMigracao.Enabled = false;
            this.lbDescricaoMigracao.Location = new System.Drawing.Point(12, 139);
            this.lbDescricaoMigracao.Name = "lbDescricaoMigracao";
            this.lbDescricaoMigracao.Size = new System.Drawing.Size(252, 17);
            this.lbDescricaoMigracao.TabIndex = 1;
            this.lbDescricaoMigracao.Text = "Migrando dados de comunicação...";
            this.lbDescricaoMigracao.UseCompatibleTextRendering = true;
            this.lbDescricaoMigracao.UseWaitCursor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lbMensagemAguarde
            // 
            this.lbMensagemAguarde.AutoSize = true;
            this.lbMensagemAguarde.Enabled = false;
            this.lbMensagemAguarde.Location = new System.Drawing.Point(279, 139);
            this.lbMensagemAguarde.Name = "lbMensagemAguarde";
            this.lbMensagemAguarde.Size = new System.Drawing.Size(0, 16);
            this.lbMensagemAguarde.TabIndex = 2;
            this.lbMensagemAguarde.UseCompatibleTextRendering = true;
            this.lbMensagemAguarde.UseWaitCursor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Importação_NF_e_BelmeLio_Cliente.Properties.Resources.splash;
            this.pictureBox1.Location = new System.Drawing.Point(12, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(330, 107);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.UseWaitCursor = true;
            // 
            // frmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 165);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbMensagemAguarde);
            this.Controls.Add(this.lbDescricaoMigracao);
            this.Controls.Add(this.progressBar1);
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comunicador Web: Migração d";
            this.UseWaitCursor = true;
            this.Shown += new System.EventHandler(this.frmSplash_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Private fields
        /// </summary>
        private bool bCriouCertificados = false;
        private const string STR_MIGRANDO_COMUNICACAO = "Migrando dados de comunicação...";
        private const string STR_MIGRANDO_CONFIG = "Migrando dados da configuração...";
        private const string STR_MIGRANDO_DOWNLOAD_PSE = "Migrando dados dos certificados...";
        private const string STR_MIGRANDO_ERROSCOMUNICACAO = "Migrando dados de erros de comunicação...";
        private const string STR_MIGRANDO_ERROSNOTAS = "Migrando dados de erros de notas...";
        private const string STR_MIGRANDO_CATALOGO = "Migrando dados do catálogo de notas...";
        private const string STR_EXTRAINDO_XMLS = "Processando arquivos .xml...";
        private const string SITUACAO_BANCO = "SITUACAO_BANCO_CLIENTE";
        /// <summary>
        /// The shared database controller. Every migration step saves rows through it and runs
        /// per-row status updates on its iConexao.
        /// </summary>
        private ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW objControleBancoCW;
        /// <summary>
        /// The status snapshot loaded once by VerificaSituacaoBanco. Steps read it to skip or
        /// resume, but it is never refreshed. The end-of-step checks therefore read the database
        /// instead.
        /// </summary>
        private ServicoComunicadorWeb.BancoCW.DadosSituacaoBancoCliente DadosSituacaoBancoCliente;
        /// <summary>
        /// Holds the masked numbers whose certificate failed validation, joined by charBARRAREP. It
        /// starts as igualVAZIO, and the first entry replaces it.
        /// </summary>
        private string strCnpjListaCertificados = igualVAZIO;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbDescricaoMigracao;
        /// <summary>
        /// The worker that runs the migration steps off the UI thread. ReportProgress(1) from each
        /// row drives backgroundWorker1_ProgressChanged.
        /// </summary>
        public System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label lbMensagemAguarde;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// The delegate types used with BeginInvoke. Their signatures pick the one-parameter
        /// ResetaProgressBar overload and ResetaLabel when calls are marshalled from the worker
        /// thread.
        /// </summary>
        private delegate void delegMetodoResetaProgressBar(int pintValorMaximo);
        private delegate void delegMetodoResetaLabel(string pstrDescricao);
    }
}
