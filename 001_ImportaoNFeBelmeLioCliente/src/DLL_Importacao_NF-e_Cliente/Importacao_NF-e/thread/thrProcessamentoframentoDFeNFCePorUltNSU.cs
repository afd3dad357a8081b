/*
 * Imports NFC-e documents and cancellation events for each company by querying a distribution
 * service from the last stored NSU onward, signed with a certificate built by
 * obtemCertificadoContador. processoThread walks the company list through iiIndexEmpresa and calls
 * consultaDocumentosPorNSU for each company that passes the gate 랹 and the certificate check.
 * consultaDocumentosPorNSU repeats the query while status 118 returns exactly 50 documents. It
 * hands each compressed batch to processaDocumentos and saves the new last NSU through
 * atualizaUltNSU after each batch. processaDocumentos unpacks the batch and stores proc documents,
 * and events of type 110111 or 110112, in the catalog. codigoContador holds whatever defineCNPJ
 * last set, and 랹 and obtemCertificadoContador read it.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using ServicoBuscaNFe;

namespace 랫
{
    public class 런 : 럌
    {
        /// <summary>
        /// Set only in the flag-true branch of defineCNPJ; otherwise it keeps its earlier value,
        /// and 랹 reads the client list entry instead.
        /// </summary>
        private int codigoContador;
        private const string CHAVE_CRIPTOGRAFIA = "CHAVE_PLACEHOLDER";

        public 런(bool indicador, string identificador)
            : base(b.af.럅랏(), 2, indicador, identificador)
        {
        }

        /// <summary>
        /// Same per-company walk as the key-based import, but with no comparison between the CNPJ
        /// and the certificate before querying.
        /// </summary>
        protected override void processoThread()
        {
            try
            {
                ibMsgProcessoConcluido = false;
                defineSegundosAguardar();
                log(b.af.럹럑() + Convert.ToString(getQuantidadeEmpresas()), 0);
                iiIndexEmpresa = 0;
                while (iiIndexEmpresa < getQuantidadeEmpresas())
                {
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
                            // Documents are queried only when this certificate check returns true.
                            if (icControleCertificados.랫(getCertificadoConsulta(), getCNPJEmpresa(), iConexao, getTipoNotaString(), getModeloNota()))
                            {
                                int quantidadeImportada = consultaDocumentosPorNSU();
                                adicionaComunicacao(b.af.럹랞() + getMensagemTipoProcesso().Replace(b.af.럹랥(), b.af.랿()) + b.af.럹럶() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.럹럩());
                                adicionaComunicacao(b.af.랧럦() + Convert.ToString(quantidadeImportada) + b.af.럅랷() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.랹랔());
                            }
                        }
                    }
                    iiIndexEmpresa += 1;
                }
                log(b.af.럹럿(), 0);
                defineSegundosAguardarProximaConsulta(false);
            }
            catch (Exception ex)
            {
                logException(b.af.럹럞() + ex.Message, 0);
            }
        }

        /// <summary>
        /// Pages through the service from the stored NSU and returns the number of proc documents
        /// handed to the catalog. It also sets the wait before the next query according to how the
        /// paging ended.
        /// </summary>
        private int consultaDocumentosPorNSU()
        {
            int quantidadeImportada = 0;
            int status = 0;
            int quantidadeDocumentos = 0;

            // Read once; each later round uses the last NSU returned by the previous response.
            decimal ultimoNSU = getUltNSU();
            do
            {
                if (isPararProcessoThread())
                {
                    return quantidadeImportada;
                }
                WebException erroWeb = null;
                XmlNode retorno = null;
                // On failure or an empty response, the WebException goes to icGerenciadorErros
                // after the retry count. A -1 result leads to a further call with the CNPJ and the
                // certificate subject, and then the method returns.
                if (!icConsumo.nfceDownloadContab.consultarNotas(getCNPJConsulta(), ultimoNSU, getCertificadoConsulta(), ref retorno, ref erroWeb, getTipoNotaString()) ||
                    retorno == null)
                {
                    log(b.af.럅랒() + getNomeAmigavelCertificadoConsulta(), 1);
                    bool erroControlado = false;
                    icGerenciadorErros.랫(iiQtdTentativasErroControlado);
                    if (icGerenciadorErros.랫(erroWeb, ref erroControlado) == -1)
                    {
                        icGerenciadorErros.랫(getCNPJEmpresa(), getCertificadoConsulta().Subject);
                    }
                    return quantidadeImportada;
                }
                // Any response clears every communication error of the company, before its status
                // is checked.
                icErros.removeTodosErrosComunicacaoEmp(getCNPJEmpresa());

                status = Convert.ToInt32(retorno[럃.럜랓].InnerText);
                string motivo = retorno[럃.럜럠]?.InnerText ?? b.af.랿();

                // Status 110 sets a 3600-second wait and returns without recording an error.
                if (status == 110)
                {
                    log(b.af.럅랦() + getNomeAmigavelCertificadoConsulta() + b.af.럅럱(), 1);
                    defineSegundosAguardar(3600);
                    return quantidadeImportada;
                }
                // Any status other than 117 or 118 is stored as an error with its reason. 657
                // waits 43200 seconds (12 hours); every other status waits 3600.
                if (status != 117 &&
                    status != 118)
                {
                    log(b.af.럅럀() + getNomeAmigavelCertificadoConsulta() + b.af.럅럑() + status.ToString() + b.af.럹런() + motivo, 1);
                    icErros.insereErrosComunicacao(getCNPJEmpresa(), status, motivo);
                    defineSegundosAguardar(status == 657 ? 43200 : 3600);
                    return quantidadeImportada;
                }

                // Reset each round, so a 117 round leaves it at 0.
                quantidadeDocumentos = 0;
                if (status == 118)
                {
                    XmlNode noQuantidade = retorno[럃.럜럴];
                    // A missing count node counts as 0, which ends the paging.
                    quantidadeDocumentos = noQuantidade != null ? Convert.ToInt32(noQuantidade.InnerText) : 0;

                    XmlNode noDocumentos = retorno[럃.럜럕];
                    if (noDocumentos != null &&
                        !string.IsNullOrEmpty(noDocumentos.InnerText))
                    {
                        // The batch is imported before the NSU advances, so the saved NSU moves
                        // only after its documents were handed on.
                        quantidadeImportada += processaDocumentos(noDocumentos.InnerText);
                    }

                    XmlNode noUltimoNSU = retorno[럃.럜램];
                    if (noUltimoNSU != null)
                    {
                        // Saved after each round. For example, starting at 1000 with a response
                        // whose last NSU is 1050 and count is 50, the next round queries from
                        // 1050.
                        ultimoNSU = Convert.ToDecimal(noUltimoNSU.InnerText);
                        atualizaUltNSU(ultimoNSU);
                    }

                }

            } while (status == 118 &&                  //118 - documentos localizados
                     quantidadeDocumentos == 50);      //quando vir 50 significa que existem mais documentos e deve-se solicitar uma nova consulta ao ws
            // Status 117, or a final 118 round with fewer than 50 documents, sets a 43200-second
            // wait. A count above 50 ends the loop without setting that wait.
            if (
                status == 117 ||
                //quando for vir menos que 50 são os últimos documentos localizados
                quantidadeDocumentos < 50)
            {
                //deixa um tempo quando for a última consulta
                defineSegundosAguardar(43200);
            }

            return quantidadeImportada;
        }

        /// <summary>
        /// Decodes the batch with icUtils.decodeDocZip and parses it. Each child of the root with
        /// the expected name gives an NSU and key from its attributes, and each node under it is
        /// stored as a proc document or as an event. Returns the number of proc documents.
        /// </summary>
        private int processaDocumentos(string documentosCompactados)
        {
            int quantidadeImportada = 0;
            string conteudo = icUtils.decodeDocZip(documentosCompactados);
            if (string.IsNullOrEmpty(conteudo))
            {
                log(b.af.럅랶(), 1);
                return quantidadeImportada;
            }

            XmlDocument documento = icUtils.ConvertStringToXMLDocument(conteudo, false);

            foreach (XmlNode noDocumento in documento.DocumentElement.ChildNodes)
            {
                if (noDocumento.LocalName != b.af.럅렄())
                {
                    continue;
                }
                // A missing NSU or key attribute falls back to a fixed text. The Convert.ToDecimal
                // below is outside the per-node try, so an unparseable NSU ends the whole batch
                // through the callers' catch.
                string nsu = noDocumento.Attributes[럃.럜랭]?.Value ?? b.af.럏럒();
                string chave = noDocumento.Attributes[럃.럜랻]?.Value ?? b.af.랿();
                decimal valorNSU = Convert.ToDecimal(nsu);

                foreach (XmlNode no in noDocumento.ChildNodes)
                {
                    // Each child node has its own try, so a failing node is logged with its NSU
                    // and the others continue.
                    try
                    {
                        if (no.LocalName == b.af.렁랤())
                        {
                            icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), b.af.랿());
                            log(b.af.럅럼() + nsu + b.af.럅런() + chave, 1);
                            icCatalogo.insereProcNFCeCatalogo(icUtils.ConvertStringToXMLDocument(no.OuterXml, false),
                                                              chave,
                                                              valorNSU,
                                                              false,
                                                              1,
                                                              null);
                            // Counted once the insert call returns, whatever it returned.
                            quantidadeImportada++;
                        }
                        else
                        {
                            if (no.LocalName == b.af.랧럜())
                            {
                                int tipoEvento = getTipoEvento(no);
                                // Only event types 110111 and 110112 are stored, both through the
                                // cancellation insert; other events are skipped without a log.
                                if (tipoEvento == 110111 || tipoEvento == 110112)
                                {
                                    string chaveEvento = getChaveEvento(no, chave);
                                    icCatalogo.setDadosImportacao(getCNPJConsulta(), getCNPJEmpresa(), getTipoNota(), getCodiEmp(), getModeloNota(), getTipoInscricaoEmpresa(), b.af.랿());
                                    log(b.af.럅랟() + nsu + b.af.럅런() + chaveEvento, 1);
                                    icCatalogo.insereCancelamentoNFCeCatalogo(icUtils.ConvertStringToXMLDocument(no.OuterXml, false),
                                                                              chaveEvento,
                                                                              valorNSU,
                                                                              null);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logException(b.af.럅랋() + nsu + b.af.럅랑() + ex.Message, 1);
                    }
                }
            }

            return quantidadeImportada;
        }

        /// <summary>
        /// Returns 0 when no type node exists, which matches neither stored type; non-numeric text
        /// throws into the caller's per-node try.
        /// </summary>
        private int getTipoEvento(XmlNode noEvento)
        {
            XmlNode tipoEvento = localizaNo(noEvento, 럃.렁럻);
            if (tipoEvento == null)
            {
                return 0;
            }
            return Convert.ToInt32(tipoEvento.InnerText);
        }

        /// <summary>
        /// Prefers the key found inside the event, and falls back to the document attribute when
        /// that key is absent or empty.
        /// </summary>
        private string getChaveEvento(XmlNode noEvento, string chavePadrao)
        {
            XmlNode noChave = localizaNo(noEvento, 럃.렁럴);
            if (noChave == null ||
                string.IsNullOrEmpty(noChave.InnerText))
            {
                return chavePadrao;
            }
            return noChave.InnerText;
        }

        /// <summary>
        /// Depth-first search that returns the start node if it matches, otherwise the first
        /// element in document order with that local name; null for a null start or when nothing
        /// matches.
        /// </summary>
        private XmlNode localizaNo(XmlNode noRaiz, string nome)
        {
            if (noRaiz == null)
            {
                return null;
            }

            if (noRaiz.NodeType == XmlNodeType.Element &&
                noRaiz.LocalName == nome)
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
        /// Fills the query CNPJ, company CNPJ and UF the same way as the key-based import; only the
        /// flag-true branch also sets codigoContador.
        /// </summary>
        protected override void defineCNPJ()
        {
            if (global::랫.랫.ah)
            {
                ServicoComunicadorWeb.BancoComunicadorWeb.DadosGEEmpre dadosEmpresa = icControleBanco.getDadosGEEmpre(b.af.럹럴() + getCodiEmp().ToString());
                isCNPJConsulta = dadosEmpresa.cgceEmp;
                isCNPJEmpresa = dadosEmpresa.cgceEmp;
                isUFEmpresa = dadosEmpresa.estaEmp;
                codigoContador = dadosEmpresa.codiCon;
            }
            else
            {
                isCNPJConsulta = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
                isCNPJEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
                isUFEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].ufEmpresa;
            }
        }

        protected override int getTipoNota()
        {
            return 2;
        }

        protected override int getModeloNota()
        {
            return 4;
        }

        /// <summary>
        /// Reads the NSU from the entry at iiIndexEmpresa, taken from ilListaEmpresas or from
        /// ilListaEmpresasCliente according to the flag.
        /// </summary>
        protected override decimal getUltNSU()
        {
            if (global::랫.랫.ah)
            {
                return ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviadoNFCeSC;
            }
            return ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviadoNFCeSC;
        }

        /// <summary>
        /// Writes the NSU to that same entry and to the database. The SQL text is built by joining
        /// the value with the company code or the sequence number.
        /// </summary>
        protected override void atualizaUltNSU(decimal ultimoNSU)
        {
            if (global::랫.랫.ah)
            {
                ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviadoNFCeSC = ultimoNSU;
                icControleBanco.iConexao.executaSQL(b.af.럅럇() + Convert.ToString(ultimoNSU) + b.af.럹럢() + Convert.ToString(ilListaEmpresas[iiIndexEmpresa].codiEmp));
            }
            else
            {
                ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviadoNFCeSC = ultimoNSU;
                icControleBanco.iConexao.executaSQL(b.af.럅랓() + Convert.ToString(ultimoNSU) + b.af.럹럁() + Convert.ToString(ilListaEmpresasCliente[iiIndexEmpresa].sequencial));
            }
        }

        /// <summary>
        /// Requires the web-service setting text and a UF equal to a fixed text. With the flag set,
        /// codigoContador must also be nonzero; otherwise the client entry's codigoContador must
        /// not be null.
        /// </summary>
        protected override bool 랹()
        {
            if (getImportarNFCeViaWebServiceSaida() != b.af.랹랊())
            {
                return false;
            }
            if (!getUFEmpresa().Equals(b.af.럽()))
            {
                return false;
            }
            if (global::랫.랫.ah)
            {
                return codigoContador != 0;
            }
            return ilListaEmpresasCliente[iiIndexEmpresa].codigoContador != null;
        }

        protected override string getMensagemTipoProcesso()
        {
            return b.af.럅럠();
        }

        /// <summary>
        /// A null result from obtemCertificadoContador leaves the consultation certificate null.
        /// </summary>
        protected override void defineCertificado()
        {
            ix509CertificadoConsulta = obtemCertificadoContador();
        }

        /// <summary>
        /// The distribution client always gets the proxy settings; the client communicator gets
        /// them only when the flag is false and a proxy is used.
        /// </summary>
        protected override void setDadosProxy(bool usarProxy, string endereco, int porta, string usuario, string senha, string dominio)
        {
            icConsumo.nfceDownloadContab.setDadosProxy(usarProxy, endereco, porta, usuario, senha);

            if (!global::랫.랫.ah &&
                usarProxy)
            {
                icControleComunicacaoCliente.랫(endereco, porta, usuario, senha);
            }
        }

        /// <summary>
        /// Builds the certificate from stored bytes and a password. With the flag set, the record
        /// comes from codigoContador, and an empty stored password becomes a fixed text while any
        /// other is AES-decrypted; a failure there is logged with the code and origin. Otherwise
        /// the client entry's bytes and senhaCert are used. Missing content, or any exception,
        /// gives null.
        /// </summary>
        private X509Certificate2 obtemCertificadoContador()
        {
            try
            {
                if (global::랫.랫.ah)
                {
                    ServicoComunicadorWeb.BancoComunicadorWeb.DadosGECertificadosDigitais dadosCertificado = icControleBanco.getDadosGECertificadosDigitaisDoContador(codigoContador);
                    if (dadosCertificado == null ||
                        dadosCertificado.conteudo == null ||
                        dadosCertificado.conteudo.Length == 0)
                    {
                        return null;
                    }

                    try
                    {
                        string senhaCertificado = string.IsNullOrEmpty(dadosCertificado.senhaCertificado) ? 
                                        b.af.랿() : 
                                        Criptografia.CriptografiaAES.descriptografarAESBase64(dadosCertificado.senhaCertificado, b.af.럅램(), false);

                        return new X509Certificate2(dadosCertificado.conteudo, senhaCertificado);
                    }
                    catch (Exception ex)
                    {
                        logException(b.af.럅럴() + Convert.ToString(codigoContador) + b.af.럅럕() + Convert.ToString(dadosCertificado.origem) + b.af.럅랑() + ex.Message, 1);
                        return null;
                    }
                }
                else
                {
                    ServicoComunicadorWeb.BancoCW.DadosGEContadorCliente dadosContador = icControleBanco.getDadosGEContadorClienteDaEmpresa(ilListaEmpresasCliente[iiIndexEmpresa]);
                    if (dadosContador == null ||
                        dadosContador.conteudoCert == null ||
                        dadosContador.conteudoCert.Length == 0)
                    {
                        return null;
                    }
                    return new X509Certificate2(dadosContador.conteudoCert, dadosContador.senhaCert ?? b.af.랿());
                }
            }
            catch (Exception ex)
            {
                logException(b.af.럅랭() + ex.Message, 1);
                return null;
            }
        }
    }
}
