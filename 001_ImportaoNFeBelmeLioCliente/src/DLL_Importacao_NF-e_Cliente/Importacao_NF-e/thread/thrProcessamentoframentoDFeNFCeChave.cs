/*
 * Imports NFC-e documents for each company by asking a web service for a list of document keys,
 * downloading each key's XML and storing it in the catalog. processoThread walks the company list
 * through iiIndexEmpresa, checks the gate 랹 and the certificate, and then calls
 * consultaChavesNFCe. consultaChavesNFCe repeats the key query while the status is partial (101),
 * up to 100 rounds, and saves the last emission date after each complete batch. Each key goes to
 * processaChaveNFCe, whose ResultadoChaveNFCe result tells the batch to count the key, skip it or
 * stop. Status errors go through registraErroStatus, which sets a wait and records an error, and
 * an accepted status clears them through removeErrosStatus. iiIndexEmpresa is shared state that
 * defineCNPJ and gravaDataHoraUltimoNFCeSaida read, so they act on whichever company it points at.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using ServicoBuscaNFe;

namespace 랫
{
    public class 럼 : 럌
    {
        private const string CAMPO_CHAVE_NFCE = "chNFCe";
        private const string CAMPO_DATA_HORA_ULTIMA_NFCE = "dhEmisUltNfce";

        /// <summary>
        /// Status codes from the query and download services; trataStatusDownload and
        /// registraErroStatus switch on them, while consultaChavesNFCe compares 100 as a literal.
        /// </summary>
        private const int STATUS_CONSULTA_OK = 100;
        private const int STATUS_CONSULTA_PARCIAL = 101;
        private const int STATUS_CONSULTA_CONCLUIDA = 107;
        private const int STATUS_CONSULTA_ALERTA = 102;
        private const int STATUS_DOWNLOAD_OK = 200;
        private const int STATUS_REJEICAO_201 = 201;
        private const int STATUS_REJEICAO_203 = 203;
        private const int STATUS_REJEICAO_204 = 204;
        private const int STATUS_REJEICAO_205 = 205;
        private const int STATUS_CONSUMO_INDEVIDO = 656;
        private const int STATUS_REJEICAO_282 = 282;
        private const int STATUS_REJEICAO_285 = 285;
        private const int STATUS_SERVICO_PARALISADO_MOMENTANEAMENTE = 108;
        private const int STATUS_SERVICO_PARALISADO_SEM_PREVISAO = 109;
        private const int STATUS_REJEICAO_214 = 214;
        private const int STATUS_REJEICAO_215 = 215;
        private const int STATUS_REJEICAO_587 = 587;
        private const int STATUS_ERRO_NAO_CATALOGADO = 999;
        private const int MAXIMO_ITERACOES_CONSULTA = 100;
        /// <summary>
        /// Wait of 300 seconds (five minutes) applied when status 108 is registered; the other stop
        /// statuses handled in registraErroStatus wait 3600 seconds.
        /// </summary>
        private const int SEGUNDOS_AGUARDAR_PARALISACAO = 300;

        /// <summary>
        /// Pause of 250 ms placed before every download in a batch except the first, so a batch of
        /// 4 keys sleeps 3 times, 750 ms in all.
        /// </summary>
        private const int INTERVALO_ENTRE_DOWNLOADS_MS = 250;

        public 럼(bool indicador, string identificador)
            : base(b.af.럅럦(), 2, indicador, identificador)
        {
        }

        /// <summary>
        /// Runs one pass over the company list; an exception ends the pass and is only logged,
        /// which also skips defineSegundosAguardarProximaConsulta for that pass.
        /// </summary>
        protected override void processoThread()
        {
            try
            {
                // Reset for each pass and set to true once any company gets past the gate 랹.
                ibMsgProcessoConcluido = false;
                // Called before the loop, so any wait that registraErroStatus sets later in this
                // pass comes after it.
                defineSegundosAguardar();
                log(b.af.럹럑() + Convert.ToString(getQuantidadeEmpresas()), 0);
                iiIndexEmpresa = 0;
                while (iiIndexEmpresa < getQuantidadeEmpresas())
                {
                    // Checked before each company; a stop request returns without calling
                    // defineSegundosAguardarProximaConsulta.
                    if (isPararProcessoThread())
                    {
                        return;
                    }
                    carregaDadosConsulta();

                    if (isPermiteProcessoEmpresa())
                    {
                        if (랹())
                        {
                            adicionaComunicacao(b.af.럹럽() + getMensagemTipoProcesso().Replace(b.af.럹랥(), b.af.랿()) + b.af.럹럶() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.랹랔());
                            ibMsgProcessoConcluido = true;

                            // The import goes on only when this certificate check returns true for
                            // the consultation certificate, company CNPJ, connection, type text
                            // and model 4.
                            if (icControleCertificados.랫(getCertificadoConsulta(), getCNPJEmpresa(), iConexao, getTipoNotaString(), getModeloNota()))
                            {
                                string cnpjSemMascara = icUtils.getInscricaoSemMascara(getCNPJEmpresa());
                                럄 certificadoEmpresa = getCertificadoConsultaEmpresa();
                                // Error -17 is cleared on every run and set again only when a
                                // certificate exists, the unmasked inscription has 14 digits, and
                                // it differs from the text that certificadoEmpresa.랫() returns; in
                                // that case no keys are queried. An inscription of any other
                                // length skips the comparison.
                                icErros.removeErrosComunicacao(-17, getCNPJEmpresa());
                                if (certificadoEmpresa != null &&
                                    cnpjSemMascara.Length == 14 &&
                                    cnpjSemMascara != certificadoEmpresa.랫())
                                {
                                    icErros.insereErrosComunicacao(getCNPJEmpresa(), -17, b.af.럅랣());
                                }
                                else
                                {
                                    // Count of keys that processaChaveNFCe reported as Processada,
                                    // shown in the second message below.
                                    int quantidadeImportada = consultaChavesNFCe();
                                    adicionaComunicacao(b.af.럹랞() + getMensagemTipoProcesso().Replace(b.af.럹랥(), b.af.랿()) + b.af.럹럶() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.럹럩());
                                    adicionaComunicacao(b.af.랧럦() + Convert.ToString(quantidadeImportada) + b.af.럅렇() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.랹랔());
                                }
                            }
                        }
                    }
                    iiIndexEmpresa += 1;
                }
                log(b.af.럹럿(), 0);
                // Reached only when the loop ends with no stop request and no exception.
                defineSegundosAguardarProximaConsulta(false);
            }
            catch (Exception ex)
            {
                logException(b.af.럹럞() + ex.Message, 0);
            }
        }

        /// <summary>
        /// Queries keys in rounds and returns how many were stored. Each round reads the stored
        /// emission date before sending, so the end-of-round check compares against the value from
        /// before this round's save.
        /// </summary>
        private int consultaChavesNFCe()
        {
            int quantidadeImportada = 0;
            int status;
            int iteracoes = 0;
            do
            {
                WebException erroWeb = null;
                XmlNode retorno = null;
                // Captured before gravaDataHoraUltimoNFCeSaida overwrites it later in the same
                // round.
                DateTime? dataHoraUltimoNFCe = getDataHoraUltimoNFCeSaida();
                // Fallback emission date when the response carries no date.
                DateTime agora = DateTime.Now;
                // A failed send or an empty response ends the whole query, and the count of keys
                // already stored is still returned.
                if (!enviaConsulta(ref retorno, ref erroWeb) || retorno == null)
                {
                    log(b.af.럅럋() + getNomeAmigavelCertificadoConsulta(), 1);
                    return quantidadeImportada;
                }
                // Any status other than 100, 101 and 107 ends the query; if the status node is
                // missing, this line throws into processoThread's catch.
                status = Convert.ToInt32(retorno[럃.렁렆].InnerText);
                if (status != 100 &&
                    status != STATUS_CONSULTA_PARCIAL &&
                    status != STATUS_CONSULTA_CONCLUIDA)
                {
                    string motivo = retorno[럃.렁랐]?.InnerText;
                    log(b.af.럅럟() + getNomeAmigavelCertificadoConsulta() + b.af.럅럑() + status.ToString() + b.af.럹런() + motivo, 1);
                    // Status 102 only adds an extra log line, because registraErroStatus has no
                    // case for it, so no wait or error is recorded.
                    if (status == STATUS_CONSULTA_ALERTA)
                    {
                        log(b.af.럅럽(), 1);
                    }
                    registraErroStatus(status);
                    return quantidadeImportada;
                }
                else
                {
                    // An accepted status clears errors 656, -15 and -16 for this company.
                    removeErrosStatus();
                }

                // Only direct children of the response with the expected local name count as keys;
                // nested nodes are not searched.
                List<XmlNode> chaves = new List<XmlNode>();
                foreach (XmlNode no in retorno.ChildNodes)
                {
                    if (no.LocalName == b.af.럅랥())
                    {
                        chaves.Add(no);
                    }
                }
                log(b.af.럅럶() + Convert.ToString(chaves.Count) + (status == STATUS_CONSULTA_PARCIAL ? b.af.럅럖() : b.af.랿()), 1);

                bool primeira = true;
                bool interrompido = false;
                foreach (XmlNode chave in chaves)
                {
                    if (isPararProcessoThread())
                    {
                        interrompido = true;
                        break;
                    }

                    if (!primeira)
                    {
                        System.Threading.Thread.Sleep(INTERVALO_ENTRE_DOWNLOADS_MS);
                    }
                    primeira = false;

                    // The node's InnerText is the key. Processada adds one to the count,
                    // Interromper ends the batch, and Ignorada moves on to the next key.
                    럼.ResultadoChaveNFCe resultado = processaChaveNFCe(chave.InnerText);
                    if (resultado == 럼.ResultadoChaveNFCe.Processada)
                    {
                        quantidadeImportada += 1;
                    }
                    else if (resultado == 럼.ResultadoChaveNFCe.Interromper)
                    {
                        interrompido = true;
                        break;
                    }
                }
                // A stopped batch returns before the emission date is saved, so no date is
                // recorded for an unfinished batch.
                if (interrompido)
                {
                    return quantidadeImportada;
                }

                XmlNode noDataHora = retorno[b.af.럅렃()];
                // The response's date is used when present and not empty, and otherwise the time
                // taken before the send. Text that Convert.ToDateTime cannot parse throws out to
                // processoThread's catch.
                DateTime dataHoraUltimaEmissao = noDataHora != null && !string.IsNullOrEmpty(noDataHora.InnerText) ? Convert.ToDateTime(noDataHora.InnerText) : agora;
                gravaDataHoraUltimoNFCeSaida(dataHoraUltimaEmissao);
                iteracoes++;

                // A partial answer whose date is not later than the date read at the start of the
                // round shows no progress, so the loop stops. For example, stored 10:00 and
                // returned 10:00 breaks, while returned 10:05 goes on. With no stored date the
                // check never fires.
                if (status == STATUS_CONSULTA_PARCIAL && dataHoraUltimoNFCe.HasValue && dataHoraUltimaEmissao <= dataHoraUltimoNFCe)
                {
                    log(b.af.럅럎(), 1);
                    break;
                }
            } while (status == STATUS_CONSULTA_PARCIAL && !isPararProcessoThread() && iteracoes < 100);

            // Ending with 100 rounds while the status is still partial only logs a note before the
            // count is returned.
            if (status == STATUS_CONSULTA_PARCIAL &&
                iteracoes >= 100)
            {
                log(b.af.럅랸() + 100.ToString() + b.af.럅랞(), 1);
            }

            return quantidadeImportada;
        }

        /// <summary>
        /// Downloads and stores one key. A failed send, a missing proc node, a refused catalog
        /// insert or an exception gives Ignorada, and a status other than 200 gives the result of
        /// trataStatusDownload.
        /// </summary>
        private 럼.ResultadoChaveNFCe processaChaveNFCe(string chave)
        {
            WebException erroWeb = null;
            XmlNode retorno = null;
            if (!icConsumo.nfceDownloadXML.baixarXML(getTipoNota(), chave, getCertificadoConsulta(), ref retorno, ref erroWeb, b.af.랿()) ||
                retorno == null)
            {
                log(b.af.럅랠() + chave, 1);
                return 럼.ResultadoChaveNFCe.Ignorada;
            }

            int status = Convert.ToInt32(retorno[럃.렁럼].InnerText);
            if (status != STATUS_DOWNLOAD_OK)
            {
                string motivo = retorno[럃.렁랐]?.InnerText;
                log(b.af.럅럩() + chave + b.af.럅럆() + status.ToString() + b.af.럹런() + motivo, 1);
                return trataStatusDownload(status);
            }

            try
            {
                // The proc node is found at any depth through localizaNo, so elements that wrap it
                // in the response do not matter.
                XmlNode procNFCe = localizaNo(retorno, b.af.렁랤());
                if (procNFCe == null)
                {
                    log(b.af.럅럸() + chave, 1);
                    return 럼.ResultadoChaveNFCe.Ignorada;
                }
                // The import context is set right before each insert, for the company that
                // iiIndexEmpresa currently points at.
                icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), b.af.랿());
                if (!icCatalogo.insereProcNFCeCatalogo(icUtils.ConvertStringToXMLDocument(procNFCe.OuterXml, false),
                                                       chave,
                                                       0,
                                                       false,
                                                       1,
                                                       null))
                {
                    log(b.af.럅럂() + chave + b.af.랹랔(), 1);
                    return 럼.ResultadoChaveNFCe.Ignorada;
                }

                // A cancellation is stored only after the document itself was accepted, for the
                // same key, and the result of that insert is not checked.
                if (isEventoCancelamento(retorno))
                {
                    XmlNode evento = localizaNo(retorno, b.af.랧럜());
                    if (evento != null)
                    {
                        log(b.af.럅럪() + chave + b.af.럅럲() + 110111.ToString() + b.af.럅럿(), 1);
                        icCatalogo.insereCancelamentoNFCeCatalogo(icUtils.ConvertStringToXMLDocument(evento.OuterXml, false),
                                                                  chave,
                                                                  0,
                                                                  null);
                    }
                }

                // Processada is returned whether or not a cancellation was found.
                return 럼.ResultadoChaveNFCe.Processada;
            }
            catch (Exception ex)
            {
                // Any parse or insert exception is logged with the key, and the key becomes
                // Ignorada, so the batch goes on.
                logException(b.af.럅럞() + chave + b.af.럹런() + ex.Message, 1);
            }
            return 럼.ResultadoChaveNFCe.Ignorada;
        }
        /// <summary>
        /// Outcome of one key, which consultaChavesNFCe reads to count the key, skip it or end the
        /// batch.
        /// </summary>
        private enum ResultadoChaveNFCe
        {
            Processada,
            Ignorada,
            Interromper
        }

        /// <summary>
        /// True only when an event node exists, an event-type node is found somewhere under it, and
        /// its value is 110111. Non-numeric text makes Convert.ToInt32 throw into
        /// processaChaveNFCe's catch.
        /// </summary>
        private bool isEventoCancelamento(XmlNode noRaiz)
        {
            XmlNode evento = localizaNo(noRaiz, b.af.랧럜());
            if (evento == null)
            {
                return false;
            }

            XmlNode tipoEvento = localizaNo(evento, 럃.렁럻);
            if (tipoEvento == null)
            {
                return false;
            }
            int codigoEvento = Convert.ToInt32(tipoEvento.InnerText);
            return codigoEvento == 110111;
        }

        /// <summary>
        /// Depth-first, pre-order search by local name that ignores namespace prefixes. It returns
        /// the start node itself when that node matches, otherwise the first match in document
        /// order, and null for a null start or when nothing matches.
        /// </summary>
        private XmlNode localizaNo(XmlNode noRaiz, string nome)
        {
            if (noRaiz == null)
            {
                return null;
            }

            if (noRaiz.NodeType == XmlNodeType.Element && noRaiz.LocalName == nome)
            {
                return noRaiz;
            }

            foreach (XmlNode no in noRaiz.ChildNodes)
            {
                XmlNode encontrado = localizaNo(no, nome);
                if (encontrado != null)
                {
                    return encontrado;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a non-200 download status. 203, 204, 205 and 999 skip only this key. 108, 109 and
        /// 656 record a wait and an error, then stop the batch. Every other status, listed or not,
        /// stops the batch without recording anything; for example, 215 returns Interromper and
        /// leaves no error entry.
        /// </summary>
        private 럼.ResultadoChaveNFCe trataStatusDownload(int status)
        {
            switch (status)
            {
            case STATUS_REJEICAO_203:
            case STATUS_REJEICAO_204:
            case STATUS_REJEICAO_205:
            case STATUS_ERRO_NAO_CATALOGADO:
                return 럼.ResultadoChaveNFCe.Ignorada;
            case STATUS_SERVICO_PARALISADO_MOMENTANEAMENTE:
            case STATUS_SERVICO_PARALISADO_SEM_PREVISAO:
            case STATUS_CONSUMO_INDEVIDO:
                registraErroStatus(status);
                return 럼.ResultadoChaveNFCe.Interromper;
            case STATUS_REJEICAO_201:
            case STATUS_REJEICAO_214:
            case STATUS_REJEICAO_215:
            case STATUS_REJEICAO_282:
            case STATUS_REJEICAO_285:
            case STATUS_REJEICAO_587:
            default:
                return 럼.ResultadoChaveNFCe.Interromper;
            }
        }

        /// <summary>
        /// 109 and 656 set a wait of 3600 seconds and 108 a wait of 300, each with an error entry
        /// for the company; any other status has no effect. The codes -16, -15 and 656 written here
        /// are the ones removeErrosStatus clears.
        /// </summary>
        private void registraErroStatus(int status)
        {
            switch (status)
            {
                case STATUS_SERVICO_PARALISADO_SEM_PREVISAO:
                    log(b.af.럅럄() + status.ToString() + b.af.럅랛(), 1);
                    defineSegundosAguardar(3600);
                    icErros.insereErrosComunicacao(getCNPJEmpresa(), -16, b.af.럅럝());
                    break;
                case STATUS_SERVICO_PARALISADO_MOMENTANEAMENTE:
                    log(b.af.럅렆() + status.ToString() + b.af.럅랛(), 1);
                    defineSegundosAguardar(SEGUNDOS_AGUARDAR_PARALISACAO);
                    icErros.insereErrosComunicacao(getCNPJEmpresa(), -15, b.af.럅랬());
                    break;
                case 656:
                    log(b.af.럅럄() + status.ToString() + b.af.럅랛(), 1);
                    defineSegundosAguardar(3600);
                    icErros.insereErrosComunicacao(getCNPJEmpresa(), 656, b.af.랿());
                    break;
            }
        }

        private void removeErrosStatus()
        {
            icErros.removeErrosComunicacao(656, getCNPJEmpresa());
            icErros.removeErrosComunicacao(-15, getCNPJEmpresa());
            icErros.removeErrosComunicacao(-16, getCNPJEmpresa());
        }

        /// <summary>
        /// Fills the query CNPJ, company CNPJ and UF either from the company record or, when the
        /// flag is false, from the client list entry at iiIndexEmpresa; both CNPJ fields always get
        /// the same value.
        /// </summary>
        protected override void defineCNPJ()
        {
            if (global::랫.랫.ah)
            {
                ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre dadosEmpresa = icControleBanco.getDadosGEEmpre(b.af.럹럴() + getCodiEmp().ToString());
                isCNPJConsulta = dadosEmpresa.cgceEmp;
                isCNPJEmpresa = dadosEmpresa.cgceEmp;
                isUFEmpresa = dadosEmpresa.estaEmp;
            }
            else
            {
                isCNPJConsulta = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
                isCNPJEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
                isUFEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].ufEmpresa;
            }
        }

        /// <summary>
        /// Fixed type 2, the same number passed to the base constructor.
        /// </summary>
        protected override int getTipoNota()
        {
            return 2;
        }

        /// <summary>
        /// Stores the date in the in-memory list entry and in the database. The SQL text is built
        /// by joining the formatted date with the company code or the sequence number, depending on
        /// the flag.
        /// </summary>
        protected void gravaDataHoraUltimoNFCeSaida(DateTime dataHoraUltimaEmissao)
        {
            string dataHoraFormatada = dataHoraUltimaEmissao.ToString(b.af.렇());
            if (global::랫.랫.ah)
            {
                ilListaEmpresas[iiIndexEmpresa].dataHoraUltimoNFCeSaida = dataHoraUltimaEmissao;
                icControleBanco.iConexao.executaSQL(b.af.럅럨() + dataHoraFormatada + b.af.럅럌() + Convert.ToString(ilListaEmpresas[iiIndexEmpresa].codiEmp));
            }
            else
            {
                ilListaEmpresasCliente[iiIndexEmpresa].dataHoraUltimoNFCeSaida = dataHoraUltimaEmissao;
                icControleBanco.iConexao.executaSQL(b.af.럅략() + dataHoraFormatada + b.af.럅랐() + Convert.ToString(ilListaEmpresasCliente[iiIndexEmpresa].sequencial));
            }
        }

        /// <summary>
        /// Allows the import only when the web-service setting equals one fixed text and the
        /// company's UF equals another.
        /// </summary>
        protected override bool 랹()
        {
            return getImportarNFCeViaWebServiceSaida() == b.af.랹랊() &&
                   getUFEmpresa().Equals(b.af.렁랋());
        }

        protected override string getMensagemTipoProcesso()
        {
            return b.af.럅럷();
        }

        /// <summary>
        /// Model 4, passed to the certificate check and to the catalog context.
        /// </summary>
        protected override int getModeloNota()
        {
            return 4;
        }
    }
}
