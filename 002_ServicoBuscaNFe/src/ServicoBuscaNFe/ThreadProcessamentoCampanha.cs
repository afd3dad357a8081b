/*
 * Runs one campaign pass per thread cycle. It checks a release flag and the certificates, asks
 * ServicoCampanha for a campaign, and takes the note that is returned, or every note of its batch.
 * For each note it writes a key into the client database and processes the XML there, then
 * finalizes the note. ProcessarNota decides whether this work is needed by updating or counting a
 * server record, GravarChaveCliente picks the client connection, and EnviarRecursoCliente routes
 * by authorization type and issuance reason. codigoResultado and mensagemResultado carry the
 * outcome to FinalizarProcessamento, which sets the next wait or saves an alert, and a history
 * text collects each step for Log.Processo.
 */
using System;
using Uteis.Comum;

namespace ServicoBuscaNFe
{
    public class ThreadProcessamentoCampanha: ThreadServico
    {
        #region Variaveis

        /// <summary>
        /// Armazena o identificado do resultado da thread para mostrar na tela o status
        /// </summary>
        private int codigoResultado;


        /// <summary>
        /// Armazena a mensagem do resultado da thread para mostrar na tela o status
        /// </summary>
        private string mensagemResultado;

        /// <summary>
        /// CODIGO_OK and CODIGO_ENCONTROU_CAMPANHA share the value 1, so a found campaign and a
        /// successful finalization use the same code.
        /// </summary>
        private const int CODIGO_OK                      = 1;
        private const int CODIGO_ENCONTROU_CAMPANHA      = 1;
        private const int CODIGO_PROCESSAR_NOVAMENTE     = 3;
        private const int CODIGO_SEM_CAMPANHA            = 4;
        private const int CODIGO_ERRO_WEBSERVICE         = -3;
        private const int CODIGO_FORA_HORARIO            = -5;
        private const int CODIGO_JA_PROCESSADO           = -6;
        private const int CODIGO_ERRO_ASSINANTE          = -7;
        private const int CODIGO_PERIODO_PROCESSAMENTO   = -8;
        private const int NOTA_FATURA                    = 1;
        /// <summary>
        /// MotivoEmissao values. GravarChaveCliente rewrites 0 to MOTIVO_NORMAL before any routing.
        /// </summary>
        private const int MOTIVO_NAO_INFORMADO           = 0;
        private const int MOTIVO_NORMAL                  = 1;
        private const int MOTIVO_INTERNO                 = 2;
        private const int MOTIVO_CONTINGENCIA            = 3;
        private const int MOTIVO_CONTINGENCIA_FS         = 4;
        /// <summary>
        /// TipoAutorizacao value that EnviarRecursoCliente routes separately and that skips the
        /// PermiteEnvioEmail check.
        /// </summary>
        private const int AUTORIZACAO_ECOMMERCE          = 3;
        /// <summary>
        /// Plataforma value for which an alternative client connection is tested first.
        /// </summary>
        private const int PLATAFORMA_ALTERNATIVA         = 4120;
        /// <summary>
        /// Values of ObterTipoBanco(...).Tipo() that select the connection for notes other than
        /// NOTA_FATURA. BANCO_SQLSERVER is also passed as an argument for MOTIVO_CONTINGENCIA_FS.
        /// </summary>
        private const int BANCO_SQLSERVER                = 1;
        private const int BANCO_DB2                      = 2;
        private const int BANCO_MYSQL                    = 3;
        #endregion

        #region Construtores

        /// <summary>
        /// Contrutor
        /// </summary>
        /// <param name="nome"></param>
        /// <param name="tempo"></param>
        public ThreadProcessamentoCampanha(string nome, int tempo) : base(nome, tempo)
        {
        }
        #endregion

        #region Métodos sobrescritos

        /// <summary>
        /// Processo da Thread que processa a campanha nos bancos dos assinantes
        /// </summary>
        protected override void processoThread()
        {
            base.processoThread();

            //Controle de envio de processo
            Retorno retorno = null;
            RetornoEnvio retornoCampanha;
            RetornoEnvio retornoNota;
            DocumentoEnvio nota = null;

            //Inicia monitoramento de execução do serviço
            Servico.MonitorarExecucao(true);

            //Processo
            string historico;
			
            // Any exception during the pass is written only to the processing log.
            // FinalizarProcessamento is then skipped, so the wait interval stays as it was and no
            // alert is saved.
            try
            {
                //Verifica se o processamento da campanha está liberado
                if (this.LiberadoParaProcessar())
                {
                    // VerificarCertificados runs only on a released pass, and before
                    // quantidadeCertificados is read below.
                    retornoCampanha = ServicoCampanha.VerificarCampanha();
                    //Verifica os certificados
                    this.VerificarCertificados(false);
                }
                else
                {
                    // When the pass is not released, it behaves as if no campaign existed, and
                    // FinalizarProcessamento applies the no-campaign wait.
                    retornoCampanha = new RetornoEnvio(CODIGO_SEM_CAMPANHA);
                }
                
                historico = Constantes.Mensagem.RetornoProcessarEnvioCampanha + retornoCampanha.Codigo.ToString() + Constantes.Mensagem.MensagemRetornoEtapa + retornoCampanha.Mensagem;
                this.codigoResultado = retornoCampanha.Codigo;
                this.mensagemResultado = retornoCampanha.Mensagem;
                
                // A stop request here returns before FinalizarProcessamento and the history log.
                if (this.PararSolicitado())
                {
                    return;
                }
                if (retornoCampanha.Codigo == CODIGO_ENCONTROU_CAMPANHA)
                {
                    //Verifica se encontrou algum certificado do assinante
                    if (this.quantidadeCertificados > 0) 
                    {
                        // inicio stays EspacoZerado unless a step reports an unexpected code; only
                        // then is it written by GravarLogProcessamento.
                        string inicio = Constantes.Mensagem.EspacoZerado;

                        //Envia a NFe
                        retornoCampanha = ServicoCampanha.BuscarCampanha(); 
                        historico = historico + Environment.NewLine + Constantes.Mensagem.RetornoEnviarCampanha + retornoCampanha.Codigo.ToString() + Constantes.Mensagem.MensagemRetornoEtapa + retornoCampanha.Mensagem;
                        if (retornoCampanha.Codigo == CODIGO_ENCONTROU_CAMPANHA)
                        {
                            nota = ServicoCampanha.ObterNota(retornoCampanha);
                           
                            // A null note leaves retorno null, so nothing is finalized, while
                            // codigoResultado still takes the code from BuscarCampanha.
                            if (nota != null)
                            {
                                historico = historico + Environment.NewLine + Constantes.Mensagem.NFe + nota.Chave + Constantes.Mensagem.ComIdentificador + nota.Identificador + Constantes.Mensagem.Status + nota.TipoNota.ToString();                             

                                retorno = new Retorno();

                                // Every note of a batch is processed even after a failure, with
                                // the found note's Chave passed as chaveLote. The batch succeeds
                                // only if the list is non-empty and every note succeeds. With 3
                                // notes of which 2 succeed, ibSucesso is false and the history
                                // shows 2 of 3; an empty list also gives false.
                                if (nota.PertenceLote) //Lista todos os pedidos do mesmo lote do pedido atual
                                {
                                    var campanha = ServicoCampanha.ListarNotasLote(nota);
                                    
                                    bool proc = campanha.Count > 0;
                                    int conAuxProc = 0;

                                    foreach (var fatu in campanha)
                                    {
                                        //Só processa se a NFe não foi processada ainda
                                        if (this.ProcessarNota(fatu, nota.Chave))
                                        {
                                            conAuxProc++;
                                        }
                                        else
                                        {
                                            proc = false;
                                        }
                                    }

                                    retorno.ibSucesso = proc;

                                    historico = historico + Environment.NewLine + Constantes.Mensagem.ConfiguracaoParaProcessarCampanha + retorno.ibSucesso.ToString() + Constantes.Mensagem.RegistrosDoProcessamentoEfetuadosEspaco + conAuxProc.ToString() + Constantes.Mensagem.DeTotal + campanha.Count.ToString();
                                }
                                else
                                {
                                    retorno.ibSucesso = this.ProcessarNota(nota);

                                    historico = historico + Environment.NewLine + Constantes.Mensagem.ConfiguracaoParaProcessarNFe + retorno.ibSucesso.ToString();
                                }

                                // FinalizarNota runs only after success. A result of CODIGO_OK or
                                // CODIGO_JA_PROCESSADO is expected, and any other code is kept in
                                // inicio for the processing log.
                                if (retorno != null && retorno.ibSucesso)
                                {
                                    retornoNota = ServicoCampanha.FinalizarNota(nota.Chave);
                                                                 
                                    if (retornoNota.Codigo != CODIGO_OK && retornoNota.Codigo != CODIGO_JA_PROCESSADO)
                                    {
                                        inicio = Constantes.Mensagem.ProcessandoNotaFiscal + Convert.ToString(retornoNota.Codigo) + Constantes.Mensagem.MensagemRetornoDetalhe + Convert.ToString(retornoNota.Mensagem);
                                    }

                                    historico = historico + Environment.NewLine + Constantes.Mensagem.RetornoProcessarNFe + retornoNota.Codigo.ToString() + Constantes.Mensagem.MensagemRetornoEtapa + retornoNota.Mensagem;
                                }
                            }

                        }
                        else if (retornoCampanha.Codigo != CODIGO_SEM_CAMPANHA && retornoCampanha.Codigo != CODIGO_JA_PROCESSADO)
                        {
                            inicio = Constantes.Mensagem.ProcessandoCampanha + Convert.ToString(retornoCampanha.Codigo) + Constantes.Mensagem.MensagemRetornoDetalhe + Convert.ToString(retornoCampanha.Mensagem);
                        }

                        // The final status comes from BuscarCampanha, not FinalizarNota, so a
                        // failed finalization still gets the found-campaign wait.
                        this.codigoResultado = retornoCampanha.Codigo;
                        this.mensagemResultado = retornoCampanha.Mensagem;

                        //Loga o resultado final do processamento
                        if (inicio != Constantes.Mensagem.EspacoZerado)
                        {
                            this.GravarLogProcessamento(inicio);
                        }
                    }
					else
					{
						// Without certificates the result is forced to CODIGO_SEM_CAMPANHA, while
						// mensagemResultado keeps the text from VerificarCampanha.
						this.codigoResultado = CODIGO_SEM_CAMPANHA;
						this.RegistrarLog(Constantes.Mensagem.ProcessamentoCampanhaAguardando, 0);						
					}
                }
				
                //Após o encerramento da thread verifica a necessidade de trocar o tempo de espera da thread
                this.FinalizarProcessamento();
                
                historico = historico + Environment.NewLine + Constantes.Mensagem.StatusProcessamento + this.codigoResultado.ToString() + Constantes.Mensagem.MensagemRetornoEtapa + this.mensagemResultado;
                Log.Processo(historico);
            }
            catch (Exception ex)
            {
                //Retorna se aconteceu algum erro durante o processamento da thread
                string mensagem = Constantes.Mensagem.ErroProcessamento + ex.Message;
                this.GravarLogProcessamento(mensagem);
            }
        }


        /// <summary>
        /// Retorna o nome da thread
        /// </summary>
        /// <returns></returns>
        protected override string NomeThread()
        {
            return Constantes.Mensagem.NOMEDATHREAD;
        }
        #endregion

        #region Métodos privados
		
		        #region Processamento

        /// <summary>
        /// Controle do processamento
        /// </summary>
        /// <param name="nota"></param>
        /// <param name="chaveLote"></param>
        /// <returns></returns>
        private bool ProcessarNota(DocumentoEnvio nota, string chaveLote = null)
        {
            // The server-side update is tried first. When ExecutarComando returns false, the key
            // is written and the note is sent to the client resource. When it returns true, a
            // count query on the server decides: above zero means already processed, which returns
            // true without resending; otherwise the note is written and sent as in the first
            // branch. A null query result counts as not processed.
            bool processado = false;
            bool jaProcessado = false;

            //Processar o pedido para gravar a campanha lá no Banco do Cliente
            if (!BancoDados.ExecutarComando(this.MontarAtualizacaoSituacao(nota), NotaFiscal.BancoServidor))
            {
                if (this.GravarChaveCliente(nota))
                {
                    processado = this.EnviarRecursoCliente(nota, chaveLote);
                }
            }
            else
            {
                //Buscar a chave do cliente na tabela do Servidor se já processou!
                this.RegistrarLog(Constantes.Mensagem.ProcessamentoCampanhaVerificarExistencia + nota.Chave, 0);
                using (var consulaMaster = BancoDados.Consultar(this.MontarConsultaSituacao(nota), NotaFiscal.BancoServidor))
                {
                    if(consulaMaster != null)
                    {
                        jaProcessado = Convert.ToInt32(consulaMaster.Rows[0][0]) > 0; 
                    }                    
                }

                if (!jaProcessado)
                {
                    this.RegistrarLog(Constantes.Mensagem.ProcessamentoCampanhaServidor + nota.Chave, 0);
                    if (this.GravarChaveCliente(nota))
                    {
                        processado = this.EnviarRecursoCliente(nota, chaveLote);
                    }
                }
                else
                {
                    this.RegistrarLog(Constantes.Mensagem.ProcessamentoCampanhaJaProcessada + nota.Chave, 0);
                    processado = true;
                }
            }
            
            return processado;
        }
        
        /// <summary>
        /// Grava a chave no banco do cliente por intermédio do ODBC
        /// </summary>
        /// <param name="nota"></param>
        /// <returns></returns>
        private bool GravarChaveCliente(DocumentoEnvio nota)
        {
            string conexao;
            bool gravado;
            try
            {
                // Normalizing an unset reason here changes the document that EnviarRecursoCliente
                // receives next, so a reason of 0 is routed as MOTIVO_NORMAL there too.
                if(nota.MotivoEmissao == MOTIVO_NAO_INFORMADO)
                {
                    nota.MotivoEmissao = MOTIVO_NORMAL;
                }
                
                // A null totem makes the first member call below throw, and the catch turns that
                // into false.
                TotemCliente totemCliente = this.BuscarTotem(nota.Identificador);
                if (nota.TipoNota == NOTA_FATURA)
                {
                    // Connection rule, repeated below for other note types. Integration types 3
                    // and 6 use the client's principal connection, except on
                    // PLATAFORMA_ALTERNATIVA, where the alternative connection is used whenever
                    // its test result differs from EspacoZerado. Any other integration type passes
                    // nota.Identificador as the connection.
                    if (totemCliente.TipoIntegracao() == 3 || totemCliente.TipoIntegracao() == 6)
                    {
                        if (totemCliente.Plataforma() == PLATAFORMA_ALTERNATIVA)
                        {
                            if (TesteConexao.Testar(totemCliente.ConexaoAlternativa()) != Constantes.Mensagem.EspacoZerado)
                            {
                                conexao = totemCliente.ConexaoAlternativa();
                            }
                            else
                            {
                                conexao = totemCliente.ConexaoPrincipal();
                            }
                        }
                        else
                        {
                            conexao = totemCliente.ConexaoPrincipal();
                        }
                    }
                    else
                    {
                        conexao = nota.Identificador;
                    }

                    // gravado becomes true once GravarChave returns without throwing; nothing from
                    // GravarChave itself is checked.
                    ProcessamentoCliente.GravarChave(conexao, nota.Identificador, NOTA_FATURA, totemCliente.TipoBanco(), nota.MotivoEmissao, totemCliente.TipoIntegracao(), Constantes.Mensagem.EspacoZerado);

                    gravado = true;
                }
                else
                {
                    // For other note types, the connection first comes from the server record or
                    // the client according to the database type, with nota.Identificador as the
                    // fallback.
                    Servidor totemServidor = BancoDados.ObterServidor(Constantes.TabelaGeral.TabelaBDServer + Convert.ToString(totemCliente.IdServidor()));

                    switch (BancoDados.ObterTipoBanco(Constantes.TabelaGeral.TabelaTotemTipoBanco + Convert.ToString(totemCliente.TipoBanco())).Tipo())
                    {
                        case BANCO_SQLSERVER:
                            conexao = totemServidor.ConexaoSqlServer();
                            break;
                        case BANCO_DB2:
                            conexao = totemServidor.ConexaoDb2();
                            break;
                        case BANCO_MYSQL:
                            conexao = totemCliente.ConexaoPrincipal();  //Caso o MYSQL
                            break;
                        default:
                            conexao = nota.Identificador;
                            break;
                    }

                    bool procEmail = false;
                    // Only normal-reason notes outside AUTORIZACAO_ECOMMERCE read the CFOP, an
                    // item value and a city code from the XML. They then recompute the connection
                    // with the rule above, replacing the one chosen by database type.
                    if (nota.MotivoEmissao == MOTIVO_NORMAL && nota.TipoAutorizacao != AUTORIZACAO_ECOMMERCE)
                    {
                        var xml = Utilitarios.CarregarXml(nota.Xml, false);
                        int cfop = Utilitarios.ObterCfop(xml, 1);
                        string ccf = Utilitarios.ObterValorItem(xml, 1, 0);
                        string cidif = Utilitarios.ObterCodigoCidade(xml, 1);
                    
                        if (totemCliente.TipoIntegracao() == 3 || totemCliente.TipoIntegracao() == 6)
                        {
                            if (totemCliente.Plataforma() == PLATAFORMA_ALTERNATIVA)
                            {
                                if(TesteConexao.Testar(totemCliente.ConexaoAlternativa()) != Constantes.Mensagem.EspacoZerado)
                                {
                                    conexao = totemCliente.ConexaoAlternativa();
                                }
                                else
                                {
                                    conexao = totemCliente.ConexaoPrincipal();
                                }
                            }
                            else
                            {
                                conexao = totemCliente.ConexaoPrincipal();
                            }
                        }
                        else
                        {
                            conexao = nota.Identificador;
                        }
                    
                        if(Utilitarios.PermiteEnvioEmail(cfop, ccf, cidif, conexao))
                        {
                            procEmail = true;
                        }
                    }

                    // When PermiteEnvioEmail allowed it, the key is written with NOTA_FATURA as
                    // its type; otherwise it is written with the note's own type.
                    if(procEmail)
                    {
                        ProcessamentoCliente.GravarChave(conexao, nota.Identificador, NOTA_FATURA, totemCliente.TipoBanco(), nota.MotivoEmissao, totemCliente.TipoIntegracao(), Constantes.Mensagem.EspacoZerado);
                    }
                    else
                    {
                        ProcessamentoCliente.GravarChave(conexao, nota.Identificador, nota.TipoNota, totemCliente.TipoBanco(), nota.MotivoEmissao, totemCliente.TipoIntegracao(), Constantes.Mensagem.EspacoZerado);
                    }

                    gravado = true;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including connection and XML errors, is logged and reported as
                // false, so ProcessarNota does not send the note.
                this.RegistrarErro(Constantes.Mensagem.ProcessamentoCampanhaErroGravarInformacoesDoFatu + ex.Message, 0);
                gravado = false;
            }
            return gravado;
        }
        
        /// <summary>
        /// Envia o pedido para o recurso do cliente
        /// </summary>
        /// <param name="nota"></param>
        /// <param name="chaveLote"></param>
        private bool EnviarRecursoCliente(DocumentoEnvio nota, string chaveLote = null)
        {
            bool processado;
            try
            {
                // The second argument is true only for MOTIVO_CONTINGENCIA.
                System.Xml.XmlDocument xml = Utilitarios.CarregarXml(nota.Xml, nota.MotivoEmissao == MOTIVO_CONTINGENCIA);

                // E-commerce notes pick the call by reason and are counted as processed once the
                // call returns; no result from the call is used.
                if (nota.TipoAutorizacao == AUTORIZACAO_ECOMMERCE)
                {
                    if(nota.MotivoEmissao == MOTIVO_CONTINGENCIA)
                    {
                        ProcessamentoCliente.ProcessarServidor(xml, decimal.Zero, nota.Chave, chaveLote);
                    }
                    else if(nota.MotivoEmissao == MOTIVO_CONTINGENCIA_FS)
                    {
                        ProcessamentoCliente.Processar(xml, nota.Chave, decimal.Zero, chaveLote);
                    }
                    else
                    {
                        ProcessamentoCliente.Processar(xml, decimal.Zero, chaveLote);
                    }

                    
                    processado = true;
                }
                else
                {
                    // Other notes take the boolean result of the call chosen by reason. A reason
                    // outside 1 to 4 yields false.
                    switch (nota.MotivoEmissao)
                    {
                        case MOTIVO_NORMAL:
                            processado = ProcessamentoCliente.Processar(xml, decimal.Zero, true, chaveLote);
                            break;
                        case MOTIVO_INTERNO:
                            processado = ProcessamentoCliente.ProcessarServidor(xml, decimal.Zero, true, chaveLote);
                            break;
                        case MOTIVO_CONTINGENCIA:
                            processado = ProcessamentoCliente.Processar(xml, decimal.Zero, nota.Chave, chaveLote);
                            break;
                        case MOTIVO_CONTINGENCIA_FS:
                            processado = ProcessamentoCliente.Processar(xml, nota.Chave, decimal.Zero, true, BANCO_SQLSERVER, chaveLote);
                            break;
                        default:
                            processado = false;
                            break;
                    }
                }
                

                if (processado)
                {
                    this.RegistrarLog(Constantes.Mensagem.ProcessamentoCampanhaSucessoNFe + nota.Chave, 0);
                }
                else
                {
                    this.RegistrarErro(Constantes.Mensagem.ProcessamentoCampanhaErroNFe + nota.Chave, 0);
                }
            }
            catch (Exception ex)
            {
                this.RegistrarErro(Constantes.Mensagem.ProcessamentoCampanhaErroExceptionNFe + ex.Message, 0);
                processado = false;
            }
            return processado;
        }
        #endregion
        /// <summary>
        /// Define o tempo de espera da thread e registra os alertas de encerramento da thread
        /// </summary>
        private void FinalizarProcessamento()
        {
            this.RegistrarLog(Constantes.Mensagem.ProcessamentoCampanhaStatus + Convert.ToString(this.codigoResultado), 0);
 
            //Monitoramento do status da execução da THREAD - Finalizar a thread
            Servico.MonitorarExecucao(false);

            Alerta urgencie;
            // A found campaign waits TempoPadrao, code 3 retries after 1 second, and no campaign
            // waits TempoSemCampanha. Every other code keeps the previous wait and saves an alert.
            // For example, CODIGO_JA_PROCESSADO (-6) falls to the default alert, which includes
            // the code.
            switch (this.codigoResultado)
            {
                case CODIGO_ENCONTROU_CAMPANHA:
                    base.iiSegundosAguardar = Intervalos.TempoPadrao();
                    return;
                case CODIGO_PROCESSAR_NOVAMENTE:
                    base.iiSegundosAguardar = 1;
                    return;
                case CODIGO_SEM_CAMPANHA:
                    base.iiSegundosAguardar = Intervalos.TempoSemCampanha();
                    return;
                case CODIGO_FORA_HORARIO:
                    urgencie = new Alerta();
                    urgencie.DefinirMensagem(Constantes.Mensagem.AC_FORA_HORARIO_COMERCIAL);
                    BancoDados.Salvar(urgencie);
                    return;
                case CODIGO_ERRO_WEBSERVICE:
                    urgencie = new Alerta();
                    urgencie.DefinirMensagem(Constantes.Mensagem.ErroWebService);
                    BancoDados.Salvar(urgencie);
                    return;
                case CODIGO_ERRO_ASSINANTE:
                    urgencie = new Alerta();
                    urgencie.DefinirMensagem(Constantes.Mensagem.AC_ERRO_ASSINANTE);
                    BancoDados.Salvar(urgencie);
                    return;
                case CODIGO_PERIODO_PROCESSAMENTO:
                    urgencie = new Alerta();
                    urgencie.DefinirMensagem(Constantes.Mensagem.AC_PROCESSAMENTO_NO_HORARIO);
                    BancoDados.Salvar(urgencie);
                    return;
                default:
                    urgencie = new Alerta();
                    urgencie.DefinirMensagem(Constantes.Mensagem.OCORREU_ERRO_NO_PROCESSAMENTO + Convert.ToString(this.codigoResultado) + Constantes.Mensagem.ErroProcessamentoComplemento);
                    BancoDados.Salvar(urgencie);
                    return;
            }
        }


        /// <summary>
        /// Monta string para obter o SituacaoCampanhaNfe, na SituacaoCampanhaNfe é gravado o status de processo da campanha do pedido
        /// </summary>
        /// <param name="nota"></param>
        /// <returns></returns>
        private string MontarConsultaSituacao(DocumentoEnvio nota)
        {
            // Looks up the campaign record by the escaped Chave and the note's TipoNota.
            // ProcessarNota reads the first cell of the result as a count.
            return string.Concat(Constantes.Sql.SelectSituacaoCampanha, EscaparSql(nota.Chave), Constantes.Mensagem.SituacaoCampanha, nota.TipoNota.ToString(), Constantes.Mensagem.ModeloNFE);
        }
        private string MontarAtualizacaoSituacao(DocumentoEnvio nota)
        {
            // Builds the update that ProcessarNota runs first. Identificador and Chave are
            // escaped, and the numeric type fields are inserted as text.
            return string.Concat(Constantes.Sql.UpdateSituacao, EscaparSql(nota.Identificador), Constantes.Sql.SetChave, EscaparSql(nota.Chave), Constantes.Sql.WhereTipoNota, Convert.ToString(nota.TipoNota), Constantes.Sql.AndTipoAutorizacao, Convert.ToString(nota.TipoAutorizacao));
        }

        private static string EscaparSql(string valor)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal: ab'c
            // becomes ab''c. Null stays null, which string.Concat inserts as nothing.
            return valor == null ? null : valor.Replace("'", "''");
        }


        /// <summary>
        /// Verifica regra para liberar a NFe para processar
        /// </summary>
        private bool LiberadoParaProcessar()
        {
            bool liberado;
            using (var consulta = BancoDados.Consultar(Constantes.Sql.SelectLiberacaoCampanha, Constantes.Sql.BancoLiberacao))
            {

                // The first cell of the release query must be exactly 1; any other value blocks
                // the pass.
                if (Convert.ToInt32(consulta.Rows[0][0]) == 1)
                {
                    liberado =  true;
                }
                else
                {
                    liberado = false;
                }
            }

            // While the service is starting, a pass is also blocked when no certificate is known
            // yet.
            if(Servico.Iniciando() && this.quantidadeCertificados == 0)
            {
                liberado = false;
            }

            return liberado;
        }


        /// <summary>
        /// Verifica se existe o assinante no banco do servidor para então conectar no banco do cliente e gravar a NFe
        /// </summary>
        private TotemCliente BuscarTotem(string identificador)
        {
            System.Data.DataTable tabela = BancoDados.Consultar(this.MontarConsultaTotem(identificador), Constantes.TabelaGeral.TabelaSelectTerminal);
            TotemCliente totem = this.MontarTotem(tabela);
            // Falls back to a direct ObterTotem lookup with the escaped identifier when the
            // terminal query yields no usable row.
            if (totem == null)
            {
                totem = BancoDados.ObterTotem(Constantes.Mensagem.ConsultaTotemInicio + EscaparSql(identificador) + Constantes.Mensagem.ConsultaTotemFim);
            }

            return totem;
        }

        private TotemCliente MontarTotem(System.Data.DataTable tabela)
        {
            TotemCliente totem = null;
            System.Data.DataRow[] linhas = null;
            if (tabela != null && tabela.Rows.Count > 0)
            {
                // Rows are narrowed in this order: active rows; if more than one, the general
                // filter; if still more than one, the inactive filter. The first row left is used.
                // Two active rows and one general row give the general row, and no active row at
                // all gives null even when other rows exist.
                linhas = tabela.Select(Constantes.TabelaGeral.TotemFilterAtivo);
                if (linhas.Length > 1)
                {
                    linhas = tabela.Select(Constantes.TabelaGeral.TotemFilterGeral);
                    if (linhas.Length > 1)
                    {
                        linhas = tabela.Select(Constantes.TabelaGeral.TotemFilterInativo);
                    }
                }

                if (linhas.Length >= 1)
                {
                    // Only the id, database type, return control, note type, domain and CNPJ are
                    // filled from the row.
                    totem = new TotemCliente();
                    totem.DefinirId(Convert.ToInt32(linhas[0][Constantes.TabelaGeral.bdId]));
                    totem.DefinirTipoBanco(Convert.ToInt32(linhas[0][Constantes.TabelaGeral.bdTipoBanco]));
                    totem.DefinirControlaRetorno(Convert.ToString(linhas[0][Constantes.TabelaGeral.bdControlaretorno]));
                    totem.DefinirTipoNota(Convert.ToInt32(linhas[0][Constantes.TabelaGeral.bdTipoNota]));
                    totem.DefinirDominio(Convert.ToInt32(linhas[0][Constantes.TabelaGeral.bdDominio]));
                    totem.DefinirCnpj(Convert.ToString(linhas[0][Constantes.TabelaGeral.CNPJ]));
                }
            }

            return totem;
        }
        #region Log

        /// <summary>
        /// Log específico da THREAD de controle do processamento da camapanha nos bancos dos assinantes
        /// </summary>
        /// <param name="mensagem"></param>
        private void GravarLogProcessamento(string mensagem)
        {
            int num = 0;
            string cbBuscar = Constantes.Mensagem.EspacoZerado;

            try
            {
                // The entry is a prefix, the current time in DATAHORAMASKS format and the message.
                // It is converted to bytes with CriptografiaAES.stringToBytes before the table
                // check.
                byte[] bytes = Criptografia.CriptografiaAES.stringToBytes(Constantes.Mensagem.PrefixoLog + DateTime.Now.ToString(Constantes.Mensagem.DATAHORAMASKS) + Constantes.Mensagem.MensagemRetornoEtapa + mensagem);

                //Verifica se tem que apagar o log da tabela pra não ficar muito grande
                num = BancoDados.ContarRegistros(Constantes.SelectsGenericos.SELECTLOGS);
                Log.Debug(Constantes.Mensagem.CONTATOTALDELOGS + Convert.ToString(num)); //Maximo 500
                // Above 500 stored entries, a delete runs first. The command text drops
                // TrechoSqlServer on Linux and TrechoLinux elsewhere, so each platform runs it
                // without the other's fragment.
                if (num > 500)
                {
                    cbBuscar = Constantes.SelectsGenericos.DELETELOG;

                    //Ajusta o comando conforme o sistema da instalação
                    if (Servico.Linux)
                    {
                        cbBuscar = cbBuscar.Replace(Constantes.Mensagem.TrechoSqlServer, Constantes.Mensagem.EspacoZerado);
                    }
                    else
                    {
                        cbBuscar = cbBuscar.Replace(Constantes.Mensagem.TrechoLinux, Constantes.Mensagem.EspacoZerado);
                    }
                    BancoDados.Conexao().executaSQL(cbBuscar);

                    Log.Debug(Constantes.Mensagem.APAGOUMILDELINHAS);
                }

                // The new entry is saved with type 0 after any cleanup.
                RegistroLog registro = new RegistroLog();
                registro.DefinirTipo(0);
                registro.DefinirConteudo(bytes);
                BancoDados.Salvar(registro);
            }
            catch (Exception ex)
            {
                // Errors are only written to Log.Erro and never rethrown. This matters because
                // processoThread calls this method from its own catch block.
                Log.Erro(Constantes.Mensagem.OCORREU + ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
