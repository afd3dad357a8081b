/*
 * Runs the self-update as a database-connected thread. On each processoThread call,
 * VerificadorVersaoBase reads the version row, asks a subclass whether a newer version exists,
 * deletes any earlier copy of the target file and downloads the new one into the application
 * directory. It then records the outcome in the version table. The queried address is a registry
 * base plus a subclass suffix plus a version string, and the "version|link" reply fills a
 * DadosVersao shared by the check and the download. IniciadorAtualizacao then starts the external
 * automatic-update runner.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Diagnostics;
using InterfaceAtualizacaoAutomatica;
using ServicoComunicadorWeb.BancoCW.ServicoComunicadorWeb.BancoCW;
using Internet;
using Int = System.Int32;
using Str = System.String;
using View = Uteis.Comum.Retorno;
using Uteis.Comum;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace AtualizacaoServico {

	/// <summary>
	/// Subclasses supply getLinkVersao and the one-argument verificarVersao. The base supplies
	/// connection setup, the registry-driven address and interval, the download, and the per-cycle
	/// flow in atualizarVersao.
	/// </summary>
	public abstract class VerificadorVersaoBase:ThreadBaseConexaoCW {

		/// <summary>
		/// Holds the file name cut from the last download link; excluirArquivoAnterior deletes this
		/// name from the application directory.
		/// </summary>
		string nomeArquivo;
		protected string getNomeArquivo() { return nomeArquivo; }
		protected void setNomeArquivo(Str a) { nomeArquivo = a; }

		/// <summary>
		/// The version to fetch. VerificadorVersaoNuvem stores it after a successful check,
		/// VerificadorVersaoOficial uses it as its address complement, and atualizarVersao writes
		/// it to the version row after a download.
		/// </summary>
		string versaoNecessaria;
		public string getVersaoNecessaria() { return versaoNecessaria; }
		public void setVersaoNecessaria(string a) { versaoNecessaria = a; }

		private const Str cEnderecoSite = "http://www.rallatix.com.br";

		Download download;
		const Str cChaveBelmeLio = "PORTALFEDPASSWORDSISDBA";
		const Str cChaveBusDom = "BUSDOMPASSWORDSISDBA";

		public VerificadorVersaoBase() : base(Textos.NomeSistema(), 5, false, Textos.Vazio()) {
			download = new Download();
		}

		/// <summary>
		/// If any registry key on the path is missing, the next OpenSubKey on a null key throws and
		/// is caught. That case, or an unreadable value, falls back to Textos.EnderecoNuvemPadrao.
		/// The getLinkVersao suffix is appended in every case.
		/// </summary>
		protected Str getEnderecoNuvem() {
			Str result = Textos.EnderecoNuvemPadrao();
			try {
				Microsoft.Win32.RegistryKey subChaveHKCUNuvem = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Textos.ChaveRegistroSoftware());
				Microsoft.Win32.RegistryKey subChaveEmpresaNuvem = subChaveHKCUNuvem.OpenSubKey(Textos.ChaveRegistroEmpresa());
				Microsoft.Win32.RegistryKey subChaveBusDom = subChaveEmpresaNuvem.OpenSubKey(Textos.ChaveRegistroBuscaNotas());

				if (subChaveBusDom != null) {
					try {
						result = subChaveBusDom.GetValue(Textos.ValorRegistroEnderecoNuvem()).ToString();
					} catch (Exception) {
						result = Textos.EnderecoNuvemPadrao();
					}
				}
			} catch (Exception) {
				result = Textos.EnderecoNuvemPadrao();
			}

			result += this.getLinkVersao();

			return result;
		}

		/// <summary>
		/// The registry value is in minutes and is converted to seconds, for example 15 becomes
		/// 900. A missing key, a missing value or non-integer text leaves the default of 3600.
		/// </summary>
		int getSegundosAguardar() {
			int Segundos = 3600;
			try {
				Microsoft.Win32.RegistryKey subChaveHKCUNuvem = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Textos.ChaveRegistroSoftware());
				Microsoft.Win32.RegistryKey subChaveEmpresaNuvem = subChaveHKCUNuvem.OpenSubKey(Textos.ChaveRegistroEmpresa());
				Microsoft.Win32.RegistryKey subChaveBusDom = subChaveEmpresaNuvem.OpenSubKey(Textos.ChaveRegistroBuscaNotas());

				if (subChaveBusDom != null) {
					try {
						Segundos = int.Parse(subChaveBusDom.GetValue(Textos.ValorRegistroIntervalo()).ToString());
						Segundos = Segundos * 60;
					} catch (Exception) {
						Segundos = 3600;
					}
				}
			} catch (Exception) {
				Segundos = 3600;
			}
			return Segundos;
		}

		/// <summary>
		/// On success, returns the whole response body in isMensagemRetorno with ibSucesso true.
		/// Any failure, including the 32000 ms timeout, only sets ibSucesso false and prints the
		/// error, so callers must check ibSucesso before reading the message.
		/// </summary>
		protected View consultarEndereco(Str enderecoNuvem) {
			View ret = new View();

			try {
				// This is a process-wide ServicePointManager setting, so it also covers requests
				// made later anywhere in the process.
				System.Net.ServicePointManager.Expect100Continue = false;
				System.Net.HttpWebRequest w = (HttpWebRequest)System.Net.WebRequest.Create(enderecoNuvem);
				w.Timeout = 32000;

				if (ConfiguracaoProxy.Ativo) {
					System.Net.WebProxy proxy = new System.Net.WebProxy(ConfiguracaoProxy.Endereco, ConfiguracaoProxy.Porta);
					proxy.Credentials = new System.Net.NetworkCredential(ConfiguracaoProxy.Usuario, ConfiguracaoProxy.Senha);
					w.Proxy = proxy;
				}

				HttpWebResponse Response = (HttpWebResponse)w.GetResponse();

				using (StreamReader Reader = new StreamReader(Response.GetResponseStream())) {
					ret.isMensagemRetorno = Reader.ReadToEnd();
					ret.ibSucesso = true;
				}
				Response.Close();
			} catch (Exception ex) {
				ret.ibSucesso = false;
				Funcoes.print(Textos.ErroConsultaEndereco() + ex.Message);
			}

			return ret;
		}

		/// <summary>
		/// These are passed to Download.IniciaDownload as the progress, speed and error callbacks.
		/// They ignore their arguments, so baixarVersao learns the outcome only from
		/// download.Status.
		/// </summary>
		void atualizaPercentual(int a) {

		}

		void atualizaVelocidade(int a) {

		}

		void erroDownload(Str a, Int b) {

		}

		protected abstract Str getLinkVersao(); //Retorna o complemento do endereço usado para buscar a versão

		protected abstract View verificarVersao(DadosVersao dadosVersao); //Faz a verificação de versão, preenchendo as propriedades de dadosVersao. Retorna se a versao necessaria é maior que a atual.

		/// <summary>
		/// Saves dadosVersao.getLink() in the application directory under
		/// dadosVersao.getNomeArquivo(), so verificarVersao must have filled both first.
		/// </summary>
		View baixarVersao(DadosVersao dadosVersao) {
			Str enderecoArquivo = null;
			View Retorno = new View();

			enderecoArquivo = Aplicacao.DiretorioAplicacao() + Textos.BarraInvertida() + dadosVersao.getNomeArquivo();

			//Configura o proxy do download
			if (ConfiguracaoProxy.Ativo) {
				System.Net.WebProxy proxy = new System.Net.WebProxy(ConfiguracaoProxy.Endereco, ConfiguracaoProxy.Porta);
				proxy.Credentials = new System.Net.NetworkCredential(ConfiguracaoProxy.Usuario, ConfiguracaoProxy.Senha);
				download.Proxy = proxy;
			}

			download.userAgent = Aplicacao.UserAgent();

			inserirLogThread(Textos.LogIniciandoDownload() + dadosVersao.getVersaoNecessaria());
			download.IniciaDownload(dadosVersao.getLink(), enderecoArquivo, new Download.CallBackAtualizaPercentual(this.atualizaPercentual), new Download.CallBackAtualizaVelocidade(this.atualizaVelocidade), new Download.CallBackErro(this.erroDownload));

			// Aguarda o fim do download, saindo caso seja abortado
			while (!download.Abortar && !download.Aguardar && download.Status == 0) {
				System.Threading.Thread.Sleep(100);
			}

			// Verifica o status do download
			switch (download.Status) {
				// Only Status 1 sets ibSucesso; 2 and 0 just log. A 0 here means the wait loop
				// ended through Abortar or Aguardar.
				case 1:
					inserirLogThread(Textos.LogDownloadConcluido());
					Retorno.ibSucesso = true;
					break;
				case 2:
					inserirLogThread(Textos.LogDownloadErro());
					break;
				case 0:
					inserirLogThread(Textos.LogDownloadInterrompido());
					break;
			}

			download.reiniciaVariaveis();

			return Retorno;
		}

		/// <summary>
		/// Returns success even when no such file exists; only a failed delete produces an error
		/// View.
		/// </summary>
		protected View excluirArquivoAnterior() {
			View Retorno;
			try {

				if (File.Exists(Aplicacao.DiretorioAplicacao() + Textos.BarraInvertida() + this.getNomeArquivo())) {
					File.Delete(Aplicacao.DiretorioAplicacao() + Textos.BarraInvertida() + this.getNomeArquivo());
				}
				Retorno = new View(true);

			} catch (Exception ex) {
				Retorno = Funcoes.erro(Textos.ErroExcluirArquivo(), ex);
				Funcoes.print(Textos.LogErroExcluirArquivo() + ex.Message);
			}
			return Retorno;
		}

		/// <summary>
		/// Contém a lógica de verificação de versão necessária de download
		/// </summary>
		/// <returns>Retorno se a versão necessária é maior que a atual</returns>
		/// <param name="endereco">Complemento do endereço de consulta da versão</param>
		protected View verificarVersao(Str endereco, DadosVersao dadosVersao, bool verificaVersao = true) {
			// The queried address is the registry base, then getLinkVersao, then endereco.
			View Retorno = this.consultarEndereco(this.getEnderecoNuvem() + endereco);

			// A failed request passes straight through with ibSucesso false. Otherwise an empty
			// reply gives RetornoVazio, and a reply without the separator, or a link without
			// BarraUrl, gives RetornoInvalido followed by the reply.
			if (Retorno.ibSucesso) {
				if (!String.IsNullOrEmpty(Retorno.isMensagemRetorno.Trim())) {
					if (Retorno.isMensagemRetorno.Contains(Textos.SeparadorVersao())) {
						// In the '|'-split reply, field 0 is the required version and field 1 is
						// the download link.
						dadosVersao.setVersaoNecessaria(Retorno.isMensagemRetorno.Split(new char[] { '|' })[0]);
						dadosVersao.setLink(Retorno.isMensagemRetorno.Split(new char[] { '|' })[1]);
						if (dadosVersao.getLink().Contains(Textos.BarraUrl())) {
							Int Posição;
							// The file name is everything after the last BarraUrl. For a
							// 20-character link whose last separator is at index 12, Posição is 13
							// and Substring takes the 7 remaining characters.
							Posição = dadosVersao.getLink().LastIndexOf(Textos.BarraUrl()) + 1;
							dadosVersao.setNomeArquivo(dadosVersao.getLink().Substring(Posição, dadosVersao.getLink().Length - Posição));
							this.setNomeArquivo(dadosVersao.getNomeArquivo());
							//Comparar versao necessaria com atual
							if (verificaVersao) {
								// Success means compararString ranks the server version above
								// Textos.VersaoAplicacao. An equal or lower version yields
								// VersaoAtualizada with ibSucesso false, which stops
								// atualizarVersao before any deletion.
								if (Utils.compararString(dadosVersao.getVersaoNecessaria(), Textos.VersaoAplicacao()) > 0) {
									Retorno.ibSucesso = true;
								} else {
									Retorno.ibSucesso = false;
									Retorno.isMensagemRetorno = Textos.VersaoAtualizada();
								}
							} else {
								Retorno.ibSucesso = true;
							}
						} else {
							Retorno.ibSucesso = false;
							Retorno.isMensagemRetorno = Textos.RetornoInvalido() + Retorno.isMensagemRetorno;
						}
					} else {
						Retorno.ibSucesso = false;
						Retorno.isMensagemRetorno = Textos.RetornoInvalido() + Retorno.isMensagemRetorno;
					}
				} else {
					Retorno.ibSucesso = false;
					Retorno.isMensagemRetorno = Textos.RetornoVazio();
				}
			}
			return Retorno;
		}

		protected override void depoisConexao() {
		}

		/// <summary>
		/// ibConectaNoCiclo is set to true and the wait interval comes from getSegundosAguardar.
		/// Without Aplicacao.Conectou the password is left empty.
		/// </summary>
		protected override void antesExecutar() {
			base.isConexao = Aplicacao.ConnectionString();
			base.isUsuario = Textos.Usuario();
			if (Aplicacao.Conectou) {
				base.isSenha = Convert.ToDecimal(ConfiguracaoSenha.Versao) != Convert.ToDecimal(Textos.VersaoSenhaPadrao())
					? Textos.SenhaBanco() : Textos.SenhaBanco();
			} else {
				base.isSenha = Textos.Vazio();
			}
			base.iiSegundosAguardar = this.getSegundosAguardar();
			base.ibConectaNoCiclo = true;
		}

		/// <summary>
		/// When Aplicacao.Conectou is true, a named MultiConexaoSybase is built with the user and
		/// password from antesExecutar. Otherwise a ConexaoSQLite is built on the same connection
		/// string, with automatic reconnection limited to one attempt.
		/// </summary>
		protected override ConexaoBanco criaClasseConexao() {
			ConexaoBanco result;
			if (Aplicacao.Conectou) {
				result = new MultiConexaoSybase(Aplicacao.ConnectionString(), base.isUsuario, base.isSenha, Textos.NomeConexao());
			} else {
				result = new ConexaoSQLite(Aplicacao.ConnectionString());
				result.ibReconexaoAutomatica = true;
				result.iiModoReconexaoAutomatica = 1;
				result.iiQuantidadeMaximaTentativasReconexao = 1;
			}
			return result;
		}

		protected override bool isProcessar() {
			return true;
		}

		/// <summary>
		/// controleBanco is assigned only here, so atualizarVersao depends on this having run
		/// first. The Download made in the constructor is replaced by one with metodoRequest set.
		/// </summary>
		protected override void depoisPrimeiraConexao() {
			if (Aplicacao.Conectou) {
				BancoSQLServer banco = new BancoSQLServer();
				banco.setConexao(base.iConexao);
			}
			controleBanco = new ControleBancoCW(base.iConexao);
			download = new Download();
			download.metodoRequest = Textos.MetodoRequest();
		}

		protected ControleBancoCW controleBanco;

		protected override void processoThread() {
			this.atualizarVersao();
		}

		/// <summary>
		/// Does nothing unless the version row exists and novaVersaoBaixada is 0. The check, the
		/// deletion and the download run in that order, each only if the previous step left
		/// ibSucesso true. Success marks the row as downloaded with the new version, while a
		/// failure at any step adds a message row instead. The version row is saved in both cases.
		/// </summary>
		void atualizarVersao() {
			View Retorno;
			DadosVersao dadosVersao = new DadosVersao();
			DadosGEConsultaWebServiceBelmeLioVersao Versao = controleBanco.getDadosVersao();

			//Se ainda não baixou a nova versão
			if (Versao != null && Versao.novaVersaoBaixada == 0) {
				Retorno = this.verificarVersao(dadosVersao);

				if (Retorno.ibSucesso) {
					Retorno = this.excluirArquivoAnterior();
				}

				if (Retorno.ibSucesso) {
					// This is set before the download starts, so it stays set even if baixarVersao
					// then fails.
					Aplicacao.HouveAtualizacao(true);
					Retorno = this.baixarVersao(dadosVersao);
				}

				if (Retorno.ibSucesso) {
					Versao.novaVersaoBaixada = 1;
					Versao.versaoNecessaria = this.getVersaoNecessaria();
				} else {
					DadosGEConsultaWebServiceMensagem DadosGEConsultaWebServiceMensagem = new DadosGEConsultaWebServiceMensagem();
					DadosGEConsultaWebServiceMensagem.mensagem = Textos.MensagemFalhaAtualizacaoInicio() + this.getVersaoNecessaria() + Textos.MensagemFalhaAtualizacaoFim();
					controleBanco.salvarDadosGEConsultaWebServiceMensagem(DadosGEConsultaWebServiceMensagem);
				}
				controleBanco.salvarDadosVersao(Versao);
			}
		}
	}

	/// <summary>
	/// Starts the external automatic update, naming the update file as nomeDoEspaco inside the
	/// application directory.
	/// </summary>
	public class IniciadorAtualizacao {
		Str nomeDoEspaco;
		Str getNomeDoEspaco() { return nomeDoEspaco; }
		void setNomeDoEspaco(Str n) { nomeDoEspaco = n; }

		public IniciadorAtualizacao(Str anomeDoEspaco) {
			this.setNomeDoEspaco(anomeDoEspaco);
		}

		public void executar() {
			ParParametroValor executavel;
			GerenciaExecucaoAtualizacaoAutomatica gerenciaExecucao = new GerenciaExecucaoAtualizacaoAutomatica();
			// When Funcoes.isRioDeJaneiro is true, an extra state-executable parameter goes in
			// ahead of the rest. The rest give the executable, directory, update file, app domain,
			// process name and mode.
			if (Funcoes.isRioDeJaneiro) {
				executavel = new ParParametroValor(Textos.ParametroExecutavelEstado(), Textos.ExecutavelBuscaNFe());
				gerenciaExecucao.adicionarParametro(executavel);
			}
			executavel = new ParParametroValor(Textos.ParametroExecutavel(), Textos.ExecutavelBuscaNFe());
			gerenciaExecucao.adicionarParametro(executavel);
			executavel = new ParParametroValor(Textos.ParametroDiretorio(), Aplicacao.DiretorioAplicacao());
			gerenciaExecucao.adicionarParametro(executavel);
			executavel = new ParParametroValor(Textos.ParametroArquivoAtualizacao(), Aplicacao.DiretorioAplicacao() + Textos.BarraInvertida() + this.getNomeDoEspaco());
			gerenciaExecucao.adicionarParametro(executavel);
			executavel = new ParParametroValor(Textos.ParametroNomeDominio(), AppDomain.CurrentDomain.FriendlyName);
			gerenciaExecucao.adicionarParametro(executavel);
			executavel = new ParParametroValor(Textos.ParametroNomeProcesso(), Process.GetCurrentProcess().ProcessName);
			gerenciaExecucao.adicionarParametro(executavel);
			executavel = new ParParametroValor(Textos.ParametroModo(), Textos.ValorModo());
			gerenciaExecucao.adicionarParametro(executavel);
			gerenciaExecucao.isDiretorioAplicacao = Aplicacao.DiretorioAplicacao();
			gerenciaExecucao.executarAtualizacaoAutomatica();
		}
	}

	public class VerificadorVersaoNuvem : VerificadorVersaoBase {
		const Str cLinkAtualizacao = "/linkAtualizacao.jsp?tipo=1&sistemaVersao=1&versao=";

		protected override Str getLinkVersao() {
			return Textos.LinkVersaoNuvem();
		}

		protected override View verificarVersao(DadosVersao dadosVersao) {
			Str Versao, VersaoOfficial, VersaoRedundat, PreReleaseOfficial, PreReleaseRedundat;
			View Retorno = new View();

			try {
				// Only the first row is read; an empty result throws on Rows[0] and ends in the
				// catch with an error View. Pre-release values go through int.Parse before
				// formatting, so non-numeric text also lands in the catch.
				using (System.Data.DataTable dt = base.iConexao.getDadosSelect(Textos.SelectVersoes(), Textos.ParametroSelectVersoes())) {
					VersaoOfficial = dt.Rows[0][Textos.ColunaVersaoOficial()].ToString();
					VersaoRedundat = dt.Rows[0][Textos.ColunaVersaoRedundante()].ToString();
					PreReleaseOfficial = int.Parse(dt.Rows[0][Textos.ColunaPreReleaseOficial()].ToString()).ToString(Textos.FormatoPreRelease());
					PreReleaseRedundat = int.Parse(dt.Rows[0][Textos.ColunaPreReleaseRedundante()].ToString()).ToString(Textos.FormatoPreRelease());
				}

				// Picks the higher of the official and redundant versions by compararString, and
				// on a version tie the pre-release decides. If the official pre-release does not
				// rank above the redundant one, the redundant pair is used.
				if (Utils.compararString(VersaoOfficial, VersaoRedundat) > 0)
					Versao = VersaoOfficial + PreReleaseOfficial;
				else if (Utils.compararString(VersaoOfficial, VersaoRedundat) < 0)
					Versao = VersaoRedundat + PreReleaseRedundat;
				else if (Utils.compararString(PreReleaseOfficial, PreReleaseRedundat) > 0)
					Versao = VersaoOfficial + PreReleaseOfficial;
				else Versao = VersaoRedundat + PreReleaseRedundat;

				Versao = Versao.Replace(Textos.SufixoOficialBuscaNFe(), Textos.Vazio())
					.Replace(Textos.SufixoOficial(), Textos.Vazio());

				Retorno = this.verificarVersao(Versao, dadosVersao, true);

				// Copies the version into this object so atualizarVersao can write it to the
				// version row.
				if (Retorno.ibSucesso) {
					this.setVersaoNecessaria(dadosVersao.getVersaoNecessaria());
				}
			} catch (Exception ex) {
				Retorno = Funcoes.erro(Textos.ErroVerificarVersao(), ex);
				Funcoes.print(Textos.LogErroVerificarVersao() + ex.Message);
			}

			return Retorno;
		}
	}

	/// <summary>
	/// Uses the version set beforehand through setVersaoNecessaria as the address complement;
	/// nothing in this class changes it.
	/// </summary>
	public class VerificadorVersaoOficial : VerificadorVersaoBase {
		const Str cLinkAtualizacao = "/linkAtualizacao.jsp?tipo=3&sistemaVersao=0&versao=";

		protected override Str getLinkVersao() {
			return Textos.LinkVersaoOficial();
		}

		protected override View verificarVersao(DadosVersao dadosVersao) {
			View Retorno = new View();
			return Retorno = this.verificarVersao(this.getVersaoNecessaria(), dadosVersao, true);
		}
	}

	/// <summary>
	/// Carries the reply from the check to the download. verificarVersao fills versaoNecessaria,
	/// link and nomeArquivo, and baixarVersao reads the link and the file name.
	/// </summary>
	public class DadosVersao {
		Str nomeArquivo;
		public Str getNomeArquivo() { return nomeArquivo; }
		public void setNomeArquivo(Str n) { nomeArquivo = n; }

		Str link;
		public Str getLink() { return link; }
		public void setLink(Str n) { link = n; }

		Str versaoNecessaria;
		public Str getVersaoNecessaria() { return versaoNecessaria; }
		public void setVersaoNecessaria(Str n) { versaoNecessaria = n; }

		bool versaoValida;
		public bool getVersaoValida() { return versaoValida; }
		public void setVersaoValida(bool n) { versaoValida = n; }
	}
}
