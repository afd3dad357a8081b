/*
 * Drives the configuration screen for one company entry in a shared list of import settings,
 * either as a new entry or as an edit of the entry whose unmasked CNPJ matches the one passed in.
 * carregarDados copies the entry into the form's three tabs (general, certificates, sending of
 * notes), and the save handler runs validarCampos, copies the form back into the entry, then adds
 * or replaces it in the caller's list. Accountant lookups run through the code text box's Leave
 * and KeyDown handlers and a button, and certificates come from two certificate stores. After a
 * successful save the screen closes and GravouDadosBanco fires, so subscribers read the list
 * already updated.
 */
namespace ComunicadorWeb.WebServiceFederal.Cliente.Configuracao
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using ServicoComunicadorWeb.BancoCW;
    using ServicoComunicadorWeb.ComunicadorWeb;
    using global::ComunicadorWeb.Controles;
    using global::ComunicadorWeb.Controles.Busca;

    using Criptografia;
    using Uteis;
    using Static = Uteis.UtilsUteis;

    /// <summary>
    /// Screen controller built on ControleTelaBusca: the overrides here supply the form, the
    /// application controller, the event wiring and the initial load, while the lifecycle that
    /// calls them lives in the base class.
    /// </summary>
    public class ControleTelaBuscaConfiguracao : ControleTelaBusca
    {
        /// <summary>
        /// Gives access to iControleBancoCW, used for accountant lookups and for the next
        /// sequencial when a new entry is saved.
        /// </summary>
        private ControleAplicacao iControleAplicacao;
        /// <summary>
        /// Created once in the constructor; every read and write of screen values goes through its
        /// apr methods.
        /// </summary>
        private FormConfiguracao iFormControlado;

        /// <summary>
        /// The entry being edited: a new instance in include mode, or the instance taken from
        /// ioListaEmpresas in edit mode, so edits to it change the list item directly.
        /// </summary>
        private DadosEFImportadorXMLBelmeLioCliente iDados;
        /// <summary>
        /// The caller's own list object; saving adds or replaces an item in it and getListaEmpresas
        /// hands the same object back.
        /// </summary>
        private List<DadosEFImportadorXMLBelmeLioCliente> ioListaEmpresas;
        
        /// <summary>
        /// Mode codes held in isModoEdicao; include mode enables the duplicate inscription checks
        /// and the CT-e options for any inscription type.
        /// </summary>
        public const string MODO_EDICAO_INCLUIR = "I";
        public const string MODO_EDICAO_ALTERAR = "E";
        /// <summary>
        /// Set once in the constructor from whether a CNPJ was supplied, and compared with Equals
        /// in validation and saving.
        /// </summary>
        private string isModoEdicao;

        /// <summary>
        /// Raised only at the end of a save that passed validation, after the screen has been
        /// closed.
        /// </summary>
        public event EventHandler GravouDadosBanco;

        /// <summary>
        /// A blank or whitespace CNPJ means include mode; any other value must match an entry's
        /// cnpj exactly, with no mask, to be found for editing.
        /// </summary>
        public ControleTelaBuscaConfiguracao(ControleAplicacao aControleAplicacao, List<DadosEFImportadorXMLBelmeLioCliente> aoListaEmpresas, string asCNPJEmpresaSelecionada = "")
            : base()
        {
            this.iControleAplicacao = aControleAplicacao;
            this.ioListaEmpresas = aoListaEmpresas;
            // Loads iDados before the mode is set; this is safe because carregarDadosControle
            // decides from the same CNPJ argument and not from isModoEdicao.
            this.carregarDadosControle(asCNPJEmpresaSelecionada);
            if (string.IsNullOrWhiteSpace(asCNPJEmpresaSelecionada))
            {
                this.isModoEdicao = MODO_EDICAO_INCLUIR;
            }
            else
            {
                this.isModoEdicao = MODO_EDICAO_ALTERAR;
            }
            // The form is created last, so it must exist before the base class calls carregarDados
            // or carregarEventHandlers, which both use it.
            this.iFormControlado = new FormConfiguracao();
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so an unsubscribe between the
        /// check and the call cannot leave a null invocation.
        /// </summary>
        private void OnGravouDados(EventArgs e)
        {
            EventHandler handler = this.GravouDadosBanco;
            if (handler != null) handler(this, e);
        }

        //==============================  MÉTODOS DE LOGICA DE TELA  ==============================//

        private void carregarDadosGuiaGeral()
        {
            // Fills the general tab; several lines read back a value the form has just received,
            // so the order of these calls matters.
            this.iFormControlado.aprPreencherNomeEmp(UtilsCW.gf_null(iDados.nomeEmpresa).ToString());
            this.iFormControlado.aprPreencherTipoInsc(UtilsCW.getIndexFromTipoInscricao(iDados.tinsEmp));
            this.iFormControlado.aprPreencherCNPJ(UtilsCW.getInscricaoComMascara(UtilsCW.gf_null(iDados.cnpj).ToString(), iDados.tinsEmp));
            // The manifestation certificate option is checked when tinsEmp is 3 or 6, the codes
            // validarCampos labels CEI and CAEPF.
            this.iFormControlado.aprPreencherCertificadoManifestacao(iDados.tinsEmp == 3 || iDados.tinsEmp == 6);
            // Passes the checkbox state just set, so the certificate inscription control follows
            // it; this must come after the line above.
            this.iFormControlado.aprPreencherInscricaoCertificado(this.iFormControlado.aprObterCertificadoManifestacao());
            // The stored certificate CNPJ is masked with type 0 before being passed to the form.
            this.iFormControlado.aprPreencherRadioPodeEnviarDFeSefazEntrada(UtilsCW.getInscricaoComMascara(UtilsCW.gf_null(iDados.cnpjCertificado).ToString(), 0));
            this.iFormControlado.aprPreencherImportarNotasViaWebServiceEntrada(UtilsCW.converteStringParaBoolean(iDados.importarNotasViaWebServiceEntrada));
            // Outbound NF-e import is shown as checked only when the stored flag is set and the
            // form now reports that it may be enabled, which depends on the call two lines above.
            this.iFormControlado.aprPreencherImportarNotasViaWebServiceSaida(UtilsCW.converteStringParaBoolean(iDados.importarNotasViaWebServiceSaida) && this.iFormControlado.aprObterRadioPodeEnviarDFeSefazEntrada());
            this.iFormControlado.aprPreencherConfirmarOperacao(UtilsCW.converteStringParaBoolean(iDados.manifestarConfirmacaoOperacao));
            // Permission to confirm the operation follows the inbound NF-e checkbox set just
            // before, so a company that does not import inbound NF-e cannot have confirmation
            // enabled.
            this.iFormControlado.aprPreencherRadioPodeManifestarConfirmacaoOperacao(this.iFormControlado.aprObterImportarNotasViaWebServiceEntrada());
            // CT-e import is allowed for tinsEmp 1 or 2 (CNPJ or CPF in validarCampos) or for any
            // new entry; the next line then checks the box only if the stored flag is S and
            // permission was granted.
            this.iFormControlado.aprPreencherRadioPodeImportarCTeViaWebServiceEntrada(iDados.tinsEmp == 1 || iDados.tinsEmp == 2 || this.isModoEdicao == MODO_EDICAO_INCLUIR);
            this.iFormControlado.aprPreencherImportarCTeViaWebServiceEntrada(UtilsCW.converteStringParaBoolean(iDados.importarCTeViaWebServiceEntrada) && this.iFormControlado.aprObterRadioPodeImportarCTeViaWebServiceEntrada());
            this.iFormControlado.aprPreencherRadioPodeImportarCTeViaWebServiceSaida(iDados.tinsEmp == 1 || iDados.tinsEmp == 2 || this.isModoEdicao == MODO_EDICAO_INCLUIR);
            this.iFormControlado.aprPreencherImportarCTeViaWebServiceSaida(UtilsCW.converteStringParaBoolean(iDados.importarCTeViaWebServiceSaida) && this.iFormControlado.aprObterRadioPodeImportarCTeViaWebServiceSaida());
            this.iFormControlado.aprPreencherChkNFSeWebServiceEntrada(UtilsCW.converteStringParaBoolean(iDados.importarNFSeViaWebServiceEntrada));
            this.iFormControlado.aprPreencherChkNFSeWebServiceServico(UtilsCW.converteStringParaBoolean(iDados.importarNFSeViaWebServiceServico));
            this.iFormControlado.aprPreencherUfEmpresaNFCe(UtilsCW.gf_null(iDados.ufEmpresa).ToString());
            this.iFormControlado.aprPreencherNFCeWebServiceSaida(UtilsCW.converteStringParaBoolean(iDados.importarNFCeViaWebServiceSaida));
            this.iFormControlado.aprExibirLabelUfEmpresaSeRegimeEspecialNFCe();
            this.iFormControlado.aprExibirControleNFACE();
            // A null accountant code shows an empty text box instead of a literal value.
            this.iFormControlado.aprPreencherCodigoContador(iDados.codigoContador.HasValue ? iDados.codigoContador.ToString() : "");
            // The accountant's name is looked up from the database for this entry, and an empty
            // name is shown when nothing is found.
            DadosGEContadorCliente contador = iControleAplicacao.iControleBancoCW.getDadosGEContadorClienteDaEmpresa(iDados);
            this.iFormControlado.aprPreencherNomeContador(contador != null ? contador.nome : "");
        }

        /// <summary>
        /// Runs when focus leaves the accountant code box: a blank code clears the name, otherwise
        /// the code is looked up and the name shown or cleared with a warning.
        /// </summary>
        private void tbCodigoContador_Leave(object sender, EventArgs e)
        {
            if(string.IsNullOrWhiteSpace(this.iFormControlado.aprObterCodigoContador()))
            {
                this.iFormControlado.aprPreencherNomeContador("");
                return;
            }

            // The typed text goes through gf_null_int before being placed in the WHERE clause on
            // CODIGO.
            DadosGEContadorCliente dados = this.iControleAplicacao.iControleBancoCW.getDadosGEContadorCliente(string.Concat("WHERE CODIGO = ", UtilsCW.gf_null_int(this.iFormControlado.aprObterCodigoContador()).ToString()));
            if(dados == null)
            {
                this.iFormControlado.aprPreencherNomeContador("");
                this.exibirMensagemAviso("Contador não encontrado para o código informado.");
                return;
            }

            // Reached only when a record was found for the typed code.
            this.iFormControlado.aprPreencherNomeContador(dados.nome); ;
        }
        
        /// <summary>
        /// Fills the certificates tab from the currently valid certificates returned by
        /// getCertificados.
        /// </summary>
        private void carregarDadosGuiaCertificados()
        {   
            List<AComunicacao.ICertificado> listaCertificados = getCertificados();
            this.iFormControlado.aprPreencherListaCertificados(listaCertificados);
            // Selects the stored certificate by exact match on its friendly name; List.Find gives
            // null when nothing matches, so an expired or removed certificate leaves the selection
            // empty.
            this.iFormControlado.aprPreencherCertificadoDigital(listaCertificados.Find(certificado => certificado.aprGetNomeAmigavel().Equals(iDados.certificadoDigital)));
            this.iFormControlado.aprPreencherCertificadoDigitalSaida(listaCertificados.Find(certificado => certificado.aprGetNomeAmigavel().Equals(iDados.certificadoDigitalSaida)));
            // A missing A3 flag defaults to N for both inbound and outbound certificates.
            this.iFormControlado.aprPreencherCertificadoTipoA3(UtilsCW.gf_null(iDados.certificadoDigitalA3, "N").ToString());
            this.iFormControlado.aprPreencherCertificadoTipoA3Saida(UtilsCW.gf_null(iDados.certificadoDigitalA3Saida, "N").ToString());
            // The outbound authorised third party inscription is shown masked with type 0.
            this.iFormControlado.aprPreencherCNPJSaida(UtilsCW.getInscricaoComMascara(UtilsCW.gf_null(iDados.inscricaoSaida).ToString(), 0));
        }

        /// <summary>
        /// Fills the sending tab: every radio gets its stored choice or E, and every date is parsed
        /// from the text form of the value from gf_null_date.
        /// </summary>
        private void carregarDadosGuiaEnvioNotas()
        {
            DateTime primeiroDiaMes;
            int mesAtual = DateTime.Now.Month;
            primeiroDiaMes = UtilsCW.criarDataPrimeiroDia(mesAtual, DateTime.Now.Year);
            primeiroDiaMes.ToString();

            this.iFormControlado.aprPreencheRadioNFEntrada(UtilsCW.gf_null(iDados.envioNotasBaixadas, "E").ToString());
            this.iFormControlado.aprPreencheDataNFEntrada(DateTime.Parse(UtilsCW.gf_null_date(iDados.enviarNotasEntradaBoxeAPartir).ToString()));
            this.iFormControlado.aprPreencheRadioCTE(UtilsCW.gf_null(iDados.envioCTeBaixadasEntrada, "E").ToString());
            this.iFormControlado.aprPreencheDataCTE(DateTime.Parse(UtilsCW.gf_null_date(iDados.enviarCTeEntradaBoxeAPartir).ToString()));
            this.iFormControlado.aprPreencheRadioNFSaida(UtilsCW.gf_null(iDados.envioNotasBaixadasSaida, "E").ToString());
            this.iFormControlado.aprPreencheDataNFSaida(DateTime.Parse(UtilsCW.gf_null_date(iDados.enviarNotasSaidaBoxeAPartir).ToString()));
            this.iFormControlado.aprPreencheRadioCTESaida(UtilsCW.gf_null(iDados.envioCTeBaixadasSaida, "E").ToString());
            this.iFormControlado.aprPreencheDataCTESaida(DateTime.Parse(UtilsCW.gf_null_date(iDados.enviarCTeSaidaBoxeAPartir).ToString()));
            this.iFormControlado.aprPreencheRadioNFSeEntrada(UtilsCW.gf_null(iDados.enviarNFSeEntradaBoxe, "E").ToString());
            this.iFormControlado.aprPreencheDataNFSeEntrada(DateTime.Parse(UtilsCW.gf_null_date(iDados.enviarNFSeEntradaBoxeAPartir).ToString()));
            this.iFormControlado.aprPreencheRadioNFSeServico(UtilsCW.gf_null(iDados.enviarNFSeServicoBoxe, "E").ToString());
            this.iFormControlado.aprPreencheDataNFSeServico(DateTime.Parse(UtilsCW.gf_null_date(iDados.enviarNFSeServicoBoxeAPartir).ToString()));
            // Unlike the other radios, the NFC-e choice defaults to an empty string rather than E.
            this.iFormControlado.aprPreencheRadioNFCE(UtilsCW.gf_null(iDados.envioNFCeBaixadasSaida, "").ToString());
            var dataNFCEAPartir = UtilsCW.gf_null_date(iDados.enviarNFCeSaidaBoxeAPartir);
            // The NFC-e date is set only when the text form of the date value is not empty; the
            // other six dates are parsed without this check.
            if (!string.IsNullOrEmpty(dataNFCEAPartir.ToString()))
            {
                this.iFormControlado.aprPreencheDataNFCESaida(DateTime.Parse(UtilsCW.gf_null_date(iDados.enviarNFCeSaidaBoxeAPartir).ToString()));
            }

            // Runs after all radios and dates are filled, so the form applies its rule to the
            // loaded values.
            this.iFormControlado.aprPreencherRegraBOXE();
            this.iFormControlado.aprPreencherAccountEmailRetorno(UtilsCW.gf_null(iDados.emailRetorno).ToString());            
        }

        /// <summary>
        /// Checks the form in a fixed order and stops at the first failure, which shows a message,
        /// selects the tab holding the field (0 general, 1 certificates, 2 sending) and focuses it
        /// before returning false.
        /// </summary>
        private bool validarCampos()
        {
            // Filled by isPossuiCaracteresEspeciais through ref with the characters it found, so
            // the e-mail message can name them.
            string invalido = null;
            string inscricaoMsg = "";

            //Guia Geral
            if(string.IsNullOrWhiteSpace(this.iFormControlado.aprObterNomeEmp()))
            {
                exibirMensagemAviso("O nome da empresa não foi informado.");
                this.iFormControlado.aprObterTabControl().SelectTab(0);
                this.iFormControlado.aprObterControleFocoNomeEmpresa().Focus();
                return false;
            }

            // The combo index is turned back into the inscription type code that the switch and
            // later checks compare against.
            int tipoInscricao = UtilsCW.getTipoInscricaoFromIndex(this.iFormControlado.aprObterTipoInsc());

            if (string.IsNullOrWhiteSpace(this.iFormControlado.aprObterCNPJCpfCei()))
            {
                // Chooses the document name for the message from the type: 1 CNPJ, 2 CPF, 3 CEI, 6
                // CAEPF.
                switch (tipoInscricao)
                {
                    case 1:
                        inscricaoMsg = "CNPJ";
                        break;
                    case 2:
                        inscricaoMsg = "CPF";
                        break;
                    case 3:
                        inscricaoMsg = "CEI";
                        break;
                    case 6:
                        inscricaoMsg = "CAEPF";
                        break;
                }
                exibirMensagemAviso("O " + inscricaoMsg + " da empresa não foi informado.");
                this.iFormControlado.aprObterTabControl().SelectTab(0);
                this.iFormControlado.aprObterControleFocoCNPJ().Focus();
                return false;
            }

            // CEI and CAEPF companies must also give the CNPJ/CPF of the certificate holder, since
            // those inscriptions are not checked against a certificate directly.
            if (tipoInscricao == 3 || tipoInscricao == 6)
            {
                if (string.IsNullOrWhiteSpace(this.iFormControlado.aprObterCNPJCpfCeiCertificado()))
                {
                    exibirMensagemAviso("O CNPJ/CPF do Certificado Digital não foi informado.");
                    this.iFormControlado.aprObterTabControl().SelectTab(0);
                    this.iFormControlado.aprObterControleFocoCNPJCertificado().Focus();
                    return false;
                }
            }

            // Duplicate checks apply only to new entries, comparing the unmasked typed value with
            // each stored cnpj and, when the manifestation option is on with a certificate
            // inscription, with each stored cnpjCertificado.
            if(this.isModoEdicao.Equals(MODO_EDICAO_INCLUIR))
            {
                if(this.ioListaEmpresas.FindIndex(empresa => empresa.cnpj.Equals(UtilsCW.getInscricaoSemMascara(this.iFormControlado.aprObterCNPJCpfCei()))) >= 0)
                {
                    this.iFormControlado.aprObterTabControl().SelectTab(0);
                    this.iFormControlado.aprObterControleFocoCNPJ().Focus();
                    exibirMensagemErro("Essa Inscrição já foi informada.");
                    return false;
                }
                if(this.iFormControlado.aprObterCertificadoManifestacao() & UtilsCW.gf_null(this.iFormControlado.aprObterCNPJCpfCeiCertificado()) != "")
                {
                    if (this.ioListaEmpresas.FindIndex(empresa => UtilsCW.gf_null(empresa.cnpjCertificado).Equals(UtilsCW.getInscricaoSemMascara(this.iFormControlado.aprObterCNPJCpfCeiCertificado()))) >= 0)
                    {
                        this.iFormControlado.aprObterTabControl().SelectTab(0);
                        this.iFormControlado.aprObterControleFocoCNPJCertificado().Focus();
                        exibirMensagemErro("Essa Inscrição já foi informada.");
                        return false;
                    }
                }                
            }

            // NFC-e download for a company in SC needs an accountant code; for SP the certificate
            // rules below apply instead.
            if (this.iFormControlado.aprObterNFCeWebServiceSaida() && this.iFormControlado.aprObterUfEmpresaNFCe().Equals("SC") && string.IsNullOrWhiteSpace(this.iFormControlado.aprObterCodigoContador()))
            {
                exibirMensagemAviso("Contador não informado. Para realizar a baixa de Notas Fiscais de Consumidor Eletrônica (NFC-e) é necessário informar um Contador.");
                this.iFormControlado.aprObterTabControl().SelectTab(0);
                this.iFormControlado.aprObterControleFocoCodigoContador().Focus();
                return false;
            }

            //Guia Certificados/Outras Opções
            if (this.iFormControlado.aprObterImportarNotasViaWebServiceEntrada() || this.iFormControlado.aprObterImportarCTeViaWebServiceEntrada() || this.iFormControlado.aprObterNFSeWebServiceEntrada() || this.iFormControlado.aprObterNFSeWebServiceServico() || (this.iFormControlado.aprObterNFCeWebServiceSaida() && this.iFormControlado.aprObterUfEmpresaNFCe().Equals("SP")))
            {
                // Reached when any inbound import, any NFS-e option or SP NFC-e is on, since all
                // of these use the main certificate; this flag collects a failure from the
                // ownership switch below.
                bool invalidaDigitado = false;

                if (this.iFormControlado.aprObterCertificadoDigital() == null)
                {
                    exibirMensagemAviso("O certificado digital não foi selecionado.");
                    this.iFormControlado.aprObterTabControl().SelectTab(1);
                    this.iFormControlado.aprObterControleFocoCertificadoDigital().Focus();
                    return false;
                }

                // A certificate counts as A3 if it reports so itself or if the A3 option is set to
                // S; either case blocks NFS-e download.
                if ((this.iFormControlado.aprObterCertificadoDigital().aprIsA3() | this.iFormControlado.aprObterCertificadoTipoA3().Equals("S")) & (this.iFormControlado.aprObterNFSeWebServiceEntrada() | this.iFormControlado.aprObterNFSeWebServiceServico()))
                {
                    exibirMensagemAviso("Não é possível realizar o download da NFS-e com certificado tipo A3. Selecione um certificado tipo A1 ou desmarque a opção 'Nota Fiscal de Serviços Eletrônica - NFS-e'.");
                    this.iFormControlado.aprObterTabControl().SelectTab(1);
                    this.iFormControlado.aprObterControleFocoCertificadoDigital().Focus();
                    return false;
                }

                // Same A3 rule for NFC-e, applied only when the company state is SP.
                if ((this.iFormControlado.aprObterCertificadoDigital().aprIsA3() | this.iFormControlado.aprObterCertificadoTipoA3().Equals("S")) & this.iFormControlado.aprObterNFCeWebServiceSaida() && this.iFormControlado.aprObterUfEmpresaNFCe().Equals("SP"))
                {
                    exibirMensagemAviso("Não é possível realizar o download da NFC-e com certificado tipo A3. Selecione um certificado tipo A1 ou desmarque a opção \"Nota Fiscal de Consumidor Eletrônica - NFC-e\".");
                    this.iFormControlado.aprObterTabControl().SelectTab(1);
                    this.iFormControlado.aprObterControleFocoCertificadoDigital().Focus();
                    return false;
                }

                string docInscricaoCliente;
                // CNPJ and CPF companies are matched to the certificate by their own inscription;
                // CEI and CAEPF ones by the certificate inscription entered on the general tab.
                if(tipoInscricao == (int)UtilsCW.eTipoInscricao.CNPJ || tipoInscricao == (int)UtilsCW.eTipoInscricao.CPF)
                {
                    docInscricaoCliente = this.iFormControlado.aprObterCNPJCpfCei();
                }
                else
                {
                    docInscricaoCliente = this.iFormControlado.aprObterCNPJCpfCeiCertificado();
                }

                string numDocCertificado = UtilsCW.getInscricaoSemMascara(docInscricaoCliente);
                // An inscription of 11 digits is compared on its first 9 and one of 14 digits on
                // its first 8; e.g. 12345678000199 passes against a certificate for 12345678000270
                // because both start with 12345678, and any other length skips the check.
                switch (numDocCertificado.Length)
                {
                    case 11:
                        if (numDocCertificado.Substring(0, 9) != this.iFormControlado.aprObterCertificadoDigital().aprGetEmitidoPara().Substring(0, 9)) //Eliminar dígitos de controle.
                        {
                            exibirMensagemAviso("O CPF informado não pertence ao certificado digital selecionado.");
                            invalidaDigitado = true;
                        }
                        break;

                    case 14:
                        if (numDocCertificado.Substring(0, 8) != this.iFormControlado.aprObterCertificadoDigital().aprGetEmitidoPara().Substring(0, 8)) //Eliminar dígitos de controle e de posição da raiz do cnpj.
                        {
                            exibirMensagemAviso("O CNPJ informado não pertence ao certificado digital selecionado.");
                            invalidaDigitado = true;
                        }
                        break;
                }

                if(invalidaDigitado)
                {
                    this.iFormControlado.aprObterTabControl().SelectTab(1);
                    this.iFormControlado.aprObterControleFocoCertificadoDigital().Focus();
                    return false;
                }
            }

            //Restringir uso do certificado A1 da Filial no download de NFCe
            if (this.iFormControlado.aprObterNFCeWebServiceSaida() && this.iFormControlado.aprObterUfEmpresaNFCe().Equals("SP") && this.iFormControlado.aprObterCertificadoDigital() != null)
            {
                string tipo = UtilsCW.getInscricaoSemMascara(this.iFormControlado.aprObterCNPJCpfCei());
                if(tipo.Length == 14 && tipo != this.iFormControlado.aprObterCertificadoDigital().aprGetEmitidoPara())
                {
                    exibirMensagemAviso("Não é permitido utilizar o certificado da matriz para download de NFC-e na empresa filial.");
                    this.iFormControlado.aprObterTabControl().SelectTab(1);
                    this.iFormControlado.aprObterControleFocoCertificadoDigital().Focus();
                    return false;
                }
            }

            // Outbound NF-e or CT-e import needs the outbound certificate and the authorised third
            // party inscription, checked against that certificate.
            if (this.iFormControlado.aprObterImportarNotasViaWebServiceSaida() || this.iFormControlado.aprObterImportarCTeViaWebServiceSaida())
            {
                if (this.iFormControlado.aprObterCertificadoDigitalSaida() == null)
                {
                    exibirMensagemAviso("O certificado digital não foi selecionado.");
                    this.iFormControlado.aprObterTabControl().SelectTab(1);
                    this.iFormControlado.aprObterControleFocoCertificadoDigitalSaida().Focus();
                    return false;
                }
                string cnpjSefaz = UtilsCW.getInscricaoSemMascara(this.iFormControlado.aprObterCNPJSaida());
                if (string.IsNullOrWhiteSpace(cnpjSefaz))
                {
                    exibirMensagemAviso("O CNPJ/CPF do Terceiro Autorizado não foi informado.");
                    this.iFormControlado.aprObterTabControl().SelectTab(1);
                    this.iFormControlado.aprObterControleFocoCNPJSaida().Focus();
                    return false;
                }
                else if (cnpjSefaz.Length == 11)
                {
                    // An 11-digit CPF must match the outbound certificate's EmitidoPara in full,
                    // unlike the 9-digit comparison used for the main certificate.
                    if (cnpjSefaz != this.iFormControlado.aprObterCertificadoDigitalSaida().aprGetEmitidoPara())
                    {
                        exibirMensagemAviso("O CPF informado não pertence ao certificado digital.");
                        this.iFormControlado.aprObterTabControl().SelectTab(1);
                        this.iFormControlado.aprObterControleFocoCertificadoDigitalSaida().Focus();
                        return false;
                    }
                }
                else if (cnpjSefaz.Length == 14)
                {
                    // A 14-digit CNPJ only needs the same 8-digit root as the outbound
                    // certificate, so any branch of the holder's company is accepted.
                    if (cnpjSefaz.Substring(0, 8) != this.iFormControlado.aprObterCertificadoDigitalSaida().aprGetEmitidoPara().Substring(0, 8)) //Eliminar dígitos de controle e de posição da raiz do cnpj.
                    {
                        exibirMensagemAviso("O CNPJ informado não pertence ao certificado digital.");
                        this.iFormControlado.aprObterTabControl().SelectTab(1);
                        this.iFormControlado.aprObterControleFocoCertificadoDigitalSaida().Focus();
                        return false;
                    }
                }
            }

            // Guia 'Envio Notas'
            if ((this.iFormControlado.aprObterRadioNotaEntrada() == "B" && this.iFormControlado.aprObterControleDataNFEntrada().Enabled) || (this.iFormControlado.aprObterRadioCTEntrada() == "B" && this.iFormControlado.aprObterControleDataCTEntrada().Enabled) ||
                (this.iFormControlado.aprObterRadioNotaSaida() == "B" && this.iFormControlado.aprObterControleDataNFSaida().Enabled) || (this.iFormControlado.aprObterRadioCTSaida() == "B" && this.iFormControlado.aprObterControleDataCTSaida().Enabled) ||
                (this.iFormControlado.aprObterRadioNFSeEntrada() == "B" && this.iFormControlado.aprObterControleDataNFSeEntrada().Enabled) || (this.iFormControlado.aprObterRadioNFSeServico() == "B" && this.iFormControlado.aprObterControleDataNFSeServico().Enabled) ||
                (this.iFormControlado.aprObterRadioNFCESaida() == "B" && this.iFormControlado.aprObterControleDataNFCESaida().Enabled))
            {
                // Reached when any document type is set to B with its date control enabled; the
                // return e-mail must then be present, contain an @ and have no special characters.
                if (string.IsNullOrEmpty(this.iFormControlado.aprObterAccountEmailRetorno()))
                {
                    exibirMensagemAviso("E-mail de retorno do BOX-e não foi informado.");
                    this.iFormControlado.aprObterTabControl().SelectTab(2);
                    this.iFormControlado.aprFocoEmailRetornoBoxe().Focus();
                    return false;
                }

                if (!this.iFormControlado.aprObterAccountEmailRetorno().Contains("@"))
                {
                    exibirMensagemAviso("Email de retorno do BOX-e inválido.");
                    this.iFormControlado.aprObterTabControl().SelectTab(2);
                    this.iFormControlado.aprFocoEmailRetornoBoxe().Focus();
                    return false;
                }

                if (UtilsCW.isPossuiCaracteresEspeciais(this.iFormControlado.aprObterAccountEmailRetorno(), ref invalido))
                {
                    exibirMensagemAviso("Não é permitido informar e-mail com caractere(s) especial(is) " + invalido + ".");
                    this.iFormControlado.aprObterTabControl().SelectTab(2);
                    this.iFormControlado.aprFocoEmailRetornoBoxe().Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Save handler wired to EventoGravar: validates, writes every form value into iDados,
        /// updates the shared list, may offer to extend operation confirmation to other companies,
        /// then closes and raises GravouDadosBanco.
        /// </summary>
        private void gravarDados(object sender, EventArgs e)
        {
            int indiceEmpresa;
            bool confirmarOperacoesDemaisEmpresas = false;

            if (!this.validarCampos())
            {
                return;
            }

            // A sequencial of 0 marks an entry never saved; it gets the table's current maximum
            // plus one, e.g. a maximum of 7 gives 8.
            int sequencial = this.iDados.sequencial;
            if(UtilsCW.gf_null_int(sequencial.ToString()) == 0)
            {
                sequencial = this.iControleAplicacao.iControleBancoCW.getMax("sequencial", "efimportador_xml_belmelio") + 1;
                this.iDados.sequencial = sequencial;
            }

            //Guia Geral
            this.iDados.nomeEmpresa = this.iFormControlado.aprObterNomeEmp();
            this.iDados.tinsEmp = UtilsCW.getTipoInscricaoFromIndex(this.iFormControlado.aprObterTipoInsc());
            this.iDados.cnpj = UtilsCW.getInscricaoSemMascara(this.iFormControlado.aprObterCNPJCpfCei());

            // The certificate inscription is stored only while the manifestation option is on and
            // cleared otherwise, so an unchecked option cannot leave an old value behind.
            if (this.iFormControlado.aprObterCertificadoManifestacao())
            {
                this.iDados.cnpjCertificado = UtilsCW.getInscricaoSemMascara(this.iFormControlado.aprObterCNPJCpfCeiCertificado());
            }
            else
            {
                this.iDados.cnpjCertificado = "";
            }

            if (this.iFormControlado.aprObterImportarNotasViaWebServiceEntrada())
            {
                this.iDados.importarNotasViaWebServiceEntrada = "S";
            }
            else
            {
                this.iDados.importarNotasViaWebServiceEntrada = "N";
            }

            // The flag for the other companies is raised only when confirmation goes from null or
            // N to S, not when it was already S.
            if (this.iFormControlado.aprObterManifestarConfirmacaoOperacao())
            {
                if (iDados.manifestarConfirmacaoOperacao == null || iDados.manifestarConfirmacaoOperacao.Equals("N"))
                {
                    confirmarOperacoesDemaisEmpresas = true;
                }
                this.iDados.manifestarConfirmacaoOperacao = "S";
            }
            else
            {
                this.iDados.manifestarConfirmacaoOperacao = "N";
            }

            if (this.iFormControlado.aprObterImportarCTeViaWebServiceEntrada())
            {
                this.iDados.importarCTeViaWebServiceEntrada = "S";
            }
            else
            {
                this.iDados.importarCTeViaWebServiceEntrada = "N";
            }

            if (this.iFormControlado.aprObterImportarNotasViaWebServiceSaida())
            {
                this.iDados.importarNotasViaWebServiceSaida = "S";
            }
            else
            {
                this.iDados.importarNotasViaWebServiceSaida = "N";
            }

            if (this.iFormControlado.aprObterImportarCTeViaWebServiceSaida())
            {
                this.iDados.importarCTeViaWebServiceSaida = "S";
            }
            else
            {
                this.iDados.importarCTeViaWebServiceSaida = "N";
            }

            // The previous NFS-e flags are read before being overwritten below; reading them later
            // would compare the new values with themselves.
            bool oldNFSeEntrada = UtilsCW.converteStringParaBoolean(this.iDados.importarNFSeViaWebServiceEntrada);
            bool oldNFSeServico = UtilsCW.converteStringParaBoolean(this.iDados.importarNFSeViaWebServiceServico);

            if (this.iFormControlado.aprObterNFSeWebServiceEntrada())
            {
                this.iDados.importarNFSeViaWebServiceEntrada = "S";
            }
            else
            {
                this.iDados.importarNFSeViaWebServiceEntrada = "N";
            }

            if (this.iFormControlado.aprObterNFSeWebServiceServico())
            {
                this.iDados.importarNFSeViaWebServiceServico = "S";
            }
            else
            {
                this.iDados.importarNFSeViaWebServiceServico = "N";
            }

            // Resets the NFS-e NSU when one NFS-e option is newly checked while the other was
            // already on; e.g. old inbound N, old service S and inbound now checked gives a reset,
            // while turning both on from N does not.
            if ((this.iFormControlado.aprObterNFSeWebServiceEntrada() && oldNFSeEntrada == false && oldNFSeServico == true) ||
               (this.iFormControlado.aprObterNFSeWebServiceServico() && oldNFSeServico == false && oldNFSeEntrada == true))
            {
                this.iDados.resetarUltimoNSUEnviadoNFSe = true;
                this.iDados.ultimoNSUEnviadoNFSe = 0;
            }
            else
            {
                this.iDados.resetarUltimoNSUEnviadoNFSe = false;
            };

            this.iDados.ufEmpresa = this.iFormControlado.aprObterUfEmpresaNFCe();
            if (this.iFormControlado.aprObterNFCeWebServiceSaida())
            {
                this.iDados.importarNFCeViaWebServiceSaida = "S";
            }
            else
            {
                this.iDados.importarNFCeViaWebServiceSaida = "N";
            }

            //Guia Certificados/Outras Opções
            if (this.iFormControlado.aprObterCertificadoDigital() == null)//está vazio
            {
                this.iDados.certificadoDigital = "";
                this.iDados.emitidoPara = "";
            }            
            else
            {
                // The friendly name stored here is what carregarDadosGuiaCertificados later
                // matches to reselect the certificate.
                this.iDados.certificadoDigital = UtilsCW.gf_null(this.iFormControlado.aprObterCertificadoDigital().aprGetNomeAmigavel());
                // EmitidoPara is taken from the certificate subject's simple name via GetNameInfo,
                // read now from the selected certificate.
                this.iDados.emitidoPara = UtilsCW.gf_null(this.iFormControlado.aprObterCertificadoDigital().getCertificado().GetNameInfo(X509NameType.SimpleName, false).ToString());
            }            
            this.iDados.certificadoDigitalA3 = this.iFormControlado.aprObterCertificadoTipoA3();
                        
            if (this.iFormControlado.aprObterCertificadoDigitalSaida() == null)//está vazio
            {
                this.iDados.certificadoDigitalSaida = "";
                this.iDados.emitidoParaSaida = "";
            }
            else
            {
                this.iDados.certificadoDigitalSaida = UtilsCW.gf_null(this.iFormControlado.aprObterCertificadoDigitalSaida().aprGetNomeAmigavel());
                this.iDados.emitidoParaSaida = UtilsCW.gf_null(this.iFormControlado.aprObterCertificadoDigitalSaida().getCertificado().GetNameInfo(X509NameType.SimpleName, false).ToString());
            }

            this.iDados.certificadoDigitalA3Saida = this.iFormControlado.aprObterCertificadoTipoA3Saida();

            this.iDados.inscricaoSaida = UtilsCW.getInscricaoSemMascara(this.iFormControlado.aprObterCNPJSaida());
                       
            //Guia 'Envio Notas'
            this.iDados.envioNotasBaixadas = this.iFormControlado.aprObterRadioNotaEntrada();
            // Dates are copied whether or not their radio is B, so an unused date is still stored.
            this.iDados.enviarNotasEntradaBoxeAPartir = this.iFormControlado.aprObterDataNFEntrada();
            this.iDados.envioCTeBaixadasEntrada = this.iFormControlado.aprObterRadioCTEntrada();
            this.iDados.enviarCTeEntradaBoxeAPartir = this.iFormControlado.aprObterDataCTEntrada();

            this.iDados.envioNotasBaixadasSaida = this.iFormControlado.aprObterRadioNotaSaida();
            this.iDados.enviarNotasSaidaBoxeAPartir = this.iFormControlado.aprObterDataNFSaida();
            this.iDados.envioCTeBaixadasSaida = this.iFormControlado.aprObterRadioCTSaida();
            this.iDados.enviarCTeSaidaBoxeAPartir = this.iFormControlado.aprObterDataCTSaida();

            this.iDados.enviarNFSeEntradaBoxe = this.iFormControlado.aprObterRadioNFSeEntrada();
            this.iDados.enviarNFSeEntradaBoxeAPartir = this.iFormControlado.aprObterDataNFSeEntrada();
            this.iDados.enviarNFSeServicoBoxe = this.iFormControlado.aprObterRadioNFSeServico();
            this.iDados.enviarNFSeServicoBoxeAPartir = this.iFormControlado.aprObterDataNFSeServico();

            this.iDados.envioNFCeBaixadasSaida = this.iFormControlado.aprObterRadioNFCESaida();
            this.iDados.enviarNFCeSaidaBoxeAPartir = this.iFormControlado.aprObterDataNFCESaida();

            this.iDados.emailRetorno = this.iFormControlado.aprObterAccountEmailRetorno();

            Int64 codigoContadorInformado;
            // A blank or non-numeric code stores null instead of zero, and carregarDadosGuiaGeral
            // then shows an empty text box.
            this.iDados.codigoContador = (Int64.TryParse(this.iFormControlado.aprObterCodigoContador(), out codigoContadorInformado) ? codigoContadorInformado : (Int64?)null);
            
            // New entries are appended; edited ones are located by the unmasked CNPJ just saved
            // into iDados and put back at the same index.
            if(this.isModoEdicao.Equals(MODO_EDICAO_INCLUIR))
            {
                this.ioListaEmpresas.Add(this.iDados);
            }
            else
            {
                indiceEmpresa = this.ioListaEmpresas.FindIndex(empresa => empresa.cnpj.Equals(this.iDados.cnpj));
                this.ioListaEmpresas[indiceEmpresa] = this.iDados;
            }

            if(confirmarOperacoesDemaisEmpresas)
            {
                //Em caso de modificação: verifica se a empresa atual é a única configurada para importação de notas como Confirmação de Operação OU
                //                        verifica se a empresa atual já está configurada para importação de notas como Confirmação de Operação.
                //                        Se tiverem empresas configuradas para importar NF-es e nos dois casos acima não for verdade, pergunta se o usuário deseja definir para as demais.
                confirmarOperacoesDemaisEmpresas = this.ioListaEmpresas.Count > 1;
                if (confirmarOperacoesDemaisEmpresas && this.exibeMensagemPerguntaSimNao("Deseja aplicar esta configuração para todas as empresas configuradas para importar NF-e de entrada?", "Aviso"))
                {
                    // Runs only when the user answers yes; the notice below is shown in either
                    // case.
                    this.defineConfirmacaoOperacaoDemaisEmpresas();
                }

                this.exibirMensagemAviso("Serão manifestadas como Confirmação de Operação somente as NF-es que estiverem fora do prazo para a manifestação como Ciência da Operação.");
            }

            // The screen is closed before GravouDadosBanco is raised, so subscribers see the
            // updated list with the form already gone.
            this.fecharTela();
            this.OnGravouDados(EventArgs.Empty);
        }

        /// <summary>
        /// Sets confirmation to S on every entry in the list whose inbound NF-e import is S, the
        /// current entry included; other entries are left untouched.
        /// </summary>
        private void defineConfirmacaoOperacaoDemaisEmpresas()
        {
            foreach(DadosEFImportadorXMLBelmeLioCliente empresa in this.ioListaEmpresas)
            {
                if(empresa.importarNotasViaWebServiceEntrada != null && empresa.importarNotasViaWebServiceEntrada.Equals("S"))
                {
                    empresa.manifestarConfirmacaoOperacao = "S";
                }
            }
            //Find demonstrou erro, utilizado forma básica de loop.
        }

        /// <summary>
        /// Reads both certificate stores, keeps certificates whose expiry date is today or later
        /// and returns them ordered by thumbprint, so the store they came from does not decide the
        /// order.
        /// </summary>
        private List<AComunicacao.ICertificado> getCertificados()
        {
            AComunicacao aComunicacao = new AComunicacao();
            List<AComunicacao.ICertificado> certificadosWindows, certificadosUsuario;

            List<AComunicacao.ICertificado> certificadosValidos = new List<AComunicacao.ICertificado>();

            try
            {
                // setLojaCertificados is called before each read with the same code as the read
                // that follows it.
                aComunicacao.setLojaCertificados(1); // CurrentUser;
                certificadosUsuario = aComunicacao.getCertificados(1);
                aComunicacao.setLojaCertificados(2); // LocalMachine;
                certificadosWindows = aComunicacao.getCertificados(2);

                // A null result from either store is skipped, leaving only the other store's
                // certificates.
                if (certificadosWindows != null)
                {
                    foreach (AComunicacao.ICertificado certificado in certificadosWindows)
                    {
                        // A certificate expiring today is still kept, because the comparison is
                        // less than or equal.
                        if (DateTime.Today <= certificado.getDataVencimento())
                        {
                            certificadosValidos.Add(certificado);
                        }
                    }
                }

                if (certificadosUsuario != null)
                {
                    foreach (AComunicacao.ICertificado certificado in certificadosUsuario)
                    {
                        if (DateTime.Today <= certificado.getDataVencimento())
                        {
                            certificadosValidos.Add(certificado);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGUteis.escreve("Erro durante execução do método getCertificados(): " + ex.Message);
                Static.exibeMensagemErro("Não foi encontrado o repositório padrão de certificados.");
            }

            if (certificadosValidos.Count > 0)
            {
                // Sorting is skipped for an empty list, and the sorted result replaces the list
                // object that is returned.
                certificadosValidos = certificadosValidos.OrderBy(o => o.getCertificado().Thumbprint).ToList<AComunicacao.ICertificado>();
            }

            return certificadosValidos;
        }

        private void carregarDadosControle(string asCNPJ = "")//Garantir que o despache de evento de alteração de dados ocorra para atualizar o grid.
        {
            // A blank CNPJ creates a fresh entry not yet in the list; otherwise the list's own
            // object is used, so edits write straight into it.
            if(string.IsNullOrWhiteSpace(asCNPJ))
            {
                this.iDados = new DadosEFImportadorXMLBelmeLioCliente();
            }
            else
            {
                this.iDados = this.ioListaEmpresas.Find(empresa => empresa.cnpj.Equals(asCNPJ));
            }
        }
        
        protected override System.Windows.Forms.Form getFormControlado()
        {
            return this.iFormControlado;
        }

        protected override ControleAplicacao getControleAplicacao()
        {
            return this.iControleAplicacao;
        }

        /// <summary>
        /// Links the form's save event and the accountant code box and button to the handlers of
        /// this class; GravouDadosBanco is raised separately by gravarDados.
        /// </summary>
        protected override void carregarEventHandlers()
        {
            this.iFormControlado.EventoGravar += new EventHandler(this.gravarDados);
            this.iFormControlado.aprObterTexBoxCodigoContador().Leave += new EventHandler(tbCodigoContador_Leave);
            this.iFormControlado.aprObterBotaoContador().Click += new EventHandler(this.onClicouBotaoContador);
            this.iFormControlado.aprObterTexBoxCodigoContador().KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodigoContador_KeyDown);
        }

        /// <summary>
        /// Opens the accountant form with the typed code, or 0 when it does not parse; on OK the
        /// code and name are filled and the form's certificate focus method gets true.
        /// </summary>
        private void onClicouBotaoContador(object sender, EventArgs e)
        {
            Int32 iCodigoContadorInformado = 0;
            Int32.TryParse(this.iFormControlado.aprObterCodigoContador(), out iCodigoContadorInformado);

            FormDadosContadorCliente consulta = new FormDadosContadorCliente(this.iControleAplicacao.iControleBancoCW, iCodigoContadorInformado);
            if (consulta.ShowDialog(this.iFormControlado) == System.Windows.Forms.DialogResult.OK)
            {
                this.iFormControlado.aprPreencherCodigoContador(consulta.aprObterCodigoSelecionado().ToString());
                this.iFormControlado.aprPreencherNomeContador(consulta.aprObterNomeSelecionado());
                this.iFormControlado.aprDefinirFocoBotaoCertificado(true);
            }
        }

        /// <summary>
        /// F2 opens the list of accountants and F7 acts like the button; both mark the key as
        /// handled and suppressed so it does not reach the text box.
        /// </summary>
        private void tbCodigoContador_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.abrirConsultaContador();
            }
            else if(e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.onClicouBotaoContador(sender, e);
            }
        }
        /// <summary>
        /// Loads every accountant ordered by NOME; an empty result shows a warning and opens no
        /// window.
        /// </summary>
        private void abrirConsultaContador()
        {
            List<DadosGEContadorCliente> contadoresBase = iControleAplicacao.iControleBancoCW.getListaDadosGEContadorCliente("ORDER BY NOME");
            if (contadoresBase.Count == 0)
            {
                exibirMensagemAviso("Sem dados para consultar.");
                return;
            }

            // On OK the chosen code and name fill the form, the same as the button path.
            frm_selecaoContadorCliente consulta = new frm_selecaoContadorCliente(contadoresBase);
            if (consulta.ShowDialog(this.iFormControlado) == System.Windows.Forms.DialogResult.OK)
            {
                this.iFormControlado.aprPreencherCodigoContador(consulta.iiCodigoSelecionado.ToString());
                this.iFormControlado.aprPreencherNomeContador(consulta.isNomeSelecionado);
                this.iFormControlado.aprDefinirFocoBotaoCertificado(true);
            }
        }

        /// <summary>
        /// Fills the three tabs in order and passes false to the certificate focus method; it
        /// returns true in every case, as no step here reports failure.
        /// </summary>
        protected override Boolean carregarDados()
        {
            this.carregarDadosGuiaGeral();
            this.carregarDadosGuiaCertificados();
            this.carregarDadosGuiaEnvioNotas();
            this.iFormControlado.aprDefinirFocoBotaoCertificado(false);
            return true;
        }

        /// <summary>
        /// Returns the same list object given to the constructor, including any entry added or
        /// replaced by gravarDados.
        /// </summary>
        public List<DadosEFImportadorXMLBelmeLioCliente> getListaEmpresas()
        {
            return this.ioListaEmpresas;
        }
    }
}
