/*
 * Sends the "Ciência da Operação" (manifestation) event for incoming notes, one company at a time,
 * and records each result in the catalogue. processoThread walks the companies the base class
 * exposes through iiIndexEmpresa. For each company it loads that company's data and note list,
 * then filters the company by permission, configuration and whether the list is empty. Each note
 * goes to icConsumo.recepcaoEvento, the answer is stored through icCatalogo, and errors are
 * cleared or handed to icGerenciadorErros. The remaining overrides give the base class the
 * note-selection SQL, the note type, the wait interval, labels and the rules for the download time
 * window.
 */
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System;
using System.Linq;
using System.Net;
using System.Xml;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadManifestacaoWebServiceFederal : ComunicadorWeb.ThreadBaseEnviaCW
    {
        /// <summary>
        /// Passes the thread's display name, the fixed value 3, the A3 certificate flag and the
        /// CNPJ to the base thread.
        /// </summary>
        public ThreadManifestacaoWebServiceFederal(bool abCertificadoA3, string asCNPJ) : base("Thread Manifestação Notas Web Service Federal", 3, abCertificadoA3, asCNPJ) { }

        /// <summary>
        /// Counters are per company except liQuantidadePendentes, which holds whatever the last
        /// catalogue insert wrote back.
        /// </summary>
        protected override void processoThread()
        {
            int liQuantidade = 0;
            int liQuantidadePendentes = 0;
            int liQuantidadeManifestadas = 0;

            Boolean lbTemErro = false;
            Boolean lbMesmoErro = false;

            System.Net.WebException loErroWeb = null;

            // Stays false unless at least one company passes every filter below.
            ibMsgProcessoConcluido = false;

            log("Iniciar Manifestação. Quantidade Empresas: " + Convert.ToString(getQuantidadeEmpresas()), 0);

            // The loop drives the shared field iiIndexEmpresa rather than a local, and the
            // parameterless getters such as getCNPJEmpresa are read after it changes.
            for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
            {
                XmlNode manifestNode = null;

                // Runs before the filters because each filter and ilListaNotas use the data just
                // loaded for this company.
                carregaDadosConsulta();

                // The guards run in order, so a company with no notes is skipped before
                // isDeveConsultarNotas is checked.
                if (!isPermiteProcessoEmpresa())
                    continue;

                if (!isManifestarNotas())
                    continue;

                if (!(ilListaNotas.Count > 0))
                    continue;

                if (!isDeveConsultarNotas())
                    continue;

                ibMsgProcessoConcluido = true;

                adicionaComunicacao("Iniciando Ciência da Operação das notas para a empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                adicionaComunicacao("Quantidade de notas da empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), 0) + " para serem realizadas a Ciência da Operação: " + Convert.ToString(ilListaNotas.Count) + ".");

                foreach (DadosGEConsultaWebServiceBelmeLioCatalogo loConsulta in ilListaNotas)
                {
                    // Returning here also skips the final log and
                    // defineSegundosAguardarProximaConsulta.
                    if (isPararProcessoThread())
                        return;

                    // Cleared for each note so an error from the previous note is not passed to
                    // the error manager again.
                    loErroWeb = null;

                    // Only notes whose receipt is strictly more than the configured number of
                    // seconds old are sent. For example, with a setting of 3600 and a note
                    // received 1800 seconds ago, 1800 > 3600 is false, so the note is only logged.
                    if (icUtils.secondsAfter(loConsulta.dataHoraRecebimento, DateTime.Now) > ControleINI.getSegundosManifestacao())
                    {
                        // A failed certificate check skips just this note, with no error handling
                        // here.
                        if (!icControleCertificados.verificaCertificado(getCertificadoConsulta(), getCNPJEmpresa(), iConexao, getTipoNotaString()))
                            continue;

                        log("Enviou consulta ao WebService. Nota:" + icUtils.formatarChaveNFe(loConsulta.chaveNota), 1);

                        // On success manifestNode holds the returned XML; on failure loErroWeb may
                        // hold the web error.
                        if (icConsumo.recepcaoEvento.manifestarNotas(loConsulta, getCertificadoConsulta(), ref manifestNode, ref loErroWeb, getCNPJConsulta()))
                        {
                            log("Recebeu retorno do WebService. Nota: " + icUtils.formatarChaveNFe(loConsulta.chaveNota), 1);

                            // A successful call clears this company's communication and
                            // web-service errors.
                            icErros.removeTodosErrosComunicacaoEmp(getCNPJEmpresa());
                            icErros.removeErrosComunicacao((int)ServicoUteis.EnumTipoErroSistema.ERRO_WEBSERVICE, getCNPJEmpresa());

                            icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), 1, 0, (int)ServicoUteis.EnumTipoXMLGrupo.MANIFESTADA, getTipoInscricaoEmpresa(), "");

                            int codigoRetorno = 0;
                            string chaveRetorno = "";

                            // Fills codigoRetorno, chaveRetorno and liQuantidadePendentes through
                            // ref, and all three are used below.
                            if (icCatalogo.insereManifestacaoCatalogo(manifestNode, ref codigoRetorno, ref chaveRetorno, ref liQuantidadePendentes))
                            {
                                liQuantidadeManifestadas++;

                                // The confirmation message covers notes already confirmed, or
                                // notes rejected with the "no action" status whose operation was
                                // not performed; all other notes report only the "ciência"
                                // message.
                                if ((loConsulta.cstatManifesto == (int)ServicoUteis.EnumCSTAT.CSTATMANIFESTACAOREJEITADANAOFAZNADA && loConsulta.situacaoManifestacao == (int)ServicoUteis.EnumSituacaoManifestacao.OPERACAO_NAO_REALIZADA) || loConsulta.situacaoManifestacao == (int)ServicoUteis.EnumSituacaoManifestacao.CONFIRMACAO_OPERACAO)
                                {
                                    icErros.removeTodosErrosNotaEspecifica((int)ServicoUteis.EnumCSTAT.CSTATMANIFESTACAOREJEITADANAOFAZNADA, chaveRetorno, getCNPJEmpresa());

                                    adicionaComunicacao("Confirmação da operação realizada para a nota " + icUtils.formatarChaveNFe(chaveRetorno));
                                }
                                else
                                    adicionaComunicacao("Ciência da operação realizada para a nota " + icUtils.formatarChaveNFe(chaveRetorno));

                                
                                log("Ciência da operação realizada para a nota " + icUtils.formatarChaveNFe(chaveRetorno), 1);

                                // For these three return codes, stored errors for that note key
                                // are removed.
                                switch (codigoRetorno)
                                {
                                    case (int)ServicoUteis.EnumCSTAT.CSTATOPERACAONAOREALIZADACHAVE:
                                    case (int)ServicoUteis.EnumCSTAT.CSTATNFEJAEXISTENTE:
                                    case (int)ServicoUteis.EnumCSTAT.CSTATOPERACAONAOREALIZADADOWNLOADREALIZADO:

                                        icErros.removeTodosErrosNotaEspecifica(codigoRetorno, chaveRetorno, getCNPJEmpresa());
                                        break;
                                }
                            }
                            else
                            {
                                log("Não manifestou a nota: " + icUtils.formatarChaveNFe(loConsulta.chaveNota), 1);
                            }

                            // Added whether or not the insert succeeded; this total feeds the "not
                            // realized" summary line.
                            liQuantidade += liQuantidadePendentes;
                        }
                        else
                        {
                            // Only a -1 result is handled. On the same error as before the loop
                            // moves to the next note, and on a new error it stops this company's
                            // notes. Any other result just goes on to the next note.
                            if (icGerenciadorErros.verificaErros(loErroWeb, ref lbMesmoErro) == -1)
                            {
                                icGerenciadorErros.gerenciaErrosControlados(getCNPJEmpresa(), getCertificadoConsulta().FriendlyName);
                                if (lbMesmoErro)
                                    continue;
                                else
                                    break;
                            }
                        }
                    }
                    else
                    {
                        log("Não vai manifestar pois não passou o tempo permitido desde a emissão para realizar a manifestação. Chave: " + icUtils.formatarChaveNFe(loConsulta.chaveNota), 1);
                    }
                }

                adicionaComunicacao("Realizado a Ciência da Operação das notas para a empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                adicionaComunicacao("Quantidade de " + Convert.ToString(liQuantidadeManifestadas) + " notas foram realizadas a Ciência da Operação para a empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
                adicionaComunicacao("Quantidade de " + Convert.ToString(liQuantidade) + " notas não realizadas a Ciência da operação para a empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ", pois estão Canceladas ou com Operação não Realizada ou Desconhecimento da Operação.");

                // Resetting the counters keeps one company's totals out of the next company's
                // summary.
                liQuantidadeManifestadas = 0;
                liQuantidade = 0;
            }

            log("Terminou manifestação", 0);

            defineSegundosAguardarProximaConsulta(lbTemErro);
        }

        /// <summary>
        /// The event service always gets the proxy settings. The client communication channel gets
        /// them only outside office mode and only when a proxy is used.
        /// </summary>
        protected override void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha, string asEmailRetorno)
        {
            icConsumo.recepcaoEvento.setDadosProxy(abUtilizaProxy, asProxy, aiPorta, asUsuario, asSenha, asEmailRetorno);

            if (!global::Servico.DadosAplicacao.ibEscritorio && abUtilizaProxy)
                icControleComunicacaoCliente.setDadosProxy(asProxy, aiPorta, asUsuario, asSenha);
        }

        /// <summary>
        /// Builds a WHERE clause for entry notes where this company is the recipient and
        /// REALIZAR_DOWNLOAD is 'N'. A note qualifies if it has no manifestation yet, or its
        /// operation was not performed with either of the two listed statuses, or it is already
        /// confirmed and the "manifest as confirmation" setting is 'S'.
        /// </summary>
        protected override string montaSQLNotas()
        {
            string lsSQL = "";

            lsSQL = "WHERE TIPO_NOTA = " + Convert.ToString(getTipoNota()) + " AND CNPJ_DESTINATARIO = '" + escapaSQL(getCNPJEmpresa()) + "' AND " +
                      "((SITUACAO_MANIFESTACAO = " + Convert.ToString((int)ServicoUteis.EnumSituacaoManifestacao.SEM_MANIFESTACAO) + ") OR " +
                      "(SITUACAO_MANIFESTACAO = " + Convert.ToString((int)ServicoUteis.EnumSituacaoManifestacao.OPERACAO_NAO_REALIZADA) + " " +
                      "    AND CSTAT_MANIFESTO = " + Convert.ToString((int)ServicoUteis.EnumCSTAT.CSTATMANIFESTACAOJAEXISTEEVENTODIFERENTE) + " ) OR " +
                      "(SITUACAO_MANIFESTACAO = " + Convert.ToString((int)ServicoUteis.EnumSituacaoManifestacao.OPERACAO_NAO_REALIZADA) + " " +
                      "    AND CSTAT_MANIFESTO = " + Convert.ToString((int)ServicoUteis.EnumCSTAT.CSTATMANIFESTACAOREJEITADANAOFAZNADA) + " ) OR " +
                      "(SITUACAO_MANIFESTACAO = " + Convert.ToString((int)ServicoUteis.EnumSituacaoManifestacao.CONFIRMACAO_OPERACAO) + " " +
                      "    AND '" + escapaSQL(getManifestarComoConfirmacaoOperacao()) + "' = 'S')) AND REALIZAR_DOWNLOAD = 'N'";

            return lsSQL;
        }

        /// <summary>
        /// Doubles single quotes, so O'X becomes O''X. A null input returns null, which string
        /// concatenation turns into an empty value.
        /// </summary>
        private static string escapaSQL(string asValor)
        {
            if (asValor == null)
                return null;

            return asValor.Replace("'", "''");
        }

        /// <summary>
        /// This thread works only on entry notes.
        /// </summary>
        protected override int getTipoNota()
        {
            return (int)ServicoUteis.EnumTipoNota.NOTA_ENTRADA;
        }

        /// <summary>
        /// The base wait interval is fixed at 3600 seconds, one hour.
        /// </summary>
        protected override void defineSegundosAguardar()
        {
            iiSegundosAguardar = 3600;
        }

        /// <summary>
        /// With an A3 certificate the label is "CERTIFICADO A3 - ENTRADA - MANIFESTAÇÃO - ";
        /// without one, the A3 prefix is left off.
        /// </summary>
        protected override string getTipoNotaString()
        {
            string lsRetorno = "";

            if (ibCertificadoA3)
                lsRetorno = "CERTIFICADO A3 - ";

            lsRetorno += "ENTRADA - MANIFESTAÇÃO - ";

            return lsRetorno;
        }

        protected override string getMensagemTipoProcesso()
        {
            return "Manifestação de notas fiscais";
        }

        /// <summary>
        /// Office mode reads the office configuration; otherwise the client configuration is used.
        /// </summary>
        protected override bool isPermiteBaixarNotas()
        {
            if (global::Servico.DadosAplicacao.ibEscritorio)
                return isPermiteBaixarNotasEscritorio();
            else
                return isPermiteBaixarNotasCliente();
        }

        /// <summary>
        /// "I" allows any time. "D" allows only times between the time-of-day parts of the start
        /// and end values, bounds included; any other value gives false. A window that crosses
        /// midnight, such as 22:00 to 02:00, matches no time, because both bounds must hold.
        /// </summary>
        protected bool isPermiteBaixarNotasCliente()
        {
            Boolean lbRetorno = false;

            TimeSpan loHoraAtual = DateTime.Now.TimeOfDay;

            lbRetorno = ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == "I" || 
                   (ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXML == "D" && 
                    loHoraAtual >= ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLInicioUtilizar.TimeOfDay && 
                    loHoraAtual <= ControleThreadsCW.iDadosConfiguracaoCliente.horarioDownloadXMLFimUtilizar.TimeOfDay);

            return lbRetorno;
        }

        /// <summary>
        /// Same rule as the client version, but the office start and end values are compared
        /// directly with the current time of day.
        /// </summary>
        protected bool isPermiteBaixarNotasEscritorio()
        {
            Boolean lbRetorno = false;

            TimeSpan loHoraAtual = DateTime.Now.TimeOfDay;

            lbRetorno = ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == "I" ||
                   (ControleThreadsCW.iDadosConfiguracao.horarioDownloadXML == "D" &&
                    loHoraAtual >= ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLInicio &&
                    loHoraAtual <= ControleThreadsCW.iDadosConfiguracao.horarioDownloadXMLFim);

            return lbRetorno;
        }

        /// <summary>
        /// Only the exact value "S" enables processing; any other value, null included, skips the
        /// company.
        /// </summary>
        protected override bool isDeveConsultarNotas()
        {
            Boolean retorno = getImportarNotasViaWebServiceEntrada() == "S";

            return retorno;
        }
    }
}
