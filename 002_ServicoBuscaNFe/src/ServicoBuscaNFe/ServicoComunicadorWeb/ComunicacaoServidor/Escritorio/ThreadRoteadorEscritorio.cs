/*
 * Runs one pass of a worker thread that downloads a single received note from the remote routing
 * server and records it in the office's local catalog table. processoThread first sends the
 * company configuration when a database flag row asks for it. Then, if any company is set to fetch
 * notes, it downloads a note, stores it through gerenciaNotaRecebida, and marks it as downloaded
 * only when storing returned true. gerenciaNotaRecebida relies on defineDadosCatalogo to choose
 * the document number and direction for the catalog, and on insereNotaCatalogo to write the XML.
 * The pass's result code is kept in a field that depoisProcessoThread reads to pick the next wait
 * or to save a message row, and the shared flag ibEscritorioTrabalhando is raised at the start of
 * the pass and cleared there.
 */
using System;
using System.Threading;
using System.Runtime;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using Uteis;
using Uteis.Comum;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.WebServiceFederal;
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Escritorio
{
    public class ThreadRoteadorEscritorio : ThreadComunicacaoEscritorio
    {
        /// <summary>
        /// Result code of the current pass, read by depoisProcessoThread; besides server codes it
        /// holds 4, which this class uses for "no companies configured" and matches in case 4.
        /// </summary>
        private int iiRetornoProcesso;
        /// <summary>
        /// Server message paired with iiRetornoProcesso; the no-companies path does not assign it,
        /// so it keeps the previous pass's value.
        /// </summary>
        private string isMensagemRetornoProcesso;

        public ThreadRoteadorEscritorio(string asNomeThread, int aiOrigemLog)
            : base(asNomeThread, aiOrigemLog)
        {
        }

        protected override void processoThread()
        {
            base.processoThread();

            Retorno                  loRetornoGravacaoNota    = null;
            DadosRetorno             loRetornoConsulta        = null;
            DadosRequisicaoServidor  loDadosRequisicaoServidor = null;
            DadosRequisicaoServidor  loDadosNotaVisualizacao  = new DadosRequisicaoServidor();

            // Raised before any server call; only depoisProcessoThread lowers it.
            global::Servico.DadosAplicacao.ibEscritorioTrabalhando = true;

            #region ENVIA CONFIGURACAO DE EMPRESAS SE NECESSÁRIO
            // The configuration is sent only when the flag row asks for it, and the flag is
            // cleared only after a successful send, so a failed send is tried again on the next
            // pass; when nothing needs sending, a made-up success reply lets the download go
            // ahead.
            if (isEnviarConfiguracaoEmpresas())
            {
                loRetornoConsulta = icControleComunicacaoEscritorio.enviarConfiguracaoEmpresas();
                if (loRetornoConsulta.codigo == DadosRetorno.RETORNO_SUCESSO) atualizaEnviarConfiguracaoEmpresas(false);
            }
            else
            {
                loRetornoConsulta = new DadosRetorno(DadosRetorno.RETORNO_SUCESSO);
            }
            #endregion

            // A stop request returns here before depoisProcessoThread runs, so on this path the
            // working flag is not cleared and no wait time is chosen.
            if (isPararProcessoThread()) return;

            if (loRetornoConsulta.codigo == DadosRetorno.RETORNO_SUCESSO)
            {
                // With zero companies set to fetch notes there is nothing to ask for, and code 4
                // leads to the longer idle wait.
                if (iiQuantidadeEmpresasBuscaNotas > 0)
                {
                    loRetornoConsulta = icControleComunicacaoEscritorio.baixarNota();

                    if (loRetornoConsulta.codigo == DadosRetorno.RETORNO_SUCESSO)
                    {
                        // When no note data can be taken from the reply, nothing is stored or
                        // marked, but the reply's code still decides the next wait.
                        loDadosRequisicaoServidor = icControleComunicacaoEscritorio.getDadosNotaBaixada(loRetornoConsulta);
                        if (loDadosRequisicaoServidor != null)
                        {
                            loRetornoGravacaoNota = new Retorno();
                            loRetornoGravacaoNota.ibSucesso = gerenciaNotaRecebida(loDadosRequisicaoServidor);

                            if (loRetornoGravacaoNota != null && loRetornoGravacaoNota.ibSucesso)
                            {
                                // Marking happens only after the catalog write reported success,
                                // so a note that failed to store is not marked.
                                icControleComunicacaoEscritorio.marcarNotaBaixada(loDadosRequisicaoServidor.chaveNota);
                            }
                        }
                    }

                    // The recorded code comes from the download reply, not from the store step, so
                    // a failed store still gives RETORNO_SUCESSO and the normal wait.
                    iiRetornoProcesso = loRetornoConsulta.codigo;
                    isMensagemRetornoProcesso = loRetornoConsulta.mensagem;
                }
                else
                {
                    iiRetornoProcesso = 4;
                    log("Não buscará notas porque está sem empresas configuradas.", 0);
                }
            }
            else
            {
                // A failed configuration send skips the download entirely and its code drives
                // depoisProcessoThread.
                iiRetornoProcesso = loRetornoConsulta.codigo;
                isMensagemRetornoProcesso = loRetornoConsulta.mensagem;
            }

            depoisProcessoThread();
        }

        /// <summary>
        /// Fixed label that identifies this thread type to the base class.
        /// </summary>
        protected override string getTipoNotaString()
        {
            return "ROTEADOR ESCRITÓRIO - ";
        }

        /// <summary>
        /// Three outcomes: a note absent from the catalog is written in full; a note present but
        /// with an empty XML column is written again; a note with XML already present counts as
        /// success without writing. A false result from defineDadosCatalogo or insereNotaCatalogo
        /// makes the caller skip marking the note.
        /// </summary>
        private bool gerenciaNotaRecebida(DadosRequisicaoServidor aDadosNota)
        {
            bool lbRetorno = false;
            bool lbXMLExiste = false;
            
            if (!icControleBanco.isExist(montaSQLExisteNotaCatalogo(aDadosNota), DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
            {
                if (defineDadosCatalogo(aDadosNota)) lbRetorno = insereNotaCatalogo(aDadosNota);
            }
            else
            {
                log("Nota já existe no catálogo do escritório. Chave: " + aDadosNota.chaveNota, 0);
                using (DataTable ldtDadosCatalogo = icControleBanco.executeQuery(montaSQLExisteXMLCatalogo(aDadosNota), DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
                {
                    // The query returns the length of XML_NOTA with null treated as empty text, so
                    // a value of 0 means the row exists without XML content; only the first row is
                    // checked.
                    lbXMLExiste = Convert.ToInt32(ldtDadosCatalogo.Rows[0][0]) > 0;
                }
                if (!lbXMLExiste)
                {
                    log("Apenas o XML será inserido no catálogo do escritório. Chave" + aDadosNota.chaveNota, 0);
                    if (defineDadosCatalogo(aDadosNota)) lbRetorno = insereNotaCatalogo(aDadosNota);
                }
                else
                {
                    log("XML já existe no catálogo do escritório. Chave: " + aDadosNota.chaveNota, 0);
                    lbRetorno = true;
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Chooses the document number and direction code (1 or 2) passed to setDadosImportacao
        /// before the insert; any exception is logged and turned into false.
        /// </summary>
        private bool defineDadosCatalogo(DadosRequisicaoServidor aDadosNota)
        {
            string   lsCodigoUltimaAlteracao;
            bool     lbRetorno;

            try
            {
                // Model 0 is treated as 1; the change is made on the caller's object, so
                // insereNotaCatalogo later sees 1 as well.
                if (aDadosNota.modeloNota == 0) aDadosNota.modeloNota = 1;
                DadosGEEmpre ldgei = getDadosGEEmpre(aDadosNota.cnpj);

                // Notes of type 1 always use direction 1. For a company whose inscription type is
                // public body or CPF, njudEmp 4120 selects the rural producer CNPJ when it is
                // filled and the legal representative's CPF otherwise; other njud values use that
                // CPF; all other companies use the note's CNPJ. Example: CPF type, 4120, empty
                // producer CNPJ gives cpfLegEmp.
                if (aDadosNota.tipoNota == 1)
                {
                    if (ldgei.tinsEmp == (int)ConstantesBelmeLio.TIPO_INSCRICAO_ORGAO_PUBLICO || ldgei.tinsEmp == (int)ConstantesBelmeLio.TIPO_INSCRICAO_CPF)
                    {
                        if (ldgei.njudEmp == 4120)
                            if (UtilsCW.gf_null(ldgei.cnpjProdutorRuralEmp) != "")
                                lsCodigoUltimaAlteracao = ldgei.cnpjProdutorRuralEmp;
                            else
                                lsCodigoUltimaAlteracao = ldgei.cpfLegEmp;
                        else 
                            lsCodigoUltimaAlteracao = ldgei.cpfLegEmp;
                    }
                    else lsCodigoUltimaAlteracao = aDadosNota.cnpj;

                    icCatalogo.setDadosImportacao(lsCodigoUltimaAlteracao, aDadosNota.cnpj, 1, ldgei.codiEmp, aDadosNota.modeloNota, ldgei.tinsEmp,"");
                    lbRetorno = true;
                }
                else
                {
                    //REALIZA A INTERPRETAÇÃO PARA DETERMINAR SE A NOTA É DE ENTRADA OU DE SAIDA CONFORME A NORMA TECNICA
                    DadosGEContador   ldgecon = icControleBanco.getDadosGEContador("WHERE CODI_CON = " + Convert.ToString(ldgei.codiCon));
                    // Accountant and importer settings are read using the codes from the company
                    // record found above.
                    DadosEFImportadorXMLBelmeLio ldgimpxmldpf = icControleBanco.getDadosEFimportadorXMLBelmeLio("WHERE CODI_EMP = " + Convert.ToString(ldgei.codiEmp));

                    // The importer setting chooses whom notes of other types are attributed to: 1
                    // the accountant's CNPJ, 2 the accountant's cpfcCon, 3 the legal
                    // representative's CPF, any other value the note's CNPJ.
                    switch (ldgimpxmldpf.buscarCNPJCPFSaidaDo)
                    {
                        //CNPJ do contador cadastrado no sistema web
                        case 1:
                            lsCodigoUltimaAlteracao = ldgecon.cnpj;
                            break;
                        
                        //CPFC do contador cadastrado no sistema web
                        case 2:
                            lsCodigoUltimaAlteracao = ldgecon.cpfcCon;
                            break;

                        case 3:

                            lsCodigoUltimaAlteracao = ldgei.cpfLegEmp;
                            break;

                        default:
                            lsCodigoUltimaAlteracao = aDadosNota.cnpj;
                            break;
                    }

                    bool lbEmiteServicoSaidaTerceiro = false;
                    // Keeps the switch choice, because lsCodigoUltimaAlteracao may be overwritten
                    // below with the company's own document.
                    string lsCodigoSaida = lsCodigoUltimaAlteracao;

                    // Only model 1 notes that are not cancelled are parsed; cancelled notes and
                    // other models always go to direction 2 with the switch choice.
                    if (aDadosNota.modeloNota == 1 && aDadosNota.situacaoNota != ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA)
                    {
                        XmlDocument xmlNota = icUtils.ConvertStringToXMLDocument(aDadosNota.conteudo);
                        int tipoNota = icUtils.getTipoNotaXML(xmlNota, 1);
                        string DocEmit = icUtils.getInscricaoEmitente(xmlNota, 1, 0);
                        string DocDest = icUtils.getInscricaoDestinatario(xmlNota, 1);

                        // Same document rule as the type 1 branch, so the third-party check
                        // compares the emitter and recipient against the company's own number.
                        if (ldgei.tinsEmp == (int)ConstantesBelmeLio.TIPO_INSCRICAO_ORGAO_PUBLICO || ldgei.tinsEmp == (int)ConstantesBelmeLio.TIPO_INSCRICAO_CPF)
                        {
                            if (ldgei.njudEmp == 4120)
                                if (UtilsCW.gf_null(ldgei.cnpjProdutorRuralEmp) != "")
                                    lsCodigoUltimaAlteracao = ldgei.cnpjProdutorRuralEmp;
                                else
                                    lsCodigoUltimaAlteracao = ldgei.cpfLegEmp;
                            else
                                lsCodigoUltimaAlteracao = ldgei.cpfLegEmp;
                        }
                        else lsCodigoUltimaAlteracao = aDadosNota.cnpj;

                        // When the check is true the note is recorded as direction 1 with the
                        // company's document, otherwise as direction 2 with lsCodigoSaida.
                        if (icUtils.isSaidaEmissaoTerceiro(tipoNota, DocEmit, DocDest, lsCodigoUltimaAlteracao)) lbEmiteServicoSaidaTerceiro = true;
                    }

                    if (lbEmiteServicoSaidaTerceiro)
                    {
                        icCatalogo.setDadosImportacao(lsCodigoUltimaAlteracao, aDadosNota.cnpj, 1, ldgei.codiEmp, aDadosNota.modeloNota, ldgei.tinsEmp,"");
                    }
                    else
                    {
                        icCatalogo.setDadosImportacao(lsCodigoSaida, aDadosNota.cnpj, 2, ldgei.codiEmp, aDadosNota.modeloNota, ldgei.tinsEmp,"");
                    }

                    lbRetorno = true;
                }
            }
            catch (Exception e)
            {
                // Failures in the lookups or in XML parsing end here, so gerenciaNotaRecebida
                // returns false and the note stays unmarked.
                logException("Erro durante execução do método defineDadosCatalogo(): " + e.Message, 0);
                lbRetorno = false;
            }

            return lbRetorno;
        }

        /// <summary>
        /// The XML is parsed before branching, so invalid content is caught below. Cancelled notes
        /// use the cancellation insert; model 1 uses the NFe insert and model 2 the CTe insert. Any
        /// other model inserts nothing yet still logs and returns true.
        /// </summary>
        private bool insereNotaCatalogo(DadosRequisicaoServidor aDadosNota)
        {
            bool lbRetorno;

            try
            {
                XmlDocument xlmDoc = icUtils.ConvertStringToXMLDocument(aDadosNota.conteudo);
                if (aDadosNota.situacaoNota == ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA)
                {
                    icCatalogo.insereCancelamentoCatalogo(xlmDoc, 0m);
                }
                else
                {
                    switch (aDadosNota.modeloNota)
                    {
                        case 1:
                            icCatalogo.insereProcNFeCatalogo(xlmDoc, 0m, true);
                            break;

                        case 2:
                            icCatalogo.insereProcCTeCatalogo(xlmDoc, 0m, true);
                            break;
                    }
                }

                log("Nota recebida inserida no catálogo. Chave: " + aDadosNota.chaveNota, 0);
                lbRetorno = true;
            }
            catch (Exception e)
            {
                logException("Erro durante execução do método insereNotaCatalogo(): " + e.Message, 0);
                lbRetorno = false;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Clears the working flag, then maps the result code: success waits the configured
        /// interval, RETORNO_AGUARDAR_OUTRA_NOTA waits 1 second so the next note is fetched
        /// quickly, and 4 waits the longer configured interval. The error cases save a message row
        /// and do not assign iiSegundosAguardar here.
        /// </summary>
        private void depoisProcessoThread()
        {
            log("Finalizou Thread roteador com o retorno: " + Convert.ToString(iiRetornoProcesso), 0);

            global::Servico.DadosAplicacao.ibEscritorioTrabalhando = false;

            switch (iiRetornoProcesso)
            {

                #region CASE PARA SUCESSO R1
                case DadosRetorno.RETORNO_SUCESSO:
                    iiSegundosAguardar = ControleINI.getTempoParaVerificacaoProximaNota();
                    break;
                #endregion

                #region CASE PARA EXCESSAO R3
                case DadosRetorno.RETORNO_AGUARDAR_OUTRA_NOTA:
                    iiSegundosAguardar = 1;
                    break;
                #endregion

                #region CASE PARA NAO TEM EMPRESAS CONFIGURADAS
                case 4:
                    iiSegundosAguardar = ControleINI.getTempoAguardoProximaVerificacao();
                    break;
                #endregion

                #region CASE PARA ERRO SERVIDOR ESGOTADO -5
                case DadosRetorno.RETORNO_SERVIDOR_INDISPONIVEL:
                    // ldgews is declared in this section and reused by the later ones, because all
                    // switch sections share one scope; each section assigns a new object before
                    // using it.
                    DadosGEConsultaWebServiceMensagem ldgews = new DadosGEConsultaWebServiceMensagem();
                    ldgews.mensagem = "Nenhum servidor de transferência de notas disponível. Tente novamente mais tarde ou entre em contato com o departamento de suporte.TIMER";
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(ldgews);
                    break;
                #endregion

                #region CASE PARA ERRO DE COMUNICACAO WEBSERVICE
                case DadosRetorno.RETORNO_ERRO_REQUISICAO:
                    ldgews = new DadosGEConsultaWebServiceMensagem();
                    ldgews.mensagem = "Não foi possível estabelecer uma comunicação com os servidores. Verifique sua conexão de internet e configuração de Proxy.TIMER";
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(ldgews);
                    break;
                #endregion

                #region CASE PARA SOMENTE INTERROMPER O PROCESSO
                case DadosRetorno.RETORNO_CLIENTE_RESTRITO:
                    ldgews = new DadosGEConsultaWebServiceMensagem();
                    // A marker text rather than a readable message, unlike the other cases, which
                    // end in ".TIMER".
                    ldgews.mensagem = "APENAS_INTERROMPER_PROCESSO";
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(ldgews);
                    break;
                #endregion

                #region CASE PARA NUMERO DE SERIE DINAMICO NAO ENCONTRAR ESCRITORIO
                case DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE:
                    ldgews = new DadosGEConsultaWebServiceMensagem();
                    ldgews.mensagem = "Nenhum Escritório encontrado para o número de série. Favor entre em contato com o departamento de suporte.TIMER";
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(ldgews);
                    break;
                #endregion

                #region CASE PARA OUTROS ERROS NA BUSCA
                default:
                    ldgews = new DadosGEConsultaWebServiceMensagem();
                    // The raw code is appended, so a code of -7 is saved as "Erro buscando nota do
                    // roteador: -7.TIMER".
                    ldgews.mensagem = "Erro buscando nota do roteador: " + Convert.ToString(iiRetornoProcesso) + ".TIMER";
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(ldgews);
                    break;
                #endregion

            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. ab'c
        /// becomes ab''c; null stays null, and string concatenation then inserts it as empty text.
        /// </summary>
        private static string escapaValorSQL(string asValor)
        {
            return asValor == null ? null : asValor.Replace("'", "''");
        }

        /// <summary>
        /// Filters on the same four keys as montaSQLExisteNotaCatalogo; the numeric keys go in
        /// unquoted through Convert.ToString.
        /// </summary>
        private string montaSQLExisteXMLCatalogo(DadosRequisicaoServidor aDadosNota)
        {
            string lsRetorno;
            lsRetorno = "SELECT LEN(COALESCE(XML_NOTA, '')) ";
            lsRetorno += "FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO ";
            lsRetorno += "WHERE CNPJ_DESTINATARIO = '" + escapaValorSQL(aDadosNota.cnpj) + "' ";
            lsRetorno += "AND CHAVE_NOTA = '" + escapaValorSQL(aDadosNota.chaveNota) + "' ";
            lsRetorno += "AND TIPO_NOTA = " + Convert.ToString(aDadosNota.tipoNota) + " ";
            lsRetorno += "AND SITUACAO_NOTA = " + Convert.ToString(aDadosNota.situacaoNota) + "";
            return lsRetorno;
        }

        /// <summary>
        /// Count of catalog rows for the note, used with isExist to decide between a full insert
        /// and the XML-only path.
        /// </summary>
        private string montaSQLExisteNotaCatalogo(DadosRequisicaoServidor aDadosNota)
        {
            string lsRetorno;
            lsRetorno = "SELECT COUNT(I_CATALOGO) ";
            lsRetorno += "FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO ";
            lsRetorno += "WHERE CNPJ_DESTINATARIO = '" + escapaValorSQL(aDadosNota.cnpj) + "' ";
            lsRetorno += "AND CHAVE_NOTA = '" + escapaValorSQL(aDadosNota.chaveNota) + "' ";
            lsRetorno += "AND TIPO_NOTA = " + Convert.ToString(aDadosNota.tipoNota) + " ";
            lsRetorno += "AND SITUACAO_NOTA = " + Convert.ToString(aDadosNota.situacaoNota) + "";
            return lsRetorno;
        }

        /// <summary>
        /// Only the first row of the flag table is read, and a value of 1 means the configuration
        /// must be sent; when ibIxteBex is set and no company fetches notes, nothing is sent
        /// whatever the flag says.
        /// </summary>
        private bool isEnviarConfiguracaoEmpresas()
        {
            bool lbRetorno;
            using (DataTable ldtEFAlteracao = icControleBanco.executeQuery("SELECT POSSUI_ALTERACAO FROM BETHADBA.EFIMPORTADOR_XML_BELMELIO_ALTERACAO", "EFIMPORTADOR_XML_BELMELIO_ALTERACAO"))
            {
                if (Convert.ToInt32(ldtEFAlteracao.Rows[0][0]) == 1)
                    lbRetorno = true;
                else
                    lbRetorno = false;
            }
            if (global::Servico.DadosAplicacao.ibIxteBex && iiQuantidadeEmpresasBuscaNotas == 0)
            {
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Uses the filtered result of the montaSQLGEEmpre query first, and only when that gives
        /// nothing falls back to a record matched by CGCE_EMP equal to the CNPJ.
        /// </summary>
        private DadosGEEmpre getDadosGEEmpre(string asCNPJ)
        {
            DataTable ldtGEEmpre = icControleBanco.executeQuery(montaSQLGEEmpre(asCNPJ), "GEEMPRE");

            DadosGEEmpre ldgei = filtraDadosGEEmpre(ldtGEEmpre);

            if (ldgei == null)
            {
                ldgei = icControleBanco.getDadosGEEmpre("WHERE CGCE_EMP = '" + escapaValorSQL(asCNPJ) + "'");
            }

            return ldgei;
        }

        /// <summary>
        /// Narrows the rows step by step: those with IMPORTAR_NOTAS_VIA_WEB_SERVICE 'S'; if more
        /// than one, also STAT_EMP 'A'; if still more than one, also UEFI_EMP 1; the first
        /// remaining row wins. A step can leave zero rows, e.g. two 'S' rows that are both
        /// inactive, and then null is returned and the caller falls back.
        /// </summary>
        private DadosGEEmpre filtraDadosGEEmpre(DataTable adtGEEmpre)
        {
            DadosGEEmpre ldgei = null;
            DataRow[] ldr = null;

            if (adtGEEmpre != null)
            {
                if (adtGEEmpre.Rows.Count > 0)
                {
                    ldr = adtGEEmpre.Select("IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S'");
                    if (ldr.Length > 1)
                    {
                        ldr = adtGEEmpre.Select("IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND STAT_EMP = 'A'");
                        if (ldr.Length > 1)
                        {
                            ldr = adtGEEmpre.Select("IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND STAT_EMP = 'A' AND UEFI_EMP = 1");
                        }
                    }
                    if (ldr.Length >= 1)
                    {
                        // Only these six fields are filled, which are the ones defineDadosCatalogo
                        // reads.
                        ldgei = new DadosGEEmpre();
                        ldgei.codiEmp = Convert.ToInt32(ldr[0]["CODI_EMP"]);
                        ldgei.codiCon = Convert.ToInt32(ldr[0]["CODI_CON"]);
                        ldgei.cpfLegEmp = Convert.ToString(ldr[0]["CPF_LEG_EMP"]);
                        ldgei.tinsEmp = Convert.ToInt32(ldr[0]["TINS_EMP"]);
                        ldgei.njudEmp = Convert.ToInt32(ldr[0]["NJUD_EMP"]);
                        ldgei.cnpjProdutorRuralEmp = Convert.ToString(ldr[0]["CNPJ_PRODUTOR_RURAL_EMP"]);
                    }
                }
            }

            return ldgei;
        }
    }
}
