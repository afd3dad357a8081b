/*
 * Base for threads that remove old XML for notes. Each cycle loads the query data, runs the
 * removeXMLNotasAntigas hook and then schedules the next run. Subclasses supply the removal by
 * overriding the hook, which does nothing here.
 */
using System;

using Uteis;
using Uteis.Comum;
using Uteis.Banco;
using System.ServiceProcess;

using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Threads;
using ServicoComunicadorWeb.XSD;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public abstract class ThreadBaseExclusaoCW : ThreadBaseConexaoCW
    {
        public ThreadBaseExclusaoCW(
            String asNomeThread,
            int aiOrigemLog,
            bool abCertificadoA3,
            string asCNPJ)
            : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ)
        {
        }

        protected override void processoThread()
        {
            // Query data is loaded first so the removal step works on the current data.
            this.carregaDadosConsulta();
            this.removeXMLNotasAntigas();
            // The wait is set after the removal, so the next run is counted from the end of this
            // cycle.
            this.defineSegundosAguardarProximaConsulta(true);
        }

        protected virtual void removeXMLNotasAntigas()
        {

        }
    }
}
