/*
 * Starts, stops and queries the program either as a Windows service or as an ordinary application,
 * as chosen by Configuracao.ExecutaComoServico. In service mode, one ControleServico built in the
 * constructor handles every start, stop and state request. In application mode no controller
 * exists, and the state comes from ExecucaoAplicativo.IsEmExecucao. Iniciar and Parar first ask
 * IsParado or IsIniciado, so a request for the state already reached succeeds without touching the
 * service.
 */
using Uteis;
using Uteis.Comum;

namespace ComunicadorWeb
{
    public class GerenciadorServico
    {
        public const string NOME_SERVICO = "ServicoComunicadorWeb";
        private Contexto contexto;
        /// <summary>
        /// Created only when the constructor sees service mode and stays null otherwise, so every
        /// method checks it before use.
        /// </summary>
        private ControleServico controleServico;

        public GerenciadorServico(Contexto contextoAtual)
        {
            contexto = contextoAtual;
            if (Configuracao.ExecutaComoServico())
            {
                controleServico = new ControleServico(Textos.NomeServico());
            }
        }

        public Retorno Iniciar()
        {
            Retorno retorno = new Retorno();

            // When the program is stopped but no controller exists, as in application mode, the
            // fresh Retorno is returned without ibSucesso being set.
            if (IsParado())
            {
                if (controleServico != null)
                {
                    retorno = controleServico.iniciarServico();
                }
            }
            else
            {
                retorno.ibSucesso = true;
            }

            return retorno;
        }

        public Retorno Parar()
        {
            Retorno retorno = new Retorno();
            if (IsIniciado())
            {
                if (controleServico != null)
                {
                    retorno = controleServico.pararServico();
                }
            }
            else
            {
                retorno.ibSucesso = true;
            }
            return retorno;
        }

        public bool IsIniciado()
        {
            bool iniciado;

            if (Configuracao.ExecutaComoServico())
            {
                if (controleServico != null)
                {
                    iniciado = controleServico.isServicoIniciado();
                }
                else
                {
                    iniciado = false;
                }
            }
            else
            {
                iniciado = ExecucaoAplicativo.IsEmExecucao();
            }

            return iniciado;
        }

        public bool IsParado()
        {
            bool parado;

            if (Configuracao.ExecutaComoServico())
            {
                if (controleServico != null)
                {
                    parado = controleServico.isServicoParado();
                }
                else
                {
                    // In service mode without a controller, the service counts as stopped,
                    // matching IsIniciado returning false for the same case.
                    parado = true;
                }
            }
            else
            {
                parado = !ExecucaoAplicativo.IsEmExecucao();
            }

            return parado;
        }
    }
}
