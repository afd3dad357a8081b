using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml;

namespace Importacao_NF_e_BelmeLio_Cliente
{
    /// <summary>
    /// Queries the distribution web service once per distinct certificate and loads the returned
    /// documents into the catalog. ilCNPJEmpresas, ilSeqEmps and ilInscricoesEmitente are parallel
    /// lists: the same index describes the same company. They are rebuilt for each certificate.
    /// </summary>
    public class ConsultaChaveWS : ConsultaNFeBase
    {
        protected List<String> ilCNPJEmpresas;
        /// <summary>
        /// Holds codiEmp in web service mode and sequencial in client mode. These are the keys that
        /// getUltNSU and atualizaUltNSU match against CODI_EMP or SEQ_EMP.
        /// </summary>
        protected List<int> ilSeqEmps;
        protected List<String> ilInscricoesEmitente;
        protected String csInscricao;
        protected List<X509Certificate2> ilCertificadosConsulta;
        protected List<DadosEFImportadorXMLBelmeLio> ilEmpresasCertificado;
        protected List<DadosEFImportadorXMLBelmeLioCliente> ilEmpresasClienteCertificado;
        /// <summary>
        /// Loop counter of processoThread, kept as a field because getCertificadoConsulta reads it.
        /// It is only valid from 0 to getQuantidadeCertificadosUtilizar() - 1.
        /// </summary>
        protected int ciIndiceCertificado;
        protected int ciSequenciaEmp;

        /// <summary>
        /// Construtor padrão (vazio)
        /// </summary>
        public ConsultaChaveWS(String aoNome, int aiTipoProcesso, bool lbAguardarExecução, String anMensagemTipoProcesso)
            : base(aoNome, aiTipoProcesso, lbAguardarExecução, anMensagemTipoProcesso)
        {

        }

        /// <summary>
        /// Processo executado na thread, trata e obtém os dados de notas do Belmelio para preencher a chave no Catálogo.
        /// </summary>
        protected override void processoThread()
        {
            try
            {
                int liQtdeRegistrosOk = 0; //Quantidade de Registros Ok.
                int liQtdeNotasOk = 0; //Quantidade de notas lidas.     
                int liQtdeNotasErro = 0;
                WebException lnException; //Exceção de conexão, retornada pelo componente de serviço de busca de XML.
                Boolean lbIPBloqueadoWebService = false; //Indica se IP foi bloqueado ou não no WebService da Receita.
                Boolean lbAlterarTempoProximaConsulta = false; //Indica se deve ou não alterar o tempo da próxima consulta. 
                ibMsgProcessoConcluido = false;

                // Any exception inside leaves the list partly filled, and the loop below uses
                // whatever was added.
                CarregaListasDeCertificados();
                log("Quantidade de Empresas: " + Convert.ToString(getQuantidadeCertificadosUtilizar()), 0);

                for (ciIndiceCertificado = 0; ciIndiceCertificado < getQuantidadeCertificadosUtilizar(); ciIndiceCertificado++)
                {
                    if (isPararProcessoThread())
                    {
                        //Interrompido pelo usuário.
                        return;
                    }
                    // MaxNSU starts at -1 and the control at 0, so the while condition below is
                    // true and at least one query is sent for each certificate.
                    setUltNSUControle(0, false);
                    setMaxNSU(-1, false);

                    //Carrega as empresas e os CNPJs do certificado atual:
                    carregaDadosConsulta();

                    // Certificates whose companies were all filtered out by carregaListaDeEmpresas
                    // are skipped without any query.
                    if (getQuantidadeEmpresasCertificado() != 0)
                    {
                        //Atualiza a interface gráfica com informações do processo:
                        adicionaComunicacao("Conectando na Receita para buscar " + getMensagemTipoProcesso().Replace("notas", "") +
                            ", certificado " + getNomeAmigavelCertificadoConsulta() + ".");

                        //Variável que indica que está consultando algum HOST (Nâo finalizando Thread).
                        ibMsgProcessoConcluido = true;

                        //Verifica se já deve consultar nota com o certificado digital, se já pode consultar, realiza as consultas:
                        if (icControleCertificados.verificaCertificado(getCertificadoConsulta(), getCNPJEmpresas(),
                            iConexao, getTipoNotaString(), getModeloNota()))
                        {
                            Boolean fbMostrarMsg = true;
                            // recebeRetorno moves both values after each answer. The loop ends
                            // when the control reaches the maxNSU returned by the service, or when
                            // both are set to 0.
                            while (getMaxNSU() != getUltNSUControle())
                            {
                                if (isPararProcessoThread())
                                {
                                    //Interrompido pelo usuário.
                                    return;
                                }

                                //Inicializa objetos e variáveis com dados do retorno da consulta à distNSU:
                                XmlNode loRetorno = null;
                                lnException = null;
                                log("Processo Iniciado - Busca NSU BelmeLio - " + getNomeAmigavelCertificadoConsulta(), 1);

                                //Se a consulta retornar OK, processa o retorno:
                                if (enviaConsulta(ref loRetorno, ref lnException))
                                {
                                    log("Processo Finalizado - Busca NSU BelmeLio - " + getNomeAmigavelCertificadoConsulta(), 1);
                                    //Irá imprimir mensagem na Interface apenas 1 vez.
                                    if (fbMostrarMsg)
                                    {
                                        adicionaComunicacao("Conexão realizada com sucesso, " + getNomeAmigavelCertificadoConsulta() + ".");
                                        fbMostrarMsg = false;
                                    }
                                    // Documents read are added into liQtdeRegistrosOk, and
                                    // cancellation records are added into liQtdeNotasErro.
                                    recebeRetorno(loRetorno, ref liQtdeRegistrosOk, ref liQtdeNotasErro);
                                }
                                else
                                {
                                    log("Processo Finalizado com erros - Busca NSU BelmeLio - " + getNomeAmigavelCertificadoConsulta(), 1);
                                    //Trata o erro para contabilizar tentativas, etc...
                                    icGerenciadorErros.libera(iiQtdTentativasErroControlado);

                                    // Only a -1 result changes the flow. Any other result leaves
                                    // the NSU values untouched, so the same query is sent again on
                                    // the next pass.
                                    if (icGerenciadorErros.atualizaErrosConexao(lnException, ref lbIPBloqueadoWebService) == -1)
                                    {
                                        icGerenciadorErros.incrementaTentativas(getCNPJEmpresa(), getCertificadoConsulta().Subject);

                                        if (lbIPBloqueadoWebService)
                                        {
                                            //Seta a maxNSU igual ao ultNSU, para que o programa finalize o loop e aguarde nova consulta.
                                            setMaxNSU(0, true);
                                            setUltNSUControle(0, true);
                                            continue;
                                        }
                                        else
                                            break;
                                    }
                                }

                                liQtdeNotasOk = liQtdeNotasOk + liQtdeRegistrosOk;
                                liQtdeRegistrosOk = 0;
                            }

                            adicionaComunicacao("Finaliza - Busca de " + getMensagemTipoProcesso().Replace("notas", "") +
                                ", certificado " + getNomeAmigavelCertificadoConsulta() + ".");
                            adicionaComunicacao("Foram Obtidas " + Convert.ToString(liQtdeNotasOk) +
                                getMensagemTipoProcesso().Replace("notas", "") + " com sucesso, certificado " + getNomeAmigavelCertificadoConsulta() + ".");
                            adicionaComunicacao("Foram Obtidas " + Convert.ToString(liQtdeNotasErro) +
                                getMensagemTipoProcesso().Replace("notas", "") + " com erro, certificado " + getNomeAmigavelCertificadoConsulta() + ".");
                            // Counters are reset so that each certificate's summary counts only
                            // its own documents.
                            liQtdeRegistrosOk = 0;
                            liQtdeNotasOk = 0;
                            liQtdeNotasErro = 0;
                        }
                    }
                }
                log("Processo Finalizado", 0);
                defineSegundosAguardarProximaConsulta(lbAlterarTempoProximaConsulta);
            }
            catch (Exception e)
            {
                // One failure ends the whole pass, including the remaining certificates, and skips
                // defineSegundosAguardarProximaConsulta.
                logException("Erro inesperado: " + e.Message, 1);
            }
        }

        /// <summary>
        /// Recebe e trata retorno da consulta ao BelmeLio.
        /// </summary>
        /// <param name="aoNoEnvelope"></param>
        /// <param name="aiQtdeNotasOk">Quantidade de notas tratadas no Retorno</param>
        /// <param name="aiQtdeRegistros">Quantidade de registros de evento tratados no Retorno</param>
        protected override void recebeRetorno(XmlNode aoNoEnvelope, ref int aiQtdeNotasOk, ref int aiQtdeRegistros)
        {
            Decimal ldUltNSU;
            int liQtdeRegistros = 0;

            // A null envelope throws here, and the exception is caught in processoThread.
            log("Retorno da consulta à webservice do BelmeLio: " + aoNoEnvelope.InnerText, 1);

            //Remove registros de erros de comunicacao com estes CNPJs
            icErros.removeTodosErrosComunicacaoEmp(getCNPJEmpresas());

            //Obtem o código do status do retorno (105,6,8,138,656, etc);
            int codStatus = Convert.ToInt16(aoNoEnvelope[TAGS_DFE_FEDERAL.cStat].InnerText);

            // Both statuses advance the NSU values. Any other status is handled as a rejection in
            // the else branch.
            if (codStatus == 137 || codStatus == 138)
            {
                //Atualiza maxNSU e ultNSU com os retornados da Webservice:
                setMaxNSU(Convert.ToDecimal(aoNoEnvelope[TAGS_DFE_FEDERAL.maxNSU].InnerText), true);
                setUltNSUControle(Convert.ToDecimal(aoNoEnvelope[TAGS_DFE_FEDERAL.ultNSU].InnerText), true);

                if (codStatus == 138) //Caso tenha tido retorno de documentos compactados...
                {
                    // Each child of the lot is one compressed document and carries its own NSU
                    // attribute.
                    foreach (XmlElement loNo in aoNoEnvelope[TAGS_DFE_FEDERAL.loteNFe])
                    {
                        ldUltNSU = Convert.ToDecimal(loNo.Attributes["NSU"].InnerText);

                        //Grava o último NSU lido:
                        atualizaUltNSU(ldUltNSU);

                        log("NSU lido do retorno: " + Convert.ToString(ldUltNSU), 1);

                        //Converte o conteúdo do campo DOCZIP de base 64 para string e descompacta:
                        trataNota(icUtils.decodeDocZip(loNo.InnerText), ldUltNSU, ref liQtdeRegistros, "");
                        // Counts every document, including those trataNota ignores.
                        aiQtdeNotasOk = aiQtdeNotasOk + 1;
                        // trataNota resets liQtdeRegistros to 0 on entry, so this adds only the
                        // current document's records.
                        aiQtdeRegistros = aiQtdeRegistros + liQtdeRegistros;
                    }
                }
                else //Caso não tenha tido retorno de documentos, porem ultNSU < ultNSUControle...
                {
                    //Loga no catálogo que ocorreu 1 erro (insere registro em catálogo com chave em branco).
                    if (getUltNSU() < getMaxNSU() && getUltNSU() < getUltNSUControle())
                    {
                        log("NSU " + Convert.ToString(getUltNSU()) + " diz que não tem notas no catálogo para a empresa " + getNomeAmigavelCertificadoConsulta(), 1);
                        insereErroNSU(getNomeAmigavelCertificadoConsulta(), getModeloNota(), getUltNSU());
                        //Incrementa o UltNSU em 1 (para evitar looping), e faz uma nova tentativa.
                        atualizaUltNSU(getUltNSU() + 1);
                        // getUltNSU is read again after the update, so the control ends one above
                        // the newly stored value.
                        setUltNSUControle(getUltNSU() + 1, true);
                        return;
                    }

                    // Makes the control equal to the returned maxNSU, which ends the while loop in
                    // processoThread.
                    setUltNSUControle(Convert.ToDecimal(aoNoEnvelope[TAGS_DFE_FEDERAL.maxNSU].InnerText), false);
                    return;
                }
            }
            else
            {
                //Nao atualiza ultNSU e maxNSU com os valores retornados pela Webservice, caso tenha retornado erro:
                setMaxNSU(0, false);
                setUltNSUControle(0, false);
                //Insere erro de comunicação:
                icErros.insereErrosComunicacao(getCNPJEmpresas(), codStatus, aoNoEnvelope[TAGS_DFE_FEDERAL.xMotivo].InnerText);
                //Se IP foi bloqueado, aguarda 1 hora:
                if (codStatus == 656)
                {
                    log("1 hora de espera devido a Rejeição: Uso indevido, IP bloqueado temporariamente por uso indevido."
                        + getNomeAmigavelCertificadoConsulta(), 1);
                    // 3600 seconds is one hour.
                    defineSegundosAguardar(3600);
                }
            }
        }

        /// <summary>
        /// Verifica se a nota encontrada é uma nota fiscal de saída e se é para a inscrição estadual válida do emitente.
        /// </summary>
        /// <param name="aoDocumento">XmlDocument para validar a inscrição estadual (de acordo com a indicação informada em XML)</param>
        /// <param name="aiInscEstadual">1 para NFe ou 2 para CTe</param>
        /// <returns>TRUE -> Nota foi autorizada de saída</returns>
        protected bool isInscEstadualNotaSaidaAutorizadaCTe(XmlDocument aoDocumento, int aiInscEstadual)
        {
            // Shared by NFe (1) and CTe (2). On success it sets isCNPJEmpresa, ciSequenciaEmp and
            // csInscricao, which trataNota passes on to the catalog.
            bool liRetorno = false;

            if (icUtils.isAutorizadoNotaSaida(aoDocumento, getCNPJConsulta()))
            {
                int tipoNota = icUtils.getTipoNotaXML(aoDocumento, getModeloNota());
                String lsInscricao = icUtils.getInscricaoEmitente(aoDocumento, aiInscEstadual, 0);
                // IndexOf returns the first match, so a repeated inscription always resolves to
                // the first company that has it.
                int liIndex = ilInscricoesEmitente.IndexOf(lsInscricao);

                // Only documents whose type read by getTipoNotaXML is 1 are accepted.
                if (liIndex >= 0 && tipoNota == 1)
                {
                    // The three values come from the same index of the parallel lists.
                    isCNPJEmpresa = ilCNPJEmpresas[liIndex];
                    ciSequenciaEmp = ilSeqEmps[liIndex];
                    csInscricao = ilInscricoesEmitente[liIndex];
                    liRetorno = true;
                }
            }
            return liRetorno;
        }

        /// <summary>
        /// Trata e converte uma string em XML e retorna a quantidade de registros tratados.
        /// </summary>
        /// <param name="loNota">String com XML da nota já descompactado.</param>
        /// <param name="ldUltNSU">DistNSU da nota atual</param>
        /// <param name="aiQtdeRegistros">Retorna a quantidade de registros de evento tratados.</param>
        protected override void trataNota(String loNota, decimal ldUltNSU, ref int aiQtdeRegistros, String aiAmbiente = "")
        {
            // Only cancellation records are counted. Inserted procNFe and procCTe documents leave
            // this at 0.
            aiQtdeRegistros = 0;

            // An empty string is skipped. A null string throws here.
            if (loNota.Length > 0)
            {
                if (ibCertificadoA3)
                {
                    log("Identificou NSU: " + Convert.ToString(ldUltNSU) + " Dados: " + loNota, 1);
                }

                //Converte a string em XmlDocument:
                XmlDocument loDocumento = icUtils.ConvertStringToXMLDocument(loNota, false);

                //Verifica o tipo de documento retornado:
                String lsSchemaXML = loDocumento.DocumentElement.Name;
                // Dispatches on the root element name. Any other root is ignored.
                switch (lsSchemaXML)
                {
                    case TAGS_DFE_FEDERAL.procNFe:
                        {
                            if (isInscEstadualNotaSaidaAutorizadaCTe(loDocumento, 1))
                            {
                                log("ENCONTROU NOTA PARA INSERIR NO BANCO AUTORIZADA: " + Convert.ToString(ldUltNSU), 1);
                                //Configura as variáveis de dados para poder Importar conforme o certificado:
                                icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), ciSequenciaEmp, getModeloNota(), 0, csInscricao);

                                //Insere registro no catálogo:
                                icCatalogo.insereProcNFeCatalogo(loDocumento, ldUltNSU, false, null);

                                return;
                            }
                            break;
                        }
                    case TAGS_DFE_FEDERAL.resNFe:
                        {
                            //Irá verificar se é cancelamento...
                            int tipoEvento = Convert.ToInt32(loDocumento.GetElementsByTagName(TAGS_DFE_FEDERAL.tpEvento)[0].InnerText);
                            // Per the check below, only event 110111 is handled. Other events in a
                            // summary are ignored.
                            if (tipoEvento == 110111)
                            {
                                String csInscEstMunEmitente = icUtils.getInscricaoEmitente(loDocumento, 1, 3);
                                int liIndex = ilInscricoesEmitente.IndexOf(csInscEstMunEmitente);
                                if (liIndex >= 0)
                                {
                                    //Configura as variáveis de dados para poder Importar conforme o certificado:
                                    log("ENCONTROU NOTA PARA ATUALIZAR CANCELAMENTO NO BANCO: " + Convert.ToString(ldUltNSU), 1);
                                    isCNPJEmpresa = ilCNPJEmpresas[liIndex];
                                    ciSequenciaEmp = ilSeqEmps[liIndex];
                                    csInscricao = ilInscricoesEmitente[liIndex];
                                    icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), ciSequenciaEmp, getModeloNota(), 0, csInscricao);
                                    if (icCatalogo.insereCancelamentoCatalogo(loDocumento, ldUltNSU, null))
                                    {
                                        aiQtdeRegistros = aiQtdeRegistros + 1;
                                    }
                                    return;
                                }
                            }
                            break;
                        }
                    case TAGS_DFE_FEDERAL.procCTe:
                        {
                            if (isInscEstadualNotaSaidaAutorizadaCTe(loDocumento, 2))
                            {
                                log("ENCONTROU CTE PARA INSERIR NO BANCO AUTORIZADA: " + Convert.ToString(ldUltNSU), 1);
                                //Configura as variáveis de dados para poder Importar conforme o certificado:
                                icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), ciSequenciaEmp, getModeloNota(), 0, csInscricao);

                                icCatalogo.insereProcCTeCatalogo(loDocumento, ldUltNSU, false, null);
                                return;
                            }
                            break;
                        }
                    case TAGS_DFE_FEDERAL.resCTe:
                        {
                            //Irá verificar se é cancelamento...
                            int tipoEvento = Convert.ToInt32(loDocumento.GetElementsByTagName(TAGS_DFE_FEDERAL.tpEvento)[0].InnerText);
                            if (tipoEvento == 110111)
                            {
                                String inscricao = icUtils.getInscricaoEmitente(loDocumento, 2, 3);
                                int liIndex = ilInscricoesEmitente.IndexOf(inscricao);
                                if (liIndex >= 0)
                                {
                                    //Configura as variáveis de dados para poder Importar conforme o certificado:
                                    log("ENCONTROU CTE PARA ATUALIZAR CANCELAMENTO NO BANCO: " + Convert.ToString(ldUltNSU), 1);
                                    isCNPJEmpresa = ilCNPJEmpresas[liIndex];
                                    ciSequenciaEmp = ilSeqEmps[liIndex];
                                    csInscricao = ilInscricoesEmitente[liIndex];
                                    icCatalogo.setDadosImportacao(getCNPJConsulta(), isCNPJEmpresa, getTipoNota(), ciSequenciaEmp, getModeloNota(), 0, csInscricao);

                                    if (icCatalogo.insereCancelamentoCatalogo(loDocumento, ldUltNSU, null))
                                    {
                                        aiQtdeRegistros = aiQtdeRegistros + 1;
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Obtém os dados da empresa de CNPJ passado e, caso encontrada, atualiza o sequencial da empresa nas listas.
        /// </summary>
        /// <param name="asCNPJEmpresa"></param>
        /// <param name="aiSeqEmp"></param>
        /// <returns></returns>
        protected bool isInscEstadualCNPJCorrespondente(String asCNPJEmpresa, int aiSeqEmp)
        {
            // Moves the entry for asCNPJEmpresa to the end of the three lists, with the sequential
            // replaced by CODI_EMP from the database. Returns false when the query finds nothing.
            bool liRetorno = false;
            int indice;
            String inscricao;

            System.Data.DataTable loTabelaRetorno = icControleBanco.executeQuery(montaSQLGEEmpre(asCNPJEmpresa), "bID_BUSCA_MAX_DISTNSU");

            System.Data.DataRow[] data = null;

            if (loTabelaRetorno != null && loTabelaRetorno.Rows.Count > 0)
            {
                // Narrowing starts from rows with INSC_EST. If more than one row matches, each
                // later filter is applied to the full table, not to the previous result.
                data = loTabelaRetorno.Select("INSC_EST is not null");

                if (data.Length > 1)
                {
                    data = loTabelaRetorno.Select("INC_MUN_PROD_RURAL is not null");

                    if (data.Length > 1)
                    {
                        data = loTabelaRetorno.Select("INC_MUN is not null");
                    }
                }

                // When no row has INSC_EST, nothing is changed and the caller appends a new entry.
                if (data.Length >= 1)
                {
                    // Precondition: asCNPJEmpresa is already in ilCNPJEmpresas. Otherwise indice
                    // is -1 and the indexer below throws.
                    indice = ilCNPJEmpresas.IndexOf(asCNPJEmpresa);

                    ilCNPJEmpresas.Remove(asCNPJEmpresa);
                    ilSeqEmps.Remove(aiSeqEmp);
                    inscricao = ilInscricoesEmitente[indice];
                    ilInscricoesEmitente.RemoveAt(indice);

                    // For example, CNPJs [A,B] with seqs [1,2], called for A with 1 where CODI_EMP
                    // is 7, become [B,A] and [2,7].
                    ilCNPJEmpresas.Add(asCNPJEmpresa);
                    ilSeqEmps.Add(Convert.ToInt32(data[0]["CODI_EMP"]));
                    ilInscricoesEmitente.Add(inscricao);

                    liRetorno = true;
                }
            }

            return liRetorno;
        }

        /// <summary>
        /// Define o CNPJ do DFE de acordo com o certificado digital atualmente lido.
        /// </summary>
        protected override void defineCNPJ()
        {
            int posInsc = 0;

            //Carrega o CNPJ do certificado digital atual para a variável isCNPJConsulta:
            getCNPJCertificadoDigital(getCertificadoConsulta());

            //Carrega o CNPJ Efetivo:
            if (Programa.gbIsWebService)
            {
                DadosGEEmpre loDadosGEEmpre;

                //Carrega os CNPJs com a consulta do Certificado Atual lido:
                foreach (DadosEFImportadorXMLBelmeLio loEmp in ilEmpresasCertificado)
                {
                    // codiEmp is left-padded to 6 characters to form the key that getDadosGEEmpre
                    // receives.
                    loDadosGEEmpre = icControleBanco.getDadosGEEmpre(Utils.Conversor.getStringComPadLeft(Convert.ToString(loEmp.codiEmp), 6));
                    if (ilCNPJEmpresas.Contains(loDadosGEEmpre.cgceEmp))
                    {
                        posInsc = ilCNPJEmpresas.IndexOf(loDadosGEEmpre.cgceEmp);
                        // A CNPJ already in the list gets a second entry only when the database
                        // lookup fails to update the existing one.
                        if (!isInscEstadualCNPJCorrespondente(loDadosGEEmpre.cgceEmp, ilSeqEmps[posInsc]))
                        {
                            ilCNPJEmpresas.Add(loDadosGEEmpre.cgceEmp);
                            ilSeqEmps.Add(loEmp.codiEmp);
                            // Every branch of defineInscricaoGEEmpre adds exactly one inscription,
                            // which keeps the three lists the same length.
                            defineInscricaoGEEmpre(loDadosGEEmpre);
                        }
                    }
                    else
                    {
                        ilCNPJEmpresas.Add(loDadosGEEmpre.cgceEmp);
                        ilSeqEmps.Add(loEmp.codiEmp);
                        defineInscricaoGEEmpre(loDadosGEEmpre);
                    }
                }
            }
            else
            {
                //Carrega os CNPJs com a consulta do Certificado Atual lido:
                foreach (DadosEFImportadorXMLBelmeLioCliente x in ilEmpresasClienteCertificado)
                {
                    ilCNPJEmpresas.Add(x.cnpj);
                    ilSeqEmps.Add(x.sequencial);
                    // Only these four types add an inscription. Any other value adds to
                    // ilCNPJEmpresas and ilSeqEmps only.
                    switch (x.tinsEmp)
                    {
                        case (int)enumTINSEmp.inscricaoMunicipal:
                        case (int)enumTINSEmp.inscricaoEstadual:
                            // For state or municipal registration the company's own CNPJ is used
                            // to match the document's emitter.
                            ilInscricoesEmitente.Add(x.cnpj);
                            break;
                        case (int)enumTINSEmp.CPF:
                        case (int)enumTINSEmp.CPFcnpjProdutoRural:
                            ilInscricoesEmitente.Add(x.cnpjCertificado);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends exactly one emitter identifier per company, chosen by registration type.
        /// </summary>
        protected void defineInscricaoGEEmpre(DadosGEEmpre loGEEmpre)
        {
            switch (loGEEmpre.tinsEmp)
            {
                case (int)enumTINSEmp.inscricaoMunicipal:
                case (int)enumTINSEmp.inscricaoEstadual:
                    ilInscricoesEmitente.Add(loGEEmpre.cgceEmp);
                    break;
                case (int)enumTINSEmp.CPF:
                case (int)enumTINSEmp.CPFcnpjProdutoRural:
                    // For njudEmp 4120, the rural producer CNPJ is used when it is not empty,
                    // otherwise the legal CPF.
                    if (loGEEmpre.njudEmp == 4120)
                    {
                        if (UtilsCW.gf_null(loGEEmpre.cnpjProdutorRuralEmp) != "")
                        {
                            ilInscricoesEmitente.Add(loGEEmpre.cnpjProdutorRuralEmp);
                        }
                        else
                        {
                            ilInscricoesEmitente.Add(loGEEmpre.cpfLegEmp);
                        }
                    }
                    else
                    {
                        ilInscricoesEmitente.Add(loGEEmpre.cpfLegEmp);
                    }
                    break;
                default:
                    ilInscricoesEmitente.Add(loGEEmpre.cgceEmp);
                    break;
            }
        }

        /// <summary>
        /// Obtém o CNPJ (ou CPF) do certificado digital e o carrega na variável isCNPJConsulta.
        /// </summary>
        /// <param name="aoCertificado"></param>
        protected void getCNPJCertificadoDigital(X509Certificate2 aoCertificado)
        {
            int liPosicaoCPF = 0;
            int liPosicaoCNPJ = 0;
            String lsCNPJ = "";
            String lsCPF = "";
            String lsDocumento = "";

            if (String.IsNullOrEmpty(getCertificadoConsulta().FriendlyName))
            {
                getNomeAmigavelCertificadoConsulta();
            }

            //Procura CNPJ ou CPF válido no nome do certificado:
            foreach (String lsDigitos in icUtils.getSomenteDigitosTodas(getCertificadoConsulta().GetNameInfo(X509NameType.SimpleName, false)))
            {
                switch (lsDigitos.Length)
                {
                    case 11:
                        if (icUtils.isCPFValido(lsDigitos))
                        {
                            lsCPF = lsDigitos;
                        }
                        break;
                    case 14:
                        if (icUtils.isCNPJValido(lsDigitos))
                        {
                            lsCNPJ = lsDigitos;
                        }
                        break;
                }
            }

            // A CNPJ found in the name takes precedence over a CPF.
            if (lsCNPJ != "")
            {
                isCNPJConsulta = lsCNPJ;
            }
            else
            {
                isCNPJConsulta = lsCPF;
            }

            //Se não encontrou no nome, procura nas extensões do certificado:
            if (isCNPJConsulta == "")
            {
                // The first extension containing a marker decides. Within one extension, the CNPJ
                // marker is checked before the CPF marker.
                for (int i = 0; i < getCertificadoConsulta().Extensions.Count; i++)
                {
                    String lsExtensao = getCertificadoConsulta().Extensions[i].Format(true);
                    lsExtensao = lsExtensao.Trim().Replace(" ", "");
                    liPosicaoCPF = lsExtensao.IndexOf("MARCADOR_CPF");
                    liPosicaoCNPJ = lsExtensao.IndexOf("MARCADOR_CNPJ");

                    if (liPosicaoCNPJ >= 0)
                    {
                        // Reads a fixed-length slice after the marker. Each two-character pair is
                        // parsed as a decimal integer, reduced by 30 and appended. A slice that is
                        // too short or has non-digit pairs throws, and the exception reaches
                        // processoThread.
                        lsExtensao = lsExtensao.Substring(liPosicaoCNPJ + 18, 28);
                        lsDocumento = "";
                        for (int j = 0; j < lsExtensao.Length; j += 2)
                        {
                            lsDocumento += Convert.ToString(Convert.ToInt32(lsExtensao.Substring(j, 2)) - 30);
                        }
                        break;
                    }

                    if (liPosicaoCPF >= 0)
                    {
                        lsExtensao = lsExtensao.Substring(liPosicaoCPF + 34, 22);
                        lsDocumento = "";
                        for (int j = 0; j < lsExtensao.Length; j += 2)
                        {
                            lsDocumento += Convert.ToString(Convert.ToInt32(lsExtensao.Substring(j, 2)) - 30);
                        }
                        break;
                    }
                }
                // If no extension has a marker, lsDocumento stays empty and so does
                // isCNPJConsulta.
                isCNPJConsulta = lsDocumento;
            }
        }

        /// <summary>
        /// Carrega a lista de Certificados Digitais que serão usados nas consultas.
        /// </summary>
        protected void CarregaListasDeCertificados()
        {
            try
            {
                int liIndice = 0;
                ilCertificadosConsulta.Clear();

                // Only companies accepted by isCorresponde contribute a certificate.
                for (int i = 0; i < getQuantidadeEmpresas(); i++)
                {
                    String lsSerialnumber = "";

                    if (Programa.gbIsWebService)
                    {
                        if (isCorresponde(i))
                        {
                            lsSerialnumber = ilListaEmpresas[i].certificadoDigitalSaida;
                        }
                    }
                    else
                    {
                        if (isCorresponde(i))
                        {
                            lsSerialnumber = ilListaEmpresasCliente[i].certificadoDigitalSaida;
                        }
                    }

                    if (icUtils.gf_null(lsSerialnumber) != "")
                    {
                        X509Certificate2 x509 = icControleCertificados.getCertificadoNumeroSerie(enumTPAmb.Producao, lsSerialnumber).getX509();
                        if (x509 == null)
                        {
                            // A serial not found in production is looked up in homologation.
                            x509 = icControleCertificados.getCertificadoNumeroSerie(enumTPAmb.Homologacao, lsSerialnumber).getX509();
                        }

                        //Verifica se o Certificado Digital já não está na lista, para não inserir repetido:
                        if (x509 != null && !ilCertificadosConsulta.Contains(x509))
                        {
                            ilCertificadosConsulta.Add(x509);
                            liIndice++;
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                logException("Problema ao configurar Certificados Digitais. " + erro.Message, 0);
            }
        }

        /// <summary>
        /// Carrega as empresas que utilizam o Certificado Digital atual.
        /// </summary>
        protected void carregaListaDeEmpresas()
        {
            // Collects the companies whose certificadoDigitalSaida matches the current
            // certificate's friendly name, or else its FriendlyName.
            String lsSerialnumber;
            Boolean lbExecucao = false;
            int liIndice = 0;

            clear();

            for (int i = 0; i < getQuantidadeEmpresas(); i++)
            {
                lbExecucao = false;
                if (Programa.gbIsWebService)
                {
                    lsSerialnumber = ilListaEmpresas[i].certificadoDigitalSaida;
                    if (getNomeAmigavelCertificadoConsulta().Equals(lsSerialnumber))
                    {
                        lbExecucao = true;
                    }
                    if (!lbExecucao && getCertificadoConsulta().FriendlyName.Equals(lsSerialnumber))
                    {
                        lbExecucao = true;
                    }

                    if (lbExecucao && isCorresponde(i))
                    {
                        ilEmpresasCertificado.Add(ilListaEmpresas[i]);
                        liIndice++;
                    }
                }
                else
                {
                    lsSerialnumber = ilListaEmpresasCliente[i].certificadoDigitalSaida;
                    if (getNomeAmigavelCertificadoConsulta().Equals(lsSerialnumber))
                    {
                        lbExecucao = true;
                    }
                    if (!lbExecucao && getCertificadoConsulta().FriendlyName.Equals(lsSerialnumber))
                    {
                        lbExecucao = true;
                    }

                    // In client mode isValidaData may call the server once for each matching
                    // company.
                    if (lbExecucao && isCorresponde(i) && isValidaData(ilListaEmpresasCliente[i]))
                    {
                        ilEmpresasClienteCertificado.Add(ilListaEmpresasCliente[i]);
                        liIndice++;
                    }
                }
            }
        }

        /// <summary>
        /// Limpa as listas de empresas
        /// </summary>
        protected void clear()
        {
            // Only the list for the current mode is created in inicializaVariaveis. The other one
            // is null, so the mode must not change after initialisation.
            if (Programa.gbIsWebService)
            {
                ilEmpresasCertificado.Clear();
            }
            else
            {
                ilEmpresasClienteCertificado.Clear();
            }
            ilCNPJEmpresas.Clear();
            ilSeqEmps.Clear();
            ilInscricoesEmitente.Clear();
        }

        /// <summary>
        /// Retorna a quantidade de Certificados que serão Utilizados.
        /// </summary>
        /// <returns></returns>
        protected int getQuantidadeCertificadosUtilizar()
        {
            return ilCertificadosConsulta.Count;
        }

        /// <summary>
        /// Retorna o Certificado Digital que deve ser usado para consultar o BelmeLio.
        /// </summary>
        /// <returns></returns>
        protected override X509Certificate2 getCertificadoConsulta()
        {
            // Throws ArgumentOutOfRangeException when ciIndiceCertificado is outside the list.
            return ilCertificadosConsulta[ciIndiceCertificado];
        }

        /// <summary>
        /// Retorna a lista de CNPJs das empresas do certificado atual.
        /// </summary>
        /// <returns></returns>
        protected List<String> getCNPJEmpresas()
        {
            return ilCNPJEmpresas;
        }

        /// <summary>
        /// Retorna a lista de sequenciais das empresas do certificado atual.
        /// </summary>
        /// <returns></returns>
        protected List<int> getSeqEmpresas()
        {
            return ilSeqEmps;
        }

        /// <summary>
        /// Retorna os sequenciais das empresas do certificado atual separados por vírgula.
        /// </summary>
        /// <returns></returns>
        protected String getSeqEmpresasString()
        {
            // For example, seqs [3,17] give "3,17", which is used directly inside the SQL IN
            // clauses.
            return String.Join<int>(",", getSeqEmpresas().ToArray());
        }

        protected override int getTipoNota()
        {
            return 2; // Nota de saida
        }

        protected override void carregaDadosConsulta()
        {
            carregaListaDeEmpresas();

            //Inicializa as listas de CNPJs com os dados do certificado a ser usado:
            defineCNPJ();
        }

        protected override void inicializaVariaveis()
        {
            base.inicializaVariaveis();
            ilCNPJEmpresas = new List<String>();
            ilInscricoesEmitente = new List<String>();
            ilSeqEmps = new List<int>();
            ilCertificadosConsulta = new List<X509Certificate2>();
            // Only one company list exists per run, chosen by the mode at this point.
            if (Programa.gbIsWebService)
            {
                ilEmpresasCertificado = new List<DadosEFImportadorXMLBelmeLio>();
            }
            else
            {
                ilEmpresasClienteCertificado = new List<DadosEFImportadorXMLBelmeLioCliente>();
            }
        }

        /// <summary>
        /// Retorna a quantidade de empresas do certificado atual que compõe o processo desta thread.
        /// </summary>
        protected int getQuantidadeEmpresasCertificado()
        {
            int ret = 0;
            if (Programa.gbIsWebService)
            {
                ret = ilEmpresasCertificado.Count;
            }
            else
            {
                ret = ilEmpresasClienteCertificado.Count;
            }
            return ret;
        }

        /// <summary>
        /// Web service mode accepts every company. In client mode the A3 flag must match the
        /// certificate type, and the server must allow downloads.
        /// </summary>
        protected bool isValidaData(DadosEFImportadorXMLBelmeLioCliente lDadosCertificado)
        {
            bool retorno = false;

            if (Programa.gbIsWebService)
            {
                return true;
            }

            Boolean valido;
            if (ibCertificadoA3)
            {
                // With an A3 certificate, only the company whose CNPJ equals isCNPJA3 qualifies.
                valido = (lDadosCertificado.certificadoDigitalA3Saida == "S") && (lDadosCertificado.cnpj == isCNPJA3);
            }
            else
            {
                valido = (lDadosCertificado.certificadoDigitalA3Saida == "N");
            }

            if (valido)
            {
                long loSeqEmpresa = 0;
                long loCodCli = 0;

                DadosRetorno dadosRetorno;
                DadosEmpresa dadosEmpresa = new DadosEmpresa();

                loSeqEmpresa = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador);
                icControleComunicacaoCliente.setIdSeqEmpresa(loSeqEmpresa);
                icControleComunicacaoCliente.setCodigoCliente(loCodCli);
                icControleComunicacaoCliente.setEmailUsuario("importador@exemplo.example");

                if (Programa.isConectado())
                {
                    dadosRetorno = icControleComunicacaoCliente.verificaValidadeCertificado();
                }
                else
                {
                    // When offline, a DadosRetorno built with 1 replaces the server's validity
                    // check.
                    dadosRetorno = new DadosRetorno(1);
                }

                if (dadosRetorno.codigo == (int)enumRetornoPesquisa.OK)
                {
                    dadosRetorno = icControleComunicacaoCliente.getDadosEmpresa(lDadosCertificado.cnpj, ref dadosEmpresa);
                    // Starts from the server's permission. An ERRO result then forces false.
                    retorno = dadosEmpresa.permiteBaixarNotas;

                    switch (dadosRetorno.codigo)
                    {
                        //Validade do certificado digital encontra-se expirada!!!
                        case (int)ServicoComunicadorWeb.ComunicacaoServidor.Dados.enumRetornoPesquisa.ERRO:
                            // Error -1 marks the expired certificate and is removed again on OK.
                            // Error -10 below tracks blocked access.
                            icErros.insereErrosComunicacao(lDadosCertificado.cnpj, -1, "Validade do certificado digital encontra-se expirada!");
                            retorno = false;
                            break;
                        case (int)ServicoComunicadorWeb.ComunicacaoServidor.Dados.enumRetornoPesquisa.OK:
                            icErros.removeErrosComunicacao(-1, lDadosCertificado.cnpj);
                            break;
                    }
                }

                if (retorno)
                {
                    icErros.removeErrosComunicacao(-10, lDadosCertificado.cnpj);
                }
                else
                {
                    icErros.insereErrosComunicacao(lDadosCertificado.cnpj, -10, "Programa Indisponível. Favor, entre em contato com a Beltaro Sistemas");
                }
            }

            // Also reached when the A3 check fails, so every rejected company logs the blocked
            // message.
            if (!retorno)
            {
                log("Acesso bloqueado : entre em contato com a Beltaro Sistemas.", 0);
                return false;
            }
            return retorno;
        }

        protected override void log(string msg, int level = 1)
        {
            // Level 1 also appends the name of the certificate at ciIndiceCertificado. Level 0
            // does not.
            if (level == 1)
            {
                icLogs.adiciona(getTipoNotaString() + msg + " - " + getNomeAmigavelCertificadoConsulta());
            }
            else
            {
                icLogs.adiciona(getTipoNotaString() + msg);
            }
        }

        protected override void logException(string msg, int level = 1)
        {
            if (level == 1)
            {
                icLogs.adicionaException(getTipoNotaString() + msg + " - " + getNomeAmigavelCertificadoConsulta());
            }
            else
            {
                icLogs.adicionaException(getTipoNotaString() + msg);
            }
        }
    }
}
