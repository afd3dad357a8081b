/*
 * Records incoming fiscal documents and their cancellation events as rows in a catalogue table,
 * and may also copy their XML into the atendimento tables. Rows are keyed by note key, company
 * CNPJ and note type. setDadosImportacao must run first, because its fields feed every SQL filter,
 * every new row and the dispatch by note type. Each public insert method parses the XmlDocument,
 * looks up or creates the row, and then usually calls insereXMLCatalogo. That method routes to
 * entry or exit handling, which records the download status and decides whether the XML is kept.
 * When Program.grabaDadosMySQL is set, the XML goes to insereNotaCatalogoAtendimento instead of
 * the row. Manifestation replies update rows through insereManifestacaoCatalogo and
 * defineSituacaoManifestacao.
 */
using System;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System.Xml;
using Uteis;
using System.Diagnostics;
namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class CatalogoCW
    {
        /// <summary>
        /// When iiTipoInscricao is 3 or 6, this value replaces the row's destination CNPJ in the
        /// entry-side checks. It is also the CNPJ passed to isAutorizadoNotaSaida for exits.
        /// </summary>
        private string isCNPJConsulta;
        /// <summary>
        /// Stored as cnpjDestinatario on every new row. It is part of every catalogue filter, so
        /// all lookups are scoped to this company, and error logs are keyed by it.
        /// </summary>
        private string isCNPJEmpresa;
        /// <summary>
        /// Compared with the row's emitter by isEmitente when deciding whether an exit note's XML
        /// is kept.
        /// </summary>
        private string isCNPJCertificado;
        /// <summary>
        /// Chooses the handler in insereXMLCatalogo and appears in every filter.
        /// insereXMLCatalogoEntradas temporarily sets it to 2 and restores it in a finally block.
        /// </summary>
        private int iiTipoNota;
        /// <summary>
        /// Company code written to atendimento rows. It is also part of the SQL that finds them
        /// again.
        /// </summary>
        private int iiCodiEmp;
        /// <summary>
        /// Only the values 3 and 6 change behaviour, switching the destination used in the entry
        /// checks to isCNPJConsulta.
        /// </summary>
        private int iiTipoInscricao;
        /// <summary>
        /// Passed to every XML helper in icUtils. It picks the log prefix in adicionaComunicacao
        /// and the tipoNota written to atendimento rows, and it forces XML acceptance in
        /// insereXMLCatalogoSaidas when it is 3 or 4.
        /// </summary>
        private int iiModeloNota;
        /// <summary>
        /// Does all catalogue reads and writes. insereNotaCatalogoAtendimento also uses it to write
        /// atendimento rows and read back their id.
        /// </summary>
        private ControleBancoCW iControleBanco;
        private ErrosCW icErros;
        private ComunicacaoCW icComunicacao;
        private UtilsThreadCW icUtils;
        /// <summary>
        /// When true, the retry limit for status codes 296 and 999 rises from 2 to 29 previous
        /// attempts, in both download and manifestation handling.
        /// </summary>
        private bool ibCertificadoA3;

        /// <summary>
        /// All three database-backed collaborators are built on the same connection, so their
        /// writes go to the same database.
        /// </summary>
        public CatalogoCW(ConexaoBanco aConexao)
        {
            iControleBanco = new ControleBancoCW(aConexao);
            icErros = new ErrosCW(aConexao);
            icComunicacao = new ComunicacaoCW(aConexao);
            icUtils = new UtilsThreadCW();
        }

        /// <summary>
        /// Adds a catalogue row for an NFS-e whose key comes from the caller rather than from the
        /// XML. It returns true if the key is already catalogued, and false if the note is too old,
        /// the save fails or parsing throws.
        /// </summary>
        public Boolean insereNFSeCatalogo(XmlDocument aXMLNota, decimal adNSUNota, String asChaveNota, String asNomeLote = null)
        {
            try
            {
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                // The count query uses the same predicates as montaFiltroCatalogo, so an existing
                // non-cancelled row for this key, company and type stops the insert and leads to
                // the return true below.
                if (!iControleBanco.isExist(montaSQLCatalogo(asChaveNota), DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
                {
                    lDadosCatalogo.catalogo = 0;
                    lDadosCatalogo.chaveNota = asChaveNota;
                    // If the XML has no dhEmi element, the null node throws, and the catch turns
                    // that into false.
                    lDadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEmi")[0].InnerText);
                    // Rejects notes emitted more than 60 days before now. For example, a note from
                    // 61 days ago returns false, and one from 59 days ago continues.
                    if (lDadosCatalogo.dataEmissao < DateTime.Now.AddDays(-60))
                    {
                        System.Threading.Thread.Sleep(250);
                        Debug.WriteLine("Nota chave: " + asChaveNota + " não será inserida pois ultrapassa os 60 dias!");
                        return false;
                    }
                    lDadosCatalogo.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 0);
                    lDadosCatalogo.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogo.dataHoraRecebimento = DateTime.Now;
                    lDadosCatalogo.situacaoNota = 1;
                    lDadosCatalogo.situacaoManifestacao = 4;
                    lDadosCatalogo.realizarDownload = "N";
                    lDadosCatalogo.enviouBoxe = "N";
                    lDadosCatalogo.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogo.tipoNota = iiTipoNota;
                    lDadosCatalogo.nsuNota = adNSUNota;
                    lDadosCatalogo.modeloNota = iiModeloNota;
                    lDadosCatalogo.nomeLote = asNomeLote;
                    // The row is saved before the download step, and insereXMLCatalogo then saves
                    // the same object again with the download fields filled in.
                    if (!iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogo))
                    {
                        return false;
                    }

                    return insereXMLCatalogo(aXMLNota, lDadosCatalogo);
                }
                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereNFSeCatalogo(): " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Records a summary document (chNFe, dhEmi, dhRecbto, cSitNFe) without downloading XML. It
        /// returns nothing, and all failures, including parse errors, only reach Debug output.
        /// </summary>
        public void insereResNFeCatalogo(XmlDocument aXMLNota, decimal adNSUNota)
        {
            try
            {
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                String lsChaveNota = aXMLNota.GetElementsByTagName("chNFe")[0].InnerText;
                // If a non-cancelled row already exists for the key, nothing is written.
                if (!iControleBanco.isExist(montaSQLCatalogo(lsChaveNota), DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
                {
                    lDadosCatalogo.catalogo = 0;
                    lDadosCatalogo.chaveNota = lsChaveNota;
                    lDadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEmi")[0].InnerText);
                    lDadosCatalogo.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 0);
                    lDadosCatalogo.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogo.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhRecbto")[0].InnerText);
                    // cSitNFe 3 is stored as situation 1. Any other value is stored as read, so a
                    // cSitNFe of 2 becomes situacaoNota 2.
                    if (Convert.ToInt32(aXMLNota.GetElementsByTagName("cSitNFe")[0].InnerText) == 3)
                    {
                        lDadosCatalogo.situacaoNota = 1;
                    }
                    else
                    {
                        lDadosCatalogo.situacaoNota = Convert.ToInt32(aXMLNota.GetElementsByTagName("cSitNFe")[0].InnerText);
                    }
                    // Manifestation state 5 is set here and nowhere else in this class.
                    // insereXMLCatalogo is not called, so the row has no download status or XML.
                    lDadosCatalogo.situacaoManifestacao = 5;
                    lDadosCatalogo.realizarDownload = "N";
                    lDadosCatalogo.enviouBoxe = "N";
                    lDadosCatalogo.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogo.tipoNota = iiTipoNota;
                    lDadosCatalogo.nsuNota = adNSUNota;
                    lDadosCatalogo.modeloNota = iiModeloNota;
                    // The save result is not checked, because the method has no return value to
                    // report it.
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogo);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereResNFeCatalogo(): " + ex.Message);
            }
        }

        /// <summary>
        /// Handles an authorised NF-e document. abRoteador is passed through to the exit handling,
        /// where it forces the XML to be kept.
        /// </summary>
        public Boolean insereProcNFeCatalogo(XmlDocument aXMLNota, decimal adNSUNota, Boolean abRoteador = false, String asNomeLote = null)
        {
            try
            {
                String lsChaveNota = aXMLNota.GetElementsByTagName("chNFe")[0].InnerText;
                // The filter skips rows with SITUACAO_NOTA 3, so a key that only has a
                // cancellation row takes the insert branch below.
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoBanco = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogo(lsChaveNota));
                Boolean lbRetorno = false;
                if (lDadosCatalogoBanco != null)
                {
                    // For exit notes (type 2), a repeat delivery is applied only when its NSU is
                    // higher. For example, if 100 is stored, 100 or 99 returns true with no write,
                    // and 101 updates the NSU and reprocesses.
                    if (iiTipoNota == 2)
                    {
                        if (lDadosCatalogoBanco.nsuNota < adNSUNota)
                        {
                            lDadosCatalogoBanco.nsuNota = adNSUNota;
                            lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogoBanco, abRoteador);
                        }
                        else
                        {
                            lbRetorno = true;
                        }
                    }
                    else
                    {
                        // Other note types always take the incoming NSU and reprocess the XML,
                        // even when the NSU is the same or lower.
                        lDadosCatalogoBanco.nsuNota = adNSUNota;
                        lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogoBanco, abRoteador);
                    }
                }
                else
                {
                    // Unlike insereNFSeCatalogo, this path has no 60-day cut-off. It requires both
                    // dhEmi and dhRecbto to be present.
                    DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                    lDadosCatalogo.catalogo = 0;
                    lDadosCatalogo.chaveNota = lsChaveNota;
                    lDadosCatalogo.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 0);
                    lDadosCatalogo.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEmi")[0].InnerText);
                    lDadosCatalogo.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhRecbto")[0].InnerText);
                    lDadosCatalogo.situacaoNota = 1;
                    lDadosCatalogo.situacaoManifestacao = 4;
                    lDadosCatalogo.tipoNota = iiTipoNota;
                    lDadosCatalogo.enviouBoxe = "N";
                    lDadosCatalogo.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogo.realizarDownload = "N";
                    lDadosCatalogo.nsuNota = adNSUNota;
                    lDadosCatalogo.modeloNota = iiModeloNota;
                    lDadosCatalogo.nomeLote = asNomeLote;
                    if (!iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogo))
                    {
                        return false;
                    }
                    lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogo, abRoteador);
                }
                return lbRetorno;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereProcNFeCatalogo(): " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Handles an NFC-e, with the key and note situation supplied by the caller (default 1). A
        /// duplicate delivery is only reprocessed when it brings a higher NSU or a first
        /// cancellation.
        /// </summary>
        public Boolean insereProcNFCeCatalogo(XmlDocument aXMLNota, String asChave, decimal adNSUNota, Boolean abRoteador = false, int aiSituacaoNota = 1, String asNomeLote = null)
        {
            try
            {
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoBanco = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogo(asChave));
                Boolean lbRetorno = false;
                if (lDadosCatalogoBanco != null)
                {
                    // A higher NSU replaces both the NSU and the situation with the incoming
                    // values.
                    if (lDadosCatalogoBanco.nsuNota < adNSUNota)
                    {
                        lDadosCatalogoBanco.nsuNota = adNSUNota;
                        lDadosCatalogoBanco.situacaoNota = aiSituacaoNota;
                        lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogoBanco, abRoteador);
                    }
                    else if (aiSituacaoNota == 3 && lDadosCatalogoBanco.situacaoNota != 3)
                    {
                        lDadosCatalogoBanco.situacaoNota = 3;
                        lDadosCatalogoBanco.enviouBoxe = "N";
                        lDadosCatalogoBanco.motivoBoxe = "Aguardando envio.";
                        lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogoBanco, abRoteador);
                    }
                    else
                    {
                        // Anything else is treated as already processed and reported as success
                        // without writing.
                        lbRetorno = true;
                    }
                }
                else
                {
                    DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                    lDadosCatalogo.catalogo = 0;
                    lDadosCatalogo.chaveNota = asChave;
                    lDadosCatalogo.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 0);
                    lDadosCatalogo.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEmi")[0].InnerText);
                    // The 60-day cut-off runs before any save, so old NFC-e documents leave no
                    // row.
                    if (lDadosCatalogo.dataEmissao < DateTime.Now.AddDays(-60))
                    {
                        Debug.WriteLine("Nota chave: " + asChave + " não será inserida pois ultrapassa os 60 dias!");
                        return false;
                    }
                    XmlNodeList llNodesDataRecebimento = aXMLNota.GetElementsByTagName("dhInc");
                    // dhInc is optional. Without it, the receipt time is the moment of processing.
                    lDadosCatalogo.dataHoraRecebimento = llNodesDataRecebimento.Count > 0 ? Convert.ToDateTime(llNodesDataRecebimento[0].InnerText) : DateTime.Now;
                    lDadosCatalogo.situacaoNota = aiSituacaoNota;
                    lDadosCatalogo.situacaoManifestacao = 4;
                    lDadosCatalogo.tipoNota = iiTipoNota;
                    lDadosCatalogo.enviouBoxe = "N";
                    lDadosCatalogo.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogo.realizarDownload = "N";
                    lDadosCatalogo.nsuNota = adNSUNota;
                    lDadosCatalogo.modeloNota = iiModeloNota;
                    lDadosCatalogo.nomeLote = asNomeLote;
                    if (!iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogo))
                    {
                        return false;
                    }
                    lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogo, abRoteador);
                }
                return lbRetorno;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereProcNFCeCatalogo(): " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Handles a CT-e process document, reading the key from a fixed element path. Its NSU rule
        /// applies to every note type, unlike insereProcNFeCatalogo.
        /// </summary>
        public Boolean insereProcCTeCatalogo(XmlDocument aXMLNota, decimal adNSUNota, Boolean abRoteador = false, String asNomeLote = null)
        {
            try
            {
                // Each indexer returns null when the child element is missing, so any gap in
                // cteProc/protCTe/infProt/chCTe throws, and the catch returns false.
                String lsChaveNota = aXMLNota["cteProc"]["protCTe"]["infProt"]["chCTe"].InnerText;
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoBanco = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogo(lsChaveNota));
                Boolean lbRetorno = false;
                if (lDadosCatalogoBanco != null)
                {
                    if (lDadosCatalogoBanco.nsuNota < adNSUNota)
                    {
                        lDadosCatalogoBanco.nsuNota = adNSUNota;
                        lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogoBanco, abRoteador);
                    }
                    else
                    {
                        lbRetorno = true;
                    }
                }
                else
                {
                    DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                    lDadosCatalogo.catalogo = 0;
                    lDadosCatalogo.chaveNota = lsChaveNota;
                    lDadosCatalogo.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 0);
                    lDadosCatalogo.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEmi")[0].InnerText);
                    lDadosCatalogo.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhRecbto")[0].InnerText);
                    lDadosCatalogo.situacaoNota = 1;
                    lDadosCatalogo.situacaoManifestacao = 4;
                    lDadosCatalogo.tipoNota = iiTipoNota;
                    lDadosCatalogo.enviouBoxe = "N";
                    lDadosCatalogo.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogo.realizarDownload = "N";
                    lDadosCatalogo.nsuNota = adNSUNota;
                    lDadosCatalogo.modeloNota = iiModeloNota;
                    lDadosCatalogo.nomeLote = asNomeLote;
                    if (!iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogo))
                    {
                        return false;
                    }
                    lbRetorno = insereXMLCatalogo(aXMLNota, lDadosCatalogo, abRoteador);
                }
                return lbRetorno;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereProcCTeCatalogo(): " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Records a cancellation event as its own row with situation 3, but only once per key and
        /// only after the note has an authorised, downloaded row. Otherwise it marks a pending row
        /// for manifestation state 6 and returns false.
        /// </summary>
        public Boolean insereCancelamentoCatalogo(XmlDocument aXMLNota, decimal adNSUNota, String asNomeLote = null)
        {
            Boolean lbRetorno = false;
            try
            {
                String lsChaveNota = icUtils.getChaveDocumento(aXMLNota, iiModeloNota);
                // The first lookup finds an existing cancellation row (situation 3). The second
                // finds the authorised row (download done, manifestation 4, not cancelled).
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCancelamentoCatalogo(lsChaveNota));
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoAutorizada = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogoProcNFe(lsChaveNota));
                if (lDadosCatalogo == null && lDadosCatalogoAutorizada != null)
                {
                    // catalogo is not assigned here, unlike the NFC-e variant, so the row keeps
                    // the type's default.
                    DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoInsert = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                    lDadosCatalogoInsert.chaveNota = lsChaveNota;
                    lDadosCatalogoInsert.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 3);
                    lDadosCatalogoInsert.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogoInsert.situacaoNota = 3;
                    // Manifestation -4 on a situation-3 row is also what insereXMLCatalogoSaidas
                    // assigns to cancelled notes.
                    lDadosCatalogoInsert.situacaoManifestacao = -4;
                    // The event timestamp is stored as the emission date, and the same value is
                    // later used to match the atendimento row.
                    lDadosCatalogoInsert.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEvento")[0].InnerText);
                    lDadosCatalogoInsert.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhRecbEvento")[0].InnerText);
                    lDadosCatalogoInsert.dataDownload = DateTime.Now;
                    lDadosCatalogoInsert.tipoNota = iiTipoNota;
                    lDadosCatalogoInsert.enviouBoxe = "N";
                    lDadosCatalogoInsert.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogoInsert.realizarDownload = "N";
                    // cStat and xMotivo of the event reply are stored as the manifestation status,
                    // while the download status is fixed at 140 with the matching message.
                    lDadosCatalogoInsert.cstatManifesto = Convert.ToInt32(aXMLNota.GetElementsByTagName("cStat")[0].InnerText);
                    lDadosCatalogoInsert.xMotivoManifesto = aXMLNota.GetElementsByTagName("xMotivo")[0].InnerText;
                    lDadosCatalogoInsert.cstatDownload = 140;
                    lDadosCatalogoInsert.xMotivoDownload = "XML disponibilizado na consulta";
                    lDadosCatalogoInsert.modeloNota = iiModeloNota;
                    lDadosCatalogoInsert.nsuNota = adNSUNota;
                    lDadosCatalogoInsert.nomeLote = asNomeLote;
                    // The XML is encoded as UTF-8 once. Depending on Program.grabaDadosMySQL, the
                    // bytes go either into the row or, after the save, to the atendimento tables.
                    byte[] labyXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);
                    if (!Program.grabaDadosMySQL)
                    {
                        lDadosCatalogoInsert.xmlNota = labyXML;
                    }
                    adicionaComunicacao("%s Inserindo Evento de Cancelamento para a nota com chave " + icUtils.formatarChaveNFe(lsChaveNota) + " para a empresa " + icUtils.getInscricaoComMascara(lDadosCatalogoInsert.cnpjDestinatario, 0));
                    if (!iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogoInsert))
                    {
                        return false;
                    }
                    // Success is set before the atendimento copy, so a failure there does not
                    // change the returned true.
                    lbRetorno = true;
                    if (Program.grabaDadosMySQL)
                    {
                        // Type 3 is passed as the atendimento type, so the copy is kept apart from
                        // the note's own entry or exit copy.
                        insereNotaCatalogoAtendimento(labyXML, lDadosCatalogoInsert.dataEmissao, lsChaveNota, 3);
                    }
                }
                else
                {
                    // Reached when a cancellation already exists or the note is not yet authorised
                    // and downloaded. A pending row matching montaFiltroCatalogoResNFe gets
                    // manifestation state 6, and the method still returns false.
                    DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoRealizarManifestacao = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogoResNFe(lsChaveNota));
                    if (lDadosCatalogoRealizarManifestacao != null)
                    {
                        lDadosCatalogoRealizarManifestacao.situacaoManifestacao = 6;
                        iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogoRealizarManifestacao);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereCancelamentoCatalogo(): " + ex.Message);
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// NFC-e version of the cancellation insert, with the key from the caller. It adds a 60-day
        /// cut-off and optional elements, and it has no fallback branch when the insert conditions
        /// fail.
        /// </summary>
        public Boolean insereCancelamentoNFCeCatalogo(XmlDocument aXMLNota, string asChave, decimal adNSUNota = 0, String asNomeLote = null)
        {
            Boolean lbRetorno = false;
            try
            {
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCancelamentoCatalogo(asChave));
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoAutorizada = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogoProcNFe(asChave));
                if (lDadosCatalogo == null && lDadosCatalogoAutorizada != null)
                {
                    DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoInsert = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                    lDadosCatalogoInsert.catalogo = 0;
                    lDadosCatalogoInsert.chaveNota = asChave;
                    lDadosCatalogoInsert.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 3);
                    lDadosCatalogoInsert.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogoInsert.situacaoNota = 3;
                    lDadosCatalogoInsert.situacaoManifestacao = -4;
                    lDadosCatalogoInsert.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEvento")[0].InnerText);
                    // The cut-off is measured on the event date, so a cancellation more than 60
                    // days old returns false and writes nothing.
                    if (lDadosCatalogoInsert.dataEmissao < DateTime.Now.AddDays(-60))
                    {
                        Debug.WriteLine("Nota chave: " + asChave + " não será inserida pois ultrapassa os 60 dias!");
                        return false;
                    }
                    XmlNodeList llNodesDataRecebimento = aXMLNota.GetElementsByTagName("dhInc");
                    // Without dhInc, the receipt time is the event date rather than now, unlike
                    // insereProcNFCeCatalogo.
                    lDadosCatalogoInsert.dataHoraRecebimento = llNodesDataRecebimento.Count > 0 ? Convert.ToDateTime(llNodesDataRecebimento[0].InnerText) : lDadosCatalogoInsert.dataEmissao;
                    lDadosCatalogoInsert.dataDownload = DateTime.Now;
                    lDadosCatalogoInsert.tipoNota = iiTipoNota;
                    lDadosCatalogoInsert.enviouBoxe = "N";
                    lDadosCatalogoInsert.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogoInsert.realizarDownload = "N";
                    XmlNodeList llNodesDescEvento = aXMLNota.GetElementsByTagName("descEvento");
                    // The event description becomes the manifestation reason, and "Cancelamento"
                    // is used when descEvento is absent. cstatManifesto is not set on this path.
                    lDadosCatalogoInsert.xMotivoManifesto = llNodesDescEvento.Count > 0 ? llNodesDescEvento[0].InnerText : "Cancelamento";
                    lDadosCatalogoInsert.cstatDownload = 140;
                    lDadosCatalogoInsert.xMotivoDownload = "XML disponibilizado na consulta";
                    lDadosCatalogoInsert.modeloNota = iiModeloNota;
                    lDadosCatalogoInsert.nsuNota = adNSUNota;
                    lDadosCatalogoInsert.nomeLote = asNomeLote;
                    byte[] labyXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);
                    if (!Program.grabaDadosMySQL)
                    {
                        lDadosCatalogoInsert.xmlNota = labyXML;
                    }
                    adicionaComunicacao("%s Inserindo Evento de Cancelamento para a nota com chave " + icUtils.formatarChaveNFe(asChave) + " para a empresa " + icUtils.getInscricaoComMascara(lDadosCatalogoInsert.cnpjDestinatario, 0));
                    if (!iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogoInsert))
                    {
                        return false;
                    }
                    lbRetorno = true;
                    if (Program.grabaDadosMySQL)
                    {
                        insereNotaCatalogoAtendimento(labyXML, lDadosCatalogoInsert.dataEmissao, asChave, 3);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereCancelamentoNFCeCatalogo(): " + ex.Message);
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// NFS-e version of the cancellation insert. It only requires that no cancellation row
        /// exists, so it does not look for an authorised row first.
        /// </summary>
        public Boolean insereCancelamentoNFSeCatalogo(XmlDocument aXMLNota, decimal adNSUNota, String asChave, String asNomeLote = null)
        {
            Boolean lbRetorno = false;
            try
            {
                DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCancelamentoCatalogo(asChave));
                if (lDadosCatalogo == null)
                {
                    DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogoInsert = new DadosGEConsultaWebServiceBelmeLioCatalogo();
                    lDadosCatalogoInsert.chaveNota = asChave;
                    lDadosCatalogoInsert.cnpjEmitente = icUtils.getInscricaoEmitente(aXMLNota, iiModeloNota, 3);
                    lDadosCatalogoInsert.cnpjDestinatario = isCNPJEmpresa;
                    lDadosCatalogoInsert.situacaoNota = 3;
                    lDadosCatalogoInsert.situacaoManifestacao = -4;
                    lDadosCatalogoInsert.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEvento")[0].InnerText);
                    // Events more than 60 days old pause 250 ms and return false without a row or
                    // a Debug message.
                    if (lDadosCatalogoInsert.dataEmissao < DateTime.Now.AddDays(-60))
                    {
                        System.Threading.Thread.Sleep(250);
                        return lbRetorno;
                    }
                    // Both the emission and the receipt time come from dhEvento.
                    lDadosCatalogoInsert.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEvento")[0].InnerText);
                    lDadosCatalogoInsert.dataDownload = DateTime.Now;
                    lDadosCatalogoInsert.tipoNota = iiTipoNota;
                    lDadosCatalogoInsert.enviouBoxe = "N";
                    lDadosCatalogoInsert.motivoBoxe = "Aguardando envio.";
                    lDadosCatalogoInsert.realizarDownload = "N";
                    // The manifestation status is read from CodigoCancelamento, so a missing or
                    // non-numeric element throws, and the catch returns false.
                    lDadosCatalogoInsert.cstatManifesto = Convert.ToInt32(aXMLNota.GetElementsByTagName("CodigoCancelamento")[0].InnerText);
                    lDadosCatalogoInsert.xMotivoManifesto = aXMLNota.GetElementsByTagName("xMotivo")[0].InnerText;
                    lDadosCatalogoInsert.cstatDownload = 140;
                    lDadosCatalogoInsert.xMotivoDownload = "XML disponibilizado na consulta";
                    lDadosCatalogoInsert.modeloNota = iiModeloNota;
                    lDadosCatalogoInsert.nsuNota = adNSUNota;
                    lDadosCatalogoInsert.nomeLote = asNomeLote;
                    byte[] labyXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);
                    if (!Program.grabaDadosMySQL)
                    {
                        lDadosCatalogoInsert.xmlNota = labyXML;
                    }
                    adicionaComunicacao("%s Inserindo Evento de Cancelamento para a nota com chave " + icUtils.formatarChaveNFe(asChave) + " para a empresa " + icUtils.getInscricaoComMascara(lDadosCatalogoInsert.cnpjDestinatario, 0));
                    if (!iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogoInsert))
                    {
                        return false;
                    }
                    lbRetorno = true;
                    if (Program.grabaDadosMySQL)
                    {
                        insereNotaCatalogoAtendimento(labyXML, lDadosCatalogoInsert.dataEmissao, asChave, 3);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Erro durante execução do método insereCancelamentoNFSeCatalogo(): " + ex.Message);
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Routes by iiTipoNota. Type 1 goes to entry handling, and types 2 and 4 go to exit
        /// handling. Any other type returns false, which leaves a row already saved by the caller
        /// without download fields.
        /// </summary>
        private Boolean insereXMLCatalogo(XmlDocument aXMLNota, DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo, Boolean abRoteador = false)
        {
            Boolean lbRetorno = false;
            switch (iiTipoNota)
            {
                case 1:
                    lbRetorno = insereXMLCatalogoEntradas(aXMLNota, aDadosCatalogo);
                    break;
                case 2:
                    lbRetorno = insereXMLCatalogoSaidas(aXMLNota, aDadosCatalogo, false, abRoteador);
                    break;
                case 4:
                    lbRetorno = insereXMLCatalogoSaidas(aXMLNota, aDadosCatalogo, false, abRoteador);
                    break;
                default:
                    break;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Sets the download status on an entry note, stores or rejects its XML depending on
        /// whether the company is the destination, and counts retries for status codes 296 and 999.
        /// An entry that is really a third-party exit is handed to exit handling.
        /// </summary>
        private Boolean insereXMLCatalogoEntradas(XmlDocument aXMLNota, DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo)
        {
            Boolean lbRetorno = true;
            Boolean lbDesabilitarManifestacao = false;
            int liCStatDownload = 0;
            Boolean lbInserirXML = false;
            byte[] labyXML = null;
            String lsMotivoDownload = "";
            // When the helper returns true, the code it wrote is kept and a reason is built from
            // it: 296 and 999 get fixed texts, and any other code gets the generic text. When it
            // returns false, the status is set to 140 with the availability message.
            if (Uteis452.StatusRetornoWebService.foSucessoRetornoWebService(ref liCStatDownload))
            {
                if (liCStatDownload != 296)
                {
                    if (liCStatDownload != 999)
                    {
                        lsMotivoDownload = "Definiu erro no registro: " + Convert.ToString(liCStatDownload);
                    }
                    else
                    {
                        lsMotivoDownload = "Erro não catalogado";
                    }
                }
                else
                {
                    lsMotivoDownload = "Certificado Assinatura erro no acesso a LCR";
                }
            }
            else
            {
                liCStatDownload = 140;
                lsMotivoDownload = "XML disponibilizado na consulta";
            }
            aDadosCatalogo.cstatDownload = liCStatDownload;
            aDadosCatalogo.xMotivoDownload = lsMotivoDownload;
            aDadosCatalogo.dataDownload = DateTime.Now;
            DateTime ldtDataEmissao = aDadosCatalogo.dataEmissao;
            String lsChave = aDadosCatalogo.chaveNota;
            String lsOrigemInscricaoConsulta = icUtils.getInscricaoDestinatario(aXMLNota, iiModeloNota);
            String lsDestinoInscrcaoNotaXml;
            // For registration types 3 and 6, the destination checks compare against
            // isCNPJConsulta instead of the stored company CNPJ.
            if (iiTipoInscricao == 3 || iiTipoInscricao == 6)
            {
                lsDestinoInscrcaoNotaXml = isCNPJConsulta;
            }
            else
            {
                lsDestinoInscrcaoNotaXml = aDadosCatalogo.cnpjDestinatario;
            }
            int liTipoNotaXml = icUtils.getTipoNotaXML(aXMLNota, iiModeloNota);
            // For model 1, a note that the helper classes as a third-party exit has its entry row
            // deleted and is re-recorded as type 2 through insereXMLCatalogoSaidas, with the
            // return flag for a return-of-goods note.
            if (iiModeloNota == 1 && icUtils.isSaidaEmissaoTerceiro(liTipoNotaXml, aDadosCatalogo.cnpjEmitente, lsOrigemInscricaoConsulta, lsDestinoInscrcaoNotaXml))
            {
                // The delete must run before iiTipoNota changes, because its filter uses the
                // current type and would otherwise target type-2 rows.
                excluiResNFeCatalogo(lsChave);
                int liTipoNotaOriginal = iiTipoNota;
                iiTipoNota = 2;
                aDadosCatalogo.tipoNota = iiTipoNota;
                // The try/finally puts the original type back even if exit handling throws.
                // Otherwise, later calls on this instance would keep filtering and dispatching as
                // type 2.
                try
                {
                    return insereXMLCatalogoSaidas(aXMLNota, aDadosCatalogo, true);
                }
                finally
                {
                    iiTipoNota = liTipoNotaOriginal;
                }
            }

            // Only 139 and 140 are logged as downloaded. Any other code is logged with its reason
            // text.
            if (liCStatDownload == 140 || liCStatDownload == 139)
            {
                adicionaComunicacao("%s Baixado nota com a chave " + icUtils.formatarChaveNFe(aDadosCatalogo.chaveNota) + " para a empresa " + icUtils.getInscricaoComMascara(aDadosCatalogo.cnpjDestinatario, 0) + ".");
            }
            else
            {
                adicionaComunicacao("%s Nota " + icUtils.formatarChaveNFe(aDadosCatalogo.chaveNota) + " não baixada pelo motivo " + Convert.ToString(liCStatDownload) + " - " + lsMotivoDownload + ".");
            }

            switch (liCStatDownload)
            {
                // Codes 139 and 140 are handled the same way. 139 can only arrive through the
                // helper, because the fallback branch always sets 140.
                case 139:
                {
                    aDadosCatalogo.realizarDownload = "N";
                    // If the company is the destination, manifestation 4 is set and the XML is
                    // kept. Otherwise manifestation -7 is set and no XML is stored.
                    if (icUtils.isDestinatario(liTipoNotaXml, lsOrigemInscricaoConsulta, lsDestinoInscrcaoNotaXml))
                    {
                        aDadosCatalogo.situacaoManifestacao = 4;
                        lbInserirXML = true;
                        labyXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);
                        if (!Program.grabaDadosMySQL)
                        {
                            aDadosCatalogo.xmlNota = labyXML;
                        }
                    }
                    else
                    {
                        aDadosCatalogo.situacaoManifestacao = -7;
                    }
                    // The save result is ignored. With Program.grabaDadosMySQL set, the return
                    // value comes only from the atendimento copy, and it stays true when no XML is
                    // kept.
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                    if (Program.grabaDadosMySQL && lbInserirXML)
                    {
                        lbRetorno = insereNotaCatalogoAtendimento(labyXML, ldtDataEmissao, lsChave, iiTipoNota);
                    }
                    break;
                }
                case 140:
                {
                    aDadosCatalogo.realizarDownload = "N";
                    if (icUtils.isDestinatario(liTipoNotaXml, lsOrigemInscricaoConsulta, lsDestinoInscrcaoNotaXml))
                    {
                        aDadosCatalogo.situacaoManifestacao = 4;
                        lbInserirXML = true;
                        labyXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);
                        if (!Program.grabaDadosMySQL)
                        {
                            aDadosCatalogo.xmlNota = labyXML;
                        }
                    }
                    else
                    {
                        aDadosCatalogo.situacaoManifestacao = -7;
                    }
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                    if (Program.grabaDadosMySQL && lbInserirXML)
                    {
                        lbRetorno = insereNotaCatalogoAtendimento(labyXML, ldtDataEmissao, lsChave, iiTipoNota);
                    }
                    break;
                }
                // Retry counting: without an A3 certificate, stored counts 0 and 1 keep
                // realizarDownload "S", and a count of 2 stops retries with manifestation -3. In
                // every case the count is then increased, so it reaches 3.
                case 296:
                {
                    if (ibCertificadoA3)
                    {
                        lbDesabilitarManifestacao = aDadosCatalogo.quantidadeTentativasManifestacao >= 29;
                    }
                    else
                    {
                        lbDesabilitarManifestacao = aDadosCatalogo.quantidadeTentativasManifestacao >= 2;
                    }
                    if (lbDesabilitarManifestacao)
                    {
                        aDadosCatalogo.realizarDownload = "N";
                        aDadosCatalogo.situacaoManifestacao = -3;
                    }
                    else
                    {
                        aDadosCatalogo.realizarDownload = "S";
                    }
                    aDadosCatalogo.quantidadeTentativasManifestacao++;
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                    break;
                }
                // Same retry rule as 296, with 29 as the limit when ibCertificadoA3 is set.
                case 999:
                {
                    if (ibCertificadoA3)
                    {
                        lbDesabilitarManifestacao = aDadosCatalogo.quantidadeTentativasManifestacao >= 29;
                    }
                    else
                    {
                        lbDesabilitarManifestacao = aDadosCatalogo.quantidadeTentativasManifestacao >= 2;
                    }
                    if (lbDesabilitarManifestacao)
                    {
                        aDadosCatalogo.realizarDownload = "N";
                        aDadosCatalogo.situacaoManifestacao = -3;
                    }
                    else
                    {
                        aDadosCatalogo.realizarDownload = "S";
                    }
                    aDadosCatalogo.quantidadeTentativasManifestacao++;
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                    break;
                }
                // Codes 633 and 632 stop download retries with their own manifestation states, -5
                // and -6.
                case 633:
                {
                    aDadosCatalogo.realizarDownload = "N";
                    aDadosCatalogo.situacaoManifestacao = -5;
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                    break;
                }
                case 632:
                {
                    aDadosCatalogo.realizarDownload = "N";
                    aDadosCatalogo.situacaoManifestacao = -6;
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                    break;
                }
                // Any other code leaves the row marked for download and adds an error entry for
                // the company and key before saving.
                default:
                {
                    aDadosCatalogo.realizarDownload = "S";
                    icErros.insereErrosNotas(aDadosCatalogo.cnpjDestinatario, aDadosCatalogo.chaveNota, liCStatDownload, lsMotivoDownload);
                    iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                    break;
                }
            }
            return lbRetorno;
        }

        /// <summary>
        /// Sets the download fields on an exit note and keeps its XML only for models 3 and 4, for
        /// a note that is authorised and emitted by the certificate's CNPJ, or when the devolution
        /// or router flag is set.
        /// </summary>
        private Boolean insereXMLCatalogoSaidas(XmlDocument aXMLNota, DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo, Boolean abDevolucao = false, Boolean abRoteador = false)
        {
            Boolean lbRetorno = true;
            Boolean lbInserirXML = false;
            byte[] labyXML = null;
            int liCStatDownload = 0;
            int liTipoNotaXml = 0;
            String msMotivoDownload = "";
            // When the helper returns true, its code is stored with an empty reason. Otherwise 140
            // is stored with the availability message.
            if (!Uteis452.StatusRetornoWebService.foSucessoRetornoWebService(ref liCStatDownload))
            {
                liCStatDownload = 140;
                msMotivoDownload = "XML disponibilizado na consulta";
            }
            aDadosCatalogo.cstatDownload = liCStatDownload;
            aDadosCatalogo.xMotivoDownload = msMotivoDownload;
            aDadosCatalogo.dataDownload = DateTime.Now;
            // Exit notes are never left marked for download, whatever status was stored.
            aDadosCatalogo.realizarDownload = "N";
            DateTime ldtDataEmissao = aDadosCatalogo.dataEmissao;
            String lsChave = aDadosCatalogo.chaveNota;
            // The downloaded message is logged whatever the status code.
            adicionaComunicacao("%s Baixado nota com a chave " + icUtils.formatarChaveNFe(lsChave) + " para a empresa " + icUtils.getInscricaoComMascara(aDadosCatalogo.cnpjDestinatario, 0) + ".");
            liTipoNotaXml = icUtils.getTipoNotaXML(aXMLNota, iiModeloNota);
            Boolean lbCte = iiModeloNota == 3;
            Boolean lbNfce = iiModeloNota == 4;
            // The flags are evaluated first, but isAutorizadoNotaSaida and isEmitente still run
            // for models other than 3 and 4. Only the combination of both, or one of the two
            // flags, accepts the XML.
            if ((lbCte || lbNfce || (icUtils.isAutorizadoNotaSaida(aXMLNota, isCNPJConsulta) && icUtils.isEmitente(liTipoNotaXml, aDadosCatalogo.cnpjEmitente, isCNPJCertificado)) || abDevolucao || abRoteador))
            {
                // Accepted cancelled notes (situation 3) get manifestation -4, and others get 4.
                // Rejected notes get -8 and keep no XML.
                aDadosCatalogo.situacaoManifestacao = aDadosCatalogo.situacaoNota == 3 ? -4 : 4;
                lbInserirXML = true;
                labyXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);
                if (!Program.grabaDadosMySQL)
                {
                    aDadosCatalogo.xmlNota = labyXML;
                }
            }
            else
            {
                aDadosCatalogo.situacaoManifestacao = -8;
            }
            iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
            if (Program.grabaDadosMySQL && lbInserirXML)
            {
                // Cancelled notes are copied to atendimento as type 3, and others as the current
                // note type, which is 2 when reached through the entry redirect.
                int liTipoEntradaEAtendimento = aDadosCatalogo.situacaoNota == 3 ? 3 : iiTipoNota;
                lbRetorno = insereNotaCatalogoAtendimento(labyXML, ldtDataEmissao, lsChave, liTipoEntradaEAtendimento);
            }
            return lbRetorno;
        }

        /// <summary>
        /// Writes an atendimento header for the key and then its XML body, unless a header with the
        /// same company, type, key, emission day and origin 4 already exists. In that case it
        /// returns true without writing the body again.
        /// </summary>
        private Boolean insereNotaCatalogoAtendimento(byte[] abyXML, DateTime adtDataEmissao, String asChave, int aiTipo)
        {
            try
            {
                DadosEFAtendimentoNFECatalogo lDadosCatalogo = new DadosEFAtendimentoNFECatalogo();
                if (!iControleBanco.isExist(montaSQLCatalogoAtendimento(asChave, adtDataEmissao, aiTipo), "EFATENDIMENTO_NFE_CATALOGO"))
                {
                    lDadosCatalogo.codiEmp = iiCodiEmp;
                    lDadosCatalogo.sequencial = 0;
                    lDadosCatalogo.tipo = aiTipo;
                    lDadosCatalogo.emissao = adtDataEmissao;
                    lDadosCatalogo.baixado = 1;
                    lDadosCatalogo.importada = 0;
                    lDadosCatalogo.chave = asChave;
                    lDadosCatalogo.dataBaixado = DateTime.Now;
                    lDadosCatalogo.origemXML = 4;
                    lDadosCatalogo.XMLexcluido = 0;
                    // The stored tipoNota is derived from the model: 3 becomes 14, 4 becomes 3,
                    // and any other model number is stored unchanged, so model 1 stays 1.
                    if (iiModeloNota == 3)
                    {
                        lDadosCatalogo.tipoNota = 14;
                    }
                    else if (iiModeloNota == 4)
                    {
                        lDadosCatalogo.tipoNota = 3;
                    }
                    else
                    {
                        lDadosCatalogo.tipoNota = iiModeloNota;
                    }
                        
                    if (!iControleBanco.salvarDadosEFAtendimentoNFECatalogo(lDadosCatalogo))
                    {
                        return false;
                    }

                    // The new header's id is read back with the same predicates as the existence
                    // check and links the XML body to it. If no row is found, Rows[0] throws, and
                    // the catch returns false.
                    int liCodigoCatalogo = Convert.ToInt32(iControleBanco.executeQuery(montaSQLSequencialAtendimento(asChave, adtDataEmissao, aiTipo), "EFATENDIMENTO_NFE_CATALOGO").Rows[0][0]);

                    return insereXMLCatalogoAtendimento(abyXML, liCodigoCatalogo);
                }
                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERRO CRÍTICO ao salvar nota no catálogo de atendimento (EFATENDIMENTO). Chave: " + asChave + ". Erro: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stores the XML bytes under the given atendimento id and returns the save result.
        /// Exceptions are logged and turned into false.
        /// </summary>
        private Boolean insereXMLCatalogoAtendimento(byte[] abyXML, int aiCatalogo)
        {
            try
            {
                DadosEFAtendimentoNFEXML lDadosCatalogoXml = new DadosEFAtendimentoNFEXML();
                lDadosCatalogoXml.conteudoXML = abyXML;
                lDadosCatalogoXml.catalogo = aiCatalogo;
                if (!iControleBanco.salvarDadosEFAtendimentoNFEXML(lDadosCatalogoXml))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERRO CRÍTICO ao salvar XML no catálogo de atendimento (EFATENDIMENTO_NFE_XML). Catálogo: " + aiCatalogo.ToString() + ". Erro: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Applies a manifestation reply to a catalogue row that exists, has an id above 0 and is
        /// not yet downloaded (status other than 139 or 140). It returns false for any other row.
        /// The ref values return the new state and the key, and the ref counter ends as 0 or 1.
        /// </summary>
        public Boolean insereManifestacaoCatalogo(XmlNode axmlNode, ref int aiSituacaoManifestacao,
            ref String asChave, ref Int32 aiTentativaNotaNaoManifestada)
        {
            // The counter is reset on every call, and defineSituacaoManifestacao increases it at
            // most once, for codes 633, 650 and 575.
            aiTentativaNotaNaoManifestada = 0;
            // There is no try/catch here, so a missing ns2:nfeCabecMsg element or unparsable
            // content throws to the caller.
            XmlDocument lxmlDocument = icUtils.ConvertStringToXMLDocument(axmlNode["ns2:nfeCabecMsg"].InnerXml, false);
            String lsChaveNota = lxmlDocument.GetElementsByTagName("chNFe")[0].InnerText;
            String lsMotivoManifesto = "";
            Int32 liCStatManifesto = 0;
            DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogo(lsChaveNota));
            // Rows that already have status 139 or 140 are left alone, so a late reply cannot undo
            // a finished download.
            if (lDadosCatalogo != null && lDadosCatalogo.catalogo > 0 && lDadosCatalogo.cstatDownload != 140 && lDadosCatalogo.cstatDownload != 139)
            {
                // A true result from the helper means its code is used with a built reason.
                // Otherwise cStat and xMotivo are read from the reply itself.
                if (Uteis452.StatusRetornoWebService.foSucessoRetornoManifestacao(ref liCStatManifesto))
                {
                    if (liCStatManifesto != 296)
                    {
                        if (liCStatManifesto != 999)
                        {
                            lsMotivoManifesto = "Definiu erro no registro: " + Convert.ToString(liCStatManifesto);
                        }
                        else
                        {
                            lsMotivoManifesto = "Erro não catalogado";
                        }

                    }
                    else
                    {
                        lsMotivoManifesto = "Certificado Assinatura erro no acesso a LCR";
                    }
                }
                else
                {
                    liCStatManifesto = Convert.ToInt32(lxmlDocument.GetElementsByTagName("cStat")[0].InnerText);
                    lsMotivoManifesto = lxmlDocument.GetElementsByTagName("xMotivo")[0].InnerText;
                }

                lDadosCatalogo.cstatManifesto = liCStatManifesto;
                lDadosCatalogo.xMotivoManifesto = lsMotivoManifesto;
                // The state must be derived after cstatManifesto and xMotivoManifesto are set,
                // because defineSituacaoManifestacao reads both from the row.
                defineSituacaoManifestacao(lDadosCatalogo, ref aiTentativaNotaNaoManifestada);
                // Codes 135, 573 and 655 also mark the row for download, on top of the state just
                // chosen.
                switch (liCStatManifesto)
                {
                    case 135:
                    case 573:
                    case 655:
                        lDadosCatalogo.realizarDownload = "S";
                        break;
                }
                aiSituacaoManifestacao = lDadosCatalogo.situacaoManifestacao;
                asChave = lDadosCatalogo.chaveNota;
                iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the rows that montaFiltroCatalogo matches for the current note type, company and
        /// key, except cancelled ones. It runs the SQL directly on the shared connection, not
        /// through a save method.
        /// </summary>
        private void excluiResNFeCatalogo(String asChave)
        {
            iControleBanco.iConexao.executaSQL("DELETE FROM MELTADEX.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO " + montaFiltroCatalogo(asChave));
        }

        /// <summary>
        /// For a row that is still pending download, records code 650 with its fixed reason and
        /// sets manifestation state 6 directly, without going through defineSituacaoManifestacao.
        /// It returns false when no such row exists.
        /// </summary>
        public Boolean insereCancelamentoDownloadCatalogo(String asChave)
        {
            String lsMotivo = "";
            Int32 liCStat = 0;
            DadosGEConsultaWebServiceBelmeLioCatalogo lDadosCatalogo = iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(montaFiltroCatalogo(asChave));
            if (lDadosCatalogo != null && lDadosCatalogo.catalogo > 0 && lDadosCatalogo.cstatDownload != 140 && lDadosCatalogo.cstatDownload != 139)
            {
                liCStat = 650;
                lsMotivo = "Evento de 'Ciência da Operação' para NF-e Cancelada ou Denegada";
                lDadosCatalogo.cstatManifesto = liCStat;
                lDadosCatalogo.xMotivoManifesto = lsMotivo;
                lDadosCatalogo.situacaoManifestacao = 6;
                iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosCatalogo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps cstatManifesto to a manifestation state on the row. For 296 and 999 it updates the
        /// retry count, for three codes it increases the caller's counter, and for unknown codes it
        /// logs errors. It does not save the row.
        /// </summary>
        private void defineSituacaoManifestacao(DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo, ref Int32 aiTentativaNotaNaoManifestada)
        {
            Int32 liTentativas = 0;
            Boolean lbDesabilitarManifestacao = false;
            switch (aDadosCatalogo.cstatManifesto)
            {
                // 135 gives state 4, while 573 and 655 both give -1.
                case 135:
                {
                    aDadosCatalogo.situacaoManifestacao = 4;
                    break;
                }
                case 573:
                {
                    aDadosCatalogo.situacaoManifestacao = -1;
                    break;
                }
                case 655:
                {
                    aDadosCatalogo.situacaoManifestacao = -1;
                    break;
                }
                // 578 puts the row back to state 0 and records a communication error -11 for the
                // company, whose text asks for the computer clock to be corrected.
                case 578:
                {
                    aDadosCatalogo.situacaoManifestacao = 0;
                    icErros.insereErrosComunicacao(isCNPJEmpresa, -11, "Horário do computador está superior ao horário da Receita Federal. Deverá ajustar conforme horário atual.");
                    break;
                }
                // Example without A3: a stored count of 1 gives state 0 and count 2, and the next
                // failure with count 2 gives -3 and count 3. With A3, the cut-off is a count of
                // 29.
                case 296:
                {
                    liTentativas = aDadosCatalogo.quantidadeTentativasManifestacao;
                    if (ibCertificadoA3)
                    {
                        lbDesabilitarManifestacao = liTentativas >= 29;
                    }
                    else
                    {
                        lbDesabilitarManifestacao = liTentativas >= 2;
                    }
                    if (lbDesabilitarManifestacao)
                    {
                        aDadosCatalogo.situacaoManifestacao = -3;
                    }
                    else
                    {
                        aDadosCatalogo.situacaoManifestacao = 0;
                    }
                    liTentativas++;

                    aDadosCatalogo.quantidadeTentativasManifestacao = liTentativas;
                    break;
                }
                case 999:
                {
                    liTentativas = aDadosCatalogo.quantidadeTentativasManifestacao;
                    if (ibCertificadoA3)
                    {
                        lbDesabilitarManifestacao = liTentativas >= 29;
                    }
                    else
                    {
                        lbDesabilitarManifestacao = liTentativas >= 2;
                    }
                    if (lbDesabilitarManifestacao)
                    {
                        aDadosCatalogo.situacaoManifestacao = -3;
                    }
                    else
                    {
                        aDadosCatalogo.situacaoManifestacao = 0;
                    }
                    liTentativas++;

                    aDadosCatalogo.quantidadeTentativasManifestacao = liTentativas;
                    break;
                }
                // 633, 650 and 575 also increase the caller's counter and set states -2, -4 and
                // -7.
                case 633:
                {
                    aiTentativaNotaNaoManifestada++;
                    aDadosCatalogo.situacaoManifestacao = -2;
                    break;
                }
                case 650:
                {
                    aiTentativaNotaNaoManifestada++;
                    aDadosCatalogo.situacaoManifestacao = -4;
                    break;
                }
                case 632:
                {
                    aDadosCatalogo.situacaoManifestacao = -6;
                    break;
                }
                case 575:
                {
                    aiTentativaNotaNaoManifestada++;
                    aDadosCatalogo.situacaoManifestacao = -7;
                    break;
                }
                case 596:
                {
                    // 596 gives -10 when the reason text contains "[6 meses]", and -9 otherwise.
                    if (aDadosCatalogo.xMotivoManifesto.Contains("[6 meses]"))
                    {
                        aDadosCatalogo.situacaoManifestacao = -10;
                    }
                    else
                    {
                        aDadosCatalogo.situacaoManifestacao = -9;
                    }
                    break;
                }
                // Unlisted codes set state -2 and record a note error with the code and reason.
                default:
                {
                    aDadosCatalogo.situacaoManifestacao = -2;
                    icErros.insereErrosNotas(isCNPJEmpresa, aDadosCatalogo.chaveNota, aDadosCatalogo.cstatManifesto, aDadosCatalogo.xMotivoManifesto);
                    break;
                }
            }
        }

        /// <summary>
        /// Must be called before any insert or manifestation method, because every filter, new row
        /// and dispatch reads these fields. The last two parameters default to 0 and an empty
        /// string.
        /// </summary>
        public void setDadosImportacao(String asCNPJConsulta, String asCNPJEmpresa, int aiTipoNota, int aiCodiEmp, int aiModeloNota, int aiTipoInscricao = 0, string asCNPJCertificado = "")
        {
            this.iiTipoNota = aiTipoNota;
            this.isCNPJEmpresa = asCNPJEmpresa;
            this.isCNPJConsulta = asCNPJConsulta;
            this.iiCodiEmp = aiCodiEmp;
            this.iiModeloNota = aiModeloNota;
            this.iiTipoInscricao = aiTipoInscricao;
            this.isCNPJCertificado = asCNPJCertificado;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, so O'X becomes
        /// O''X. A null value stays null and joins into the SQL as empty text.
        /// </summary>
        private String escapaValorSQL(String asValor)
        {
            return asValor == null ? null : asValor.Replace("'", "''");
        }

        /// <summary>
        /// Count version of montaFiltroCatalogo, used with isExist. Its predicates match that
        /// filter, so both see the same non-cancelled rows.
        /// </summary>
        private String montaSQLCatalogo(String asChave)
        {
            return "SELECT COUNT(I_CATALOGO) FROM MELTADEX." + DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela + " WHERE CHAVE_NOTA = '"+escapaValorSQL(asChave)+"' AND CNPJ_DESTINATARIO = '"+escapaValorSQL(isCNPJEmpresa)+"' AND TIPO_NOTA = "+Convert.ToString(iiTipoNota)+" AND SITUACAO_NOTA <> "+Convert.ToString(3);
        }

        /// <summary>
        /// The emission is formatted as yyyy-MM-dd, so only the day is compared and two emissions
        /// on the same day with different times match the same row.
        /// </summary>
        private String montaSQLCatalogoAtendimento(String asChave, DateTime adtDataEmissao, int aiTipo)
        {
            return "SELECT COUNT(I_CATALOGO) FROM MELTADEX.EFATENDIMENTO_NFE_CATALOGO WHERE CODI_EMP = "+Convert.ToString(iiCodiEmp)+" AND SEQUENCIAL = 0 AND TIPO = "+Convert.ToString(aiTipo)+" AND CHAVE = '"+escapaValorSQL(asChave)+"' AND EMISSAO = '"+adtDataEmissao.ToString("yyyy-MM-dd")+"' AND ORIGEM_XML = "+Convert.ToString(4)+"";
        }

        /// <summary>
        /// Its WHERE clause is the same as the existence check above, so the id read after an
        /// insert belongs to the header just written.
        /// </summary>
        private String montaSQLSequencialAtendimento(String asChave, DateTime adtDataEmissao, int aiTipo)
        {
            return "SELECT I_CATALOGO FROM MELTADEX.EFATENDIMENTO_NFE_CATALOGO WHERE CODI_EMP = " + Convert.ToString(iiCodiEmp) + " AND SEQUENCIAL = 0 AND TIPO = " + Convert.ToString(aiTipo) + " AND CHAVE = '" + escapaValorSQL(asChave) + "' AND EMISSAO = '" + adtDataEmissao.ToString("yyyy-MM-dd") + "' AND ORIGEM_XML = " + Convert.ToString(4) + "";
        }

        /// <summary>
        /// Shared filter for the current company and note type. It excludes situation 3, so
        /// cancellation rows are only reached through montaFiltroCancelamentoCatalogo.
        /// </summary>
        private String montaFiltroCatalogo(String asChave)
        {
            return "WHERE CHAVE_NOTA = '" + escapaValorSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + escapaValorSQL(isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(iiTipoNota) + " AND SITUACAO_NOTA <> " + Convert.ToString(3);
        }

        private String montaFiltroCancelamentoCatalogo(String asChave)
        {
            return "WHERE CHAVE_NOTA = '" + escapaValorSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + escapaValorSQL(isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(iiTipoNota) + " AND SITUACAO_NOTA = " + Convert.ToString(3);
        }

        /// <summary>
        /// Matches only an authorised, fully downloaded row (realizar download 'N', manifestation
        /// 4, not cancelled). Cancellation inserts require this row first.
        /// </summary>
        private String montaFiltroCatalogoProcNFe(String asChave)
        {
            return "WHERE CHAVE_NOTA = '" + escapaValorSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + escapaValorSQL(isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(iiTipoNota) + " AND REALIZAR_DOWNLOAD = 'N' AND SITUACAO_MANIFESTACAO = " + Convert.ToString(4) + " AND SITUACAO_NOTA <> " + Convert.ToString(3);
        }

        /// <summary>
        /// Matches rows that are still waiting to be sent, in situation 1, and whose manifestation
        /// state is not -7. This is the row the cancellation fallback marks with state 6.
        /// </summary>
        private String montaFiltroCatalogoResNFe(String asChave)
        {
            return "WHERE CHAVE_NOTA = '" + escapaValorSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + escapaValorSQL(isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(iiTipoNota) + " AND ENVIOU_BOXE = 'N' AND SITUACAO_NOTA = " + Convert.ToString(1) + " AND SITUACAO_MANIFESTACAO <> " + Convert.ToString(-7);
        }

        /// <summary>
        /// Prefixes a log message with a label chosen by the note model and passes it to the
        /// communication log.
        /// </summary>
        private void adicionaComunicacao(String asMensagem)
        {
            String lsMensagemFinal = "";
            switch (iiModeloNota)
            {
                case 1:
                {
                    lsMensagemFinal = "NF-e:";
                    break;
                }
                case 2:
                {
                    lsMensagemFinal = "CT-e:";
                    break;
                }
                case 3:
                {
                    lsMensagemFinal = "NFS-e:";
                    break;
                }
                case 4:
                {
                    lsMensagemFinal = "NFC-e:";
                    break;
                }
                default:
                {
                    break;
                }
            }
            // Every "%s" is replaced. For model 4, "%s Baixado..." becomes "NFC-e: Baixado...". An
            // unknown model leaves an empty label and the leading space.
            icComunicacao.adicionaComunicacao(asMensagem.Replace("%s", lsMensagemFinal));
        }
    }
}
