/*
 * Runs a polling pass over every configured company, asking a distribution web service for
 * document batches after the last NSU and storing each returned XML through icCatalogo.
 * processoThread drives the pass and, for each company, repeats enviaConsulta and recebeRetorno
 * until the control NSU equals the maximum NSU from the latest reply. recebeRetorno hands each
 * unpacked document to trataNota, which picks a catalog insert from the XML root element. The NSU
 * values and the current company index live in the base class and are read and written through its
 * getters and setters. ThreadDownloadNotasEntrada and ThreadDownloadNotasSaida derive from
 * ThreadDownloadNotasModelos and supply the entry and exit settings: tipo nota, labels and the
 * permission checks for each model.
 */
namespace ImportacaoNFeBelmeLioCliente
{
    using System;
    using System.Xml;
    using ServicoComunicadorWeb.ComunicadorWeb;
    using Uteis.Log;
    using Uteis.Criptografia;
    using Dados;
    using Internet;
    using ConexoesDBODBC;
    using Uteis.Xml;
    using af = b.af;

    /// <summary>
    /// Implements the per-company NSU loop on top of ThreadBaseDownloadCW. In this class the
    /// document model is fixed to _55_NFE through getModeloNota, which derived classes can
    /// override.
    /// </summary>
    public class ThreadDownloadNotas : ThreadBaseDownloadCW
    {
        /// <summary>
        /// Hands every argument unchanged to ThreadBaseDownloadCW.
        /// </summary>
        public ThreadDownloadNotas(string Por_Empresa
                                , int Segundos_Aguardar_Proxima_Consulta
                                , bool Permite_Processo_Empresa
                                , string NomeConfiguracaoLog) :
                      base(Por_Empresa
                            , Segundos_Aguardar_Proxima_Consulta
                            , Permite_Processo_Empresa
                            , NomeConfiguracaoLog) { }

        /// <summary>
        /// One full pass. For each company it resets the NSU pair, checks permissions and the
        /// certificate, then queries repeatedly until the reply says nothing is left. Afterwards it
        /// posts totals to the communication log and resets the counters for the next company.
        /// </summary>
        protected override void processoThread()
        {
            try
            {
                // QtdeCancEncontrado receives the per-reply document count, which comes back in
                // recebeRetorno's first ref parameter. It is folded into QtdeNotasProcessadas
                // after every query and then zeroed. QtdeCancEmitidos collects cancellations
                // across all queries for one company.
                int QtdeNotasProcessadas = 0;
                int QtdeCancEncontrado = 0;
                int QtdeCancEmitidos = 0;

                System.Net.WebException WebException;
                bool conexao_internet = false;

                // Stays false in this method and is passed as-is to
                // defineSegundosAguardarProximaConsulta at the end of the pass.
                bool buscar_novas_notas = false;

                // Cleared at the start of each pass and set to true only once a company gets past
                // both permission checks.
                ibMsgProcessoConcluido = false;
                log(af.럹럑() + Convert.ToString(getQuantidadeEmpresas()), 0);

                for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
                {
                    // The stop request is checked before each company and before each query, so a
                    // stop returns without the closing log and without defining the next wait.
                    if (isPararProcessoThread())
                        return;

                    // Both values are reset in memory only (false), so the loop test -1 != 0 is
                    // true and at least one query runs for every company that reaches it.
                    setUltNSUControle(0, false);
                    setMaxNSU(-1, false);

                    carregaDadosConsulta();

                    if (isPermiteProcessoEmpresa())
                    {
                        if (isPermiteConsultarEmpresa())
                        {
                            adicionaComunicacao(af.럹럽() + getMensagemTipoProcesso().Replace(af.럹랥(), af.랿()) + af.럹럶()
                                + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + af.랹랔());
                            ibMsgProcessoConcluido = true;
                            // A company whose certificate fails validation is skipped without any
                            // query or totals message.
                            if (icControleCertificados.validaCertificado(
                                   getCertificadoConsulta()
                                   , getCNPJEmpresa()
                                   , iConexao
                                   , getTipoNotaString()
                                   , getModeloNota()
                                   ))
                            {
                                bool mensagem_primeira_consulta = true;
                                // The loop ends when the control NSU equals the max NSU. Example:
                                // a reply with maxNSU 500 and ultNSU 450 stores 500 and 450, so
                                // the loop asks again. It stops once a reply brings both equal, or
                                // when an error path sets both to 0.
                                while (getMaxNSU() != getUltNSUControle())
                                {
                                    if (isPararProcessoThread())
                                        return;

                                    XmlNode XmlNodeRetorno = null;
                                    WebException = null;

                                    //Monta a Consulta no Banco de dados
                                    log(af.럹럖() + getNomeAmigavelCertificadoConsulta(), 1);
                                    if (enviaConsulta(ref XmlNodeRetorno, ref WebException))
                                    {
                                        log(af.럹렃() + getNomeAmigavelCertificadoConsulta(), 1);
                                        // The "started" message is sent only after the first
                                        // successful query for this company, not on every batch.
                                        if (mensagem_primeira_consulta)
                                        {
                                            //Mostra na comunicação que foi iniciado o processo.
                                            adicionaComunicacao(af.럹럎() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + af.랹랔());
                                            mensagem_primeira_consulta = false;
                                        }
                                        // The running counter goes into recebeRetorno's first ref
                                        // slot and the cancellation total into its second, so this
                                        // method sees per-reply document counts in
                                        // QtdeCancEncontrado.
                                        recebeRetorno(XmlNodeRetorno, ref QtdeCancEncontrado, ref QtdeCancEmitidos);
                                    }
                                    else
                                    {
                                        log(af.럹랸() + getNomeAmigavelCertificadoConsulta(), 1);

                                        // The retry limit must be set before trataErro decides
                                        // whether the error is final.
                                        icGerenciadorErros.defineQtdTentativas(iiQtdTentativasErroControlado);

                                        // A result of -1 is final. The certificate error is
                                        // recorded; with no internet connection the loop breaks
                                        // and the NSU pair stays as it was. Otherwise both values
                                        // are saved as 0, which makes the loop test false so the
                                        // company ends. Any other result repeats the same query.
                                        if (icGerenciadorErros.trataErro(WebException, ref conexao_internet) == -1)
                                        {
                                            icGerenciadorErros.registraErroCertificado(getCNPJEmpresa(), getCertificadoConsulta().Subject);
                                            if (!conexao_internet)
                                                break;
                                            else
                                            {
                                                setMaxNSU(0, true);
                                                setUltNSUControle(0, true);
                                                continue;
                                            }
                                        }
                                    }

                                    // On the error path QtdeCancEncontrado is still 0, so this
                                    // adds nothing there.
                                    QtdeNotasProcessadas += QtdeCancEncontrado;
                                    QtdeCancEncontrado = 0;
                                }

                                // NSUZerado runs only when this company processed at least one
                                // document and the model is _55_NFE.
                                if (QtdeNotasProcessadas > 0)
                                {
                                    if (getModeloNota() == icModelosNFE._55_NFE)
                                        NSUZerado();
                                }

                                //Mostra mensagem que encerrou a execução no último NSU.
                                adicionaComunicacao(af.럹랞() + getMensagemTipoProcesso().Replace(af.럹랥(), af.랿()) + af.럹랠() +
                                    icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + af.럹럩());

                                adicionaComunicacao(af.럹럆() + Convert.ToString(QtdeNotasProcessadas) + getMensagemTipoProcesso().Replace(af.럹럸(), af.랿()) +
                                    af.럹럂() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + af.랹랔());

                                adicionaComunicacao(af.럹럪() + Convert.ToString(QtdeCancEmitidos) + getMensagemTipoProcesso().Replace(af.럹럸(), af.랿()) +
                                    af.럹럲() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + af.랹랔());

                                // Counters are per company, so they are cleared before the next
                                // company is processed.
                                QtdeNotasProcessadas = 0;
                                QtdeCancEncontrado = 0;
                                QtdeCancEmitidos = 0;
                            }
                        }
                    }

                }
                log(af.럹럿(), 0);

                // The next wait is defined only when the pass reaches its end normally.
                defineSegundosAguardarProximaConsulta(buscar_novas_notas);
            }
            catch (Exception err)
            {
                // An exception from any step, including recebeRetorno and trataNota, ends the
                // whole pass. Companies not yet visited wait for the next pass.
                logException(af.럹럞() + err.Message, 0);
            }

        }


        /// <summary>
        /// Builds a log tag, then calls the web service consumer that matches getModeloNota. A
        /// model with no case returns false, and the caller then treats it as a failed query with
        /// WebException still null.
        /// </summary>
        protected override bool enviaConsulta(ref XmlNode XmlNodeRetorno, ref System.Net.WebException WebException)
        {
            string tag_log;
            
            // For _1_NFE the tag carries the masked company CNPJ. For the other tipo nota it
            // carries the certificate's friendly name, and NFC-e uses the last exit date-time
            // instead of the NSU.
            if (getTipoNota() == icTipoNota._1_NFE)
                tag_log = getTipoNotaString() + af.럹랝() + Convert.ToString(getUltNSU()) + af.럹럻() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa());
            else
            {
                if (getModeloNota() == icModelosNFE._65_NFCE)
                    tag_log = getTipoNotaString() + af.럹랰() + Convert.ToString(getDataHoraUltimoNFCeSaida()) + af.럹랽() + getNomeAmigavelCertificadoConsulta();
                else
                    tag_log = getTipoNotaString() + af.럹랝() + Convert.ToString(getUltNSU()) + af.럹랽() + getNomeAmigavelCertificadoConsulta();
            }

            switch (getModeloNota())
            {
                case icModelosNFE._55_NFE:
                    return icConsumo.nfeDistribuicaoDFe.consultarNotas(getTipoNota()
                                   , getCNPJConsulta(), getUltNSU(), getCertificadoConsulta(), ref XmlNodeRetorno, ref WebException, tag_log);
                case icModelosNFE._57_CTE:
                    return icConsumo.cteDistribuicaoDFe.consultarNotas(getTipoNota()
                                   , getCNPJConsulta(), getUltNSU(), getCertificadoConsulta(), ref XmlNodeRetorno, ref WebException, tag_log);
                case icModelosNFE._65_NFCE:
                    // The NFC-e query is keyed by date-time rather than NSU, and null is passed as
                    // its second argument.
                    return icConsumo.nfceDownloadXML.consultarChaves(getDataHoraUltimoNFCeSaida(), null
                                             , getCertificadoConsulta(), ref XmlNodeRetorno, ref WebException, tag_log);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads one reply. The first ref parameter gains 1 per document in the lot, and the second
        /// gains each document's cancellation count (0 or 1) as set by trataNota.
        /// </summary>
        protected override void recebeRetorno(XmlNode XmlNodeRetorno, ref int QtdeNotasProcessadas, ref int QtdeCancEncontrado)
        {
            decimal NSU;

            int QtdeCancEmitidos = 0;

            log(af.랧랫() + XmlNodeRetorno.InnerText, 1);
            // Communication errors stored for this company are cleared before the new status is
            // looked at, so only the latest failure remains.
            icErros.removeTodosErrosComunicacaoEmp(getCNPJEmpresa());

            // The status is parsed with ToInt16, so any value above 32767 would throw and end the
            // pass through processoThread's catch.
            int cStat = Convert.ToInt16(XmlNodeRetorno[KeyXMLNFe.cStatRetorno].InnerText);

            // Statuses 137 and 138 both save the reply's maxNSU and ultNSU to the database before
            // any document is handled.
            if (cStat == 137 || cStat == 138)
            {
                setMaxNSU(Convert.ToDecimal(XmlNodeRetorno[KeyXMLNFe.maxNSU].InnerText), /*salvarBD*/true);
                setUltNSUControle(Convert.ToDecimal(XmlNodeRetorno[KeyXMLNFe.ultNSU].InnerText), /*salvarBD*/true);

                if (cStat == 138)
                {
                    // Each child of the lot is one zipped document. Its NSU attribute is stored
                    // through atualizaUltNSU before the document is processed.
                    foreach (XmlElement nfe in XmlNodeRetorno[KeyXMLNFe.loteDocumentos])
                    {
                        NSU = Convert.ToDecimal(nfe.Attributes[KeyXMLNFe.atributoNSU].InnerText);
                        atualizaUltNSU(NSU);

                        log(af.랧랹() + Convert.ToString(NSU), 1);

                        // An empty key is passed, so an NFC-e proc document stored from here gets
                        // that empty value as its key.
                        trataNota(icUtils.decodeDocZip(nfe.InnerText), NSU, ref QtdeCancEmitidos, af.랿());

                        QtdeNotasProcessadas = QtdeNotasProcessadas + 1;
                        QtdeCancEncontrado = QtdeCancEncontrado + QtdeCancEmitidos;
                    }
                }
                else
                {
                    // Under status 137, when the local NSU is behind both the max and the control
                    // value, an NSU error is recorded and the local NSU moves forward by one. The
                    // control value is then taken from getUltNSU after that update, so the loop
                    // usually queries again.
                    if ((getUltNSU() < getMaxNSU()) && (getUltNSU() < getUltNSUControle()))
                    {
                        log(af.럹랐() + Convert.ToString(getUltNSU()) + af.랧럊() + getNomeAmigavelCertificadoConsulta(), 1);
                        insereErroNSU(getNomeAmigavelCertificadoConsulta(), getModeloNota(), getUltNSU());
                        atualizaUltNSU(getUltNSU() + 1);
                        setUltNSUControle(getUltNSU() + 1, /*salvarBD*/true);
                    }
                    else
                        setUltNSUControle(Convert.ToDecimal(XmlNodeRetorno[KeyXMLNFe.maxNSU].InnerText), /*salvarBD*/false);
                }
            }
            else
            {
                // Any other status zeroes the pair in memory, which ends the loop, and stores the
                // status and reason as a communication error.
                setMaxNSU(0, false);
                setUltNSUControle(0, false);

                icErros.insereErrosComunicacao(getCNPJEmpresa(), cStat, XmlNodeRetorno[KeyXMLNFe.xMotivo].InnerText);

                // Status 656 also sets a wait of 3600 seconds, which is one hour.
                if (cStat == 656)
                {
                    log(af.랧랕() + getNomeAmigavelCertificadoConsulta(), 1);
                    defineSegundosAguardar(3600);
                }
            }
        }

        /// <summary>
        /// Stores one decoded document. The root element name picks one of five branches, and a
        /// name that matches none is ignored. QtdeCancEmitidos is zeroed first, so each call
        /// reports 0 or 1.
        /// </summary>
        protected override void trataNota(string XmlNota, decimal NSU, ref int QtdeCancEmitidos, string ChaveNota = "")
        {
            QtdeCancEmitidos = 0;
            // An empty document stores nothing and leaves the count at 0.
            if (XmlNota.Length > 0)
            {
                // With an A3 certificate the full XML is written to the log, together with its
                // NSU.
                if (ibCertificadoA3)
                    log(af.럹럼() + Convert.ToString(NSU) + af.럹런() + XmlNota, 1);

                XmlDocument XmlDoc = icUtils.ConvertStringToXMLDocument(XmlNota, false);
                string sModelTag = XmlDoc.DocumentElement.Name;

                // For _55_NFE the proc document is stored by NSU; for any other model it is stored
                // as NFC-e using ChaveNota.
                if (sModelTag == af.렁랤())
                {
                    icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), af.랿());
                    if (getModeloNota() == icModelosNFE._55_NFE)
                    {
                        log(af.랧러() + Convert.ToString(NSU), 1);
                        icCatalogo.insereProcNFeCatalogo(XmlDoc, NSU, false, null);
                    }
                    else
                    {
                        log(af.랧럾() + ChaveNota, 1);
                        icCatalogo.insereProcNFCeCatalogo(XmlDoc, ChaveNota, 0, false, 1, null);
                    }
                }
                else if (sModelTag == af.랧렁())
                {
                    // This root element is stored only when the tipo nota is _1_NFE; for the other
                    // tipo it is skipped.
                    if (getTipoNota() == icTipoNota._1_NFE)
                    {
                        log(af.랧럹() + Convert.ToString(NSU), 1);
                        icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), icTipoNota._1_NFE, getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), af.랿());
                        icCatalogo.insereResNFeCatalogo(XmlDoc, NSU);
                    }
                }
                else if (sModelTag == af.랧럜())
                {
                    // Only an event whose first cStat element equals 110111 is stored. If no such
                    // element exists, indexing [0] gives null and the resulting exception ends the
                    // pass.
                    if (Convert.ToInt32(XmlDoc.GetElementsByTagName(KeyXMLNFe.cStat)[0].InnerText) == 110111)
                    {
                        log(af.랧랧() + Convert.ToString(NSU), 1);
                        icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), af.랿());

                        // The count rises only when the catalog insert reports success.
                        if (icCatalogo.insereCancelamentoCatalogo(XmlDoc, NSU, null))
                            QtdeCancEmitidos = QtdeCancEmitidos + 1;
                    }
                }
                else if (sModelTag == af.랧럏())
                {
                    log(af.랧럅() + Convert.ToString(NSU), 1);
                    // This branch passes 0 as the inscription type instead of the company's type.
                    icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), 0, af.랿());
                    icCatalogo.insereProcCTeCatalogo(XmlDoc, NSU, false, null);
                }
                else if (sModelTag == af.랧렉())
                {
                    // Same 110111 rule as the other event branch, but the status is read from a
                    // different tag name.
                    if (Convert.ToInt32(XmlDoc.GetElementsByTagName(af.렉랡())[0].InnerText) == 110111)
                    {
                        log(af.랧럺() + Convert.ToString(NSU), 1);
                        icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), 0, af.랿());

                        if (icCatalogo.insereCancelamentoCatalogo(XmlDoc, NSU, null))
                            QtdeCancEmitidos = QtdeCancEmitidos + 1;
                    }
                }
            }
        }

        /// <summary>
        /// For _1_NFE only, builds and runs an UPDATE from the status, company CNPJ, tipo nota and
        /// summary-type values. The CNPJ has each single quote doubled, so an apostrophe stays
        /// inside the SQL string literal.
        /// </summary>
        protected void 
            NSUZerado()
        {
            if (getTipoNota() == icTipoNota._1_NFE)
            {
                string stgSQLUpdate = af.랧랊() + Convert.ToString(icStatusDownloadNFe._0_BAIXADO)
                        + af.랧랮() + getCNPJEmpresa().Replace("'", "''") + af.랕럑() + Convert.ToString(icTipoNota._1_NFE)
                        + af.랧랲() + Convert.ToString(icTipoResumoNFe._5_RESUMIDO_NSU_ZERADO);

                icControleBanco.iConexao.executaSQL(stgSQLUpdate);
            }
        }

        /// <summary>
        /// Passes the proxy settings only to the consumer for the current model; a model with no
        /// case gets none. pstgModelo is not read.
        /// </summary>
        protected override void setDadosProxy(bool pbConfigurouProxy, string pstgProxy, int piProxyPorta, string pstgProxyUsuario, string pstgProxySenha, string pstgModelo )
        {
            switch (getModeloNota())
            {
                case icModelosNFE._55_NFE:
                    icConsumo.nfeDistribuicaoDFe.setDadosProxy(pbConfigurouProxy, pstgProxy, piProxyPorta, pstgProxyUsuario, pstgProxySenha);
                    break;
                case icModelosNFE._57_CTE:
                    icConsumo.cteDistribuicaoDFe.setDadosProxy(pbConfigurouProxy, pstgProxy, piProxyPorta, pstgProxyUsuario, pstgProxySenha);
                    break;
                case icModelosNFE._65_NFCE:
                    icConsumo.nfceDownloadXML.setDadosProxy(pbConfigurouProxy, pstgProxy, piProxyPorta, pstgProxyUsuario, pstgProxySenha);
                    break;
            }

            // Outside the admin panel, a configured proxy is also given to
            // icControleComunicacaoCliente.
            if (!Principal.ibExecutandoPainelControleAdmin)
            {
                if (pbConfigurouProxy)
                    icControleComunicacaoCliente.setDadosProxy(pstgProxy, piProxyPorta, pstgProxyUsuario, pstgProxySenha);
            }
        }

        /// <summary>
        /// Hook that returns true here; derived classes can override it to skip a company.
        /// </summary>
        protected virtual bool isPermiteConsultarEmpresa()
        {
            return true;
        }

        protected virtual bool isModeloHabilitado(int piModelo)
        {
            return true;
        }

        /// <summary>
        /// Always returns false in this class.
        /// </summary>
        protected bool isPermiteBaixarNotasEmpresa()
        {
            return false;
        }

        /// <summary>
        /// An A3 certificate allows downloads at any time. Otherwise the admin panel uses the
        /// configuration read by isPermiteBaixarNotasPorCliente and the service uses the local
        /// client settings.
        /// </summary>
        protected override bool isPermiteBaixarNotas()
        {
            if (ibCertificadoA3)
                return true;

            if (Principal.ibExecutandoPainelControleAdmin)
                return isPermiteBaixarNotasPorCliente();
            else
                return isPermiteBaixarNotasLocal();
        }
        
        /// <summary>
        /// Decides whether now falls inside the download window from the local client
        /// configuration. The bounds are compared as full date-times, so the dates stored in them
        /// matter as well as the hours.
        /// </summary>
        protected bool isPermiteBaixarNotasLocal()
        {
            bool resultado;

            DateTime lData = DateTime.Now;
            DateTime lInicio = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLInicioUtilizar;
            DateTime lFim = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLFimUtilizar;
            // TimeOfDay only exceeds this in the final fraction of a second before midnight, so
            // the later test is true in nearly every case.
            TimeSpan timeSpanFinal = new TimeSpan(23, 59, 59);

            // Baixa nota 24 horas por dia
            resultado = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == "24";

            if (!resultado)
            {
                // Baixa nota durante um horario especifico
                resultado = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == "Sim" &&
                            lData >= lInicio && lData <= lFim;

                if (!resultado)
                {
                    // Baixa nota em outro horario
                    if (lInicio > lFim && ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == "Sim")
                    {
                        if (lData >= lInicio && lData.TimeOfDay <= timeSpanFinal)
                            lFim = lFim.AddDays(1);
                        else
                            lInicio = lInicio.AddDays(-1);

                        resultado = lInicio <= lData && lData <= lFim;
                    }
                }
            }

            // A refusal is logged every time this check returns false.
            if (!resultado)
            {
                log(af.럹럕(), 1);
            }

            return resultado;
        }


        /// <summary>
        /// Same window rules as isPermiteBaixarNotasLocal, but both bounds are built from today's
        /// date plus the configured hours, minutes and seconds. The time-of-day rules therefore
        /// apply exactly.
        /// </summary>
        protected bool isPermiteBaixarNotasPorCliente()
        {
            bool resultado;

            DateTime lData = DateTime.Now;
            DateTime lInicio = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day
                                                , ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio.Hours
                                                , ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio.Minutes
                                                , ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio.Seconds);

            DateTime lFim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day
                                                , ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim.Hours
                                                , ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim.Minutes
                                                , ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim.Seconds);

            TimeSpan timeSpanFinal = new TimeSpan(23, 59, 59);

            // Baixa nota 24 horas por dia
            resultado = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == "24";

            if (!resultado)
            {
                // Baixa nota durante um horario especifico
                resultado = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == "Sim" &&
                            lData >= lInicio && lData <= lFim;

                if (!resultado)
                {
                    // Baixa nota em outro horario
                    if (lInicio > lFim && ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == "Sim")
                    {
                        if (lData >= lInicio && lData.TimeOfDay <= timeSpanFinal)
                            lFim = lFim.AddDays(1);
                        else
                            lInicio = lInicio.AddDays(-1);

                        resultado = lInicio <= lData && lData <= lFim;
                    }
                }
            }

            if (!resultado)
            {
                log(af.럹럕(), 1);
            }

            return resultado;
        }

        /// <summary>
        /// Fixes the model at _55_NFE, which selects the NF-e consumer in enviaConsulta and
        /// setDadosProxy.
        /// </summary>
        protected override int getModeloNota()
        {
            return icModelosNFE._55_NFE;
        }
    }
    #region Download Entrada

    /// <summary>
    /// Settings for entry documents: tipo nota _1_NFE, with checks for NF-e, CT-e and NFS-e.
    /// </summary>
    public class ThreadDownloadNotasEntrada : ThreadDownloadNotasModelos
    {
        /// <summary>
        /// Passes a fixed 3 as the seconds to wait before the next query.
        /// </summary>
        public ThreadDownloadNotasEntrada(bool Permite_Processo_Empresa
                             , string NomeConfiguracaoLog) :
            base(af.럺럊()
                 , 3
                 , Permite_Processo_Empresa
                 , NomeConfiguracaoLog)
        { }

        /// <summary>
        /// Outside the admin panel this always allows sending. Inside it, sending is allowed when
        /// any of the three entry send settings matches the enabling value.
        /// </summary>
        protected override bool isPermiteEnviarNotas()
        {
            bool liRetorno=true;
            if (Principal.ibExecutandoPainelControleAdmin)
                liRetorno = getEnviarNotasEntradaBoxe() == af.랹랊() 
                    || getEnviarCTeEntradaBoxe() == af.랹랊()
                    || getEnviarNFSeEntradaBoxe() == af.랹랊();

            return liRetorno;
        }

        /// <summary>
        /// A model with no case keeps the default of true.
        /// </summary>
        protected override bool isPermiteEnviarNotas(int piModelo)
        {
            bool liRetorno = true;
            if (Principal.ibExecutandoPainelControleAdmin)
            {
                switch (piModelo)
                {
                    case icModelosNFE._55_NFE:
                        liRetorno = getEnviarNotasEntradaBoxe() == af.랹랊();
                        break;
                    case icModelosNFE._57_CTE:
                        liRetorno = getEnviarCTeEntradaBoxe() == af.랹랊();
                        break;
                    case icModelosNFE._99_NFSE:
                        liRetorno = getEnviarNFSeEntradaBoxe() == af.랹랊();
                        break;
                }

            }
            return liRetorno;
        }


        /// <summary>
        /// Mirror of isPermiteEnviarNotas: inside the admin panel this always returns true. Outside
        /// it, the current company's fields are read at iiIndexEmpresa and any field differing from
        /// the disabling value allows sending.
        /// </summary>
        protected override bool isPermiteEnviarNotasLocal()
        {
            bool liRetorno = true;
            if (!Principal.ibExecutandoPainelControleAdmin)
                liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != af.랹럏()
                    || ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada != af.랹럏()
                    || ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeEntradaBoxe != af.랹럏();

            return liRetorno;
        }

        protected override bool isPermiteEnviarNotasLocal(int piModelo)
        {
            bool liRetorno = true;
            if (!Principal.ibExecutandoPainelControleAdmin)
            {
                switch (piModelo)
                {
                    case icModelosNFE._55_NFE:
                        liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != af.랹럏();
                        break;
                    case icModelosNFE._57_CTE:
                        liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada != af.랹럏();
                        break;
                    case icModelosNFE._99_NFSE:
                        liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeEntradaBoxe != af.랹럏();
                        break;
                }

            }
            return liRetorno;
        }

        /// <summary>
        /// Returns null for a model with no case.
        /// </summary>
        protected override DateTime? getDataEnviarNotas(int piModelo)
        {
            DateTime? ldData = null;
            switch (piModelo)
            {
                case icModelosNFE._55_NFE:
                    ldData = getDataEnviarEntradaBoxe();
                    break;
                case icModelosNFE._57_CTE:
                    ldData = getDataEnviarCTeEntradaBoxe();
                    break;
                case icModelosNFE._99_NFSE:
                    ldData = getDataEnviarNFSeEntradaBoxe();
                    break;
            }
            return ldData;
        }

        /// <summary>
        /// Consultation is needed when any of the three entry import settings matches the enabling
        /// value.
        /// </summary>
        protected override bool isDeveConsultarNotas()
        {
            return getImportarNotasViaWebServiceEntrada() == af.랹랊() || getImportarCTeViaWebServiceEntrada() == af.랹랊() || getImportarNFSeViaWebServiceEntrada() == af.랹랊();
        }

        /// <summary>
        /// Unlike the send checks, a model with no case defaults to false here.
        /// </summary>
        protected override bool isDeveConsultarNotas(int piModelo)
        {
            bool liRetorno = false;
            switch (piModelo)
            {
                case icModelosNFE._55_NFE:
                    liRetorno = getImportarNotasViaWebServiceEntrada() == af.랹랊();
                    break;
                case icModelosNFE._57_CTE:
                    liRetorno = getImportarCTeViaWebServiceEntrada() == af.랹랊();
                    break;
                case icModelosNFE._99_NFSE:
                    liRetorno = getImportarNFSeViaWebServiceEntrada() == af.랹랊();
                    break;
            }
            return liRetorno;
        }
        
        protected override int getTipoNota()
        {
            return icTipoNota._1_NFE;
        }

        /// <summary>
        /// With an A3 certificate a prefix is placed before the entry label.
        /// </summary>
        protected override string getTipoNotaString()
        {
            string tipoNota = af.랿();
            if (ibCertificadoA3)
                tipoNota = af.랧랱();
            tipoNota += af.럺랕();
            return tipoNota;
        }

        protected override string getMensagemTipoProcesso()
        {
            return af.럺렁();
        }
    }

    #endregion

    #region Download Saida

    /// <summary>
    /// Settings for exit documents: tipo nota _2_DEST, with checks for NF-e, CT-e, NFS-e and NFC-e.
    /// </summary>
    public class ThreadDownloadNotasSaida : ThreadDownloadNotasModelos
    {
        /// <summary>
        /// Passes a fixed 3 as the seconds to wait before the next query.
        /// </summary>
        public ThreadDownloadNotasSaida(bool Permite_Processo_Empresa
                                , string NomeConfiguracaoLog) :
            base(af.럺럜()
                 , 3
                 , Permite_Processo_Empresa
                 , NomeConfiguracaoLog)
        { }
        
        /// <summary>
        /// Same rule as the entry class, across four settings that include NFC-e.
        /// </summary>
        protected override bool isPermiteEnviarNotas()
        {
            bool liRetorno = true;
            if (Principal.ibExecutandoPainelControleAdmin)
                liRetorno = getEnviarNotasSaidaBoxe() == af.랹랊() 
                    || getEnviarCTeSaidaBoxe() == af.랹랊() 
                    || getEnviarNFSeServicoBoxe() == af.랹랊()
                    || getEnviarNFCeSaidaBoxe() == af.랹랊();

            return liRetorno;
        }

        protected override bool isPermiteEnviarNotas(int piModelo)
        {
            bool liRetorno = true;
            if (Principal.ibExecutandoPainelControleAdmin)
            {
                switch (piModelo)
                {
                    case icModelosNFE._55_NFE:
                        liRetorno = getEnviarNotasSaidaBoxe() == af.랹랊();
                        break;
                    case icModelosNFE._57_CTE:
                        liRetorno = getEnviarCTeSaidaBoxe() == af.랹랊();
                        break;
                    case icModelosNFE._99_NFSE:
                        liRetorno = getEnviarNFSeServicoBoxe() == af.랹랊();
                        break;
                    case icModelosNFE._65_NFCE:
                        liRetorno = getEnviarNFCeSaidaBoxe() == af.랹랊();
                        break;
                }

            }
            return liRetorno;
        }

        /// <summary>
        /// Besides the exit fields, the entry field envioNotasBaixadas also allows sending here.
        /// </summary>
        protected override bool isPermiteEnviarNotasLocal()
        {
            bool liRetorno = true;
            if (!Principal.ibExecutandoPainelControleAdmin)
                liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida != af.랹럏()
                            || ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida != af.랹럏()
                            || ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != af.랹럏()
                            || ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeServicoBoxe != af.랹럏()
                            || ilListaEmpresasCliente[iiIndexEmpresa].envioNFCeBaixadasSaida != af.랹럏();

            return liRetorno;
        }

        protected override bool isPermiteEnviarNotasLocal(int piModelo)
        {
            bool liRetorno = true;
            if (!Principal.ibExecutandoPainelControleAdmin)
            {
                switch (piModelo)
                {
                    // NF-e is allowed by either the exit flag or the entry flag
                    // envioNotasBaixadas.
                    case icModelosNFE._55_NFE:
                        liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida != af.랹럏()
                                    || ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas != af.랹럏();
                        break;
                    case icModelosNFE._57_CTE:
                        liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida != af.랹럏();
                        break;
                    case icModelosNFE._99_NFSE:
                        liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeServicoBoxe != af.랹럏();
                        break;
                    case icModelosNFE._65_NFCE:
                        liRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNFCeBaixadasSaida != af.랹럏();
                        break;
                }

            }
            return liRetorno;
        }

        protected override DateTime? getDataEnviarNotas(int piModelo)
        {
            DateTime? ldData = null;
            switch (piModelo)
            {
                case icModelosNFE._55_NFE:
                    ldData = getDataEnviarSaidaBoxe();
                    break;
                case icModelosNFE._57_CTE:
                    ldData = getDataEnviarCTeSaidaBoxe();
                    break;
                case icModelosNFE._99_NFSE:
                    ldData = getDataEnviarNFSeServicoBoxe();
                    break;
                case icModelosNFE._65_NFCE:
                    ldData = getDataEnviarNFCeSaidaBoxe();
                    break;
            }
            return ldData;
        }
        
        /// <summary>
        /// The NF-e entry import setting also counts here, so enabling entry NF-e import makes this
        /// check true as well.
        /// </summary>
        protected override bool isDeveConsultarNotas()
        {
            return 
                getImportarNotasViaWebServiceSaida() == af.랹랊()
                || getImportarCTeViaWebServiceSaida() == af.랹랊()
                || getImportarNotasViaWebServiceEntrada() == af.랹랊()
                || getImportarNFSeViaWebServiceServico() == af.랹랊()
                || getImportarNFCeViaWebServiceSaida() == af.랹랊();
        }

        protected override bool isDeveConsultarNotas(int piModelo)
        {
            bool liRetorno = false;
            switch (piModelo)
            {
                case icModelosNFE._55_NFE:
                    // NF-e consultation is enabled by either the exit or the entry import setting.
                    liRetorno = getImportarNotasViaWebServiceSaida() == af.랹랊() || getImportarNotasViaWebServiceEntrada() == af.랹랊();
                    break;
                case icModelosNFE._57_CTE:
                    liRetorno = getImportarCTeViaWebServiceSaida() == af.랹랊();
                    break;
                case icModelosNFE._99_NFSE:
                    liRetorno = getImportarNFSeViaWebServiceServico() == af.랹랊();
                    break;
                case icModelosNFE._65_NFCE:
                    liRetorno = getImportarNFCeViaWebServiceSaida() == af.랹랊();
                    break;
            }
            return liRetorno;
        }


        protected override int getTipoNota()
        {
            return icTipoNota._2_DEST;
        }

        /// <summary>
        /// With an A3 certificate a prefix is placed before the exit label.
        /// </summary>
        protected override string getTipoNotaString()
        {
            string tipoNota = af.랿();
            if (ibCertificadoA3)
                tipoNota = af.랧랱();
            tipoNota += af.럺럏();
            return tipoNota;
        }

        protected override string getMensagemTipoProcesso()
        {
            return af.럺렉();
        }
    }

    #endregion

}
