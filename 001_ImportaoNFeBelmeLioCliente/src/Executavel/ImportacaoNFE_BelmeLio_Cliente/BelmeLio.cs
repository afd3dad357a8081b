/*
 * Runs one pass of electronic invoice capture: it checks whether capture is allowed, asks the
 * server for the last NSU and the document or batch to handle, writes each XML into the local
 * catalog, and confirms stored documents back to the server. processoThread drives the whole pass
 * and leaves a result code in codigoProcessamento. gerenciarRetornoGerenciador then turns that
 * code into a wait time or a status message saved to the database. The shared certificate-expired
 * flag is set to true at the start of a pass and reset to false only in
 * gerenciarRetornoGerenciador. A detailed log text is built up step by step and written once at
 * the end, while unexpected server codes go to EscreverLogErro.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Security.Cryptography;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using System.Threading;
using ServicoComunicadorWeb.ComunicadorWeb;
using Uteis;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Criptografia;
using Uteis.Comum;

namespace ASC
{
    /// <summary>
    /// Thread para captura e importação de notas fiscais eletrônicas do portal nacional do governo e para importação no formato XML do lado cliente.
    /// </summary>
    public class ThreadCapturarNFeBelmeLioCliente : ProcessoThread
    {
        /// <summary>
        /// Result code of the current pass, read by gerenciarRetornoGerenciador. It comes from
        /// podeCapturar or cnsUltNSU, or is forced to 4 when quantidadeConsultar is zero; the
        /// confirmation's own code never lands here.
        /// </summary>
        private int codigoProcessamento = 0;
        /// <summary>
        /// Message paired with codigoProcessamento and used only in the final detailed log line.
        /// The zero-counter branch does not assign it, so there it keeps whatever the previous pass
        /// stored.
        /// </summary>
        private string mensagemRetornoConsultar;

        public ThreadCapturarNFeBelmeLioCliente(string codigoBD, int codigoDFe)
			: base(codigoBD, codigoDFe)
        {
        }

        /// <summary>
        /// One capture pass. Stages run in a fixed order: permission check, stop check, NSU query,
        /// document fetch, import, confirmation, then code handling. An exception at any stage
        /// skips gerenciarRetornoGerenciador and the detailed log, and only the error log is
        /// written.
        /// </summary>
        protected override void processoThread()
        {
            base.processoThread();

            DadosRetorno retorno = null;
            DadosRetorno retornoTemp;
            DadosRequisicaoServidor dadosAGerenciar = null;
            Retorno retornoImportacao = null;

            // Set before verificaExisteTabelaValidacao reads it. With the flag true at that point,
            // the validation check fails whenever quantidadeConsultar is zero. If the pass throws,
            // nothing resets the flag, because only gerenciarRetornoGerenciador sets it back to
            // false.
            UtilsComunicadorWeb.setCertificadoVencido(true);

            string mensagemLogDetalhado;
            string mensagemProcessamento;
            try
            {
                // Without the validation table the pass behaves as if permission returned code 1,
                // and podeCapturar and setImportarAmanha are skipped. Example: table present, flag
                // true, quantidadeConsultar 0 gives false here, so the pass takes code 1, then
                // falls into the zero-counter branch and ends with code 4.
                if (verificaExisteTabelaValidacao())
                {
                    retorno = icControleComunicacaoEscritorio.podeCapturar();
                    setImportarAmanha(false);
                }
                else
                {
                    retorno = new DadosRetorno(1);
                }

                mensagemLogDetalhado = IdiomaUtils.AppResources.strMensagemConsultarPodePossoCapturar + retorno.codigo.ToString() + IdiomaUtils.AppResources.strMensagemHifen + retorno.mensagem;
                // The only stop check in the pass; once past it, the pass runs to the end.
                // Returning here skips both the code handling and the detailed log.
                if (isPararProcessoThread()) return;

                if (retorno.codigo == 1)
                {
                    // A zero counter does not query the server; code 4 makes
                    // gerenciarRetornoGerenciador use the zero-counter wait.
                    if (quantidadeConsultar > 0)
                    {
                        #region Execução
                        // Stays empty unless the NSU or confirmation step returns a code outside
                        // its accepted set; a non-empty value is the trigger for EscreverLogErro
                        // below.
                        mensagemProcessamento = ConstWS.StringVazio;
                        // retorno is reused, so from here on its code is the NSU query's code, and
                        // that code becomes codigoProcessamento even when the import or
                        // confirmation fails.
                        retorno = icControleComunicacaoEscritorio.cnsUltNSU();
                        mensagemLogDetalhado += Environment.NewLine + IdiomaUtils.AppResources.strMensagemRecuperarPrimeiroNSUNaoAutorizados + retorno.codigo.ToString() + IdiomaUtils.AppResources.strMensagemHifen + retorno.mensagem;

                        if (retorno.codigo == 1)
                        {
                            // A null result means there is nothing to import, so the pass skips
                            // import and confirmation and still ends with the NSU code.
                            dadosAGerenciar = icControleComunicacaoEscritorio.cnsDestDoczip(retorno);
                            #region Log de acompanhamento
                            if (dadosAGerenciar != null)
                            mensagemLogDetalhado += System.Environment.NewLine +
                                                 IdiomaUtils.AppResources.strMensagemPrimeiroDoczipRetornado +
                                                 dadosAGerenciar.chaveNota +
                                                 IdiomaUtils.AppResources.strMensagemDoczipRetornadoCNPJ + dadosAGerenciar.cnpj +
                                                 IdiomaUtils.AppResources.strMensagemDoczipRetornadoTipo +
                                                 dadosAGerenciar.tipoNota.ToString();
                            #endregion
                            if (dadosAGerenciar != null)
                            {
                                // The flag starts true only for a non-empty batch and drops to
                                // false on any failed item, while salvos still counts the
                                // successes. Example: 3 items with the second failing gives salvos
                                // 2, ibSucesso false and no confirmation. An empty batch gives
                                // false with 0 of 0.
                                bool ibSalvouLote = false;
                                retornoImportacao = new Retorno();
                                if (dadosAGerenciar.ehLote)
                                {
                                    List<DadosRequisicaoServidor> dadosLote = icControleComunicacaoEscritorio.formataDadosRequisicaoServidorLote(dadosAGerenciar);
                                    ibSalvouLote = dadosLote.Count > 0;
                                    int salvos = 0;
                                    foreach (DadosRequisicaoServidor dados in dadosLote)
                                    {
                                        // Each item carries the batch's key as chaveNotaLote, so
                                        // the catalog inserts receive the batch link; the loop
                                        // does not stop at the first failure.
                                        if (importarXmlClienteFederal(dados, dadosAGerenciar.chaveNota))
                                            salvos++;
                                        else
                                            ibSalvouLote = false;
                                    }
                                    retornoImportacao.ibSucesso = ibSalvouLote;

                                    #region Log de acompanhamento
                                    mensagemLogDetalhado += System.Environment.NewLine + IdiomaUtils.AppResources.strMensagemResultadoProcessamentoLote
                                                        + retornoImportacao.ibSucesso.ToString()
                                                        + IdiomaUtils.AppResources.strMensagemLoteXmlSalvoNoLote + salvos.ToString()
                                                        + IdiomaUtils.AppResources.strMensagemLoteXmlRetornadoServidor + dadosLote.Count.ToString();
                                    #endregion
                                }
                                else
                                {
                                    retornoImportacao.ibSucesso = importarXmlClienteFederal(dadosAGerenciar);
                                    #region Log de acompanhamento
                                    mensagemLogDetalhado += System.Environment.NewLine + IdiomaUtils.AppResources.strMensagemResultadoProcessamento + retornoImportacao.ibSucesso.ToString();
                                    #endregion
                                }

                                if ((retornoImportacao != null) && retornoImportacao.ibSucesso)
                                {
                                    // Confirmation uses the outer key, which for a batch is the
                                    // batch key and not the keys of its items, and it happens only
                                    // after every item succeeded.
                                    retornoTemp = icControleComunicacaoEscritorio.confirmarDFE(dadosAGerenciar.chaveNota);
                                    // Codes 1 and -6 count as accepted; any other code is turned
                                    // into an error message, but the pass carries on.
                                    if (retornoTemp.codigo != 1
                                        && retornoTemp.codigo != -6)
                                    {
                                        mensagemProcessamento = IdiomaUtils.AppResources.strMensagemProcPrincipalNaoConfirmado
                                                                + System.Convert.ToString(retornoTemp.codigo)
                                                                + IdiomaUtils.AppResources.strMensagemProcPrincipalNaoConfirmadoMensagem
                                                                + System.Convert.ToString(retornoTemp.mensagem);
                                    }
                                    #region Log de acompanhamento
                                    mensagemLogDetalhado += Environment.NewLine +
                                                            IdiomaUtils.AppResources.strMensagemRetornoConfirmacaoDFE
                                                            + retornoTemp.codigo.ToString() + IdiomaUtils.AppResources.strMensagemHifen
                                                            + retornoTemp.mensagem;
                                    #endregion
                                }
                            }
                        }
                        else
                            if (retorno.codigo != 4
                                && retorno.codigo != -6)
                            {
                                // NSU codes 1, 4 and -6 produce no error entry. Any other code is
                                // logged as unexpected and still passes on to
                                // gerenciarRetornoGerenciador.
                                mensagemProcessamento = IdiomaUtils.AppResources.strMensagemProcPrincipalRetornoNaoEsperado
                                                        + System.Convert.ToString(retorno.codigo)
                                                        + IdiomaUtils.AppResources.strMensagemProcPrincipalNaoConfirmadoMensagem
                                                        + System.Convert.ToString(retorno.mensagem);
                            }

                        // For example, NSU code -6 escapes the error log above but reaches the
                        // default case of gerenciarRetornoGerenciador, which saves the
                        // not-parameterized message with -6 in it.
                        codigoProcessamento = retorno.codigo;
                        mensagemRetornoConsultar = retorno.mensagem;
                        if (mensagemProcessamento != ConstWS.StringVazio)
                        { 
                            EscreverLogErro(mensagemProcessamento);
                        }
                        #endregion
                    }
                    else
                    {
                        codigoProcessamento = 4;
                        log(IdiomaUtils.AppResources.strMensagemContadorConsultasZero);
                    }
                }
                else
                {
                    codigoProcessamento = retorno.codigo;
                    mensagemRetornoConsultar = retorno.mensagem;
                }

                // Reached on every path that is not stopped at the stop check and does not throw,
                // including the denied-permission branch.
                gerenciarRetornoGerenciador();

                #region Log de acompanhamento
                mensagemLogDetalhado += System.Environment.NewLine + IdiomaUtils.AppResources.strMensagemResultadoFinalizado +
                                     codigoProcessamento.ToString() + IdiomaUtils.AppResources.strMensagemHifen +
                                     mensagemRetornoConsultar;
                clsLogErro.GravarAtualizacaoAutomaticaLog(mensagemLogDetalhado);
                #endregion
            }
            catch (Exception ex)
            {
                // Only the exception text is kept; the detailed log accumulated so far is
                // discarded and no wait time is set.
                mensagemProcessamento = IdiomaUtils.AppResources.strMensagemProcessamentoExceptionErro + ex.Message;
                EscreverLogErro(mensagemProcessamento);
            }
        }

        /// <summary>
        /// Gives the base class the NFe note type constant for this thread.
        /// </summary>
        protected override string getTipoNotaString()
        {
            return ConstWS.tpNotaNotaFiscalEletronica;
        }

        /// <summary>
        /// Returns true when the document is stored now or already has catalog data, and false when
        /// the import data or the insert fails. chaveNotaLote is passed through unchanged to the
        /// catalog insert.
        /// </summary>
        private bool importarXmlClienteFederal(DadosRequisicaoServidor pRequisicao, string chaveNotaLote = null)
        {
            // The existence query matches on CNPJ, key, note type and situation, so the same key
            // in another situation counts as not present.
            if (!icControleBanco.isExist(montaSQLBuscaExisteNaCatalogacao(pRequisicao), DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
            {
                if (setDadosImportacao(pRequisicao))
                    return importarXmlCnsDestParaCatalogo(pRequisicao, chaveNotaLote);
                else
                    return false;
            }
            else
            {
                // Stays 0 when the query returns null, which leads to a re-import. A non-null
                // table with no rows throws at Rows[0], and that exception ends the pass in
                // processoThread's catch.
                int existeNoBanco = 0;
                log(IdiomaUtils.AppResources.strMensagemExisteNoCatalogo + pRequisicao.chaveNota);
                using (DataTable dtResultado = icControleBanco.executeQuery(montaSQLBuscaDataCatalogacao(pRequisicao), DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
                {
                    if (dtResultado != null)
                    { existeNoBanco = Convert.ToInt32(dtResultado.Rows[0][0]); }
                }
                // A catalog entry whose count query yields 0 or less is imported again rather than
                // skipped.
                if (existeNoBanco <= 0)
                {
                    log(IdiomaUtils.AppResources.strMensagemExisteNoCatalogoNaoExisteArquivos + pRequisicao.chaveNota);
                    if (setDadosImportacao(pRequisicao))
                        return importarXmlCnsDestParaCatalogo(pRequisicao, chaveNotaLote);
                    else
                        return false;
                }
                else
                {
                    log(IdiomaUtils.AppResources.strMensagemExisteNoCatalogoComArquivos + pRequisicao.chaveNota);
                    // Returning true lets the caller confirm the document to the server even
                    // though nothing was written in this pass.
                    return true;
                }
            }
        }

        /// <summary>
        /// Turns codigoProcessamento into the next wait or a saved status message. Codes 1, 3 and 4
        /// set iiSegundosAguardar, while -5, -3, -7, -8 and every other code save a message and
        /// leave the wait unchanged. It also clears the certificate-expired flag that
        /// processoThread set.
        /// </summary>
        private void gerenciarRetornoGerenciador()
        {
            log(IdiomaUtils.AppResources.strMensagemRetornoConsulta + Convert.ToString(codigoProcessamento));
            UtilsComunicadorWeb.setCertificadoVencido(false);
            DadosGEConsultaWebServiceMensagem mensagem;
            switch (codigoProcessamento)
            {
                case 1:
                    this.iiSegundosAguardar = ControleProcesso.getSegundosCaptura();
                    break;
                // Code 3 waits a fixed 1 second instead of a configured interval.
                case 3:
                    this.iiSegundosAguardar = 1;
                    break;
                case 4:
                    this.iiSegundosAguardar = ControleProcesso.getSegundosContadorZero();
                    break;
                case -5:
                    mensagem = new DadosGEConsultaWebServiceMensagem();
                    mensagem.mensagem = IdiomaUtils.AppResources.strMensagemForaHorarioComercial;
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(mensagem);
                    break;
                case -3:
                    mensagem = new DadosGEConsultaWebServiceMensagem();
                    mensagem.mensagem = IdiomaUtils.AppResources.strMensagemForaHorarioComercialFDS;
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(mensagem);
                    break;
                case -7:
                    mensagem = new DadosGEConsultaWebServiceMensagem();
                    mensagem.mensagem = IdiomaUtils.AppResources.strMensagemForaHorarioParametrizado;
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(mensagem);
                    break;
                case -8:
                    mensagem = new DadosGEConsultaWebServiceMensagem();
                    mensagem.mensagem = IdiomaUtils.AppResources.strMensagemAguardandoProximaConsulta;
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(mensagem);
                    break;
                // Unlisted codes such as -6 or -1 store a message that embeds the code itself
                // between two resource texts.
                default:
                    mensagem = new DadosGEConsultaWebServiceMensagem();
                    mensagem.mensagem = IdiomaUtils.AppResources.strMensagemErroNaoParametrizado + Convert.ToString(codigoProcessamento)
                                        + IdiomaUtils.AppResources.strMensagemErroNaoParametrizadoInstrucoes;
                    icControleBanco.salvarDadosGEConsultaWebServiceMensagem(mensagem);
                    break;
            }
        }

        /// <summary>
        /// The text comes from resource fragments. The CNPJ and key have their quotes doubled,
        /// while the numeric type and situation are added as plain numbers.
        /// </summary>
        private string montaSQLBuscaExisteNaCatalogacao(DadosRequisicaoServidor pRequisicao)
        {
            return IdiomaUtils.AppResources.strMensagemMontaSqlBuscaExisteCatalogacaoCnpj + escaparValorSql(pRequisicao.cnpj) +
                   IdiomaUtils.AppResources.strMensagemMontaSqlBuscaExisteCatalogacaoChave + escaparValorSql(pRequisicao.chaveNota) +
                   IdiomaUtils.AppResources.strMensagemMontaSqlBuscaExisteCatalogacaoTipoNota +
                   Convert.ToString(pRequisicao.tipoNota) + IdiomaUtils.AppResources.strMensagemMontaSqlBuscaExisteCatalogacaoSituacaoNota +
                   Convert.ToString(pRequisicao.situacaoNota);
        }

        /// <summary>
        /// Unlike the existence query, this one filters only by key and type, and adds no CNPJ or
        /// situation. Its first cell is read as an integer by importarXmlClienteFederal.
        /// </summary>
        private string montaSQLBuscaDataCatalogacao(DadosRequisicaoServidor pRequisicao)
        {
            return
                IdiomaUtils.AppResources.strMensagemMontaSqlBuscaDataCatalogacao + escaparValorSql(pRequisicao.chaveNota) +
                IdiomaUtils.AppResources.strMensagemMontaSqlBuscaDataCatalogacaoTipoNota + pRequisicao.tipoNota.ToString() +
                IdiomaUtils.AppResources.strMensagemMontaSqlBuscaDataCatalogacaoAndNFe;
        }

        /// <summary>
        /// Chooses the CPF/CNPJ under which the note is registered and hands it to
        /// icCatalogo.setDadosImportacao. Any exception, for example from a failed company lookup
        /// or XML parse, is logged and turns into false, which stops the import for that document.
        /// </summary>
        private bool setDadosImportacao(DadosRequisicaoServidor pRequisicao)
        {
            string CNPJCPF;
            try
            {
                // Model 0 is rewritten to 1 on the request itself, so
                // importarXmlCnsDestParaCatalogo later takes the model 1 branch for it.
                if (pRequisicao.modeloNota == 0)
                    pRequisicao.modeloNota = 1;

				DadosGEEmpre dadosEmpresa = buscaGEEmpre(pRequisicao.cnpj);

                if (pRequisicao.tipoNota == 1)
                {
                    // For tinsEmp 3 or 6 with njudEmp 4120, the rural producer CNPJ is used when
                    // non-empty and cpfLegEmp otherwise. Other tinsEmp 3 or 6 companies use
                    // cpfLegEmp, and all remaining companies use the request's CNPJ.
                    if ((dadosEmpresa.tinsEmp == 3) || (dadosEmpresa.tinsEmp == 6))
                    {
                        if (dadosEmpresa.njudEmp == 4120)
                        {
                            if (UtilsCW.gf_null(dadosEmpresa.cnpjProdutorRuralEmp) != ConstWS.StringVazio)
                                CNPJCPF = dadosEmpresa.cnpjProdutorRuralEmp;
                            else
                                CNPJCPF = dadosEmpresa.cpfLegEmp;
                        }
                        else
                        {
                            CNPJCPF = dadosEmpresa.cpfLegEmp;
                        }
                    }
                    else
                    {
                        CNPJCPF = pRequisicao.cnpj;
                    }
                    icCatalogo.setDadosImportacao(CNPJCPF, pRequisicao.cnpj, 1, dadosEmpresa.codiEmp, pRequisicao.modeloNota, dadosEmpresa.tinsEmp, ConstWS.StringVazio);
                }
                else
                {
                    // For other note types, the per-company setting buscarCNPJCPFSaidaDo picks the
                    // source. 1 takes the contador's CNPJ, 2 the contador's CPF, 3 the company's
                    // cpfLegEmp, and any other value the request's CNPJ.
                    DadosGEContador dadosGEContador = icControleBanco.getDadosGEContador(IdiomaUtils.AppResources.strMensagemWhereCodEmpresa + Convert.ToString(dadosEmpresa.codiCon));
                    switch (icControleBanco.getDadosEFimportadorXMLBelmeLio(IdiomaUtils.AppResources.strSelectDadosEFimportadorXMLBelmeLio + Convert.ToString(dadosEmpresa.codiEmp)).buscarCNPJCPFSaidaDo)
                    {
                        case 1:
                            CNPJCPF = dadosGEContador.cnpj;
                            break;
                        case 2:
                            CNPJCPF = dadosGEContador.cpfcCon;
                            break;
                        case 3:
                            CNPJCPF = dadosEmpresa.cpfLegEmp;
                            break;
                        default:
                            CNPJCPF = pRequisicao.cnpj;
                            break;
                    }
                    bool ehSaidaPorEmpTerTambemEntrada = false;
                    // The configured value is saved because CNPJCPF is overwritten below for the
                    // third-party check.
                    string CNPJCPFConfigurado = CNPJCPF;
                    // Only model 1 notes not in situation 3 are parsed; all others keep the
                    // configured value and their own note type.
                    if ((pRequisicao.modeloNota == 1) && (pRequisicao.situacaoNota != 3))
                    {
                        System.Xml.XmlDocument xDoc = icUtils.ConvertStringToXMLDocument(pRequisicao.conteudo, false);
                        int tipoNFE = icUtils.getTipoNotaXML(xDoc, 1);
                        string CNPJEmit = icUtils.getInscricaoEmitente(xDoc, 1, 0);
                        string CNPJDest = icUtils.getInscricaoDestinatario(xDoc, 1);

                        if ((dadosEmpresa.tinsEmp == 3) || (dadosEmpresa.tinsEmp == 6))
                        {
                            if (dadosEmpresa.njudEmp == 4120)
                            {
                                if (UtilsCW.gf_null(dadosEmpresa.cnpjProdutorRuralEmp) != ConstWS.StringVazio)
                                    CNPJCPF = dadosEmpresa.cnpjProdutorRuralEmp;
                                else
                                    CNPJCPF = dadosEmpresa.cpfLegEmp;
                            }
                            else
                            {
                                CNPJCPF = dadosEmpresa.cpfLegEmp;
                            }
                        }
                        else
                        {
                            CNPJCPF = pRequisicao.cnpj;
                        }
                            
                        // When the XML counts as issued by a third party for this company, the
                        // note is registered as type 1 under the identifier computed here.
                        // Otherwise it keeps its own type and the configured identifier.
                        if (icUtils.isSaidaEmissaoTerceiro(tipoNFE, CNPJEmit, CNPJDest, CNPJCPF))
                            ehSaidaPorEmpTerTambemEntrada = true;
                    }

                    if (ehSaidaPorEmpTerTambemEntrada)
                        icCatalogo.setDadosImportacao(CNPJCPF, pRequisicao.cnpj, 1, dadosEmpresa.codiEmp, pRequisicao.modeloNota, dadosEmpresa.tinsEmp, ConstWS.StringVazio);
                    else
                        icCatalogo.setDadosImportacao(CNPJCPFConfigurado, pRequisicao.cnpj, pRequisicao.tipoNota, dadosEmpresa.codiEmp, pRequisicao.modeloNota, dadosEmpresa.tinsEmp, ConstWS.StringVazio);
                }
                return true;
            }
            catch (Exception ex)
            {
                logException(IdiomaUtils.AppResources.strMensagemMetodoDBGetDadosImportacao + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Parses the XML, with the second argument true only for model 3, and inserts it with the
        /// catalog call that matches situation and model. Success or failure is logged by key, and
        /// any exception returns false.
        /// </summary>
        private bool importarXmlCnsDestParaCatalogo(DadosRequisicaoServidor pRequisicao, string chaveNotaLote = null)
        {
            try
            {
                System.Xml.XmlDocument xDoc = icUtils.ConvertStringToXMLDocument(pRequisicao.conteudo, pRequisicao.modeloNota == 3);
                bool salvou = false;
                if (pRequisicao.situacaoNota == 3)
                {
                    if (pRequisicao.modeloNota == 3)
                        icCatalogo.insereCancelamentoNFSeCatalogo(xDoc, decimal.Zero, pRequisicao.chaveNota, chaveNotaLote);
                    else
                        if (pRequisicao.modeloNota == 4)
                        icCatalogo.insereCancelamentoNFCeCatalogo(xDoc, pRequisicao.chaveNota, decimal.Zero, chaveNotaLote);
                    else
                        icCatalogo.insereCancelamentoCatalogo(xDoc, decimal.Zero, chaveNotaLote);
                    // The cancellation inserts return no checked result, so a cancellation counts
                    // as saved unless it throws.
                    salvou = true;
                }
                else
                {
                    switch (pRequisicao.modeloNota)
                    {
                        case 1: salvou = icCatalogo.insereProcNFeCatalogo(xDoc, decimal.Zero, true, chaveNotaLote); break;
                        case 2: salvou = icCatalogo.insereProcCTeCatalogo(xDoc, decimal.Zero, true, chaveNotaLote); break;
                        case 3: salvou = icCatalogo.insereNFSeCatalogo(xDoc, decimal.Zero, pRequisicao.chaveNota, chaveNotaLote); break;
                        case 4: salvou = icCatalogo.insereProcNFCeCatalogo(xDoc, pRequisicao.chaveNota, decimal.Zero, true, 1, chaveNotaLote); break;
                        // Models outside 1 to 4 are not stored and are logged as a save failure.
                        default: salvou = false; break;
                    }
                }
                
                if (salvou)
                    log(IdiomaUtils.AppResources.strMensagemRecuperadoXMLNoCatalogo + pRequisicao.chaveNota);
                else
                    logException(IdiomaUtils.AppResources.strMensagemErroSalvarNoCatalogo + pRequisicao.chaveNota);

                return salvou;
            }
            catch (Exception ex)
            {
                logException(IdiomaUtils.AppResources.strMensagemMetodFormaXmlCatalogoChave + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Verificar se a tabela de validadção da solução existe na conexão do cliente
        /// </summary>
        /// <returns>True para existe e false caso contrário.</returns>
        private bool verificaExisteTabelaValidacao()
        {
            // The first cell of the resource query must equal 1 for the table to count as present.
            // A null or empty result throws at Rows[0] and ends the pass in processoThread's
            // catch.
            bool ibCarregarConfiguracao;
            using (DataTable dtResultado = icControleBanco.executeQuery(IdiomaUtils.AppResources.strMensagemExisteTabelaValidacao, IdiomaUtils.AppResources.strMensagemExisteTabelaValidacaoSelectIntegerXX))
            {
                if (Convert.ToInt32(dtResultado.Rows[0][0]) == 1)
                {
                    ibCarregarConfiguracao = true;
                }
                else
                {
                    ibCarregarConfiguracao = false;
                }
            }
            // Overrides a present table. For example, table found, flag true and counter 0 gives
            // false.
            if (UtilsComunicadorWeb.getCertificadoVencido() && (quantidadeConsultar == 0))
                ibCarregarConfiguracao = false;
            return ibCarregarConfiguracao;
        }

        /// <summary>
        /// Tries the ranked row choice first, and falls back to getDadosGEEmpre with a
        /// quote-escaped CNPJ filter only when that yields nothing.
        /// </summary>
        private DadosGEEmpre buscaGEEmpre(string pCNPJ)
        {
            DataTable dtResultado = icControleBanco.executeQuery(montaSQLGEEmpre(pCNPJ), IdiomaUtils.AppResources.strMensagemBuscarGEEmpre);
            DadosGEEmpre resultado = criaDadosGEEmpre(dtResultado);
            if (resultado == null)
                resultado = icControleBanco.getDadosGEEmpre(IdiomaUtils.AppResources.strMensagemWhereCnpjEmpre + escaparValorSql(pCNPJ) + IdiomaUtils.AppResources.PONTO_VIRGULA);
            return resultado;
        }

        /// <summary>
        /// Narrows the candidate rows through up to three filters, going to the next filter only
        /// while more than one row matches, and builds the result from the first surviving row.
        /// Example: 3 rows pass the first filter and 0 pass the second, so the result is null and
        /// the caller falls back.
        /// </summary>
        private DadosGEEmpre criaDadosGEEmpre(DataTable pDataTable)
        {
            DadosGEEmpre resultado = null;
            DataRow[] matchingRows = null;

            if ((pDataTable != null) && (pDataTable.Rows.Count > 0))
            {
                matchingRows = pDataTable.Select(IdiomaUtils.AppResources.strMensagemTaxa100);
                if (matchingRows.Length > 1)
                {
                    matchingRows = pDataTable.Select(IdiomaUtils.AppResources.strMensagemTaxa80);
                    if (matchingRows.Length > 1)
                    {
                        matchingRows = pDataTable.Select(IdiomaUtils.AppResources.strMensagemTaxa60);
                    }
                }
                if (matchingRows.Length >= 1)
                {
                    resultado = new DadosGEEmpre();
                    // Column names come from resources; a DBNull in an integer column makes
                    // Convert.ToInt32 throw.
                    resultado.codiEmp = Convert.ToInt32(matchingRows[0][IdiomaUtils.AppResources.strMensagemCodEMP]);
                    resultado.codiCon = Convert.ToInt32(matchingRows[0][IdiomaUtils.AppResources.strMensagemCodicon]);
                    resultado.cpfLegEmp = Convert.ToString(matchingRows[0][IdiomaUtils.AppResources.strMensagemCPFLEGEMP]);
                    resultado.tinsEmp = Convert.ToInt32(matchingRows[0][IdiomaUtils.AppResources.strMensagemTINSEMP]);
                    resultado.njudEmp = Convert.ToInt32(matchingRows[0][IdiomaUtils.AppResources.strMensagemNJUDEMP]);
                    resultado.cnpjProdutorRuralEmp = Convert.ToString(matchingRows[0][IdiomaUtils.AppResources.strMensagemCnpjProdutorRuralEMP]);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Stores a timestamped error text as bytes in the catalog log table with catalogo 0. It
        /// first prunes that table once its row count exceeds 500. Any failure is written only to
        /// the file log, so this method never throws to its caller.
        /// </summary>
        private void EscreverLogErro(string mensagemLogErro)
        {
            int count = 0;
            string sqlDeleteLog = ConstWS.StringVazio;
            try
            {
                byte[] bytes = CriptografiaAES.stringToBytes(IdiomaUtils.AppResources.strMensagemLogErroPrefixo + DateTime.Now.ToString(IdiomaUtils.AppResources.strMensagemLogAtualizacaoData) + IdiomaUtils.AppResources.strMensagemHifen + mensagemLogErro);

                count = icControleBanco.getCount(IdiomaUtils.AppResources.strSelectCountFromDFEAtualizacaoAutomaticaLog);

                clsLogErro.GravarAtualizacaoAutomaticaLog(IdiomaUtils.AppResources.strMensagemEscreverErro + Convert.ToString(count));
                // The count is taken before the new row is saved. Example: 501 rows triggers the
                // delete, 500 does not.
                if (count > 500)
                {
                    sqlDeleteLog = IdiomaUtils.AppResources.strMensagemSqlDeleteWhere;

                    // One delete text serves both databases: Firebird drops the strMensagemTop100
                    // fragment, and every other database drops the strMensagemLimit100 fragment.
                    if (UtilsComunicadorWeb.isFirebird)
                    {
                        sqlDeleteLog = sqlDeleteLog.Replace(IdiomaUtils.AppResources.strMensagemTop100, ConstWS.StringVazio);
                    }
                    else
                    {
                        sqlDeleteLog = sqlDeleteLog.Replace(IdiomaUtils.AppResources.strMensagemLimit100, ConstWS.StringVazio);
                    }

                    icControleBanco.iConexao.executaSQL(sqlDeleteLog);

                    clsLogErro.GravarAtualizacaoAutomaticaLog(IdiomaUtils.AppResources.strMensagemLogLimpezaTabela);
                }
                DadosEFAtendimentoNFECatalogoLog dadosEFAtendimentoNFECatalogoLog = new DadosEFAtendimentoNFECatalogoLog();

                dadosEFAtendimentoNFECatalogoLog.catalogo = 0;
                dadosEFAtendimentoNFECatalogoLog.xmlEnvio = bytes;

                icControleBanco.salvarDadosEFAtendimentoNFECatalogoLog(dadosEFAtendimentoNFECatalogoLog);

            }
            catch (System.Exception ex)
            {
                clsLogErro.GravarAtualizacaoAutomaticaLog(IdiomaUtils.AppResources.strMensagemLogEscreverErroException + ex.Message);
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null stays null. Example: a'b
        /// becomes a''b.
        /// </summary>
        private static string escaparValorSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

    }
}
