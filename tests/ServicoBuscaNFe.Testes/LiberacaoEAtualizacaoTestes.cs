/*
 * Runs single cycles of service threads against the SEFAZ fixture and checks the messages, log
 * lines and files they leave. Each test gets a client connection from the fixture, and contarNoLog
 * counts text in the logs of the application folder. Threads are started with ibExecucaoUnica,
 * then iniciarThread followed by aguardarThreadFinalizada, so the test continues only after the
 * cycle ends. The two update tests publish a 7.12 installer in the server's atualizacao folder,
 * and their finally blocks delete it and clear ibBaixandoNovaVersao.
 */
using System;
using System.IO;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.WebServiceFederal;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// O que o motor faz com as respostas do gerenciador: a liberacao do Box-e (recusada pelo stand-in) e a
    /// versao nao suportada (-9), que leva a thread de auto-update a baixar o instalador do servidor de atualizacao
    /// </summary>
    public class LiberacaoEAtualizacaoTestes : IClassFixture<AmbienteSefaz>, IDisposable
    {
        private readonly AmbienteSefaz ioAmbiente;
        private readonly ControleBancoCW icControleBanco;

        public LiberacaoEAtualizacaoTestes(AmbienteSefaz aoAmbiente)
        {
            ioAmbiente = aoAmbiente;
            icControleBanco = ioAmbiente.prepararCliente();
        }

        public void Dispose()
        {
            ControleLog.isGeracaoLog = "";
            icControleBanco.iConexao.desconectar();
        }

        private int contarNoLog(string asTexto)
        {
            return AmbienteSefaz.contarNoLog(Servico.DadosAplicacao.isDiretorioAplicacao, asTexto);
        }

        [Fact]
        public void recusaDoBoxeValeAteAProximaConsultaAoGerenciador()
        {
            // The static client configuration is filled from this test's database before the
            // thread runs.
            ControleThreadsCW.iDadosConfiguracaoCliente = icControleBanco.getDadosGEConsultaWebServiceBelmeLioCliente();
            var loThread = new ThreadEnvioBoxeEntradasWebServiceFederal(false, "") { ibExecucaoUnica = true };

            // dois ciclos da mesma thread: o segundo vem antes das 2 horas da proxima consulta ao gerenciador
            for (int i = 0; i < 2; i++)
            {
                loThread.iniciarThread();
                loThread.aguardarThreadFinalizada();
            }

            // Both cycles must log the refusal and neither may start sending, so the refusal from
            // the first cycle still holds for the second.
            Assert.Equal(2, contarNoLog("Não irá enviar nada ao Box-e porque a liberação não permite"));
            Assert.Equal(0, contarNoLog("Iniciou envio Box-e"));
        }

        [Fact]
        public void soAVersaoDadaPeloMenos9QueNaoSePodeBaixarPedeParaInstalar()
        {
            // nada publicado: o ciclo periodico (sem versao) nao grava mensagem; a versao do -9 nao se baixa e a mensagem a nomeia
            foreach (string lsVersao in new[] { "", "7.12" })
            {
                // An empty VersaoDownload is the periodic check with no version; 7.12 is the
                // version given with the -9 answer.
                var loThread = new ServicoComunicadorWeb.AutoUpdate.ThreadAUCliente { ibExecucaoUnica = true, VersaoDownload = lsVersao };
                loThread.iniciarThread();
                loThread.aguardarThreadFinalizada();
                // With the empty version no message row may exist, so the null-conditional yields
                // null; with 7.12 the install message must name that version. The loop order
                // matters: the null check runs before any message is written.
                Assert.Equal(lsVersao == "" ? null : "Seu escritório atualizou a versão, você precisa instalar a versão: 7.12.TIMER",
                    icControleBanco.getDadosGEConsultaWebServiceMensagem()?.mensagem);
            }
        }

        private string publicarVersao712()
        {
            string lsAtualizacao = Path.Combine(ioAmbiente.isPasta, "servidor", "atualizacao");
            Directory.CreateDirectory(lsAtualizacao);
            // A zero-filled file of 200000 bytes is published as the installer; the download test
            // compares the downloaded file's length with this size.
            File.WriteAllBytes(Path.Combine(lsAtualizacao, "BuscaNFeSetup_7.12.exe"), new byte[200000]);
            // One line naming version 7.12 and the HTTPS URL of the installer on the local server
            // at PORTA_SERVIDOR.
            File.WriteAllText(Path.Combine(lsAtualizacao, "linkAtualizacao.txt"),
                "3;0;7.12;7.12|https://127.0.0.1:" + AmbienteSefaz.PORTA_SERVIDOR + "/atualizacao/BuscaNFeSetup_7.12.exe\n");
            return lsAtualizacao;
        }

        [Fact]
        public void versaoNaoSuportadaNoEnvioDasNotasAoEscritorioPedeParaAtualizar()
        {
            // a empresa envia as notas baixadas direto ao escritorio; o gerenciador responde -9 a identificacao do roteador
            icControleBanco.iConexao.executaSQL("UPDATE EFIMPORTADOR_XML_BELMELIO SET ENVIO_NOTAS_BAIXADAS = 'E' WHERE CNPJ = '" + AmbienteSefaz.CNPJ + "'");
            // Asserting the save makes the test stop early if the row was not written.
            Assert.True(icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(new DadosGEConsultaWebServiceBelmeLioCatalogo
            {
                chaveNota = AmbienteSefaz.chaveNFe(1, AmbienteSefaz.CNPJ_FORNECEDOR), cnpjEmitente = AmbienteSefaz.CNPJ_FORNECEDOR,
                cnpjDestinatario = AmbienteSefaz.CNPJ, dataEmissao = new DateTime(2026, 11, 21), situacaoNota = 1, tipoNota = 1, modeloNota = 1,
                situacaoManifestacao = 1, cstatDownload = 140, enviouBoxe = "N", xmlNota = new byte[] { 1, 2, 3 }
            }));
            ControleThreadsCW.iDadosConfiguracaoCliente = icControleBanco.getDadosGEConsultaWebServiceBelmeLioCliente();
            string lsAtualizacao = publicarVersao712();
            try
            {
                // The router thread is built with its name and the number 9 and run for one cycle.
                var loThread = new ServicoComunicadorWeb.ComunicacaoServidor.Escritorio.ThreadRoteadorCliente("Thread Roteador do Cliente", 9) { ibExecucaoUnica = true };
                loThread.iniciarThread();
                loThread.aguardarThreadFinalizada();
                Assert.Equal("Para utilizar este módulo é necessário atualizar para a versão 7.12 ou superior.TIMER",
                    icControleBanco.getDadosGEConsultaWebServiceMensagem()?.mensagem);
            }
            finally
            {
                // Runs even when an assertion fails; ibBaixandoNovaVersao is static, so it is
                // cleared in case a download started.
                Directory.Delete(lsAtualizacao, true);
                Servico.DadosAplicacao.ibBaixandoNovaVersao = false;
            }
        }

        [Fact]
        public void versaoNovaPublicadaEBaixadaUmaSoVezParaAPastaDoPrograma()
        {
            string lsAtualizacao = publicarVersao712();
            try
            {
                // Runs the engine until the version row reports the new version as downloaded.
                AmbienteSefaz.rodarMotorAte(() => icControleBanco.getDadosVersao().novaVersaoBaixada == 1);

                Assert.Equal("7.12", icControleBanco.getDadosVersao().versaoNecessaria);
                // The installer must sit in the application folder at its full published size.
                Assert.Equal(200000, new FileInfo(Path.Combine(Servico.DadosAplicacao.isDiretorioAplicacao, "BuscaNFeSetup_7.12.exe")).Length);
                // Exactly one download start and one completion in the log show the file was
                // fetched a single time, and no thread may have logged an exception.
                Assert.Equal(1, contarNoLog("Iniciando download da versão 7.12"));
                Assert.Equal(1, contarNoLog("Download concluído."));
                Assert.Equal(0, contarNoLog("Exceção na execução da thread"));
            }
            finally
            {
                Directory.Delete(lsAtualizacao, true);
                Servico.DadosAplicacao.ibBaixandoNovaVersao = false;
            }
        }
    }
}
