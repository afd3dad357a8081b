/*
 * Downloads outgoing fiscal documents from the federal distribution web service, one digital
 * certificate at a time. processoThread first builds a list of distinct certificates. For each
 * certificate it calls carregaDadosConsulta to gather that certificate's companies and the CNPJ
 * lists, then keeps sending consultations until the max NSU and the control NSU agree.
 * recebeRetorno reads the status and NSU pointers from each answer, stores each document's NSU
 * through the subclass, and passes the decoded XML to trataNota, which routes it to the catalogue
 * by its root element. ilListaCNPJEmpresa, ilListaCodiEmpEmpresa and ilListaCNPJCertificado are
 * parallel lists, rebuilt per certificate, and iiIndexCertificado selects the certificate most
 * methods read.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Servico;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadDownloadSaidasBaseWebServiceFederal : ThreadDownloadWebServiceFederal
    {
        /// <summary>
        /// Index-aligned with ilListaCodiEmpEmpresa and ilListaCNPJCertificado: the same position
        /// describes one company, so entries must be added and removed in all three together.
        /// </summary>
        protected List<string> ilListaCNPJEmpresa;
        /// <summary>
        /// Holds CODI_EMP in the office environment and SEQUENCIAL in the client environment, as
        /// filled by defineCNPJ; subclasses join it into SQL IN clauses.
        /// </summary>
        protected List<int> ilListaCodiEmpEmpresa;
        protected List<string> ilListaCNPJCertificado;
        /// <summary>
        /// Set together with isCNPJEmpresa and iiCodiEmp from one list index, right before each
        /// catalogue insertion.
        /// </summary>
        protected string isCNPJCertificado; //CNPJ do certificado que esta sendo processado
        protected List<X509Certificate2> ilCertificados; //Lisita de certificados distintos da bethadba.efparametros_geral_comuni
        protected List<DadosEFImportadorXMLBelmeLio> ilListaEmpresasDoCertificado; //Lista de empresas do certificado atual: Ambiente escritório
        protected List<DadosEFImportadorXMLBelmeLioCliente> ilListaEmpresasClienteDoCertificado; //Lista de empresas do certificado atual: Ambiente cliente
        /// <summary>
        /// Loop counter of processoThread, also read by getCertificadoConsulta. It must lie within
        /// ilCertificados whenever a certificate-dependent method runs.
        /// </summary>
        protected int iiIndexCertificado; //Index do certificado atual
        protected int iiCodiEmp; //CODI_EMP da emrpesa dona do certificado local na base de dados do cliente

        public ThreadDownloadSaidasBaseWebServiceFederal(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ) : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ)
        {
        }

        /// <summary>
        /// Each run resets the NSU pointers per certificate and loops until getMaxNSU equals
        /// getUltNSUControle. recebeRetorno moves those pointers from the web service answer. The
        /// counters collect per-certificate totals for the closing messages and are zeroed after
        /// each certificate.
        /// </summary>
        protected override void processoThread()
        {
            try
            {
                Int32 liQtdNotasConsultadas = 0;
                Int32 liQtdNotasEncontradas = 0;
                Int32 liQtdNotasCanceladas = 0;
                Boolean lbEnviarEmailErro = false;
                Boolean lbConcorrenciaNSU = false;

                ibMsgProcessoConcluido = false;
                carregaCertificadosDistintos();
                log("Iniciar consulta. Quantidade Certificados: " + Convert.ToString(getQuantidadeCertificados()), 0);

                for (iiIndexCertificado = 0; iiIndexCertificado < getQuantidadeCertificados(); iiIndexCertificado++)
                {
                    // Stops are checked both per certificate and per consultation, so a stop
                    // request ends the run without the closing messages or the wait scheduling.
                    if (isPararProcessoThread())
                        return;

                    //Carrega Dados de Consulta
                    setUltNSUControle(0, false);
                    // Max starts at -1 and control at 0, so the pair differs and the while loop
                    // sends at least one consultation.
                    setMaxNSU(-1, false);
                    carregaDadosConsulta();

                    //Caso não exista empresa com aquele certificado pula pra proxima consulta
                    if (getQuantidadeEmpresasDoCertificado() == 0)
                        continue;

                    // ibMsgProcessoConcluido turns true only once a certificate that has companies
                    // is reached; certificates without companies produce no messages.
                    adicionaComunicacao("Iniciando consulta " + getMensagemTipoProcesso().Replace("Download ", "") + " para o certificado " + getNomeAmigavelCertificadoConsulta() + ".");
                    ibMsgProcessoConcluido = true;

                    //Verifica se o certificado pode ser usado
                    if (icControleCertificados.verificaCertificado(getCertificadoConsulta(), getListaCNPJEmpresa(), iConexao, getTipoNotaString()))
                    {
                        Boolean lbPrimeiraEnvio = true;

                        while (getMaxNSU() != getUltNSUControle())
                        {
                            if (isPararProcessoThread())
                                return;

                            //recebe retorno do webservice e trata nfe
                            XmlNode aXMLNode = null;
                            WebException aWebException = null;

                            log("Enviou consulta ao WebService para o certificado " + getNomeAmigavelCertificadoConsulta());

                            // enviaConsulta fills either the answer node or the web exception. The
                            // failure branch feeds only the exception to the error manager.
                            if (enviaConsulta(ref aXMLNode, ref aWebException))
                            {
                                log("Recebeu retorno do WebService para o certificado " + getNomeAmigavelCertificadoConsulta());
                                if (lbPrimeiraEnvio)
                                {
                                    adicionaComunicacao("Processando eventos para o certificado " + getNomeAmigavelCertificadoConsulta() + ".");
                                    lbPrimeiraEnvio = false;
                                }

                                recebeRetorno(aXMLNode, ref liQtdNotasConsultadas, ref liQtdNotasCanceladas);
                            }
                            else
                            {
                                log("NÃO Recebeu retorno do WebService para o certificado " + getNomeAmigavelCertificadoConsulta());

                                icGerenciadorErros.setQtdTentativasErroControlado(iiQtdTentativasErroControlado);

                                // Only a -1 result ends or resets the loop. Any other result falls
                                // through, and the while condition repeats the consultation with
                                // unchanged pointers.
                                if (icGerenciadorErros.verificaErros(aWebException, ref lbConcorrenciaNSU) == -1)
                                {
                                    icGerenciadorErros.gerenciaErrosControlados(getCNPJEmpresa(), getCertificadoConsulta().Subject);
                                    if (lbConcorrenciaNSU)
                                    {
                                        // On a controlled error flagged as NSU concurrency, both
                                        // pointers are set to 0 before the loop condition is
                                        // tested again instead of breaking directly.
                                        setMaxNSU(0, true);
                                        setUltNSUControle(0, true);
                                        continue;
                                    }
                                    break;
                                }
                            }

                            // recebeRetorno adds to liQtdNotasConsultadas per document; it is
                            // moved into the certificate total after each consultation.
                            liQtdNotasEncontradas += liQtdNotasConsultadas;
                            liQtdNotasConsultadas = 0;
                        }

                        adicionaComunicacao("Consulta " + getMensagemTipoProcesso().Replace("Download ", "") + " para o certificado " + getNomeAmigavelCertificadoConsulta() + " concluída.");
                        // For CT-e the stripped type text is " CT-es de saída", so 5 documents
                        // give "Quantidade de 5 CT-es de saída foram consultadas..." with
                        // non-breaking spaces around the number.
                        adicionaComunicacao("Quantidade de\u00A0" + Convert.ToString(liQtdNotasEncontradas) + getMensagemTipoProcesso().Replace("Download de", "") + " foram consultadas para o\u00A0certificado " + getNomeAmigavelCertificadoConsulta() + ".");
                        adicionaComunicacao("Download concluído, foram baixadas " + Convert.ToString(liQtdNotasCanceladas) + getMensagemTipoProcesso().Replace("Download de", "") + " canceladas para o certificado " + getNomeAmigavelCertificadoConsulta() + ".");

                        liQtdNotasConsultadas = 0;
                        liQtdNotasEncontradas = 0;
                        liQtdNotasCanceladas = 0;
                    }
                }

                // Type 0 logging leaves out the certificate name, because after the loop
                // iiIndexCertificado equals the certificate count.
                log("Terminou consulta", 0);
                defineSegundosAguardarProximaConsulta(lbEnviarEmailErro);
            }
            catch (Exception exc)
            {
                // Any exception ends the remaining certificates and also skips
                // defineSegundosAguardarProximaConsulta, since that call is inside the try.
                logException("Erro durante execução do método processoThread(): " + exc.Message);
            }

        }


        /// <summary>
        /// An answer arriving at all clears the communication errors of the listed CNPJs. Status
        /// 137 or 138 copies maxNSU and ultNSU from the answer into the pointers. Only 138 carries
        /// a document batch. Any other status zeroes both pointers, which ends the loop in
        /// processoThread, and records the status and its reason as an error.
        /// </summary>
        protected override void recebeRetorno(XmlNode aXMLNode, ref Int32 aiQuantidadeNotasConsulta, ref Int32 aiQuantidadeNotasCanceladas)
        {
            decimal ldNSUNota;
            Int32 liNaoCatalogadas = 0;

            log("XML retornado pelo webservice: " + aXMLNode.InnerText);

            //Se chegou uma resposta, remove as notificações de erro
            icErros.removeTodosErrosComunicacaoEmp(getListaCNPJEmpresa());

            Int16 cStat = Convert.ToInt16(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_CSTAT].InnerText);

            if (cStat == 137 || cStat == 138)
            {
                setMaxNSU(Convert.ToDecimal(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_MAXNSU].InnerText), true);
                setUltNSUControle(Convert.ToDecimal(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_ULTNSU].InnerText), true);

                if (cStat == 138)
                {
                    XmlNode docZipNodeList = aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_LOTEDISTDFEINT];

                    // Each batch element's NSU is stored through atualizaUltNSU before the
                    // document is handled, so the stored position advances even if trataNota
                    // throws.
                    foreach (XmlElement rootNode in docZipNodeList)
                    {
                        ldNSUNota = Convert.ToDecimal(rootNode.Attributes[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_NSU].InnerText);
                        atualizaUltNSU(ldNSUNota);

                        log("NSU da nota em processamento: " + Convert.ToString(ldNSUNota));

                        // trataNota resets liNaoCatalogadas to 0 on every call, so the cancelled
                        // total grows by at most one per document.
                        trataNota(icUtils.decodeDocZip(aXMLNode, rootNode.InnerText), ldNSUNota, ref liNaoCatalogadas);
                        aiQuantidadeNotasConsulta += 1;
                        aiQuantidadeNotasCanceladas += liNaoCatalogadas;
                    }
                }
                else //Verifica se não deu problema de concorrencia, com isso envia o NSU para ser inutilizado;
                {
                    //Caso o max seja igual ao ultimo e continue dando erro, deve sair do loop
                    if (getUltNSU() < getMaxNSU() && getUltNSU() < getUltNSUControle())
                    {
                        log("NSU " + Convert.ToString(getUltNSU()) + " inutilizado pela Receita Federal para o certificado " + getNomeAmigavelCertificadoConsulta());
                        insereErroNSU(getNomeAmigavelCertificadoConsulta(), getModeloNota(), getUltNSU());

                        atualizaUltNSU(getUltNSU() + 1);
                        setUltNSUControle(getUltNSU() + 1, true);
                    }
                    else
                    {
                        // Otherwise the control pointer is set equal to max, so the while loop in
                        // processoThread stops.
                        setUltNSUControle(Convert.ToDecimal(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_MAXNSU].InnerText), false);
                    }
                }
            }
            else
            {
                setMaxNSU(0, false);
                setUltNSUControle(0, false);
                icErros.insereErrosComunicacao(getListaCNPJEmpresa(), cStat, aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_XMOTIVO].InnerText);

                if (cStat == 656)
                {
                    log("Sobrecarga no consumo do webservice para o certificado " + getNomeAmigavelCertificadoConsulta());
                    // Status 656 is logged as web service overload and sets a wait of 3600.
                    defineSegundosAguardar(3600);
                }
            }
        }

        /// <summary>
        /// Accepts a document only when icUtils says it was authorized by the consulted CNPJ, its
        /// XML type is 1, and its emitter inscription appears in ilListaCNPJCertificado. On success
        /// it copies the company CNPJ, code and certificate CNPJ from that same index into the
        /// fields read by setDadosImportacao. aiModelo drives the emitter lookup, while the type
        /// lookup always uses getModeloNota.
        /// </summary>
        protected Boolean isInsereCatalogo(XmlDocument aXML, Int32 aiModelo)
        {
            Boolean lbInsereCatalogo = false;

            Boolean lbNotaAutorizadaPorMim = icUtils.isAutorizadoNotaSaida(aXML, getCNPJConsulta());

            if (lbNotaAutorizadaPorMim)
            {
                Int32 liTipoNota = icUtils.getTipoNotaXML(aXML, getModeloNota());
                String lsCnpjInscEmitente = icUtils.getInscricaoEmitente(aXML, aiModelo, 0);

                Int32 liIndexListaCNPJCodiEmp = ilListaCNPJCertificado.IndexOf(lsCnpjInscEmitente);

                //Verifica se a nota pertence a alguma empresa do EF na mesma filial do certificado
                if (liIndexListaCNPJCodiEmp >= 0 && liTipoNota == 1)
                {
                    isCNPJEmpresa = ilListaCNPJEmpresa[liIndexListaCNPJCodiEmp];
                    iiCodiEmp = ilListaCodiEmpEmpresa[liIndexListaCNPJCodiEmp];
                    isCNPJCertificado = ilListaCNPJCertificado[liIndexListaCNPJCodiEmp];
                    lbInsereCatalogo = true;
                }
            }
            return lbInsereCatalogo;
        }

        /// <summary>
        /// An empty decoded string does nothing and reports 0 cancelled. Root names other than the
        /// four handled cases are ignored. Authorized documents go through isInsereCatalogo. Events
        /// are catalogued only when tpEvento is 110111, which the code logs as a cancellation, and
        /// their emitter matches a certificate CNPJ. aiNotaCancelada becomes 1 only when
        /// insereCancelamentoCatalogo returns true.
        /// </summary>
        protected override void trataNota(String asNota, decimal adNSUNota, ref Int32 aiNotaCancelada)
        {
            aiNotaCancelada = 0;

            if (asNota.Length > 0)
            {
                // With an A3 certificate the full XML of each document is written to the text log.
                if (ibCertificadoA3)
                    log("XML em processamento da nota de NSU " + Convert.ToString(adNSUNota) + ": " + asNota);

                XmlDocument lXdoc = new XmlDocument();
                String lsCNPJInscEmitente;
                Int32 liIndexCNPJCertificado;
                
                lXdoc = icUtils.ConvertStringToXMLDocument(asNota);

                switch (lXdoc.DocumentElement.Name)
                {
                    case "nfeProc":
                        if (isInsereCatalogo(lXdoc, 1))
                        {
                            log("Inserção de 'ProcNFe' no catálogo. NSU:" + Convert.ToString(adNSUNota));
                            icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), iiCodiEmp, getModeloNota(), 0, isCNPJCertificado);
                            icCatalogo.insereProcNFeCatalogo(lXdoc, adNSUNota, false);
                        }
                        break;
                    case "procEventoNFe":
                        if (Convert.ToInt32((lXdoc.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_TP_EVENTO))[0].InnerText) == 110111)
                        {
                            // The third argument 3 asks icUtils for the emitter inside the event
                            // layout, as opposed to the 0 used for authorized documents in
                            // isInsereCatalogo.
                            lsCNPJInscEmitente = icUtils.getInscricaoEmitente(lXdoc, 1, 3);
                            liIndexCNPJCertificado = ilListaCNPJCertificado.IndexOf(lsCNPJInscEmitente);

                            if (liIndexCNPJCertificado >= 0)
                            {
                                log("Inserção de 'procEventoNFe' (cancelamento) no catálogo. NSU: " + Convert.ToString(adNSUNota));
                                isCNPJEmpresa = ilListaCNPJEmpresa[liIndexCNPJCertificado];
                                iiCodiEmp = ilListaCodiEmpEmpresa[liIndexCNPJCertificado];
                                isCNPJCertificado = ilListaCNPJCertificado[liIndexCNPJCertificado];
                                icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), iiCodiEmp, getModeloNota(), 0, isCNPJCertificado);
                                
                                if (icCatalogo.insereCancelamentoCatalogo(lXdoc, adNSUNota))
                                    aiNotaCancelada += 1;
                            }
                        }
                        break;
                    case "cteProc":
                        if (isInsereCatalogo(lXdoc, 2))
                        {
                            log("Inserção de 'procCTe' no catálogo. NSU: " + Convert.ToString(adNSUNota));
                            icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), iiCodiEmp, getModeloNota(), 0, isCNPJCertificado);
                            icCatalogo.insereProcCTeCatalogo(lXdoc, adNSUNota, false);
                        }
                        break;
                    case "procEventoCTe":
                        if (Convert.ToInt32((lXdoc.GetElementsByTagName("tpEvento"))[0].InnerText) == 110111)
                        {
                            lsCNPJInscEmitente = icUtils.getInscricaoEmitente(lXdoc, 2, 3);
                            liIndexCNPJCertificado = ilListaCNPJCertificado.IndexOf(lsCNPJInscEmitente);

                            if (liIndexCNPJCertificado >= 0)
                            {
                                log("Inserção de 'procEventoCTe' (cancelamento) no catálogo. NSU: " + Convert.ToString(adNSUNota));
                                isCNPJEmpresa = ilListaCNPJEmpresa[liIndexCNPJCertificado];
                                iiCodiEmp = ilListaCodiEmpEmpresa[liIndexCNPJCertificado];
                                isCNPJCertificado = ilListaCNPJCertificado[liIndexCNPJCertificado];
                                icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), iiCodiEmp, getModeloNota(), 0, isCNPJCertificado);
                                
                                if (icCatalogo.insereCancelamentoCatalogo(lXdoc, adNSUNota))
                                    aiNotaCancelada += 1;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Resolves isCNPJConsulta from the certificate, then fills the three parallel lists from
        /// the companies gathered by carregaEmpresasDoCertificado. In the office environment each
        /// company's CNPJ comes from its GEEMPRE row. A CNPJ already listed goes through
        /// trataEmpresaInscricaoRepetida. If that returns false, the company is appended anyway, so
        /// the CNPJ list can then contain the same CNPJ twice.
        /// </summary>
        protected override void defineCNPJ()
        {
            Int32 liIndexCNPJEmpresa = 0;

            //Define o CNPJ a ser consultado
            defineCNPJConsulta(getCertificadoConsulta());
            
            if (DadosAplicacao.ibEscritorio)
            {
                DadosGEEmpre lDadosGEEmpre;

                foreach (DadosEFImportadorXMLBelmeLio lDadosEFImportadorXMLBelmeLio in ilListaEmpresasDoCertificado)
                {
                    lDadosGEEmpre = icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + Convert.ToString(lDadosEFImportadorXMLBelmeLio.codiEmp));

                    //Verifica se CNPJ já foi adicionado para não repetir na consulta
                    if (ilListaCNPJEmpresa.Contains(lDadosGEEmpre.cgceEmp))
                    {
                        liIndexCNPJEmpresa = ilListaCNPJEmpresa.IndexOf(lDadosGEEmpre.cgceEmp);

                        //Verifica se deve mudar a empresa mãe
                        if (!trataEmpresaInscricaoRepetida(lDadosGEEmpre.cgceEmp, ilListaCodiEmpEmpresa[liIndexCNPJEmpresa]))
                        {
                            ilListaCNPJEmpresa.Add(lDadosGEEmpre.cgceEmp);
                            ilListaCodiEmpEmpresa.Add(lDadosEFImportadorXMLBelmeLio.codiEmp);
                            defineCNPJCertificado(lDadosGEEmpre);
                        }
                    }
                    else //caso não tenha ainda na lista, adiciona para poder ser usado na consulta
                    {
                        ilListaCNPJEmpresa.Add(lDadosGEEmpre.cgceEmp);
                        ilListaCodiEmpEmpresa.Add(lDadosEFImportadorXMLBelmeLio.codiEmp);
                        defineCNPJCertificado(lDadosGEEmpre);
                    }
                }
            }
            else
            {
                // Client rows already carry the CNPJ, so no GEEMPRE lookup happens. tinsEmp 3 or 6
                // takes cnpjCertificado as the certificate CNPJ; every other value takes the
                // company CNPJ.
                foreach (DadosEFImportadorXMLBelmeLioCliente lDadosEFImportadorXMLBelmeLioCliente in ilListaEmpresasClienteDoCertificado)
                {
                    ilListaCNPJEmpresa.Add(lDadosEFImportadorXMLBelmeLioCliente.cnpj);
                    ilListaCodiEmpEmpresa.Add(lDadosEFImportadorXMLBelmeLioCliente.sequencial);

                    switch (lDadosEFImportadorXMLBelmeLioCliente.tinsEmp)
                    {
                        case 1:
                        case 2:
                            ilListaCNPJCertificado.Add(lDadosEFImportadorXMLBelmeLioCliente.cnpj);
                            break;
                        case 3:
                        case 6:
                            ilListaCNPJCertificado.Add(lDadosEFImportadorXMLBelmeLioCliente.cnpjCertificado);
                            break;
                        default:
                            ilListaCNPJCertificado.Add(lDadosEFImportadorXMLBelmeLioCliente.cnpj);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Every branch appends exactly one entry, which keeps ilListaCNPJCertificado aligned with
        /// the other two lists. tinsEmp 1, 2 or any unlisted value uses cgceEmp. tinsEmp 3 or 6
        /// uses cpfLegEmp, except when njudEmp is 4120 and cnpjProdutorRuralEmp is non-empty, which
        /// uses that field instead.
        /// </summary>
        protected void defineCNPJCertificado(DadosGEEmpre aDadosGEEmpre)
        {
            switch (aDadosGEEmpre.tinsEmp)
            {
                case 1:
                case 2:
                    ilListaCNPJCertificado.Add(aDadosGEEmpre.cgceEmp);
                    break;
                case 3:
                case 6:
                    if (aDadosGEEmpre.njudEmp == 4120)
                    {
                        if (UtilsCW.gf_null(aDadosGEEmpre.cnpjProdutorRuralEmp) != "")
                            ilListaCNPJCertificado.Add(aDadosGEEmpre.cnpjProdutorRuralEmp);
                        else
                            ilListaCNPJCertificado.Add(aDadosGEEmpre.cpfLegEmp);
                    }
                    else
                    {
                        ilListaCNPJCertificado.Add(aDadosGEEmpre.cpfLegEmp);
                    }
                    break;
                default:
                    ilListaCNPJCertificado.Add(aDadosGEEmpre.cgceEmp);
                    break;
            }
        }

        /// <summary>
        /// Verifica se o CNPJ de uma empresa é inscrição repetida e troca para a empresa que possui o CNPJ válido, caso exista
        /// </summary>
        /// <param name="asCNPJVerificar"></param>
        /// <param name="aiCodiEmp"></param>
        /// <returns></returns>
        protected Boolean trataEmpresaInscricaoRepetida(String asCNPJVerificar, Int32 aiCodiEmp)
        {
            Boolean TrocaEmpresa = false;
            Int32 liIndexCodiEmp;
            String lsCertificado;

            // A null or empty result leaves the lists unchanged and returns false.
            DataTable ltDataTable = icControleBanco.executeQuery(montaSQLGEEmpre(asCNPJVerificar), "GEEMPRE");
            DataRow[] lDataRow = null;
            
            //Se a query veio preenchida deve ser tratada
            if (ltDataTable != null)
            {
                if (ltDataTable.Rows.Count > 0)
                {
                    //1 - Filtra a busca COM COMUNICADOR e se continuar maior que 0
                    lDataRow = ltDataTable.Select("IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S'");

                    // Filters narrow step by step only while more than one row remains, and each
                    // step can narrow to zero. For example, 3 flagged rows, 2 with STAT_EMP 'A'
                    // and none with UEFI_EMP 1 leave no row, so no swap happens.
                    if (lDataRow.Length > 1)
                    {
                        //2 -                                FATURado      e se continuar maior que 0
                        lDataRow = ltDataTable.Select("IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND STAT_EMP = 'A'");

                        if (lDataRow.Length > 1)
                        {
                            //3 -                                                  MATRIZ    e se continuar maior que 0                             
                            lDataRow = ltDataTable.Select("IMPORTAR_NOTAS_VIA_WEB_SERVICE = 'S' AND STAT_EMP = 'A' AND UEFI_EMP = 1");
                        }
                    }

                    if (lDataRow.Length >= 1)
                    {
                        //Deve trocar a empresa mãe do EF (faturamento automático só permite empresas matriz)
                        liIndexCodiEmp = ilListaCNPJEmpresa.IndexOf(asCNPJVerificar);

                        ilListaCNPJEmpresa.Remove(asCNPJVerificar);
                        ilListaCodiEmpEmpresa.Remove(aiCodiEmp);
                        lsCertificado = ilListaCNPJCertificado[liIndexCodiEmp];
                        ilListaCNPJCertificado.RemoveAt(liIndexCodiEmp);

                        ilListaCNPJEmpresa.Add(asCNPJVerificar);
                        ilListaCodiEmpEmpresa.Add(Convert.ToInt32(lDataRow[0]["CODI_EMP"]));
                        ilListaCNPJCertificado.Add(lsCertificado);

                        TrocaEmpresa = true;
                    }
                }
            }

            return TrocaEmpresa;
        }

        /// <summary>
        /// CNPJ definido no EF vem estava NULO, por isso temos que obter o CNPJ ou CPF do certificado usado
        /// </summary>
        /// <param name="aCertificado"></param>
        protected void defineCNPJConsulta(X509Certificate2 aCertificado)
        {
            int liPosicaoInicialOID = 0;
            int liPosicaoFinalOID = 0;
            string lsCNPJCertificado = "";
            string lsCPFCertificado = "";
            string lsStringCertificado = "";
            // The certificate read here is always getCertificadoConsulta, so iiIndexCertificado
            // must already select the certificate to inspect.
            string lsFriendlyCertificado = getCertificadoConsulta().FriendlyName;

            //Caso esteja em branco, deve ser preenchida com o nome amigavel
            if (string.IsNullOrEmpty(lsFriendlyCertificado))
            {
                lsFriendlyCertificado = getNomeAmigavelCertificadoConsulta();
            }

            string[] laCertificado = icUtils.getSomenteDigitosTodas(getCertificadoConsulta().GetNameInfo(X509NameType.SimpleName, false));

            // testa CNPJ pelo metodo padrao .GetNameInfo
            foreach (string CertDigitado in laCertificado)
            {
                switch (CertDigitado.Length)
                {
                    case ConstantesBelmeLio.TAMANHO_CNPJ_CERTIFICADO:
                        if (icUtils.isCNPJValido(CertDigitado))
                            lsCNPJCertificado = CertDigitado;
                        break;

                    case ConstantesBelmeLio.TAMANHO_CPF_CERTIFICADO:
                        if (icUtils.isCPFValido(CertDigitado))
                            lsCPFCertificado = CertDigitado;
                        break;
                }
            }

            // Verifica se consegui pegar CNPJ....
            if (lsCNPJCertificado != "")
            {
                isCNPJConsulta = lsCNPJCertificado;
            }
            else
            {
                isCNPJConsulta = lsCPFCertificado;
            }

            if (isCNPJConsulta == "")
            {
                // se nao achou faz a procura pela pasta de OID
                for (int I = 0; I < getCertificadoConsulta().Extensions.Count; I++)
                {
                    lsStringCertificado = getCertificadoConsulta().Extensions[I].Format(true);
                    lsStringCertificado = lsStringCertificado.Trim().Replace(" ", "");
                    // The extension text has its spaces removed before searching. When both
                    // markers are present, the second marker is used first.
                    liPosicaoInicialOID = lsStringCertificado.IndexOf("2.16.76.1.3.1=");
                    liPosicaoFinalOID = lsStringCertificado.IndexOf("2.16.76.1.3.3=");

                    if (liPosicaoFinalOID >= 0)
                    {
                        // A fixed-length slice after the marker is read two characters at a time.
                        // Each pair is parsed as a decimal number, 30 is subtracted, and the
                        // result is appended. For example, "3132" gives 31-30=1 and 32-30=2, so
                        // "12". The j++ in the body plus the loop increment move two characters
                        // per step.
                        lsStringCertificado = lsStringCertificado.Substring(liPosicaoFinalOID + 18, 28);
                        lsCNPJCertificado = "";
                        for (int j = 0; j < lsStringCertificado.Length; j++)
                        {
                            lsCNPJCertificado += Convert.ToString(Convert.ToInt32(lsStringCertificado.Substring(j, 2)) - 30);
                            j++;
                        }

                        break;
                    }
                    else
                    {
                        if (liPosicaoInicialOID >= 0)
                        {
                            lsStringCertificado = lsStringCertificado.Substring(liPosicaoInicialOID + 34, 22);
                            lsCNPJCertificado = "";
                            for (int c = 0; c < lsStringCertificado.Length; c++)
                            {
                                lsCNPJCertificado += Convert.ToString(Convert.ToInt32(lsStringCertificado.Substring(c, 2)) - 30);
                                c++;
                            }

                            break;
                        }
                    }
                }

                // If no extension holds either marker, the string is still empty here, so
                // isCNPJConsulta stays "".
                isCNPJConsulta = lsCNPJCertificado;
            }
        }

        /// <summary>
        /// Carrega uma lista de certificados X509 distintos a partir da informação contida no EFParametros_Geral_Comuni
        /// </summary>
        protected void carregaCertificadosDistintos()
        {
            try
            {
                Int32 liQtdDistintos = 0;

                ilCertificados.Clear();

                // Only companies that pass isDeveConsultarNotas contribute a certificate name. An
                // empty or null name is skipped through gf_null.
                for (Int32 liIndex = 0; liIndex < getQuantidadeEmpresas(); liIndex++)
                {
                    String lsNomeAmgCertificadoDaEmpresa = "";

                    if (DadosAplicacao.ibEscritorio)
                    {
                        if (isDeveConsultarNotas(liIndex))
                            lsNomeAmgCertificadoDaEmpresa = ilListaEmpresas[liIndex].certificadoDigitalSaida;
                    }
                    else
                    {
                        if (isDeveConsultarNotas(liIndex))
                            lsNomeAmgCertificadoDaEmpresa = ilListaEmpresasCliente[liIndex].certificadoDigitalSaida;
                    }

                    if (icUtils.gf_null(lsNomeAmgCertificadoDaEmpresa) != "")
                    {
                        //Obtem o certificado da lista de certificados locais
                        X509Certificate2 lCertificado = icControleCertificados.getCertificadoLista(1, lsNomeAmgCertificadoDaEmpresa).getX509Certificado();

                        //Caso nao tenha conseguido verificar pelos certificados (A1 e A3), procura por A3 na Microsoft
                        if (lCertificado == null)
                            lCertificado = icControleCertificados.getCertificadoLista(2, lsNomeAmgCertificadoDaEmpresa).getX509Certificado();

                        // Duplicates are detected with List.Contains, so several companies sharing
                        // one certificate produce a single consultation loop.
                        if (lCertificado != null && !ilCertificados.Contains(lCertificado))
                        {
                            ilCertificados.Add(lCertificado);
                            liQtdDistintos++;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                logException("Erro durante execução do método carregaCertificadosDistintos(): " + exc.Message, 0);
            }
        }


        /// <summary>
        /// Matches each company's configured outgoing certificate name against either the consulted
        /// certificate's name from getNomeAmigavelCertificadoConsulta or its X509 FriendlyName. The
        /// comparison is case-sensitive. Matching companies must also pass isDeveConsultarNotas,
        /// and in the client environment also isPermiteProcessoEmpresa. That last check talks to a
        /// server and updates stored errors for each matching company.
        /// </summary>
        protected void carregaEmpresasDoCertificado()
        {
            String lsCertificadoEmpresa;
            Boolean lbMesmoCertificado = false;
            Int32 liIndexEmpresa = 0;
            limpaListas();

            for (Int32 index = 0; index < getQuantidadeEmpresas(); index++)
            {
                lbMesmoCertificado = false;

                if (DadosAplicacao.ibEscritorio)
                {
                    lsCertificadoEmpresa = ilListaEmpresas[index].certificadoDigitalSaida;

                    if (getNomeAmigavelCertificadoConsulta().Equals(lsCertificadoEmpresa))
                        lbMesmoCertificado = true;

                    if (!lbMesmoCertificado)
                        if (getCertificadoConsulta().FriendlyName.Equals(lsCertificadoEmpresa))
                            lbMesmoCertificado = true;

                    if (lbMesmoCertificado && isDeveConsultarNotas(index))
                    {
                        ilListaEmpresasDoCertificado.Add(ilListaEmpresas[index]);
                        liIndexEmpresa++;
                    }
                }
                else
                {
                    lsCertificadoEmpresa = ilListaEmpresasCliente[index].certificadoDigitalSaida;

                    if (getNomeAmigavelCertificadoConsulta().Equals(lsCertificadoEmpresa))
                        lbMesmoCertificado = true;

                    if (!lbMesmoCertificado)
                        if (getCertificadoConsulta().FriendlyName.Equals(lsCertificadoEmpresa))
                            lbMesmoCertificado = true;

                    if (lbMesmoCertificado && isDeveConsultarNotas(index))
                    {
                        if (isPermiteProcessoEmpresa(ilListaEmpresasCliente[index]))
                        {
                            ilListaEmpresasClienteDoCertificado.Add(ilListaEmpresasCliente[index]);
                            liIndexEmpresa++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the per-certificate list of the active environment is cleared, because
        /// inicializaVariaveis creates only that one.
        /// </summary>
        protected void limpaListas()
        {
            if (DadosAplicacao.ibEscritorio)
                ilListaEmpresasDoCertificado.Clear();
            else
                ilListaEmpresasClienteDoCertificado.Clear();

            ilListaCNPJEmpresa.Clear();
            ilListaCodiEmpEmpresa.Clear();
            ilListaCNPJCertificado.Clear();
        }

        protected Int32 getQuantidadeCertificados()
        {
            return (ilCertificados.Count);
        }
        
        protected override X509Certificate2 getCertificadoConsulta()
        {
            return(ilCertificados[iiIndexCertificado]);
        }

        protected List<string> getListaCNPJEmpresa()
        {
            return ilListaCNPJEmpresa;
        }

        protected List<Int32> getListaCodiEmpEmpresa()
        {
            return ilListaCodiEmpEmpresa;
        }

        /// <summary>
        /// For example, codes 10 and 25 become "10,25", which the subclass places inside its SQL IN
        /// clause.
        /// </summary>
        protected String getListaCodiEmpEmpresaString()
        {
            return String.Join(",", getListaCodiEmpEmpresa().ToArray());
        }

        protected override Int32 getTipoNota()
        {
            return 2;
        }

        /// <summary>
        /// The companies must be gathered before defineCNPJ, because defineCNPJ builds the CNPJ
        /// lists from them.
        /// </summary>
        protected override void carregaDadosConsulta()
        {
            carregaEmpresasDoCertificado();
            defineCNPJ();
        }

        /// <summary>
        /// Only the environment's own per-certificate list is created, and the other stays null.
        /// Every method here checks DadosAplicacao.ibEscritorio before touching either list.
        /// </summary>
        protected override void inicializaVariaveis()
        {
            base.inicializaVariaveis();

            ilListaCNPJEmpresa = new List<string>();
            ilListaCNPJCertificado = new List<string>();
            ilListaCodiEmpEmpresa = new List<int>();
            ilCertificados = new List<X509Certificate2>();

            if(DadosAplicacao.ibEscritorio)
                ilListaEmpresasDoCertificado = new List<DadosEFImportadorXMLBelmeLio>();
            else
                ilListaEmpresasClienteDoCertificado = new List<DadosEFImportadorXMLBelmeLioCliente>();

        }

        protected Int32 getQuantidadeEmpresasDoCertificado()
        {
            Int32 liQuantidadeEmpresasDoCertificado = 0;

            if (DadosAplicacao.ibEscritorio)
            {
                liQuantidadeEmpresasDoCertificado = ilListaEmpresasDoCertificado.Count;
            }
            else
            {
                liQuantidadeEmpresasDoCertificado = ilListaEmpresasClienteDoCertificado.Count;
            }

            return liQuantidadeEmpresasDoCertificado;
        }

        /// <summary>
        /// In the office environment this always returns true. In the client environment the row
        /// must first match the certificate kind: with an A3 certificate it needs A3 flag "S" and a
        /// CNPJ equal to isCNPJA3, otherwise flag "N". If that fails, it returns false without
        /// touching errors.
        /// </summary>
        protected bool isPermiteProcessoEmpresa(DadosEFImportadorXMLBelmeLioCliente aDadosEFImportadorXMLBelmeLioCliente)
        {
            Boolean lbRetornoPermiteProcessoEmpresa = false;
            Boolean lbCertificadoPermitido;
            Int64 liCodigoIdentificador = 0;
            Int64 liNumeroSerie = 0;
            DadosEmpresa lDadosEmpresa = new DadosEmpresa();
            DadosRetorno lDadosRetorno;

            //caso esteja no escritório não tem necessidade de verificar se deve consultar na empresa
            if (DadosAplicacao.ibEscritorio)
                return true;

            if (ibCertificadoA3)
                lbCertificadoPermitido = ((aDadosEFImportadorXMLBelmeLioCliente.certificadoDigitalA3Saida == "S") && (aDadosEFImportadorXMLBelmeLioCliente.cnpj == isCNPJA3));
            else
                lbCertificadoPermitido = (aDadosEFImportadorXMLBelmeLioCliente.certificadoDigitalA3Saida == "N");

            if (lbCertificadoPermitido)
            {
                //Obtem todos os dados para realizar a comunicação
                liCodigoIdentificador = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador);

                icControleComunicacaoCliente.ilCodigoIdentificador = liCodigoIdentificador;
                icControleComunicacaoCliente.ilNumeroSerie = liNumeroSerie;
                icControleComunicacaoCliente.isVersao = "5.00";

                // When server identification is off, a result with code 1 is created locally, so
                // the company query always runs. Any other identification code skips the query and
                // leaves the result false.
                if (DadosAplicacao.ibIdentificarServidorNotas)
                {
                    lDadosRetorno = icControleComunicacaoCliente.identificarServidor();
                }
                else
                {
                    lDadosRetorno = new DadosRetorno(1);
                }

                if (lDadosRetorno.codigo == 1)
                {
                    lDadosRetorno = icControleComunicacaoCliente.consultarEmpresa(aDadosEFImportadorXMLBelmeLioCliente.cnpj, ref lDadosEmpresa);

                    // verifica se é permitido o download de notas para a empresa;
                    lbRetornoPermiteProcessoEmpresa = lDadosEmpresa.permiteBaixarNotas;

                    // Code -3 forces false and records error -1 even if the returned company data
                    // allowed downloads. Code 1 clears error -1.
                    switch (lDadosRetorno.codigo)
                    {
                        case -3: // retornou erro de comunicação com o servidor
                            icErros.insereErrosComunicacao(aDadosEFImportadorXMLBelmeLioCliente.cnpj, -1, "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.");
                            lbRetornoPermiteProcessoEmpresa = false;
                            break;
                        case 1:
                            icErros.removeErrosComunicacao(-1, aDadosEFImportadorXMLBelmeLioCliente.cnpj);
                            break;
                    }
                }

                // Error -10 mirrors the final decision: it is cleared on permission and recorded
                // otherwise, including when identification failed.
                if (lbRetornoPermiteProcessoEmpresa)
                {
                    icErros.removeErrosComunicacao(-10, aDadosEFImportadorXMLBelmeLioCliente.cnpj);
                }
                else
                {
                    icErros.insereErrosComunicacao(aDadosEFImportadorXMLBelmeLioCliente.cnpj, -10, "Empresa não está configurada para usar o Busca NF-e, entre em contato com o escritório contábil.");
                }
            }

            if (!lbRetornoPermiteProcessoEmpresa)
                log("Processo não permitido", 0);

            return lbRetornoPermiteProcessoEmpresa;
        }

        /// <summary>
        /// Type 1, the default, appends the current certificate name and so needs a valid
        /// iiIndexCertificado; type 0 omits it.
        /// </summary>
        protected override void log(string asLog, int aiTipoLog = 1)
        {
            if (aiTipoLog == 1)
                ControleLog.inserirLogTXT(getTipoNotaString() + asLog + ". Certificado: " +  getNomeAmigavelCertificadoConsulta());
            else
                ControleLog.inserirLogTXT(getTipoNotaString() + asLog);
        }

        protected override void logException(string asLog, int aiTipoLog = 1)
        {
            if (aiTipoLog == 1)
                ControleLog.inserirLogException(getTipoNotaString() + asLog + ". Certificado: " + getNomeAmigavelCertificadoConsulta());
            else
                ControleLog.inserirLogException(getTipoNotaString() + asLog);
        }
    }
}
