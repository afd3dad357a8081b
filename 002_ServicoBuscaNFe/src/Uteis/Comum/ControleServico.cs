/*
 * Starts, stops and queries a Windows service by name, opening a new ServiceController on each
 * call and disposing it afterwards. Starting and stopping share alterarSituacao, which waits for
 * the target status and turns any exception into a failed Retorno with the message instead of
 * throwing.
 */
using System;
using System.ServiceProcess;

namespace Uteis.Comum
{
    /// <summary>
    /// Inicia, para e consulta um servico do Windows pelo nome (gerenciador de servicos)
    /// </summary>
    public class ControleServico
    {
        /// <summary>
        /// Wait limit for WaitForStatus; when it runs out a System.ServiceProcess.TimeoutException
        /// is thrown and caught as a failure.
        /// </summary>
        private const int SEGUNDOS_AGUARDAR = 60;
        private string isNomeServico;

        public ControleServico(string asNomeServico)
        {
            isNomeServico = asNomeServico;
        }

        public Retorno iniciarServico()
        {
            return alterarSituacao(true);
        }

        public Retorno pararServico()
        {
            return alterarSituacao(false);
        }

        public bool isServicoIniciado()
        {
            using (ServiceController loServico = new ServiceController(isNomeServico))
            {
                // Transitional states such as StartPending or StopPending make both this check and
                // isServicoParado return false.
                return loServico.Status == ServiceControllerStatus.Running;
            }
        }

        public bool isServicoParado()
        {
            using (ServiceController loServico = new ServiceController(isNomeServico))
            {
                return loServico.Status == ServiceControllerStatus.Stopped;
            }
        }

        private Retorno alterarSituacao(bool abIniciar)
        {
            try
            {
                using (ServiceController loServico = new ServiceController(isNomeServico))
                {
                    if (abIniciar)
                        loServico.Start();
                    else
                        loServico.Stop();
                    // Start or Stop only sends the request, so this wait is what makes success
                    // mean the service reached the status.
                    loServico.WaitForStatus(abIniciar ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(SEGUNDOS_AGUARDAR));
                }
                return new Retorno(true);
            }
            catch (Exception lEx)
            {
                return new Retorno(false, "Erro ao " + (abIniciar ? "iniciar" : "parar") + " o serviço " + isNomeServico + ": " + lEx.Message);
            }
        }
    }
}
