/*
 * Sends the notes downloaded for each client company to the office module through the notes
 * server. For each company it loads the pending notes chosen by montaSQLNotas and checks whether
 * the company routes any note type to the office. It then asks the server whether the company may
 * download, and sends each enabled note through enviarNotaRoteador, marking sent notes in the
 * database and reloading the list. The last failing code and message are kept in iiRetornoProcesso
 * and isMensagemRetornoProcesso. Once every company has been visited, depoisProcessoThread turns
 * them into a stored user message or a halt.
 */
using Servico;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Cliente;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using System.Text;
using System.Threading;
using ServicoComunicadorWeb.WebServiceFederal;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Escritorio
{
    public class ThreadRoteadorCliente : ThreadComunicacaoCliente
	{
		private const Int32 RETORNO_CANCELAMENTO = -1000;
		/// <summary>
		/// Value of the four per-company routing fields that sends a note type to the office; any
		/// other value keeps that type away from this thread.
		/// </summary>
		private const String ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO = "E";
		
		/// <summary>
		/// Reset to 0 at the start of each run and overwritten by every failure, so after the loop
		/// it holds the last failure of the whole run across all companies, not just the last
		/// company.
		/// </summary>
		private Int32 iiRetornoProcesso;
		private String isMensagemRetornoProcesso;
		
		public ThreadRoteadorCliente(String asNomeThread, Int32 aiOrigemLog) : base(asNomeThread, aiOrigemLog)
		{
		}
		
		protected override void defineSegundosAguardar()
		{
			// Sets the base class wait to 30 seconds.
			iiSegundosAguardar = 30;
		}
		
		protected override void processoThread()
		{
			// Refreshes iDadosRetornoBase only when the identification flag is set; otherwise the
			// result of the last identification is reused below.
			base.processoThread();

			Int32 li_qtdade_enviada = 0;
			ibMsgProcessoConcluido = false;
			iiRetornoProcesso = 0;

			// The loop drives the iiIndexEmpresa field, which isEnviaNotasAoEscritorio and
			// isNotaHabilitadaParaEnvio use to index ilListaEmpresasCliente. A stop request
			// returns straight away, skipping depoisProcessoThread, so no end-of-run message is
			// stored.
			for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
			{
                if (isPararProcessoThread()) return;
				
				DadosRetorno lDadosRetornoEnvio, lDadosRetornoConsulta;
				DadosEmpresa lDadosEmpresa = null;
				
				// Sets the current company's CNPJ and loads its pending notes into ilListaNotas.
				carregaDadosConsulta();

				if (ilListaNotas.Count <= 0)
				{
					continue;
				}

				if (isEnviaNotasAoEscritorio())
				{
					// When identifying the server failed, that failure result stands in for the
					// company consultation, so its code reaches the error reporting below.
					if (iDadosRetornoBase.codigo == DadosRetorno.RETORNO_SUCESSO)
					{
						lDadosRetornoConsulta = icControleComunicacaoCliente.consultarEmpresa(getCNPJEmpresa(), ref lDadosEmpresa);
					}
					else
					{
						lDadosRetornoConsulta = iDadosRetornoBase;
					}

					// consultarEmpresa fills the reference only on success, so after any failed
					// consultation this default denies download and the company falls into the
					// "not configured" branch.
					if (lDadosEmpresa == null)
					{
						lDadosEmpresa = new DadosEmpresa();
						lDadosEmpresa.permiteBaixarNotas = false;
					}
					
					if (lDadosRetornoConsulta.codigo == DadosRetorno.RETORNO_SUCESSO && lDadosEmpresa.permiteBaixarNotas)
					{
						icErros.removeErrosComunicacao(ErrosCW.ERRO_PERMITE_CONSULTA_ESCRITORIO, getCNPJEmpresa());
						
						// Each note is checked against the stop request and the company's per-type
						// routing before it is sent.
						foreach (DadosGEConsultaWebServiceBelmeLioCatalogo lDadosNota in ilListaNotas)
						{
							if (isPararProcessoThread()) return;
							
							// Verifica se parametrizado para enviar esse tipo de nota.
							if (!isNotaHabilitadaParaEnvio(lDadosNota))
							{
								continue;
							}

							// Building and sending the request are guarded together: any exception
							// becomes an unrecoverable error result and is handled like a failed
							// send, so the remaining notes are still tried.
							try
							{
								DadosRequisicaoServidor lDadosRequisicaoServidor = new DadosRequisicaoServidor();
								lDadosRequisicaoServidor.cnpj = lDadosNota.cnpjDestinatario;
								lDadosRequisicaoServidor.chaveNota = lDadosNota.chaveNota;
								// The stored XML bytes are decoded as UTF-8 here; enviarNota turns
								// the text back into bytes, compresses them and Base64-encodes
								// them.
								lDadosRequisicaoServidor.conteudo = Encoding.UTF8.GetString(lDadosNota.xmlNota);
								lDadosRequisicaoServidor.tipoNota = lDadosNota.tipoNota;
								lDadosRequisicaoServidor.situacaoNota = lDadosNota.situacaoNota;
								lDadosRequisicaoServidor.modeloNota = lDadosNota.modeloNota;
								lDadosRetornoEnvio = enviarNotaRoteador(lDadosRequisicaoServidor);

								log("Retorno da função ao enviar a nota do tipo: " + Convert.ToString(lDadosNota.tipoNota) +
									", modelo: " + Convert.ToString(lDadosNota.modeloNota) +
									", situação: " + Convert.ToString(lDadosNota.situacaoNota) + " e com chave: " + lDadosNota.chaveNota +
									" pela função enviarNotaRoteador: " + Convert.ToString(lDadosRetornoEnvio.codigo) + ":" + lDadosRetornoEnvio.mensagem);
							}
							catch(Exception e)
							{
								lDadosRetornoEnvio = new DadosRetorno(DadosRetorno.RETORNO_ERRO_NAO_RECUPERAVEL);
								logException("Erro durante execução do método processoThread(): " + e.Message);
							}

							// Success may come from the insertion itself or from the follow-up
							// consultations in enviarNotaRoteador.
							if (lDadosRetornoEnvio.codigo == DadosRetorno.RETORNO_SUCESSO)
							{
                                ibMsgProcessoConcluido = true;
								
								// A cancelled note gets "-can" after its formatted key in the user
								// notification.
								Boolean lb_nota_cancelada = lDadosNota.situacaoNota == ConstantesBelmeLio.SITUACAO_NOTA_CANCELADA;
								String notificacaoEnvioNotaBoxe =
									"Busca NF-e cliente da empresa " +
									icUtils.getInscricaoComMascara(this.getCNPJEmpresa(), this.getTipoInscricaoEmpresa()) +
									" enviou a nota " + icUtils.formatarChaveNFe(lDadosNota.chaveNota);

								if (lb_nota_cancelada)
									notificacaoEnvioNotaBoxe += "-can";

								notificacaoEnvioNotaBoxe += " para o Busca NF-e Escritório.";
								this.icComunicacao.adicionaComunicacao(notificacaoEnvioNotaBoxe);
								log("Enviou a nota com chave: " + lDadosNota.chaveNota + " para o roteador.");
								li_qtdade_enviada++;

								// Setting the sent mark "S" and clearing the XML before saving
								// keeps the note out of montaSQLNotas, which selects only
								// ENVIOU_BOXE = 'N' with a non-null XML_NOTA.
								DadosGEConsultaWebServiceBelmeLioCatalogo lDadosGEConsultaWebServiceBelmeLioCatalogo = lDadosNota;
								lDadosGEConsultaWebServiceBelmeLioCatalogo.enviouBoxe = "S";
								lDadosGEConsultaWebServiceBelmeLioCatalogo.dataEnvio = DateTime.Today;
								lDadosGEConsultaWebServiceBelmeLioCatalogo.xmlNota = null;
								icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(lDadosGEConsultaWebServiceBelmeLioCatalogo);
								
								// Reloads the company's pending notes after each saved send.
								carregaNotas();
							}
							else
							{
								// A failure leaves the note unmarked, so the next run selects it
								// again; the loop goes on with the remaining notes.
								iiRetornoProcesso = lDadosRetornoEnvio.codigo;
								isMensagemRetornoProcesso = lDadosRetornoEnvio.mensagem;
								
								icComunicacao.adicionaComunicacao("Erro de comunicação ao enviar a nota " + icUtils.formatarChaveNFe(lDadosNota.chaveNota) + 
								                                  " do Busca NF-e Cliente para o Busca NF-e Escritório da empresa " + 
								                                  icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");

								log("Erro no envio llRetornoEnvio: " + Convert.ToString(lDadosRetornoEnvio.codigo));
							}
						}
					}
					else
					{
						// Reached when the consultation failed or the company may not download;
						// the consultation code is recorded for depoisProcessoThread.
						iiRetornoProcesso = lDadosRetornoConsulta.codigo;
						isMensagemRetornoProcesso = lDadosRetornoConsulta.mensagem;
						
						if (!lDadosEmpresa.permiteBaixarNotas)
						{
							// Records a per-CNPJ error shown to the user; it is removed again once
							// a consultation succeeds with download allowed.
							icErros.insereErrosComunicacao(getCNPJEmpresa(), ErrosCW.ERRO_PERMITE_CONSULTA_ESCRITORIO, "Empresa não está configurada para usar o Busca NF-e, entre em contato com o escritório contábil.");
							
							log("Não permite enviar as notas porque a empresa foi desmarcada na configuração do Contábil");
							// Skips the summary; no note was sent for this company, so the counter
							// is still 0.
							continue;
						}
						else
						{
							icErros.removeErrosComunicacao(ErrosCW.ERRO_PERMITE_CONSULTA_ESCRITORIO, getCNPJEmpresa());
						}
					}
				}
				else
				{
					// Every routing field differs from "E", so this company's notes are left for
					// the direct route.
					log("Não vai enviar as notas para o Escritório pois está configurado para enviar diretamente ao Box-e.");
					continue;
				}

				// ibMsgProcessoConcluido stays set once any company sends a note, so the
				// per-company counter is what limits the summary to companies that actually sent
				// something.
				if (ibMsgProcessoConcluido && li_qtdade_enviada > 0)
				{
					icComunicacao.adicionaComunicacao("Quantidade " + Convert.ToString(li_qtdade_enviada) + 
					                                  " de notas enviadas do Busca NF-e Cliente para o Busca NF-e Escritório da empresa " + 
					                                  icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
					
					icComunicacao.adicionaComunicacao("Concluído envio das notas do Busca NF-e Cliente para o Busca NF-e Escritório " + 
					                                  icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + ".");
				}
				
				// Every continue in this loop happens before any note is counted, so the counter
				// is 0 whenever a company starts.
				li_qtdade_enviada = 0;
			}
			depoisProcessoThread();
		}
		
		/// <summary>
		/// Inserts a note and settles duplicates. DUPLICIDADE means this key already exists, so the
		/// same note is polled until it stops being pending. DUPLICIDADE_PENDENTE carries in its
		/// message the key of another note held on the server; for example, a message with key K2
		/// makes the method poll K2, and K2's final result is returned for the original note.
		/// </summary>
		private DadosRetorno enviarNotaRoteador(DadosRequisicaoServidor aDadosRequisicaoServidor)
		{
			log("Enviar nota para o módulo Escritório.  as_cnpj: " + aDadosRequisicaoServidor.cnpj + " as_chave_nfe: " + 
			    aDadosRequisicaoServidor.chaveNota  + " e tipo_nota = " + aDadosRequisicaoServidor.tipoNota);

			DadosRetorno lDadosRetorno = icControleComunicacaoCliente.enviarNota(aDadosRequisicaoServidor);
			
			log("llRetorno : " + Convert.ToString(lDadosRetorno.codigo) + " as_retorno: " + lDadosRetorno.mensagem);
			
			if (lDadosRetorno.codigo == DadosRetorno.RETORNO_DUPLICIDADE)
				lDadosRetorno = consultarNota(aDadosRequisicaoServidor);
			
			// consultarNota never returns a pending code, so this branch only sees a pending
			// result that came straight from enviarNota, including its own follow-up consultation.
			if (lDadosRetorno.codigo == DadosRetorno.RETORNO_DUPLICIDADE_PENDENTE)
			{
				DadosRequisicaoServidor lDadosRequisicaoServidorConsulta = new DadosRequisicaoServidor();
				lDadosRequisicaoServidorConsulta.chaveNota = lDadosRetorno.mensagem;
				lDadosRequisicaoServidorConsulta.cnpj = aDadosRequisicaoServidor.cnpj;
				
				lDadosRetorno = consultarNota(lDadosRequisicaoServidorConsulta);
				
				log("llRetorno da consulta da nota que ficou presa: " + Convert.ToString(lDadosRetorno.codigo) + " as_retorno: " + lDadosRetorno.mensagem);
			}
			
			return lDadosRetorno;
		}

		/// <summary>
		/// Polls the server every 10 seconds while the note is pending. STATUS_INVALIDO is
		/// rewritten to success. Any other code ends the loop and is returned as it stands, to be
		/// handled as a failure by the caller.
		/// </summary>
		private DadosRetorno consultarNota(DadosRequisicaoServidor aDadosRequisicaoServidor)
		{
			DadosRetorno lDadosRetorno = new DadosRetorno(DadosRetorno.RETORNO_DUPLICIDADE_PENDENTE);
			while (lDadosRetorno.codigo == DadosRetorno.RETORNO_DUPLICIDADE_PENDENTE)
			{
				lDadosRetorno = icControleComunicacaoCliente.consultarNota(aDadosRequisicaoServidor);
			
				if (lDadosRetorno.codigo == DadosRetorno.RETORNO_STATUS_INVALIDO)
					lDadosRetorno.codigo = DadosRetorno.RETORNO_SUCESSO;
				
				if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
					return lDadosRetorno;
				
				Thread.Sleep(10000);
			}

			return lDadosRetorno;
		}
		
		/// <summary>
		/// Runs once per run, after all companies. It maps the last failure code to a message saved
		/// through icControleBanco for the user. A restricted client stops the whole process, and
		/// any other code only writes the text log.
		/// </summary>
		private void depoisProcessoThread()
		{
			ControleLog.inserirLogTXT("Finalizou Thread Roteador com o retorno: " + Convert.ToString(iiRetornoProcesso));
			
			switch (iiRetornoProcesso)
			{
				case DadosRetorno.RETORNO_SERVIDOR_INDISPONIVEL:
					DadosGEConsultaWebServiceMensagem lDadosMensagemNenhumServidor = new DadosGEConsultaWebServiceMensagem();
					lDadosMensagemNenhumServidor.mensagem = "Nenhum servidor de transferência de notas disponível. Tente novamente mais tarde ou entre em contato com o seu contador.TIMER";
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(lDadosMensagemNenhumServidor);
					break;
				case DadosRetorno.RETORNO_ERRO_REQUISICAO:
					DadosGEConsultaWebServiceMensagem lDadosMensagemErroInternet = new DadosGEConsultaWebServiceMensagem();
					lDadosMensagemErroInternet.mensagem = "Não foi possível estabelecer uma comunicação com os servidores. Verifique sua conexão de internet e configuração de Proxy.TIMER";
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(lDadosMensagemErroInternet);
					break;

				case DadosRetorno.RETORNO_CLIENTE_RESTRITO:
					// Stops the whole process instead of storing a message.
					ControleThreadsCW.interromperProcesso();
					break;

				case DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE:
					DadosGEConsultaWebServiceMensagem ldtMensagemRegistroBancoNaoEncontradoGerenciador = new DadosGEConsultaWebServiceMensagem();
					ldtMensagemRegistroBancoNaoEncontradoGerenciador.mensagem =
						"Não foi encontrado nenhum escritório com o Busca NF-e iniciado para o código de identificação " +
						Convert.ToString(icUtils.getIdentificadorEscritorioComMascara(ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador)) +
						". Tente novamente mais tarde ou entre em contato com seu contador. Ocorrerá uma nova tentativa de comunicação após 5 minutos caso esta tela não seja fechada.TIMER";
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(ldtMensagemRegistroBancoNaoEncontradoGerenciador);
					break;

				case DadosRetorno.RETORNO_VERSAO_NAO_SUPORTADA:
					DadosGEConsultaWebServiceMensagem lDadosMensagemVersaoInvalida = new DadosGEConsultaWebServiceMensagem();
					// isMensagemRetornoProcesso holds the server's message, which this text uses
					// as the required version.
					lDadosMensagemVersaoInvalida.mensagem = "Para utilizar este módulo é necessário atualizar para a versão " + Convert.ToString(isMensagemRetornoProcesso) + " ou superior.TIMER";
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(lDadosMensagemVersaoInvalida);
					break;
			}
		}
		
		/// <summary>
		/// Builds only the WHERE clause used to load the current company's pending notes. Single
		/// quotes in the CNPJ are doubled, so "12'3" becomes '12''3'. A null CNPJ concatenates as
		/// an empty literal ''.
		/// </summary>
		protected override String montaSQLNotas()
		{
			String lsSQL = "";
			String lsCNPJ = getCNPJEmpresa();
			if (lsCNPJ != null)
				lsCNPJ = lsCNPJ.Replace("'", "''");
			lsSQL = "WHERE CNPJ_DESTINATARIO = '" + lsCNPJ + "' AND ENVIOU_BOXE = 'N' AND " +
			"(CSTAT_DOWNLOAD = " + Convert.ToString(140) + " OR CSTAT_DOWNLOAD = " + Convert.ToString(139) + ")" +
			" AND SITUACAO_MANIFESTACAO <> " + Convert.ToString(-7) + " AND SITUACAO_MANIFESTACAO <> " +
			Convert.ToString(-8) + "" +
			" AND XML_NOTA IS NOT NULL";
			return lsSQL;
		}
		
		/// <summary>
		/// Mode "D" allows sending only within the configured daily window, bounds included: with
		/// 08:00 to 18:00, 18:00:00 passes and 18:00:01 does not. Only the time of day of both
		/// settings is used. Mode "F" always allows, and any other mode never allows.
		/// </summary>
		protected override Boolean isPermiteEnviarNotas()
		{
			TimeSpan ldtHorarioInicioUtilizar;
			TimeSpan ldtHorarioFimUtilizar;
			Boolean lbRetorno = false;
			if (ControleThreadsCW.iDadosConfiguracaoCliente.envioBoxe == "D")
			{
				ldtHorarioInicioUtilizar = ControleThreadsCW.iDadosConfiguracaoCliente.horarioEnvioBoxeInicioUtilizar.TimeOfDay;
				ldtHorarioFimUtilizar = ControleThreadsCW.iDadosConfiguracaoCliente.horarioEnvioBoxeFimUtilizar.TimeOfDay;

				lbRetorno = ((DateTime.Now.TimeOfDay >= ldtHorarioInicioUtilizar) && (DateTime.Now.TimeOfDay <= ldtHorarioFimUtilizar));
			}
			else
			{
				lbRetorno = (ControleThreadsCW.iDadosConfiguracaoCliente.envioBoxe == "F");
			}
			
			return lbRetorno;
		}
		
		/// <summary>
		/// True when at least one of the four note types (NF-e or CT-e, entry or exit) is routed to
		/// the office, which is enough to consult the company.
		/// </summary>
		protected Boolean isEnviaNotasAoEscritorio()
		{
			Boolean lbRetorno = false;
			
			lbRetorno = ((ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO) || 
			             (ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO) || 
			             (ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO) || 
			             (ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO));
			
			return lbRetorno;
		}
		
		/// <summary>
		/// Checks the routing field for this note's model and direction: entry notes use the entry
		/// field, and every other type uses the exit field. Models other than NF-e and CT-e are
		/// never sent.
		/// </summary>
		protected Boolean isNotaHabilitadaParaEnvio(DadosGEConsultaWebServiceBelmeLioCatalogo aNota)
		{
			Boolean lbRetorno = false;
			switch (aNota.modeloNota)
			{
				case ConstantesBelmeLio.MODELO_NFE:
					if (aNota.tipoNota == ConstantesBelmeLio.TIPO_NOTA_ENTRADA)
						lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO;
					else
						lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO;
					break;
				case ConstantesBelmeLio.MODELO_CTE:
					if (aNota.tipoNota == ConstantesBelmeLio.TIPO_NOTA_ENTRADA)
						lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO;
					else
						lbRetorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida == ENVIO_NOTAS_DIRETO_PARA_O_ESCRITORIO;
					break;
			}
			
			return lbRetorno;
		}
		
	}
}
