/*
 * Classifies a WebException into an error code plus server and access flags, then records the
 * matching communication entry and error row. Calls must come in order: tratarExcecao fills the
 * per-instance state (code, flags, access type, exception text) that registrarErros reads, and
 * setTentativas decides whether server errors are recorded yet. Timeouts become code 35, protocol
 * errors keep their HTTP status, and the flags come from searching the message for known texts.
 */
using System;
using System.Net;
using Uteis.Comum;

namespace 랫{
	using ComunicadorWeb = ServicoComunicadorWeb.ComunicadorWeb;

	/// <summary>
	/// Classifica e registra os erros ocorridos na comunicação.
	/// </summary>
	public class TratamentoErrosComunicacao{

		#region Atributos
		private int inCodigoErro;
		private int inTipoErroAcesso;
		private int inTentativas;
		private string isMensagemExcecao;
		private bool ibErroServidor;
		private bool ibErroAcesso;
		private bool ibUltimaTentativa;
		protected const int CODIGO_SUCESSO = 200;
		protected const int RETORNO_ERRO = -1;
		protected const int RETORNO_SUCESSO = 0;
		protected const int RETORNO_ALERTA = 1;
		protected ComunicadorWeb.ComunicacaoCW icComunicacao;
		protected ComunicadorWeb.ErrosCW icErros;
		protected ComunicadorWeb.UtilsThreadCW icUtils;
		#endregion

		public TratamentoErrosComunicacao(ConexoesDBODBC.ConexaoBanco icConexao) {
			icComunicacao = new ComunicadorWeb.ComunicacaoCW(icConexao);
			icErros = new ComunicadorWeb.ErrosCW(icConexao);
			icUtils = new ComunicadorWeb.UtilsThreadCW();
		}

		/// <summary>
		/// Identifica o código e o tipo do erro da exceção.
		/// </summary>
		public int tratarExcecao(WebException icExcecao, ref bool ibErroAcessoRetorno) {
			// Returns 0 only when the final code is 200 and no exception occurs.
			// ibErroAcessoRetorno mirrors the access flag on both paths.
			int nCodigo = 0;
			string sMensagemRetorno = b.af.랿();
			string sMensagem;
			switch(icExcecao.Status) {
				case WebExceptionStatus.ProtocolError:
					// A ProtocolError carries an HTTP response, so the code is taken from its
					// status, for example 503 or 403.
					inCodigoErro = Convert.ToInt32(((HttpWebResponse)icExcecao.Response).StatusCode);
					break;
				case WebExceptionStatus.Timeout:
					inCodigoErro = 35;
					break;
				case WebExceptionStatus.Success:
					inCodigoErro = CODIGO_SUCESSO;
					break;
				default:
					inCodigoErro = Convert.ToInt32(icExcecao.Status);
					break;
			}
			sMensagem = icExcecao.Message;
			try {
				// When 랜.랫 supplies a code and text, they replace the ones derived from the
				// exception.
				if(랜.랫(ref nCodigo, ref sMensagemRetorno)) {
					inCodigoErro = nCodigo;
					sMensagem = sMensagemRetorno;
				}
				this.verificarErroServidor(sMensagem, ref ibErroServidor);
				this.verificarErroAcesso(sMensagem, ref ibErroAcesso);
				ibErroAcessoRetorno = ibErroAcesso;
				if(inCodigoErro != CODIGO_SUCESSO) {
					return -1;
				}
			}
			catch(Exception oErro) {
				int nDigitos;
				// The digit-only form of the exception message is parsed and, if valid, becomes
				// the new code.
				if(int.TryParse(icUtils.getSomenteDigitos(oErro.Message), out nDigitos)) {
					inCodigoErro = nDigitos;
				}
				// Kept in a field, so later checks on this same instance also search this text in
				// verificarErroServidor and verificarErroAcesso.
				isMensagemExcecao = oErro.Message;
				if(랜.랫(ref nCodigo, ref sMensagemRetorno)) {
					inCodigoErro = nCodigo;
					sMensagem = sMensagemRetorno;
				}
				this.verificarErroServidor(sMensagem, ref ibErroServidor);
				this.verificarErroAcesso(sMensagem, ref ibErroAcesso);
				ibErroAcessoRetorno = ibErroAcesso;
				return -1;
			}
			return 0;
		}

		protected void verificarErroServidor(string isMensagem, ref bool ibEncontrado) {
			bool bEncontrado = false;
			// Only codes 35 and 503 can set the server flag. The result replaces the earlier value
			// rather than adding to it.
			switch(inCodigoErro) {
				case 35:
					this.verificarMensagensTimeout(isMensagem, ref bEncontrado);
					if(isMensagemExcecao != null && isMensagemExcecao.Length > 0) {
						this.verificarMensagensTimeout(isMensagemExcecao, ref bEncontrado);
					}
					break;
				case 503:
					this.verificarMensagensIndisponivel(isMensagem, ref bEncontrado);
					if(isMensagemExcecao != null && isMensagemExcecao.Length > 0) {
						this.verificarMensagensIndisponivel(isMensagemExcecao, ref bEncontrado);
					}
					break;
			}
			ibEncontrado = bEncontrado;
		}

		protected void verificarMensagensTimeout(string isMensagem, ref bool ibEncontrado) {
			this.contemTexto(b.af.렉랊(), isMensagem, ref ibEncontrado);
			this.contemTexto(b.af.렉랮(), isMensagem, ref ibEncontrado);
			this.contemTexto(b.af.렉랲(), isMensagem, ref ibEncontrado);
			this.contemTexto(b.af.렉럛(), isMensagem, ref ibEncontrado);
			this.contemTexto(b.af.렉럮(), isMensagem, ref ibEncontrado);
		}

		protected void verificarMensagensIndisponivel(string isMensagem, ref bool ibEncontrado) {
			this.contemTexto(b.af.렉량(), isMensagem, ref ibEncontrado);
		}

		/// <summary>
		/// Once ibEncontrado is true, later checks are skipped, so a chain of calls yields true if
		/// any text matched.
		/// </summary>
		protected void contemTexto(string isTexto, string isMensagem, ref bool ibEncontrado) {
			if(!ibEncontrado) {
				ibEncontrado = isMensagem.IndexOf(isTexto) >= 0;
			}
		}

		protected void verificarErroAcesso(string isMensagem, ref bool ibEncontrado) {
			bool bEncontrado = false;
			switch(inCodigoErro) {
				case 35:
					this.verificarMensagensAcessoTimeout(isMensagem, ref bEncontrado);
					if(isMensagemExcecao != null && isMensagemExcecao.Length > 0) {
						this.verificarMensagensAcessoTimeout(isMensagemExcecao, ref bEncontrado);
					}
					break;
				case 403:
					this.verificarMensagensAcessoNegado(isMensagem, ref bEncontrado);
					if(isMensagemExcecao != null && isMensagemExcecao.Length > 0) {
						this.verificarMensagensAcessoNegado(isMensagemExcecao, ref bEncontrado);
					}
					break;
			}
			ibEncontrado = bEncontrado;
		}

		protected void verificarMensagensAcessoTimeout(string isMensagem, ref bool ibEncontrado) {
			this.contemTexto(b.af.렉럡(), isMensagem, ref ibEncontrado);
			this.contemTexto(b.af.렉랚(), isMensagem, ref ibEncontrado);
		}

		protected void verificarMensagensAcessoNegado(string isMensagem, ref bool ibEncontrado) {
			// The type records which text matched first: 1 for the first text, or 2 when only the
			// second matches. A flag already true on entry leaves the type unchanged.
			bool bJaEncontrado = ibEncontrado;
			this.contemTexto(b.af.렉럤(), isMensagem, ref ibEncontrado);
			if(!bJaEncontrado) {
				bJaEncontrado = ibEncontrado;
				if(bJaEncontrado) {
					inTipoErroAcesso = 1;
				}
			}
			this.contemTexto(b.af.렉랢(), isMensagem, ref ibEncontrado);
			if(!bJaEncontrado) {
				bJaEncontrado = ibEncontrado;
				if(bJaEncontrado) {
					inTipoErroAcesso = 2;
				}
			}
		}

		/// <summary>
		/// Registra a comunicação e os erros identificados.
		/// </summary>
		public void registrarErros(string isIdentificacao, string isDocumento) {
			// Server errors with code 503 always log a communication entry, chosen by whether at
			// least two attempts were made. Error rows (-6 for timeout, -7 for unavailable) are
			// written only from the second attempt on, or when the last-attempt flag is set.
			if(ibErroServidor) {
				if(inCodigoErro == 503) {
					if(inTentativas >= 2) {
						icComunicacao.adicionaComunicacao(b.af.렉랤());
					}
					else {
						icComunicacao.adicionaComunicacao(b.af.렉럗());
					}
				}
				if(inTentativas >= 2 || ibUltimaTentativa) {
					switch(inCodigoErro) {
						case 35:
							if(ibUltimaTentativa) {
								icErros.insereErrosComunicacao(isIdentificacao, -6, b.af.렉랺());
							}
							else {
								icErros.insereErrosComunicacao(isIdentificacao, -6, b.af.렉랍());
							}
							break;
						case 503:
							if(ibUltimaTentativa) {
								icErros.insereErrosComunicacao(isIdentificacao, -7, b.af.렉랩());
							}
							else {
								icErros.insereErrosComunicacao(isIdentificacao, -7, b.af.렉람());
							}
							break;
					}
				}
			}
			if(ibErroAcesso) {
				string sMensagem = b.af.랿();
				switch(inCodigoErro) {
					case 35:
						icErros.insereErrosComunicacao(isIdentificacao, -6, b.af.렉렂());
						break;
					// Type 2 records -13; any other type records -9, with the document inserted
					// into the message text. The type is then reset to 0 so it does not carry over
					// to the next 403.
					case 403:
						if(inTipoErroAcesso == 2) {
							sMensagem = b.af.렉렅();
							icErros.insereErrosComunicacao(isIdentificacao, -13, sMensagem);
						}
						else {
							sMensagem = b.af.렉럫();
							sMensagem = sMensagem.Replace(b.af.렉럚(), isDocumento);
							icErros.insereErrosComunicacao(isIdentificacao, -9, sMensagem);
						}
						inTipoErroAcesso = 0;
						break;
				}
			}
			// An error that matched no known text is recorded as a generic -1 error.
			if(!ibErroServidor && !ibErroAcesso) {
				icErros.insereErrosComunicacao(isIdentificacao, -1, b.af.렉랴());
			}
		}

		/// <summary>
		/// Call this before registrarErros. A value of 2 or more makes server errors be written as
		/// error rows.
		/// </summary>
		public void setTentativas(int inQuantidade) {
			inTentativas = inQuantidade;
		}
	}
}
