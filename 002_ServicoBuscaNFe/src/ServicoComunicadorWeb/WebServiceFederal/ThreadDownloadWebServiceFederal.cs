/*
 * Runs the per-company download cycle against the distribution web services. For each company it
 * checks the certificate, then repeatedly sends NSU-based queries until the maximum NSU and the
 * control NSU are equal. recebeRetorno updates those two values from each response and passes
 * every returned document to trataNota, which files it in the catalogue by its root element.
 * Subclasses choose the note type, the model and the NSU storage; getModeloNota picks NF-e (1, the
 * default here) or CT-e (2) for the query and the proxy setup. After all companies are done, the
 * wait before the next cycle is set.
 */
using System;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System.Xml;
using System.Xml.XPath;
using ServicoComunicadorWeb.Certificados;
using System.Net;
using Servico;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadDownloadWebServiceFederal : ThreadBaseDownloadCW
    {
        
        #region MÉTODOS

        public ThreadDownloadWebServiceFederal(String asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ)
            : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ)
        { }

        /// <summary>
        /// Each company starts with control NSU 0 and maximum NSU -1, so the while condition holds
        /// before the first query. Companies rejected by isPermiteProcessoEmpresa or
        /// isDeveConsultarNotas are skipped, and a failed certificate check skips the query loop
        /// and the summary messages.
        /// </summary>
        protected override void processoThread()
        {
            try
            {
                int qtdConsultas = 0;
                int qtdConsultasTemp = 0;
                int qtdCanceladas = 0;

                bool lbErrors = false;
                bool lbReiniciarConsulta = false;

                ibMsgProcessoConcluido = false;

                log("Iniciar consulta. Quantidade Empresas: " + Convert.ToString(getQuantidadeEmpresas()), 0);

                for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
                {
                    if (isPararProcessoThread())
                        return;

                    //Limpa valores da consulta anterior
                    setUltNSUControle(0, false);
                    setMaxNSU(-1, false);

                    carregaDadosConsulta();

                    if (!isPermiteProcessoEmpresa())
                        continue;

                    if (isDeveConsultarNotas())
                    {
                        bool lbMensagemSistemaReceita = false;

                        XmlNode XMLRetorno;

                        //Comunicação com o Portal da Receita
                        adicionaComunicacao("Iniciando consulta " + getMensagemTipoProcesso().Replace("Download ", "") + " para a empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                        ibMsgProcessoConcluido = true;

                        if (icControleCertificados.verificaCertificado(getCertificadoConsulta(), getCNPJEmpresa(), iConexao, getTipoNotaString()))
                        {
                            lbMensagemSistemaReceita = true;

                            // recebeRetorno moves both values on every response. The loop runs
                            // until they are equal, until the thread is asked to stop, or until a
                            // handled error breaks out of it.
                            while (getMaxNSU() != getUltNSUControle())
                            {
                                if (isPararProcessoThread())
                                    return;

                                XMLRetorno = null;
                                WebException loErros = null;

                                log("Enviou consulta ao WebService para o certificado " + getNomeAmigavelCertificadoConsulta(), 1);

                                //Faz a consulta no site da receita                
                                if (enviaConsulta(ref XMLRetorno, ref loErros))
                                {
                                    log("Recebeu retorno do WebService para o certificado " + getNomeAmigavelCertificadoConsulta(), 1);

                                    if (lbMensagemSistemaReceita)
                                    {
                                        adicionaComunicacao("Processando eventos para a empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");

                                        //Apenas para só aparecer a mensagem para primeira consulta da empresa
                                        lbMensagemSistemaReceita = false;
                                    }

                                    // qtdConsultasTemp and qtdCanceladas are passed by reference,
                                    // so recebeRetorno adds to them directly.
                                    recebeRetorno(XMLRetorno, ref qtdConsultasTemp, ref qtdCanceladas);
                                }
                                else
                                {
                                    log("NÃO Recebeu retorno do WebService para o certificado " + getNomeAmigavelCertificadoConsulta(), 1);

                                    icGerenciadorErros.setQtdTentativasErroControlado(iiQtdTentativasErroControlado);
                                    // When verificaErros returns -1, the error is handed to the
                                    // error manager and the query loop ends, unless a restart was
                                    // requested. In that case both NSU values are set to 0 and
                                    // control goes back to the while test. Any other return value
                                    // simply retries the query.
                                    if (icGerenciadorErros.verificaErros(loErros, ref lbReiniciarConsulta) == -1)
                                    {
                                        icGerenciadorErros.gerenciaErrosControlados(getCNPJEmpresa(), getCertificadoConsulta().Subject);

                                        if (lbReiniciarConsulta)
                                        {
                                            setMaxNSU(0, true);
                                            setUltNSUControle(0, true);
                                            continue;
                                        }
                                        break;
                                    }
                                }

                                // The per-call count is folded into the company total and reset,
                                // so a retry after a failed call adds nothing.
                                qtdConsultas = qtdConsultas + qtdConsultasTemp;
                                qtdConsultasTemp = 0;
                            }

                            //Atualiza a situacao apenas se for consulta de NF-e
                            //Feito para atualizar a situação da manifestação das notas em que a manifestação era necessário porém o usuário não setou o parametro para realizar a manifestação. Assim essas tem de ser atualizadas
                            if (qtdConsultas > 0 && getModeloNota() == 1)
                                atualizaSituacaoManifestacao();

                            adicionaComunicacao("Consulta " + getMensagemTipoProcesso().Replace("Download ", "") + " para a\u00A0empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + " concluída.");
                            adicionaComunicacao("Quantidade de\u00A0" + Convert.ToString(qtdConsultas) + getMensagemTipoProcesso().Replace("Download de", "") + " foram consultadas para a\u00A0empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                            adicionaComunicacao("Download concluído, foram baixadas " + Convert.ToString(qtdCanceladas) + getMensagemTipoProcesso().Replace("Download de", "") + " canceladas para a empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");

                            // The counters are reset after the summary so the next company's
                            // messages start from zero.
                            qtdConsultasTemp = 0;
                            qtdConsultas = 0;
                            qtdCanceladas = 0;
                        }
                    }
                }

                log("Terminou consulta", 0);
                // Runs once after every company has been handled, including when all of them were
                // skipped.
                defineSegundosAguardarProximaConsulta(false);
            }
            catch (Exception e1)
            {
                logException("Erro durante execução do método processoThread(): " + e1.Message, 0);
            }
        }
        
        protected override bool enviaConsulta(ref XmlNode aXMLRetorno, ref WebException aweErro)
        {
            string lsLog;

            // For note type 1 the log line names the company's masked inscription; for other types
            // it names the certificate's friendly name.
            if (getTipoNota() == 1)
                lsLog = getTipoNotaString() + "Enviou consulta ao webService com o NSU " + Convert.ToString(getUltNSU()) + ". Empresa: " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa());                
            else
                lsLog = getTipoNotaString() + "Enviou consulta ao webService com o NSU " + Convert.ToString(getUltNSU()) + ". Certificado: " + getNomeAmigavelCertificadoConsulta();

            // Model 1 uses the NF-e distribution client and model 2 the CT-e client; any other
            // model returns false without sending a query.
            switch (getModeloNota())
            {
                case 1:
                    return icConsumo.nfeDistribuicaoDFe.consultarNotas(getTipoNota(), getCNPJConsulta(), getUltNSU(), getCertificadoConsulta(), ref aXMLRetorno, ref aweErro, lsLog);
                case 2:
                    return icConsumo.cteDistribuicaoDFe.consultarNotas(getTipoNota(), getCNPJConsulta(), getUltNSU(), getCertificadoConsulta(), ref aXMLRetorno, ref aweErro, lsLog);                
            }

            return false;
        }

        protected override void recebeRetorno(XmlNode aXMLNode, ref int aiQuantidadeNotasConsulta, ref int aiQuantidadeNotasCanceladas)
        {
            Decimal ldNSUNota;
            int qtdCancelada = 0;
            
            log("XML retornado pelo webservice: " + aXMLNode.InnerText, 1);

            // Any parsed response first clears all stored communication errors for the company, so
            // only an error from this response can remain afterwards.
            icErros.removeTodosErrosComunicacaoEmp(getCNPJEmpresa());    
        
            int liCStat = Convert.ToInt16(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_CSTAT].InnerText);
            
            //137 quando não há ocorrência
            //138 quando há ocorrência
            if (liCStat == 137 || liCStat == 138)
            {
                // Both NSU values come from the response before its documents are processed. For
                // example, maxNSU 500 and ultNSU 500 end the loop in processoThread after this
                // batch.
                setMaxNSU(Convert.ToDecimal(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_MAXNSU].InnerText), true);
                setUltNSUControle(Convert.ToDecimal(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_ULTNSU].InnerText), true);

                if (liCStat == 138)
                {
                    XmlNode loXMLLoteDistDFeInt = aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_LOTEDISTDFEINT];

                    foreach (XmlElement loXMLNode in loXMLLoteDistDFeInt)
                    {
                        // The stored NSU is moved to each document's NSU before that document is
                        // handled, so the stored value reflects the last document reached even if
                        // a later one throws.
                        ldNSUNota = Convert.ToDecimal(loXMLNode.Attributes[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_NSU].InnerText);

                        atualizaUltNSU(ldNSUNota);
                       
                        log("NSU da nota em processamento: " + Convert.ToString(ldNSUNota), 1);                         
                        
                        trataNota(icUtils.decodeDocZip(aXMLNode, loXMLNode.InnerText), ldNSUNota, ref qtdCancelada);
                        
                        aiQuantidadeNotasConsulta = aiQuantidadeNotasConsulta + 1;
                        aiQuantidadeNotasCanceladas = aiQuantidadeNotasCanceladas + qtdCancelada;                                 
                    }
                }else{
                    //Tratamento em NSUs que não retornam documento a pedido da alteração do webservice da NF-e (09/09/2013)
                    //248 - Uso Denegado: Irregularidade fiscal do interessado
                    //656 - Rejeição: Consumo Indevido
                    if (getUltNSU() < getMaxNSU() && getUltNSU() < getUltNSUControle())
                    {
                        log("NSU " + Convert.ToString(getUltNSU()) + " inutilizado pela Receita Federal para o certificado " + getNomeAmigavelCertificadoConsulta(), 1);

                        insereErroNSU(getNomeAmigavelCertificadoConsulta(), getModeloNota(), getUltNSU());

                        atualizaUltNSU(getUltNSU() + 1);
                        
                        CalculadoraControleWS.ControlaUltNSU.setUltimoNSUConsultado(getCertificadoConsulta().Subject.ToString(), ConstantesBelmeLio.CONSUMO_WEB_SERVICE_FEDERAL_CATALOGO_PROCRESNFE, getUltNSU()+1);
                        
                        setUltNSUControle(getUltNSU() + 1, true);
                    }
                    else{
                        // Otherwise the control NSU is set to the maximum just read, which is the
                        // condition the loop in processoThread waits for.
                        setUltNSUControle(Convert.ToDecimal(aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_MAXNSU].InnerText), false);
                    }
                }
            }
            else
            {
                // Any other status sets both NSU values to 0, which ends the loop, and stores the
                // status code as the company's error with the returned reason text.
                setMaxNSU(0, false);
                setUltNSUControle(0, false);
                icErros.insereErrosComunicacao(getCNPJEmpresa(), liCStat, aXMLNode[ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_XMOTIVO].InnerText);

                if(liCStat == 656)
                {
                    log("Sobrecarga no consumo do webservice para o certificado " + getNomeAmigavelCertificadoConsulta(), 1);
                    // For status 656 the thread also passes 3600 to defineSegundosAguardar before
                    // its next attempt.
                    defineSegundosAguardar(3600);
                }
            }
        }

        protected override void trataNota(String asNota, Decimal adNSUNota, ref int aiNotaCancelada)
        {
            // The counter is reset on every call, so the caller adds 0 or 1 per document.
            aiNotaCancelada = 0;

            // An empty decoded document is ignored and counts as no cancellation.
            if (asNota.Length > 0)
            {
                // The full XML is logged only for A3-certificate threads.
                if(ibCertificadoA3)
                    log("XML em processamento da nota de NSU " + Convert.ToString(adNSUNota) + ": " + asNota, 1);

                //Varre o XML dos documentos retornados pelo webservice
                XmlDocument loDoc = icUtils.ConvertStringToXMLDocument(asNota);                

                //Cadastra nota no banco dependendo do tipo da nota se for cancelada atualiza nota que foi cancelada
                switch (loDoc.DocumentElement.Name)
                {
                    //NOTA COMPLETA - NFE Procrec
                    case "nfeProc":
                        log("Inserção de 'ProcNFe' no catálogo. NSU:" + Convert.ToString(adNSUNota), 1);
                        icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), "");
                        icCatalogo.insereProcNFeCatalogo(loDoc, adNSUNota, false);                        
                        break;

                    //NOTA INCOMPLETA - NFE Resumo
                    case "resNFe":
                        // Summary records are filed only for note type 1, and always with type 1.
                        if (getTipoNota() == 1)
                        {
                            log("Inserção de 'ResNFe' no catálogo. NSU:" + Convert.ToString(adNSUNota), 1);
                            icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), 1, getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), "");
                            icCatalogo.insereResNFeCatalogo(loDoc, adNSUNota);
                        }
                        break;

                    //NOTA CANCELADA - NFE
                    case "procEventoNFe":
                        // Only an event whose first event-type element equals 110111 is filed, and
                        // the cancellation is counted only when the catalogue insert returns true;
                        // other events are dropped.
                        if (System.Convert.ToInt32(loDoc.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_TP_EVENTO)[0].InnerText) == 110111)
                        {
                            log("Inserção de 'procEventoNFe' (cancelamento) no catálogo. NSU: " + Convert.ToString(adNSUNota), 1);
                            icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), "");
                            if (icCatalogo.insereCancelamentoCatalogo(loDoc, adNSUNota))
                                aiNotaCancelada = aiNotaCancelada + 1;                        
                        }
                        break;

                    //NOTA COMPLETA - CTE Procrec
                    case "cteProc":
                        log("Inserção de 'procCTe' no catálogo. NSU: " + Convert.ToString(adNSUNota), 1);
                        // CT-e documents are imported with inscription type 0 rather than the
                        // company's inscription type.
                        icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), 0, "");
                        icCatalogo.insereProcCTeCatalogo(loDoc, adNSUNota, false);   
                        break;

                    //NOTA CANCELADA - CTE
                    case "procEventoCTe":
                        if (System.Convert.ToInt32(loDoc.GetElementsByTagName("tpEvento")[0].InnerText) == 110111)
                        {
                            log("Inserção de 'procEventoCTe' (cancelamento) no catálogo. NSU: " + Convert.ToString(adNSUNota), 1);
                            icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), 0, "");
                            if (icCatalogo.insereCancelamentoCatalogo(loDoc, adNSUNota))
                                aiNotaCancelada = aiNotaCancelada + 1; 
                        }
                        break;

                    default:break;
                }
            }            
        }

        protected void atualizaSituacaoManifestacao()
        {
            // For note type 1, rows for this company's CNPJ as recipient with manifestation
            // situation 5 are set back to 0. The CNPJ has its single quotes doubled so it stays
            // inside the SQL literal.
            if (getTipoNota() == 1)
            {
                //Envia a empresa para manifestação de desconhecimento
                String lsSQLAtualizaManifestacaoNota = "UPDATE BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO " + 
                                                       "SET SITUACAO_MANIFESTACAO = " + Convert.ToString(0) + " " + 
                                                       "WHERE CNPJ_DESTINATARIO = '" + (getCNPJEmpresa() ?? "").Replace("'", "''") + "' AND TIPO_NOTA = " + Convert.ToString(1) + " " + 
                                                       "AND SITUACAO_MANIFESTACAO = " + Convert.ToString(5);

                icControleBanco.iConexao.executaSQL(lsSQLAtualizaManifestacaoNota);     
            }
        }

        protected override void setDadosProxy(bool abUtilizaProxy, String asProxy, int aiPorta, String asUsuario, String asSenha, String asEmailRetorno)
        {
            // Only the client for the current model gets the proxy settings; in client mode with a
            // proxy enabled, the client communication object also receives them.
            if (getModeloNota() == 1)
            {
                icConsumo.nfeDistribuicaoDFe.setDadosProxy(abUtilizaProxy, asProxy, aiPorta, asUsuario, asSenha);
            }
            else
            {
                icConsumo.cteDistribuicaoDFe.setDadosProxy(abUtilizaProxy, asProxy, aiPorta, asUsuario, asSenha);
            }

            if(!DadosAplicacao.ibEscritorio && abUtilizaProxy)
                icControleComunicacaoCliente.setDadosProxy(asProxy, aiPorta, asUsuario, asSenha);
        }

        protected virtual bool isDeveConsultarNotas()
        {   
            return true;
        }
        protected virtual bool isDeveConsultarNotas(int aiIndex)
        {
            return true;
        }
        protected bool isZerarUltimoNSU()
        {
            Boolean lbZerarUltimoNSU = false;

            // Always returns false.
            return lbZerarUltimoNSU;
        }
        #endregion

        protected override bool isPermiteBaixarNotas()
        {
            if (DadosAplicacao.ibEscritorio)            
                return isPermiteBaixarNotasEscritorio();            
            else            
                return isPermiteBaixarNotasCliente();
        }

        protected bool isPermiteBaixarNotasCliente()
        {
            Boolean lbRetorno = false;
            TimeSpan dataAtual = DateTime.Now.TimeOfDay;

            // "I" allows downloads at any time. "D" allows them only between the start and end
            // times of day, inclusive: with 08:00 to 18:00, 12:30 passes. A start later than the
            // end lets no time pass, and any other value returns false.
            if(ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == "I"){
                lbRetorno = true;
            }else if(ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == "D"){
                
                lbRetorno = (dataAtual >= ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLInicioUtilizar.TimeOfDay && 
                             dataAtual <= ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLFimUtilizar.TimeOfDay);               
            }

            return lbRetorno;
        }

        protected bool isPermiteBaixarNotasEscritorio()
        {
            Boolean lbRetorno = false;
            TimeSpan dataAtual = DateTime.Now.TimeOfDay;

            // Uses the same "I"/"D" rule as the client version, but compares against the office
            // configuration's start and end fields directly.
            lbRetorno = (ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == "I" ||
                        (ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == "D" && dataAtual >= ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio && dataAtual <= ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim)); 

            return lbRetorno;
        }

        /// <summary>
        /// The base thread defaults to model 1; the CT-e subclass overrides this with 2.
        /// </summary>
        protected override int getModeloNota()
        {
            return 1;
        }
    }
}
