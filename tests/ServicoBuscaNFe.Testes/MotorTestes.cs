using System;
using System.IO;
using System.Threading;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.Threads;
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

        /// <summary>
        /// A mensagem que uma thread do processo grava para a tela (GECONSULTA_WEB_SERVICE_MENSAGEM) é lida pela thread de
        /// mensagens que a tela inicia com o processo (ControleTelaBusca.iniciarThreads), entregue uma vez e apagada
        /// </summary>
        [Fact]
        public void mensagemGravadaPeloProcessoChegaATelaUmaVezESaiDoBanco()
        {
            const string lsMensagem = "Seu escritório atualizou a versão, você precisa instalar a versão: 7.12.TIMER";
            ConexaoSQLite loConexao = new ConexaoSQLite(Servico.DadosAplicacao.isConexao);
            loConexao.conectar();
            ControleBancoCW loControleBanco = new ControleBancoCW(loConexao);
            loControleBanco.salvarDadosGEConsultaWebServiceMensagem(new DadosGEConsultaWebServiceMensagem { mensagem = lsMensagem });

            var llRecebidas = new System.Collections.Concurrent.ConcurrentQueue<string>();
            ThreadVerificacaoMensagemCW loThread = new ThreadVerificacaoMensagemCW(false, "");
            loThread.emiteMessageBox += (sender, e) => llRecebidas.Enqueue(e.Mensagem);
            loThread.iniciarThread();
            DateTime ldtLimite = DateTime.Now.AddSeconds(20);
            while (contarNoLog("Ciclo iniciado") < 2 && DateTime.Now < ldtLimite)
                Thread.Sleep(200);
            loThread.pararThreadAguardarFinalizacao();

            Assert.Equal(new[] { lsMensagem }, llRecebidas.ToArray());
            Assert.Null(loControleBanco.getDadosGEConsultaWebServiceMensagem());
            loConexao.desconectar();
        }
    }
}
