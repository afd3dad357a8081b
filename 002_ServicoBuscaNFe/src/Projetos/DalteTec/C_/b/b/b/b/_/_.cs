/*
 * Runs a background cycle that checks a remote server for a newer file, downloads it and records
 * the result in a local database. On each pass, processoThread calls verificarAtualizacao, which
 * reads a record through 쌮썋 and asks the subclass hook 쎦(썔) to fill in the download details. It
 * then deletes the old copy with 썞, downloads with baixarArquivo and writes the record back. 쌮썋 is
 * built in depoisPrimeiraConexao from the open connection, so verificarAtualizacao cannot run
 * before that method. The URL base and the wait interval are read from HKEY_CURRENT_USER, with
 * defaults if they are missing.
 */
#pragma warning disable 1591

namespace 쎦
{
	using Internet;
	using System;
	using System.Data;
	using System.Net;
	using System.Net.Security;
	using System.Runtime.CompilerServices;
	using System.Security.Cryptography.X509Certificates;
	using System.Threading;
	using System.Web;
	using Uteis;
	using Uteis.Comum;
	
	
	public abstract class 썑 : b
	{
		
		private Internet.Download downloadArquivo;
		
		/// <summary>
		/// Stays null until depoisPrimeiraConexao builds it from iConexao.
		/// </summary>
		protected 쌬 쌮썋;
		
		/// <summary>
		/// Set from the last segment of the download URL in 쎦(string, 썔, bool). 썞 deletes the file
		/// with this name before a new download.
		/// </summary>
		private string nomeArquivo;
		
		/// <summary>
		/// Stored on the record after a successful download and included in the failure log text.
		/// </summary>
		private string identificacao;
		
		protected abstract string 썓();
		
		/// <summary>
		/// Each subclass must fill 썔 with the version, URL and file name. A failed result ends the
		/// cycle before any file is deleted.
		/// </summary>
		protected abstract Uteis.Comum.Retorno 쎦(썔 p0);
		
		[System.Runtime.CompilerServices.SpecialName]
		protected string 쎛()
		{
			return this.nomeArquivo;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected void 쎦(string value)
		{
			this.nomeArquivo = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public string 썐()
		{
			return this.identificacao;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void 썫(string value)
		{
			this.identificacao = value;
		}
		
		public 썑() : 
				base(a.j.썼쎒(), 5, false, a.j.쎕())
		{
			this.downloadArquivo = new Internet.Download();
		}
		
		/// <summary>
		/// A missing key at any level of the chained OpenSubKey throws, and the outer catch handles
		/// it. A missing value throws on ToString, and the inner catch handles it. Either way the
		/// default base is used before 썓() is appended.
		/// </summary>
		protected string 썱()
		{
			string result = a.j.썼쌫();
			try
			{
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(a.j.썼썊()).OpenSubKey(a.j.썼썷()).OpenSubKey(a.j.썼쌶());
				if ((registryKey != null))
				{
					try
					{
						result = registryKey.GetValue(a.j.썼썽()).ToString();
					}
					catch (Exception)
					{
						result = a.j.썼쌫();
					}
				}
			}
			catch (Exception)
			{
				result = a.j.썼쌫();
			}
			result = (result + this.썓());
			return result;
		}
		
		/// <summary>
		/// The registry value is in minutes. For example, a stored "15" gives 15 × 60 = 900
		/// seconds. A missing key or a value that is not an integer falls back to 3600.
		/// </summary>
		private int obterSegundosAguardar()
		{
			int result = 3600;
			try
			{
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(a.j.썼썊()).OpenSubKey(a.j.썼썷()).OpenSubKey(a.j.썼쌶());
				if ((registryKey != null))
				{
					try
					{
						result = int.Parse(registryKey.GetValue(a.j.썼쌹()).ToString());
						result = (result * 60);
					}
					catch (Exception)
					{
						result = 3600;
					}
				}
			}
			catch (Exception)
			{
				result = 3600;
			}
			return result;
		}
		
		protected Uteis.Comum.Retorno 썛(string url)
		{
			Uteis.Comum.Retorno retorno = new Uteis.Comum.Retorno();
			try
			{
				// This is a process-wide setting, so it also affects every other request this
				// process makes.
				ServicePointManager.Expect100Continue = false;
				HttpWebRequest httpWebRequest = ((HttpWebRequest)(WebRequest.Create(url)));
				httpWebRequest.Timeout = 32000;
			    if (global::쎦.쌮.쌺)
			    {
			        WebProxy webProxy = new WebProxy(global::쎦.쌮.써, global::쎦.쌮.쎈);
			        webProxy.Credentials = (new NetworkCredential(global::쎦.쌮.쌪, global::쎦.쌮.썧));
			        httpWebRequest.Proxy = webProxy;
			    }
			    // GetResponse throws on a timeout (32 s) or on an error status, and the catch
			    // turns that into a failed result with an unset message.
			    System.Net.HttpWebResponse httpWebResponse = ((System.Net.HttpWebResponse)(httpWebRequest.GetResponse()));
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream()))
				{
					retorno.isMensagemRetorno = streamReader.ReadToEnd();
					retorno.ibSucesso = true;
				}
				httpWebResponse.Close();
			}
			catch (Exception err)
			{
				retorno.ibSucesso = false;
				global::쎦.썝.썫(a.j.썼썇() + err.Message);
			}
			return retorno;
		}
		
		/// <summary>
		/// These empty callbacks exist only to satisfy IniciaDownload's delegates. Outcomes are
		/// read back from Status instead.
		/// </summary>
		private void atualizaPercentual(int percentual)
		{
		}
		
		private void atualizaVelocidade(int velocidade)
		{
		}
		
		private void erroDownload(string mensagem, int codigo)
		{
		}
		
		private Uteis.Comum.Retorno baixarArquivo(썔 informacao)
		{
			string caminhoDestino;
			Uteis.Comum.Retorno retorno = new Uteis.Comum.Retorno();
			caminhoDestino = (global::쎦.쎦.쎍() + (a.j.썫썪() + informacao.쎦()));
			if (global::쎦.쌮.쌺)
			{
				WebProxy webProxy = new WebProxy(global::쎦.쌮.써, global::쎦.쌮.쎈);
				webProxy.Credentials = (new NetworkCredential(global::쎦.쌮.쌪, global::쎦.쌮.썧));
				this.downloadArquivo.Proxy = webProxy;
			}
			this.downloadArquivo.userAgent = global::쎦.쎦.쌷();
			this.inserirLogThread((a.j.썼썉() + informacao.썛()));
			this.downloadArquivo.IniciaDownload(informacao.썫(), caminhoDestino, new Download.CallBackAtualizaPercentual(this.atualizaPercentual), new Download.CallBackAtualizaVelocidade(this.atualizaVelocidade), new Download.CallBackErro(this.erroDownload));
			// Blocks this thread, checking every 100 ms, until the download is aborted, paused or
			// leaves EM_DOWNLOAD.
			while (((this.downloadArquivo.Abortar != true) 
						&& ((this.downloadArquivo.Aguardar != true) 
						&& (this.downloadArquivo.Status == Download.STATUS_DOWNLOAD.EM_DOWNLOAD))))
			{
				Thread.Sleep(100);
			}
			// Only CONCLUIDO counts as success. If the status is still EM_DOWNLOAD here, the loop
			// ended through Abortar or Aguardar.
			switch (this.downloadArquivo.Status)
			{
				case Download.STATUS_DOWNLOAD.CONCLUIDO:
					this.inserirLogThread(a.j.썼쌸());
					retorno.ibSucesso = true;
					break;
				case Download.STATUS_DOWNLOAD.ERRO_DOWNLOAD:
					this.inserirLogThread(a.j.썼썣());
					break;
				case Download.STATUS_DOWNLOAD.EM_DOWNLOAD:
					this.inserirLogThread(a.j.썼썋());
					break;
			}
			// Resets the shared instance so the next cycle can reuse it.
			this.downloadArquivo.reiniciaVariaveis();
			return retorno;
		}
		
		protected override void antesExecutar()
		{
			this.isConexao = global::쎦.쎦.ao();
			this.isUsuario = a.j.썄();
			if (global::쎦.쎦.l)
			{
				this.isSenha = ((System.Convert.ToDecimal(global::쎦.썙.썜) != System.Convert.ToDecimal(a.j.썼썲())) ? a.j.썘() : a.j.썘());
			}
			else
			{
				this.isSenha = a.j.쎕();
			}
			// The interval is read only here, so a registry change takes effect the next time this
			// method runs.
			this.iiSegundosAguardar = this.obterSegundosAguardar();
			this.ibConectaNoCiclo = true;
		}
		
		protected override void depoisPrimeiraConexao()
		{
			if (global::쎦.쎦.l)
			{
				쎖 preparacao = new 쎖();
				preparacao.쎦(this.iConexao);
			}
			// Must follow the connection being opened, because 쌬 receives iConexao.
			this.쌮썋 = new 쌬(this.iConexao);
			this.downloadArquivo = new Internet.Download();
			this.downloadArquivo.metodoRequest = a.j.썫썭();
		}
		
		/// <summary>
		/// Acts only when 쌵() returns a record whose 쎥() is 0. Each step runs only if the previous
		/// one succeeded. The record is saved in both cases, so a failure leaves it at 0 and it is
		/// retried on the next cycle.
		/// </summary>
		private void verificarAtualizacao()
		{
			Retorno retorno;
			썔 informacao = new 썔();
			써 registro = this.쌮썋.쌵();
			if ((registro != null))
			{
				if ((registro.쎥() == 0))
				{
					retorno = this.쎦(informacao);
					if (retorno.ibSucesso)
					{
						retorno = this.썞();
					}
					if (retorno.ibSucesso)
					{
						global::쎦.쎦.썤(true);
						retorno = this.baixarArquivo(informacao);
					}
					if (retorno.ibSucesso)
					{
						registro.썛(1);
						registro.쎦(this.썐());
					}
					else
					{
						쌰 log = new 쌰();
						log.쎦((a.j.썼쎧() + (this.썐() + a.j.썼쌬())));
						this.쌮썋.쎦(log);
					}
					this.쌮썋.썫(registro);
				}
			}
		}
		
		protected override void processoThread()
		{
			this.verificarAtualizacao();
		}
		
		/// <summary>
		/// Targets the same path that baixarArquivo writes to. A missing file counts as success,
		/// while a delete that throws, for example on a locked file, returns an error.
		/// </summary>
		protected Uteis.Comum.Retorno 썞()
		{
			Uteis.Comum.Retorno retorno;
			try
			{
				if (System.IO.File.Exists((global::쎦.쎦.쎍() + (a.j.썫썪() + this.쎛()))))
				{
					System.IO.File.Delete((global::쎦.쎦.쎍() + (a.j.썫썪() + this.쎛())));
				}
				retorno = new Uteis.Comum.Retorno(true);
			}
			catch (Exception err)
			{
				retorno = global::쎦.썝.썛(a.j.썼쎇(), err);
				global::쎦.썝.썫(a.j.썼썕() + err.Message);
			}
			return retorno;
		}
		
		/// <summary>
		/// Requests 썱() + parametros and expects a pipe-separated reply. The text before the first
		/// '|' goes to 썛 and the text after it goes to 썫. The file name is everything after the
		/// last occurrence of the marker in that URL, because LastIndexOf + 1 skips the marker
		/// itself.
		/// </summary>
		protected Uteis.Comum.Retorno 쎦(string parametros, 썔 informacao, bool validarVersao = true)
		{
			Uteis.Comum.Retorno retorno = this.썛(this.썱() + parametros);
			if (retorno.ibSucesso)
			{
				// A reply that is empty or only whitespace fails here. Trim would throw if 썛
				// returned success with a null body, but 썛 sets success only after ReadToEnd.
				if ((string.IsNullOrEmpty(retorno.isMensagemRetorno.Trim()) == false))
				{
					if ((retorno.isMensagemRetorno.Contains(a.j.썛썗()) == true))
					{
						informacao.썛(retorno.isMensagemRetorno.Split('|')[0]);
						informacao.썫(retorno.isMensagemRetorno.Split('|')[1]);
						if ((informacao.썫().Contains(a.j.썛썿()) == true))
						{
							int indice = (informacao.썫().LastIndexOf(a.j.썛썿()) + 1);
							informacao.쎦((informacao.썫().Substring(indice, (informacao.썫().Length - indice))));
							this.쎦(informacao.쎦());
							if (validarVersao)
							{
								// Succeeds only when the comparison of the remote version against
								// a.j.썍() is above zero. An equal or lower version fails with a
								// fixed message.
								if ((Uteis.Comum.Utils.compararString(informacao.썛(), a.j.썍()) > 0))
								{
									retorno.ibSucesso = true;
								}
								else
								{
									retorno.ibSucesso = false;
									retorno.isMensagemRetorno = a.j.썼썚();
								}
							}
							else
							{
								retorno.ibSucesso = true;
							}
						}
						else
						{
							retorno.ibSucesso = false;
							retorno.isMensagemRetorno = (a.j.썼쌰() + retorno.isMensagemRetorno);
						}
					}
					else
					{
						retorno.ibSucesso = false;
						retorno.isMensagemRetorno = (a.j.썼쌰() + retorno.isMensagemRetorno);
					}
				}
				else
				{
					retorno.ibSucesso = false;
					retorno.isMensagemRetorno = a.j.썼쎎();
				}
			}
			return retorno;
		}
		
		protected override void depoisConexao()
		{
		}
		
		/// <summary>
		/// Always true, so every cycle proceeds to processoThread.
		/// </summary>
		protected override bool isProcessar()
		{
			return true;
		}
		
		protected override ConexoesDBODBC.ConexaoBanco criaClasseConexao()
		{
			ConexoesDBODBC.ConexaoBanco result;
			if (global::쎦.쎦.l)
			{
				// Uses the user and password that antesExecutar assigned.
				result = new ConexoesDBODBC.MultiConexaoSybase(global::쎦.쎦.ao(), base.isUsuario, base.isSenha, a.j.썼썭());
			}
			else
			{
				result = new ServicoComunicadorWeb.BancoCW.ServicoComunicadorWeb.BancoCW.ConexaoSQLite(global::쎦.쎦.ao());
				// The SQLite branch reconnects automatically but allows at most one attempt.
				result.ibReconexaoAutomatica = true;
				result.iiModoReconexaoAutomatica = 1;
				result.iiQuantidadeMaximaTentativasReconexao = 1;
			}
			return result;
		}
	}
}
