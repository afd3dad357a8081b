/*
 * Runs a repeating background job against a database. Evento_DoWork loops until cancellation,
 * calling the iDoWork callback and then waiting SegundosAguardar seconds before the next round.
 * The constructor opens the connection: Sybase with authentication when
 * Servico.DadosAplicacao.ibEscritorio is set, and SQLite otherwise. In the Sybase mode, each round
 * and each wait checks isBancoLiberado through ControleAplicacao. Callers assign the iDoWork,
 * iRunWorkerCompleted and iProgressChanged callbacks and then call InicializaEventos, which
 * subscribes only the ones already set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ConexoesDBODBC;
using ComunicadorWeb.Controles;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;

namespace ComunicadorWeb.WebServiceFederal
{
    public class BackGroundWorkerCW : System.ComponentModel.BackgroundWorker
    {
        #region Atributos públicos
        //Constantes de tempo
        public const int CINCO_SEGUNDOS = 5;
        /// <summary>
        /// Wait times in seconds, meant for SegundosAguardar or aguardar.
        /// </summary>
        public const int VINTE_SEGUNDOS = 20;
        public const int MEIO_MINUTO    = 30;
        public const int UM_MINUTO      = 60;
        public const int MEIA_HORA      = 1800;
        public const int UMA_HORA       = 3600;
        public const int UM_DIA         = 86400;

        /// <summary>
        /// Callback types matching the BackgroundWorker events, so callers can plug in logic
        /// without subclassing.
        /// </summary>
        public delegate void CallBackDoWork(object sender, DoWorkEventArgs e);
        public delegate void CallBackRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
        public delegate void CallBackProgressChanged(object sender, ProgressChangedEventArgs e);

        public CallBackDoWork iDoWork;
        public CallBackRunWorkerCompleted iRunWorkerCompleted;
        public CallBackProgressChanged iProgressChanged;
        #region SegundosAguardar
        private int iSegundosAguardar;

        public int SegundosAguardar
        {
            get { return this.iSegundosAguardar;  }
            set { this.iSegundosAguardar = value; }
        }
        #endregion

        #region ConexaoBanco
        private ConexaoBanco iConexaoBanco;

        public ConexaoBanco ConexaoBanco
        {
            get { return this.iConexaoBanco;  }
            set { this.iConexaoBanco = value; }
        }
        #endregion
        #endregion

        #region Atributos privados
        private ControleAplicacao iControleAplicacao;
        #endregion

        #region Construtores
        public BackGroundWorkerCW(ControleAplicacao aControleAplicacao)
            : base()
        {
            // Default wait of 30 seconds between rounds.
            this.SegundosAguardar = MEIO_MINUTO;
            this.ControleAplicacao = aControleAplicacao;

            if (this.ConexaoBanco == null)
            {
                // The connection is created and opened here, on the thread that builds the worker,
                // and is then used by isBancoLiberado on the worker thread.
                this.ConexaoBanco = this.criaClasseConexao();
                this.ConexaoBanco.conectar();

                if (Servico.DadosAplicacao.ibEscritorio)
                {
                    ControleAuthentication oControlerAuthentication = new ControleAuthentication();
                    oControlerAuthentication.Authentication(this.ConexaoBanco);
                }
            }
        }

        /// <summary>
        /// Must run after the callbacks are assigned; a callback still null here is never
        /// subscribed, and calling this twice subscribes each handler twice.
        /// </summary>
        public void InicializaEventos()
        {
            if (iDoWork != null)
                this.DoWork += new System.ComponentModel.DoWorkEventHandler(Evento_DoWork);

            if (iRunWorkerCompleted != null)
                this.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Evento_RunWorkerCompleted);

            if (iProgressChanged != null)
                this.ProgressChanged += new ProgressChangedEventHandler(Evento_ProgressChanged);
        }
        #endregion

        #region Properties usadas somente de dentro da classe
        #region ControleAplicacao
        public ControleAplicacao ControleAplicacao
        {
            get { return this.iControleAplicacao;  }
            set { this.iControleAplicacao = value; }
        }
        #endregion
        #endregion

        #region Métodos
        public ConexaoBanco criaClasseConexao()
        {
            ConexaoBanco loConexaoBanco;

            if (Servico.DadosAplicacao.ibEscritorio)
            {
                // Both branches take the connection string from Servico.DadosAplicacao.isConexao;
                // only the Sybase branch adds a user name and a description.
                loConexaoBanco = (ConexaoBanco)new MultiConexaoSybase(Servico.DadosAplicacao.isConexao, "USUARIO_BELMELIO", "", "Conexão do BackGroundWorker do Comunicador Web Escritório");
            }
            else
            {
                loConexaoBanco = new ConexaoSQLite(Servico.DadosAplicacao.isConexao);
            }

            return loConexaoBanco;
        }

        /// <summary>
        /// Aguarda o número de segundos passados por parâmetro sem tranvar o programa
        /// </summary>
        /// <param name="aiSegundos"></param>
        protected virtual void aguardar(int aiSegundos)
        {
            // Counts one-second sleeps until aiSegundos is reached; a zero or negative count
            // returns at once, and cancellation is noticed within one second.
            Int64 liSegundos = 0;
            Int64 liEspera = aiSegundos;

            while (liSegundos < liEspera && !this.CancellationPending)
            {
                ++liSegundos;

                // Trace with 30: the check runs on the 30th pass, after 29 seconds. If the
                // database is not released, the count restarts at 0, giving another full 30
                // seconds before the next check, and this repeats until it is released or the work
                // is cancelled.
                if (liSegundos >= liEspera)
                {
                    //Se na hora de verificar o banco liberado o banco não estiver liberado
                    //o programa zera e fica indefinidademente aguardando a espera ser liberada.
                    //Isso ocorre para que a Espera o exato do necessário
                    //Ex: Espera 30 segundos, assim que o for 30 e não estiver liberado
                    //o programa espera até estar liberado
                    if (!this.isBancoLiberado())
                    {
                        liSegundos = 0;    
                    }
                }

                //Espera 1000 milissegundos -> 1 segundo
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Aguarda os segundos definidos em SegundosAguardar sem trancar o programa
        /// </summary>
        public virtual void aguardar()
        {
            //Aguarda os segundos definidos em SegundosAguardar sem trancar o programa
            this.aguardar(this.SegundosAguardar);
        }
        #endregion

        #region Eventos da classe
        /// <summary>
        /// Each round runs iDoWork only if the database is released and then waits; the loop ends
        /// only when CancellationPending becomes true, and every round receives the same
        /// DoWorkEventArgs.
        /// </summary>
        public void Evento_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!this.CancellationPending)
            {
                // só deixa executar se nao estiver Migrando o DB no Main (cliente)
                if (!Servico.DadosAplicacao.ibMigrandoDB)
                {
                    if (this.isBancoLiberado())
                    {
                        if (iDoWork != null)
                            iDoWork(sender, e);
                    }
                    this.aguardar();
                }
            }
        }

        /// <summary>
        /// Forwards the completion event to the callback, if one is set.
        /// </summary>
        private void Evento_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (iRunWorkerCompleted != null)
                iRunWorkerCompleted(sender, e);
        }

        private void Evento_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (iProgressChanged != null)
                iProgressChanged(sender, e);
        }

        /// <summary>
        /// Outside the Sybase mode the database always counts as released; in that mode the answer
        /// comes from the ControleAplicacao given to the constructor, which must not be null.
        /// </summary>
        public bool isBancoLiberado()
        {
            bool lbRetorno = true;

            if (Servico.DadosAplicacao.ibEscritorio)
            {
                lbRetorno = iControleAplicacao.isBancoEscritorioLiberado(this.ConexaoBanco);
            }

            return lbRetorno;
        }        
        #endregion
    }
}
