/*
 * Collects a set of key and value pairs into a GerenciaExecucaoAtualizacaoAutomatica and then
 * starts it through executarAtualizacaoAutomatica. The only state is the file name given to the
 * constructor, which is used in one of the pair values. Every pair and the isDiretorioAplicacao
 * property are set before the final call, because that call is the only one that consumes them.
 */
using Criptografia;
using InterfaceAtualizacaoAutomatica;
using System;
using System.Diagnostics;
using 쎦;

namespace 쎦
{
    public class 쎤
    {
        private string arquivo;

        private string obterArquivo()
        {
            return arquivo;
        }
        private void definirArquivo(string value)
        {
            arquivo = value;
        }

        public 쎤(string value)
        {
            this.definirArquivo(value);
        }

        public void 썫()
        {
            ParParametroValor parAux;

            GerenciaExecucaoAtualizacaoAutomatica objGerenciaExecucaoAtualizacaoAutomatica = new GerenciaExecucaoAtualizacaoAutomatica();

            // The first pair is added only when 썝.썑 is true. Every pair after it is always added.
            if (썝.썑)
            {
                parAux = new ParParametroValor(a.j.쎉(), a.j.쎝());

                objGerenciaExecucaoAtualizacaoAutomatica.adicionarParametro(parAux);
            }

            parAux = new ParParametroValor(a.j.썼썫(), a.j.쎝());
            objGerenciaExecucaoAtualizacaoAutomatica.adicionarParametro(parAux);

            parAux = new ParParametroValor(a.j.썼썛(), global::쎦.쎦.쎍());
            objGerenciaExecucaoAtualizacaoAutomatica.adicionarParametro(parAux);

            // This value joins the 쎦.쎦.쎍() value, another value and the file name stored by the
            // constructor, in that order, with no separator beyond what the middle value supplies.
            parAux = new ParParametroValor(a.j.썼쎍(), global::쎦.쎦.쎍() + a.j.썫썪() + this.obterArquivo());
            objGerenciaExecucaoAtualizacaoAutomatica.adicionarParametro(parAux);

            // The domain's friendly name and the process name are read at call time, so they
            // describe the process that is running this method.
            parAux = new ParParametroValor(a.j.썼쎖(), AppDomain.CurrentDomain.FriendlyName);
            objGerenciaExecucaoAtualizacaoAutomatica.adicionarParametro(parAux);

            parAux = new ParParametroValor(a.j.썼쌭(), Process.GetCurrentProcess().ProcessName);
            objGerenciaExecucaoAtualizacaoAutomatica.adicionarParametro(parAux);

            parAux = new ParParametroValor(a.j.썼쎥(), a.j.썼쌮());
            objGerenciaExecucaoAtualizacaoAutomatica.adicionarParametro(parAux);

            // This is the same 쎦.쎦.쎍() value already passed in two of the pairs.
            objGerenciaExecucaoAtualizacaoAutomatica.isDiretorioAplicacao = global::쎦.쎦.쎍();

            // This call must come last: any pair added after it would not be part of this run.
            objGerenciaExecucaoAtualizacaoAutomatica.executarAtualizacaoAutomatica();
        }
    }
}
