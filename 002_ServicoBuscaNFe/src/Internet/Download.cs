/*
 * Downloads a URL into a file on a background thread, copying 8 KB blocks and reporting progress
 * through optional callbacks. IniciaDownload sets Status to EM_DOWNLOAD and starts a thread that
 * runs executaDownload; the caller polls Status and may set Abortar or Aguardar while it runs, and
 * both are read between blocks. Success sends a final 100% and sets CONCLUIDO, an exception sets
 * ERRO_DOWNLOAD and calls the error callback, and an abort returns with Status still EM_DOWNLOAD.
 * IniciaDownload does not clear Abortar or Aguardar, so reiniciaVariaveis is needed before reusing
 * the object.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace Internet
{
    /// <summary>
    /// Download de um arquivo em segundo plano, informando percentual, velocidade e erro por callbacks.
    /// Quem chama acompanha o andamento por Status (EM_DOWNLOAD, CONCLUIDO, ERRO_DOWNLOAD).
    /// </summary>
    public class Download
    {
        #region Tipos

        public delegate void CallBackAtualizaPercentual(int aiPercentual);
        public delegate void CallBackAtualizaVelocidade(int aiVelocidade);
        public delegate void CallBackErro(string asMensagem, int aiCodigo);

        /// <summary>
        /// Valores de Status.
        /// </summary>
        public static class STATUS_DOWNLOAD
        {
            public const int EM_DOWNLOAD = 0;
            public const int CONCLUIDO = 1;
            public const int ERRO_DOWNLOAD = 2;
        }

        #endregion

        #region Atributos

        private const int TAMANHO_BLOCO = 8192;

        /// <summary>
        /// Volatile because the download thread writes it while the caller's thread reads it.
        /// </summary>
        private volatile int iiStatus = STATUS_DOWNLOAD.EM_DOWNLOAD;
        public int Status
        {
            get { return iiStatus; }
        }

        /// <summary>
        /// Read only after each block arrives, so an abort takes effect at the next block.
        /// </summary>
        private volatile bool ibAbortar;
        /// <summary>
        /// Quando verdadeiro, o download em andamento é interrompido (Status continua EM_DOWNLOAD).
        /// </summary>
        public bool Abortar
        {
            get { return ibAbortar; }
            set { ibAbortar = value; }
        }

        private volatile bool ibAguardar;
        /// <summary>
        /// Quando verdadeiro, o download em andamento fica em pausa até voltar a falso.
        /// </summary>
        public bool Aguardar
        {
            get { return ibAguardar; }
            set { ibAguardar = value; }
        }

        private WebProxy ioProxy;
        public WebProxy Proxy
        {
            get { return ioProxy; }
            set { ioProxy = value; }
        }

        private string isMetodoRequest = "GET";
        public string metodoRequest
        {
            get { return isMetodoRequest; }
            set { isMetodoRequest = value; }
        }

        private string isUserAgent;
        public string userAgent
        {
            get { return isUserAgent; }
            set { isUserAgent = value; }
        }

        #endregion

        #region Construtores

        public Download()
        {
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Inicia o download de asURL para o arquivo asArquivoDestino numa thread própria e retorna em seguida.
        /// </summary>
        public void IniciaDownload(string asURL, string asArquivoDestino, CallBackAtualizaPercentual aCallBackPercentual, CallBackAtualizaVelocidade aCallBackVelocidade, CallBackErro aCallBackErro)
        {
            iiStatus = STATUS_DOWNLOAD.EM_DOWNLOAD;

            // Background thread, so it does not keep the process alive once the foreground threads
            // end.
            Thread loThread = new Thread(() => executaDownload(asURL, asArquivoDestino, aCallBackPercentual, aCallBackVelocidade, aCallBackErro));
            loThread.IsBackground = true;
            loThread.Start();
        }

        /// <summary>
        /// Volta o status e os indicadores de abortar/aguardar ao estado inicial, para um novo download.
        /// </summary>
        public void reiniciaVariaveis()
        {
            iiStatus = STATUS_DOWNLOAD.EM_DOWNLOAD;
            ibAbortar = false;
            ibAguardar = false;
        }

        private void executaDownload(string asURL, string asArquivoDestino, CallBackAtualizaPercentual aCallBackPercentual, CallBackAtualizaVelocidade aCallBackVelocidade, CallBackErro aCallBackErro)
        {
            try
            {
                HttpWebRequest loRequisicao = (HttpWebRequest)WebRequest.Create(asURL);
                loRequisicao.Method = isMetodoRequest;

                if (ioProxy != null)
                    loRequisicao.Proxy = ioProxy;

                if (!String.IsNullOrEmpty(isUserAgent))
                    loRequisicao.UserAgent = isUserAgent;

                using (HttpWebResponse loResposta = (HttpWebResponse)loRequisicao.GetResponse())
                using (Stream loOrigem = loResposta.GetResponseStream())
                using (FileStream loDestino = new FileStream(asArquivoDestino, FileMode.Create, FileAccess.Write))
                {
                    // The server may not send a length (ContentLength is then -1); in that case no
                    // percentage is reported until the final 100.
                    long llTotal = loResposta.ContentLength;
                    long llLidos = 0;
                    long llLidosSegundo = 0;
                    int liPercentualAnterior = -1;
                    byte[] laBloco = new byte[TAMANHO_BLOCO];
                    Stopwatch loCronometro = Stopwatch.StartNew();
                    int liLidosBloco;

                    while ((liLidosBloco = loOrigem.Read(laBloco, 0, laBloco.Length)) > 0)
                    {
                        // Pauses by polling every 100 ms; setting Abortar also ends the pause.
                        while (ibAguardar && !ibAbortar)
                            Thread.Sleep(100);

                        // Returning here disposes the streams and leaves the partly written file;
                        // neither the completion callback nor a Status change happens.
                        if (ibAbortar)
                            return;

                        loDestino.Write(laBloco, 0, liLidosBloco);
                        llLidos += liLidosBloco;
                        llLidosSegundo += liLidosBloco;

                        if (llTotal > 0)
                        {
                            // Multiplied in long before dividing: 8192 bytes of 1,000,000 gives
                            // 819200 / 1000000 = 0, so the callback fires only when the integer
                            // percentage changes.
                            int liPercentual = (int)(llLidos * 100 / llTotal);
                            if (liPercentual != liPercentualAnterior)
                            {
                                liPercentualAnterior = liPercentual;
                                aCallBackPercentual?.Invoke(liPercentual);
                            }
                        }

                        // Velocidade em KB/s, informada a cada segundo
                        if (loCronometro.ElapsedMilliseconds >= 1000)
                        {
                            // Divides by the real elapsed time, since a block can push it past one
                            // second: 2,097,152 bytes in 1,000 ms gives 2048 KB/s.
                            aCallBackVelocidade?.Invoke((int)(llLidosSegundo * 1000 / loCronometro.ElapsedMilliseconds / 1024));
                            llLidosSegundo = 0;
                            loCronometro.Restart();
                        }
                    }
                }

                // Checked again because Abortar may be set after the last block was written.
                if (!ibAbortar)
                {
                    aCallBackPercentual?.Invoke(100);
                    iiStatus = STATUS_DOWNLOAD.CONCLUIDO;
                }
            }
            catch (Exception ex)
            {
                int liCodigo = -1;
                // Only an HTTP error response carries a status code; connection, timeout and file
                // errors keep -1.
                HttpWebResponse loRespostaErro = (ex is WebException) ? ((WebException)ex).Response as HttpWebResponse : null;

                if (loRespostaErro != null)
                    liCodigo = (int)loRespostaErro.StatusCode;

                // Set before the callback so that the callback already sees ERRO_DOWNLOAD.
                iiStatus = STATUS_DOWNLOAD.ERRO_DOWNLOAD;
                aCallBackErro?.Invoke(ex.Message, liCodigo);
            }
        }

        #endregion
    }
}
