using System;
using System.Diagnostics;
using System.Threading;

namespace Uteis.Comum
{
    /// <summary>
    /// Base das threads de processo em segundo plano. A thread chama antesExecutar() uma vez e, depois,
    /// executa o ciclo (processoThread(), quando isProcessar() permite) e aguarda iiSegundosAguardar segundos,
    /// repetindo até ser pedida a parada (ibPararThread). Com ibExecucaoUnica faz um só ciclo.
    /// No fim chama depoisExecutar().
    /// Uma exceção no ciclo vai para acoesExcecao(); a thread segue para o próximo ciclo quando
    /// ibReiniciarThreadExcecao está ligado e termina em caso contrário.
    /// </summary>
    public abstract class ThreadBase
    {
        #region Constantes

        /// <summary>
        /// De quanto em quanto tempo (milissegundos) a espera entre ciclos verifica o pedido de parada.
        /// </summary>
        private const int MILISEGUNDOS_VERIFICACAO_PARADA = 100;

        #endregion

        #region Atributos

        private Thread ioThread;

        protected string isNomeThread;

        /// <summary>
        /// Origem (categoria) das linhas de log da thread. 0 quando não informada.
        /// </summary>
        protected int iiOrigemLog;

        /// <summary>
        /// Segundos de espera entre um ciclo e o seguinte.
        /// </summary>
        protected int iiSegundosAguardar;

        /// <summary>
        /// Executa um só ciclo e termina a thread.
        /// </summary>
        public bool ibExecucaoUnica;

        /// <summary>
        /// Pedido de parada: a thread termina ao fim do ciclo em andamento (ou logo, se estiver aguardando).
        /// </summary>
        public volatile bool ibPararThread;

        /// <summary>
        /// Indica que a thread foi iniciada e ainda não terminou.
        /// </summary>
        protected bool ibThreadExecutando;

        /// <summary>
        /// Depois de uma exceção no ciclo, continua no próximo ciclo em vez de terminar a thread.
        /// </summary>
        protected bool ibReiniciarThreadExcecao;

        #endregion

        #region Construtores

        public ThreadBase(string asNomeThread)
        {
            this.isNomeThread = asNomeThread;
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Cria e inicia a thread (em segundo plano).
        /// </summary>
        public void iniciarThread()
        {
            this.ibThreadExecutando = true;
            this.ioThread = new Thread(executarThread);
            this.ioThread.IsBackground = true;
            this.ioThread.Name = this.isNomeThread;
            this.ioThread.Start();
        }

        /// <summary>
        /// Bloqueia quem chamou até a thread terminar.
        /// </summary>
        public void aguardarThreadFinalizada()
        {
            if (this.ioThread != null)
            {
                this.ioThread.Join();
            }
        }

        /// <summary>
        /// Pede a parada da thread e aguarda ela terminar.
        /// </summary>
        public void pararThreadAguardarFinalizacao()
        {
            this.ibPararThread = true;
            this.aguardarThreadFinalizada();
        }

        #endregion

        #region Métodos para as classes filhas

        /// <summary>
        /// Chamado uma vez, no início da thread, antes do primeiro ciclo.
        /// </summary>
        protected virtual void antesExecutar()
        {
        }

        /// <summary>
        /// O trabalho de um ciclo da thread.
        /// </summary>
        protected abstract void processoThread();

        /// <summary>
        /// Chamado uma vez, quando a thread termina.
        /// </summary>
        protected virtual void depoisExecutar()
        {
        }

        /// <summary>
        /// Diz se o ciclo deve executar processoThread(); quando retorna false o ciclo só aguarda.
        /// </summary>
        protected virtual bool isProcessar()
        {
            return true;
        }

        /// <summary>
        /// Tratamento de uma exceção ocorrida no ciclo: registra no log da thread.
        /// </summary>
        protected virtual void acoesExcecao(Exception aException)
        {
            this.inserirLogThread("Exceção na execução da thread: " + aException.ToString());
        }

        /// <summary>
        /// Escreve uma linha no log da aplicacao, com o nome e a origem da thread.
        /// </summary>
        protected void inserirLogThread(string asMensagem)
        {
            ServicoComunicadorWeb.ControleLog.inserirLogTXT(this.isNomeThread + " (origem " + Convert.ToString(this.iiOrigemLog) + "): " + asMensagem);
        }

        /// <summary>
        /// Um ciclo da thread: processoThread(), quando isProcessar() permite.
        /// </summary>
        protected virtual void executarCiclo()
        {
            if (this.isProcessar())
            {
                this.processoThread();
            }
        }

        /// <summary>
        /// Chamado no fim da thread, depois de depoisExecutar(), mesmo quando a thread termina por exceção.
        /// </summary>
        protected virtual void finalizarExecucao()
        {
        }

        /// <summary>
        /// Aguarda aiSegundos segundos, em passos curtos, saindo antes se for pedida a parada da thread.
        /// </summary>
        protected void aguardarSegundos(int aiSegundos)
        {
            Stopwatch loCronometro = Stopwatch.StartNew();
            long llMilisegundos = aiSegundos * 1000L;

            while (!this.ibPararThread && loCronometro.ElapsedMilliseconds < llMilisegundos)
            {
                Thread.Sleep(MILISEGUNDOS_VERIFICACAO_PARADA);
            }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Corpo da thread: antesExecutar, ciclos com espera entre eles, depoisExecutar e finalizarExecucao.
        /// </summary>
        private void executarThread()
        {
            try
            {
                try
                {
                    this.inserirLogThread("Thread iniciada");
                    this.antesExecutar();

                    while (!this.ibPararThread)
                    {
                        try
                        {
                            this.inserirLogThread("Ciclo iniciado");
                            this.executarCiclo();
                        }
                        catch (Exception lEx)
                        {
                            this.acoesExcecao(lEx);
                            if (!this.ibReiniciarThreadExcecao)
                            {
                                break;
                            }
                        }

                        if (this.ibExecucaoUnica)
                        {
                            break;
                        }

                        this.aguardarSegundos(this.iiSegundosAguardar);
                    }

                    this.depoisExecutar();
                }
                finally
                {
                    this.finalizarExecucao();
                    this.inserirLogThread("Thread finalizada");
                }
            }
            catch (Exception lEx)
            {
                // Exceção fora do ciclo (antesExecutar, depoisExecutar, acoesExcecao, finalização):
                // não pode escapar da thread, senão derruba o processo inteiro
                this.inserirLogThread("Thread finalizada por exceção: " + lEx.ToString());
            }
            finally
            {
                this.ibThreadExecutando = false;
            }
        }

        #endregion
    }
}
