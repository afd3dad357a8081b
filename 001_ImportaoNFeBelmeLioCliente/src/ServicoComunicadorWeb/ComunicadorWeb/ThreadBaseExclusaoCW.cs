/*
 * Abstract base for cleanup threads whose work cycle loads the query data, removes old note XML
 * through an overridable hook that does nothing by default, then sets the wait before the next
 * run.
 */
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Uteis;
using Uteis.Comum;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public abstract class ThreadBaseExclusaoCW : ThreadBaseConexaoCW
    {
        public ThreadBaseExclusaoCW(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ) 
            : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ)
        {
        }

        protected override void processoThread()
        {
            carregaDadosConsulta();
            removeXMLNotasAntigas();
            defineSegundosAguardarProximaConsulta(true);
        }

        protected virtual void removeXMLNotasAntigas()
        {
            
        }
    }
}
