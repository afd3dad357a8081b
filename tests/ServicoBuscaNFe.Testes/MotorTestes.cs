using System;
using System.IO;
using System.Threading;
using ServicoComunicadorWeb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// O motor como o servico o inicia: ControleThreadsCW cria as threads sobre um banco de cliente novo,
    /// elas rodam seus ciclos e terminam quando o processo e interrompido
    /// </summary>
    public class MotorTestes : IDisposable
    {
        private readonly string isPasta = Path.Combine(Path.GetTempPath(), "busca_nfe_motor_" + Guid.NewGuid().ToString("N"));

        public MotorTestes()
        {
            Directory.CreateDirectory(isPasta);
            Servico.DadosAplicacao.isCaminhoLogAplicacao = isPasta;
            Servico.DadosAplicacao.isConexao = Path.Combine(isPasta, "Contabil.db");
            Servico.DadosAplicacao.ibEscritorio = false;
            Servico.DadosAplicacao.ibModoServico = true;
            ControleLog.isGeracaoLog = ControleLog.GERAR_LOG_APLICACAO_E_ERROS;
        }

        public void Dispose()
        {
            ControleLog.isGeracaoLog = "";
            Directory.Delete(isPasta, true);
        }

        private int contarNoLog(string asTexto)
        {
            return AmbienteSefaz.contarNoLog(isPasta, asTexto);
        }

        [Fact]
        public void processoIniciadoRodaOsCiclosDasThreadsEParaTodasAoInterromper()
        {
            Assert.True(ControleThreadsCW.iniciarProcesso().ibSucesso);

            DateTime ldtLimite = DateTime.Now.AddSeconds(30);
            while (contarNoLog("Ciclo iniciado") < 10 && DateTime.Now < ldtLimite)
                Thread.Sleep(200);
            // as 9 threads da lista e a de auto-update
            Assert.Equal(10, contarNoLog("Thread iniciada"));
            Assert.True(contarNoLog("Ciclo iniciado") >= 10);
            Assert.Equal(1, contarNoLog("Thread auto-update  (origem 5): Thread iniciada"));

            Assert.True(ControleThreadsCW.interromperProcesso().ibSucesso);
            Assert.Equal(10, contarNoLog("Thread finalizada"));
            Assert.Equal(0, contarNoLog("Exceção na execução da thread"));
        }
    }
}
