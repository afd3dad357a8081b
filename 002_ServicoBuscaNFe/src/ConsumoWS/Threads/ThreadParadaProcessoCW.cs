/*
 * Polls the process-control record every 30 seconds and acts on the action code that the
 * accounting application writes there. It can pause all threads, resume them after a version check
 * or autoupdate, or drop the connection for a database migration and then reconnect. Each cycle
 * also refreshes a heartbeat timestamp in the process table. The shared Servico.DadosAplicacao
 * flags tell the other threads to stay idle while a pause or migration is under way.
 */
using ServicoComunicadorWeb.Banco;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.Threads;
using System;
using System.Data;
using Uteis;
using Uteis.Comum;

namespace ServicoComunicadorWeb.Threads
{

    public class ThreadParadaProcessoCW : ThreadBaseConexaoCW
    {
        private ControleBancoCW icControleBanco;
        private ControleProcesso iControleProcesso;

        public ThreadParadaProcessoCW(bool abCertificadoA3, string asCNPJ)
            : base("Thread de parada do processo", 1, abCertificadoA3, asCNPJ)
        {

        }

        protected override void antesExecutar()
        {
            base.antesExecutar();
        }

        /// <summary>
        /// The controllers need the live iConexao, so they are created only after the base class
        /// has connected.
        /// </summary>
        protected override void depoisConexao()
        {
            base.depoisConexao();
            this.icControleBanco = new ControleBancoCW(iConexao);
            this.iControleProcesso = new ControleProcesso(this.icControleBanco);
        }

        protected override void carregaDadosConfiguracao()
        {

        }

        /// <summary>
        /// The connection settings are reapplied on every cycle, so the base class always
        /// reconnects with the application's current connection string.
        /// </summary>
        protected override void processoThread()
        {
            base.iiSegundosAguardar = 30;
            base.isConexao = global::Servico.DadosAplicacao.isConexao;
            base.isUsuario = "USUARIO_BELMELIO";
            base.isSenha = "";
            // Keeps one connection across cycles instead of reconnecting on each cycle.
            base.ibConectaNoCiclo = false;

            // The action is handled before the heartbeat is updated.
            this.verificaPausaSolicitada();
            this.atualizarHorarioProcessoIniciado();
        }

        public void verificaPausaSolicitada()
        {
            bool lbCertificadoValido;
            DadosParadaProcesso loDadosParadaProcesso;
            ControleVersao loControleVersao;
            long ltMinutos = 0;

            // Null means there is no control row, and nothing is done.
            loDadosParadaProcesso = icControleBanco.getDadosParadaProcesso();
            
            if (loDadosParadaProcesso != null)
            {
                switch (loDadosParadaProcesso.acaoProcesso)
                {
                    // Pause request: sets the shared flag, stops the threads, and resets the
                    // action to 0 so the pause runs only once.
                    case 1:
                        global::Servico.DadosAplicacao.ibAtualizandoDB = true;
                        this.log("Contábil solicitou pausa do processo para atualização do banco..", 1);
                        ControleThreadsCW.interromperProcesso();
                        loDadosParadaProcesso.acaoProcesso = 0;
                        icControleBanco.salvarDadosParadaProcesso(loDadosParadaProcesso);
                        break;

                    // Paused state: the action is not reset, so this is logged on every cycle
                    // until a different action arrives.
                    case 2:
                        global::Servico.DadosAplicacao.ibAtualizandoDB = true;
                        this.log("O processo está pausado por solicitação do Contábil...", 1);
                        break;

                    // Resume request: the flag is cleared before the version check, so the other
                    // threads may start working again.
                    case 3:
                        global::Servico.DadosAplicacao.ibAtualizandoDB = false;
                        this.log("Contábil solicitou a retomada do processo...", 1);
                        loControleVersao = new ControleVersao(this.icControleBanco);

                        lbCertificadoValido = loControleVersao.verificarVersaoNecessaria().ibSucesso;

                        if (lbCertificadoValido)
                        {
                            this.log("Versão compatível, retomando o processo...", 1);
                            ControleThreadsCW.adicionarThreads();
                            ControleThreadsCW.iniciarThreads(true);
                        }
                        else
                        {
                            // In IxteBex mode a failed version check leaves the threads stopped
                            // without an autoupdate. The action is still reset below.
                            if (!global::Servico.DadosAplicacao.ibIxteBex)
                            {
                                this.log("Versão incompatível, iniciando thread de autoupdate...", 1);
                                this.iniciarThreadAutoUpdate();
                            }
                        }

                        loDadosParadaProcesso.acaoProcesso = 0;
                        icControleBanco.salvarDadosParadaProcesso(loDadosParadaProcesso);
                        break;

                    // Migration request: sets the migration flag, stops the threads, waits 30
                    // seconds, then disconnects and waits for the migration to end.
                    case 5:
                        global::Servico.DadosAplicacao.ibMigrandoDB = true;
                        this.log("Contábil pediu para aguardar reconexão com o banco de dados para realizar a migração do Sybase 17...", 1);
                        ControleThreadsCW.interromperProcessoParaMigracao();
                        this.log("Busca NF-e finalizou threads para realizar a migração do Sybase 17...", 1);
                        ltMinutos = loDadosParadaProcesso.minutosMigracao;
                        this.log("Busca NF-e irá finalizar a conexão com o banco de dados para a migração do Sybase 17...", 1);
                        
                        System.Threading.Thread.Sleep(30000);
                                               
                        // The reset must be saved before disconnecting, because the save needs the
                        // open connection. It also stops this action from being handled again
                        // after reconnecting.
                        loDadosParadaProcesso.acaoProcesso = 0;
                        icControleBanco.salvarDadosParadaProcesso(loDadosParadaProcesso);

                        if (this.iConexao != null)
                            this.iConexao.desconectar();
                        
                        this.log("Busca NF-e finalizou a conexão com o banco de dados para realizar a migração do Sybase 17...", 1);

                        // Blocks this thread for the whole migration wait and retry period. It
                        // throws if reconnection never succeeds.
                        this.tratarReconexao(ltMinutos);
                        this.log("Busca NF-e reconectou ao banco de dados após a migração do Sybase 17...", 1);
                        break;
                }
            }
        }

        /// <summary>
        /// Deletes the process record first, then lets ControleProcesso carry out the interruption
        /// and report the result.
        /// </summary>
        private Retorno interromperProcesso()
        {
            this.icControleBanco.excluirDadosGEComunicadorWebProcesso();
            return this.iControleProcesso.interromperProcesso();
        }

        /// <summary>
        /// Autoupdate runs only when the service runs in office mode, and this thread waits until
        /// the single run finishes.
        /// </summary>
        private void iniciarThreadAutoUpdate()
        {
            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                AutoUpdate.ThreadAUEscritorio loThreadAUEscritorio = new AutoUpdate.ThreadAUEscritorio();
                loThreadAUEscritorio.ibExecucaoUnica = true;
                loThreadAUEscritorio.iniciarThread();
                loThreadAUEscritorio.aguardarThreadFinalizada();
            }
        }

        /// <summary>
        /// Heartbeat: writes the current time to the first row of the process table on each
        /// 30-second cycle. An empty table throws at Rows[0].
        /// </summary>
        private void atualizarHorarioProcessoIniciado()
        {
            using (DataTable ldtComunicadorWebProcesso = this.iConexao.getDadosSelect(DadosProcesso.isSQL,
                    "GECOMUNICADOR_WEB_PROCESSO"))
            {
                DataRow row = ldtComunicadorWebProcesso.Rows[0];

                DadosProcesso loComunicadorWebProcesso = new DadosProcesso(row);
                loComunicadorWebProcesso.dataHoraAlive = Uteis.Comum.Utils.getDateTimeAtualMilisegundosTrucados();
                loComunicadorWebProcesso.alteraDataRow(row);

                // GetChanges sends only the changed row back to the database.
                this.iConexao.updateDataTable(ldtComunicadorWebProcesso.GetChanges(), DadosProcesso.isSQL);
            }
        }

        /// <summary>
        /// First waits aMinutos * 90 seconds, then tries to restart the process. If that fails, it
        /// retries about every 600 seconds for up to 86400 one-second ticks, roughly 24 hours. It
        /// throws if it never reconnects.
        /// </summary>
        private void tratarReconexao(long aMinutos)
        {
            long lTentativasSyhronizadas;
            long lTentativas = 0;
            long lCiclos = 0;
            long lMilissegundosAguardar = 600;
            long lReconectarPor24H = 86400;
            bool lbReconectado = false;

            // Each loop pass sleeps one second, so this is a count of seconds. For example, 10
            // minutes gives 900 seconds, or 15 minutes, which is about 1.5 minutes for each minute
            // requested.
            lTentativasSyhronizadas = aMinutos * 90; // 1,5 minutos aproximadamente.

            this.log("Busca NF-e aguardando o tempo de reconexão para migração do Sybase 17. Tempo: " + Convert.ToString(lTentativasSyhronizadas), 1);

            while (lTentativas < lTentativasSyhronizadas)
            {
                lTentativas++;
                System.Threading.Thread.Sleep(1000);                
            }

            Exception ex = null;
            try
            {
                // The migration flag is cleared before each attempt, so the restarted threads are
                // not blocked by it.
                global::Servico.DadosAplicacao.ibMigrandoDB = false;
                ControleThreadsCW.iniciarProcesso(true);
                // Success is judged by ControleThreadsCW.ibProcessoIniciado, not by the absence of
                // an exception.
                if (ControleThreadsCW.ibProcessoIniciado)
                    lbReconectado = true;
            }
            catch (Exception oEx)
            {
                ex = oEx;
            }

            if (!lbReconectado)
            {
                this.log("Busca NF-e não conseguiu reconexão após a migração do Sybase 17, serão realizadas novas tentativas a cada 10 minutos, durante 24h.", 1);

                // The counter is reset here, so the first retry happens about 600 seconds after
                // the failed attempt.
                lTentativas = 0;

                while (!lbReconectado)
                {
                    // lCiclos grows once per second, so 86400 ticks bounds the loop at about one
                    // day.
                    if (lCiclos >= lReconectarPor24H)
                        break;

                    // lTentativas counts seconds since the last attempt, and 600 seconds is the
                    // ten-minute interval between attempts.
                    if (lTentativas >= lMilissegundosAguardar)
                    {
                        lTentativas = 0;
                        try
                        {
                            global::Servico.DadosAplicacao.ibMigrandoDB = false;
                            ControleThreadsCW.iniciarProcesso(true);
                            if (ControleThreadsCW.ibProcessoIniciado)
                                lbReconectado = true;
                        }
                        catch (Exception oEx)
                        {
                            ex = oEx;
                        }
                    }

                    lTentativas++;
                    lCiclos++;
                    System.Threading.Thread.Sleep(1000);
                }
            }

            if (!lbReconectado)
            {
                throw new System.Exception("Não foi possível reconectar ao banco de dados!");
            }
        }
    }
}
