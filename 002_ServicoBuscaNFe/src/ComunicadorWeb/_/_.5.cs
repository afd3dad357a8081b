/*
 * Windows service built on ServiceBase, overriding its start and stop callbacks and adding an
 * internal Iniciar.
 */
using System.ServiceProcess;

namespace ComunicadorWeb
{
    public class ServicoComunicador : ServiceBase
    {
        protected override void OnStart(string[] argumentos)
        {
        }

        protected override void OnStop()
        {
        }

        internal void Iniciar(string[] argumentos)
        {
        }
    }
}
