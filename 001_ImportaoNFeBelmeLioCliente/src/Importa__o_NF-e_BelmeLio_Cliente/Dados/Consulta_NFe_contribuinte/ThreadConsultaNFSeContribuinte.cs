/*
 * Downloads NFS-e documents for each configured company from the contributor NFS-e service, paging
 * by NSU, and records them in the catalog. processoThread walks the company list through the
 * shared index iiIndexEmpresa. For each allowed company with a valid certificate it calls
 * enviaConsulta repeatedly from the stored NSU while the service answers 200. Each answer goes to
 * fncTrataRetornoENotas, which parses the JSON "children", decompresses each document, persists
 * the advanced NSU through atualizaUltNSU and hands the XML to trataNota. trataNota picks the
 * service-note or cancellation branch by root element, and the schedule checks decide whether
 * downloading is allowed at the current time.
 */
using ServicoComunicadorWeb;
using Uteis;
using Internet;
using System;
using System.Linq;
using System.Net;
using System.Xml.XPath;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.Dados;
using Newtonsoft.Json.Linq;
using System.Threading;
using Newtonsoft.Json;
using static Importação_NF_e_BelmeLio_Cliente.Program;

namespace Importação_NF_e_BelmeLio_Cliente
{
    public class ThreadConsultaNFSeContribuinte : ThreadBaseDownloadCW
    {
        /// <summary>
        /// Passes the nfseContribuintes environment and the fixed value 2 to the base download
        /// thread, along with the caller's flag and company sequence.
        /// </summary>
        public ThreadConsultaNFSeContribuinte(bool indComunicaNFeCliente, string numeSequenEmp)
            : base(AmbienteCte.nfseContribuintes, 2, indComunicaNFeCliente, numeSequenEmp)
        {
        }
        protected override void processoThread()
        {
            try
            {
                // Declared once for the whole run, so the status code of the previous company's
                // last request carries into the next company. mensagemInicioProcesso is what
                // forces the first request for each company regardless of that status.
                var response = new RequisicaoResposta();
                var qtdNotas = 0;
                var qtdNotaEmpresa = 0;
                var qtdNotasNovas = 0;
                WebException webException;
                var erroEmpresa = false;
                var testeBy = false;

                ibMsgProcessoConcluido = false;

                log("Tentativas com erro na vez atual: " + Convert.ToString(getQuantidadeEmpresas()), 0);

                // iiIndexEmpresa is a shared field, not a local, because defineCNPJ and
                // atualizaUltNSU read it to find the current company entry.
                for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
                {
                    var mensagemInicioProcesso = true;

                    //A execução será abortada caso o usuário tenha clicado no botão Parar ou quando a aplicação esteja sendo fechada.
                    if (isPararProcessoThread()) { return; }

                    //Zera Ultimo NSU

                    setUltNSUControle(0, false);
                    // The NSU control values are reset before the next company's data is loaded,
                    // so that company starts from its own stored NSU and not from the previous
                    // company's.
                    setMaxNSU(-1, false);

                    // Runs before the permission, company and certificate checks below, which read
                    // the current company's settings through getters.
                    carregaDadosConsulta();

                    // A company is queried only when the base permission holds and at least one of
                    // its NFS-e import flags (entry or service) is "S".
                    if (isPermiteProcessoEmpresa() && isEmpresaParaProcessar())
                    {
                        adicionaComunicacao("Início consulta " + getMensagemTipoProcesso().Replace(ServicoComunicadorWeb.Dados.Constantes.CONST_REMOVER_EVENTOS, "") + ": CNPJ " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                        // Marks that at least one company actually started a query in this run.
                        ibMsgProcessoConcluido = true;

                        // When the certificate check fails, the company gets no request and no
                        // end-of-query or count messages.
                        if (icControleCertificados.verificaValidadeCertificadoConsulta(getCertificadoConsulta(), getCNPJEmpresa(), iConexao, getTipoNotaString(), getModeloNota()))
                        {
                            var exibirInscricaoConsulta = true;
                            // Pages through results. Each pass sends the current NSU, and the loop
                            // stops as soon as a response comes back with a status other than 200.
                            while (response.StatusCode == 200 || mensagemInicioProcesso)
                            {
                                mensagemInicioProcesso = false;
                                if (isPararProcessoThread()) { return; }
                                webException = null;

                                log("Chamada da rotina 'enviaConsulta'. Certificado de consulta: " + getNomeAmigavelCertificadoConsulta(), 1);
                                // enviaConsulta reports success through its return value and fills
                                // webException on a failed call. The response object is reused and
                                // overwritten on each call.
                                if (enviaConsulta(ref response, ref webException))
                                {
                                    log("Feita chamada da rotina 'enviaConsulta'. Certificado de consulta: " + getNomeAmigavelCertificadoConsulta(), 1);
                                    // The masked inscription is shown only once per company, on
                                    // the first successful request without an exception.
                                    if (exibirInscricaoConsulta && webException == null)
                                    {
                                        adicionaComunicacao("Inscrição consulta: " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                                        exibirInscricaoConsulta = false;
                                    }
                                    fncTrataRetornoENotas(response, ref qtdNotaEmpresa, ref qtdNotasNovas);
                                }
                                else
                                {
                                    log("Erro na chamada da rotina 'enviaConsulta'. Certificado de consulta: " + getNomeAmigavelCertificadoConsulta(), 1);
                                    icGerenciadorErros.defineQtdTentativasErroControlado(iiQtdTentativasErroControlado);
                                    // A result of -1 marks the certificate as incorrect for this
                                    // CNPJ. Without a company-level error the company's loop ends
                                    // here. With one, both NSU values are reset with the true flag
                                    // and the loop is re-evaluated at once, skipping the count
                                    // update and the pause below.
                                    if (icGerenciadorErros.fncdefineErroIntegracao(webException, ref erroEmpresa) == -1)
                                    {
                                        icGerenciadorErros.defineCertificadoConsultaIncorreto(getCNPJEmpresa(), getCertificadoConsulta().Subject);
                                        if (!erroEmpresa) { break; }
                                        setMaxNSU(0, true);
                                        setUltNSUControle(0, true);
                                        continue;
                                    }
                                }
                                // qtdNotaEmpresa counts one page, filled by fncTrataRetornoENotas.
                                // It is folded into the company total and zeroed so the next page
                                // starts from 0.
                                qtdNotas += qtdNotaEmpresa;
                                qtdNotaEmpresa = 0;
                                // Waits three seconds between consecutive requests for the same
                                // company.
                                Thread.Sleep(3000);
                            }

                            // The CONST_REMOVER_* values are cut out of the process label so it
                            // reads correctly in these summary messages.
                            adicionaComunicacao("Fim consulta " + getMensagemTipoProcesso().Replace(ServicoComunicadorWeb.Dados.Constantes.CONST_REMOVER_EVENTOS, "") + ": CNPJ " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + " - concluída");
                            adicionaComunicacao("Qtd. de " + Convert.ToString(qtdNotas) + getMensagemTipoProcesso().Replace(ServicoComunicadorWeb.Dados.Constantes.CONST_REMOVER_PDF, "") + " baixadas: CNPJ " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                            adicionaComunicacao("Qtd. de " + Convert.ToString(qtdNotasNovas) + getMensagemTipoProcesso().Replace(ServicoComunicadorWeb.Dados.Constantes.CONST_REMOVER_PDF, "") + " novos baixados: CNPJ " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                            // The counters are zeroed after the summary so the next company's
                            // totals start at 0. qtdNotasNovas is accumulated by reference inside
                            // fncTrataRetornoENotas, not page by page here.
                            qtdNotaEmpresa = 0;
                            qtdNotas = 0;
                            qtdNotasNovas = 0;
                        }
                    }
                }
                log("Fim da rotina 'processoThread'", 0);

                // testeBy is false on every path here; the base routine uses it to set the wait
                // before the next run.
                defineSegundosAguardarProximaConsulta(testeBy);
            }
            catch (Exception ex)
            {
                // Any exception escaping the company loop ends processing of the remaining
                // companies for this run; it is only logged.
                logException("Erro na rotina 'processoThread': " + ex.Message, 0);
            }
        }
        protected override bool enviaConsulta(ref RequisicaoResposta docResponse, ref WebException exc)
        {
            // Requests documents after the NSU returned by getUltNSU, authenticating with the
            // current company's consultation certificate.
            return icConsumo.nfseContribuintes.getNFeDestinada(getUltNSU(), getCertificadoConsulta(), ref docResponse, ref exc);
        }
        protected void fncTrataRetornoENotas(RequisicaoResposta resp, ref int qtdNotaEmpresa, ref int qtdNotasNovas)
        {
            try
            {
                log("StatusCode: " + resp.StatusCode.ToString(), 1);

                // Empty content is checked before the status code. It is treated as "nothing new",
                // and the max and control NSU are set to the current NSU with the true flag. The
                // outer loop still continues if the status was 200.
                if(String.IsNullOrEmpty(resp.Conteudo))
                {
                    log("SEFAZ não retornou nenhum NSU na consulta atual. ", 1);
                    setMaxNSU(getUltNSU(), true);
                    setUltNSUControle(getUltNSU(), true);
                    return;
                }

                // A non-200 answer with content changes no counter or NSU. Its status also ends
                // the outer paging loop for this company.
                if (resp.StatusCode != 200)
                {
                    logException("Retorno da sefaz com erro, statuscode: " + resp.StatusCode.ToString(), 0);
                    if (!String.IsNullOrEmpty(resp.Conteudo)) { log(resp.Conteudo, 1); }
                    return;
                }

                // Expects a JSON object whose "children" array holds items with "nsu",
                // "inscricaoPrestador" and "arquivoCompactado". Content that is not a JSON object
                // makes JObject.Parse throw, which the JsonException handler below logs.
                var notasArray = JObject.Parse(resp.Conteudo)["children"];
                if (notasArray != null && notasArray.Type == JTokenType.Array)
                {
                    // The per-item try below lets one bad item fail alone while the others on the
                    // page are still processed.
                    var notas = (JArray)notasArray;
                    log("SEFAZ retornou " + notas.Count.ToString() + " notas", 1);
                    foreach (var nota in notas)
                    {
                        try
                        {
                            var obj = (JObject)nota;
                            // "nsu" is required: a missing key throws inside the per-item try, so
                            // that item is logged and skipped. The other two fields may be absent.
                            var nextNsu = Convert.ToDecimal(obj["nsu"].ToString());
                            var inscricaoPrestadorStr = obj["inscricaoPrestador"]?.ToString();
                            var xmlCompactado = obj["arquivoCompactado"]?.ToString();

                            log("Verificando nota com o NSU: " + nextNsu.ToString(), 1);
                            if (!String.IsNullOrEmpty(xmlCompactado))
                            {
                                // An item whose decompressed XML is empty is skipped without
                                // advancing the NSU or the counters.
                                string xmlDescompactado = UtilsCW.decodeDocZip(xmlCompactado);
                                if (!string.IsNullOrEmpty(xmlDescompactado))
                                {
                                    int resultNota = 0;

                                    // The NSU is persisted before trataNota runs. trataNota also
                                    // catches its own errors, so a document that fails to import
                                    // is still passed over and counted. For example, items with
                                    // NSU 10 and 11 leave 11 stored after the page.
                                    atualizaUltNSU(nextNsu);
                                    // inscricaoPrestadorStr fills the eventoNota parameter, which
                                    // trataNota forwards to both catalog insert calls.
                                    trataNota(xmlDescompactado, nextNsu, ref resultNota, inscricaoPrestadorStr);
                                    qtdNotaEmpresa++;
                                    // resultNota is raised only by the cancellation branch of
                                    // trataNota when the insert succeeds. qtdNotasNovas therefore
                                    // grows only there, while qtdNotaEmpresa counts every
                                    // decompressed document.
                                    qtdNotasNovas += resultNota;
                                    log("Nota com NSU: " + nextNsu.ToString() + " " + (resultNota == 1 ? "inserido" : ""), 1);
                                }
                            }
                            else
                            {
                                log("Nota com NSU: " + Convert.ToString(nextNsu.ToString() + " vazio"), 1);
                            }
                        }
                        catch (Exception ex)
                        {
                            logException("Nota com erro. Falha ao tratar: NSU: " + ex.Message, 0);
                        }
                    }
                }
                else { log("SEFAZ não retornou notas", 1); }

                // Reached after any 200 answer with content, including one without "children" or
                // with failed items. It clears the company's recorded communication errors.
                icErros.removeTodosErrosComunicacaoEmp(getCNPJEmpresa());
            }
            catch (JsonException ex)
            {
                // Logs at most the first 200 characters of the body, followed by "..." when
                // longer, so large payloads do not flood the log.
                logException("Erro ao consumir API: " + ex.Message + System.Environment.NewLine + (resp.Conteudo?.Length > 200 ? resp.Conteudo.Substring(0, 200) + "..." : resp.Conteudo), 0);
            }
            catch (Exception ex)
            {
                logException("Erro na rotina 'trataRetornoENotas' NSU: " + " Erro: " + ex.Message + System.Environment.NewLine + "Stacktrace: " + ex.StackTrace, 0);
            }
        }
        /// <summary>
        /// Decides whether an NFS-e belongs to the company and in which role. A tomador match needs
        /// the service import flag and yields 4. A prestador match needs the entry flag and yields
        /// 1. Because of the else-if, a tomador match with the flag off returns false without
        /// checking the prestador. The comparison is ordinal, so the inscriptions must match
        /// character for character.
        /// </summary>
        protected bool fncVerificaTomadorPrestadorEOfuscamento(string tomadorCnpjCpf, string prestadorCnpjCpf, ref int indFinalOperacao)
        {
            var blnTrataNota = false;
            if (tomadorCnpjCpf.Equals(isCNPJEmpresa))
            {
                if (getImportarNFSeViaWebServiceServico().Equals("S"))
                {
                    indFinalOperacao = 4;
                    blnTrataNota = true;
                }
            }
            else if (prestadorCnpjCpf.Equals(isCNPJEmpresa))
            {
                if (getImportarNFSeViaWebServiceEntrada().Equals("S"))
                {
                    blnTrataNota = true;
                    indFinalOperacao = 1;
                }
            }

            return blnTrataNota;
        }

        /// <summary>
        /// True only when the prestador inscription equals the company CNPJ exactly. A null
        /// argument throws, and trataNota's catch then logs it.
        /// </summary>
        protected bool fncVerificaCancelamento(string cnpjCpfPrestador)
        {
            var blnCancelamento = false;
            if (cnpjCpfPrestador.Equals(isCNPJEmpresa))
            {
                blnCancelamento = true;
            }
            return blnCancelamento;
        }

        /// <summary>
        /// Parses the XML and branches on the root element name. Roots other than the two handled
        /// are ignored without logging. Exceptions are logged with the NSU and not rethrown, so
        /// fncTrataRetornoENotas keeps going.
        /// </summary>
        protected override void trataNota(string xmlDescompactado, decimal nsuNota, ref int resultNota, string eventoNota = "")
        {
            try
            {
                if (xmlDescompactado.Length > 0)
                {
                    var doc = icUtils.ConvertStringToXMLDocument(xmlDescompactado, true);
                    // With an A3 certificate the full decompressed XML is written to the log
                    // before handling.
                    if (ibCertificadoA3)
                    {
                        log("Inicio manipulacao AssinaturaDigital XML NSU " + Convert.ToString(nsuNota) + ": " + xmlDescompactado, 1);
                    }
                    switch (doc.DocumentElement.Name)
                    {
                        case Constantes.CONST_TIPO_DOC_NFSE:
                            {
                                var tomadorCnpjCpf = icUtils.getInscricaoEmitente(doc, 3, 0);
                                var prestadorCnpjCpf = icUtils.getInscricaoDestinatario(doc, 3);
                                int indFinalOperacao = 0;
                                // Notes in which the company is neither the accepted tomador nor
                                // the accepted prestador are dropped here and never reach the
                                // catalog.
                                if (!fncVerificaTomadorPrestadorEOfuscamento(tomadorCnpjCpf, prestadorCnpjCpf, ref indFinalOperacao))
                                { break; }

                                // setDadosImportacao is called right before each insert so the
                                // catalog holds this note's company data and operation indicator.
                                icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), indFinalOperacao, getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), "");
                                icCatalogo.insereNFSeCatalogo(doc, nsuNota, eventoNota);
                                break;
                            }
                        case Constantes.CONST_TIPO_DOC_NFSE_CANCELAMENTO:
                            {
                                // A cancellation document is handled only if it contains at least
                                // one of the three cancellation tags; otherwise it is ignored.
                                if (!(new[] { Constantes.CONST_TIPO_DOC_NFSE_CANCELAMENTO1, Constantes.CONST_TIPO_DOC_NFSE_CANCELAMENTO2, Constantes.CONST_TIPO_DOC_NFSE_CANCELAMENTO3 }.Any(tag => doc.GetElementsByTagName(tag).Count > 0)))
                                { break; }

                                var prestadorCnpjCpf = icUtils.getInscricaoEmitente(doc, 3, 3);
                                int indFinalOperacao = 0;

                                // Unlike the NFS-e branch, no import flag is checked here. The
                                // prestador matching the company gives 4, and any other prestador
                                // gives 1.
                                if (fncVerificaCancelamento(prestadorCnpjCpf))
                                    indFinalOperacao = 4;
                                else
                                    indFinalOperacao = 1;

                                log("Inicio inserir cancelamento NFSe XML NSU " + Convert.ToString(nsuNota), 1);

                                icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), indFinalOperacao, getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), "");
                                if (icCatalogo.insereCancelamentoNFSeCatalogo(doc, nsuNota, eventoNota))
                                {
                                    resultNota = resultNota + 1;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                logException("Erro na rotina 'trataNota' ao tratar a nota de NSU " + nsuNota.ToString() + ": " + ex.Message, 0);
            }
        }
        /// <summary>
        /// In matrix mode the CNPJ is read from the company table by CODI_EMP. Otherwise it comes
        /// from the client company list at the current index. In both modes the consultation CNPJ
        /// and the company CNPJ are set to the same value.
        /// </summary>
        protected override void defineCNPJ()
        {
            if (ibRodouNaMatriz)
            {
                DadosGEEmpre empresaConsulta = icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + getCodiEmp().ToString());
                isCNPJConsulta = empresaConsulta.cgceEmp;
                isCNPJEmpresa = empresaConsulta.cgceEmp;
            }
            else
            {
                isCNPJConsulta = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
                isCNPJEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
            }
        }
        /// <summary>
        /// Fixed note type 4 for this thread, read by the base class.
        /// </summary>
        protected override int getTipoNota()
        {
            return 4;
        }
        /// <summary>
        /// The NSU sent in each request. atualizaUltNSU updates the same company entry's
        /// ultimoNSUEnviadoNFSe field.
        /// </summary>
        protected override decimal getUltNSU()
        {
            return getUltimoNSUEnviadoNFSe();
        }
        /// <summary>
        /// True when either the entry import flag or the service import flag is "S", matching the
        /// two accepted roles in fncVerificaTomadorPrestadorEOfuscamento.
        /// </summary>
        protected bool isEmpresaParaProcessar()
        {
            return getImportarNFSeViaWebServiceEntrada().Equals("S") || getImportarNFSeViaWebServiceServico().Equals("S");
        }
        /// <summary>
        /// An A3 certificate bypasses the download schedule. Otherwise the matrix schedule or the
        /// client schedule decides.
        /// </summary>
        protected override bool isPermiteBaixarNotas()
        {
            if (ibCertificadoA3)
            {
                return true;
            }
            else
            {
                if (ibRodouNaMatriz)
                {
                    return fncPermiteProcesso();
                }
                else
                {
                    return fncPermiteProcessoCliente();
                }
            }
        }
        /// <summary>
        /// Uses the client configuration's start and end DateTime values as stored. When
        /// horarioDownloadXML is STRING_NAO there is no time restriction, and when it is STRING_SIM
        /// the current time must fall inside the window. A window whose start is later than its end
        /// crosses midnight and is shifted by one day as in fncPermiteProcesso.
        /// </summary>
        protected bool fncPermiteProcessoCliente()
        {
            DateTime dataHoraAtual = DateTime.Now;
            DateTime dataHoraInicioColetaDoBelmeLio = ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLInicioUtilizar;
            DateTime dataHoraFimColetaDoBelmeLio = ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLFimUtilizar;
            TimeSpan duracaoTempoDia = new TimeSpan(23, 59, 59);

            var processoAtivo = ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == Constantes.STRING_NAO;
            if (!processoAtivo)
            {
                processoAtivo = ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == Constantes.STRING_SIM && dataHoraAtual >= dataHoraInicioColetaDoBelmeLio && dataHoraAtual <= dataHoraFimColetaDoBelmeLio;
                if (!processoAtivo && dataHoraInicioColetaDoBelmeLio > dataHoraFimColetaDoBelmeLio)
                {
                    if (dataHoraAtual >= dataHoraInicioColetaDoBelmeLio && dataHoraAtual.TimeOfDay <= duracaoTempoDia)
                    { dataHoraFimColetaDoBelmeLio = dataHoraFimColetaDoBelmeLio.AddDays(1); }
                    else
                    { dataHoraInicioColetaDoBelmeLio = dataHoraInicioColetaDoBelmeLio.AddDays(-1); }
                    processoAtivo = dataHoraInicioColetaDoBelmeLio <= dataHoraAtual && dataHoraAtual <= dataHoraFimColetaDoBelmeLio;
                }
            }
            if (!processoAtivo) { log("Não permitido processar", 1); }
            return processoAtivo;
        }
        /// <summary>
        /// Builds today's start and end from the configured times. With start 22:00 and end 06:00,
        /// at 23:30 the end moves to 06:00 tomorrow, so the time is allowed. At 03:00 the start
        /// moves to 22:00 yesterday, so it is allowed. At 12:00 it falls after 06:00 today, so it
        /// is refused.
        /// </summary>
        protected bool fncPermiteProcesso()
        {
            DateTime dataHoraAtual = DateTime.Now;
            DateTime dataHoraInicioColetaDoBelmeLio = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                                                    DateTime.Now.Day,
                                                                    ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio.Hours,
                                                                    ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio.Minutes,
                                                                    ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio.Seconds);
            DateTime dataHoraFimColetaDoBelmeLio = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                                                    DateTime.Now.Day,
                                                                    ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim.Hours,
                                                                    ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim.Minutes,
                                                                    ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim.Seconds);
            TimeSpan horaFinalDia = new TimeSpan(23, 59, 59);

            var processoAtivo = ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == Constantes.STRING_NAO;
            if (!processoAtivo)
            {
                processoAtivo = ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == Constantes.STRING_SIM && dataHoraAtual >= dataHoraInicioColetaDoBelmeLio && dataHoraAtual <= dataHoraFimColetaDoBelmeLio;
                if (!processoAtivo && dataHoraInicioColetaDoBelmeLio > dataHoraFimColetaDoBelmeLio)
                {
                    if (dataHoraAtual >= dataHoraInicioColetaDoBelmeLio && dataHoraAtual.TimeOfDay <= horaFinalDia)
                    { dataHoraFimColetaDoBelmeLio = dataHoraFimColetaDoBelmeLio.AddDays(1); }
                    else
                    { dataHoraInicioColetaDoBelmeLio = dataHoraInicioColetaDoBelmeLio.AddDays(-1); }
                    processoAtivo = dataHoraInicioColetaDoBelmeLio <= dataHoraAtual && dataHoraAtual <= dataHoraFimColetaDoBelmeLio;
                }
            }
            if (!processoAtivo) { log("Não permitido processar", 1); }
            return processoAtivo;
        }
        /// <summary>
        /// Label used in the start, end and count messages after the CONST_REMOVER_* substrings are
        /// removed.
        /// </summary>
        protected override string getMensagemTipoProcesso()
        {
            return "NFe Contribuinte - Entradas";
        }
        /// <summary>
        /// Fixed model 3, passed to the certificate check and to the catalog import data.
        /// </summary>
        protected override int getModeloNota()
        {
            return 3;
        }
        /// <summary>
        /// Keeps the in-memory list entry and the database row in step. The matrix path updates
        /// CON_EMPRE by CODI_EMP, and the client path updates CON_EMPRESA_CLIENTE by SEQUENCIAL,
        /// each at the current company index.
        /// </summary>
        protected override void atualizaUltNSU(decimal nextNsu)
        {
            if (ibRodouNaMatriz)
            {
                this.ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviadoNFSe = nextNsu;
                icControleBanco.iConexao.executaSQL("UPDATE CON_EMPRE SET NUME_ULTIMO_DOWNLOAD_NFSE = " + Convert.ToString(nextNsu) + " WHERE CODI_EMP = " + Convert.ToString(this.ilListaEmpresas[iiIndexEmpresa].codiEmp));
            }
            else
            {
                this.ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviadoNFSe = nextNsu;
                icControleBanco.iConexao.executaSQL("UPDATE CON_EMPRESA_CLIENTE SET NUMERO_ULTIMO_NSU_NFSE = " + Convert.ToString(nextNsu) + " WHERE SEQUENCIAL = " + Convert.ToString(this.ilListaEmpresasCliente[iiIndexEmpresa].sequencial));
            }
        }
        /// <summary>
        /// The web service client always receives the proxy settings, though not the certificate
        /// argument. The client-side communication component is configured only outside the matrix
        /// and only when the proxy is enabled.
        /// </summary>
        protected override void setDadosProxy(bool ibProxyServidorSEFAZ, string isProxyServidorSEFAZ, int iiPortaProxySEFAZ, string isProxyUsuarioSEFAZ, string isProxysenhaSEFAZ, string isCertificadoAutenticacaoProxySEFAZ)
        {
            icConsumo.nfseContribuintes.setDadosProxy(ibProxyServidorSEFAZ, isProxyServidorSEFAZ, iiPortaProxySEFAZ, isProxyUsuarioSEFAZ, isProxysenhaSEFAZ);

            if (!ibRodouNaMatriz && ibProxyServidorSEFAZ)
            {
                icControleComunicacaoCliente.setDadosProxy(isProxyServidorSEFAZ, iiPortaProxySEFAZ, isProxyUsuarioSEFAZ, isProxysenhaSEFAZ);
            }
        }
    }
}
