using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;


namespace 랫
{
	/// <summary>
	/// Sends each company's pending notes to the server in a cycle, either one at a time or in
	/// batches of up to 50.
	/// </summary>
	public class ThreadEnvioNotasServidor : 랏
	{
		public ThreadEnvioNotasServidor(string nomeThread, int idThread)
			: base(nomeThread, idThread) { }

		protected override void defineSegundosAguardar()
		{
			iiSegundosAguardar = 30;
		}

		protected override void processoThread()
		{
			base.processoThread();

			int iiQuantidadeArquivos = 0;
			ibMsgProcessoConcluido = false;
			iiCodigoRetornoErro = 0;

			// iiIndexEmpresa is a field because isEnviaPorLote, montaFiltroModelos and
			// isModeloHabilitadoEnvio read the current company through it, so it must stay the
			// loop index while they run.
			for (iiIndexEmpresa = 0; iiIndexEmpresa < getQuantidadeEmpresas(); iiIndexEmpresa++)
			{
				if (isPararProcessoThread())
				{
					return;
				}

				DadosRetorno iDadosRetVerifica = null;
				DadosEmpresa iDadosEmpresa = null;

				carregaDadosConsulta();

				// A company with no loaded notes is skipped before any server verification.
				if (ilListaNotas.Count > 0)
				{
					if (isEmpresaEnviaNotas())
					{
						// When 러랓 is not 1, it is reused as the verification result and
						// iDadosEmpresa stays null, so the check below treats the company as not
						// allowed.
						if (러랓.codigo == 1)
						{
							iDadosRetVerifica = icControleComunicacaoCliente.랫(getCNPJEmpresa(), ref iDadosEmpresa);
						}
						else
						{
							iDadosRetVerifica = 러랓;
						}

						// A missing company record counts as not allowed to download notes.
						if (iDadosEmpresa == null)
						{
							iDadosEmpresa = new DadosEmpresa();
							iDadosEmpresa.permiteBaixarNotas = false;
						}

						if (iDadosRetVerifica.codigo == 1 && iDadosEmpresa.permiteBaixarNotas)
						{
							// Empresa OK na Comunicaçăo
							icErros.removeErrosComunicacao(-10, getCNPJEmpresa());

							enviarNotasEmpresa(ref iiQuantidadeArquivos);
						}
						else
						{
							// Falhou na Comunicaçăo
							iiCodigoRetornoErro = iDadosRetVerifica.codigo;
							isMensagemRetornoErro = iDadosRetVerifica.mensagem;
							if (!iDadosEmpresa.permiteBaixarNotas)
							{
								icErros.insereErrosComunicacao(getCNPJEmpresa(), -10, b.af.랧랺());
								log(b.af.럺러());
								continue;
							}
							else
							{
								icErros.removeErrosComunicacao(-10, getCNPJEmpresa());
							}
						}
					}
					else
					{
						log(b.af.럺럾());
						continue;
					}

					// ibMsgProcessoConcluido is never reset inside the loop, so the per-company
					// count is what keeps companies with nothing sent from getting a message.
					if (ibMsgProcessoConcluido && iiQuantidadeArquivos > 0)
					{
						icComunicacao.adicionaComunicacao(b.af.럺럹() + System.Convert.ToString(iiQuantidadeArquivos) + b.af.럺랧() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.랹랔());

						icComunicacao.adicionaComunicacao(b.af.럺럅() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.랹랔());
					}

					iiQuantidadeArquivos = 0;
				}
			}

			// Only the last error code recorded in this cycle is saved; it is reset to 0 above, so
			// a cycle without failures saves nothing.
			salvarMensagemRetorno();
		}

		protected bool isPermiteEnviarNotaPrazo(DadosGEConsultaWebServiceBelmeLioCatalogo dados)
		{
			bool permitirEnvio = true;

			// Năo envia NFSe e NFCe emitidas a mais de 60 dias
			if (dados.modeloNota == MODELO_NFSE ||
				dados.modeloNota == MODELO_NFCE)
			{
				// DIAS_LIMITE_ENVIO_NOTA is negative, so this is "emitted more than 60 days ago".
				if (dados.dataEmissao < DateTime.Now.AddDays(DIAS_LIMITE_ENVIO_NOTA))
				{
					// NĂO envia, mas marca na listaNotas do controlador que foi tratada 
					// (levanta boxe NĂO enviando ela para o servidor, para que ela năo entre mais na contagem de notas 
					// e năo entre mais no foreach que verificar a necessidade da empresa ser enviada ao servidor
					dados.motivoBoxe = b.af.럺럺();
					// This protocoloBoxe value is one of the two values RemoveAll in
					// enviarNotasEmpresa matches, so the note leaves ilListaNotas.
					dados.protocoloBoxe = b.af.랹랮();
					icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(dados);
					permitirEnvio = false;
				}
			}
			return permitirEnvio;
		}


		private void enviarNotasEmpresa(ref int iiQtdArquivo)
		{
			HashSet<String> ilChavesComFalhas = new HashSet<String>();

			// Every pass must either mark notes as sent, mark them by the 60-day rule, or add
			// their keys to ilChavesComFalhas; otherwise the same list comes back and this loop
			// never ends.
			while (true)
			{
				if (isPararProcessoThread())
				{
					break;
				}

				List<DadosGEConsultaWebServiceBelmeLioCatalogo> ilLista = getNotasPendentesEnvio(ilChavesComFalhas);
				if (ilLista.Count == 0)
				{
					break;
				}
				else
				{
					// Condiçăo para nota ser enviada pelo lote
					if (ilLista.Count >= QUANTIDADE_NOTAS_ENVIO_ITEM_LOTE && isEnviaPorLote())
					{
						// Example: 120 pending notes with batching on gives two batches of 50,
						// then 20 single sends, when all succeed.
						List<DadosGEConsultaWebServiceBelmeLioCatalogo> ilNotasEnviarLote = ilLista.GetRange(0, QUANTIDADE_NOTAS_ENVIO_ITEM_LOTE);
						enviarLote(ilNotasEnviarLote, ref iiQtdArquivo, ilChavesComFalhas);
					}
					else
					{
						enviarNota(ilLista[0], ref iiQtdArquivo, ilChavesComFalhas);
					}
					// Drops notes already sent or marked by the 60-day rule, so the next selection
					// only sees what is still pending.
					ilListaNotas.RemoveAll(dado => dado.enviouBoxe == b.af.랹랊() || dado.protocoloBoxe == b.af.랹랮());
				}
			}
		}

		/// <summary>
		/// seleciona as notas habilitadas para envio que ainda năo falharam
		/// </summary>
		private List<DadosGEConsultaWebServiceBelmeLioCatalogo> getNotasPendentesEnvio(HashSet<String> ilChavesComFalhas)
		{
			List<DadosGEConsultaWebServiceBelmeLioCatalogo> ilLista = new List<DadosGEConsultaWebServiceBelmeLioCatalogo>();

			foreach (var item in ilListaNotas)
			{
				if (ilChavesComFalhas.Contains(item.chaveNota))
				{
					continue;
				}

				if (!this.isModeloHabilitadoEnvio(item))
				{
					continue;
				}

				if (!this.isPermiteEnviarNotaPrazo(item))
				{
					continue;
				}

				ilLista.Add(item);
			}
			return ilLista;
		}

		/// <summary>
		/// envia nota individualmente
		/// </summary>
		/// <param name="dados"></param>
		/// <param name="iiQtdArquivo"></param>
		/// <param name="ilChavesComFalhas"></param>
		private void enviarNota(DadosGEConsultaWebServiceBelmeLioCatalogo dados, ref int iiQtdArquivo, HashSet<String> ilChavesComFalhas)
		{
			// Any exception, including building the request from xmlNota or the server call,
			// becomes code -1 and takes the failure path.
			DadosRequisicaoServidor d_item = null;
			DadosRetorno iDadosRetEnv = null;

			try
			{
				d_item = new DadosRequisicaoServidor()
				{
					cnpj = dados.cnpjDestinatario,
					chaveNota = dados.chaveNota,
					conteudo = System.Text.Encoding.UTF8.GetString(dados.xmlNota),
					tipoNota = dados.tipoNota,
					situacaoNota = dados.situacaoNota,
					modeloNota = dados.modeloNota
				};

				iDadosRetEnv = enviarNotaServidor(d_item);

				log(b.af.럺랊() + Convert.ToString(dados.tipoNota) + b.af.럺랮() + Convert.ToString(dados.modeloNota) + b.af.럺랲() + Convert.ToString(dados.situacaoNota) + b.af.럺럛() + dados.chaveNota + b.af.럺럮() + Convert.ToString(iDadosRetEnv.codigo) + b.af.럺량() + iDadosRetEnv.mensagem);
			}
			catch (Exception ex)
			{
				iDadosRetEnv = new DadosRetorno(-1);
				logException(b.af.럹럞() + ex.Message);
			}

			if (iDadosRetEnv.codigo == RETORNO_OK)
			{
				ibMsgProcessoConcluido = true;

				bool cancelada = dados.situacaoNota == SITUACAO_CANCELADA;

				string info = b.af.럺럡() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.럺랚() + icUtils.formatarChaveNFe(dados.chaveNota);

				if (cancelada)
				{
					info += b.af.럾러();
				}

				info += b.af.럺럤();

				icComunicacao.adicionaComunicacao(info);
				log(b.af.럺랢() + dados.chaveNota + b.af.럺랤());

				iiQtdArquivo++;
				dados.enviouBoxe = b.af.랹랊();
				dados.dataEnvio = DateTime.Now;
				// xmlNota is set to null before saving, so the record saved after a successful
				// send carries no XML.
				dados.xmlNota = null;
				icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(dados);
			}
			else
			{
				iiCodigoRetornoErro = iDadosRetEnv.codigo;
				isMensagemRetornoErro = iDadosRetEnv.mensagem;
				icComunicacao.adicionaComunicacao(b.af.럺럗() + icUtils.formatarChaveNFe(dados.chaveNota) + b.af.럺랺() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.랹랔());
				log(b.af.럺랍() + Convert.ToString(iDadosRetEnv.codigo));

				// Failed keys are excluded only until this enviarNotasEmpresa call returns,
				// because the set is created there on each call.
				ilChavesComFalhas.Add(dados.chaveNota);
			}
		}

		private DadosRetorno enviarNotaServidor(DadosRequisicaoServidor iDados)
		{
			log(b.af.럺랩() + iDados.cnpj + b.af.럺람() + iDados.chaveNota + b.af.럺렂() + Convert.ToString(iDados.tipoNota));

			DadosRetorno iDadosRet = icControleComunicacaoCliente.랹(iDados);
			log(b.af.럺렅() + Convert.ToString(iDadosRet.codigo) + b.af.럺럫() + iDadosRet.mensagem);

			// A generic error leads to polling the send status instead of failing at once.
			if (iDadosRet.codigo == RETORNO_ERRO)
			{
				iDadosRet = consultarSituacaoEnvio(iDados);
			}

			// Envia a nota ainda nao enviada
			while (iDadosRet.codigo == RETORNO_NOTA_EXISTE)
			{
				DadosRequisicaoServidor iDadosEnv = new DadosRequisicaoServidor();
				// For RETORNO_NOTA_EXISTE the message carries another note key; that one is polled
				// first, then the original is polled again.
				iDadosEnv.chaveNota = iDadosRet.mensagem;
				iDadosEnv.cnpj = iDados.cnpj;

				iDadosRet = consultarSituacaoEnvio(iDadosEnv);

				log(b.af.럺럚() + Convert.ToString(iDadosRet.codigo) + b.af.럺럫() + iDadosRet.mensagem);

				if (iDadosRet.codigo == RETORNO_OK)
				{
					iDadosRet = consultarSituacaoEnvio(iDados);

					log(b.af.럺랴() + Convert.ToString(iDadosRet.codigo) + b.af.럺럫() + iDadosRet.mensagem);
				}
			}

			return iDadosRet;
		}

		/// <summary>
		/// realiza o envio do lote para o servidor
		/// </summary>
		/// <param name="notas"></param>
		/// <param name="iiQtdArquivo"></param>
		/// <param name="chavesComErros"></param>
		private void enviarLote(List<DadosGEConsultaWebServiceBelmeLioCatalogo> notas, ref int iiQtdArquivo, HashSet<String> chavesComErros)
		{
			DadosLote iDadosBoxes = new DadosLote();
			List<DadosGEConsultaWebServiceBelmeLioCatalogo> ilNotasLista = new List<DadosGEConsultaWebServiceBelmeLioCatalogo>();

			foreach (var item in notas)
			{
				try
				{
					iDadosBoxes.notas.Add
					(
						new DadosRequisicaoServidor()
						{
							cnpj = item.cnpjDestinatario,
							chaveNota = item.chaveNota,
							conteudo = System.Text.Encoding.UTF8.GetString(item.xmlNota),
							tipoNota = item.tipoNota,
							situacaoNota = item.situacaoNota,
							modeloNota = item.modeloNota
						}
					);
					ilNotasLista.Add(item);
				}
				catch (Exception ex)
				{
					logException(b.af.럺럔() + item.chaveNota + b.af.럺랔() + ex.Message);
					// A note whose request cannot be built is left out of the batch and marked
					// failed; the rest are still sent.
					chavesComErros.Add(item.chaveNota);
				}
			}

			// Nothing could be built, so no request is made and no key is added by this call.
			if (iDadosBoxes.notas.Count == 0)
			{
				return;
			}

			// The batch name also serves as the key when polling the batch status below.
			string nomeLote =
				b.af.럺랎() + Guid.NewGuid().ToString(b.af.랹랮());

			DadosRetorno iDadosRetEnv;
			try
			{
				iDadosRetEnv = enviarLoteServidor(iDadosBoxes, this.getCNPJEmpresa(), nomeLote);
				log(b.af.럺럙() + nomeLote + b.af.럺랜() + Convert.ToString(ilNotasLista.Count) + b.af.럺럘() + Convert.ToString(iDadosRetEnv.codigo) + b.af.럺량() + iDadosRetEnv.mensagem);
			}
			catch (Exception ex)
			{
				iDadosRetEnv = new DadosRetorno(-1);
				logException(b.af.럺럳() + ex.Message);
			}

			if (iDadosRetEnv.codigo == RETORNO_OK)
			{
				ibMsgProcessoConcluido = true;

				foreach (var item in ilNotasLista)
				{
					iiQtdArquivo++;
					item.enviouBoxe = b.af.랹랊();
					item.dataEnvio = DateTime.Now;
					item.nomeLote = nomeLote;
					item.xmlNota = null;
					icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(item);
				}

				icComunicacao.adicionaComunicacao(b.af.럺럡() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.럺럧() + Convert.ToString(ilNotasLista.Count) + b.af.럺럓());
				log(b.af.럺렀() + nomeLote + b.af.럺랜() + Convert.ToString(ilNotasLista.Count) + b.af.럺럒());
			}
			else
			{
				//Falha
				iiCodigoRetornoErro = iDadosRetEnv.codigo;
				isMensagemRetornoErro = iDadosRetEnv.mensagem;
				icComunicacao.adicionaComunicacao(b.af.럺럭() + icUtils.getInscricaoComMascara(getCNPJEmpresa(), getTipoInscricaoEmpresa()) + b.af.랹랔());
				log(b.af.럺레() + Convert.ToString(iDadosRetEnv.codigo));

				//verificar notas que podem ter erros
				foreach (var item in ilNotasLista)
				{
					// A failed batch marks all its notes failed, so they are not picked again in
					// this call.
					chavesComErros.Add(item.chaveNota);
				}
			}
		}

		private DadosRetorno enviarLoteServidor(DadosLote iDados, string cnpjEmpresa, string nomeLote)
		{
			log(b.af.럺랿() + cnpjEmpresa + b.af.럺럃() + nomeLote + b.af.럺럈() + Convert.ToString(iDados.notas.Count));

			DadosRetorno iDadosRet = icControleComunicacaoCliente.랫(iDados, cnpjEmpresa, nomeLote);
			log(b.af.럺렅() + Convert.ToString(iDadosRet.codigo) + b.af.럺럫() + iDadosRet.mensagem);

			if (iDadosRet.codigo == RETORNO_ERRO)
			{
				// Status for a batch is polled with the batch name in place of a note key.
				iDadosRet =
					this.consultarSituacaoEnvio
					(
						new DadosRequisicaoServidor()
						{
							cnpj = cnpjEmpresa,
							chaveNota = nomeLote
						}
					);
			}

			// Envia a nota ainda nao enviada
			while (iDadosRet.codigo == RETORNO_NOTA_EXISTE)
			{
				DadosRequisicaoServidor iDadosEnvConsulta = new DadosRequisicaoServidor();
				iDadosEnvConsulta.chaveNota = iDadosRet.mensagem;
				iDadosEnvConsulta.cnpj = cnpjEmpresa;

				iDadosRet = this.consultarSituacaoEnvio(iDadosEnvConsulta);

				log(b.af.럺랱() + Convert.ToString(iDadosRet.codigo) + b.af.럺럫() + iDadosRet.mensagem);

				if (iDadosRet.codigo == RETORNO_OK)
				{
					iDadosRet =
						this.consultarSituacaoEnvio
						(
							new DadosRequisicaoServidor()
							{
								cnpj = cnpjEmpresa,
								chaveNota = nomeLote
							}
						);
					log(b.af.럺랪() + Convert.ToString(iDadosRet.codigo) + b.af.럺럫() + iDadosRet.mensagem);
				}
			}

			return iDadosRet;
		}

		private DadosRetorno consultarSituacaoEnvio(DadosRequisicaoServidor iDados)
		{
			// Starts as RETORNO_ERRO so the loop runs at least once. Polls every 10 s while the
			// answer stays RETORNO_ERRO and stops on any other code or on a stop request; a
			// cancelled note counts as OK.
			DadosRetorno iDadosRet = new DadosRetorno(RETORNO_ERRO);

			while (iDadosRet.codigo == RETORNO_ERRO)
			{
				if (isPararProcessoThread())
				{
					break;
				}

				iDadosRet = icControleComunicacaoCliente.랫(iDados);

				if (iDadosRet.codigo == RETORNO_NOTA_CANCELADA)
				{
					iDadosRet.codigo = RETORNO_OK;
				}

				if (iDadosRet.codigo == RETORNO_OK)
				{
					break;
				}

				System.Threading.Thread.Sleep(INTERVALO_CONSULTA_ENVIO);
			}

			return iDadosRet;
		}

		private void salvarMensagemRetorno()
		{
			럘.랫(b.af.럺럵() + Convert.ToString(iiCodigoRetornoErro));
			switch (iiCodigoRetornoErro)
			{
				case RETORNO_CNPJ_NAO_AUTORIZADO:
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(new DadosGEConsultaWebServiceMensagem { mensagem = b.af.럺럍() });
					break;
				case RETORNO_SISTEMA_INDISPONIVEL:
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(new DadosGEConsultaWebServiceMensagem { mensagem = b.af.럺래() });
					break;
				case RETORNO_VERSAO_DESATUALIZADA:
					// An outdated version stops the whole process instead of saving a message.
					ServicoComunicadorWeb.ControleThreadsCW.interromperProcesso();
					break;
				case RETORNO_REQUISICAO_OUTRO_SERVIDOR:
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(new DadosGEConsultaWebServiceMensagem { mensagem = b.af.럺럐() + Convert.ToString(icUtils.getIdentificadorEscritorioComMascara(ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador)) + b.af.럺랼() });
					break;
				case RETORNO_INCONSISTENCIA:
					icControleBanco.salvarDadosGEConsultaWebServiceMensagem(new DadosGEConsultaWebServiceMensagem { mensagem = b.af.럺랯() + Convert.ToString(isMensagemRetornoErro) + b.af.럺랾() });
					break;
				// These codes save no message.
				case RETORNO_ESCRITORIO_NAO_AUTORIZADO:
				case RETORNO_ERRO_SISTEMA:
				default:
					break;
			}
		}

		protected override string montaSQLNotas()
		{
			// Single quotes in the CNPJ are doubled because it is concatenated into the SQL text;
			// a null CNPJ becomes empty. The query is limited to CADA_EMPRESA_X_NOTAS (500) per
			// company.
			return b.af.럺랡() + (getCNPJEmpresa() ?? string.Empty).Replace("'", "''") + b.af.럺럥() + Convert.ToString(MODELO_MDFE) + b.af.럺랗() + Convert.ToString(MODELO_CTEOS) + b.af.럺랖() + Convert.ToString(SITUACAO_EMITENTE) + b.af.랧럫() + Convert.ToString(SITUACAO_DESTINATARIO) + b.af.럺랙() + montaFiltroModelos() + b.af.럺럣() + Convert.ToString(CADA_EMPRESA_X_NOTAS);
		}

		/// <summary>
		/// Isso faz com que seja buscado apenas as catalogos ainda năo enviado de acordo com as configuraçőes da empresa
		/// </summary>
		/// <returns></returns>
		private string montaFiltroModelos()
		{
			// Uses the same seven flags as isEmpresaEnviaNotas and isModeloHabilitadoEnvio; adding
			// a model means changing all three.
			ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente iInfoEmpServ = ilListaEmpresasCliente[iiIndexEmpresa];
			List<string> ilModelos = new List<string>();

			if (iInfoEmpServ.envioNotasBaixadas == b.af.랹럏())
			{
				ilModelos.Add(b.af.럺럯() + MODELO_NFE.ToString() + b.af.럺럦() + TIPO_NOTA_ENTRADA.ToString() + b.af.러());
			}
			if (iInfoEmpServ.envioNotasBaixadasSaida == b.af.랹럏())
			{
				ilModelos.Add(b.af.럺럯() + MODELO_NFE.ToString() + b.af.럺랣() + TIPO_NOTA_ENTRADA.ToString() + b.af.러());
			}
			if (iInfoEmpServ.envioCTeBaixadasEntrada == b.af.랹럏())
			{
				ilModelos.Add(b.af.럺럯() + MODELO_CTE.ToString() + b.af.럺럦() + TIPO_NOTA_ENTRADA.ToString() + b.af.러());
			}
			if (iInfoEmpServ.envioCTeBaixadasSaida == b.af.랹럏())
			{
				ilModelos.Add(b.af.럺럯() + MODELO_CTE.ToString() + b.af.럺랣() + TIPO_NOTA_ENTRADA.ToString() + b.af.러());
			}
			if (iInfoEmpServ.enviarNFSeEntradaBoxe == b.af.랹럏())
			{
				ilModelos.Add(b.af.럺럯() + MODELO_NFSE.ToString() + b.af.럺럦() + TIPO_NOTA_ENTRADA.ToString() + b.af.러());
			}
			if (iInfoEmpServ.enviarNFSeServicoBoxe == b.af.랹럏())
			{
				ilModelos.Add(b.af.럺럯() + MODELO_NFSE.ToString() + b.af.럺랣() + TIPO_NOTA_ENTRADA.ToString() + b.af.러());
			}
			if (iInfoEmpServ.envioNFCeBaixadasSaida == b.af.랹럏())
			{
				ilModelos.Add(b.af.럺렇() + MODELO_NFCE.ToString());
			}
			// With no flag enabled a fixed filter is returned instead of an empty join.
			if (ilModelos.Count <= 0)
			{
				return b.af.럺럋();
			}
			return string.Join(b.af.럺럟(), ilModelos);
		}

		/// <summary>
		/// verifica se está dentro do intervalo de horário que se pode realizar o envio dos CATALOGOS ao servidor
		/// </summary>
		/// <returns></returns>
		protected override bool isPermiteEnviarNotas()
		{
			DateTime iHorarioInicio;
			DateTime iHorarioFim;
			DateTime iHorarioAtual = DateTime.Now;
			TimeSpan ultimoHorario = new TimeSpan(23, 59, 59);
			bool permitirEnvio = false;

			if (ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.envioBoxe == b.af.럏랤())
			{
				iHorarioInicio = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.horarioEnvioBoxeInicioUtilizar;
				iHorarioFim = ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.horarioEnvioBoxeFimUtilizar;

				// A window that crosses midnight needs the adjustment below. Example: start 22:00,
				// end 06:00, both on the current date. At 23:00 the end moves to 06:00 the next
				// day; at 02:00 the start moves to 22:00 the previous day. In both cases sending
				// is allowed.
				permitirEnvio = (iHorarioAtual >= iHorarioInicio && iHorarioAtual <= iHorarioFim);

				// Tratamento para a passagem de dia
				if (!permitirEnvio && iHorarioInicio > iHorarioFim)
				{
					if (iHorarioAtual >= iHorarioInicio && iHorarioAtual.TimeOfDay <= ultimoHorario)
					{
						iHorarioFim = iHorarioFim.AddDays(1);
					}
					else
					{
						iHorarioInicio = iHorarioInicio.AddDays(-1);
					}

					permitirEnvio = (iHorarioInicio <= iHorarioAtual && iHorarioAtual <= iHorarioFim);
				}
			}
			else
			{
				// Outside the scheduled mode, sending depends only on the configured value.
				permitirEnvio = (ServicoComunicadorWeb.ControleThreadsCW.iDadosConfiguracaoCliente.envioBoxe == b.af.러럾());
			}

			if (!permitirEnvio)
			{
				log(b.af.럺럑());
			}

			return permitirEnvio;
		}

		/// <summary>
		/// Indica se as notas da empresa săo enviadas em lote: estados liberados ou percentual de empresas pelo CNPJ
		/// </summary>
		/// <returns></returns>
		protected bool isEnviaPorLote()
		{
			// Pega o cliente a qual está executando a thread.
			ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente cliente = ilListaEmpresasCliente[iiIndexEmpresa];

			// A company in one of the listed states always uses batches.
			if (Array.IndexOf(ESTADOS_LIBERADOS_LOTE, cliente.ufEmpresa) >= 0)
				return true;

			// An empty CNPJ never uses batches.
			bool clienteCaiuNoPercentual = !String.IsNullOrEmpty(cliente.cnpj) && calcularPercentualCnpj(cliente.cnpj) < PERCENTUAL_EMPRESAS_LOTE;

			if (clienteCaiuNoPercentual)
				log(b.af.럺럽() + cliente.cnpj + b.af.럺랥() + cliente.ufEmpresa + b.af.럅랛());

			return clienteCaiuNoPercentual;
		}

		private static int calcularPercentualCnpj(string cnpj)
		{
			using (MD5 hash = MD5.Create())
			{
				// MD5 of a fixed prefix plus the CNPJ; the first four bytes as UInt32 mod 100 give
				// a stable 0–99 bucket per CNPJ. Buckets 0–39 use batches, about 40% of companies.
				return (int)(BitConverter.ToUInt32(hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(b.af.럺럶() + cnpj)), 0) % 100);
			}
		}


		protected bool isEmpresaEnviaNotas()
		{
			return ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas == b.af.랹럏() ||
				ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida == b.af.랹럏() ||
				ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada == b.af.랹럏() ||
				ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida == b.af.랹럏() ||
				ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeEntradaBoxe == b.af.랹럏() ||
				ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeServicoBoxe == b.af.랹럏() ||
				ilListaEmpresasCliente[iiIndexEmpresa].envioNFCeBaixadasSaida == b.af.랹럏();
		}


		protected bool isModeloHabilitadoEnvio(DadosGEConsultaWebServiceBelmeLioCatalogo nota)
		{
			bool retorno = false;

			// Models other than these four are never sent. For NF-e, CT-e and NFS-e, any type
			// other than entrada uses the saída flag.
			switch (nota.modeloNota)
			{
				case MODELO_NFE:
					if (nota.tipoNota == TIPO_NOTA_ENTRADA)
					{
						retorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadas == b.af.랹럏();
					}
					else
					{
						retorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNotasBaixadasSaida == b.af.랹럏();
					}
					break;
				case MODELO_CTE:
					if (nota.tipoNota == TIPO_NOTA_ENTRADA)
					{
						retorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasEntrada == b.af.랹럏();
					}
					else
					{
						retorno = ilListaEmpresasCliente[iiIndexEmpresa].envioCTeBaixadasSaida == b.af.랹럏();
					}
					break;
				case MODELO_NFSE:
					if (nota.tipoNota == TIPO_NOTA_ENTRADA)
					{
						retorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeEntradaBoxe == b.af.랹럏();
					}
					else
					{
						retorno = ilListaEmpresasCliente[iiIndexEmpresa].enviarNFSeServicoBoxe == b.af.랹럏();
					}
					break;
				case MODELO_NFCE:
					retorno = ilListaEmpresasCliente[iiIndexEmpresa].envioNFCeBaixadasSaida == b.af.랹럏();
					break;
			}

			return retorno;
		}

		#region "Variáveis"

		private int iiCodigoRetornoErro;
		private string isMensagemRetornoErro;

		private const string SIGLA_ENVIO = "E";
		private const int PERCENTUAL_EMPRESAS_LOTE = 40;
		private const string VERSAO_ENVIO_LOTE = "envio_lote_v1";
		/// <summary>
		/// A batch is sent only when at least this many notes are pending, and it takes exactly
		/// this many.
		/// </summary>
		private const int QUANTIDADE_NOTAS_ENVIO_ITEM_LOTE = 50;
		private const int QUANTIDADE_MAXIMA_NOTAS_LOTE = 50;
		private const int CADA_EMPRESA_X_NOTAS = 500;

		private const int DIAS_LIMITE_ENVIO_NOTA = -60;
		/// <summary>
		/// In milliseconds, so 10 s between status polls.
		/// </summary>
		private const int INTERVALO_CONSULTA_ENVIO = 10000;

		private const int RETORNO_OK = 1;
		private const int RETORNO_ERRO = 2;
		private const int RETORNO_NOTA_EXISTE = 3;
		private const int RETORNO_NOTA_CANCELADA = 5;
		private const int RETORNO_SISTEMA_INDISPONIVEL = -3;
		private const int RETORNO_ERRO_SISTEMA = -4;
		private const int RETORNO_CNPJ_NAO_AUTORIZADO = -5;
		private const int RETORNO_ESCRITORIO_NAO_AUTORIZADO = -6;
		private const int RETORNO_VERSAO_DESATUALIZADA = -7;
		private const int RETORNO_REQUISICAO_OUTRO_SERVIDOR = -8;
		private const int RETORNO_INCONSISTENCIA = -9;

		private const int MODELO_NFE = 1;
		private const int MODELO_CTE = 2;
		private const int MODELO_NFSE = 3;
		private const int MODELO_NFCE = 4;
		private const int MODELO_CTEOS = 139;
		private const int MODELO_MDFE = 140;

		private const int TIPO_NOTA_ENTRADA = 1;

		private const int SITUACAO_CANCELADA = 3;
		private const int SITUACAO_EMITENTE = -7;
		private const int SITUACAO_DESTINATARIO = -8;

		private static readonly string[] ESTADOS_LIBERADOS_LOTE = new string[] { b.af.렁랋(), b.af.럽() };

		#endregion
	}
}
