/*
 * Checks that the version read from the system data meets the minimum version, and returns either
 * a success or a logged failure Retorno.
 */
using System;
using Uteis;
using Uteis.Comum;

namespace ComunicadorWeb
{
    public class VerificadorVersao
    {
        private Contexto contexto;

        /// <summary>
        /// Static, so the last version read is shared by all instances; it is assigned before the
        /// comparison, even when the check then fails.
        /// </summary>
        public static string VersaoSistema;

        public VerificadorVersao(Contexto contextoAtual)
        {
            contexto = contextoAtual;
        }

        public Retorno Verificar()
        {
            Retorno retorno = new Retorno();

            try
            {
                DadosSistema dados = contexto.GetDadosSistema();

                if (dados != null)
                {
                    VersaoSistema = dados.GetVersao();

                    // A compararString result of zero or more, with the minimum version as first
                    // argument, counts as a valid version.
                    if (Utils.compararString(Textos.VersaoMinima(), VersaoSistema) >= 0)
                    {
                        // Versão válida
                        retorno.ibSucesso = true;
                        return retorno;
                    }

                    // The failure text differs between service and application mode and embeds the
                    // version read between two fixed text fragments.
                    if (Configuracao.ExecutaComoServico())
                    {
                        retorno = Log.RetornoFalha(Textos.MsgVersaoInvalidaServico() + VersaoSistema + Textos.MsgVersaoInvalidaFim());
                    }
                    else
                    {
                        retorno = Log.RetornoFalha(Textos.MsgVersaoInvalidaAplicativo() + VersaoSistema + Textos.MsgVersaoInvalidaFim());
                    }
                }
                else
                {
                    retorno = Log.RetornoFalha(Textos.MsgDadosSistemaNaoEncontrados());
                }
            }
            catch (Exception excecao)
            {
                retorno = Log.RetornoFalha(Textos.MsgErroVerificarVersao(), excecao);
            }

            return retorno;
        }
    }
}
