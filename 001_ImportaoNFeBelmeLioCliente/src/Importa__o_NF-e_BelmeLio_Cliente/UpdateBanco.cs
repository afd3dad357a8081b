/*
 * Runs a chain of database upgrade steps on a background worker behind a small progress dialog.
 * updateRotina holds the last recorded step number. BackGroundMain tests it against each step in
 * ascending order, and because every step raises it to the next number, one pass runs all
 * remaining steps: a value of 3 runs AtualizarParaVersao4 through AtualizarParaVersao11. Each step
 * executes SQL text from Mensagem through the shared banco connection and then records its new
 * number with GravarRotina, so a failure leaves the last finished step stored. When the worker
 * ends, the application either restarts or shows an error and exits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Textos;

namespace Importação_NF_e_BelmeLio_Cliente {
    public partial class UpdateBanco : Form {
        #region Variaveis

        /// <summary>
        /// Shared database wrapper. Its iConexao runs the upgrade SQL, and RunWorkerCompleted still
        /// uses it after the form has been disposed.
        /// </summary>
        private ControleBancoCW banco;
        /// <summary>
        /// Number of the last completed step. Each AtualizarParaVersaoN sets it to N before
        /// GravarRotina writes it, and BackGroundMain reads it to pick the next step.
        /// </summary>
        private int updateRotina;

        #endregion


        /// <summary>
        /// Only stores its arguments and starts no work. The worker is launched from the Shown
        /// handler in the designer half.
        /// </summary>
        public UpdateBanco(ControleBancoCW banco, int updateRotina) {
            InitializeComponent();
            this.updateRotina = updateRotina;
            this.banco = banco;
        }

        #region BackGroundWorker

        /// <summary>
        /// Runs on a worker thread, so the steps must not touch controls directly. Any exception
        /// escaping here ends the chain and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            this.BackGroundMain();
        }

        /// <summary>
        /// The checks are separate ifs, not else-ifs, so each step's new value is seen by the next
        /// check: starting at 0 runs all eleven steps in order. A value of 11 or more matches
        /// nothing, and the worker finishes at once without error.
        /// </summary>
        private void BackGroundMain() {
            if (this.updateRotina == 0) {
                this.AtualizarParaVersao1();
            }
            if (this.updateRotina == 1) {
                this.AtualizarParaVersao2();
            }
            if (this.updateRotina == 2) {
                this.AtualizarParaVersao3();
            }
            if (this.updateRotina == 3) {
                this.AtualizarParaVersao4();
            }
            if (this.updateRotina == 4) {
                this.AtualizarParaVersao5();
            }
            if (this.updateRotina == 5) {
                this.AtualizarParaVersao6();
            }
            if (this.updateRotina == 6) {
                this.AtualizarParaVersao7();
            }
            if (this.updateRotina == 7) {
                this.AtualizarParaVersao8();
            }
            if (this.updateRotina == 8) {
                this.AtualizarParaVersao9();
            }
            if (this.updateRotina == 9) {
                this.AtualizarParaVersao10();
            }
            if (this.updateRotina == 10) {
                this.AtualizarParaVersao11();
            }
        }

        /// <summary>
        /// Sets the label, runs a fixed batch of statements, then rewrites stored import settings
        /// in three passes over query results. The number only moves to 1 after all three passes
        /// succeed, so a failure part-way leaves 0 recorded.
        /// </summary>
        private void AtualizarParaVersao1() {
            Atualizar(1, Mensagem.Atualizar754());

            // Each statement is its own executaSQL call in this fixed order, and all of them
            // finish before the row passes below read anything.
            this.banco.iConexao.executaSQL(Mensagem.Atualizar735());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar734());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar733());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar732());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar731());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar730());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar729());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar728());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar727());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar726());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar725());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar724());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar723());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar722());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar721());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar720());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar719());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar718());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar717());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar716());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar715());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar714());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar713());

            // First pass: for each row selected with the value 2, loads the settings record keyed
            // by the row's key column and type 1. It copies the row's certificate and sending
            // fields into the ...Saida properties, saves the record, then runs one more statement
            // for the same key with 2.
            using (DataTable dt = this.banco.executeQuery(Mensagem.Atualizar712() + Convert.ToString(2), Mensagem.Atualizar711())) {
                if ((dt != null) && (dt.Rows.Count > 0)) {
                    for (int a = 0; a < dt.Rows.Count; a++) {
                        DadosEFImportadorXMLBelmeLioCliente dados = this.banco.getDadosEFImportadorXMLBelmeLioCliente(Mensagem.Atualizar710() + Convert.ToString(dt.Rows[a][Mensagem.Atualizar709()]) + Mensagem.Atualizar708() + Convert.ToString(1));
                        dados.nomeEmpresa = dados.emitidoPara;
                        dados.importarNotasViaWebServiceEntrada = Mensagem.Atualizar707();
                        dados.importarNotasViaWebServiceSaida = Mensagem.Atualizar707();
                        dados.certificadoDigitalSaida = dt.Rows[a][Mensagem.Atualizar706()].ToString();
                        dados.certificadoDigitalA3Saida = dt.Rows[a][Mensagem.Atualizar705()].ToString();
                        dados.emitidoParaSaida = dt.Rows[a][Mensagem.Atualizar704()].ToString();
                        dados.emitidoPorSaida = dt.Rows[a][Mensagem.Atualizar703()].ToString();
                        dados.validadeSaida = dt.Rows[a][Mensagem.Atualizar702()].ToString();
                        dados.inscricaoSaida = dt.Rows[a][Mensagem.Atualizar701()].ToString();
                        string enviarEmAndamentoSaida = dt.Rows[a][Mensagem.Atualizar700()].ToString();
                        dados.envioNotasBaixadasSaida = enviarEmAndamentoSaida;
                        // The date column is converted only when the sending flag differs from the
                        // Mensagem.Atualizar699 value. Otherwise enviarNotasSaidaBoxeAPartir keeps
                        // what the loaded record held.
                        if (enviarEmAndamentoSaida != Mensagem.Atualizar699()) {
                            dados.enviarNotasSaidaBoxeAPartir = Convert.ToDateTime(dt.Rows[a][Mensagem.Atualizar698()].ToString());
                        }
                        // Convert.ToInt32 on the text throws on an empty or non-numeric cell,
                        // which aborts the whole run through e.Error.
                        dados.ultimoNSUEnviadoSaida = Convert.ToInt32(dt.Rows[a][Mensagem.Atualizar697()].ToString());
                        dados.tipoNota = 0;
                        this.banco.salvarDadosEFImportadorXMLBelmeLioCliente(dados);
                        this.banco.iConexao.executaSQL(Mensagem.Atualizar696() + Convert.ToString(dt.Rows[a][Mensagem.Atualizar709()]) + Mensagem.Atualizar708() + Convert.ToString(2));
                    }
                }
            }

            // Second pass: records for rows selected with 1 only get their web-service flags,
            // company name and tipoNota set; no certificate fields change.
            using (DataTable dt = this.banco.executeQuery(Mensagem.Atualizar695() + Convert.ToString(1), Mensagem.Atualizar711())) {
                if ((dt != null) && (dt.Rows.Count > 0)) {
                    for (int a = 0; a < dt.Rows.Count; a++) {
                        DadosEFImportadorXMLBelmeLioCliente dados = this.banco.getDadosEFImportadorXMLBelmeLioCliente(Mensagem.Atualizar710() + Convert.ToString(dt.Rows[a][Mensagem.Atualizar709()]) + Mensagem.Atualizar708() + Convert.ToString(1));
                        dados.importarNotasViaWebServiceEntrada = Mensagem.Atualizar707();
                        dados.importarNotasViaWebServiceSaida = Mensagem.Atualizar694();
                        dados.nomeEmpresa = dados.emitidoPara;
                        dados.tipoNota = 0;
                        this.banco.salvarDadosEFImportadorXMLBelmeLioCliente(dados);
                    }
                }
            }

            using (DataTable dt = this.banco.executeQuery(Mensagem.Atualizar695() + Convert.ToString(2), Mensagem.Atualizar711())) {
                if ((dt != null) && (dt.Rows.Count > 0)) {
                    for (int a = 0; a < dt.Rows.Count; a++) {
                        // Third pass loads the record with type 2 instead of 1. It copies that
                        // record's own emitidoPara, emitidoPor and validade into the Saida fields
                        // and takes the Saida certificates from the row. It then resets the
                        // entry-side certificate, sending flag and ultimoNSUEnviado.
                        DadosEFImportadorXMLBelmeLioCliente dados = this.banco.getDadosEFImportadorXMLBelmeLioCliente(Mensagem.Atualizar710() + Convert.ToString(dt.Rows[a][Mensagem.Atualizar709()]) + Mensagem.Atualizar708() + Convert.ToString(2));
                        dados.importarNotasViaWebServiceEntrada = Mensagem.Atualizar694();
                        dados.importarNotasViaWebServiceSaida = Mensagem.Atualizar707();
                        dados.nomeEmpresa = dados.emitidoPara;
                        dados.emitidoParaSaida = dados.emitidoPara;
                        dados.emitidoPorSaida = dados.emitidoPor;
                        dados.validadeSaida = dados.validade;
                        dados.certificadoDigitalA3Saida = dt.Rows[a][Mensagem.Atualizar705()].ToString();
                        dados.certificadoDigitalSaida = dt.Rows[a][Mensagem.Atualizar706()].ToString();
                        dados.certificadoDigitalA3 = Mensagem.Atualizar694();
                        dados.certificadoDigital = Mensagem.Atualizar755();
                        string enviarEmAndamentoSaida = dt.Rows[a][Mensagem.Atualizar700()].ToString();
                        dados.envioNotasBaixadasSaida = enviarEmAndamentoSaida;
                        dados.envioNotasBaixadas = Mensagem.Atualizar755();
                        if (enviarEmAndamentoSaida != Mensagem.Atualizar699()) {
                            dados.enviarNotasSaidaBoxeAPartir = Convert.ToDateTime(dt.Rows[a][Mensagem.Atualizar698()]);
                        }
                        // Converted straight from the cell object, so a DBNull or non-numeric
                        // value throws and ends the run.
                        dados.ultimoNSUEnviadoSaida = Convert.ToDecimal(dt.Rows[a][Mensagem.Atualizar697()]);
                        dados.ultimoNSUEnviado = 0;
                        dados.tipoNota = 0;
                        this.banco.salvarDadosEFImportadorXMLBelmeLioCliente(dados);
                    }
                }
            }

            this.updateRotina = 1;
            this.GravarRotina();
        }

        /// <summary>
        /// Steps 2 to 11 follow one pattern: fixed statements in order, then the new number is
        /// stored. A failed statement therefore leaves the previous number recorded.
        /// </summary>
        private void AtualizarParaVersao2() {
            this.banco.iConexao.executaSQL(Mensagem.Atualizar693());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar692());

            this.updateRotina = 2;
            this.GravarRotina();
        }

        private void AtualizarParaVersao3() {
            this.banco.iConexao.executaSQL(Mensagem.Atualizar691());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar690());

            this.updateRotina = 3;
            this.GravarRotina();
        }

        private void AtualizarParaVersao4() {
            this.banco.iConexao.executaSQL(Mensagem.Atualizar689());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar688());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar687());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar686());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar685());

            this.updateRotina = 4;
            this.GravarRotina();
        }

        private void AtualizarParaVersao5() {
            string query = Mensagem.Atualizar684();
            this.banco.iConexao.executaSQL(query);
            this.banco.iConexao.executaSQL(Mensagem.Atualizar683());
            this.updateRotina = 5;
            this.GravarRotina();
        }

        private void AtualizarParaVersao6() {
            this.banco.iConexao.executaSQL(Mensagem.Atualizar682());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar681());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar680());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar679());

            this.updateRotina = 6;
            this.GravarRotina();
        }

        private void AtualizarParaVersao7() {
            this.banco.iConexao.executaSQL(Mensagem.Atualizar678());
            this.updateRotina = 7;
            this.GravarRotina();
        }

        private void AtualizarParaVersao8() {
            // Resets the bar and shows this step's label text before its statements run.
            Atualizar(1, Mensagem.Atualizar753());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar677());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar676());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar675());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar674());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar673());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar672());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar671());
            this.updateRotina = 8;
            this.GravarRotina();
        }

        private void AtualizarParaVersao9() {
            Atualizar(1, Mensagem.Atualizar752());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar669());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar668());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar667());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar666());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar665());
            this.updateRotina = 9;
            this.GravarRotina();
        }

        private void AtualizarParaVersao10() {
            Atualizar(1, Mensagem.Atualizar751());
            string query = Mensagem.Atualizar663();
            this.banco.iConexao.executaSQL(query);
            this.banco.iConexao.executaSQL(Mensagem.Atualizar662());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar661());
            this.banco.iConexao.executaSQL(Mensagem.Atualizar660());
            this.updateRotina = 10;
            this.GravarRotina();
        }

        /// <summary>
        /// Final step: it sets 11, a value BackGroundMain has no branch for, so a run starting at
        /// 11 executes nothing.
        /// </summary>
        private void AtualizarParaVersao11() {
            this.banco.iConexao.executaSQL(Mensagem.Atualizar659());
            this.updateRotina = 11;
            this.GravarRotina();
        }

        /// <summary>
        /// Appends the current number to an SQL prefix and runs it; after AtualizarParaVersao4 the
        /// text ends in "4".
        /// </summary>
        private void GravarRotina() {
            this.banco.iConexao.executaSQL(Mensagem.Atualizar744() + Convert.ToString(this.updateRotina));
        }

        /// <summary>
        /// Passes the label text to Versao.Atualizar749 on the worker thread, then posts the bar
        /// reset and label change to the UI thread. BeginInvoke returns without waiting, so the
        /// step's SQL starts while the screen updates. Every caller passes 1 as the total.
        /// </summary>
        private void Atualizar(int toltal, string versao) {
            Versao.Atualizar749(versao);
            this.barraDeProgresso.BeginInvoke((MethodInvoker)delegate {
                this.Atualizar(toltal);
            });
            this.lbSistema.BeginInvoke((MethodInvoker)delegate {
                this.Atualizar(versao);
            });
        }

        /// <summary>
        /// Each call raises Value by one. A ProgressBar throws ArgumentOutOfRangeException if Value
        /// would pass Maximum, which Atualizar sets to the step total.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            this.barraDeProgresso.Value += 1;
        }

        private void Atualizar(int versao) {
            this.barraDeProgresso.Value = 0;
            this.barraDeProgresso.Maximum = versao;
        }

        private void Atualizar(string versao) {
            this.lbSistema.Text = versao;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. The form is disposed first, but banco is a
        /// plain field and stays usable below. DoWork never sets e.Result, so the branch rests on
        /// e.Error alone. With no error, a communication is logged through ComunicacaoCW and the
        /// application restarts; otherwise an error box is shown and the application exits.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.Dispose();
            if (e.Error == null && e.Result == null) {
                new ServicoComunicadorWeb.ComunicadorWeb.ComunicacaoCW(banco.iConexao).adicionaComunicacao(Mensagem.Atualizar658());
                Application.Restart();
            } else {
                MessageBox.Show(Mensagem.Atualizar757(), Mensagem.Atualizar756(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }
        #endregion
    }
}
