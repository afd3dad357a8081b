using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ServicoComunicadorWeb;
using ConexoesDBODBC;
using Comunicador = ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWebBanco = ServicoComunicadorWeb.BancoComunicadorWeb;
using Uteis;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using Uteis.ORM;

namespace ServicoComunicadorWeb
{
    /// <summary>
    /// Classe responsável pela inicialização e controle de todos os Threads que fazem parte do serviço do Comunicador Web.
    /// </summary>
    public class ControleThreadsCW
    {
        private static bool cbAguardarThread;
        #region Atributos

        private static List<Uteis.Comum.ThreadBaseConexaoCW> iListaThreads = new List<Uteis.Comum.ThreadBaseConexaoCW>();
        private static List<Uteis.Comum.ThreadBaseConexaoCW> iListaThreadsA3;
        private static ThreadParadaProcesso iThreadParadaProcesso;
        private static ThreadAutoUpdate iThreadAutoUpdate;

        private static List<DadosEFImportadorXMLBelmeLio> ilListaEmpresas;
        private static List<DadosEFImportadorXMLBelmeLioCliente> ilListaEmpresasCliente;
        private static ConexaoBanco iConexao;
        private static string isCNPJA3 = "";

        public static DadosGEConsultaWebServiceBelmeLio iDadosConfiguracao;
        public static DadosGEConsultaWebServiceBelmeLioCliente iDadosConfiguracaoCliente;
        private static ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW icControleBanco;

        #endregion

        public static bool AguardarThread
        {
            get { return cbAguardarThread; }
            set { cbAguardarThread = value; }
        }

        /// <summary>
        /// Inicia os processos principais do Serviço Comunicador Web.
        /// </summary>
        /// <param name="abParadaProcessoChamou"></param>
        /// <returns>Retorno mostrando se deu certo ou não e caso não tenha dado certo a mensagem retornada em Retorno.cs.</returns>
        public static Uteis.Comum.Retorno iniciarProcesso(bool abParadaProcessoChamou = false)
        {
            Uteis.Comum.Retorno lcRetorno;

            try
            {
                Auxiliar.Log("Iniciar processo");
                conectar();
                carregaConfiguracaoTela();
                Auxiliar.Log("Conectou");
                lcRetorno = validarInicializacao();
                Auxiliar.Log("Validou inicialização");
                Configuracoes.recarregarArquivo();
                if (lcRetorno.ibSucesso)
                {
                    if (Configuracoes.EscritorioDominio)
                    {
                        lcRetorno = atualizarSituacaoProcesso(1);
                        Auxiliar.Log("Atualizou situação do processo");
                    }

                    if (lcRetorno.ibSucesso)
                    {
                        adicionarThreads();
                        Auxiliar.Log("Adicionou Threads");
                        iniciarThreads(abParadaProcessoChamou);
                        Auxiliar.Log("Iniciou Threads");
                    }
                }
            }
            catch (Exception e)
            {
                lcRetorno = Auxiliar.retornoErroException("", e);
                Auxiliar.LogErro("Erro durante execução do método iniciarProcesso(): " + e.Message);
            }
            return lcRetorno;
        }

        /// <summary>
        /// Inicia os processos principais do Serviço Comunicador Web.
        /// </summary>
        public static void iniciarProcessoA3(string asCNPJA3)
        {
            isCNPJA3 = asCNPJA3;
            iListaThreadsA3 = new List<Uteis.Comum.ThreadBaseConexaoCW>();

            try
            {
                adicionarThreadsA3();
                iniciarThreadsA3();

            }
            catch (Exception e)
            {
                Auxiliar.LogErro("Erro durante execução do método iniciarProcessoA3(): " + e.Message);
            }
            finally
            {
                interromperThreadsA3();
            }
        }

        /// <summary>
        /// Inicia todas as threads que estão na lista iListaThreads.
        /// </summary>
        /// <param name="abParadaProcessoChamou"></param>
        public static void iniciarThreads(bool abParadaProcessoChamou = false)
        {
            System.Random lcRandom = new System.Random();
            int liRandom = lcRandom.Next(0, 60);

            if (!abParadaProcessoChamou && Configuracoes.EscritorioDominio)
            {
                iThreadParadaProcesso = new ThreadParadaProcesso(false, "");
                iThreadParadaProcesso.iniciarThread();
            }

            Auxiliar.Log("Antes de aguardar intervalo DW: intervalo: " + Convert.ToString(liRandom) + "s, hora: " + DateTime.Now.ToString());

            //no início da execução, aplica um intervalo, evitando que o IxteBex seja impactado com
            //várias execuções ao mesmo tempo
            if (Configuracoes.BuscarProcessosRemotamente())
            {
                Auxiliar.Log("É ixteBex, irá aguardar.");
                System.Threading.Tasks.Task.Run(() => aguardaIntervalo(liRandom)).Wait();
            }

            Auxiliar.Log("Depois de aguardar intervalo DW: intervalo: " + Convert.ToString(liRandom) + "s, hora: " + DateTime.Now.ToString());

            foreach (Uteis.Comum.ThreadBaseConexaoCW lcThread in iListaThreads)
            {
                lcThread.iniciarThread();
            }
        }

        public static async System.Threading.Tasks.Task aguardaIntervalo(int alIntervalo)
        {
            await System.Threading.Tasks.Task.Delay(alIntervalo * 1000);
        }

        /// <summary>
        /// Inicia todas as threads que estão na lista iListaThreadsA3.
        /// Aguarda cada uma finalizar antes de iniciar a próxima.
        /// </summary>
        private static void iniciarThreadsA3()
        {
            foreach (Uteis.Comum.ThreadBaseConexaoCW lcClasseThreadBase in iListaThreadsA3)
            {
                Uteis.Comum.ThreadBase lcThread = lcClasseThreadBase as Uteis.Comum.ThreadBase;
                lcThread.ibExecucaoUnica = true;
                lcThread.iniciarThread();

                lcThread.aguardarThreadFinalizada();
                if (!Configuracoes.ServicoEmExecucao())
                    return;
            }
        }

        /// <summary>
        /// Interrompe os principais processsamentos que eram feitos pelas Threads.
        /// </summary>
        /// <returns>Retorno.cs que informa se deu certo ou algo de errado.</returns>
        public static Uteis.Comum.Retorno interromperProcesso()
        {
            Uteis.Comum.Retorno lcRetorno = null;
            Auxiliar.Log("Interromper processo");

            try
            {
                if (iThreadParadaProcesso != null)
                    if (!Configuracoes.ExecucaoWeb() && !Configuracoes.CNFeWebClient
                        || Configuracoes.ExecucaoWeb() && Configuracoes.BuscarProcessosRemotamente())
                        iThreadParadaProcesso.ibPararThread = true;

                interromperThreads();
                interromperThreadsA3();

                lcRetorno = new Uteis.Comum.Retorno(true);
            }
            catch (Exception e)
            {
                lcRetorno = Auxiliar.retornoErroException("", e);
                Auxiliar.LogErro("Erro durante execução do método interromperProcesso(): " + e.Message);
            }
            finally
            {
                if (Configuracoes.EscritorioDominio && icControleBanco != null)
                {
                    if (!Configuracoes.ExecucaoWeb())
                    {
                        if (icControleBanco.iConexao != null)
                        {
                            atualizarSituacaoProcesso(0);
                        }
                    }
                    else if (Configuracoes.BuscarProcessosRemotamente() && Configuracoes.ExecucaoWeb() && icControleBanco.iConexao != null)
                    {
                        Auxiliar.Log($"DW - ControleThreadsCW - interromperProcesso - atualiza situação do processo para o contábil prosseguir com a atualização.. etapa 4/4");
                        atualizarSituacaoProcesso(0);
                    }
                }

                if (!Configuracoes.ExecucaoWeb() && !Configuracoes.CNFeWebClient)
                    iThreadParadaProcesso = null;
                iListaThreads = null;
            }

            return lcRetorno;
        }

        /// <summary>
        /// Interrompe as threads que estão na lista iListaThreads.
        /// </summary>
        public static void interromperThreads()
        {
            Auxiliar.Log("Interromper threads");
            if (iListaThreads != null)
            {
                foreach (Uteis.Comum.ThreadBaseConexaoCW lcThread in iListaThreads)
                {
                    if (null != lcThread)
                    {
                        lcThread.pararThreadAguardarFinalizacao();
                    }
                }

                iListaThreads.Clear();
            }

            if (iThreadAutoUpdate != null)
            {
                iThreadAutoUpdate.pararThreadAguardarFinalizacao();
            }
        }

        /// <summary>
        /// Interrompe as threads que estão na lista iListaThreadsA3.
        /// </summary>
        private static void interromperThreadsA3()
        {
            if (iListaThreadsA3 != null)
            {
                Auxiliar.Log("Interromper threads A3");
                foreach (Uteis.Comum.ThreadBaseConexaoCW lcThread in iListaThreadsA3)
                {
                    if (null != lcThread)
                    {
                        lcThread.pararThreadAguardarFinalizacao();
                    }
                }

                iListaThreadsA3 = null;
            }
        }

        /// <summary>
        /// Instancia as threads em uma lista iListaThreads.
        /// </summary>
        public static void adicionarThreads()
        {
            if (iListaThreads == null)
            {
                iListaThreads = new List<Uteis.Comum.ThreadBaseConexaoCW>();
            }

            if (iListaThreads.Count > 0) return;

            if (!Configuracoes.BuscarProcessosRemotamente())
            {
                if (Modulos.isModuloCTeAtivo())
                {
                    iListaThreads.Add(new ThreadXMLCte(false, ""));
                    iListaThreads.Add(new ThreadXMLEventosCte(false, ""));
                }

                if (Modulos.isModuloNFeEspcAtivo())
                {
                    iListaThreads.Add(new ThreadXMLNFeEspc(false, ""));
                }

                iListaThreads.Add(new ThreadXMLNFe(false, ""));
                iListaThreads.Add(new ThreadXMLEventosNfe(false, ""));
                iListaThreads.Add(new ThreadXMLCCe(false, ""));
                iListaThreads.Add(new ThreadXMLNFCom(false, ""));
                iListaThreads.Add(new ThreadXMLServicosBascula(false, ""));
            }

            iListaThreads.Add(new ThreadProximoNSU(false, ""));
            iListaThreads.Add(new ThreadProximoNSUCTe(false, ""));

            if (Configuracoes.EscritorioDominio)
            {
                iListaThreads.Add(new ThreadAliveEscritorio("Thread de Alive do Escritório", 7));
                iListaThreads.Add(new ThreadRoteadorEscritorio("Thread Roteador do Escritório", 6));
            }
            else
            {
                iListaThreads.Add(new ThreadRoteadorCliente("Thread Roteador do Cliente", 9));
                iListaThreads.Add(new ThreadXMLFilhosImportarLoteCTe(false, ""));
            }
        }

        /// <summary>
        /// Instancia as threads em uma lista iListaThreadsA3.
        /// </summary>
        private static void adicionarThreadsA3()
        {
            if (iListaThreadsA3 == null)
            {
                iListaThreadsA3 = new List<Uteis.Comum.ThreadBaseConexaoCW>();
            }

            if (Modulos.isModuloCTeAtivo())
            {
                iListaThreadsA3.Add(new ThreadXMLCte(true, isCNPJA3));
                iListaThreadsA3.Add(new ThreadXMLEventosCte(true, isCNPJA3));
            }

            if (Modulos.isModuloNFeEspcAtivo())
            {
                iListaThreadsA3.Add(new ThreadXMLNFeEspc(true, isCNPJA3));
            }

            iListaThreadsA3.Add(new ThreadXMLNFe(true, isCNPJA3));
            iListaThreadsA3.Add(new ThreadXMLEventosNfe(true, isCNPJA3));
            iListaThreadsA3.Add(new ThreadXMLCCe(true, isCNPJA3));

            if (!Configuracoes.EscritorioDominio)
            {
                iListaThreadsA3.Add(new ThreadXMLFilhosImportarLoteCTe(true, isCNPJA3));
            }
        }

        /// <summary>
        /// Grava/atualiza o registro na tabela contendo os dados de controle solicitado no parâmetro.
        /// </summary>
        /// <param name="aiSituacaoProcesso">Código de controle que informa o tipo da atualização à ser efetuada.</param>
        /// <returns>Retorno do processo.</returns>
        private static Uteis.Comum.Retorno atualizarSituacaoProcesso(int aiSituacaoProcesso)
        {
            Uteis.Comum.Retorno lcRetorno = new Uteis.Comum.Retorno();
            try
            {
                ServicoComunicadorWeb.Banco.DadosProcesso lcDadosProcesso = icControleBanco.getDadosProcesso();
                if (lcDadosProcesso == null)
                    lcDadosProcesso = new Banco.DadosProcesso();

                if (!Configuracoes.CNFeWebClient)
                {
                    lcDadosProcesso.situacaoProcesso = aiSituacaoProcesso;
                    icControleBanco.salvarDadosProcesso(lcDadosProcesso);
                }
                lcRetorno.ibSucesso = true;

                switch (aiSituacaoProcesso)
                {
                    case 0:
                        AguardarThread = false;
                        break;
                    case 1:
                        AguardarThread = true;
                        break;
                }
            }
            catch (Exception e)
            {
                lcRetorno = Auxiliar.retornoErroException("", e);
                Auxiliar.LogErro("Erro durante execução do método atualizarSituacaoProcesso(): " + e.Message);
            }
            return lcRetorno;
        }

        /// <summary>
        /// Faz todas as validações referente a liberação do serviço do comunicador web.
        /// </summary>
        /// <returns>Retorno mostrando se deu certo ou não e caso não tenha dado certo a mensagem retornada em Retorno.cs</returns>
        public static Uteis.Comum.Retorno validarInicializacao()
        {
            Uteis.Comum.Retorno lcRetorno = null;
            if (!Configuracoes.EscritorioDominio)
            {
                lcRetorno = new Uteis.Comum.Retorno(true);
                return lcRetorno;
            }

            lcRetorno = verificarEscritorioLiberado();
            if (lcRetorno.ibSucesso)
            {
                lcRetorno = verificarProcessoParado();
            }

            return lcRetorno;
        }

        /// <summary>
        /// Verifica se o escritório de contabilidade está liberado ou não para usar o comunicador web. 
        /// Caso o escritório não esteja liberado os registros das empresas serão atualizados com códigos para informar a falta de liberação do escritório e exibir um aviso ao usuário.
        /// Caso o escritório esteja liberado os registros das empresas que tiverem sido marcadas com flags para informar a falta de liberação do escritório serão removidos.
        /// </summary>
        /// <returns>Retorno mostrando se deu certo ou não para acessar o servidor de liberação do Comunicador Web e caso não tenha dado certo a mensagem retornada em Retorno.cs</returns>
        public static Uteis.Comum.Retorno verificarEscritorioLiberado()
        {
            Uteis.Comum.Retorno lcRetorno;
            if (Configuracoes.EscritorioDominio)
            {
                lcRetorno = new ConsultasSybase((MultiConexaoSybase)icControleBanco.iConexao).getNumeroSerie();
            }
            else
            {
                lcRetorno = new Uteis.Comum.Retorno(true);
            }
            if (lcRetorno.ibSucesso)
            {
                DadosRetorno lcRetornoLiberacao;

                if (Configuracoes.EscritorioDominio)
                {
                    ConsultasEscritorio lcConsultasEscritorio = new ConsultasEscritorio();
                    lcConsultasEscritorio.setNumeroSerie(Convert.ToInt64(lcRetorno.isMensagemRetorno));
                    lcRetornoLiberacao = lcConsultasEscritorio.isLiberadoEscritorioContabil();
                }
                else
                {
                    LiberacaoClienteCW lLiberacaoCliente = new LiberacaoClienteCW(icControleBanco);
                    lcRetornoLiberacao = lLiberacaoCliente.isLiberacao();
                }

                switch (lcRetornoLiberacao.codigo)
                {
                    case -8:
                        lcRetorno.isMensagemRetorno = "Nenhum Escritório encontrado para o número de série. Favor entrar em contato com o departamento de suporte.";
                        break;
                    case -7:
                        lcRetorno.isMensagemRetorno = "Escritório com restrição no contrato. Favor entrar em contato com o departamento de suporte.";
                        break;
                    case -3:
                        lcRetorno.isMensagemRetorno = "Não foi possí\u00ADvel estabelecer uma comunicação com os servidores. Verifique sua conexão de internet e configuração de Proxy.";
                        break;
                    case 1:
                        lcRetorno.ibSucesso = true;
                        break;
                }
                insereOuRemoveErrosLiberacao(lcRetornoLiberacao.codigo);
            }

            return lcRetorno;
        }

        /// <summary>
        /// Atualiza os registros na tabela GEEMPRE que foram cadastrados usando o Comunicador Web, informando os casos de erros que ocorreram por falta de liberação por exemplo.
        /// </summary>
        /// <param name="aiEscritorioLiberado">Código de controle do escritório.</param>
        private static void insereOuRemoveErrosLiberacao(int aiEscritorioLiberado)
        {
            ErrosCW lcErrosCW = new ErrosCW(icControleBanco.iConexao);

            bool lbEscritorioLiberado;
            if (aiEscritorioLiberado == 1)
            {
                lbEscritorioLiberado = true;
            }
            else
            {
                lbEscritorioLiberado = false;
            }


            if (Configuracoes.EscritorioDominio)
            {
                ilListaEmpresas = icControleBanco.getListaDadosEFimportadorXMLBelmeLio(montaSQLEmpresas());
            }
            else
            {
                ilListaEmpresasCliente = icControleBanco.getListaDadosEFImportadorXMLBelmeLioCliente(montaSQLEmpresas());
            }
            for (int i = 0; i < getQuantidadeEmpresas(); i++)
            {
                string lsCNPJEmpresa = getCNPJEmpresa(i);

                if (aiEscritorioLiberado == -3)
                {
                    lcErrosCW.insereErrosComunicacao(lsCNPJEmpresa, -1, "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.");
                }
                else
                {
                    lcErrosCW.removeErrosComunicacao(-1, lsCNPJEmpresa);
                    if (lbEscritorioLiberado)
                    {
                        lcErrosCW.removeErrosComunicacao(-3, lsCNPJEmpresa);
                    }
                    else
                    {
                        lcErrosCW.insereErrosComunicacao(lsCNPJEmpresa, -3, "Este número de série não está apto a usar a ferramenta de download de NF-e. Favor entrar em contato com o Departamento de Suporte.");
                    }
                }
            }
        }

        /// <summary>
        /// Recupera a quantidade de empresas contidas nas lists "ilListaEmpresas" de acordo com a cfg de Aplicação "EscritorioDominio".
        /// </summary>
        /// <returns>A quantidade de empresas contidas na lista.</returns>
        private static int getQuantidadeEmpresas()
        {
            int liQuantidadeEmpresas;
            if (Configuracoes.EscritorioDominio)
            {
                liQuantidadeEmpresas = ilListaEmpresas.Count;
            }
            else
            {
                liQuantidadeEmpresas = ilListaEmpresasCliente.Count;
            }
            return liQuantidadeEmpresas;
        }

        /// <summary>
        /// Recupera o código do registro na tabela GEEMPRE e de acordo com a cfg de Aplicação "EscritorioDominio".
        /// </summary>
        /// <param name="aiIndex">Índice da lista.</param>
        /// <returns>O código do registro na GEEMPRE.</returns>
        private static string getCNPJEmpresa(int aiIndex)
        {
            string lsCNPJEmpresa;
            if (Configuracoes.EscritorioDominio)
            {
                lsCNPJEmpresa = icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + ilListaEmpresas[aiIndex].codiEmp).cgceEmp;
            }
            else
            {
                lsCNPJEmpresa = ilListaEmpresasCliente[aiIndex].cnpj;
            }
            return lsCNPJEmpresa;
        }

        /// <summary>
        /// Monta o SQL para buscar as empresas para serem usadas nesta função na recuperação da lista de empresas.
        /// </summary>
        /// <returns>O filtro SQL das empresas.</returns>
        private static string montaSQLEmpresas()
        {
            string lsEmpresas = "";
            if (Configuracoes.EscritorioDominio)
                lsEmpresas = "AS X WHERE X.IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND X.CERTIFICADO_DIGITAL_A3 = 'N' AND X.CERTIFICADO_DIGITAL_A3_SAIDA = 'N' AND X.LOCAL_DOWNLOAD_XML = 'E' AND (SELECT G.STAT_EMP FROM BETHADBA.GEEMPRE G WHERE X.CODI_EMP = G.CODI_EMP) <> 'I' ORDER BY X.CODI_EMP";
            return lsEmpresas;
        }

        /// <summary>
        /// Realiza a conexão com o banco de dados se a informação do DSN passado no xml de configuração contiver algum valor.
        /// </summary>
        /// <returns>Retorno mostrando se deu certo ou não para conectar e caso não tenha dado certo a mensagem retornada em Retorno.cs</returns>
        public static Uteis.Comum.Retorno conectar()
        {
            Uteis.Comum.Retorno lcRetorno = new Uteis.Comum.Retorno();
            try
            {
                if (!string.IsNullOrEmpty(Configuracoes.BancoDados))
                {
                    if (Configuracoes.EscritorioDominio)
                    {
                        try
                        {
                            iConexao = new MultiConexaoSybase(Configuracoes.BancoDados, "USUARIO_BELMELIO", "<SENHA_BELMELIO>", "Conexão do Controle da aplicação de Serviço do Comunicador Web Escritório");
                            iConexao.conectar();
                        }
                        catch
                        {
                            iConexao = new MultiConexaoSybase(Configuracoes.BancoDados, "USUARIO_BELMELIO", "<SENHA_BUSCA>", "Conexão da aplicação visual do Comunicador Web");
                            iConexao.conectar();
                            iConexao.executaSQL(Configuracoes.RefreshConnectionString());
                            iConexao.desconectar();

                            iConexao = new MultiConexaoSybase(Configuracoes.BancoDados, "USUARIO_BELMELIO", "<SENHA_BELMELIO>",  "Conexão da aplicação visual do Comunicador Web");
                            iConexao.conectar();
                        }
                    }
                    else
                    {

                        iConexao = new ConexaoSQLite(Configuracoes.BancoDados);
                    }

                    if (Configuracoes.EscritorioDominio)
                    {
                        ValidacoesLocaisCW lcValidacoesLocais = new ValidacoesLocaisCW();
                        lcValidacoesLocais.atualizarDadosNFePublicos(iConexao);
                    }

                    icControleBanco = new ServicoComunicadorWebBanco.ControleBancoCW(iConexao);
                }
            }
            catch (Exception e)
            {
                lcRetorno = Auxiliar.retornoErroException("", e);
                Auxiliar.LogErro("ControleThreads.cs - Erro durante execução do método conectar(): " + e.Message);
            }
            return lcRetorno;
        }

        private static void carregaConfiguracaoTela()
        {
            if (Configuracoes.EscritorioDominio)
            {
                iDadosConfiguracao = icControleBanco.getDadosGEConsultaWebServiceBelmeLio();
            }
            else
            {
                iDadosConfiguracaoCliente = icControleBanco.getDadosGEConsultaWebServiceBelmeLioCliente();
            }
        }

        /// <summary>
        /// Verifica se o processo principal não está rodando em outra estação, considerando-o parado caso o último alive tenha mais de 1 minuto.
        /// </summary>
        /// <returns>Retorno com true se não estiver processo rodando</returns>
        private static Uteis.Comum.Retorno verificarProcessoParado()
        {
            Uteis.Comum.Retorno lcRetorno = new Uteis.Comum.Retorno();
            try
            {
                ServicoComunicadorWeb.Banco.DadosProcesso lcDadosProcesso = icControleBanco.getDadosProcesso();
                if (lcDadosProcesso != null)
                {
                    if (lcDadosProcesso.situacaoProcesso == 0 || lcDadosProcesso.dataHoraAlive.AddMinutes(1) < DateTime.Now)
                    {
                        lcRetorno.ibSucesso = true;
                    }
                    else
                    {
                        lcRetorno = Auxiliar.retornoErro("Não é possível iniciar pois o processo de importação já está sendo executado em outra estação.");
                    }
                }
                else
                {
                    lcRetorno.ibSucesso = true;
                }
            }
            catch (Exception e)
            {
                lcRetorno = Auxiliar.retornoErroException(e);
                Auxiliar.LogErro("Erro durante execução do método verificarProcessoParado(): " + e.Message);
            }
            return lcRetorno;
        }

        /// <summary>
        /// Interrompe o processo para fazer a migração mas sem salvar o status do banco que a Thread está parada, pois ela será startada novamente.
        /// </summary>
        /// <returns></returns>
        public static Uteis.Comum.Retorno interromperProcessoParaMigracao()
        {
            Uteis.Comum.Retorno lcRetorno = null;

            if (Configuracoes.CNFeWebClient)
            {
                interromperProcesso();
                iConexao.desconectar();
                lcRetorno = new Uteis.Comum.Retorno(true);
            }
            return lcRetorno;
        }

    }
}
