/*
 * Worker thread that polls the database for a pending web-service message every 6 seconds and
 * raises it to subscribers. A found message is deleted before it is raised, so each one is
 * delivered once. The poll is skipped while the database is being updated or migrated. During a
 * migration the thread also drops its own connection.
 */
using ComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb;
using System;
using Uteis;
using Uteis.Comum;

namespace ServicoComunicadorWeb.Threads
{
    public class ThreadVerificacaoMensagemCW : ThreadBaseConexaoCW
    {
        public const string TIMER = "TIMER";
        public const string APENAS_INTERROMPER_PROCESSO = "APENAS_INTERROMPER_PROCESSO";

        /// <summary>
        /// A public delegate field rather than an event. It is invoked on the worker thread, so a
        /// subscriber that shows UI must marshal to its own thread.
        /// </summary>
        public EventHandler<CallMessageBoxFromAsyncEventArgs> emiteMessageBox;

        public ThreadVerificacaoMensagemCW(bool abCertificadoA3, string asCNPJ)
            : base("Thread de verificação de mensagens", 8, abCertificadoA3, asCNPJ)
        {
        }

        protected override void defineSegundosAguardar()
        {
            // Six-second pause between polls.
            base.iiSegundosAguardar = 6;
        }

        protected override void processoThread()
        {
            // Reads nothing while another part of the service has flagged a database update or
            // migration in progress.
            if (!global::Servico.DadosAplicacao.ibAtualizandoDB && !global::Servico.DadosAplicacao.ibMigrandoDB)
            {
                BancoComunicadorWeb.DadosGEConsultaWebServiceMensagem loMensagem =
                    this.icControleBanco.getDadosGEConsultaWebServiceMensagem();

                if (loMensagem != null)
                {
                    // Only a positive code counts as a real message. A row with code zero or less
                    // is left in place.
                    if (loMensagem.codigo > 0)
                    {
                        string msg = loMensagem.mensagem;

                        // The row is removed before the subscriber is called, so a slow or failing
                        // handler cannot cause the same message to be raised again.
                        this.icControleBanco.excluirDadosGEConsultaWebServiceMensagem();

                        if (emiteMessageBox != null)
                            emiteMessageBox(this, new CallMessageBoxFromAsyncEventArgs(msg));
                    }
                }
            }

            // Runs even when the block above was skipped, so this thread gives up its connection
            // as soon as a migration is flagged.
            if (global::Servico.DadosAplicacao.ibMigrandoDB)
            {
                if (this.iConexao.ibConectada)
                {
                    this.iConexao.desconectar();
                }
            }
        }

        protected override void carregaDadosConfiguracao()
        {
        }
        protected override void carregaDadosConsulta()
        {
        }

        /// <summary>
        /// No precondition of its own: the thread processes on every cycle.
        /// </summary>
        protected override bool isProcessar()
        {
            return true;
        }

        public class CallMessageBoxFromAsyncEventArgs : EventArgs
        {
            private readonly string lsMensagem;

            public CallMessageBoxFromAsyncEventArgs(string asTexto)
            {
                lsMensagem = asTexto;
            }

            public String Mensagem
            {
                get { return lsMensagem; }
            }
        }
    }
}
