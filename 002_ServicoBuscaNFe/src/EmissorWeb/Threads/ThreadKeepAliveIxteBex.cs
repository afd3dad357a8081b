/*
 * Background thread that writes a periodic status line to the log every 120 seconds. It writes
 * "KEEPALIVE" while the office is flagged as working and "WAITING" otherwise. Nothing is written
 * while iControladorDW.isPararEscreverlog() returns true.
 */
using ComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.IxteBex;
using Uteis.Comum;

namespace ServicoComunicadorWeb.Threads
{
    public class ThreadKeepAliveIxteBex : ThreadBase
    {
        private ControladorIxteBex iControladorDW { get; set; }
        public ThreadKeepAliveIxteBex()
            : base("Thread Keep Alive Domínio Web")
        {
            // Created once per thread and queried on every cycle.
            this.iControladorDW = new ControladorIxteBex();
        }

        protected override void processoThread()
        {
            if (!this.iControladorDW.isPararEscreverlog())
            {
                if (global::Servico.DadosAplicacao.ibEscritorioTrabalhando)
                {
                    // exibeMensagemPeriodica always logs, in the information category, and never
                    // shows a dialog.
                    MensagensUtils.exibeMensagemPeriodica("KEEPALIVE");
                }
                else
                {
                    MensagensUtils.exibeMensagemPeriodica("WAITING");
                }
            }
        }

        protected override void antesExecutar()
        {
            // Sets the 120-second interval before the thread's first cycle.
            base.iiSegundosAguardar = 120;
        }
    }
}
