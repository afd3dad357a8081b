/*
 * Sends fiscal document XML (NFe, CTe, NFSe, NFCe) to the BOX-e service over HTTP and records the
 * outcome on the note. enviarNota picks the XML bytes and builds the file name. enviarBoxe checks
 * server availability, resolves the send URL and posts the payload built by montaXmlEnvioNota.
 * processaRetornoBoxe parses the reply, and trataRetornoBoxe chooses per return code how
 * atualizaNotaBoxeCatalogo marks and saves the note. E-mail and proxy settings are held in fields
 * filled by the public setters before sending, and the ref flag abInterromperEnvio tells the
 * caller to stop sending further notes.
 */
using System;
using System.Linq;
using System.Text;
using ConexoesDBODBC;
using System.Windows.Forms;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class BoxeCW
    {
        /// <summary>
        /// Version numbers written into the versaoxml and versaoenviaboxe elements of every
        /// payload.
        /// </summary>
        private const int ENVIO_BOXE_VERSAO_XML = 3;
        private const int ENVIO_BOXE_VERSAO_ENVIA_BOXE = 1;
        /// <summary>
        /// Compared against both the availability GET result and the POST results in enviarBoxe.
        /// </summary>
        private const int SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST = 200;

        /// <summary>
        /// Written as the utilitarioenvio element of the payload.
        /// </summary>
        private const string UTILITARIO_ENVIO_BUSCA_NFE = "03";


        /// <summary>
        /// Passed through ConfiguracaoBoxe.getNomeEmailBoxe to fill emailboxe in the payload.
        /// </summary>
        private string isEmailEnvio;
        /// <summary>
        /// Written as emailretorno in the payload and also forwarded to InternetCW with the proxy
        /// data; setDadosProxy can overwrite it.
        /// </summary>
        private string isEmailRetorno;

        /// <summary>
        /// Proxy settings filled only by setDadosProxy and reapplied by defineDadosProxyInternet
        /// before each send.
        /// </summary>
        private string isProxy;
        private int iiPorta;
        private string isUsuario;
        private string isSenha;

        private bool ibUtilizaProxy;

        /// <summary>
        /// Helpers built on the same connection in the constructor and used for reads, saves, HTTP
        /// calls, user messages and error records.
        /// </summary>
        private ControleBancoCW iControleBanco;
        private InternetCW icNet;
        private ComunicacaoCW icComunicacao;
        private UtilsThreadCW icUtils;
        private ErrosCW icErros;

        public BoxeCW(ConexaoBanco aConexao)
        {
            iControleBanco = new ControleBancoCW(aConexao);
            icNet = new InternetCW();
            icComunicacao = new ComunicacaoCW(aConexao);
            icUtils = new UtilsThreadCW();
            icErros = new ErrosCW(aConexao);
        }

        /// <summary>
        /// Returns true only when the XML was found and enviarBoxe reports the note as accepted
        /// with a protocol; empty or missing XML returns false without any HTTP request.
        /// </summary>
        public bool enviarNota(DadosGEConsultaWebServiceBelmeLioCatalogo aNota, DateTime? adtDataEnviarBoxe, ref bool abInterromperEnvio)
        {
            bool lbRetVal = false;
            // A situacaoNota of 3 makes the note cancelled, which changes both the XML lookup and
            // the file name.
            bool lbNotaCancelada = (aNota.situacaoNota == 3);

            string lsModelo = "";
            byte[] labXML;

            // In native mode the XML is read from the database by key; otherwise the bytes already
            // carried by the note are used.
            if (GlobalVars.gbBoxeNativo)
            {
                if (lbNotaCancelada)
                {
                    // For a cancelled note, the lookup with type 3 is tried first and falls back
                    // to the note's own tipoNota when nothing is found.
                    labXML = iControleBanco.getXMLNotaPorChave(aNota.chaveNota, 3);
                    if (labXML == null)
                    {
                        labXML = iControleBanco.getXMLNotaPorChave(aNota.chaveNota, aNota.tipoNota);
                    }
                }
                else
                {
                    labXML = iControleBanco.getXMLNotaPorChave(aNota.chaveNota, aNota.tipoNota);
                }
            }
            else
            {
                labXML = aNota.xmlNota;
            }

            // The prefix follows modeloNota; any value other than 1 to 4 leaves no prefix, so the
            // name starts with the key itself.
            if (aNota.modeloNota == 1)
            {
                lsModelo = "NFe_";
            }
            else if (aNota.modeloNota == 2)
            {
                lsModelo = "CTe_";
            }
            else if (aNota.modeloNota == 3)
            {
                lsModelo = "NFSe_";
            }
            else if (aNota.modeloNota == 4)
            {
                lsModelo = "NFCe_";
            }

            // Example: modeloNota 2, cancelled, gives "CTe_" + key + "-can.xml".
            lsModelo += aNota.chaveNota;

            if (lbNotaCancelada)
            {
                lsModelo += "-can";
            }
            lsModelo += ".xml";

            if (labXML != null && labXML.Length > 0)
            {
                // A user message is added only after a successful send; failures are reported
                // inside the send path.
                if (enviarBoxe(labXML, lsModelo, aNota, ref abInterromperEnvio))
                {
                    string lsMensagem = $"Enviando documento com a chave {icUtils.formatarChaveNFe(aNota.chaveNota)}";
                    if (lbNotaCancelada)
                        lsMensagem += "-can";
                    lsMensagem += $" para o BOX-e da empresa {icUtils.getInscricaoComMascara(aNota.cnpjDestinatario, 0)}";
                    icComunicacao.adicionaComunicacao(lsMensagem);

                    lbRetVal = true;
                }
            }

            return lbRetVal;
        }

        /// <summary>
        /// Returns true only when trataRetornoBoxe accepts the reply. A non-200 availability check,
        /// a failed URL lookup or a non-200 final POST all return false, and only some of them set
        /// abInterromperEnvio.
        /// </summary>
        private bool enviarBoxe(byte[] abyXML, string asNomeXML, DadosGEConsultaWebServiceBelmeLioCatalogo aNota, ref bool abInterromperEnvio)
        {

            int liRetorno = 0;
            int iCodRetorno = 0;
            int iCodRetornoURLMaisAcessada = 0;

            bool lbEnviou = false;
            bool lbRetornoURLMaisAcessada = false;
            string lsRetornoURLMaisAcessada = "";

            // The payload is built before any network call, so the same body goes to both POSTs
            // below.
            string lsXML = montaXmlEnvioNota(abyXML, asNomeXML);
            string lsURL_Boxe = ConfiguracaoBoxe.getURLEnvioBoxe(ref lbRetornoURLMaisAcessada);
            string lsURL_Boxe_Verifica_DA9281 = ConfiguracaoBoxe.getURLVerificaDisponibilidade();
            string lsRetornoOut = "";
            string lsProtocolo = "";
            string lsMensagem = "";

            // Proxy data must be applied to InternetCW before the first request.
            defineDadosProxyInternet();

            // Availability check by GET; its status code is held in iCodRetorno, which is later
            // reused for the return code parsed from the XML reply.
            iCodRetorno = icNet.getConteudoHttpGet(lsURL_Boxe_Verifica_DA9281, 2);
            Log.logMensagem("Retorno Servidor DA 9281: " + System.Convert.ToString(icUtils.gf_null_int(Convert.ToString(iCodRetorno))));

            if (iCodRetorno == SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST)
            {
                Log.logMensagem("Conteúdo Requisição: " + icUtils.gf_null(lsXML));
                // When the configuration asks for it, a first POST returns the URL to use; its
                // body replaces lsURL_Boxe. If that POST fails, the server is marked unavailable
                // and the note is not sent.
                if (lbRetornoURLMaisAcessada)
                {
                    iCodRetornoURLMaisAcessada = icNet.getConteudoHttpPost(lsURL_Boxe, lsXML, ref lsRetornoURLMaisAcessada, 2);
                    Log.logMensagem("Retorno Servidor DA URL Envio Box-e: " + System.Convert.ToString(icUtils.gf_null_int(Convert.ToString(iCodRetornoURLMaisAcessada))));
                    if (iCodRetornoURLMaisAcessada == SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST)
                    {
                        lsURL_Boxe = lsRetornoURLMaisAcessada;
                    }
                    else
                    {
                        abInterromperEnvio = trataRetornoDA9281(aNota.cnpjDestinatario);
                        return lbEnviou;
                    }
                }

                liRetorno = icNet.getConteudoHttpPost(lsURL_Boxe, lsXML, ref lsRetornoOut, 2);
                Log.logMensagem("Código Retorno: " + icUtils.gf_null_int(Convert.ToString(liRetorno)).ToString() + " - Conteúdo: " + icUtils.gf_null(lsRetornoOut));

                //Código de retorno igual a 200, o XML enviado pela plataforma é válido
                if (liRetorno == SUCESSO_RETORNO_GET_CONTEUDO_HTTP_POST)
                {
                    // Any HTTP 200 clears the -99 and -22 error records for the recipient before
                    // the reply is parsed; trataRetornoBoxe may insert them again.
                    removeErrosEnvio(aNota.cnpjDestinatario);
                    processaRetornoBoxe(lsRetornoOut, ref iCodRetorno, ref lsProtocolo, ref lsMensagem);
                    lbEnviou = trataRetornoBoxe(iCodRetorno, lsProtocolo, lsMensagem, lsXML, lsRetornoOut, aNota, ref abInterromperEnvio);
                }
            }
            else if (iCodRetorno == 403 || iCodRetorno == 502)
            {
                abInterromperEnvio = trataRetornoDA9281(aNota.cnpjDestinatario);
            }

            return lbEnviou;
        }

        /// <summary>
        /// Clears both error codes this class inserts, for one CNPJ.
        /// </summary>
        private void removeErrosEnvio(string asCNPJ)
        {
            icErros.removeErrosComunicacao(-99, asCNPJ);
            icErros.removeErrosComunicacao(-22, asCNPJ);
        }

        /// <summary>
        /// Always records the unavailability error and returns true, so callers use its result
        /// directly as the interrupt flag.
        /// </summary>
        private bool trataRetornoDA9281(string asCNPJ)
        {
            icErros.insereErrosComunicacao(asCNPJ, -99, "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.");
            return true;
        }

        /// <summary>
        /// Expects a reply shaped as root/retorno with a numero attribute, an optional protocolo
        /// attribute and an optional mensagem child. Missing optional parts become empty strings.
        /// </summary>
        private void processaRetornoBoxe(string asXML, ref int aiRetorno, ref string asProtocolo, ref string asMensagem)
        {
            try
            {
                System.Xml.XmlDocument xmldocXML = icUtils.ConvertStringToXMLDocument(asXML, false);
                // A missing root, retorno or numero, or a non-numeric value, throws and ends in
                // the catch below.
                aiRetorno = Convert.ToInt32(xmldocXML["root"]["retorno"].Attributes["numero"].InnerText);

                if (xmldocXML["root"]["retorno"].Attributes["protocolo"] != null)
                {
                    asProtocolo = Convert.ToString(xmldocXML["root"]["retorno"].Attributes["protocolo"].InnerText);
                }
                else
                {
                    asProtocolo = "";
                }

                if (xmldocXML["root"]["retorno"]["mensagem"] != null)
                {
                    asMensagem = Convert.ToString(xmldocXML["root"]["retorno"]["mensagem"].InnerText);
                }
                else
                {
                    asMensagem = "";
                }
            }
            catch (Exception ex)
            {
                Log.logErro("Erro durante execução do método processaRetornoBoxe(): " + ex.Message);
                // On a parse failure the code becomes -1 and the protocol and message keep their
                // incoming values; -1 then takes the default branch of trataRetornoBoxe and counts
                // as a failed attempt.
                aiRetorno = -1;
            }
        }

        /// <summary>
        /// Returns true only for code 0 with a non-empty protocol. It resets the interrupt flag
        /// first, so only the -99 and invalid-e-mail cases leave it true.
        /// </summary>
        private bool trataRetornoBoxe(int aiRetorno, string asProtocolo, string asMensagem, string asXMLEnvio, string asXMLRetorno, DadosGEConsultaWebServiceBelmeLioCatalogo aNota, ref bool abInterromperEnvio)
        {
            int liQuantidadeTentativasBoxe = 0;
            bool lbRetVal = false;


            Log.logMensagem("retorno envio box-e retorno DA: " + Convert.ToString(aiRetorno));
            Log.logMensagem("retorno envio box-e protocolo DA: " + asProtocolo);
            Log.logMensagem("retorno envio box-e mensagem DA: " + asMensagem);

            abInterromperEnvio = false;
            // A -99 reply marks the note as not sent without counting an attempt, records the
            // unavailability error and stops further sending.
            if (aiRetorno == -99)
            {
                atualizaNotaBoxeCatalogo(false, //abEnviouBoxe
                                     false, //abAtualizaQuantidadeTentativas
                                     asProtocolo, //asProtocolo
                                     aiRetorno, //aiCodigoRetornoBoxe
                                     asXMLEnvio, //asXMLenvio
                                     asXMLRetorno, //asXMLRetorno
                                     aNota);

                icErros.insereErrosComunicacao(aNota.cnpjDestinatario, -99, "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.");

                Log.logMensagem("aiRetorno: -99 (SERVIDOR INDISPONÍVEL)");
                abInterromperEnvio = true;
            }
            else
            {
                switch (aiRetorno)
                {
                    case 0: //Sucesso
                        // Code 0 without a protocol is still treated as a failure and counts an
                        // attempt; with code 0 the user sees the communication-failure text.
                        if (icUtils.gf_null(asProtocolo).Length > 0)
                        {
                            atualizaNotaBoxeCatalogo(true, //abEnviouBoxe
                                                     false, //abAtualizaQuantidadeTentativas
                                                     asProtocolo, //asProtocolo
                                                     aiRetorno, //aiCodigoRetornoBoxe
                                                     asXMLEnvio, //asXMLenvio
                                                     asXMLRetorno, //asXMLRetorno
                                                     aNota);

                            Log.logMensagem("aiRetorno: 0 (SUCESSO) - enviou a nota boxe - " + aNota.chaveNota);
                            lbRetVal = true;
                        }
                        else
                        {
                            atualizaNotaBoxeCatalogo(false, //abEnviouBoxe
                                                     true, //abAtualizaQuantidadeTentativas
                                                     asProtocolo, //asProtocolo
                                                     aiRetorno, //aiCodigoRetornoBoxe
                                                     asXMLEnvio, //asXMLenvio
                                                     asXMLRetorno, //asXMLRetorno
                                                     aNota);

                            Log.logMensagem("aiRetorno: 0 (SUCESSO) - não enviou a nota boxe (protocolo inválido) - " + aNota.chaveNota);
                        }

                        break;

                    case -2: //ERRO CRITICO - XML mal formatado, Argumentos incompletos, Código de utilitário de envio inválido, versão XML inválida ou um erro não classificado.
                        // An e-mail error neither counts an attempt nor writes the catalog log; it
                        // records error -22 for the recipient and interrupts sending, since every
                        // note would fail the same way.
                        if (asMensagem.Contains("E-mail inv"))
                        {
                            atualizaNotaBoxeCatalogo(false, //abEnviouBoxe
                                                     false, //abAtualizaQuantidadeTentativas
                                                     asProtocolo, //asProtocolo
                                                     aiRetorno, //aiCodigoRetornoBoxe
                                                     asXMLEnvio, //asXMLenvio
                                                     asXMLRetorno, //asXMLRetorno
                                                     aNota);

                            icErros.insereErrosComunicacao(aNota.cnpjDestinatario, -22, "E-mail inválido. Por gentileza verifique e ajuste o endereço de e-mail informado.");

                            Log.logMensagem($"al_codigo_retorno_boxe: -2 (ERRO CRITICO) - E-mail inválido");
                            abInterromperEnvio = true;
                        }
                        else
                        {
                            atualizaNotaBoxeCatalogo(false, //abEnviouBoxe
                                                     true, //abAtualizaQuantidadeTentativas
                                                     asProtocolo, //asProtocolo
                                                     aiRetorno, //aiCodigoRetornoBoxe
                                                     asXMLEnvio, //asXMLenvio
                                                     asXMLRetorno, //asXMLRetorno
                                                     aNota);

                            Log.logMensagem($"aiRetorno: -2 (ERRO CRITICO) - XML mal formatado, Argumentos incompletos, Código de utilitário de envio inválido, versão XML inválida ou um erro não classificado. " +
                                "Quantidade de tentativas : " + Convert.ToString(liQuantidadeTentativasBoxe) + " - Chave : " + aNota.chaveNota);
                        }
                        break;

                    case -3: //XML Inválido
                        atualizaNotaBoxeCatalogo(false, //abEnviouBoxe
                                                 true, //abAtualizaQuantidadeTentativas
                                                 asProtocolo, //asProtocolo
                                                 aiRetorno, //aiCodigoRetornoBoxe
                                                 asXMLEnvio, //asXMLenvio
                                                 asXMLRetorno, //asXMLRetorno
                                                 aNota);
                        Log.logMensagem($"aiRetorno: -3 (XML_INVALIDO), Quantidade de tentativas : " + Convert.ToString(liQuantidadeTentativasBoxe) + " - Chave : " + aNota.chaveNota);

                        break;

                    default:
                        atualizaNotaBoxeCatalogo(false, //abEnviouBoxe
                                                 true, //abAtualizaQuantidadeTentativas
                                                 asProtocolo, //asProtocolo
                                                 aiRetorno, //aiCodigoRetornoBoxe
                                                 asXMLEnvio, //asXMLenvio
                                                 asXMLRetorno, //asXMLRetorno
                                                 aNota);
                        Log.logMensagem($"aiRetorno: " + Convert.ToString(aiRetorno) + " (NAO_DEFINIDO), Quantidade de tentativas : " + Convert.ToString(liQuantidadeTentativasBoxe) + " - Chave : " + aNota.chaveNota);

                        break;
                }
            }

            return lbRetVal;
        }

        /// <summary>
        /// Every path ends by saving the note, so the flags set here are persisted even when
        /// nothing is counted. Attempts and the catalog log entry are written only for failures
        /// that request counting.
        /// </summary>
        private void atualizaNotaBoxeCatalogo(bool abEnviouBoxe, bool abAtualizaQuantidadeTentativas, string asProtocolo, int aiCodigoRetornoBoxe, string asXMLEnvio, string asXMLRetorno, DadosGEConsultaWebServiceBelmeLioCatalogo aNota)
        {
            if (abEnviouBoxe)
            {
                aNota.enviouBoxe = "S";
                aNota.protocoloBoxe = asProtocolo;
                // The send date is the local clock at the moment the reply is handled.
                aNota.dataEnvio = DateTime.Now;
            }
            else
            {
                aNota.enviouBoxe = "N";

                if (abAtualizaQuantidadeTentativas)
                {
                    // The counter is raised before the check below, so the failure that reaches 10
                    // posts no retry message; the note then keeps motivoBoxe instead.
                    atualizaQuantidadeTentativas(aNota, aiCodigoRetornoBoxe);
                    insereNFeCatalogoLog(aNota, asXMLEnvio, asXMLRetorno);

                    // Below 10 attempts, the retry text depends on the code: non-zero means a
                    // rejection of the XML, zero means an accepted request with no usable
                    // protocol.
                    if (aNota.quantidadeTentativasBoxe < 10)
                    {
                        if (aiCodigoRetornoBoxe != 0)
                        {
                            icComunicacao.adicionaComunicacao($"{icUtils.formatarChaveNFe(aNota.chaveNota)} - Ocorreu erro na recepção do XML no Domínio Atendimento. Será realizada nova tentativa de envio em 30 minutos.");
                        }
                        else
                        {
                            icComunicacao.adicionaComunicacao($"{icUtils.formatarChaveNFe(aNota.chaveNota)} - Ocorreu uma falha na comunicação com os servidores do BOX-e. Será realizada nova tentativa de envio em 30 minutos.");
                        }

                    }
                }
            }
            iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aNota);
        }

        /// <summary>
        /// Raises the attempt count and caps it at 10. Example: 9 becomes 10 and sets motivoBoxe;
        /// 10 becomes 11, is clamped back to 10, and motivoBoxe is written again.
        /// </summary>
        private void atualizaQuantidadeTentativas(DadosGEConsultaWebServiceBelmeLioCatalogo aNota, int aiRetornoBoxe)
        {
            aNota.quantidadeTentativasBoxe++;
            if (aNota.quantidadeTentativasBoxe >= 10)
            {
                aNota.quantidadeTentativasBoxe = 10;
            }

            if (aNota.quantidadeTentativasBoxe == 10)
            {
                string lsMotivoBoxe;
                // Code 0 reaches here only when no protocol came back, so it is described as a
                // communication failure; any other code as a reception error.
                if (aiRetornoBoxe == 0)
                {
                    lsMotivoBoxe = "Ocorreu uma falha na comunicação com os servidores do BOX-e.";
                }
                else
                {
                    lsMotivoBoxe = "Ocorreu erro na recepção do XML no Domínio Atendimento.";
                }

                aNota.motivoBoxe = lsMotivoBoxe;
            }
        }

        /// <summary>
        /// Stores the sent payload and the raw reply as UTF-8 bytes for the note's catalog. Any
        /// exception, including one from the trim, is only logged, so logging never breaks the send
        /// flow.
        /// </summary>
        private void insereNFeCatalogoLog(DadosGEConsultaWebServiceBelmeLioCatalogo aNota, string asXmlEnvio, string asXMLRetorno)
        {
            int iCountLog = 0;
            string lsSQL = "";

            try
            {
                byte[] labXmlEnvio = Encoding.UTF8.GetBytes(asXmlEnvio);
                byte[] labXmlRetorno = Encoding.UTF8.GetBytes(asXMLRetorno);

                iCountLog = iControleBanco.getCount("BETHADBA.EFATENDIMENTO_NFE_CATALOGO_LOG");
                Log.logMensagem("Quantidade de registros na tabela EFATENDIMENTO_NFE_CATALOGO_LOG: " + Convert.ToString(iCountLog));

                // Above 500 rows, every row outside the 100 highest I_CATALOGO values is deleted.
                // Example: 501 rows leave 100, and the insert below makes 101.
                if (iCountLog > 500)
                {
                    // The statement carries both TOP 100 and LIMIT 100; one of them is stripped
                    // below according to the database mode.
                    lsSQL = "DELETE FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO_LOG AS LOG WHERE LOG.I_CATALOGO NOT IN(SELECT TOP 100 X.I_CATALOGO FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO_LOG AS X ORDER BY X.I_CATALOGO DESC LIMIT 100)";

                    if (GlobalVars.gbBoxeNativo)
                    {
                        lsSQL = lsSQL.Replace(" LIMIT 100", "");
                    }
                    else
                    {
                        lsSQL = lsSQL.Replace(" TOP 100", "");
                    }

                    iControleBanco.iConexao.executaSQL(lsSQL);
                    Log.logMensagem("400 registros excluídos da tabela EFATENDIMENTO_NFE_CATALOGO_LOG");
                }


                DadosEFAtendimentoNFECatalogoLog ldNFeCatalogoLog = new DadosEFAtendimentoNFECatalogoLog();

                // The catalog value on the note is converted to an int; a non-numeric value throws
                // and is caught below.
                ldNFeCatalogoLog.catalogo = Convert.ToInt32(aNota.catalogo);
                ldNFeCatalogoLog.xmlEnvio = labXmlEnvio;
                ldNFeCatalogoLog.xmlRetorno = labXmlRetorno;

                iControleBanco.salvarDadosEFAtendimentoNFECatalogoLog(ldNFeCatalogoLog);
            }
            catch (Exception ex)
            {
                Log.logErro("Erro durante execução do método insereNFeCatalogoLog(): " + ex.Message);
            }
        }

        private void defineDadosProxyInternet()
        {
            // Nothing is sent to InternetCW unless a proxy was enabled through setDadosProxy.
            if (ibUtilizaProxy)
            {
                icNet.setDadosProxy(ibUtilizaProxy, isProxy, iiPorta, isUsuario, isSenha, isEmailRetorno);
            }
        }

        /// <summary>
        /// Builds the POST body as "ps_xml=" followed by an ISO-8859-1 XML document. The note XML
        /// and the file name are both Base64 encoded, so neither needs escaping inside the tags. On
        /// any exception it logs and returns an empty string.
        /// </summary>
        private string montaXmlEnvioNota(byte[] abyXML, string asNomeXML)
        {
            string lsRetVal;
            try
            {
                // Base64 of the raw bytes keeps the original encoding of the note XML intact.
                string lsBase64XML = Convert.ToBase64String(abyXML);
                asNomeXML = icUtils.encodeStringToBase64String(asNomeXML);

                lsRetVal = "ps_xml=" +
                            "<?xml version='1.0' encoding='iso-8859-1'?>" +
                            "<root>" +
                            "    <versaoxml>" + Convert.ToString(ENVIO_BOXE_VERSAO_XML) + "</versaoxml>" +
                            "    <versaoutilitario>" + "7.11" + "</versaoutilitario>" +
                            "    <versaoenviaboxe>" + Convert.ToString(ENVIO_BOXE_VERSAO_ENVIA_BOXE) + "</versaoenviaboxe>" +
                            "    <emailboxe>" + icUtils.gf_null(ConfiguracaoBoxe.getNomeEmailBoxe(isEmailEnvio)) + "</emailboxe>" +
                            "    <emailretorno>" + icUtils.gf_null(isEmailRetorno) + "</emailretorno>" +
                            "    <xml>" + lsBase64XML + "</xml>" +

                            "   <nomearquivo>" + asNomeXML + "</nomearquivo> " +

                            "\t <utilitarioenvio>" + UTILITARIO_ENVIO_BUSCA_NFE + "</utilitarioenvio>" +
                            "    <macAddress>" + icUtils.GetMacAddress() + "</macAddress>" +
                            "  </root>";
            }
            catch (Exception ex)
            {
                Log.logErro("Erro durante execução do método montaXmlEnvioNota(): " + ex.Message);
                lsRetVal = "";
            }

            return lsRetVal;
        }

        /// <summary>
        /// Only stores the value; it is read when the next payload is built.
        /// </summary>
        public void setEmailEnvio(string asEmailEnvio)
        {
            isEmailEnvio = asEmailEnvio;
        }

        public void setEmailRetorno(string asEmailRetorno)
        {
            isEmailRetorno = asEmailRetorno;
        }

        /// <summary>
        /// With a Postgres database every argument is ignored, including the return e-mail, and no
        /// proxy is set. Otherwise the values are stored and applied to InternetCW at once, then
        /// reapplied before each send.
        /// </summary>
        public void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha, string asEmailRetorno)
        {
            if (!GlobalVars.isBancoPostgres())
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
