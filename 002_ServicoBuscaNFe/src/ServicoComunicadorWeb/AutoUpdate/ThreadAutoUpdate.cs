/*
 * Runs a periodic background thread that checks whether a newer installer is published, downloads
 * it next to the application and records the result in the local version row. Each cycle,
 * processoThread takes a lock shared by every instance and calls verificacaoAutoUpdate. That
 * method asks the subclass (existeVersaoBaixar) to fill in the download data, deletes the previous
 * installer, downloads the new one and saves the version row. The base URL, the wait interval and
 * the connection settings come from the registry, from DadosAplicacao and from DadosProxy. The
 * database connection is built in criaClasseConexao; antesExecutar sets the user and password it
 * uses.
 */
using ConexoesDBODBC;
using Servico;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using Uteis;
using Uteis.Comum;

namespace ServicoComunicadorWeb.AutoUpdate
{
    public abstract class ThreadAutoUpdate : ThreadBaseConexaoCW
    {
        private const string URL_SGD = "https://www.updates.example";
        private const string CHAVE = "<DB_PASSWORD>";

        /// <summary>
        /// Created in the constructor and replaced by a fresh instance in depoisPrimeiraConexao,
        /// where it is also set to use GET.
        /// </summary>
        private Internet.Download iInternetDownload;
        protected ControleBancoCW iControleBanco;
        private string isNomeArquivoInstalacao;
        private string isVersaoDownload;
        private static RemoteCertificateValidationCallback sslCertificateValidation;
        /// <summary>
        /// Static, so one lock is shared by every instance of every subclass; two threads never
        /// read and write the version row at the same time.
        /// </summary>
        private static readonly object iTravaVersao = new object();

        /// <summary>
        /// Set by enviarRequisicaoDownloadArquivoInstalador from the last path segment of the link;
        /// deletarArquivoInstalacao uses it to find the previous installer.
        /// </summary>
        protected string NomeArquivoInstalacao { get => isNomeArquivoInstalacao; set => isNomeArquivoInstalacao = value; }
        /// <summary>
        /// This class only reads it: it becomes the saved required version after a successful
        /// download, or goes into the warning message after a failed one.
        /// </summary>
        public string VersaoDownload { get => isVersaoDownload; set => isVersaoDownload = value; }

        /// <summary>
        /// Suffix appended to the base update URL, so each subclass can query a different endpoint.
        /// </summary>
        protected abstract string getParametroSGD();
        /// <summary>
        /// Must fill the given download data (version, link, file name) and report success only
        /// when there is something to download.
        /// </summary>
        protected abstract Retorno existeVersaoBaixar(DadosArquivoDownload aDadosArquivoDownload);

        public ThreadAutoUpdate() : base("Thread auto-update ", 5, false, "")
        {
            iInternetDownload = new Internet.Download();
        }
        /// <summary>
        /// The registry value replaces the default base URL only when the whole key chain and the
        /// value exist. Either way, the subclass parameter is appended afterward.
        /// </summary>
        protected string getURLSGDAutoUpdate()
        {
            string lsAmbiente = URL_SGD;

            try
            {
                // OpenSubKey returns null for a missing key, so the next OpenSubKey in the chain
                // throws; the outer catch turns that into the default URL.
                Microsoft.Win32.RegistryKey lrkConfigurarAmbiente = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE").OpenSubKey("Domínio Sistemas Ltda.").OpenSubKey("configurar_ambiente");
                if (lrkConfigurarAmbiente != null)
                {
                    try
                    {
                        // A missing value makes GetValue return null, and ToString then throws;
                        // the inner catch falls back to the default URL.
                        lsAmbiente = lrkConfigurarAmbiente.GetValue("url_auto_atualizacao_busca_nfe").ToString();
                    }
                    catch (Exception)
                    {
                        lsAmbiente = URL_SGD;
                    }
                }
            }
            catch (Exception)
            {
                lsAmbiente = URL_SGD;
            }

            lsAmbiente += getParametroSGD();

            return lsAmbiente;
        }
        /// <summary>
        /// The registry value is read as minutes and converted to seconds: a value of 15 gives 15 *
        /// 60 = 900. A missing key, missing value or non-integer text gives 3600.
        /// </summary>
        private int getSegundosAguardar()
        {
            // Intervalo Auto-Update
            // 60 minutos = 3600 segundos.
            int liSegundosAguardar = 3600;

            try
            {
                Microsoft.Win32.RegistryKey lrkConfigurarAmbiente = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE").OpenSubKey("Domínio Sistemas Ltda.").OpenSubKey("configurar_ambiente");
                if (lrkConfigurarAmbiente != null)
                {
                    try
                    {
                        liSegundosAguardar = int.Parse(lrkConfigurarAmbiente.GetValue("min_aguardar_auto_atualizacao_busca_nfe").ToString());
                        liSegundosAguardar = liSegundosAguardar * 60;
                    }
                    catch (Exception)
                    {
                        liSegundosAguardar = 3600;
                    }
                }
            }
            catch (Exception)
            {
                liSegundosAguardar = 3600;
            }

            return liSegundosAguardar;
        }
        /// <summary>
        /// Returns the whole response body as the message with success true. Any exception,
        /// including the WebException that GetResponse raises for error status codes, is logged and
        /// returns success false.
        /// </summary>
        protected Retorno enviarRequisicao(string as_url)
        {
            Retorno lRetorno = new Retorno();

            try
            {
                // This is a process-wide ServicePointManager setting, so it affects every later
                // request in the application, not only this one.
                ServicePointManager.Expect100Continue = false;

                // Cria uma requisição para a URL informada
                HttpWebRequest lHttpWebRequest = (HttpWebRequest)WebRequest.Create(as_url);
                // Timeout is in milliseconds, so the request gives up after 32 seconds.
                lHttpWebRequest.Timeout = 32000;

                if (DadosProxy.ibUtilizaProxy)
                {
                    WebProxy lWebProxy = new WebProxy(DadosProxy.isEnderecoProxy, DadosProxy.iiPorta);
                    lWebProxy.Credentials = new NetworkCredential(DadosProxy.isUsuario, DadosProxy.isSenha);
                    lHttpWebRequest.Proxy = lWebProxy;
                }

                // Faz o envio da requisição
                HttpWebResponse lHttpWebResponse = (HttpWebResponse)lHttpWebRequest.GetResponse();

                // Inicia a leitura do retorno
                using (StreamReader lStreamReader = new StreamReader(lHttpWebResponse.GetResponseStream()))
                {
                    lRetorno.isMensagemRetorno = lStreamReader.ReadToEnd();
                    lRetorno.ibSucesso = true;
                }

                lHttpWebResponse.Close();
            }
            catch (Exception e)
            {
                lRetorno.ibSucesso = false;
                ControleLog.inserirLogException("Erro durante execução do método enviarRequisicao(): " + e.Message);
            }

            return lRetorno;
        }
        /// <summary>
        /// These three callbacks are handed to the download helper; their bodies are empty, so
        /// progress, speed and error reports from the helper go nowhere.
        /// </summary>
        private void atualizaPorcentagemDownload(int ai_porcentagem)
        {
        }

        private void atualizaVelocidadeDownload(int ai_velocidade)
        {
        }

        private void mensagemErroLogMensagem(string as_mensagem_log, int ai_tipo)
        {
        }

        /// <summary>
        /// Despite its name, url is the local target path: the application directory joined with
        /// the file name taken from the link.
        /// </summary>
        private Retorno realizaDownload(DadosArquivoDownload aDadosArquivoDownload)
        {
            string url;
            Retorno lRetorno = new Retorno();
            url = Path.Combine(DadosAplicacao.isDiretorioAplicacao, aDadosArquivoDownload.NomeArquivo);

            if (DadosProxy.ibUtilizaProxy)
            {
                WebProxy lWebProxy = new WebProxy(DadosProxy.isEnderecoProxy, DadosProxy.iiPorta);
                lWebProxy.Credentials = new NetworkCredential(DadosProxy.isUsuario, DadosProxy.isSenha);
                iInternetDownload.Proxy = lWebProxy;
            }

            iInternetDownload.userAgent = DadosAplicacao.UserAgent;

            inserirLogThread("Iniciando download da versão " + aDadosArquivoDownload.Versao);

            iInternetDownload.IniciaDownload(aDadosArquivoDownload.Link, url, atualizaPorcentagemDownload, atualizaVelocidadeDownload, mensagemErroLogMensagem);

            // Polls every 100 ms until the helper leaves status 0 or raises Abortar or Aguardar.
            // If the loop ends on one of those flags, the status is still 0 and the download is
            // logged as aborted.
            while (!iInternetDownload.Abortar && !iInternetDownload.Aguardar && iInternetDownload.Status == 0)
            {
                System.Threading.Thread.Sleep(100);
            }

            // Only status 1 sets success; status 2, status 0 and any other value leave the Retorno
            // as newly constructed.
            switch (iInternetDownload.Status)
            {
                case 1:
                    inserirLogThread("Download concluído.");
                    lRetorno.ibSucesso = true;
                    break;
                case 2:
                    inserirLogThread("Download com erro.");
                    break;
                case 0:
                    inserirLogThread("Download abortado.");
                    break;
            }

            // Runs on every outcome, before returning.
            iInternetDownload.reiniciaVariaveis();

            return lRetorno;
        }
        /// <summary>
        /// Runs before the connection is created. A password is used only in office mode when the
        /// required version converts to the same decimal as "5.10"; every other case connects with
        /// an empty password.
        /// </summary>
        protected override void antesExecutar()
        {
            base.isConexao = DadosAplicacao.isConexao;
            base.isUsuario = "USUARIO_BELMELIO";
            if (DadosAplicacao.ibEscritorio)
            {
                base.isSenha = Convert.ToDecimal(ControleVersao.isVersaoNecessaria) == Convert.ToDecimal("5.10") ? CHAVE : "";
            }
            else
            {
                base.isSenha = "";
            }

            base.iiSegundosAguardar = getSegundosAguardar();

            base.ibConectaNoCiclo = true;
        }
        /// <summary>
        /// In office mode, authentication runs on the new connection before the database controller
        /// that verificacaoAutoUpdate depends on is built.
        /// </summary>
        protected override void depoisPrimeiraConexao()
        {
            if (DadosAplicacao.ibEscritorio)
            {
                ControleAuthentication controleAuthentication = new ControleAuthentication();
                controleAuthentication.Authentication(base.iConexao);
            }

            iControleBanco = new ControleBancoCW(base.iConexao);

            iInternetDownload = new Internet.Download();
            iInternetDownload.metodoRequest = "GET";
        }
        /// <summary>
        /// Acts only when the version row exists and novaVersaoBaixada is 0, meaning no new version
        /// is marked as downloaded. Each step runs only if the previous one succeeded: find a
        /// version, delete the old installer, download.
        /// </summary>
        private void verificacaoAutoUpdate()
        {
            Retorno lRetorno;
            DadosArquivoDownload lDadosArquivoDownload = new DadosArquivoDownload();
            DadosGEConsultaWebServiceBelmeLioVersao lDadosGEConsultaWebServiceBelmeLioVersao
                = iControleBanco.getDadosVersao();
            if (lDadosGEConsultaWebServiceBelmeLioVersao != null
                && lDadosGEConsultaWebServiceBelmeLioVersao.novaVersaoBaixada == 0)
            {
                lRetorno = existeVersaoBaixar(lDadosArquivoDownload);
                if (lRetorno.ibSucesso)
                {
                    lRetorno = deletarArquivoInstalacao();
                }
                if (lRetorno.ibSucesso)
                {
                    // Set before the download starts; this class never clears it.
                    DadosAplicacao.ibBaixandoNovaVersao = true;
                    lRetorno = realizaDownload(lDadosArquivoDownload);
                }
                if (lRetorno.ibSucesso)
                {
                    // Marking the row as downloaded stops later cycles from acting until something
                    // resets novaVersaoBaixada to 0.
                    lDadosGEConsultaWebServiceBelmeLioVersao.novaVersaoBaixada = 1;
                    lDadosGEConsultaWebServiceBelmeLioVersao.versaoNecessaria = VersaoDownload;
                }
                else if (!String.IsNullOrEmpty(VersaoDownload))
                {
                    // só uma versão achada (ou dada pelo -9) que não se pôde baixar: o ciclo sem versão nova não avisa
                    DadosGEConsultaWebServiceMensagem lDadosGEConsultaWebServiceMensagem = new DadosGEConsultaWebServiceMensagem();
                    lDadosGEConsultaWebServiceMensagem.mensagem = "Seu escritório atualizou a versão, você precisa instalar a versão: " + VersaoDownload + ".TIMER";
                    iControleBanco.salvarDadosGEConsultaWebServiceMensagem(lDadosGEConsultaWebServiceMensagem);
                }
                // Saved whether the download succeeded or failed; the row only changes on success.
                iControleBanco.salvarDadosVersao(lDadosGEConsultaWebServiceBelmeLioVersao);
            }
        }

        protected override void processoThread()
        {
            // A thread periódica e a da versão não suportada (-9) leem e gravam a mesma linha das versões: uma de cada vez.
            lock (iTravaVersao)
            {
                verificacaoAutoUpdate();
            }
        }

        /// <summary>
        /// Succeeds when the file is absent or deleted. A null NomeArquivoInstalacao makes
        /// Path.Combine throw, so it is reported as an error.
        /// </summary>
        protected Retorno deletarArquivoInstalacao()
        {
            Retorno retorno;
            try
            {
                if (File.Exists(Path.Combine(DadosAplicacao.isDiretorioAplicacao, NomeArquivoInstalacao)))
                {
                    File.Delete(Path.Combine(DadosAplicacao.isDiretorioAplicacao, NomeArquivoInstalacao));
                }
                retorno = new Retorno(true);
            }
            catch (Exception e)
            {
                retorno = ControleLog.novoRetornoErroComLog("Erro ao excluir arquivo antigo da instalação", e);
                ControleLog.inserirLogException("Erro durante execução do método deletarArquivoInstalacao(): " + e.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Expects a body of the form version|link. For example, "5.12|a/b/setup.exe" gives Versao
        /// "5.12", Link "a/b/setup.exe" and NomeArquivo "setup.exe". A failed request is returned
        /// unchanged.
        /// </summary>
        protected Retorno enviarRequisicaoDownloadArquivoInstalador(string asVersaoParametro, DadosArquivoDownload aDadosArquivoDownload, bool abEscritorio = true)
        {
            Retorno lRetorno = enviarRequisicao(getURLSGDAutoUpdate() + asVersaoParametro);
            if (lRetorno.ibSucesso)
            {
                if (!String.IsNullOrEmpty(lRetorno.isMensagemRetorno.Trim()))
                {

                    if (lRetorno.isMensagemRetorno.Contains("|"))
                    {
                        // Only the first two pipe-separated parts are used; any further parts are
                        // ignored.
                        aDadosArquivoDownload.Versao = lRetorno.isMensagemRetorno.Split('|')[0];
                        aDadosArquivoDownload.Link = lRetorno.isMensagemRetorno.Split('|')[1];

                        if (aDadosArquivoDownload.Link.Contains("/"))
                        {
                            // LastIndexOf plus one points just past the last slash. In
                            // "a/b/setup.exe" that is index 4, so the substring is "setup.exe".
                            var liCantoDireito = aDadosArquivoDownload.Link.LastIndexOf("/") + 1;
                            aDadosArquivoDownload.NomeArquivo = aDadosArquivoDownload.Link.Substring(liCantoDireito, (aDadosArquivoDownload.Link.Length - liCantoDireito));
                            NomeArquivoInstalacao = aDadosArquivoDownload.NomeArquivo;
                            if (abEscritorio)
                            {
                                // In office mode the offered version must compare greater than
                                // "5.00" through Utils.compararString; otherwise the result is
                                // failure with an up-to-date message.
                                if (Utils.compararString(aDadosArquivoDownload.Versao, "5.00") > 0)
                                {
                                    lRetorno.ibSucesso = true;
                                }
                                else
                                {
                                    lRetorno.ibSucesso = false;
                                    lRetorno.isMensagemRetorno = "Versão instalada já é a mais atual.";
                                }
                            }
                            else
                            {
                                lRetorno.ibSucesso = true;
                            }
                        }
                        else
                        {
                            lRetorno.ibSucesso = false;
                            lRetorno.isMensagemRetorno = "Formato do retorno do SGD inválido: " + lRetorno.isMensagemRetorno;
                        }
                    }
                    else
                    {
                        lRetorno.ibSucesso = false;
                        lRetorno.isMensagemRetorno = "Formato do retorno do SGD inválido: " + lRetorno.isMensagemRetorno;
                    }
                }
                else
                {
                    lRetorno.ibSucesso = false;
                    lRetorno.isMensagemRetorno = "Resposta do SGD inválida";
                }
            }

            return lRetorno;
        }

        protected override void depoisConexao()
        {
        }

        protected override bool isProcessar()
        {
            return true;
        }

        /// <summary>
        /// Office mode opens a Sybase connection with the user and password set in antesExecutar.
        /// Otherwise a SQLite connection is used, with automatic reconnection limited to one
        /// attempt.
        /// </summary>
        protected override ConexaoBanco criaClasseConexao()
        {
            ConexaoBanco iConexao;

            if (DadosAplicacao.ibEscritorio)
            {
                iConexao = new MultiConexaoSybase(DadosAplicacao.isConexao, base.isUsuario, base.isSenha, "Conexão do Auto Update do Comunicador Web Escritório");

            }
            else
            {
                iConexao = new ConexaoSQLite(DadosAplicacao.isConexao);
                iConexao.ibReconexaoAutomatica = true;
                iConexao.iiModoReconexaoAutomatica = 1;
                iConexao.iiQuantidadeMaximaTentativasReconexao = 1;
            }

            return iConexao;
        }
    }
}
