/*
 * Sends pending NFe notes through WebServiceNFe, one configured web service at a time.
 * processoThread walks the web services by the shared indice, checks the service status and
 * certificate, and then hands over to EnviarNotas. EnviarNotas repeatedly selects pending notes
 * from campanhaNFe and sends either a batch of TAMANHO_LOTE through EnviarLote, when LoteLiberado
 * allows it, or a single note through EnviarNota. Both paths retry timeouts and follow receipt
 * lookups through ProcessarComRetentativa, save the outcome on each note, and store failures in
 * codigoRetorno and mensagemRetorno, which TratarRetorno turns into an alert after all web
 * services are done. The query filter and the per-note eligibility test read the same seven stage
 * flags of the current web service.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ServicoBuscaNFe
{
    public class ThreadEnvioNFe: ThreadWebService
    {
        #region Variaveis

        /// <summary>
        /// Last failure code seen in a run. Each failed send, failed batch or failed status check
        /// overwrites it, so TratarRetorno acts only on the most recent one. It is reset to 0 at
        /// the start of processoThread, and 0 matches no alert case.
        /// </summary>
        private int codigoRetorno                                        = 0;
        private string mensagemRetorno                                   = string.Empty;
        private const string TIPO_ENVIO                                  = "E";
        /// <summary>
        /// Share, out of 100, of web service identifiers whose CalcularFaixa bucket enables batch
        /// sending. Buckets 0 to 39 pass.
        /// </summary>
        private const int PERCENTUAL_LIBERACAO_LOTE                      = 40;
        private const string CHAVE_LIBERACAO_LOTE                        = "envio_lote_v1";
        /// <summary>
        /// Web services of these states send batches without the hash test in LoteLiberado.
        /// </summary>
        private static readonly string[] ESTADOS_LOTE_LIBERADO           = { "GO", "MS" };
        /// <summary>
        /// A batch is formed only when at least this many notes are pending, and exactly this many
        /// are taken. With 120 pending notes, the passes send 50, then 50, then the remaining 20
        /// one at a time.
        /// </summary>
        private const int TAMANHO_LOTE                                   = 50;
        private const int QUANTIDADE_MAXIMA_LOTE                         = 50;
        /// <summary>
        /// Row cap appended to the query built by MontarConsultaNotas.
        /// </summary>
        private const int LIMITE_REGISTROS                               = 500;

        private const int CODIGO_ERRO                                    = -1;
        private const int CODIGO_OK                                      = 1;
        /// <summary>
        /// TransmitirNota and TransmitirLote pass this timeout code to ProcessarComRetentativa,
        /// which also returns it when a stop is requested.
        /// </summary>
        private const int CODIGO_TIMEOUT                                 = 2;
        /// <summary>
        /// This code means the response carries a receipt in Mensagem, which is then used as Chave
        /// for a lookup before the document is resent.
        /// </summary>
        private const int CODIGO_CONSULTA_RECIBO                         = 3;
        /// <summary>
        /// ProcessarComRetentativa rewrites this code to CODIGO_OK, so callers treat it as a
        /// success.
        /// </summary>
        private const int CODIGO_DUPLICIDADE                             = 5;
        private const int SITUACAO_OPERACAO                              = 1;
        private const int SITUACAO_INDISPONIVEL                          = -10;
        private const int ERRO_WEBSERVICE                                = -3;
        private const int ERRO_ENVIO_LOTE                                = -5;
        private const int ERRO_ASSINANTE                                 = -7;
        private const int ERRO_SITUACAO_WEBSERVICE                       = -8;
        private const int ERRO_DESCONHECIDO                              = -9;
        /// <summary>
        /// Stage values compared with NotaFiscal.MotivoEmissao in WebServiceHabilitado and
        /// NotaRetransmissaoValida, and written into the query filter.
        /// </summary>
        private const int ETAPA_ENVIO                                    = 1;
        private const int ETAPA_CONSULTA_RECIBO                          = 2;
        private const int ETAPA_CONSULTA_SITUACAO                        = 3;
        private const int ETAPA_INUTILIZACAO                             = 4;
        /// <summary>
        /// TipoNota value that selects the normal flags instead of the contingency flags.
        /// </summary>
        private const int VIA_NORMAL                                     = 1;
        private const int WEBSERVICE_ENVIO_LOTE                          = 3;
        #endregion

        #region Construtores

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="nome"></param>
        /// <param name="tempo"></param>
        public ThreadEnvioNFe(string nome, int tempo) : base(nome, tempo)
        {
        }

        #endregion

        #region Métodos sobrescritos

        /// <summary>
        /// Inicializa os parâmetros
        /// </summary>
        protected override void InicializarParametros()
        {
            // Default pause between runs of this thread, in seconds.
            base.iiSegundosAguardar = 30;
        }


        /// <summary>
        /// Processo da Thread que processa as NFe a serem enviadas
        /// </summary>
        protected override void processoThread()
        {
            base.processoThread();

            // Count of notes accepted for the current web service. EnviarNotas increments it by
            // reference, and it is zeroed at the end of each web service's iteration.
            int quantidadeEnviada = 0;
            // houveEnvio and codigoRetorno are reset once per run, not once per web service. After
            // any successful send, houveEnvio stays true for the later web services of the same
            // run.
            this.houveEnvio = false;
            this.codigoRetorno = 0;
            this.indice = 0;
            // indice is the position in base.campanha that PossuiEnvioHabilitado,
            // WebServiceHabilitado, LoteLiberado and MontarFiltroWebServices all read, so it must
            // stay fixed while one web service is handled.
            for (this.indice = 0; this.indice < this.QuantidadeWebServices(); this.indice++)
            {
                // Checked once per web service. A stop request leaves the run without calling
                // TratarRetorno.
                if (this.PararSolicitado())
                {
                    return;
                }

                //Obtenção dos dados do webservice e Busca do certificado configurado
                this.CarregarWebService();

                // With campanhaNFe empty, this web service is skipped before any status check.
                if (campanhaNFe.Count <= 0)
                {
                    continue;
                }


                //Obtem as NFe que comtem envio de eventos para processar
                if (this.PossuiEnvioHabilitado())
                {
                    RetornoEnvio situacao;
                    ConfiguracaoCertificado certificado = null;
                    //Obtem as configurações de envio da NFe
                    if (this.situacaoWebService.Codigo == SITUACAO_OPERACAO)
                    {
                        situacao = WebServiceNFe.ConsultarStatusServico(this.IdentificadorWebService(), ref certificado);
                    }
                    else
                    {
                        situacao = this.situacaoWebService;
                    }
                    

                    // A missing certificate is replaced by one flagged as not found, so the test
                    // below takes the failure branch. This always happens when the live check was
                    // skipped.
                    if (certificado == null)
                    {
                        certificado            = new ConfiguracaoCertificado();
                        certificado.Encontrado = false;
                    }
                    //Verifica se o Envio de Lote está em operação
                    if(situacao.Codigo == SITUACAO_OPERACAO && certificado.Encontrado)
                    {
                        SituacaoWebService.Atualizar(SITUACAO_INDISPONIVEL, this.IdentificadorWebService());
                        this.EnviarNotas(ref quantidadeEnviada);    //Envio do lote
                    }
                    else
                    {                        
                        // The status result is kept so that TratarRetorno can alert on it, unless
                        // a later failure overwrites it.
                        this.codigoRetorno = situacao.Codigo;
                        this.mensagemRetorno = situacao.Mensagem;
                        // Without a certificate, the web service is flagged with a message and
                        // skipped, and the send summary below is not shown.
                        if (!certificado.Encontrado)
                        {
                            //Atualiza a situação do web service para Indisponivel
                            SituacaoWebService.Atualizar(this.IdentificadorWebService(), SITUACAO_INDISPONIVEL, "Parâmetros de configuração do webservice não encontrado!");

                            this.RegistrarLog(Constantes.Mensagem.CertificadoDigitalNaoInformado, 1);
                            continue;
                        }
                        SituacaoWebService.Atualizar(SITUACAO_INDISPONIVEL, this.IdentificadorWebService());
                    }
                }
                else
                {
                    this.RegistrarLog(Constantes.Mensagem.RetornoConsultaNFe, 1);  //Não encontrou NFe pra enviar
                    continue;
                }

                // The summary lines are written only when houveEnvio is set.
                if (this.houveEnvio)
                {
                    StatusTela.Registrar(string.Concat(Constantes.Mensagem.NFeEnviadas, Convert.ToString(quantidadeEnviada), Constantes.Mensagem.ParaSefazRetornado, Utilitarios.DescreverProximoEnvio(this.IdentificadorWebService(), this.IntervaloEspera()), Constantes.Mensagem.EnviarNFeProximoIntervalo));
                    StatusTela.Registrar(string.Concat(Constantes.Mensagem.AtualizacaoStatus, Utilitarios.DescreverProximoEnvio(this.IdentificadorWebService(), this.IntervaloEspera()), Constantes.Mensagem.EnviarNFeProximoIntervalo));
                }

                quantidadeEnviada = 0;
            }

            // Runs once after every web service has been handled, using the last stored code.
            this.TratarRetorno();
        }
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Verifica se a NFe está expirada para ser retransmitida
        /// </summary>
        /// <param name="nota"></param>
        /// <returns></returns>
        protected bool NotaRetransmissaoValida(NotaFiscal nota)
        {
            bool valida = true;
            // Only notes at the situation-query or voiding stage can expire; notes at other stages
            // always pass. A note emitted 61 days ago is flagged, moved to PartidaDoInicio and
            // saved at once, and that situation makes EnviarNotas drop it from campanhaNFe.
            if(nota.MotivoEmissao() == ETAPA_CONSULTA_SITUACAO || nota.MotivoEmissao() == ETAPA_INUTILIZACAO)
            {
                if(nota.DataEmissao() < DateTime.Now.AddDays(-60))
                {
                    nota.DefinirMensagem(Constantes.Mensagem.RetransmissaoExpirada);
                    nota.DefinirSituacao(Constantes.Mensagem.PartidaDoInicio);
                    BancoDados.Salvar(nota);
                    valida = false;
                }
            }

            return valida;
        }


        /// <summary>
        /// Trata e envia o lote de NFe que foi transmitidas
        /// </summary>
        /// <param name="quantidadeEnviada"></param>
        private void EnviarNotas(ref int quantidadeEnviada)
        {
            // Keys that failed during this call. They are excluded from every later selection, so
            // a failed note is not retried until EnviarNotas is called again.
            HashSet<string> chavesComErro = new HashSet<string>();

            // Each pass either marks a note or batch OK, which RemoveAll then drops, or adds its
            // keys to chavesComErro. The pending list therefore shrinks until it is empty or a
            // stop is requested.
            while (true)
            {
                if (this.PararSolicitado())
                {
                    return;
                }

                //Separa as NFe que serão processadas
                List<NotaFiscal> notas = this.SelecionarNotasPendentes(chavesComErro);

                if (notas.Count == 0)
                {
                    return;
                }

                // LoteLiberado is consulted only when a full batch is available. With fewer
                // pending notes, or when batches are not released, only the first pending note is
                // sent in this pass.
                if (notas.Count >= TAMANHO_LOTE && LoteLiberado())
                {
                    List<NotaFiscal> lote = notas.GetRange(0, TAMANHO_LOTE);
                    this.EnviarLote(lote, ref quantidadeEnviada, chavesComErro);
                }
                else
                {
                    this.EnviarNota(notas[0], ref quantidadeEnviada, chavesComErro);
                }

                // Drops notes that were sent successfully and notes expired by
                // NotaRetransmissaoValida. Failed notes stay in campanhaNFe but are filtered out
                // by chavesComErro.
                this.campanhaNFe.RemoveAll(x => x.Retorno() == Constantes.Mensagem.OK || x.Situacao() == Constantes.Mensagem.PartidaDoInicio);                
            } //Final do loop while para processar todos os registros de campanhaNFe
        }


        /// <summary>
        /// Busca as NFe que devem ser processadas e que ainda não estão processadas
        /// </summary>
        /// <param name="chavesComErro"></param>
        /// <returns></returns>
        private List<NotaFiscal> SelecionarNotasPendentes(HashSet<string> chavesComErro)
        {
            List<NotaFiscal> notas = new List<NotaFiscal>();
            // A note is pending when its key has not failed, its stage is enabled on the current
            // web service and it has not expired. The expiry check runs last and saves expired
            // notes as a side effect.
            foreach (NotaFiscal nota in campanhaNFe)
            {
                if (!chavesComErro.Contains(nota.Chave()))
                {
                    if (this.WebServiceHabilitado(nota))
                    {
                        if (this.NotaRetransmissaoValida(nota))
                        {
                            notas.Add(nota);
                        }
                    }
                }
            }

            return notas;
        }


        /// <summary>
        /// Envia a NFe para o webService
        /// </summary>
        /// <param name="nota"></param>
        /// <param name="quantidadeEnviada"></param>
        /// <param name="chavesComErro"></param>
        private void EnviarNota(NotaFiscal nota, ref int quantidadeEnviada, HashSet<string> chavesComErro)
        {
            DocumentoEnvio documento;
            RetornoEnvio retorno;

            // Any exception while building or sending becomes a CODIGO_ERRO result and is handled
            // like a rejected send. For example, Xml() returning null makes GetString throw.
            try
            {
                documento = new DocumentoEnvio()
                {
                    Identificador   = nota.Uf(),
                    Chave           = nota.Chave(),
                    Xml             = System.Text.Encoding.UTF8.GetString(nota.Xml()),
                    TipoNota        = nota.TipoNota(),
                    TipoAutorizacao = nota.TipoWebService(),
                    MotivoEmissao   = nota.MotivoEmissao()
                };

                retorno = this.TransmitirNota(documento);

                this.RegistrarLog(string.Concat(Constantes.Mensagem.ProcessarCampanhaNFe, Convert.ToString(nota.TipoNota()), Constantes.Mensagem.ComStatusNFe, Convert.ToString(nota.MotivoEmissao()), Constantes.Mensagem.WebService, Convert.ToString(nota.TipoWebService()), Constantes.Mensagem.IdentificadorLote, nota.Chave(), Constantes.Mensagem.ProcessamentoRetornado, Convert.ToString(retorno.Codigo), Constantes.Mensagem.Espaco, retorno.Mensagem), 1);
            }
            catch (Exception ex)
            {
                retorno = new RetornoEnvio(CODIGO_ERRO);
                this.RegistrarErro(Constantes.Mensagem.ErroProcessamento + ex.Message, 1);
            }

            //Processado com sucesso
            if (retorno.Codigo == CODIGO_OK)
            {
                this.houveEnvio = true;

                bool envioLote = nota.TipoWebService() == WEBSERVICE_ENVIO_LOTE;
                

                string mensagem = string.Concat(Constantes.Mensagem.NFeProcessada, Utilitarios.DescreverProximoEnvio(this.IdentificadorWebService(), this.IntervaloEspera()), Constantes.Mensagem.ParaSefazRetornado, Utilitarios.FormatarChave(nota.Chave()));

                // Notes authorized through the batch web service type get an extra notice about
                // the next stage.
                if (envioLote)
                {
                    mensagem += Constantes.Mensagem.SeraTransmitidaProximaEtapa;
                }

                mensagem += Constantes.Mensagem.ConsultaProximoIntervalo;

                StatusTela.Registrar(mensagem);

                this.RegistrarLog(Constantes.Mensagem.Aguardando + nota.Chave() + Constantes.Mensagem.AguardandoConsulta, 1);
                quantidadeEnviada++;

                // The note is marked OK, stamped and saved with its XML cleared. The OK retorno is
                // what lets EnviarNotas remove it.
                nota.DefinirRetorno(Constantes.Mensagem.OK);
                nota.DefinirDataEnvio(DateTime.Now);
                nota.DefinirXml((byte[])null);

                BancoDados.Salvar(nota);
                return;
            }

            //Valores de retorno
            this.codigoRetorno   = retorno.Codigo;
            this.mensagemRetorno = retorno.Mensagem;

            StatusTela.Registrar(string.Concat(Constantes.Mensagem.ErroProcessar, Utilitarios.FormatarChave(nota.Chave()), Constantes.Mensagem.IntervaloErroProcessar, Utilitarios.DescreverProximoEnvio(this.IdentificadorWebService(), this.IntervaloEspera()), Constantes.Mensagem.EnviarNFeProximoIntervalo));
            this.RegistrarLog(string.Concat(Constantes.Mensagem.ErroEnviarNFe, Convert.ToString(retorno.Codigo)), 1);
            chavesComErro.Add(nota.Chave());
        }


        /// <summary>
        /// Envia uma única NFe e trata os erros da transmissão 
        /// </summary>
        /// <param name="documento"></param>
        /// <returns></returns>
        private RetornoEnvio TransmitirNota(DocumentoEnvio documento)
        {
            RetornoEnvio retorno;
            this.RegistrarLog(string.Concat(Constantes.Mensagem.EnviandoNFe, documento.Identificador, Constantes.Mensagem.GravadaServidor, documento.Chave, Constantes.Mensagem.ViaNotaFiscal, documento.TipoNota.ToString()), 1);
            // The first attempt goes through TransmitirNFe; only the timeout and receipt
            // follow-ups use ProcessarEnvio.
            retorno = WebServiceNFe.TransmitirNFe(documento);
            this.RegistrarLog(string.Concat(Constantes.Mensagem.TipoRetorno, Convert.ToString(retorno.Codigo), Constantes.Mensagem.MensagemRetorno, retorno.Mensagem), 1);

            // A timeout hands the same document to ProcessarComRetentativa, which retries every 10
            // seconds.
            if (retorno.Codigo == CODIGO_TIMEOUT)
            {
                retorno = this.ProcessarComRetentativa(documento);
            }

            //Envia para consultar o recibo e envia novamente
            while (retorno.Codigo == CODIGO_CONSULTA_RECIBO)
            {
                retorno = this.ProcessarComRetentativa(new DocumentoEnvio
                {
                    Chave         = retorno.Mensagem,
                    Identificador = documento.Identificador
                });
                this.RegistrarLog(string.Concat(Constantes.Mensagem.ConsultaRecibo, Convert.ToString(retorno.Codigo), Constantes.Mensagem.MensagemRetorno, retorno.Mensagem), 1);

                if (retorno.Codigo == CODIGO_OK)
                {
                    retorno = this.ProcessarComRetentativa(documento);
                    this.RegistrarLog(string.Concat(Constantes.Mensagem.EnviandoNFeRetorno, Convert.ToString(retorno.Codigo), Constantes.Mensagem.MensagemRetorno, retorno.Mensagem), 1);
                }
            }

            return retorno;
        }


        /// <summary>
        /// Envia um lote de NFe e trata os erros de transmissão
        /// </summary>
        /// <param name="notas"></param>
        /// <param name="quantidadeEnviada"></param>
        /// <param name="chavesComErro"></param>
        private void EnviarLote(List<NotaFiscal> notas, ref int quantidadeEnviada, HashSet<string> chavesComErro)
        {
            LoteEnvio lote = new LoteEnvio();
            // notasLote keeps only the notes whose document was built, in the same order as
            // lote.Notas, so the outcome is applied to exactly those notes.
            List<NotaFiscal> notasLote = new List<NotaFiscal>();
            string identificadorLote;
            RetornoEnvio retorno;

            foreach (NotaFiscal nota in notas)
            {
                try
                {
                    lote.Notas.Add(new DocumentoEnvio()
                    {
                        Identificador   = nota.Uf(),
                        Chave           = nota.Chave(),
                        Xml             = System.Text.Encoding.UTF8.GetString(nota.Xml()),
                        TipoNota        = nota.TipoNota(),
                        TipoAutorizacao = nota.TipoWebService(),
                        MotivoEmissao   = nota.MotivoEmissao()
                    });                        

                    notasLote.Add(nota);
                }
                catch (Exception ex)
                {
                    //Loga o erro e continua percorrendo o foreach das próximas NFe
                    this.RegistrarErro(Constantes.Mensagem.ErroMontarNota + nota.Chave() + Constantes.Mensagem.ErroMontarNotaDetalhe + ex.Message, 1);

                    chavesComErro.Add(nota.Chave());
                }
            }
            
            // If every note failed to build, nothing is sent and codigoRetorno is left unchanged.
            if (lote.Notas.Count == 0)
            {
                return;
            }
            
            // A fresh identifier is made for each batch. It is sent with the batch, reused for
            // timeout retries and resends, and stored on each note on success.
            identificadorLote = string.Concat(Constantes.Mensagem.PrefixoLote, Guid.NewGuid().ToString(Constantes.Mensagem.PartidaDoInicio));
            try
            {
                retorno = this.TransmitirLote(lote, this.IdentificadorWebService(), identificadorLote);
                this.RegistrarLog(string.Concat(Constantes.Mensagem.LoteEnviado, identificadorLote, Constantes.Mensagem.ComNotas, Convert.ToString(notasLote.Count), Constantes.Mensagem.ProcessamentoLoteRetornado, Convert.ToString(retorno.Codigo), Constantes.Mensagem.Espaco, retorno.Mensagem), 1);
            }
            catch (Exception ex)
            {
                retorno = new RetornoEnvio(CODIGO_ERRO);
                this.RegistrarErro(Constantes.Mensagem.ErroEnviarLoteException + ex.Message, 1);
            }
            
            // The batch succeeds or fails as a whole. On OK, every note in notasLote is counted,
            // marked OK, tagged with the batch identifier and saved with its XML cleared;
            // otherwise every key goes to chavesComErro.
            if (retorno.Codigo == CODIGO_OK)
            {
                this.houveEnvio = true;
                
                foreach (NotaFiscal nota in notasLote)
                {
                    quantidadeEnviada++;
                    nota.DefinirRetorno(Constantes.Mensagem.OK);
                    nota.DefinirDataEnvio(DateTime.Now);
                    nota.DefinirLote(identificadorLote);
                    nota.DefinirXml((byte[])null);
                    BancoDados.Salvar(nota);
                }
                

                StatusTela.Registrar(string.Concat(Constantes.Mensagem.NFeProcessada, Utilitarios.DescreverProximoEnvio(this.IdentificadorWebService(), this.IntervaloEspera()), Constantes.Mensagem.ParaSefazRetornadoLote, Convert.ToString(notasLote.Count), Constantes.Mensagem.NFeDisponiveisParaConsulta));
               
                this.RegistrarLog(string.Concat(Constantes.Mensagem.Campanha, identificadorLote, Constantes.Mensagem.ComNotas, Convert.ToString(notasLote.Count), Constantes.Mensagem.AguardandoProximoIntervalo), 1);
            }
            else
            {
                //Valores de Retorno
                this.codigoRetorno   = retorno.Codigo;
                this.mensagemRetorno = retorno.Mensagem;


                StatusTela.Registrar(string.Concat(Constantes.Mensagem.ErroProcessarLote, Utilitarios.DescreverProximoEnvio(this.IdentificadorWebService(), this.IntervaloEspera()), Constantes.Mensagem.EnviarNFeProximoIntervalo));
                this.RegistrarLog(Constantes.Mensagem.ErroEnviarLote + Convert.ToString(retorno.Codigo), 1);
                
                foreach (NotaFiscal nota in notasLote)
                {
                    chavesComErro.Add(nota.Chave());
                }
            }
        }


        /// <summary>
        /// Envia um lote de NFe e trata os erros de transmissão
        /// </summary>
        /// <param name="lote"></param>
        /// <param name="identificador"></param>
        /// <param name="identificadorLote"></param>
        private RetornoEnvio TransmitirLote(LoteEnvio lote, string identificador, string identificadorLote)
        {
            this.RegistrarLog(string.Concat(Constantes.Mensagem.EnviandoLoteNFe, identificador, Constantes.Mensagem.Lote, identificadorLote, Constantes.Mensagem.ComQuantidadeNotas, Convert.ToString(lote.Notas.Count)), 1);
            // Follows the same flow as TransmitirNota, except that timeout retries and resends
            // after a receipt lookup send a document holding only identificador and the batch
            // identifier as Chave, never the notes' XML.
            RetornoEnvio retorno = WebServiceNFe.TransmitirLote(lote, identificador, identificadorLote);
            this.RegistrarLog(string.Concat(Constantes.Mensagem.TipoRetorno, Convert.ToString(retorno.Codigo), Constantes.Mensagem.MensagemRetorno, retorno.Mensagem), 1);

            if (retorno.Codigo == CODIGO_TIMEOUT)
            {
                retorno = this.ProcessarComRetentativa(new DocumentoEnvio()
                {
                    Identificador = identificador,
                    Chave         = identificadorLote
                });
            }

            //Envia para consultar o recibo e envia novamente
            while (retorno.Codigo == CODIGO_CONSULTA_RECIBO)
            {
                retorno = this.ProcessarComRetentativa(new DocumentoEnvio
                {
                    Chave         = retorno.Mensagem,
                    Identificador = identificador
                });
                this.RegistrarLog(string.Concat(Constantes.Mensagem.ConsultaReciboLote, Convert.ToString(retorno.Codigo), Constantes.Mensagem.MensagemRetorno, retorno.Mensagem), 1);

                if (retorno.Codigo == CODIGO_OK)
                {
                    retorno = this.ProcessarComRetentativa(new DocumentoEnvio()
                    {
                        Identificador = identificador,
                        Chave         = identificadorLote
                    });
                    this.RegistrarLog(string.Concat(Constantes.Mensagem.EnviandoLoteRetorno, Convert.ToString(retorno.Codigo), Constantes.Mensagem.MensagemRetorno, retorno.Mensagem), 1);
                }
            }

            return retorno;
        }


        /// <summary>
        /// Transmite a NFe e verifica o erro/sucesso no envio
        /// </summary>
        /// <param name="documento"></param>
        private RetornoEnvio ProcessarComRetentativa(DocumentoEnvio documento)
        {
            // Starting at CODIGO_TIMEOUT makes the loop run at least once. Trace: timeout,
            // timeout, then OK gives two 10-second pauses and returns OK. A code such as
            // CODIGO_CONSULTA_RECIBO waits 10 seconds, fails the loop test and is returned to the
            // caller.
            RetornoEnvio retorno = new RetornoEnvio(CODIGO_TIMEOUT);
                     
            //Envia NFe enquanto o envio tenha o Timeout
            while (retorno.Codigo == CODIGO_TIMEOUT)
            {
                //Cancela o envio pelo momento do serviço estar parando
                if (this.PararSolicitado())
                {
                    // A stop request returns the timeout code, which every caller treats as a
                    // failure.
                    return retorno;
                }

                retorno = WebServiceNFe.ProcessarEnvio(documento);

                // A duplicate becomes OK so that callers mark the note or batch as sent.
                if (retorno.Codigo == CODIGO_DUPLICIDADE)
                {
                    retorno.Codigo = CODIGO_OK;
                }

                //Foi pra mensageria
                if (retorno.Codigo == CODIGO_OK)
                {
                    return retorno;
                }
                // Blocks the thread for 10 seconds after every answer that is not OK, including
                // the last one before the loop exits.
                System.Threading.Thread.Sleep(10000);
            }

            return retorno;
        }


        /// <summary>
        /// Verifica o código de retorno do envio e registra o alerta correspondente
        /// </summary>
        private void TratarRetorno()
        {
            Log.Debug(Constantes.Mensagem.ValorRetorno + Convert.ToString(this.codigoRetorno));

            Alerta alerta;
            // Only five codes act. Four of them save an Alerta, and ERRO_ASSINANTE calls
            // Parametros.RecarregarAssinante without an alert. A value of 0, the timeout code,
            // CODIGO_ERRO and any other code do nothing.
            switch (this.codigoRetorno)
            {
                case ERRO_ENVIO_LOTE:
                    alerta = new Alerta();
                    alerta.DefinirMensagem(Constantes.Mensagem.NaoPossivelEnviarLote);
                    BancoDados.Salvar(alerta);
                    return;
                case ERRO_WEBSERVICE:
                    alerta = new Alerta();
                    alerta.DefinirMensagem(Constantes.Mensagem.ErroWebService);
                    BancoDados.Salvar(alerta);
                    return;
                case ERRO_ASSINANTE:
                    Parametros.RecarregarAssinante();
                    return;
                case ERRO_SITUACAO_WEBSERVICE:
                    alerta = new Alerta();
                    // The alert text includes the configured processing time converted by
                    // Utilitarios.ConverterMinutos.
                    alerta.DefinirMensagem(Constantes.Mensagem.SituacaoWS + Convert.ToString(Utilitarios.ConverterMinutos(Parametros.Configuracao.TempoProcessamento())) + Constantes.Mensagem.ParaPoderEnviar);
                    BancoDados.Salvar(alerta);
                    return;
                case ERRO_DESCONHECIDO:
                    alerta = new Alerta();
                    alerta.DefinirMensagem(Constantes.Mensagem.ErroDesconhecido + this.mensagemRetorno + Constantes.Mensagem.LoteExecutado);
                    BancoDados.Salvar(alerta);
                    return;
                default:
                    return;
            }
        }


        protected override string MontarConsultaNotas()
        {
            // Joins Constantes.Sql fragments into one query for the current web service. It holds
            // the web service identifier, the fixed status values 140 and 139, the excluded return
            // values -7 and -8, the stage filter from MontarFiltroWebServices and a row cap of
            // LIMITE_REGISTROS.
            return string.Concat(Constantes.Sql.SelectNotas, this.IdentificadorWebService(), Constantes.Sql.AndStatusIn, Convert.ToString(140), Constantes.Sql.Virgula, Convert.ToString(139), Constantes.Sql.AndRetornoNotIn, Convert.ToString(-7), Constantes.Sql.VirgulaRetorno, Convert.ToString(-8), Constantes.Sql.AndFiltro, this.MontarFiltroWebServices(), Constantes.Sql.Limite, Convert.ToString(LIMITE_REGISTROS));
        }

        private string MontarFiltroWebServices()
        {
            // Adds one clause per enabled flag, covering the same seven flags as
            // PossuiEnvioHabilitado. Every clause uses VIA_NORMAL, and the normal and contingency
            // variants differ only in the TipoEvento fragment.
            ConfiguracaoWebService webService = base.campanha[indice];
            List<string> filtros = new List<string>();

            if (webService.EnvioNormal() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO)
            {
                filtros.Add(Constantes.TabelaRetornoWs.TIPO + ETAPA_ENVIO.ToString() + Constantes.TipoEvento.SituacaoDpecServidorNominal + VIA_NORMAL.ToString() + Constantes.TabelaRetornoWs.SITUACAODPEC);
            }

            if (webService.EnvioContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO)
            {
                filtros.Add(Constantes.TabelaRetornoWs.TIPO + ETAPA_ENVIO.ToString() + Constantes.TipoEvento.SituacaoDpecServidorContingencia + VIA_NORMAL.ToString() + Constantes.TabelaRetornoWs.SITUACAODPEC);
            }

            if (webService.ConsultaRecibo() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO)
            {
                filtros.Add(Constantes.TabelaRetornoWs.TIPO + ETAPA_CONSULTA_RECIBO.ToString() + Constantes.TipoEvento.SituacaoDpecServidorNominal + VIA_NORMAL.ToString() + Constantes.TabelaRetornoWs.SITUACAODPEC);
            }

            if (webService.ConsultaReciboContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO)
            {
                filtros.Add(Constantes.TabelaRetornoWs.TIPO + ETAPA_CONSULTA_RECIBO.ToString() + Constantes.TipoEvento.SituacaoDpecServidorContingencia + VIA_NORMAL.ToString() + Constantes.TabelaRetornoWs.SITUACAODPEC);
            }

            if (webService.ConsultaSituacao() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO)
            {
                filtros.Add(Constantes.TabelaRetornoWs.TIPO + ETAPA_CONSULTA_SITUACAO.ToString() + Constantes.TipoEvento.SituacaoDpecServidorNominal + VIA_NORMAL.ToString() + Constantes.TabelaRetornoWs.SITUACAODPEC);
            }

            if (webService.ConsultaSituacaoContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO)
            {
                filtros.Add(Constantes.TabelaRetornoWs.TIPO + ETAPA_CONSULTA_SITUACAO.ToString() + Constantes.TipoEvento.SituacaoDpecServidorContingencia + VIA_NORMAL.ToString() + Constantes.TabelaRetornoWs.SITUACAODPEC);
            }

            if (webService.Inutilizacao() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO)
            {
                // The voiding stage uses a different fragment and has no normal or contingency
                // variant.
                filtros.Add(Constantes.TipoWebService.TipoEnvioEventos + ETAPA_INUTILIZACAO.ToString());
            }

            // With no flag enabled, the FILTRO_VAZIO fragment is returned; processoThread does not
            // reach EnviarNotas in that case, because PossuiEnvioHabilitado is false.
            if (filtros.Count <= 0)
            {
                return Constantes.TabelaRetornoWs.FILTRO_VAZIO;
            }

            // Clauses are joined with SeparadorFiltro; two enabled flags give the first clause,
            // the separator and then the second clause.
            return string.Join(Constantes.Mensagem.SeparadorFiltro, filtros);
        }


        /// <summary>
        /// Verifica a data de horário comercial
        /// </summary>
        /// <returns></returns>
        protected override bool DentroHorarioComercial()
        {
            DateTime inicio;
            DateTime fim;
            DateTime agora = DateTime.Now;
            TimeSpan fimDoDia = new TimeSpan(23, 59, 59);
            bool permitido = false;
            // The window is checked only when ControlaHorario equals SIM. When it equals NAO the
            // thread is always allowed, and any other value blocks it.
            if (Parametros.Configuracao.ControlaHorario() == Constantes.Parametro.SIM)
            {
                inicio = Parametros.Configuracao.HoraInicio();
                fim = Parametros.Configuracao.HoraFim();
                permitido = (agora >= inicio && agora <= fim);
                // A start later than the end means the window crosses midnight. Taking 22:00 and
                // 06:00 both dated today: at 23:00 the end moves to tomorrow 06:00 and the check
                // passes; at 03:00 the start moves to yesterday 22:00 and it passes; at 12:00 the
                // start moves back a day, but 12:00 is after 06:00, so it fails.
                if (!permitido && (inicio > fim))
                {
                    if (agora >= inicio && agora.TimeOfDay <= fimDoDia)
                    {
                        fim = fim.AddDays(1);
                    }
                    else
                    {
                        inicio = inicio.AddDays(-1);
                    }

                    permitido = (inicio <= agora && agora <= fim);
                }
            }
            else
            {
                permitido = (Parametros.Configuracao.ControlaHorario() == Constantes.Parametro.NAO);
            }

            if (!permitido)
            {
                this.RegistrarLog(Constantes.Mensagem.ForaHorarioBrasilia, 1);
            }

            return permitido;
        }


        /// <summary>
        /// Verifica se a NFe pode ser enviado para Sefaz conforme a data de Autorização extendida para o seu estado
        /// </summary>
        /// <returns></returns>
        protected bool LoteLiberado()
        {
            ConfiguracaoWebService webService = base.campanha[indice];
            // Web services of GO and MS pass with no hash test and no log line.
            if (Array.IndexOf(ESTADOS_LOTE_LIBERADO, webService.Uf()) >= 0)
            {
                return true;
            }

            // Other web services pass only with a non-empty identifier whose CalcularFaixa bucket
            // is below 40. The result is fixed for each identifier, so a given web service is
            // either always or never in the batch group.
            bool liberado = !string.IsNullOrEmpty(webService.Identificador()) && CalcularFaixa(webService.Identificador()) < PERCENTUAL_LIBERACAO_LOTE;
            if (liberado)
            {
                this.RegistrarLog(Constantes.Mensagem.DataAutorizacaoExtendidaEs + webService.Identificador() + Constantes.Mensagem.NFeEmModoContingenciaSefazRetornou + webService.Uf() + Constantes.Mensagem.ProximoIntervalo, 1);
            }

            return liberado;
        }


        private static int CalcularFaixa(string valor)
        {
            // Hashes SALT plus the value with MD5 and reads the first four hash bytes as an
            // unsigned 32-bit integer in machine byte order. It keeps the remainder modulo 100,
            // giving 0 to 99; a reading of 1234567 gives 67, which is not below 40.
            using (MD5 md5 = MD5.Create())
            {
                return (int)(BitConverter.ToUInt32(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Constantes.Mensagem.SALT + valor)), 0) % 100u);
            }
        }
        #endregion

        #region Métodos protegidos

        /// <summary>
        /// Verifica se as regras do web service indica envio da NFe
        /// </summary>
        /// <returns></returns>
        protected bool PossuiEnvioHabilitado()
        {
            // True when any of the seven stage flags of the current web service equals
            // TIPO_APAGADO. WebServiceHabilitado applies the same per-flag test to each note.
            return base.campanha[indice].EnvioNormal() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO || 
                   base.campanha[indice].EnvioContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO || 
                   base.campanha[indice].ConsultaRecibo() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO ||
                   base.campanha[indice].ConsultaReciboContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO ||
                   base.campanha[indice].ConsultaSituacao() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO ||
                   base.campanha[indice].ConsultaSituacaoContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO ||
                   base.campanha[indice].Inutilizacao() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;
        }


        /// <summary>
        /// Verifica se o web service da etapa da NFe está habilitado
        /// </summary>
        /// <returns></returns>
        protected bool WebServiceHabilitado(NotaFiscal nota)
        {
            bool habilitado = false;
            // The note's stage picks a pair of flags and TipoNota picks within the pair:
            // VIA_NORMAL reads the normal flag, and any other value reads the contingency flag.
            // Voiding has a single flag. An unknown stage leaves the result false, so such notes
            // are never selected.
            switch (nota.MotivoEmissao())
            {
                case ETAPA_ENVIO:
                    if (nota.TipoNota() == VIA_NORMAL)
                    {
                        habilitado = base.campanha[indice].EnvioNormal() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;//envio de lote
                    }
                    else
                    {
                        habilitado = base.campanha[indice].EnvioContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;
                    }
                    break;
                case ETAPA_CONSULTA_RECIBO:
                    if (nota.TipoNota() == VIA_NORMAL)
                    {
                        habilitado = base.campanha[indice].ConsultaRecibo() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;//consulta recibo
                    }
                    else
                    {
                        habilitado = base.campanha[indice].ConsultaReciboContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;
                    }
                    break;
                case ETAPA_CONSULTA_SITUACAO:
                    if (nota.TipoNota() == VIA_NORMAL)
                    {
                        habilitado = base.campanha[indice].ConsultaSituacao() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;//consulta situação do servidor
                    }
                    else
                    {
                        habilitado = base.campanha[indice].ConsultaSituacaoContingencia() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;
                    }
                    break;
                case ETAPA_INUTILIZACAO:
                    habilitado = base.campanha[indice].Inutilizacao() == Constantes.TipoResultadoRetornoWS.TIPO_APAGADO;//inutilização
                    break;
                default:
                    break;
            }

            return habilitado;
        }
        #endregion
    }
}
