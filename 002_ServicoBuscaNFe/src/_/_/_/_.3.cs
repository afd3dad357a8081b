/*
 * Gives subclasses of b a fixed thread routine: 썤() runs, then the overridable ProcessaBusca, then
 * 쎦(true); ProcessaBusca does nothing unless overridden.
 */
using System;

namespace 쎦
{
    public abstract class BuscadorThread : b
    {
        public BuscadorThread(string nome, int codigo, Boolean ativo, string configuracao) : base(nome, codigo, ativo, configuracao)
        {

        }

        protected override void processoThread()
        {
            썤();
            ProcessaBusca();
            쎦(true);
        }

        protected virtual void ProcessaBusca()
        {
        }
    }
}
