/*
 * Starts the automatic update by filling a GerenciaExecucaoAtualizacaoAutomatica with name/value
 * parameters and then calling executarAtualizacaoAutomatica. The parameters describe the running
 * application: its directory as the destination, the installer file inside that directory, the
 * current executable and process name, a flag to wait for shutdown and the argument
 * "/iniciarprocesso". Logging is requested only when ControleLog.ibGerarLogTxt is set.
 */
using InterfaceAtualizacaoAutomatica;
using Servico;
using System;

namespace ServicoComunicadorWeb.AutoUpdate
{
    public class AtualizacaoAutomatica
    {
        private string NomeInstalador { get; set; }

        public AtualizacaoAutomatica(string as_nome_instalador)
        {
            this.NomeInstalador = as_nome_instalador;
        }

        public void executarProgramaInstalador()
        {
            InterfaceAtualizacaoAutomatica.ParParametroValor lparPar;
            InterfaceAtualizacaoAutomatica.GerenciaExecucaoAtualizacaoAutomatica lgernExecucao;

            lgernExecucao = new InterfaceAtualizacaoAutomatica.GerenciaExecucaoAtualizacaoAutomatica();

            if (ControleLog.ibGerarLogTxt)
            {
                lparPar = new InterfaceAtualizacaoAutomatica.ParParametroValor("GerarLog", "1");
                lgernExecucao.adicionarParametro(lparPar);
            }
            
            lparPar = new InterfaceAtualizacaoAutomatica.ParParametroValor("AguardarEncerramento", "1");
            lgernExecucao.adicionarParametro(lparPar);

            lparPar = new InterfaceAtualizacaoAutomatica.ParParametroValor("DiretorioDestino", DadosAplicacao.isDiretorioAplicacao);
            lgernExecucao.adicionarParametro(lparPar);

            // The installer path is the application directory, a backslash, then the name given to
            // the constructor: directory C:\App and installer setup.exe give C:\App\setup.exe.
            lparPar = new InterfaceAtualizacaoAutomatica.ParParametroValor("DiretorioInstalador", DadosAplicacao.isDiretorioAplicacao + @"\" + this.NomeInstalador);
            lgernExecucao.adicionarParametro(lparPar);

            lparPar = new InterfaceAtualizacaoAutomatica.ParParametroValor("Executavel", AppDomain.CurrentDomain.FriendlyName);
            lgernExecucao.adicionarParametro(lparPar);

            lparPar = new InterfaceAtualizacaoAutomatica.ParParametroValor("NomeProcessoAguardar", System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            lgernExecucao.adicionarParametro(lparPar);

            lparPar = new InterfaceAtualizacaoAutomatica.ParParametroValor("ArgumentosExecutavel", "/iniciarprocesso");
            lgernExecucao.adicionarParametro(lparPar);

            // The application directory is also assigned directly on the manager, and every
            // parameter is added before executarAtualizacaoAutomatica is called.
            lgernExecucao.isDiretorioAplicacao = DadosAplicacao.isDiretorioAplicacao;

            lgernExecucao.executarAtualizacaoAutomatica();
        }
    }
}
