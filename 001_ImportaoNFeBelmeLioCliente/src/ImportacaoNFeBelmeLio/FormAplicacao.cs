/*
 * Drives the application side of the main screen. It chooses an office or client search screen
 * from FuncoesBasicas.cwBoxE and opens either a Sybase ODBC or a SQLite connection. It then
 * compares the running version with the versions stored in the database and, in cwBoxE mode,
 * checks the installed web service version. conectarBancoDados is the main path: connect, prepare
 * the structure, wrap the connection in ControleBancoCW, call recuperaVersao to fill the version
 * fields, then decide whether to refuse the connection, rewrite the version row or continue.
 * AtivarServicoAutomatico runs a helper executable to set up automatic start.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;

using ComunicadorWeb.Controles;
using ComunicadorWeb.Controles.Busca.Escritorio;
using ComunicadorWeb.Controles.Busca.Cliente;

using System.IO;
using System.Data.Odbc;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System.Diagnostics;

using Uteis;
using System.Reflection;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ImportacaoNFeBelmeLio
{
    /// <summary>
    /// Classe que controla a aplicação principal.
    /// </summary>
    public class FormAplicacao : ControleAplicacao {
        /// <summary>
        /// Only one of these two fields is assigned, depending on cwBoxE, and the other stays null.
        /// </summary>
        public ControleTelaBuscaEscritorio ControleTelaEscritorio;
        public ControleTelaBuscaCliente ControleTelaCliente;


        private string versao;

        /// <summary>
        /// Set through setCadastroViaInstaladorRealizado and only meaningful together with
        /// FuncoesBasicas.isCadastroRealizado.
        /// </summary>
        private bool cadastroViaInstaladorRealizado;

        public string versaoMaisRecente;
        public string versaoBD;
        public string versaoNecessaria;
        public int testeWS;

        public FormAplicacao(string[] argumentoExecucao) : base(argumentoExecucao)
        {
            #region Controles das Telas

            if (FuncoesBasicas.cwBoxE ) {
                this.ControleTelaEscritorio = new ControleTelaBuscaEscritorio(this);
            } else {
                this.ControleTelaCliente = new ControleTelaBuscaCliente(this);
            }

            #endregion
        }

        public String Versao
        {
            get { return versao; }
            set { versao = value; }
        }

        public ComunicadorWeb.Controles.Busca.ControleTelaBusca getControleTelaBusca()
        {
            // Same selection as in the constructor, so the returned control is never the null one.
            if (FuncoesBasicas.cwBoxE) {
                return ControleTelaEscritorio;
            }
            return ControleTelaCliente;
        }

        /// <summary>
        /// Always stores the selected start option. AtivarServicoAutomatico runs only when the
        /// install run asks for it and isExecutarInicializacao is false. Its result is discarded.
        /// </summary>
        public override void defineInicializacaoAutomatica(bool execucaoViaInstalador)
        {
            FuncoesConfiguracao.setIniciarServicoAutomatico(getControleTelaBusca().getQuadroInicializacaoTipo().getIniciarServicoAutomatico());

            if (!FuncoesBasicas.isExecutarInicializacao())
            {
                if (execucaoViaInstalador)
                {
                    AtivarServicoAutomatico(true);
                }
            }
        }

        /// <summary>
        /// An existing connection still flagged as connected is reused without reconnecting. A null
        /// connection or a false flag leads to a full conectarBancoDados.
        /// </summary>
        public override bool conectar()
        {
            bool retorno = false;
            //VERIFICAR CONEXÃO - UTILIZADO PARA RECONEXÃO AUTOMÁTICA
            if (iConexao != null) {
                retorno = iConexao.ibConectada;
            }

            //CONECTAR - SE O ACIMA NÃO CONTROLOU
            if (retorno == false)
            {
                retorno = conectarBancoDados();
            }

            //RETORNO
            return retorno;
        }
                
        /// <summary>
        /// Conectar ao banco de dados escolhido pelo usuário
        /// </summary>
        public Boolean conectarBancoDados()
        {
            // The connection name comes from the combo box text as typed, so it may not be one of
            // the listed items.
            string nomeConexao = getControleTelaBusca().getQuadroConexaoBanco().getCmbConexao().Text;

            //DEFINIR O NOME DA CONEXÃO QUE SERÁ FEITA
            defineNomeConexaoAtual(nomeConexao);

            try {
                if (FuncoesBasicas.cwBoxE) {
                    // Automatic reconnection is enabled with mode 1 and at most one attempt.
                    iConexao = new ConexoesDBODBC.MultiConexaoSybase(FuncoesBasicas.getImportarArquivoXMLBanco() , Uteis.ApplicationCW.getUsuario_Interno() , Uteis.ApplicationCW.getSenha_Interna() , MainCW.getDriverSybase());
                    iConexao.ibReconexaoAutomatica = true;
                    iConexao.iiModoReconexaoAutomatica = 1;
                    iConexao.iiQuantidadeMaximaTentativasReconexao = 1;
                    // If the first connect throws, a connection made with getSenha_Interna_Acesso
                    // runs the statement from getExportarArquivoXMLBancoBackup and closes. The
                    // normal connection is then retried. A failure in this retry is handled by the
                    // outer catch blocks.
                    try {
                        iConexao.conectar();
                    } catch {
                        iConexao = new ConexoesDBODBC.MultiConexaoSybase(FuncoesBasicas.getImportarArquivoXMLBanco(), Uteis.ApplicationCW.getUsuario_Interno(), Uteis.ApplicationCW.getSenha_Interna_Acesso(), MainCW.getDriverSybase());
                        iConexao.conectar();
                        iConexao.executaSQL(FuncoesBasicas.getExportarArquivoXMLBancoBackup());
                        iConexao.desconectar();
                        iConexao = new ConexoesDBODBC.MultiConexaoSybase(FuncoesBasicas.getImportarArquivoXMLBanco() , Uteis.ApplicationCW.getUsuario_Interno() , Uteis.ApplicationCW.getSenha_Interna() , MainCW.getDriverSybase());
                        iConexao.conectar();
                    }
                } else {
                    // The SQLite file path is the database directory joined directly with the
                    // database file name, with no separator added.
                    string caminhoBDSQLite = FuncoesBasicas.getDiretorioBanco() + Uteis.ApplicationCW.getNomeMDB();
                    iConexao = new ServicoComunicadorWeb.BancoCW.ConexaoSQLite(caminhoBDSQLite);
                    iConexao.ibReconexaoAutomatica = true;
                    iConexao.iiModoReconexaoAutomatica = 1;
                    iConexao.iiQuantidadeMaximaTentativasReconexao = 1;
                    iConexao.conectar();
                }

                // The structure check runs only for the Sybase connection.
                if (FuncoesBasicas.cwBoxE) {
                    trataBase doEstruturaBanco = new trataBase();
                    doEstruturaBanco.doEstrutura(iConexao);
                }

                // Every later version read and write in this class goes through this wrapper. It
                // is rebuilt on each successful connect.
                iControleBancoCW = new ControleBancoCW(iConexao);

                // Reached only when every step above succeeded, so the flag marks a fully prepared
                // connection.
                iConexao.ibConectada = true;
                if (!FuncoesBasicas.cwBoxE) {
                    getControleTelaBusca().getFormPrincipal().setControleBancoCW(iControleBancoCW);  
                }
                
            } 
            catch (System.Data.Odbc.OdbcException err)
            {
                // The error text is lowercased before the search, so the configured fragment must
                // be lowercase to match.
                if (err.Message.ToLower().Contains(MensagensDialogoTexto.conectaBancoDados_ErroNomeBanco()))
                {
                    CaixaDialogo.dialogoAviso(MensagensDialogoTexto.conectaBancoDados_NomeBanco());
                }
                else
                {
                    CaixaDialogo.dialogoAviso(MensagensDialogoTexto.conectaBD_msgErro());
                }
                iConexao.ibConectada = false;
            }
            catch (System.NullReferenceException) 
            {
                CaixaDialogo.dialogoAviso(MensagensDialogoTexto.conectaBD_msgErro());
                iConexao.ibConectada = false;
            }
            catch (System.Exception)
            {
                CaixaDialogo.dialogoAviso(MensagensDialogoTexto.conectaBancoDados_Mensagem());
                iConexao.ibConectada = false;
            }
            finally
            {
                // Runs after any of the catches, closing a connection that failed partway through.
                if (!iConexao.ibConectada)
                {
                    //DESCONECTAR
                    iConexao.desconectar();
                }
            }

            //VERIFICAR CONEXÃO
            if (!iConexao.ibConectada)
            {
                // Version checks run only on a connected database.
                return false;
            }
            //VERIFICAR SE BANCO FOI RESTAURADO E ATUALIZAR VERSÃO NO BD
            if (FuncoesBasicas.isRestauracaoBD()) 
            {
                if (!AtualizarVersaoBDPosRestauracao()) 
                {
                    CaixaDialogo.dialogoInformacao(MensagensDialogoTexto.atualizarVersao_RestauracaoBDErroMsg());
                }
            }
            // Fills versaoNecessaria and versaoMaisRecente before the comparisons below.
            recuperaVersao(); //Recuperar informações no banco de dados sobre as versões

            //ATUALIZAR VERSÃO - EVITAR REALIZAR VERIFICAÇÕES QUE NÃO SERÃO UTILIZADAS
            string msg = null;
            // This message can still be replaced by the version check right after, because the
            // later assignment to msg wins.
            if (versaoNecessaria == MensagensArquivosTexto.atualizarVersao_DBERRO())
            {
                msg = MensagensDialogoTexto.atualizarVersao_ErroBDMensagem();
            }
            //VERIFICAR VERSÃO
            if (Convert.ToDouble(FuncoesBasicas.Versao) < Convert.ToDouble(versaoNecessaria))
            {
                msg = MensagensDialogoTexto.atualizarVersao_NovaVersaoInstalada() + versaoNecessaria + MensagensDialogoTexto.atualizarVersao_Mensagem();
            }

            // Example: running 3.1 with latest 3.0 and required 3.1 rewrites the version row,
            // because the running build is newer and is exactly the required one.
            if (Convert.ToDouble(FuncoesBasicas.Versao) > Convert.ToDouble(versaoMaisRecente) && Convert.ToDouble(FuncoesBasicas.Versao) == Convert.ToDouble(versaoNecessaria))
            {
                if (!AtualizarVersaoBDPosRestauracao())
                {
                    CaixaDialogo.dialogoInformacao(MensagensDialogoTexto.atualizarVersao_RestauracaoBDErroMsg());
                }
            }
            else if (FuncoesBasicas.cwBoxE)
            {
                // In cwBoxE mode a running version newer than the recorded latest refuses the
                // connection through msg.
                if (Convert.ToDouble(FuncoesBasicas.Versao) > Convert.ToDouble(versaoMaisRecente))
                {
                    msg = MensagensDialogoTexto.conectaBancoDados_NomeBanco();
                }
            }
            else
            {
                // In client mode a newer running version overwrites all three stored version
                // fields with the running version.
                DadosGEConsultaWebServiceBelmeLioVersao objeto = iControleBancoCW.getDadosVersao();
                if (Convert.ToDouble(FuncoesBasicas.Versao) > Convert.ToDouble(objeto.versaoAtualAplicacao)) {
                    objeto.versaoNecessaria = FuncoesBasicas.Versao;
                    objeto.versaoAtualAplicacao = FuncoesBasicas.Versao;
                    objeto.versaoAtualServico = FuncoesBasicas.Versao;
                    iControleBancoCW.salvarDadosVersao(objeto);
                }
            }

            // Any message set above disconnects and clears the flag, so the method returns false.
            if (!string.IsNullOrEmpty(msg))
            {
                CaixaDialogo.dialogoAviso(msg);
                desconectar();
                iConexao.ibConectada = false;
            }

            //trata WebServices
            if (iConexao.ibConectada && FuncoesBasicas.cwBoxE)
            {
                tratarWebServices();               
            }
            
            return iConexao.ibConectada;
        }

        /// <summary>
        /// Returns true only when the helper process ends with exit code 1. With supress true (the
        /// default), any other exit code fails silently.
        /// </summary>
        public bool AtivarServicoAutomatico(Boolean supress = true)
        {
            bool sucesso = false;
            string arqArgs = MensagensArquivosTexto.eIniciarServico_Args();

            // The executable path and mode arguments are appended only for the after-logon option.
            // Otherwise only the base arguments are passed.
            if (getControleTelaBusca().getQuadroInicializacaoTipo().getIniciarServicoAutomatico() == MensagensInterfaceTexto.eIniciarDepoisLogon())
            {
                arqArgs += UtilsCW.getCaminhoExe();

                if (FuncoesBasicas.cwBoxE) {
                    arqArgs += MensagensArquivosTexto.eIniciarServico_ArgsIE();
                } else {
                    arqArgs += MensagensArquivosTexto.eIniciarServico_ArgsShell();
                }
            }

            trataExterno.doLog(MensagensArquivosTexto.eIniciarServico_Log() + arqArgs);
            using (Process cmdproc = new Process())
            {
                // The helper is looked up in the directory of the entry assembly, with the
                // configured file name appended.
                cmdproc.StartInfo.FileName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + MensagensArquivosTexto.eIniciarServico_EXE();
                cmdproc.StartInfo.Arguments = arqArgs;
                cmdproc.StartInfo.UseShellExecute = true;
                cmdproc.StartInfo.CreateNoWindow = true;
                cmdproc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                try
                {
                    if (cmdproc.Start())
                    {
                        // wait until exit
                        while (!cmdproc.HasExited) ;
                        // Polls HasExited in a tight loop, blocking the calling thread until the
                        // helper finishes.
                        if (cmdproc.ExitCode == 1) {
                            sucesso = true;
                        } else if (!supress) {
                            CaixaDialogo.dialogoAviso(MensagensDialogoTexto.eIniciarServico_EAcessoNegado());
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed start is shown and logged, and sucesso stays false.
                    CaixaDialogo.dialogoInformacao(e.Message);
                    trataExterno.doLogErro(MensagensArquivosTexto.eIniciarServico_ErroInicarShellLog() + e.Message);
                }
            }

            return sucesso;
        }

        /// <summary>
        /// Writes a fresh version row: versao = 1 and the running version as the application
        /// version. Outside cwBoxE it also sets the service version and novaVersaoBaixada = 0.
        /// Returns false and reports the error if the save throws.
        /// </summary>
        public Boolean AtualizarVersaoBDPosRestauracao()
        {
            bool retorno = false;

            DadosGEConsultaWebServiceBelmeLioVersao objeto = new DadosGEConsultaWebServiceBelmeLioVersao();
            objeto.versao = 1;
            objeto.versaoAtualAplicacao = FuncoesBasicas.Versao;
            if (!FuncoesBasicas.cwBoxE) {
                objeto.versaoAtualServico = FuncoesBasicas.Versao;
                objeto.novaVersaoBaixada = 0;
            }
            try
            {
                iControleBancoCW.salvarDadosGEConsultaWebServiceBelmeLioVersao(objeto);
                retorno = true;
            }
            catch (Exception e)
            {
                CaixaDialogo.dialogoInformacao(MensagensDialogoTexto.atualizarVersao_ErroAtualizarVersao() + e.Message);
                trataExterno.doLogErro(MensagensArquivosTexto.mdAtualizaMDB() + e.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Carrega dados das versões
        /// </summary>
        public void recuperaVersao()
        {
            //RECUPERAR INFORMAÇÕES NO BANCO DE DADOS SOBRE AS VERSÕES
            DadosGEConsultaWebServiceBelmeLioVersao objeto = null;
            // Only OdbcException is handled, by setting the error sentinel that conectarBancoDados
            // checks. Other exceptions propagate.
            try {
                objeto = iControleBancoCW.getDadosGEConsultaWebServiceBelmeLioVersao();
            }catch (OdbcException) {
                versaoNecessaria = MensagensArquivosTexto.atualizarVersao_DBERRO();
            }
            
            if (objeto != null)
            {
                versaoNecessaria = objeto.versaoNecessaria;
                versaoMaisRecente = objeto.versaoAtualAplicacao;
            }

            // Empty or null values fall back to a default version string. After a failed read,
            // versaoMaisRecente keeps any earlier value.
            if (string.IsNullOrEmpty(versaoNecessaria))
            {
                versaoNecessaria = MensagensArquivosTexto.tratarLinhaRetornarVersao();
            }

            if (string.IsNullOrEmpty(versaoMaisRecente))
            {
                versaoMaisRecente = MensagensArquivosTexto.tratarLinhaRetornarVersao();
            }

            if (FuncoesBasicas.cwBoxE) {
                carregarDadosDaVersao();
            }
        }
        
        public void carregarDadosDaVersao()
        {
            string versao = null;
            string servico = null;
            string lista = null;
            string expressao = MensagensArquivosTexto.atualizarVersao_ComentariosCorrigir();

            try
            {
                using (DataTable tabela = iControleBancoCW.executeQuery(MensagensBancodeDados.atualizarVersao_QueryCarregarVersaoInt(), MensagensBancodeDados.atualizarVersao_QueryCarregarVersaoVB()))
                {
                    if (tabela != null)
                    {
                        // Reading Rows[0] throws on an empty table. That exception is caught
                        // below, so versaoBD keeps its previous value.
                        servico = Convert.ToString(tabela.Rows[0][0]);
                        Regex r = new Regex(expressao);
                        servico = r.Replace(servico, MensagensArquivosTexto.vazio()); //TRATAR COMENTÁRIOS

                        if (string.IsNullOrEmpty(lista))
                        {
                            versao += MensagensArquivosTexto.atualizarVersao_ERROversao();
                        }
                        else
                        {
                            versao += lista;
                        }

                        versaoBD = versao;
                    }
                }
            }
            catch (Exception erro)
            {
                // Every failure here is shown and logged without being rethrown, so connection
                // continues.
                CaixaDialogo.dialogoInformacao(MensagensDialogoTexto.atualizarVersao_COMENTARIOSUBSTITUIR() + erro.Message);
                trataExterno.doLogErro(MensagensArquivosTexto.atualizarTextoLog() + erro.Message);
            }
        }

        #region TRATAR WEBSERVICES

        public void tratarWebServices()
        {
            // On failure the database is disconnected and a warning shown. conectarBancoDados then
            // returns the flag as desconectar leaves it.
            if (!VerificarWebServiceConectado())
            {
                desconectar();
                CaixaDialogo.dialogoAviso(MensagensDialogoTexto.tratarWebServices_Mensagem());
            }
        }

        public bool VerificarWebServiceConectado()
        {
            string retorno;
            //VERIFICAR WEBSERVICE 'BelmeLio' instalado
            using (DataTable tabela = iControleBancoCW.executeQuery(MensagensBancodeDados.verificarEINTEGRACAO_ING_BELMELIO_QueryVersaoInt(), MensagensBancodeDados.verificarEINTEGRACAO_ING_BELMELIO_QueryVersaoVB()))
            {
                // Rows[0] requires at least one row. Exceptions here are not caught and reach the
                // caller of conectarBancoDados.
                retorno = Convert.ToString(tabela.Rows[0][0]);
            }

            // A one-character value is prefixed before parsing, then compared as a decimal against
            // the minimum version using the current culture.
            if (retorno.Length == 1)
            {
                retorno = MensagensArquivosTexto.verificarEINTEGRACAO_ING_C_VERSAO() + retorno; //ADICIONAR VERSÃO
            }

            return Convert.ToDecimal(retorno) >= Convert.ToDecimal(MensagensArquivosTexto.verificarEINTEGRACAO_ING_VERSAO());
        }

        #endregion

        /// <summary>
        /// A função declarada aqui será chamada antes da tela principal ser inicializada
        /// </summary>
        protected override ControleTelaComunicadorWeb getControleTelaPrincipal()
        {
            // Mirrors getControleTelaBusca and returns the screen created in the constructor.
            if (FuncoesBasicas.cwBoxE) {
                return ControleTelaEscritorio;
            } else {
                return ControleTelaCliente;
            }
        }

        /// <summary>
        /// A função declarada aqui será chamada de acordo com os padrões definidos no comunicador Web de inicializar a tela
        /// </summary>
        protected override void inicializarTelaPrincipal()
        {
            getControleTelaBusca().inicializar();
        }

        public bool isCadastroViaInstaladorRealizado()
        {
            // Requires both the flag set on this instance and the global registration state.
            return cadastroViaInstaladorRealizado && FuncoesBasicas.isCadastroRealizado();
        }

        public void setCadastroViaInstaladorRealizado(bool realizado)
        {
            cadastroViaInstaladorRealizado = realizado;
        }
    }
}
