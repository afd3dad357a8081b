/*
 * Starts and stops the service's worker threads, keeping all of their state in static fields.
 * iniciarProcesso connects to the database (a Sybase multi-connection in office mode, SQLite
 * otherwise) and loads the configuration record. In office mode it then checks the license and
 * whether another station is already running, and records situation 1. Only then does it build the
 * thread list and start it along with an auto-update thread. interromperProcesso stops the normal
 * threads, the A3 threads and the stop-monitor thread, and in office mode writes situation 0 back.
 * conectar must run before anything that uses icControleBanco, and adicionarThreads before
 * iniciarThreads.
 */
using ConexoesDBODBC;
using Servico;
using ServicoComunicadorWeb.AutoUpdate;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Cliente;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicacaoServidor.Escritorio;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio;
using ServicoComunicadorWeb.Threads;
using ServicoComunicadorWeb.WebServiceFederal;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Uteis.Comum;
using Uteis.ORM;

namespace ServicoComunicadorWeb
{
    public class ControleThreadsCW
    {
        #region Atributos

        /// <summary>
        /// Database helper built by conectar over iConexao; it stays null until a connection string
        /// is present, and every method that reads or writes process, company or configuration data
        /// goes through it.
        /// </summary>
        private static ControleBancoCW icControleBanco;

        /// <summary>
        /// Created here but set to null by interromperProcesso; adicionarThreads appends to
        /// whatever list exists and creates a new one only when it is null.
        /// </summary>
        private static List<ThreadBaseConexaoCW> iListaThreads = new List<ThreadBaseConexaoCW>();
        /// <summary>
        /// Exists only while an A3 run is in progress: iniciarProcessoA3 creates it and
        /// interromperThreadsA3 sets it back to null.
        /// </summary>
        private static List<ThreadBaseConexaoCW> iListaThreadsA3;
        /// <summary>
        /// CNPJ handed to every A3 thread; iniciarProcessoA3 sets it before adicionarThreadsA3
        /// reads it.
        /// </summary>
        private static String isCNPJA3 = "";
        /// <summary>
        /// Stop-monitor thread, created only in office mode and only when the start was not
        /// requested by that thread itself.
        /// </summary>
        private static ThreadParadaProcessoCW iThreadParadaProcesso;
        /// <summary>
        /// Assigned by adicionarThreads to the office or client variant; iniciarThreads starts it
        /// without a null check.
        /// </summary>
        private static ThreadAutoUpdate iThreadAutoUpdate;

        /// <summary>
        /// Office company list, reloaded on each call to insereOuRemoveErrosLiberacao;
        /// getQuantidadeEmpresas and getCNPJEmpresa index into it.
        /// </summary>
        private static List<DadosEFImportadorXMLBelmeLio> ilListaEmpresas;
        /// <summary>
        /// Client counterpart of ilListaEmpresas, used instead of it when
        /// DadosAplicacao.ibEscritorio is false.
        /// </summary>
        private static List<DadosEFImportadorXMLBelmeLioCliente> ilListaEmpresasCliente;

        /// <summary>
        /// Shared connection, replaced on every conectar call that has a connection string and
        /// closed by interromperProcessoParaMigracao.
        /// </summary>
        private static ConexaoBanco iConexao;
        /// <summary>
        /// Filled by carregaConfiguracaoTela only in office mode; in client mode it keeps its
        /// previous value.
        /// </summary>
        public static DadosGEConsultaWebServiceBelmeLio iDadosConfiguracao;
        /// <summary>
        /// Filled by carregaConfiguracaoTela only in client mode.
        /// </summary>
        public static DadosGEConsultaWebServiceBelmeLioCliente iDadosConfiguracaoCliente;

        /// <summary>
        /// Written in the shown code only by atualizarSituacaoProcesso: true after situation 1,
        /// false after situation 0.
        /// </summary>
        public static Boolean ibProcessoIniciado
        {
            get;
            set;
        }

        #endregion Atributos

        #region Métodos
        /// <summary>
        /// Método responsável por validar o escritório e criar as threads de execução.
        /// </summary>
        /// <returns>Retorno.</returns>
        public static Retorno iniciarProcesso(Boolean abParadaProcessoChamou = false)
        {
            String processo;
            Retorno lrRetorno;
            try
            {
                ControleLog.inserirLogTXT("Iniciar processo");
                // The Retorno of conectar is not inspected; a failure shows up as an exception
                // from the calls that follow, which the catch below turns into an error Retorno.
                conectar();
                // Must come after conectar because it reads through icControleBanco.
                carregaConfiguracaoTela();

                ControleLog.inserirLogTXT("Conectou");
                // In client mode this succeeds at once; in office mode it checks the license
                // first, then whether another station holds the process.
                lrRetorno = validarInicializacao();
                ControleLog.inserirLogTXT("Validou inicialização");
                processo = DadosAplicacao.ibModoServico ? "serviço" : "processo";

                if (lrRetorno.ibSucesso)
                {
                    if (DadosAplicacao.ibEscritorio)
                    {
                        // Only office mode has a process-situation record; writing 1 here is what
                        // verificarProcessoParado reads on a later start to decide whether the
                        // process is already running.
                        lrRetorno = atualizarSituacaoProcesso(1);
                        ControleLog.inserirLogTXT("Atualizou situação do processo");
                    }

                    if (lrRetorno.ibSucesso)
                    {
                        // Has to run first: iniciarThreads iterates iListaThreads and starts
                        // iThreadAutoUpdate, which this call creates.
                        adicionarThreads();
                        ControleLog.inserirLogTXT("Adicionou Threads");
                        // The flag is passed through so that a restart requested by the
                        // stop-monitor thread does not create a second monitor.
                        iniciarThreads(abParadaProcessoChamou);
                        ControleLog.inserirLogTXT("Iniciou Threads");
                    }
                }
            }
            catch (Exception lEx)
            {
                // Every exception on the way, including one from conectar's follow-ups, ends here,
                // so lrRetorno is assigned on all paths.
                lrRetorno = ControleLog.novoRetornoErroComLog("Erro ao iniciar processo.", lEx);
                ControleLog.inserirLogException("Erro durante execução do método iniciarProcesso(): " + lEx.Message);
            }
            return lrRetorno;
        }

        /// <summary>
        /// Runs the A3 threads for one CNPJ, one after another, each a single time, and blocks the
        /// caller until they finish or the application is no longer started. Exceptions are only
        /// logged, and the finally always stops and discards the list.
        /// </summary>
        public static void iniciarProcessoA3(String asCNPJA3)
        {
            isCNPJA3 = asCNPJA3;
            // A fresh list on every call, so threads from an earlier A3 run are never reused.
            iListaThreadsA3 = new List<ThreadBaseConexaoCW>();
            try
            {
                adicionarThreadsA3();
                iniciarThreadsA3();
            }
            catch (Exception lEx)
            {
                ControleLog.inserirLogException("Erro durante execução do método iniciarProcessoA3(): " + lEx.Message);
            }
            finally
            {
                // Runs even after an exception; interromperThreadsA3 also nulls the list, so a
                // later interromperProcesso finds nothing left to stop.
                interromperThreadsA3();
            }
        }

        /// <summary>
        /// Método responsável por criar e iniciar as threads de execução do processo.
        /// </summary>
        /// <param name="abParadaProcessoChamou">Indica se é uma requisição da thread de parada de processo.</param>
        public static void iniciarThreads(Boolean abParadaProcessoChamou = false)
        {
            // Random.Next excludes its upper bound, so the delay is 0 to 59 seconds; for example,
            // 37 means the work threads start about 37 s after this point, but only when ibIxteBex
            // is set.
            Random liRandom = new Random();
            Int32 liIntervalo = liRandom.Next(0, 60);

            // In office mode the monitor is created only on an ordinary start; when the monitor
            // itself requests the restart, the existing instance is kept.
            if (!abParadaProcessoChamou)
            {
                if (DadosAplicacao.ibEscritorio)
                {
                    iThreadParadaProcesso = new ThreadParadaProcessoCW(false, "");
                    iThreadParadaProcesso.iniciarThread();
                }
            }
            ControleLog.inserirLogTXT("Antes de aguardar intervalo DW: intervalo: " + Convert.ToString(liIntervalo) + "s, hora: " + DateTime.Now.ToString());
            if (DadosAplicacao.ibIxteBex)
            {
                ControleLog.inserirLogTXT("É ixteBex, irá aguardar.");
                // Aguardo um intervalo diferente para cada thread não chamar ao mesmo tempo, em DW.
                var lTask = Task.Run(() => aguardaIntervalo(liIntervalo));
                // Wait blocks the calling thread for the whole interval, so this call returns only
                // after the delay has elapsed.
                lTask.Wait();
            }
            ControleLog.inserirLogTXT("Depois de aguardar intervalo DW: intervalo: " + Convert.ToString(liIntervalo) + "s, hora: " + DateTime.Now.ToString());

            // Relies on adicionarThreads having filled iListaThreads; after interromperProcesso
            // the list is null until adicionarThreads runs again.
            foreach (ThreadBaseConexaoCW lThread in iListaThreads)
            {
                lThread.iniciarThread();
            }
            // The auto-update thread starts last, after all work threads.
            iThreadAutoUpdate.iniciarThread();
        }
        public static async Task aguardaIntervalo(Int32 alIntervalo)
        {
            // Converts seconds to milliseconds: 59 becomes 59000 ms.
            await Task.Delay(alIntervalo * 1000);
        }

        private static void iniciarThreadsA3()
        {
            foreach (ThreadBaseConexaoCW lThread in iListaThreadsA3)
            {
                // Set before starting, so each thread runs a single pass; aguardarThreadFinalizada
                // then makes the list strictly sequential.
                lThread.ibExecucaoUnica = true;
                lThread.iniciarThread();
                lThread.aguardarThreadFinalizada();
                // Checked after each thread; if the application stops meanwhile, the remaining
                // threads are never started and the finally in iniciarProcessoA3 cleans up.
                if (!DadosAplicacao.ibIniciado)
                    return;
            }
        }

        /// <summary>
        /// Método responsável por interromper a(s) thread(s) de execução e atualizar a situação do processo.
        /// </summary>
        /// <returns>Retorno.</returns>
        public static Retorno interromperProcesso()
        {
            Retorno ropRetorno = null;
            ControleLog.inserirLogTXT("Interromper processo");
            try
            {
                // The monitor's stop flag is not set while a database update or migration runs; in
                // that case the reference is also kept in the finally below.
                if (iThreadParadaProcesso != null)
                {
                    //Verificação realizada por existir um problema em alguns casos na migração de db onde chama o interromperProcesso após fechar a conexão.
                    if (!DadosAplicacao.ibAtualizandoDB && !DadosAplicacao.ibMigrandoDB)
                    {
                        iThreadParadaProcesso.ibPararThread = true;
                    }
                }

                // Normal threads are stopped first, then any A3 run in progress.
                interromperThreads();
                interromperThreadsA3();

                ropRetorno = new Retorno(true);
                // Kills browser subprocess processes by name, once all threads have been stopped.
                UtilsCW.matarProcesso("CefSharp.BrowserSubprocess");
            }
            catch (Exception lEx)
            {
                ropRetorno = ControleLog.novoRetornoErroComLog("Erro ao interromper processo.", lEx);
                ControleLog.inserirLogException("Erro durante execução do método interromperProcesso(): " + lEx.Message);
            }
            finally
            {
                // The finally runs on success and on error alike; in office mode, situation 0 is
                // written unless the database is being updated or there is no controller or
                // connection.
                if (DadosAplicacao.ibEscritorio)
                {
                    if (icControleBanco != null)
                    {
                        //Verificação realizada por existir um problema em alguns casos na atualização do db onde chama o interromperProcesso após fechar a conexão.
                        //E que também atualiza o Number Generator voltando com o mesmo valor de quando iniciou a atualização e causando problemas gerais
                        if (!DadosAplicacao.ibAtualizandoDB)
                        {
                            // atualizarSituacaoProcesso catches its own exceptions, so this call
                            // cannot throw out of the finally.
                            if (icControleBanco.iConexao != null)
                                atualizarSituacaoProcesso(0);
                        }
                    }
                }

                //Verificação realizada por existir um problema em alguns casos na migração de db onde chama o interromperProcesso após fechar a conexão.
                if (!DadosAplicacao.ibAtualizandoDB && !DadosAplicacao.ibMigrandoDB)
                {
                    iThreadParadaProcesso = null;
                }
                // Nulling the list makes the next adicionarThreads build a new one;
                // iThreadAutoUpdate is not cleared here but is replaced when adicionarThreads
                // runs.
                iListaThreads = null;
            }
            return ropRetorno;
        }

        /// <summary>
        /// Método responsável por interromper a(s) thread(s) de execução.
        /// </summary>
        public static void interromperThreads()
        {
            ControleLog.inserirLogTXT("Interromper threads");
            // Tolerates a null list, as left by interromperProcesso, and skips null entries.
            if (iListaThreads != null)
            {
                foreach (ThreadBaseConexaoCW lThread in iListaThreads)
                {
                    if (lThread != null)
                    {
                        // Threads are stopped and awaited one at a time, in list order, so the
                        // total wait is the sum of each thread's shutdown.
                        lThread.pararThreadAguardarFinalizacao();
                    }
                }
            }

            if (iThreadAutoUpdate != null)
            {
                // The auto-update thread is stopped after the work threads, the reverse of the
                // start order.
                iThreadAutoUpdate.pararThreadAguardarFinalizacao();
            }
        }

        /// <summary>
        /// Método responsável por interromper a(s) thread(s) de execução.
        /// </summary>
        private static void interromperThreadsA3()
        {
            // Does nothing when no A3 run is active, so the repeated calls from iniciarProcessoA3
            // and interromperProcesso are harmless.
            if (iListaThreadsA3 != null)
            {
                ControleLog.inserirLogTXT("Interromper threads A3");
                foreach (ThreadBaseConexaoCW lThread in iListaThreadsA3)
                {
                    if (lThread != null)
                    {
                        lThread.pararThreadAguardarFinalizacao();
                    }
                }
                iListaThreadsA3 = null;
            }
        }

        /// <summary>
        /// Método responsável por criar as threads de execução.
        /// </summary>
        public static void adicionarThreads()
        {
            // Appends to an existing list, so calling this twice without interromperProcesso in
            // between leaves both sets of threads in the list.
            if (iListaThreads == null)
                iListaThreads = new List<ThreadBaseConexaoCW>();

            // Serviço download NF-e entradas.
            if (!DadosAplicacao.ibIxteBex)
            {
                //Verifica se Deseja baixar notas
                if (ControleINI.isBaixarNotas())
                {
                    iListaThreads.Add(new ThreadDownloadEntradasWebServiceFederal(false, ""));
                    // Serviço download NF-e saídas.
                    iListaThreads.Add(new ThreadDownloadSaidasWebServiceFederal(false, ""));
                }

                //Verificar se Deseja Manifestar notas
                if (ControleINI.isManifestarNotas())
                {
                    // Serviço manifestação NF-e.
                    iListaThreads.Add(new ThreadManifestacaoWebServiceFederal(false, ""));
                }

                //Cte é apenas download
                //Serviço download CTe Entrada
                iListaThreads.Add(new ThreadDownloadCTeEntradaWebServiceFederal(false, ""));
                //Serviço download CTe Saida
                iListaThreads.Add(new ThreadDownloadCTeSaidaWebServiceFederal(false, ""));
            }

            // Serviço de envio box NF-e entradas.
            iListaThreads.Add(new ThreadEnvioBoxeEntradasWebServiceFederal(false, ""));
            // Serviço de envio box devoluções NF-e saídas.
            iListaThreads.Add(new ThreadEnvioBoxeSaidasWebServiceFederal(false, ""));

            // The office side adds alive and router threads and the office auto-update; the client
            // side adds its own router, XML deletion and the client auto-update.
            if (DadosAplicacao.ibEscritorio)
            {
                iListaThreads.Add(new ThreadAliveEscritorio("Thread de Alive do Escritório", 7));
                iListaThreads.Add(new ThreadRoteadorEscritorio("Thread Roteador do Escritório", 6));
                iThreadAutoUpdate = new ThreadAUEscritorio();
            }
            else
            {
                iListaThreads.Add(new ThreadRoteadorCliente("Thread Roteador do Cliente", 9));
                // Serviço de exclusão de XML.
                iListaThreads.Add(new ThreadExclusaoXMLWebServiceFederal(false, ""));
                iThreadAutoUpdate = new ThreadAUCliente();
            }
        }

        /// <summary>
        /// Método responsável por criar as threads de execução A3.
        /// </summary>
        private static void adicionarThreadsA3()
        {
            if (iListaThreadsA3 == null)
                iListaThreadsA3 = new List<ThreadBaseConexaoCW>();

            // Serviço download NF-e entradas.
            //Verifica se Deseja baixar notas
            if (ControleINI.isBaixarNotas())
            {
                iListaThreadsA3.Add(new ThreadDownloadEntradasWebServiceFederal(true, isCNPJA3));
                iListaThreadsA3.Add(new ThreadDownloadSaidasWebServiceFederal(true, isCNPJA3));
            }
            //Verificar se Deseja Manifestar notas
            if (ControleINI.isManifestarNotas())
            {
                iListaThreadsA3.Add(new ThreadManifestacaoWebServiceFederal(true, isCNPJA3));
            }
            if (ControleINI.isBaixarNotas())
                iListaThreadsA3.Add(new ThreadDownloadEntradasWebServiceFederal(true, isCNPJA3));
            //Serviço download CTe Entrada
            iListaThreadsA3.Add(new ThreadDownloadCTeEntradaWebServiceFederal(true, isCNPJA3));
            //Serviço download CTe Saida
            iListaThreadsA3.Add(new ThreadDownloadCTeSaidaWebServiceFederal(true, isCNPJA3));

            // Serviço de envio box NF-e entradas.
            iListaThreadsA3.Add(new ThreadEnvioBoxeEntradasWebServiceFederal(true, isCNPJA3));
            // Serviço de envio box devoluções NF-e saídas.
            iListaThreadsA3.Add(new ThreadEnvioBoxeSaidasWebServiceFederal(true, isCNPJA3));

            // XML deletion is added only in client mode; the A3 list never gets alive, router or
            // auto-update threads.
            if (!DadosAplicacao.ibEscritorio)
            {
                // Serviço de exclusão de XML.
                iListaThreadsA3.Add(new ThreadExclusaoXMLWebServiceFederal(true, isCNPJA3));
            }
        }

        /// <summary>
        /// Método responsável por atualizar a situação do processo.
        /// Só tem Registro para o lado do Escritório.
        /// </summary>
        /// <param name="aiSituacaoProcesso">Código da situação do processo.</param>
        /// <returns>Retorno.</returns>
        private static Retorno atualizarSituacaoProcesso(Int32 aiSituacaoProcesso)
        {
            Retorno lrRetorno = new Retorno();
            try
            {
                // A missing record is replaced by a new empty one, so the first start still saves
                // a situation.
                Banco.DadosProcesso ldDadosProcesso = icControleBanco.getDadosProcesso();

                if (ldDadosProcesso == null)
                {
                    ldDadosProcesso = new Banco.DadosProcesso();
                }

                //Para manter o número geral igual ao do BDE e a última coluna do serviço igual, pois as queries da versão do BDE foram copiadas
                if (!DadosAplicacao.ibMigrandoDB)
                {
                    ldDadosProcesso.situacaoProcesso = aiSituacaoProcesso;
                    icControleBanco.salvarDadosProcesso(ldDadosProcesso);
                }

                lrRetorno.ibSucesso = true;
                // Only codes 1 and 0 change ibProcessoIniciado; any other code leaves it as it
                // was.
                switch (aiSituacaoProcesso)
                {
                    case 1: ibProcessoIniciado = true; break;
                    case 0: ibProcessoIniciado = false; break;
                }
            }
            catch (Exception lEx)
            {
                // On an exception the flag is left unchanged and the error is returned rather than
                // thrown.
                lrRetorno = ControleLog.novoRetornoErroComLog("Erro ao atualizar a situação do processo.", lEx);
                ControleLog.inserirLogException("Erro durante execução do método atualizarSituacaoProcesso(): " + lEx.Message);
            }
            return lrRetorno;
        }

        public static Retorno validarInicializacao()
        {
            Retorno lrRetorno = null;
            // Client mode never checks the license or other stations here; in office mode the
            // second check runs only if the first succeeds.
            if (!DadosAplicacao.ibEscritorio)
            {
                lrRetorno = new Retorno(true);
                return lrRetorno;
            }
            lrRetorno = verificarEscritorioLiberado();

            if (lrRetorno.ibSucesso)
            {
                lrRetorno = verificarProcessoParado();
            }
            return lrRetorno;
        }

        /// <summary>
        /// Método responsável por obter o número de série do escritório e verifica se o mesmo está liberado para importação.
        /// </summary>
        /// <returns>Retorno.</returns>
        public static Retorno verificarEscritorioLiberado()
        {
            Retorno lrRetorno;
            DadosRetorno ldDadosRetorno;
            if (DadosAplicacao.ibEscritorio)
            {
                // The cast requires the Sybase multi-connection that conectar creates in office
                // mode; the serial number comes back as the Retorno message text.
                ConsultasSybase lConsultas = new ConsultasSybase((MultiConexaoSybase) icControleBanco.iConexao);
                lrRetorno = lConsultas.getNumeroSerie();
            }
            else
            {
                lrRetorno = new Retorno(true);
            }

            if (lrRetorno.ibSucesso)
            {
                if (DadosAplicacao.ibEscritorio)
                {
                    ControleComunicacaoEscritorio lControle = new ControleComunicacaoEscritorio()
                    {
                        ilNumeroSerie = Convert.ToInt64(lrRetorno.isMensagemRetorno)
                    };
                    ldDadosRetorno = lControle.verificarSituacaoEscritorio();
                }
                else
                {
                    ControleComunicacaoCliente lControle = new ControleComunicacaoCliente(icControleBanco);
                    ldDadosRetorno = lControle.verificarSituacaoEscritorio();
                }

                // Success is reset and restored only by code 1; codes other than -8, -7, -3 and 1
                // fail with whatever message the Retorno already carried.
                lrRetorno.ibSucesso = false;
                switch (ldDadosRetorno.codigo)
                {
                    case -8:
                        {
                            lrRetorno.isMensagemRetorno = "Nenhum Escritório encontrado para o número de série. Favor entrar em contato com o departamento de suporte.";
                            break;
                        }
                    case -7:
                        {
                            lrRetorno.isMensagemRetorno = "Escritório com restrição no contrato. Favor entrar em contato com o departamento de suporte.";
                            break;
                        }
                    case -3:
                        {
                            lrRetorno.isMensagemRetorno = "Não foi possí\u00ADvel estabelecer uma comunicação com os servidores. Verifique sua conexão de internet e configuração de Proxy.";
                            break;
                        }
                    case 1:
                        {
                            lrRetorno.ibSucesso = true;
                            break;
                        }
                }
                // The company error rows are updated whatever the code, before the license flag is
                // set.
                insereOuRemoveErrosLiberacao(ldDadosRetorno.codigo);
                // The flag compares against DadosRetorno.RETORNO_SUCESSO rather than a literal,
                // while ibSucesso above depends on the literal case 1.
                Aplicacao.ibLicencaConcedida = ldDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO;
            }
            return lrRetorno;
        }

        /// <summary>
        /// For each company: code -3 inserts error type -1 (no internet). Any other code removes
        /// type -1, then code 1 removes type -3 and any other code inserts type -3. For example, -7
        /// removes the -1 row and inserts a -3 row.
        /// </summary>
        private static void insereOuRemoveErrosLiberacao(Int32 aiEscritorioLiberado)
        {
            ErrosCW lcErros = new ErrosCW(icControleBanco.iConexao);

            Boolean licontinua;

            if (aiEscritorioLiberado == 1)
                licontinua = true;
            else
                licontinua = false;
            String lsCNPJEmpresa;
            if (DadosAplicacao.ibEscritorio)
            {
                // The company list for the current mode is reloaded on every call; client mode
                // passes the empty clause montaSQLEmpresas returns for it.
                ilListaEmpresas = icControleBanco.getListaDadosEFimportadorXMLBelmeLio(montaSQLEmpresas());
            }
            else
            {
                ilListaEmpresasCliente = icControleBanco.getListaDadosEFImportadorXMLBelmeLioCliente(montaSQLEmpresas());
            }
            // getQuantidadeEmpresas reads the list loaded just above, so the count matches the
            // indexes getCNPJEmpresa uses.
            for (Int32 i = 0; i < getQuantidadeEmpresas(); i++)
            {
                lsCNPJEmpresa = getCNPJEmpresa(i);

                if (aiEscritorioLiberado == -3)
                {
                    lcErros.insereErrosComunicacao(lsCNPJEmpresa, -1, "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.");
                }
                else
                {
                    //Remove erros conexão
                    lcErros.removeErrosComunicacao(-1, lsCNPJEmpresa);

                    if (licontinua== true)
                    {
                        lcErros.removeErrosComunicacao(-3, lsCNPJEmpresa);
                    }
                    else
                    {
                        lcErros.insereErrosComunicacao(lsCNPJEmpresa, -3, "Este número de série não está apto a usar a ferramenta de download de NF-e. Favor entrar em contato com o Departamento de Suporte.");
                    }                    
                }
            }
        }

        /// <summary>
        /// Depends on insereOuRemoveErrosLiberacao having loaded the list for the current mode; the
        /// other mode's list may be null.
        /// </summary>
        private static Int32 getQuantidadeEmpresas()
        {
            Int32 liQuantidade;
            if (DadosAplicacao.ibEscritorio)
            {
                liQuantidade = ilListaEmpresas.Count;
            }
            else
            {
                liQuantidade = ilListaEmpresasCliente.Count;
            }

            return liQuantidade;
        }

        private static String getCNPJEmpresa(Int32 aiIndex)
        {
            String lsCNPJ;

            if (DadosAplicacao.ibEscritorio)
            {
                // In office mode each CNPJ costs one extra GEEMPRE query, using the company code
                // concatenated into the WHERE clause; in client mode the CNPJ is read straight
                // from the loaded row.
                DadosGEEmpre lGeEmpre = icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + ilListaEmpresas[aiIndex].codiEmp);
                lsCNPJ = lGeEmpre.cgceEmp;
            }
            else
            {
                lsCNPJ = ilListaEmpresasCliente[aiIndex].cnpj;
            }

            return lsCNPJ;
        }

        private static String montaSQLEmpresas()
        {
            String lsWhere = "";
            if (DadosAplicacao.ibEscritorio)
            {
                // Selects companies that import through the web service, use no A3 certificate for
                // entries or exits, have download location 'E', and whose GEEMPRE status is not
                // 'I', ordered by company code; the clause opens with the alias X used in its
                // conditions.
                lsWhere = "AS X " +
                          "WHERE X.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' " +
                          "AND X.CERTIFICADO_DIGITAL_A3 = 'N' " +
                          "AND X.CERTIFICADO_DIGITAL_A3_SAIDA = 'N' " +
                          "AND X.LOCAL_DOWNLOAD_XML = 'E' " +
                          "AND (SELECT G.STAT_EMP FROM BETHADBA.GEEMPRE G WHERE X.CODI_EMP = G.CODI_EMP) <> 'I' " +
                          "ORDER BY X.CODI_EMP";
            }

            return lsWhere;
        }

        /// <summary>
        /// Método responsável por criar a conexão com o banco de dados.
        /// </summary>
        /// <returns></returns>
        public static Retorno conectar()
        {
            Retorno lrRetorno = new Retorno();
            try
            {
                // With an empty connection string nothing is created and no error is reported, so
                // iConexao and icControleBanco keep their previous values.
                if (!String.IsNullOrEmpty(DadosAplicacao.isConexao))
                {
                    if (DadosAplicacao.ibEscritorio)
                    {
                        // Office mode uses a Sybase multi-connection; client mode uses SQLite;
                        // both are built from DadosAplicacao.isConexao.
                        iConexao = new MultiConexaoSybase(DadosAplicacao.isConexao, "USUARIO_BELMELIO", "", "Conexão do Controle da aplicação de Serviço do Comunicador Web Escritório");
                    }
                    else
                    {
                        iConexao = new global::ServicoComunicadorWeb.BancoCW.ConexaoSQLite(DadosAplicacao.isConexao);
                    }

                    iConexao.conectar();

                    if (DadosAplicacao.ibEscritorio)
                    {
                        // Authentication runs only in office mode, after connecting and before the
                        // controller is built over the connection.
                        ControleAuthentication lAuth = new ControleAuthentication();
                        lAuth.Authentication(iConexao);
                    }

                    // The controller is replaced on every successful call, so methods pick up the
                    // newest connection.
                    icControleBanco = new ControleBancoCW(iConexao);
                }
            }
            catch (Exception lEx)
            {
                lrRetorno = ControleLog.novoRetornoErroComLog("Erro ao conectar serviço", lEx);
                ControleLog.inserirLogException("ControleThreads.cs" + " - Erro durante execução do método " +
                    "conectar()" + ": " + lEx.Message);
            }
            return lrRetorno;
        }

        /// <summary>
        /// Método responsável por carregar as configurações da tela.
        /// </summary>
        private static void carregaConfiguracaoTela()
        {
            // Only the field for the current mode is filled; an exception from the query
            // propagates to iniciarProcesso.
            if (DadosAplicacao.ibEscritorio)
            {
                iDadosConfiguracao = icControleBanco.getDadosGEConsultaWebServiceBelmeLio();
            }
            else
            {
                iDadosConfiguracaoCliente = icControleBanco.getDadosGEConsultaWebServiceBelmeLioCliente();
            }
        }

        /// <summary>
        /// Método responsável por verificar se existe outra estação processando as notas.
        /// </summary>
        /// <returns></returns>
        private static Retorno verificarProcessoParado()
        {
            Retorno lrRetorno = new Retorno();
            try
            {
                Banco.DadosProcesso ldDados = icControleBanco.getDadosProcesso();
                if (ldDados != null)
                {
                    // Start is allowed when the recorded situation is 0 or the last alive time is
                    // more than one minute old. For example, with situation 1 and alive at
                    // 10:00:00, a start at 10:00:45 is refused and one at 10:01:01 is allowed.
                    if (ldDados.situacaoProcesso == 0 || ldDados.dataHoraAlive.AddMinutes(1) < DateTime.Now)
                    {
                        lrRetorno.ibSucesso = true;
                    }
                    else
                    {
                        lrRetorno = ControleLog.novoRetornoErroComLog("Não é possível iniciar pois o processo de importação já está sendo executado em outra estação.");
                    }
                }
                else
                {
                    // With no record at all, no other station is treated as running.
                    lrRetorno.ibSucesso = true;
                }
            }
            catch (Exception lEx)
            {
                lrRetorno = ControleLog.novoRetornoErroComLog(lEx);
                ControleLog.inserirLogException("Erro durante execução do método verificarProcessoParado(): " + lEx.Message);
            }

            return lrRetorno;
        }

        public static Retorno interromperProcessoParaMigracao()
        {
            Retorno lrRetorno = null;

            // Outside a migration nothing happens and null is returned, so callers must handle a
            // null Retorno.
            if (DadosAplicacao.ibMigrandoDB)
            {
                // With ibMigrandoDB set, interromperProcesso leaves the monitor thread running and
                // referenced, and atualizarSituacaoProcesso skips saving, so the connection is
                // closed only after those steps.
                interromperProcesso();
                iConexao.desconectar();
                lrRetorno = new Retorno(true);
            }

            return lrRetorno;
        }

        #endregion Métodos
    }
}
