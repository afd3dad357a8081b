/*
 * Records fiscal documents that the tax web service returns into a catalogue table, one row per
 * document key, company CNPJ and note type. Callers first fix the company, note type and model
 * with setDadosImportacao, because every filter and insert reads those fields. Each insert method
 * parses the XML, looks up the existing row with a WHERE clause built by one of the filter
 * helpers, and then creates or updates that row. insereXMLCatalogo then sets the download status,
 * keeps the XML bytes when the document qualifies, and saves again. In office mode, each stored
 * XML is also copied into the service-desk catalogue and XML tables.
 */
using System;
using System.Xml;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class CatalogoCW
    {
        /// <summary>
        /// Import context for the current company, filled by setDadosImportacao and read by the SQL
        /// filter builders and the insert methods. iiTipoNota can also be changed internally when
        /// an incoming NF-e turns out to be a third-party outgoing one.
        /// </summary>
        private string isCNPJConsulta;
        private string isCNPJEmpresa;
        private string isCNPJCertificado;
        private int iiTipoNota;
        private int iiCodiEmp;
        private int iiTipoInscricao;
        private int iiModeloNota;
        /// <summary>
        /// Data access for the catalogue and service-desk tables; it is built on the same
        /// connection as the error and communication helpers.
        /// </summary>
        private BancoComunicadorWeb.ControleBancoCW iControleBanco;
        private ErrosCW icErros;
        private ComunicacaoCW icComunicacao;
        /// <summary>
        /// Chooses the retry limit for failures 999 and 296: 29 earlier attempts when true, 2 when
        /// false. Nothing in this class sets it to true.
        /// </summary>
        private bool ibCertificadoA3 = false;
        private UtilsThreadCW icUtils;

        /// <summary>
        /// All three database-backed helpers get the same connection, so their writes go through
        /// one connection.
        /// </summary>
        public CatalogoCW(ConexoesDBODBC.ConexaoBanco aConexao)
        {
            this.iControleBanco = new BancoComunicadorWeb.ControleBancoCW(aConexao);
            this.icErros = new ErrosCW(aConexao);
            this.icComunicacao = new ComunicacaoCW(aConexao);
            this.icUtils = new UtilsThreadCW();
        }

        /// <summary>
        /// Stores a summary (resNFe) only if no row with this key, company and type exists yet,
        /// apart from cancelled rows, so repeated summaries for one key are ignored. The row starts
        /// without XML and with realizarDownload "N". Failures are logged, not thrown.
        /// </summary>
        public void insereResNFeCatalogo(XmlDocument aXMLNota, decimal adNSUNota)
        {
            try
            {
                BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogo = new BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo();

                // Takes the key from the first matching tag. If the tag is missing, the index
                // throws, and the catch only logs the error.
                string lsChave = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CHAVE)[0].InnerText;

                if (!this.iControleBanco.isExist(this.montaSQLCatalogo(lsChave), BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
                {
                    ldadosCatalogo.catalogo = 0L;
                    ldadosCatalogo.chaveNota = lsChave;
                    ldadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_DATA_EMISSAO)[0].InnerText);
                    ldadosCatalogo.cnpjEmitente = this.icUtils.getInscricaoEmitente(aXMLNota, this.iiModeloNota);
                    ldadosCatalogo.cnpjDestinatario = this.isCNPJEmpresa;
                    ldadosCatalogo.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_DH_RECEBIMENTO)[0].InnerText);

                    // A summary that reports the cancelled situation is stored as authorized, and
                    // any other value is stored as read. The row therefore stays visible to the
                    // catalogue filters, which leave out rows in the cancelled situation.
                    if (Convert.ToInt32(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_SITUACAO_NOTA)[0].InnerText) == ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA)
                        ldadosCatalogo.situacaoNota = ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_USO_AUTORIZADO;
                    else
                        ldadosCatalogo.situacaoNota = Convert.ToInt32(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_SITUACAO_NOTA)[0].InnerText);

                    ldadosCatalogo.situacaoManifestacao = 5;
                    ldadosCatalogo.realizarDownload = "N";

                    ldadosCatalogo.enviouBoxe = "N";
                    ldadosCatalogo.motivoBoxe = "Aguardando envio.";

                    ldadosCatalogo.tipoNota = this.iiTipoNota;
                    ldadosCatalogo.nsuNota = adNSUNota;
                    ldadosCatalogo.modeloNota = this.iiModeloNota;

                    this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadosCatalogo);
                }
            }
            catch (Exception lexception)
            {
                ControleLog.inserirLogException("Erro durante execução do método insereResNFeCatalogo(): " + lexception.Message);
            }
        }

        /// <summary>
        /// Handles a full NF-e (procNFe). An existing row is updated with the new NSU and the XML.
        /// A missing row is first saved with manifestation situation 4 and then passed to
        /// insereXMLCatalogo, which saves it a second time. abRoteador is passed on so that
        /// outgoing processing keeps the XML.
        /// </summary>
        public void insereProcNFeCatalogo(XmlDocument aXMLNota, decimal adNSUNota, bool abRoteador = false)
        {
            try
            {
                string lsChave = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_DOWNLOAD_NFE_CHAVE)[0].InnerText;

                BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogo =
                    this.iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(this.montaFiltroCatalogo(lsChave));

                if (ldadosCatalogo != null)
                {
                    // For outgoing notes (type 2), a full document is applied only when its NSU is
                    // higher than the stored one. Stored 120 with incoming 118 is skipped; stored
                    // 120 with incoming 125 is applied. Incoming notes are always applied.
                    if (this.iiTipoNota == 2)
                    {
                        if (ldadosCatalogo.nsuNota < adNSUNota)
                        {
                            ldadosCatalogo.nsuNota = adNSUNota;

                            this.insereXMLCatalogo(aXMLNota, ldadosCatalogo, abRoteador);
                        }
                    }
                    else
                    {
                        ldadosCatalogo.nsuNota = adNSUNota;

                        this.insereXMLCatalogo(aXMLNota, ldadosCatalogo, abRoteador);
                    }
                }
                else
                {
                    ldadosCatalogo = new BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo();

                    ldadosCatalogo.catalogo = 0L;
                    ldadosCatalogo.chaveNota = lsChave;
                    ldadosCatalogo.cnpjEmitente = this.icUtils.getInscricaoEmitente(aXMLNota, this.iiModeloNota);
                    ldadosCatalogo.cnpjDestinatario = this.isCNPJEmpresa;
                    // The dates come from the same tags used for summaries, read from the full
                    // document.
                    ldadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_DATA_EMISSAO)[0].InnerText);
                    ldadosCatalogo.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_DH_RECEBIMENTO)[0].InnerText);

                    ldadosCatalogo.situacaoNota = ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_USO_AUTORIZADO;
                    ldadosCatalogo.situacaoManifestacao = 4;
                    ldadosCatalogo.tipoNota = this.iiTipoNota;

                    ldadosCatalogo.enviouBoxe = "N";
                    ldadosCatalogo.motivoBoxe = "Aguardando envio.";
                    ldadosCatalogo.realizarDownload = "N";

                    ldadosCatalogo.nsuNota = adNSUNota;
                    ldadosCatalogo.modeloNota = this.iiModeloNota;

                    this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadosCatalogo);

                    this.insereXMLCatalogo(aXMLNota, ldadosCatalogo, abRoteador);
                }
            }
            catch (Exception lexception)
            {
                ControleLog.inserirLogException("Erro durante execução do método insereProcNFeCatalogo(): " + lexception.Message);
            }
        }

        /// <summary>
        /// Same flow as insereProcNFeCatalogo for a CT-e. It has no note-type branch, so an
        /// existing row is updated only when the incoming NSU is higher. The key is read through
        /// the cteProc/protCTe/infProt/chCTe path, so a document without that structure throws a
        /// NullReferenceException, which is logged.
        /// </summary>
        public void insereProcCTeCatalogo(XmlDocument aXMLNota, decimal adNSUNota, bool abRoteador = false)
        {
            try
            {
                string lsChave = aXMLNota["cteProc"]["protCTe"]["infProt"]["chCTe"].InnerText;

                BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogo =
                    this.iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(this.montaFiltroCatalogo(lsChave));

                if (ldadosCatalogo != null)
                {
                    if (ldadosCatalogo.nsuNota < adNSUNota)
                    {
                        ldadosCatalogo.nsuNota = adNSUNota;

                        this.insereXMLCatalogo(aXMLNota, ldadosCatalogo, abRoteador);
                    }
                }
                else
                {
                    ldadosCatalogo = new BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo();

                    ldadosCatalogo.catalogo = 0L;
                    ldadosCatalogo.chaveNota = lsChave;
                    ldadosCatalogo.cnpjEmitente = this.icUtils.getInscricaoEmitente(aXMLNota, this.iiModeloNota);
                    ldadosCatalogo.cnpjDestinatario = this.isCNPJEmpresa;
                    // The CT-e dates are read from the first dhEmi and dhRecbto elements anywhere
                    // in the document.
                    ldadosCatalogo.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhEmi")[0].InnerText);
                    ldadosCatalogo.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName("dhRecbto")[0].InnerText);

                    ldadosCatalogo.situacaoNota = ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_USO_AUTORIZADO;
                    ldadosCatalogo.situacaoManifestacao = 4;
                    ldadosCatalogo.tipoNota = this.iiTipoNota;

                    ldadosCatalogo.enviouBoxe = "N";
                    ldadosCatalogo.motivoBoxe = "Aguardando envio.";
                    ldadosCatalogo.realizarDownload = "N";

                    ldadosCatalogo.nsuNota = adNSUNota;
                    ldadosCatalogo.modeloNota = this.iiModeloNota;

                    this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadosCatalogo);

                    this.insereXMLCatalogo(aXMLNota, ldadosCatalogo, abRoteador);
                }
            }
            catch (Exception lexception)
            {
                ControleLog.inserirLogException("Erro durante execução do método insereProcCTeCatalogo(): " + lexception.Message);
            }
        }

        /// <summary>
        /// Returns true only when a new cancellation row was saved. It returns false when the save
        /// fails, when the other branch runs, or when an exception is logged.
        /// </summary>
        public bool insereCancelamentoCatalogo(XmlDocument aXMLNota, decimal adNSUNota)
        {
            bool lbRetorno = false;

            try
            {
                // The key is read through the helper by model, because cancellation events are
                // laid out differently from procNFe and cteProc documents.
                string lsChave = this.icUtils.getChaveDocumento(aXMLNota, this.iiModeloNota);

                BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogoCancelamento =
                    this.iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(this.montaFiltroCancelamentoCatalogo(lsChave));

                BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogoProcNFe =
                    this.iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(this.montaFiltroCatalogoProcNFe(lsChave));

                // A cancellation row is added only when none exists yet and a row holding the full
                // document does. The ProcNFe filter matches rows whose XML is stored and not yet
                // sent, or already sent and cleared.
                if (ldadosCatalogoCancelamento == null && ldadosCatalogoProcNFe != null)
                {
                    BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogoInsertCanc = new BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo();

                    ldadosCatalogoInsertCanc.chaveNota = lsChave;
                    // The extra argument 3 is passed to the emitter lookup only for the
                    // cancellation event.
                    ldadosCatalogoInsertCanc.cnpjEmitente = this.icUtils.getInscricaoEmitente(aXMLNota, this.iiModeloNota, 3);
                    ldadosCatalogoInsertCanc.cnpjDestinatario = this.isCNPJEmpresa;
                    ldadosCatalogoInsertCanc.situacaoNota = ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA;
                    // Cancellation rows start with manifestation situation -4, the same value
                    // defineSituacaoManifestacao gives for cstat 650.
                    ldadosCatalogoInsertCanc.situacaoManifestacao = -4;
                    ldadosCatalogoInsertCanc.dataEmissao = Convert.ToDateTime(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_DH_EVENTO)[0].InnerText);
                    ldadosCatalogoInsertCanc.dataHoraRecebimento = Convert.ToDateTime(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_DT_REG_EVENTO)[0].InnerText);
                    ldadosCatalogoInsertCanc.dataDownload = DateTime.Now;
                    ldadosCatalogoInsertCanc.tipoNota = this.iiTipoNota;

                    ldadosCatalogoInsertCanc.enviouBoxe = "N";
                    ldadosCatalogoInsertCanc.motivoBoxe = "Aguardando envio.";

                    ldadosCatalogoInsertCanc.realizarDownload = "N";

                    ldadosCatalogoInsertCanc.cstatManifesto = Convert.ToInt32(aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CSTAT)[0].InnerText);
                    ldadosCatalogoInsertCanc.xMotivoManifesto = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_XMOTIVO)[0].InnerText;
                    // The download fields are set to the same 140 status and text used for a
                    // normal XML download, because the event XML is stored right here.
                    ldadosCatalogoInsertCanc.cstatDownload = 140;
                    ldadosCatalogoInsertCanc.xMotivoDownload = "XML disponibilizado na consulta";

                    ldadosCatalogoInsertCanc.modeloNota = this.iiModeloNota;
                    ldadosCatalogoInsertCanc.nsuNota = adNSUNota;

                    // The whole event document is kept as UTF-8 bytes and reused for the office
                    // copy below.
                    byte[] lobXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);

                    ldadosCatalogoInsertCanc.xmlNota = lobXML;

                    this.adicionaComunicacao("%s Inserindo Evento de Cancelamento para a nota com chave " + this.icUtils.formatarChaveNFe(lsChave) + " para a empresa " + this.icUtils.getInscricaoComMascara(ldadosCatalogoInsertCanc.cnpjDestinatario));

                    if (!this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadosCatalogoInsertCanc))
                        return false;

                    lbRetorno = true;

                    // The office copy is made only after the cancellation row was saved. It is
                    // filed with type 3, not the current note type.
                    if (global::Servico.DadosAplicacao.ibEscritorio)
                    {
                        this.insereNotaCatalogoAtendimento(lobXML, ldadosCatalogoInsertCanc.dataEmissao, lsChave, 3);
                    }
                }
                else
                {
                    // When no full document is stored, or a cancellation already exists, only a
                    // summary-only authorized row, other than one in situation -7, is marked with
                    // manifestation situation 6. Nothing is inserted, and the method returns
                    // false.
                    BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadoscatalogoUpdateNotaCanc =
                        this.iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(this.montaFiltroCatalogoResNFe(lsChave));

                    if (ldadoscatalogoUpdateNotaCanc != null)
                    {
                        ldadoscatalogoUpdateNotaCanc.situacaoManifestacao = 6;
                        this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadoscatalogoUpdateNotaCanc);
                    }
                }
            }
            catch (Exception lexception)
            {
                ControleLog.inserirLogException("Erro durante execução do método insereCancelamentoCatalogo(): " + lexception.Message);
                lbRetorno = false;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Dispatches by the current note type: 1 goes to the incoming path, 2 to the outgoing
        /// path, and any other value does nothing.
        /// </summary>
        private void insereXMLCatalogo(XmlDocument aXMLNota, BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo, bool abRoteador = false)
        {
            switch (this.iiTipoNota)
            {
                case 1: this.insereXMLCatalogoEntradas(aXMLNota, aDadosCatalogo); break;
                case 2: this.insereXMLCatalogoSaidas(aXMLNota, aDadosCatalogo, false, abRoteador); break;
            }
        }

        /// <summary>
        /// Finishes an incoming-note row. It works out the download status, detects third-party
        /// outgoing notes, keeps the XML only when the consulted registration is the recipient, and
        /// runs retry counting for failure codes.
        /// </summary>
        private void insereXMLCatalogoEntradas(XmlDocument aXMLNota, BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo)
        {
            byte[] lobXML = null;
            int liDownload = 0;
            string lsDownload = "";
            string lsInscricao = "";
            string lsInscricaoDestinatarioConsulta = "";
            string lsChave = "";
            int liTipoNota = 0;
            bool lbTentativas = false;

            DateTime ldtDataEmissao;

            // A status written in the INI file overrides the real result. Without one, the status
            // is 140 with its standard text. 999 and 296 get fixed texts, and other values are
            // labelled as defined in the registry.
            if (ControleINI.getRegistroErroNotaDownload(ref liDownload))
            {
                switch (liDownload)
                {
                    case 999: lsDownload = "Erro não catalogado"; break;
                    case 296: lsDownload = "Certificado Assinatura erro no acesso a LCR"; break;
                    default: lsDownload = "Definiu erro no registro: " + Convert.ToString(liDownload); break;
                }
            }
            else
            {
                liDownload = 140;
                lsDownload = "XML disponibilizado na consulta";
            }

            aDadosCatalogo.cstatDownload = liDownload;
            aDadosCatalogo.xMotivoDownload = lsDownload;
            aDadosCatalogo.dataDownload = DateTime.Now;

            ldtDataEmissao = aDadosCatalogo.dataEmissao;
            lsChave = aDadosCatalogo.chaveNota;
            lsInscricao = this.icUtils.getInscricaoDestinatario(aXMLNota, this.iiModeloNota);

            // Registration types 3 and 6 compare against the consulted CNPJ; other types compare
            // against the row's recipient CNPJ.
            if (this.iiTipoInscricao == 3 || this.iiTipoInscricao == 6)
            {
                lsInscricaoDestinatarioConsulta = this.isCNPJConsulta;
            }
            else
            {
                lsInscricaoDestinatarioConsulta = aDadosCatalogo.cnpjDestinatario;
            }

            liTipoNota = this.icUtils.getTipoNotaXML(aXMLNota, this.iiModeloNota);

            // Only for NF-e (model 1). When the helper reports an outgoing note issued by a third
            // party, the summary row is deleted while iiTipoNota is still 1, so the delete filter
            // matches TIPO_NOTA = 1. The type then switches to 2 and the row is finished as
            // outgoing with abDevolucao true, which keeps the XML. The field stays 2 for later
            // calls until setDadosImportacao runs again.
            if (this.iiModeloNota == 1)
            {
                if (this.icUtils.isSaidaEmissaoTerceiro(liTipoNota, aDadosCatalogo.cnpjEmitente, lsInscricao, lsInscricaoDestinatarioConsulta) == true)
                {
                    this.excluiResNFeCatalogo(lsChave);
                    this.iiTipoNota = 2;
                    aDadosCatalogo.tipoNota = this.iiTipoNota;

                    this.insereXMLCatalogoSaidas(aXMLNota, aDadosCatalogo, true, false);

                    return;
                }
            }

            // 140 and 139 count as downloaded; every other code logs the reason as a communication
            // message.
            if (liDownload == 140 || liDownload == 139)
            {
                this.adicionaComunicacao("%s Baixado nota com a chave " + this.icUtils.formatarChaveNFe(aDadosCatalogo.chaveNota) + " para a empresa " + this.icUtils.getInscricaoComMascara(aDadosCatalogo.cnpjDestinatario) + ".");
            }
            else
            {
                this.adicionaComunicacao("%s Nota " + this.icUtils.formatarChaveNFe(aDadosCatalogo.chaveNota) + " não baixada pelo motivo " + Convert.ToString(liDownload) + " - " + lsDownload + ".");
            }

            switch (liDownload)
            {
                case 140:
                case 139:
                    {
                        aDadosCatalogo.realizarDownload = "N";

                        // The XML is stored, with situation 4, only when the consulted
                        // registration is the recipient. Otherwise the row gets -7 and no XML, and
                        // the office copy below is skipped because lobXML stays null.
                        if (this.icUtils.isDestinatario(liTipoNota, lsInscricao, lsInscricaoDestinatarioConsulta) == true)
                        {
                            aDadosCatalogo.situacaoManifestacao = 4;

                            lobXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);

                            aDadosCatalogo.xmlNota = lobXML;
                        }
                        else
                        {
                            aDadosCatalogo.situacaoManifestacao = -7;
                        }

                        this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);

                        if (global::Servico.DadosAplicacao.ibEscritorio && lobXML != null && lobXML.Length > 0)
                        {
                            this.insereNotaCatalogoAtendimento(lobXML, ldtDataEmissao, lsChave, this.iiTipoNota);
                        }

                        break;
                    }

                case 999:
                    {
                        // The attempt counter is checked before it is incremented. With the limit
                        // of 2, the first failure (count 0) and the second (count 1) set
                        // realizarDownload "S" to retry. The third failure (count 2) stops
                        // retrying with situation -3, and the stored count becomes 3.
                        if (this.ibCertificadoA3 == true)
                        {
                            lbTentativas = Convert.ToInt32(aDadosCatalogo.quantidadeTentativasManifestacao) >= 29;
                        }
                        else
                        {
                            lbTentativas = Convert.ToInt32(aDadosCatalogo.quantidadeTentativasManifestacao) >= 2;
                        }

                        if (lbTentativas == true)
                        {
                            aDadosCatalogo.realizarDownload = "N";
                            aDadosCatalogo.situacaoManifestacao = -3;
                        }
                        else
                        {
                            aDadosCatalogo.realizarDownload = "S";
                        }

                        aDadosCatalogo.quantidadeTentativasManifestacao++;
                        this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                        break;
                    }

                case 296:
                    {
                        aDadosCatalogo.realizarDownload = "N";

                        if (this.ibCertificadoA3 == true)
                        {
                            lbTentativas = Convert.ToInt32(aDadosCatalogo.quantidadeTentativasManifestacao) >= 29;
                        }
                        else
                        {
                            lbTentativas = Convert.ToInt32(aDadosCatalogo.quantidadeTentativasManifestacao) >= 2;
                        }

                        if (lbTentativas == true)
                        {
                            aDadosCatalogo.realizarDownload = "N";
                            aDadosCatalogo.situacaoManifestacao = -3;
                        }
                        else
                        {
                            aDadosCatalogo.realizarDownload = "S";
                        }

                        aDadosCatalogo.quantidadeTentativasManifestacao++;
                        this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                        break;
                    }

                // Codes 633 and 632 stop downloading, with situations -5 and -6 respectively.
                case 633:
                    {
                        aDadosCatalogo.realizarDownload = "N";
                        aDadosCatalogo.situacaoManifestacao = -5;

                        this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                        break;
                    }

                case 632:
                    {
                        aDadosCatalogo.realizarDownload = "N";
                        aDadosCatalogo.situacaoManifestacao = -6;

                        this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                        break;
                    }

                // Any other code keeps the row queued for download and records a per-note error
                // with the code and its text.
                default:
                    {
                        aDadosCatalogo.realizarDownload = "S";
                        this.icErros.insereErrosNotas(aDadosCatalogo.cnpjDestinatario, aDadosCatalogo.chaveNota, liDownload, lsDownload);
                        this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);
                        break;
                    }
            }
        }

        /// <summary>
        /// Finishes an outgoing-note row. It always logs the note as downloaded, and when the
        /// registry supplied the status, the text stays empty. The row is never queued for another
        /// download.
        /// </summary>
        private void insereXMLCatalogoSaidas(XmlDocument aXMLNota, BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo, bool abDevolucao = false, bool abRoteador = false)
        {
            byte[] lobXML = null;
            int liDownload = 0;
            string lsDownload = "";
            int liTipoNota = 0;

            if (!ControleINI.getRegistroErroNotaDownload(ref liDownload))
            {
                liDownload = 140;
                lsDownload = "XML disponibilizado na consulta";
            }

            aDadosCatalogo.cstatDownload = liDownload;
            aDadosCatalogo.xMotivoDownload = lsDownload;
            aDadosCatalogo.dataDownload = DateTime.Now;
            aDadosCatalogo.realizarDownload = "N";

            DateTime ldtDataEmissao = aDadosCatalogo.dataEmissao;
            string lsChave = aDadosCatalogo.chaveNota;

            this.adicionaComunicacao("%s Baixado nota com a chave " + this.icUtils.formatarChaveNFe(lsChave) + " para a empresa " + this.icUtils.getInscricaoComMascara(aDadosCatalogo.cnpjDestinatario) + ".");

            liTipoNota = this.icUtils.getTipoNotaXML(aXMLNota, this.iiModeloNota);

            // The XML is kept, with situation 4, when the note is authorized for the consulted
            // CNPJ and the certificate CNPJ is its emitter, or when the call is a devolution or
            // comes through the router. Otherwise the row gets -8 without XML.
            if ((this.icUtils.isAutorizadoNotaSaida(aXMLNota, this.isCNPJConsulta) == true &&
                this.icUtils.isEmitente(liTipoNota, aDadosCatalogo.cnpjEmitente, this.isCNPJCertificado) == true) ||
                abDevolucao == true || abRoteador)
            {
                aDadosCatalogo.situacaoManifestacao = 4;

                lobXML = System.Text.Encoding.UTF8.GetBytes(aXMLNota.InnerXml);

                aDadosCatalogo.xmlNota = lobXML;
            }
            else
            {
                aDadosCatalogo.situacaoManifestacao = -8;
            }

            this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(aDadosCatalogo);

            if (global::Servico.DadosAplicacao.ibEscritorio && lobXML != null && lobXML.Length > 0)
            {
                this.insereNotaCatalogoAtendimento(lobXML, ldtDataEmissao, lsChave, this.iiTipoNota);
            }
        }

        /// <summary>
        /// Copies an XML into the service-desk catalogue once per company, key, type, emission
        /// date, sequence 0 and origin 4. The catalogue row must be saved first, so that the second
        /// query can read back its I_CATALOGO and link the XML row to it.
        /// </summary>
        private void insereNotaCatalogoAtendimento(byte[] abyXML, DateTime adtDataEmissao, string asChave, int aiTipo)
        {
            BancoComunicadorWeb.DadosEFAtendimentoNFECatalogo ldadosCatalogoAtendimento = new BancoComunicadorWeb.DadosEFAtendimentoNFECatalogo();

            if (!this.iControleBanco.isExist(this.montaSQLCatalogoAtendimento(asChave, adtDataEmissao, aiTipo), "EFATENDIMENTO_NFE_CATALOGO"))
            {
                ldadosCatalogoAtendimento.codiEmp = this.iiCodiEmp;
                ldadosCatalogoAtendimento.sequencial = 0;
                ldadosCatalogoAtendimento.tipo = aiTipo;
                ldadosCatalogoAtendimento.emissao = adtDataEmissao;
                ldadosCatalogoAtendimento.baixado = 1;
                ldadosCatalogoAtendimento.importada = 0;
                ldadosCatalogoAtendimento.chave = asChave;
                ldadosCatalogoAtendimento.dataBaixado = DateTime.Now;
                ldadosCatalogoAtendimento.origemXML = 4;
                ldadosCatalogoAtendimento.XMLexcluido = 0;
                ldadosCatalogoAtendimento.tipoNota = this.iiModeloNota;

                this.iControleBanco.salvarDadosEFAtendimentoNFECatalogo(ldadosCatalogoAtendimento);

                // Takes the first column of the first returned row; an empty result throws here.
                int liCatalogo = Convert.ToInt32(this.iControleBanco.executeQuery(this.montaSQLSequencialAtendimento(asChave, adtDataEmissao, aiTipo), "EFATENDIMENTO_NFE_CATALOGO").Rows[0][0]);

                this.insereXMLCatalogoAtendimento(abyXML, liCatalogo);
            }
        }

        private void insereXMLCatalogoAtendimento(byte[] abyXML, int aiCatalogo)
        {
            BancoComunicadorWeb.DadosEFAtendimentoNFEXML ldadosXMLCatalogoAtendimento = new BancoComunicadorWeb.DadosEFAtendimentoNFEXML();

            ldadosXMLCatalogoAtendimento.conteudoXML = abyXML;
            ldadosXMLCatalogoAtendimento.catalogo = aiCatalogo;

            this.iControleBanco.salvarDadosEFAtendimentoNFEXML(ldadosXMLCatalogoAtendimento);
        }

        /// <summary>
        /// Applies a manifestation response to its catalogue row. It returns true only when the row
        /// exists, its catalogo is positive, and its download status is neither 140 nor 139. It is
        /// not wrapped in try, so parse and database errors reach the caller.
        /// </summary>
        public bool insereManifestacaoCatalogo(XmlNode axmlNode, ref int aiSituacaoManifestacao, ref string asChave, ref int aiTentativaNotaNaoManifestada)
        {
            // Reset on every call. Only cstat 633, 650 and 575 add one in
            // defineSituacaoManifestacao, so the caller receives 0 or 1.
            aiTentativaNotaNaoManifestada = 0;

            // The event result node's inner XML is parsed as a separate document before the key
            // and status are read.
            XmlDocument lxml = this.icUtils.ConvertStringToXMLDocument(axmlNode[ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_ENVIO_EVENTO].InnerXml);

            string lsChaveEvento = lxml.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_DOWNLOAD_NFE_CHAVE)[0].InnerText;

            string lsMotivo = "";
            int liMotivo = 0;

            BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogo = this.iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(this.montaFiltroCatalogo(lsChaveEvento));

            if (ldadosCatalogo != null)
            {
                if (ldadosCatalogo.catalogo > 0 && ldadosCatalogo.cstatDownload != 140 && ldadosCatalogo.cstatDownload != 139)
                {
                    // As with downloads, a code written in the INI file replaces the cstat and
                    // xMotivo returned by the service.
                    if (ControleINI.getRegistroErroNotaManifestacao(ref liMotivo))
                    {
                        switch (liMotivo)
                        {
                            case 999: lsMotivo = "Erro não catalogado"; break;
                            case 296: lsMotivo = "Certificado Assinatura erro no acesso a LCR"; break;
                            default: lsMotivo = "Definiu erro no registro: " + Convert.ToString(liMotivo); break;
                        }
                    }
                    else
                    {
                        liMotivo = Convert.ToInt32(lxml.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_ENVIO_EVENTO_INFORMACOES_CSTAT)[0].InnerText);
                        lsMotivo = lxml.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_ENVIO_EVENTO_INFORMACOES_XMOTIVO)[0].InnerText;
                    }
                    
                    ldadosCatalogo.cstatManifesto = liMotivo;
                    ldadosCatalogo.xMotivoManifesto = lsMotivo;

                    this.defineSituacaoManifestacao(ldadosCatalogo, ref aiTentativaNotaNaoManifestada);

                    // After the situation is set, statuses 135, 573 and 655 also queue the XML
                    // download.
                    if (liMotivo == 135 || liMotivo == 573 || liMotivo == 655)
                    {
                        ldadosCatalogo.realizarDownload = "S";
                    }

                    aiSituacaoManifestacao = ldadosCatalogo.situacaoManifestacao;
                    asChave = ldadosCatalogo.chaveNota;

                    this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadosCatalogo);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Deletes by the same filter as the lookups, so it removes the row for the current company
        /// and note type, leaving out rows in the cancelled situation.
        /// </summary>
        private void excluiResNFeCatalogo(string asChave)
        {
            this.iControleBanco.iConexao.executaSQL("DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO " + this.montaFiltroCatalogo(asChave));
        }

        /// <summary>
        /// Marks a row that is not yet downloaded with the fixed status 650 and situation 6. This
        /// is set directly, without defineSituacaoManifestacao, which would map 650 to -4. It
        /// returns false when no eligible row exists.
        /// </summary>
        public bool insereCancelamentoDownloadCatalogo(string asChave)
        {
            string lsMotivo = "";
            int liMotivo = 0;

            BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo ldadosCatalogo = this.iControleBanco.getDadosGEConsultaWebServiceBelmeLioCatalogo(this.montaFiltroCatalogo(asChave));

            if (ldadosCatalogo != null)
            {
                if (ldadosCatalogo.catalogo > 0 && ldadosCatalogo.cstatDownload != 140 && ldadosCatalogo.cstatDownload != 139)
                {
                    liMotivo = 650;
                    lsMotivo = "Evento de 'Ciência da Operação' para NF-e Cancelada ou Denegada";

                    ldadosCatalogo.cstatManifesto = liMotivo;
                    ldadosCatalogo.xMotivoManifesto = lsMotivo;
                    ldadosCatalogo.situacaoManifestacao = 6;

                    this.iControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(ldadosCatalogo);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps the manifestation cstat to a situation code, and for some codes also logs errors or
        /// counts the note as not manifested through the ref counter. Codes without a case get -2
        /// and a per-note error entry.
        /// </summary>
        private void defineSituacaoManifestacao(BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo aDadosCatalogo, ref int aiTentativaNotaNaoManifestada)
        {
            int liTentativas = 0;
            bool lbTentativas = false;

            switch (aDadosCatalogo.cstatManifesto)
            {
                case 135: aDadosCatalogo.situacaoManifestacao = 4; break;
                case 573:
                case 655: aDadosCatalogo.situacaoManifestacao = -1; break;
                // 578 sets the situation back to 0 and records a company-level communication error
                // (code -11) about the computer clock being ahead of the tax authority's.
                case 578: aDadosCatalogo.situacaoManifestacao = 0;
                    this.icErros.insereErrosComunicacao(this.isCNPJEmpresa, -11, "Horário do computador está superior ao horário da Receita Federal. Deverá ajustar conforme horário atual.");
                    break;
                case 296:
                case 999:
                    {
                        // The same check-then-increment rule as for downloads: with the limit of
                        // 2, counts 0 and 1 give 0, and count 2 gives -3. The counter is saved by
                        // the caller.
                        liTentativas = Convert.ToInt32(aDadosCatalogo.quantidadeTentativasManifestacao);

                        if (this.ibCertificadoA3 == true)
                        {
                            lbTentativas = Convert.ToInt32(liTentativas) >= 29;
                        }
                        else
                        {
                            lbTentativas = Convert.ToInt32(liTentativas) >= 2;
                        }

                        if (lbTentativas == true)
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
                case 633:
                    {
                        aiTentativaNotaNaoManifestada = aiTentativaNotaNaoManifestada + 1;
                        aDadosCatalogo.situacaoManifestacao = -2;
                        break;
                    }
                case 650:
                    {
                        aiTentativaNotaNaoManifestada = aiTentativaNotaNaoManifestada + 1;
                        aDadosCatalogo.situacaoManifestacao = -4;
                        break;
                    }
                case 632: aDadosCatalogo.situacaoManifestacao = -6; break;
                case 575:
                    {
                        aiTentativaNotaNaoManifestada = aiTentativaNotaNaoManifestada + 1;
                        aDadosCatalogo.situacaoManifestacao = -7;
                        break;
                    }
                case 596: aDadosCatalogo.situacaoManifestacao = -9; break;
                default: aDadosCatalogo.situacaoManifestacao = -2;
                    this.icErros.insereErrosNotas(this.isCNPJEmpresa, aDadosCatalogo.chaveNota, aDadosCatalogo.cstatManifesto, aDadosCatalogo.xMotivoManifesto);
                    break;
            }
        }

        /// <summary>
        /// Must run before the insert methods, because the filters read the company CNPJ and the
        /// note type. Omitted optional arguments reset the registration type to 0 and the
        /// certificate CNPJ to an empty string.
        /// </summary>
        public void setDadosImportacao(string asCNPJConsulta, string asCNPJEmpresa, int aiTipoNota, int aiCodiEmp, int aiModeloNota, int aiTipoInscricao = 0, string asCNPJCertificado = "")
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
        /// COUNT query for isExist, with the same conditions as montaFiltroCatalogo.
        /// </summary>
        private string montaSQLCatalogo(string asChave)
        {
            string lsSQL = "SELECT COUNT(I_CATALOGO) FROM BETHADBA." + BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela +
                            " WHERE CHAVE_NOTA = '" + this.formataTextoSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + this.formataTextoSQL(this.isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(this.iiTipoNota) +
                            " AND SITUACAO_NOTA <> " + Convert.ToString(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA);

            return lsSQL;
        }

        private string montaSQLMax()
        {
            string lsSQL = "SELECT COALESCE(MAX(I_CATALOGO), 0) FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO WHERE CODI_EMP = " + Convert.ToString(this.iiCodiEmp);

            return lsSQL;
        }

        /// <summary>
        /// Emission is compared as a yyyy-MM-dd date, so the time of day is ignored. Sequence 0 and
        /// origin 4 match the values written by insereNotaCatalogoAtendimento.
        /// </summary>
        private string montaSQLCatalogoAtendimento(string asChave, DateTime adtDataEmissao, int aiTipo)
        {
            string lsSQL = "SELECT COUNT(I_CATALOGO) FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO WHERE CODI_EMP = " + Convert.ToString(this.iiCodiEmp) +
                           " AND SEQUENCIAL = 0 AND TIPO = " + Convert.ToString(aiTipo) + " AND CHAVE = '" + this.formataTextoSQL(asChave) + "' AND EMISSAO = '" +
                           adtDataEmissao.ToString("yyyy-MM-dd") + "' AND ORIGEM_XML = " + Convert.ToString(4);

            return lsSQL;
        }

        /// <summary>
        /// Same conditions as montaSQLCatalogoAtendimento, returning I_CATALOGO so the XML row can
        /// be linked to it.
        /// </summary>
        private string montaSQLSequencialAtendimento(string asChave, DateTime adtDataEmissao, int aiTipo)
        {
            string lsSQL = "SELECT I_CATALOGO FROM BETHADBA.EFATENDIMENTO_NFE_CATALOGO WHERE CODI_EMP = " + Convert.ToString(this.iiCodiEmp) +
                           " AND SEQUENCIAL = 0 AND TIPO = " + Convert.ToString(aiTipo) + " AND CHAVE = '" + this.formataTextoSQL(asChave) + "' AND EMISSAO = '" +
                           adtDataEmissao.ToString("yyyy-MM-dd") + "' AND ORIGEM_XML = " + Convert.ToString(4);

            return lsSQL;
        }

        /// <summary>
        /// Base filter: key, company CNPJ and current note type, leaving out rows in the cancelled
        /// situation.
        /// </summary>
        private string montaFiltroCatalogo(string asChave)
        {
            string lsFiltro = "WHERE CHAVE_NOTA = '" + this.formataTextoSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + this.formataTextoSQL(this.isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(this.iiTipoNota) +
                              " AND SITUACAO_NOTA <> " + Convert.ToString(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA);

            return lsFiltro;
        }

        /// <summary>
        /// Matches only the row in the cancelled situation for this key, company and type.
        /// </summary>
        private string montaFiltroCancelamentoCatalogo(string asChave)
        {
            string lsFiltro = "WHERE CHAVE_NOTA = '" + this.formataTextoSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + this.formataTextoSQL(this.isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(this.iiTipoNota) +
                              " AND SITUACAO_NOTA = " + Convert.ToString(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA);

            return lsFiltro;
        }

        /// <summary>
        /// Matches a non-cancelled row that either holds XML not yet sent, or was sent and has no
        /// XML.
        /// </summary>
        private string montaFiltroCatalogoProcNFe(string asChave)
        {
            string lsFiltro = "WHERE CHAVE_NOTA = '" + this.formataTextoSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + this.formataTextoSQL(this.isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(this.iiTipoNota) +
                              " AND ((ENVIOU_BOXE = 'N' AND XML_NOTA IS NOT NULL) OR (ENVIOU_BOXE = 'S' AND XML_NOTA IS NULL))" +
                              " AND SITUACAO_NOTA <> " + Convert.ToString(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA);

            return lsFiltro;
        }

        /// <summary>
        /// Matches an authorized summary-only row (not sent, no XML) whose manifestation situation
        /// is not -7.
        /// </summary>
        private string montaFiltroCatalogoResNFe(string asChave)
        {
            string lsFiltro = "WHERE CHAVE_NOTA = '" + this.formataTextoSQL(asChave) + "' AND CNPJ_DESTINATARIO = '" + this.formataTextoSQL(this.isCNPJEmpresa) + "' AND TIPO_NOTA = " + Convert.ToString(this.iiTipoNota) + " AND" +
                              " ENVIOU_BOXE = 'N' AND XML_NOTA IS NULL AND SITUACAO_NOTA = " + Convert.ToString(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.SITUACAO_NOTA_USO_AUTORIZADO) +
                              " AND SITUACAO_MANIFESTACAO <> " + Convert.ToString(-7);

            return lsFiltro;
        }

        /// <summary>
        /// Doubles backslashes and single quotes before the value is placed inside quotes, so
        /// O'Brien becomes O''Brien. Null is returned as null.
        /// </summary>
        private string formataTextoSQL(string asValor)
        {
            if (asValor == null)
                return asValor;

            return asValor.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Replaces every "%s" with the model prefix: model 1 gives "NF-e:", model 2 gives "CT-e:",
        /// and any other model an empty string. For example, "%s Baixado" becomes "CT-e: Baixado".
        /// </summary>
        private void adicionaComunicacao(string asMensagem)
        {
            string lsMensagem = "";

            switch (this.iiModeloNota)
            {
                case 1: lsMensagem = "NF-e:"; break;
                case 2: lsMensagem = "CT-e:"; break;
            }

            this.icComunicacao.adicionaComunicacao(asMensagem.Replace("%s", lsMensagem));
        }
    }
}
