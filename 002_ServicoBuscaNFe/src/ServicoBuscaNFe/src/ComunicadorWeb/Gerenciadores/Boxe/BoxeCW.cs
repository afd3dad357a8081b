/*
 * Sends a stored NF-e or CT-e XML to a remote send service over HTTP and records the outcome on
 * the catalog record it came from. enviarNota builds the file name and calls enviarBoxe.
 * enviarBoxe first probes an availability URL with GET, can optionally resolve the real send URL
 * with a first POST, and then posts the body built by montaXmlEnvioNota. processaRetornoBoxe
 * splits the reply into a code, protocol and message, and trataRetornoBoxe turns these into
 * catalog updates, per-CNPJ error rows and the interrupt flag. The e-mail and proxy fields are set
 * through the setters and read by later sends, so set them before calling enviarNota.
 */
namespace ServicoComunicadorWeb.ComunicadorWeb
{
    using ConexoesDBODBC;
    using global::Servico;
    using ServicoComunicadorWeb.BancoComunicadorWeb;
    using ServicoComunicadorWeb.WebServiceFederal;
    using System;
    using System.Web;


    public class BoxeCW
    {
        /// <summary>
        /// The XML version and send version are written into the versaoxml and versaoenviaboxe
        /// elements of every request body.
        /// </summary>
        private const int ENVIO_BOXE_VERSAO_XML                  = 3;
        private const int ENVIO_BOXE_VERSAO_ENVIA_BOXE           = 1;
        /// <summary>
        /// This is the success status for both the GET probe and the POSTs in enviarBoxe, even
        /// though the name mentions only POST.
        /// </summary>
        private const int SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST = 200;
        /// <summary>
        /// These are values of the numero attribute in the reply. 0, -2 and -3 each get their own
        /// branch in trataRetornoBoxe, and every other value goes to the default branch.
        /// </summary>
        private const int SUCESSO_RETORNO_ENVIO_EMAIL_BOXE       = 0;
        private const int EMAIL_INVALIDO                         = -2;
        private const int ENVIO_XML_INVALIDO                     = -3;
        private const string REGISTRO_CHAVE_URL_ENVIO_EMAIL_BOXE = @"SOFTWARE\Domínio Sistemas Ltda.\WebServiceBelmeLio";
        /// <summary>
        /// Sent as the utilitarioenvio element of each request body.
        /// </summary>
        private const string UTILITARIO_ENVIO_BUSCA_NFE          = "03";

        /// <summary>
        /// ibUtilizaProxy stays false until setDadosProxy sets it, so defineDadosProxyInternet does
        /// nothing by default.
        /// </summary>
        private string isEmailEnvio;
        private string isEmailRetorno;
        private string isProxy;
        private int iiPorta;
        private string isUsuario;
        private string isSenha;
        private bool ibUtilizaProxy;
        /// <summary>
        /// These helpers are all built in the constructor from the same connection, and every send
        /// made through this instance shares them.
        /// </summary>
        private ControleBancoCW iControleBanco;
        private InternetCW icNet;
        private ComunicacaoCW icComunicacao;
        private UtilsThreadCW icUtils;
        private ErrosCW icErros;


        public BoxeCW(ConexaoBanco aConexao)
        {
            iControleBanco = new ControleBancoCW(aConexao);
            icNet          = new InternetCW();
            icComunicacao  = new ComunicacaoCW(aConexao);
            icUtils        = new UtilsThreadCW();
            icErros        = new ErrosCW(aConexao);
        }

        /// <summary>
        /// Returns true only when the document bytes are non-empty and enviarBoxe confirms the send
        /// with a protocol. abInterromperEnvio is passed through to enviarBoxe, which decides
        /// whether the caller should stop sending further documents.
        /// </summary>
        public bool enviarNota(DadosGEConsultaWebServiceBelmeLioCatalogo aNota, DateTime? adtDataEnviarBoxe, ref bool abInterromperEnvio)
        {
            bool lbRetorno               = false,
                 lbSituacaoNotaCancelada = aNota.situacaoNota == ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA;
            string lsNomeArquivo         = "";
            byte[] labyXmlNota           = aNota.xmlNota;

            // Model 1 gives the prefix NFe_ and model 2 gives CTe_. Any other model gives no
            // prefix. Example: a cancelled model 1 document with key K is named NFe_K-can.xml.
            if (aNota.modeloNota == 1)
                lsNomeArquivo = "NFe_";
            else if (aNota.modeloNota == 2)
                lsNomeArquivo = "CTe_";

            lsNomeArquivo += aNota.chaveNota;

            if (lbSituacaoNotaCancelada)
                lsNomeArquivo += "-can";

            lsNomeArquivo += ".xml";

            // A null or empty XML skips the send, returns false and leaves the interrupt flag
            // untouched.
            if (labyXmlNota != null)
            {
                if (labyXmlNota.Length > 0)
                {
                    if (enviarBoxe(labyXmlNota, lsNomeArquivo, aNota, ref abInterromperEnvio))
                    {
                        // The movement entry is added only after a confirmed send, so failed sends
                        // leave no movement entry.
                        string lsDescricaoMovimento = "Enviando documento com a chave " + icUtils.formatarChaveNFe(aNota.chaveNota);

                        if (lbSituacaoNotaCancelada)
                            lsDescricaoMovimento += "-can";

                        lsDescricaoMovimento += " para o BOX-e da empresa " + icUtils.getInscricaoComMascara(aNota.cnpjDestinatario, 0);
                        icComunicacao.adicionaComunicacao(lsDescricaoMovimento);
                        lbRetorno = true;
                    }
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Returns true only when the probe and the final POST both return 200 and trataRetornoBoxe
        /// accepts the parsed reply. The interrupt flag is set here for probe failures 403 or 502
        /// and for a failed URL lookup. trataRetornoBoxe sets it for reply codes. Every other
        /// failure leaves the flag as the caller passed it.
        /// </summary>
        private bool enviarBoxe(byte[] abyXML, string asNomeXML, DadosGEConsultaWebServiceBelmeLioCatalogo aNota, ref bool abInterromperEnvio)
        {
            int liCodigoRetorno = 0, liCodigoRetornoEmailBoxe = 0, liCodigoRetornoDA9281 = 0, liCodigoRetornoEmailBoxe2 = 0;
            bool lbRetorno      = false, lbUsarURLEnvioBoxe = false;
            // The body is built before any network call. If montaXmlEnvioNota fails, the empty
            // string it returns is what gets posted.
            string lsXML        = montaXmlEnvioNota(abyXML, asNomeXML),
                   lsURLEnvioBoxe = ControleINI.getURLEnvioEmailBoxe(ref lbUsarURLEnvioBoxe),
                   lsURLAcessoServ9281 = ControleINI.getURLAcessoServ9281(),
                   lsProtocolo = "",
                   lsXMLRetorno = "",
                   lsMensagem = "";

            // The stored proxy settings must be in place before the GET probe below.
            defineDadosProxyInternet();

            // Nothing is posted unless this GET returns 200.
            liCodigoRetornoDA9281 = icNet.getConteudoHttpGet(lsURLAcessoServ9281, 2);
            ControleLog.inserirLogTXT("Retorno Servidor DA 9281: "+Convert.ToString(icUtils.gf_null_int(Convert.ToString(liCodigoRetornoDA9281))));
            if (liCodigoRetornoDA9281 == SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST)
            {
                ControleLog.inserirLogTXT("Conteúdo Requisição: "+icUtils.gf_null(lsXML));

                // When the INI enables it, the first POST goes to the configured URL and its reply
                // body becomes the real send URL. A non-200 reply records code -99 for the CNPJ
                // and stops further sends.
                if (lbUsarURLEnvioBoxe)
                {
                    liCodigoRetornoEmailBoxe2 = icNet.getConteudoHttpPost(lsURLEnvioBoxe, lsXML, ref lsXMLRetorno, 2);
                    ControleLog.inserirLogTXT("Retorno Servidor DA URL Envio Box-e: "+Convert.ToString(icUtils.gf_null_int(Convert.ToString(liCodigoRetornoEmailBoxe2))));
                    if (liCodigoRetornoEmailBoxe2 == SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST)
                    {
                        lsURLEnvioBoxe = lsXMLRetorno;
                    }else{
                        abInterromperEnvio = trataRetornoDA9281(aNota.cnpjDestinatario);
                        return lbRetorno;
                    }
                }

                // The same body is posted to the final URL. A non-200 reply returns false without
                // an error row and without changing the interrupt flag.
                liCodigoRetornoEmailBoxe = icNet.getConteudoHttpPost(lsURLEnvioBoxe, lsXML, ref lsXMLRetorno, 2);
                ControleLog.inserirLogTXT("Código Retorno: " + icUtils.gf_null_int(Convert.ToString(liCodigoRetornoEmailBoxe)) + " - Conteúdo: " + icUtils.gf_null(lsXMLRetorno));
                if (liCodigoRetornoEmailBoxe == SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST)
                {
                    // Earlier -99 and -22 rows for this CNPJ are cleared as soon as the final URL
                    // answers 200, before the reply is parsed.
                    removeErrosEnvio(aNota.cnpjDestinatario);
                    processaRetornoBoxe(lsXMLRetorno, ref liCodigoRetorno, ref lsProtocolo, ref lsMensagem);
                    lbRetorno = trataRetornoBoxe(liCodigoRetorno, lsProtocolo, lsMensagem, lsXML, lsXMLRetorno, aNota, ref abInterromperEnvio);
                }
            } else {
                // Only a probe status of 403 or 502 stops further sends. Other probe failures just
                // return false.
                if ((liCodigoRetornoDA9281 == 403) || (liCodigoRetornoDA9281 == 502)){
                    abInterromperEnvio = trataRetornoDA9281(aNota.cnpjDestinatario);
                }
            }

            return lbRetorno;
        }

        private void removeErrosEnvio(string asCNPJ)
        {
            icErros.removeErrosComunicacao(-99, asCNPJ);
            icErros.removeErrosComunicacao(-22, asCNPJ);
        }

        /// <summary>
        /// Always returns true, so callers assign the result to the interrupt flag after code -99
        /// has been recorded.
        /// </summary>
        private bool trataRetornoDA9281(string asCNPJ)
        {
            icErros.insereErrosComunicacao(asCNPJ, -99, "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.");
            return true;
        }

        /// <summary>
        /// Expects root/retorno with a numero attribute, an optional protocolo attribute and an
        /// optional mensagem child element. A missing protocol or message becomes an empty string.
        /// Any failure, including a missing numero, sets the code to -1, which trataRetornoBoxe
        /// handles in its default branch. Output that was assigned before the failure is kept.
        /// </summary>
        private void processaRetornoBoxe(string asXML, ref int aiRetorno, ref string asProtocolo, ref string asMensagem)
        {
            try
            {
                System.Xml.XmlDocument lxml = icUtils.ConvertStringToXMLDocument(asXML);

                aiRetorno = Convert.ToInt32(lxml["root"]["retorno"].Attributes["numero"].InnerText);

                if (lxml["root"]["retorno"].Attributes["protocolo"] != null)
                    asProtocolo = Convert.ToString(lxml["root"]["retorno"].Attributes["protocolo"].InnerText);
                else
                    asProtocolo = "";

                if (lxml["root"]["retorno"]["mensagem"] != null)
                    asMensagem = Convert.ToString(lxml["root"]["retorno"]["mensagem"].InnerText);
                else
                    asMensagem = "";
            }
            catch (Exception ex)
            {
                ControleLog.inserirLogException("Erro durante execução do método processaRetornoBoxe(): " + ex.Message);
                aiRetorno = -1;
            }
        }

        /// <summary>
        /// Returns true only for code 0 with a non-empty protocol. The interrupt flag is reset to
        /// false first, and then set only for -99 and for -2 with an invalid-e-mail message.
        /// Example: code -2 with the message "E-mail inválido" stores the record as not sent
        /// without counting an attempt, adds a -22 row and stops further sends. Code -2 with any
        /// other message counts an attempt instead.
        /// </summary>
        private bool trataRetornoBoxe(int aiRetorno, string asProtocolo, string asMensagem, string asXMLEnvio, string asXMLRetorno, DadosGEConsultaWebServiceBelmeLioCatalogo aNota, ref bool abInterromperEnvio)
        {
            bool lb0EnviouBoxe = false, lb2MotivoErro = false, lb22EmailInvalido = false;
            int liCodigoRetorno = 0;

            ControleLog.inserirLogTXT("retorno envio box-e retorno DA: " + Convert.ToString(aiRetorno));
            ControleLog.inserirLogTXT("retorno envio box-e protocolo DA: " + asProtocolo);
            ControleLog.inserirLogTXT("retorno envio box-e mensagem DA: " + asMensagem);
            
            abInterromperEnvio = false;
            switch (aiRetorno)
            {
                case -99:
                    atualizaNotaBoxeCatalogo(false, false, asProtocolo, aiRetorno, asXMLEnvio, asXMLRetorno, aNota);
                    icErros.insereErrosComunicacao(aNota.cnpjDestinatario, -99, "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.");
                    ControleLog.inserirLogTXT("aiRetorno: -99 (SERVIDOR INDISPONÍVEL)");
                    abInterromperEnvio = true;
                    break;
                case EMAIL_INVALIDO:
                    // This is a case-sensitive substring test on the message text.
                    lb22EmailInvalido = asMensagem.Contains("E-mail inv");

                    if (lb22EmailInvalido)
                    {
                        atualizaNotaBoxeCatalogo(false, false, asProtocolo, aiRetorno, asXMLEnvio, asXMLRetorno, aNota);
                        icErros.insereErrosComunicacao(aNota.cnpjDestinatario, -22, "E-mail inválido. Por gentileza verifique e ajuste o endereço de e-mail informado.");
                        ControleLog.inserirLogTXT("al_codigo_retorno_boxe: -2 (ERRO CRITICO) - E-mail inválido");
                        abInterromperEnvio = true;
                    }
                    else {
                        atualizaNotaBoxeCatalogo(false, true, asProtocolo, aiRetorno, asXMLEnvio, asXMLRetorno, aNota);
                        ControleLog.inserirLogTXT("aiRetorno: -2 (ERRO CRITICO) - XML mal formatado, Argumentos incompletos, Código de utilitário de envio inválido, versão XML inválida ou um erro não classificado. Quantidade de tentativas : " + Convert.ToString(liCodigoRetorno) + " - Chave : " + aNota.chaveNota);
                    }
                    break;
                case ENVIO_XML_INVALIDO:
                    atualizaNotaBoxeCatalogo(false, true, asProtocolo, aiRetorno, asXMLEnvio, asXMLRetorno, aNota);
                    ControleLog.inserirLogTXT("aiRetorno: -3 (XML_INVALIDO), Quantidade de tentativas : " + Convert.ToString(liCodigoRetorno) + " - Chave : " + aNota.chaveNota);
                    break;
                case SUCESSO_RETORNO_ENVIO_EMAIL_BOXE:
                    // A success code without a protocol counts as a failed attempt.
                    lb2MotivoErro = (icUtils.gf_null(asProtocolo).Length > 0);

                    if (lb2MotivoErro)
                    {
                        atualizaNotaBoxeCatalogo(true, false, asProtocolo, aiRetorno, asXMLEnvio, asXMLRetorno, aNota);
                        ControleLog.inserirLogTXT("aiRetorno: 0 (SUCESSO) - enviou a nota boxe - " + aNota.chaveNota);
                        lb0EnviouBoxe = true;
                    }
                    else {
                        atualizaNotaBoxeCatalogo(false, true, asProtocolo, aiRetorno, asXMLEnvio, asXMLRetorno, aNota);
                        ControleLog.inserirLogTXT("aiRetorno: 0 (SUCESSO) - não enviou a nota boxe (protocolo inválido) - " + aNota.chaveNota);
                    }
                    break;
                // This branch also receives the -1 that processaRetornoBoxe sets on a parse
                // failure.
                default:
                    atualizaNotaBoxeCatalogo(false, true, asProtocolo, aiRetorno, asXMLEnvio, asXMLRetorno, aNota);
                    ControleLog.inserirLogTXT("aiRetorno: "+ Convert.ToString(aiRetorno) + " (NAO_DEFINIDO), Quantidade de tentativas : " + Convert.ToString(liCodigoRetorno) + " - Chave : " + aNota.chaveNota);
                    break;
                        
            }
            return lb0EnviouBoxe;
        }

        /// <summary>
        /// On success, marks the record S and stores the protocol and today's date. Otherwise it
        /// marks N. When asked to count the attempt, it increments the counter, logs both XMLs and,
        /// while under 10 attempts, posts a retry notice whose text depends on whether the code was
        /// 0. The record is saved in every case.
        /// </summary>
        private void atualizaNotaBoxeCatalogo(bool abEnviouBoxe, bool abAtualizaQuantidadeTentativas, string asProtocolo, int aiCodigoRetornoBoxe, string asXMLEnvio, string asXMLRetorno, DadosGEConsultaWebServiceBelmeLioCatalogo aNota)
        {
            if (abEnviouBoxe)
            {
                aNota.enviouBoxe = "S";
                aNota.protocoloBoxe = asProtocolo;
                aNota.dataEnvio = DateTime.Today;
            }
            else {
                aNota.enviouBoxe = "N";

                if (abAtualizaQuantidadeTentativas)
                {
                    atualizaQuantidadeTentativas(aNota, aiCodigoRetornoBoxe);
                    insereNFeCatalogoLog(aNota, asXMLEnvio, asXMLRetorno);

                    // Once the counter reaches 10, no notice is posted;
                    // atualizaQuantidadeTentativas has stored the reason in motivoBoxe instead.
                    if (aNota.quantidadeTentativasBoxe < 10)
                    {
                        if (aiCodigoRetornoBoxe != 0)
                            icComunicacao.adicionaComunicacao(icUtils.formatarChaveNFe(aNota.chaveNota) + " - Ocorreu erro na recepção do XML no Domínio Atendimento. Será realizada nova tentativa de envio em 30 minutos.");
                        else
                            icComunicacao.adicionaComunicacao(icUtils.formatarChaveNFe(aNota.chaveNota) + " - Ocorreu uma falha na comunicação com os servidores do BOX-e. Será realizada nova tentativa de envio em 30 minutos.");
                    }
                }
            }

            iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aNota);
        }

        /// <summary>
        /// The counter is capped at 10. Reaching 10 stores a reason chosen by the code: 0 gives the
        /// communication-failure text, and any other code gives the reception-error text. Example:
        /// a count of 9 becomes 10 and the reason is set. A record already at 10 stays at 10 and
        /// gets the reason again.
        /// </summary>
        private void atualizaQuantidadeTentativas(DadosGEConsultaWebServiceBelmeLioCatalogo aNota, int aiRetornoBoxe)
        {
            aNota.quantidadeTentativasBoxe += 1;

            if (aNota.quantidadeTentativasBoxe >= 10)
                aNota.quantidadeTentativasBoxe = 10;

            if (aNota.quantidadeTentativasBoxe == 10)
            {
                string lsMotivoBoxe;

                if (aiRetornoBoxe == 0)
                    lsMotivoBoxe = "Ocorreu uma falha na comunicação com os servidores do BOX-e.";
                else
                    lsMotivoBoxe = "Ocorreu erro na recepção do XML no Domínio Atendimento.";

                aNota.motivoBoxe = lsMotivoBoxe;
            }
        }

        /// <summary>
        /// Appends the sent and received XML as UTF-8 bytes under the record's catalog number. When
        /// the log table holds more than 500 rows, it first deletes every row outside the 100
        /// highest I_CATALOGO values. Failures are only logged, so the caller still saves the
        /// catalog record.
        /// </summary>
        private void insereNFeCatalogoLog(DadosGEConsultaWebServiceBelmeLioCatalogo aNota, string asXmlEnvio, string asXMLRetorno)
        {
            int liQtdeRegistrosLog = 0;
            string lsSQL = "";

            try
            {
                byte[] labyXmlEnvio = System.Text.Encoding.UTF8.GetBytes(asXmlEnvio);
                byte[] labyXmlRetorno = System.Text.Encoding.UTF8.GetBytes(asXMLRetorno);

                liQtdeRegistrosLog = iControleBanco.getCount("BETHADBA.EFATENDIMENTO_NFE_CATALOGO_LOG");

                ControleLog.inserirLogTXT("Quantidade de registros na tabela EFATENDIMENTO_NFE_CATALOGO_LOG: " + Convert.ToString(liQtdeRegistrosLog));

                if (liQtdeRegistrosLog > 500)
                {
                    lsSQL = "DELETE FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO_LOG AS LOG WHERE LOG.I_CATALOGO NOT IN(SELECT TOP 100 X.I_CATALOGO FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO_LOG AS X ORDER BY X.I_CATALOGO DESC LIMIT 100)";

                    // ibEscritorio picks the SQL dialect: true keeps the TOP 100 form and false
                    // keeps the LIMIT 100 form.
                    if (DadosAplicacao.ibEscritorio)
                    {
                        lsSQL = lsSQL.Replace(" LIMIT 100", "");
                    }
                    else
                    {
                        lsSQL = lsSQL.Replace(" TOP 100", "");
                    }

                    iControleBanco.iConexao.executaSQL(lsSQL);

                    ControleLog.inserirLogTXT("400 registros excluídos da tabela EFATENDIMENTO_NFE_CATALOGO_LOG");
                }

                DadosEFAtendimentoNFECatalogoLog lDados = new DadosEFAtendimentoNFECatalogoLog();

                // A catalogo that cannot convert to int throws here, and the catch below handles
                // it, so no log row is written.
                lDados.catalogo = Convert.ToInt32(aNota.catalogo);
                lDados.xmlEnvio = labyXmlEnvio;
                lDados.xmlRetorno = labyXmlRetorno;
                iControleBanco.salvarDadosEFAtendimentoNFECatalogoLog(lDados);
            }
            catch (Exception excp)
            {
                ControleLog.inserirLogException("Erro durante execução do método insereNFeCatalogoLog(): " + excp.Message);
            }
        }

        /// <summary>
        /// Pushes the stored proxy settings to icNet only when a proxy is enabled. Otherwise icNet
        /// is left as it is.
        /// </summary>
        private void defineDadosProxyInternet()
        {
            if (ibUtilizaProxy)
            {
                icNet.setDadosProxy(ibUtilizaProxy, isProxy, iiPorta, isUsuario, isSenha, isEmailRetorno);
            }
        }

        /// <summary>
        /// Builds a single ps_xml= form field whose value is an XML envelope. The document bytes
        /// and the file name are Base64-encoded so they fit in element text. Any exception is
        /// logged and yields an empty string.
        /// </summary>
        private string montaXmlEnvioNota(byte[] abyXML, string asNomeXML)
        {
            string lsRetorno;

            try
            {
                string lsXML = Convert.ToBase64String(abyXML);
                asNomeXML = icUtils.encodeStringToBase64String(asNomeXML);

                lsRetorno = "ps_xml=<?xml version='1.0' encoding='iso-8859-1'?>" +
                            "<root>" +
                            "    <versaoxml>" + Convert.ToString(ENVIO_BOXE_VERSAO_XML) + "</versaoxml>" +
                            "    <versaoutilitario>5.00</versaoutilitario>" +
                            "    <versaoenviaboxe>" + Convert.ToString(ENVIO_BOXE_VERSAO_ENVIA_BOXE) + "</versaoenviaboxe>" +
                            "    <emailboxe>" + icUtils.gf_null(ControleINI.getEmailEnvio(isEmailEnvio)) + "</emailboxe>" +
                            "    <emailretorno>" + icUtils.gf_null(isEmailRetorno) + "</emailretorno>" +
                            "    <xml>" + lsXML + "</xml>" +
                            "   <nomearquivo>" + asNomeXML + "</nomearquivo> " +
                            "\t <utilitarioenvio>" + UTILITARIO_ENVIO_BUSCA_NFE + "</utilitarioenvio>" +
                            "    <macAddress>" + icUtils.GetMacAddress() + "</macAddress>" +
                            "  </root>";
            }
            catch (Exception exceptArquivo)
            {
                ControleLog.inserirLogException("Erro durante execução do método montaXmlEnvioNota(): " + exceptArquivo.Message);
                lsRetorno = "";
            }

            return lsRetorno;
        }

        public void setEmailEnvio(string asEmailEnvio)
        {
            isEmailEnvio = asEmailEnvio;
        }

        public void setEmailRetorno(string asEmailRetorno)
        {
            isEmailRetorno = asEmailRetorno;
        }

        /// <summary>
        /// Ignored entirely when DadosAplicacao.ibIxteBex is true. Otherwise it stores the proxy
        /// settings, overwrites the return e-mail too, and applies them to icNet at once.
        /// </summary>
        public void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha, string asEmailRetorno)
        {
            if (!DadosAplicacao.ibIxteBex)
            {
                ibUtilizaProxy = abUtilizaProxy;
                isProxy = asProxy;
                iiPorta = aiPorta;
                isUsuario = asUsuario;
                isSenha = asSenha;
                isEmailRetorno = asEmailRetorno;

                icNet.setDadosProxy(ibUtilizaProxy, isProxy, iiPorta, isUsuario, isSenha, isEmailRetorno);
            }
        }
    }
}
