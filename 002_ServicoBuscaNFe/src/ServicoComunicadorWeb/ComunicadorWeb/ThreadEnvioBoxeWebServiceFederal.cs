/*
 * Base thread that sends stored documents to the Boxe destination through BoxeCW. processoThread
 * walks the companies by iiIndexEmpresa, loads their notes and applies a chain of company gates.
 * It then calls icBoxe.enviarNota for each note that passes the per-model gates and the
 * emission-date cutoff, and stops the whole pass when enviarNota sets its ref flag.
 * isPermiteEnviarNotas decides whether sending is allowed at all, combining a configured mode and
 * time window with a remote situation check cached for two hours. The virtual gates default to
 * true and are overridden by the entrada and saída subclasses. icBoxe is created in
 * inicializaClasses and used in processoThread, isPermiteEnviarNotas and setDadosProxy.
 */
using System;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ConexoesDBODBC;
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using Uteis;
using Uteis.Comum;
using Uteis.ORM;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadEnvioBoxeWebServiceFederal : ServicoComunicadorWeb.ComunicadorWeb.ThreadBaseEnviaCW
    {
        protected ServicoComunicadorWeb.ComunicadorWeb.BoxeCW icBoxe;
        /// <summary>
        /// Starts two hours in the past, so the first isPermiteEnviarNotas call already meets the
        /// 7200-second threshold and performs the remote check.
        /// </summary>
        protected DateTime idtVerificacaoSituacaoBoxe = DateTime.Now.AddHours(-2);
        /// <summary>
        /// Result of the last remote check, returned by isPermiteEnviarNotas until the next check
        /// is due.
        /// </summary>
        protected bool ibBoxeLiberado;

        public ThreadEnvioBoxeWebServiceFederal(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ) : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ) { }

        protected override void processoThread()
        {
            bool lbParar = false;
            DateTime? ldtDataEnviarBoxe;

            // Reset at each run; set true as soon as a company passes all the gates, even if none
            // of its notes is then sent.
            ibMsgProcessoConcluido = false;

            log("Iniciou envio Box-e", 0);

            iiIndexEmpresa = 0;

            for (; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
            {
                // Runs before the gates, which read ilListaNotas and company data for the current
                // iiIndexEmpresa.
                carregaDadosConsulta();

                // Gates in order: inscription type 1 or 2, at least one note,
                // isPermiteProcessoEmpresa, then isDeveConsultarNotas. A failing gate skips the
                // company without any message.
                if (!isTipoInscricaoValidoBoxe())
                    continue;
                
                if (!(ilListaNotas.Count > 0))
                    continue;

                if (!isPermiteProcessoEmpresa())
                    continue;

                if (!isDeveConsultarNotas())
                    continue;

                ibMsgProcessoConcluido = true;

                // If either company-level send gate fails, the company gets a "not configured"
                // message and none of its notes is sent.
                if (isEnviarNotasTipoBoxe() && isEnviaNotasBaixadasAoBoxe())
                {
                    log("Iniciando envio ao Box-e", 1);

                    // Sets the reply address before any send: the client company's emailRetorno,
                    // or the escritorio configuration's.
                    setEmailRetornoBoxe();

                    foreach (DadosGEConsultaWebServiceBelmeLioCatalogo ldadosNota in ilListaNotas)
                    {
                        // A stop request returns immediately, which skips the closing log, the
                        // communication message and defineSegundosAguardarProximaConsulta.
                        if (isPararProcessoThread()) return;

                        if (!isPermiteEnvioNota(ldadosNota.modeloNota))
                        {
                            continue;
                        }

                        // A null cutoff becomes 1900-01-01. A note is sent only when the cutoff is
                        // on or before dataEmissao: a note emitted exactly at the cutoff is sent,
                        // one emitted a day earlier is skipped.
                        if (getDataEnviarBoxe(ldadosNota.modeloNota) != null)
                            ldtDataEnviarBoxe = getDataEnviarBoxe(ldadosNota.modeloNota);
                        else
                            ldtDataEnviarBoxe = Convert.ToDateTime("1900-01-01");

                        if (ldtDataEnviarBoxe <= ldadosNota.dataEmissao)
                        {
                            // enviarNota reports whether it sent the note and can set lbParar.
                            // lbParar ends this note loop and then, in the check below, the
                            // company loop, so later companies wait for the next run.
                            if (icBoxe.enviarNota(ldadosNota, ldtDataEnviarBoxe, ref lbParar))
                            {
                                log("Enviou documento " + icUtils.formatarChaveNFe(ldadosNota.chaveNota) + " ao Box-e", 1);
                            }

                            if (lbParar)
                            {
                                break;
                            }
                        }
                    }

                    log("Finalizando envio ao Box-e", 1);

                    icComunicacao.adicionaComunicacao("Concluído envio dos documentos para o Box-e da empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()));
                }
                else
                {
                    icComunicacao.adicionaComunicacao("Documentos não serão enviados para o Box-e da empresa " + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ", pois o Box-e não está configurado.");
                }

                if (lbParar)
                {
                    break;
                }
            }

            // Runs after a pass that finishes or ends by lbParar, but not after the early return
            // on a stop request.
            defineSegundosAguardarProximaConsulta(true);
        }

        /// <summary>
        /// Per-note gate: the import, send-setting and downloaded-notes checks for the note's model
        /// must all be true.
        /// </summary>
        protected bool isPermiteEnvioNota(int aiModelo)
        {
            bool lbRetorno = false;

            lbRetorno = isDeveConsultarNotas(aiModelo) && isEnviarNotasTipoBoxe(aiModelo) && isEnviaNotasBaixadasAoBoxe(aiModelo);

            return lbRetorno;
        }

        protected override string montaSQLNotas() {
            string lsWhere = "";
            // Doubles single quotes so the value fits inside the quoted SQL literal; a null CNPJ
            // becomes an empty string.
            string lsCNPJEmpresa = (getCNPJEmpresa() ?? "").Replace("'", "''");

            if (global::Servico.DadosAplicacao.ibEscritorio) {
                // Escritorio mode accepts CSTAT_DOWNLOAD 140 or 139 and requires ENVIOU_BOXE to be
                // exactly 'N'. Client mode accepts only 140, always excludes
                // SEMMANIFESTARDESCONHECIMENTO and treats a NULL ENVIOU_BOXE as 'N'. Both modes
                // skip rows with 10 or more attempts, counting NULL as 0.
                lsWhere = "WHERE TIPO_NOTA = " + getTipoNota() + " AND CNPJ_DESTINATARIO = '" + lsCNPJEmpresa + "' AND CSTAT_DOWNLOAD IN(" + Convert.ToString(140) + ", " + Convert.ToString(139) + ")";

                if (getTipoNota() == 2)
                {
                    // For type 2, notes in either of the two manifestação situations are excluded.
                    lsWhere += " AND SITUACAO_MANIFESTACAO <> " + Convert.ToString(Convert.ToInt32(isncManifestacaoDestinatario.SEMMANIFESTARDESCONHECIMENTO)) + " AND SITUACAO_MANIFESTACAO <> " + Convert.ToString(Convert.ToInt32(isncManifestacaoDestinatario.SEMMANIFESTAROPERACAONAOREALIZADA));
                }

                lsWhere += " AND ENVIOU_BOXE = 'N' AND COALESCE(QUANTIDADE_TENTATIVAS_BOXE, 0) < 10";
            } else {
                lsWhere = "WHERE TIPO_NOTA = " + getTipoNota() + " AND CNPJ_DESTINATARIO = '" + lsCNPJEmpresa + "' AND CSTAT_DOWNLOAD = " + Convert.ToString(140) + " AND SITUACAO_MANIFESTACAO <> " + Convert.ToString(Convert.ToInt32(isncManifestacaoDestinatario.SEMMANIFESTARDESCONHECIMENTO));

                if (getTipoNota() == 2)
                {
                    lsWhere += " AND SITUACAO_MANIFESTACAO <> " + Convert.ToString(Convert.ToInt32(isncManifestacaoDestinatario.SEMMANIFESTAROPERACAONAOREALIZADA));
                }

                lsWhere += " AND COALESCE(ENVIOU_BOXE, 'N') = 'N' AND COALESCE(QUANTIDADE_TENTATIVAS_BOXE, 0) < 10";
            }

            return lsWhere;
        }

        protected override bool isPermiteEnviarNotas()
        {
            TimeSpan ltsHorarioEnvioBoxeInicio, ltsHorarioEnvioBoxeFim;
            bool lbLiberaAcao = false, lbRetorno = false;
            DadosRetorno ldadosRetornoLogin;

            // envioBoxe "D" allows sending only inside the configured time-of-day window,
            // inclusive at both ends. "F" always allows it, and any other value blocks it.
            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                if (ControleThreadsCW.iDadosConfiguracao.envioBoxe == "D")
                {
                    ltsHorarioEnvioBoxeInicio = ControleThreadsCW.iDadosConfiguracao.horarioEnvioBoxeInicio;
                    ltsHorarioEnvioBoxeFim = ControleThreadsCW.iDadosConfiguracao.horarioEnvioBoxeFim;

                    lbLiberaAcao = DateTime.Now.TimeOfDay >= ltsHorarioEnvioBoxeInicio && DateTime.Now.TimeOfDay <= ltsHorarioEnvioBoxeFim;
                }
                else
                {
                    lbLiberaAcao = ControleThreadsCW.iDadosConfiguracao.envioBoxe == "F";
                }
            }
            else
            {
                if (ControleThreadsCW.iDadosConfiguracaoCliente.envioBoxe == "D")
                {
                    // The client configuration holds DateTime values; only their TimeOfDay takes
                    // part in the comparison.
                    ltsHorarioEnvioBoxeInicio = ControleThreadsCW.iDadosConfiguracaoCliente.horarioEnvioBoxeInicioUtilizar.TimeOfDay;
                    ltsHorarioEnvioBoxeFim = ControleThreadsCW.iDadosConfiguracaoCliente.horarioEnvioBoxeFimUtilizar.TimeOfDay;

                    lbLiberaAcao = DateTime.Now.TimeOfDay >= ltsHorarioEnvioBoxeInicio && DateTime.Now.TimeOfDay <= ltsHorarioEnvioBoxeFim;
                }
                else
                {
                    lbLiberaAcao = ControleThreadsCW.iDadosConfiguracaoCliente.envioBoxe == "F";
                }
            }

            if (lbLiberaAcao)
            {
                // The remote situation is checked at most once per 7200 seconds (two hours);
                // between checks the cached ibBoxeLiberado is returned.
                if (icUtils.secondsAfter(idtVerificacaoSituacaoBoxe, DateTime.Now) >= 7200)
                {
                    long llNumeroSerie = 0;
                    long llCodigoIdentificador = 0;

                    ldadosRetornoLogin = new DadosRetorno();

                    if (global::Servico.DadosAplicacao.ibEscritorio)
                    {
                        // Escritorio mode sends the serial number from getNumeroSerie, the
                        // configured codigoIdentificador and version "5.00" before asking for the
                        // situation. Client mode sends only the identifier and version.
                        ConsultasSybase ldmlConsultasSybase = new ConsultasSybase((MultiConexaoSybase)icControleBanco.iConexao);

                        Retorno lRetornoNumeroSerie = ldmlConsultasSybase.getNumeroSerie();

                        llNumeroSerie = Convert.ToInt64(lRetornoNumeroSerie.isMensagemRetorno);
                        llCodigoIdentificador = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracao.codigoIdentificador);
                        
                        icControleComunicacaoEscritorio.ilNumeroSerie = llNumeroSerie;
                        icControleComunicacaoEscritorio.ilCodigoIdentificador = llCodigoIdentificador;
                        icControleComunicacaoEscritorio.isVersao = "5.00";

                        ldadosRetornoLogin = icControleComunicacaoEscritorio.verificarSituacaoBoxE();
                    }
                    else
                    {
                        llCodigoIdentificador = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador);

                        icControleComunicacaoCliente.ilCodigoIdentificador = llCodigoIdentificador;
                        icControleComunicacaoCliente.isVersao = "5.00";

                        ldadosRetornoLogin = icControleComunicacaoCliente.verificarSituacaoBoxE();
                    }

                    // The timestamp is renewed even when the answer is negative, so a refusal is
                    // cached, like a success, for the next two hours.
                    idtVerificacaoSituacaoBoxe = DateTime.Now;

                    // Only return code 1 enables sending. Its mensagem, with a fixed domain suffix
                    // removed, becomes the send address in icBoxe.
                    lbRetorno = ldadosRetornoLogin.codigo == 1;
                    ibBoxeLiberado = lbRetorno;

                    if(lbRetorno)
                        icBoxe.setEmailEnvio(ldadosRetornoLogin.mensagem.Replace("@caixaentrada.example", ""));
                }
                else
                {
                    lbRetorno = ibBoxeLiberado;
                }
            }

            // Both messages can be logged in the same call, because a closed window also leaves
            // lbRetorno false.
            if (!lbLiberaAcao)
                log("Não irá enviar nada ao Box-e devido a configuração deste aplicativo", 0);

            if (!lbRetorno)
                log("Não irá enviar nada ao Box-e porque a liberação não permite", 0);

            return lbRetorno;
        }

        protected virtual bool isEnviaNotasBaixadasAoBoxe()
        {
            return true;
        }

        protected virtual bool isEnviaNotasBaixadasAoBoxe(int aiModelo)
        {
            return true;
        }

        protected override void defineSegundosAguardar()
        {
            // Sets 1800 seconds, 30 minutes.
            iiSegundosAguardar = 1800;
        }

        protected virtual bool isEnviarNotasTipoBoxe()
        {
            return true;
        }

        protected virtual bool isEnviarNotasTipoBoxe(int aiModelo)
        {
            return true;
        }

        /// <summary>
        /// The default cutoff is the current time, so only notes with dataEmissao at or after now
        /// pass unless a subclass overrides this.
        /// </summary>
        protected virtual DateTime? getDataEnviarBoxe(int aiModelo)
        {
            return DateTime.Now;
        }

        protected override void inicializaClasses()
        {
            base.inicializaClasses();

            // Must run before processoThread, isPermiteEnviarNotas or setDadosProxy touch icBoxe.
            icBoxe = new ServicoComunicadorWeb.ComunicadorWeb.BoxeCW(iConexao);
        }

        protected void setEmailRetornoBoxe()
        {
            if (!global::Servico.DadosAplicacao.ibEscritorio)
                icBoxe.setEmailRetorno(ilListaEmpresasCliente[iiIndexEmpresa].emailRetorno);
            else
                icBoxe.setEmailRetorno(ControleThreadsCW.iDadosConfiguracao.emailRetorno);
        }

        protected override void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha, string asEmailRetorno)
        {
            icBoxe.setDadosProxy(abUtilizaProxy, asProxy, aiPorta, asUsuario, asSenha, asEmailRetorno);

            // The non-short-circuit & evaluates both operands. icBoxe always receives the proxy
            // settings, but the client communication object gets them only in client mode with a
            // proxy enabled.
            if (!global::Servico.DadosAplicacao.ibEscritorio & abUtilizaProxy)
                icControleComunicacaoCliente.setDadosProxy(asProxy, aiPorta, asUsuario, asSenha);
        }

        protected bool isTipoInscricaoValidoBoxe()
        {
            bool lbRetorno;

            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                // Reads the company row again on every call.
                DadosGEEmpre lDados = icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + Convert.ToString(getCodiEmp()));
    
                // Only tinsEmp 1 or 2 pass, so companies of type 3 or 6 are never sent.
                lbRetorno = lDados.tinsEmp == 1 || lDados.tinsEmp == 2;
            }
            else
            {
                lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].tinsEmp == 1 || ilListaEmpresasCliente[iiIndexEmpresa].tinsEmp == 2;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Empty override: this thread loads no certificates.
        /// </summary>
        protected override void carregaCertificados()
        {
        }

        /// <summary>
        /// Empty override: no certificate is chosen.
        /// </summary>
        protected override void defineCertificado()
        {
        }
    }
}
