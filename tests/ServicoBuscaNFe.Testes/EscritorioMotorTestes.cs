using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using ConexoesDBODBC;
using ImportacaoNFeBelmeLio;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Cliente;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.Threads;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// O motor do escritório contra o banco stand-in do escritório (stubs/BancoEscritorio), a SEFAZ e o servidor de notas
    /// stand-in. A liberação do escritório o stand-in recusa: o processo começa onde ControleThreadsCW.iniciarProcesso segue
    /// depois dela (conectar, configuração, processo parado, situação 1, threads). A empresa 1 (PADARIA, certificado A1) baixa
    /// no escritório as NF-e da SEFAZ; a 2 (AUTO PECAS) baixa no cliente, que enviou 2 NF-e ao servidor de notas.
    /// </summary>
    public class EscritorioMotorTestes : IClassFixture<AmbienteSefaz>, IDisposable
    {
        private const string CNPJ_AUTO_PECAS = "44555666000172";
        private readonly AmbienteSefaz ioAmbiente;
        /// <summary>
        /// A fresh folder per test instance, so contarNoLog only sees log lines written by this
        /// test. Dispose deletes it.
        /// </summary>
        private readonly string isPasta = Path.Combine(Path.GetTempPath(), "busca_nfe_escritorio_motor_" + Guid.NewGuid().ToString("N"));
        private readonly string isScript;
        private readonly MultiConexaoSybase ioConexao;

        public EscritorioMotorTestes(AmbienteSefaz aoAmbiente)
        {
            ioAmbiente = aoAmbiente;
            isScript = Path.Combine(ioAmbiente.isRaiz, "stubs", "BancoEscritorio", "banco-escritorio.sh");
            // The script receives the folder and the port 15433 and brings the database up in it.
            // This must come before the connection below, which resolves "BuscaNFeEscritorio"
            // through the odbc.ini in the same folder.
            EscritorioInicioTestes.executar(isScript + " " + isPasta + " 15433");
            Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(isPasta, "odbc.ini"));
            // These settings are static and shared by every test class. The assembly-level
            // DisableTestParallelization keeps tests from overwriting each other's values, and
            // Dispose resets the flags.
            Servico.DadosAplicacao.isDiretorioAplicacao = isPasta;
            Servico.DadosAplicacao.isCaminhoLogAplicacao = isPasta;
            Servico.DadosAplicacao.isConexao = "BuscaNFeEscritorio";
            Servico.DadosAplicacao.ibEscritorio = true;
            Servico.DadosAplicacao.ibModoServico = true;
            ControleLog.isGeracaoLog = ControleLog.GERAR_LOG_APLICACAO_E_ERROS;
            // Appended rather than written, so any keys already in the INI are kept.
            File.AppendAllText(UtilsCW.getCaminhoINI(), "tempo_verificacao_proxima_nota=1\n");

            // as tabelas do Busca NF-e (como o início do modo escritório as cria) e a configuração gravada pela tela do escritório
            ioConexao = new MultiConexaoSybase("BuscaNFeEscritorio", "USUARIO_BELMELIO", "", "Testes do motor do escritório");
            ioConexao.conectar();
            // The tables must exist before salvarDadosGEConsultaWebServiceBelmeLio and the UPDATEs
            // below.
            new trataBase().doEstrutura(ioConexao);
            // codigoIdentificador "123" must match the "123" folder of empresas.xml and the
            // client's ilCodigoIdentificador in the cycle test.
            new ControleBancoCW(ioConexao).salvarDadosGEConsultaWebServiceBelmeLio(new DadosGEConsultaWebServiceBelmeLio { codigo = 1, codigoIdentificador = "123", horarioDownloadXML = "I", envioBoxe = "F" });
            // Only company 1 gets the certificate, so only it downloads in the office.
            ioConexao.executaSQL("UPDATE BETHADBA.EFIMPORTADOR_XML_BELMELIO SET CERTIFICADO_DIGITAL = '" + AmbienteSefaz.NOME_CERTIFICADO + "' WHERE CODI_EMP = 1");
            // 'C' sends company 2 to the client path, where notes arrive through the notes server
            // instead.
            ioConexao.executaSQL("UPDATE BETHADBA.EFIMPORTADOR_XML_BELMELIO SET LOCAL_DOWNLOAD_XML = 'C' WHERE CODI_EMP = 2");
        }

        public void Dispose()
        {
            // a thread de parada do processo termina depois da interrupção: o log dela ainda é o desta pasta
            ControleThreadsCW.interromperProcesso();
            // Waits until every started thread has logged its end. Stopping the database or
            // deleting the folder before that would pull them out from under threads still
            // running.
            AmbienteSefaz.esperar(() => contarNoLog("Thread finalizada") == contarNoLog("Thread iniciada"));
            ioConexao.desconectar();
            ControleLog.isGeracaoLog = "";
            Servico.DadosAplicacao.ibEscritorio = false;
            Servico.DadosAplicacao.ibModoServico = false;
            // The database is stopped before the delete because its files live inside isPasta.
            EscritorioInicioTestes.executar(isScript + " " + isPasta + " parar");
            Directory.Delete(isPasta, true);
        }

        /// <summary>ControleThreadsCW.iniciarProcesso depois de verificarEscritorioLiberado</summary>
        private static void iniciarProcessoLiberado()
        {
            // Same order as iniciarProcesso after the release check: the configuration needs the
            // connection, and the threads need the situation set to 1.
            ControleThreadsCW.conectar();
            chamar("carregaConfiguracaoTela");
            Assert.True(((Uteis.Comum.Retorno)chamar("verificarProcessoParado")).ibSucesso);
            Assert.True(((Uteis.Comum.Retorno)chamar("atualizarSituacaoProcesso", 1)).ibSucesso);
            ControleThreadsCW.adicionarThreads();
            ControleThreadsCW.iniciarThreads();
        }

        private static object chamar(string asMetodo, params object[] aoParametros)
        {
            // A renamed method makes GetMethod return null and fails here with
            // NullReferenceException. Exceptions thrown inside arrive wrapped in
            // TargetInvocationException.
            return typeof(ControleThreadsCW).GetMethod(asMetodo, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, aoParametros);
        }

        private int contar(string asSQL)
        {
            // Expects a single-row result and reads only its first column.
            using (DataTable ldtDados = ioConexao.getDadosSelect(asSQL, "CONTAGEM"))
                return Convert.ToInt32(ldtDados.Rows[0][0]);
        }

        private int contarNoLog(string asTexto)
        {
            return AmbienteSefaz.contarNoLog(isPasta, asTexto);
        }

        [Fact]
        public void cicloGuardaNoAtendimentoOXMLDasNotasDaSefazEDasEnviadasPeloClienteEMarcaAsDoServidor()
        {
            string lsServidor = Path.Combine(ioAmbiente.isPasta, "servidor");
            // The list allows AUTO PECAS to send notes, so the two enviarNota calls below are
            // accepted with code 1.
            File.WriteAllText(Path.Combine(lsServidor, "123", "empresas.xml"), "<ListaEmpresas><empresa><cnpj>" + CNPJ_AUTO_PECAS + "</cnpj><permiteBaixarNotas>true</permiteBaixarNotas></empresa></ListaEmpresas>");
            ControleComunicacaoCliente lcCliente = new ControleComunicacaoCliente(null) { ilCodigoIdentificador = 123 };
            Assert.Equal(1, lcCliente.identificarServidor().codigo);
            foreach (int liNumero in new[] { 8, 9 })
            {
                string lsNota = AmbienteSefaz.nfeProc(liNumero, AmbienteSefaz.CNPJ_FORNECEDOR, CNPJ_AUTO_PECAS, "");
                Assert.Equal(1, lcCliente.enviarNota(new DadosRequisicaoServidor { cnpj = CNPJ_AUTO_PECAS, chaveNota = AmbienteSefaz.chaveNFe(liNumero, AmbienteSefaz.CNPJ_FORNECEDOR), tipoNota = 1, situacaoNota = 1, modeloNota = 1, conteudo = lsNota }).codigo);
            }
            // DISTINCT on the key counts a note once, even if it has several XML rows.
            string lsComXML = "SELECT COUNT(DISTINCT C.CHAVE) FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO C JOIN BETHADBA.EFATENDIMENTO_NFE_XML_V2 X ON X.I_CATALOGO = C.I_CATALOGO WHERE C.CODI_EMP = ";
            // Notes 1 to 3 are the ones company 1 downloads in the office.
            string lsDaSefaz = " AND C.CHAVE IN ('" + AmbienteSefaz.chaveNFe(1, AmbienteSefaz.CNPJ_FORNECEDOR) + "', '" + AmbienteSefaz.chaveNFe(2, AmbienteSefaz.CNPJ_FORNECEDOR) + "', '" + AmbienteSefaz.chaveNFe(3, AmbienteSefaz.CNPJ_FORNECEDOR) + "')";
            // n occurrences split the text into n + 1 pieces; for example 2 marked notes give 3
            // pieces, so Length - 1 = 2.
            Func<int> marcadas = () => File.ReadAllText(Path.Combine(lsServidor, "estado.xml")).Split(new[] { "<baixada>true</baixada>" }, StringSplitOptions.None).Length - 1;

            iniciarProcessoLiberado();
            // Both conditions must hold before interrupting, otherwise the assertions below could
            // see a cycle still halfway through.
            AmbienteSefaz.esperar(() => marcadas() == 2 && contar(lsComXML + "1" + lsDaSefaz) == 3);
            ControleThreadsCW.interromperProcesso();

            Assert.Equal(2, marcadas());
            Assert.Equal(3, contar(lsComXML + "1" + lsDaSefaz));
            Assert.Equal(2, contar(lsComXML + "2"));
            // Every catalog row, of either company, must have its XML row.
            Assert.Equal(0, contar("SELECT COUNT(*) FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO C WHERE NOT EXISTS (SELECT 1 FROM BETHADBA.EFATENDIMENTO_NFE_XML_V2 X WHERE X.I_CATALOGO = C.I_CATALOGO)"));
            // All log files in the folder are joined, so a mention in any of them fails the test.
            Assert.DoesNotContain("insereProcNFeCatalogo", string.Concat(Directory.GetFiles(isPasta, "*.log").Select(File.ReadAllText)));
        }

        /// <summary>
        /// GECOMUNICADOR_WEB_PARADA_PROCESSO como o contábil a usa na atualização do banco: 1 pausa, 3 retoma. Cada pedido é
        /// atendido por um ciclo da thread de parada do processo (a do processo só olha de 30 em 30 segundos)
        /// </summary>
        [Fact]
        public void pausaPedidaPeloContabilParaAsThreadsEARetomadaAsIniciaDeNovo()
        {
            // as 9 threads do escritório, a de auto-update e a de parada do processo
            iniciarProcessoLiberado();
            // 11 = 9 office threads + auto-update + process stop.
            AmbienteSefaz.esperar(() => contarNoLog("Thread iniciada") == 11);

            // Only one row exists, which is what lets the UPDATE below go without WHERE and contar
            // read a single value.
            ioConexao.executaSQL("INSERT INTO BETHADBA.GECOMUNICADOR_WEB_PARADA_PROCESSO (CODIGO, ACAO_PROCESSO, MINUTOS_MIGRACAO) VALUES (1, 1, 0)");
            foreach (int liAcao in new[] { 1, 3 })
            {
                ioConexao.executaSQL("UPDATE BETHADBA.GECOMUNICADOR_WEB_PARADA_PROCESSO SET ACAO_PROCESSO = " + liAcao);
                // ibExecucaoUnica runs exactly one cycle, so each request is handled before the
                // next UPDATE.
                ThreadParadaProcessoCW loParada = new ThreadParadaProcessoCW(false, "") { ibExecucaoUnica = true };
                loParada.iniciarThread();
                loParada.aguardarThreadFinalizada();
                // After handling a request the cycle puts ACAO_PROCESSO back to 0.
                Assert.Equal(0, contar("SELECT ACAO_PROCESSO FROM BETHADBA.GECOMUNICADOR_WEB_PARADA_PROCESSO"));
                // pausa: as 10 threads do processo e a do ciclo terminaram; a de parada do processo continua
                if (liAcao == 1)
                    Assert.Equal(11, contarNoLog("Thread finalizada"));
            }

            // Exactly 1: only the request with action 3 resumes.
            Assert.Equal(1, contarNoLog("Versão compatível, retomando o processo..."));
            // as 10 threads do processo de novo, depois das 11 do início e das 2 dos ciclos
            AmbienteSefaz.esperar(() => contarNoLog("Thread iniciada") == 23);
            Assert.Equal(23, contarNoLog("Thread iniciada"));
            // 12 = the 11 ended by the pause + the second single-cycle thread. The restarted
            // threads are still running.
            Assert.Equal(12, contarNoLog("Thread finalizada"));
        }
    }
}
