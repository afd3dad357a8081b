using System;
using System.IO;
using System.Net;
using System.Text;

namespace Internet
{
    /// <summary>
    /// Requisição HTTP (GET ou POST) a um endereço, usando o proxy de DadosProxy quando configurado.
    /// </summary>
    public class Requisicao
    {
        #region Tipos

        /// <summary>
        /// Método HTTP da requisição (os dois formatos de nome são usados pelos sistemas).
        /// </summary>
        public enum EMethod
        {
            POST = 0,
            GET = 1,
            Post = POST,
            Get = GET
        }

        #endregion

        #region Atributos

        private string isEndereco;

        private EMethod ieMethod = EMethod.GET;
        public EMethod Method
        {
            get { return ieMethod; }
            set { ieMethod = value; }
        }

        private string isContentType = "application/x-www-form-urlencoded";
        public string ContentType
        {
            get { return isContentType; }
            set { isContentType = value; }
        }

        private string isEncodingPost = "utf-8";
        /// <summary>
        /// Nome da codificação usada para converter PostData em bytes (ex.: "iso-8859-1").
        /// </summary>
        public string EncodingPost
        {
            get { return isEncodingPost; }
            set { isEncodingPost = value; }
        }

        private string isPostData = "";
        public string PostData
        {
            get { return isPostData; }
            set { isPostData = value; }
        }

        private string isParametros = "";
        /// <summary>
        /// Parâmetros da URL (sem o "?"), acrescentados ao endereço na execução.
        /// </summary>
        public string Parametros
        {
            get { return isParametros; }
            set { isParametros = value; }
        }

        #endregion

        #region Construtores

        /// <summary>
        /// Cria a requisição para o endereço; sem protocolo no endereço, assume http://.
        /// </summary>
        public Requisicao(string asEndereco)
        {
            isEndereco = asEndereco;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Executa a requisição. Com abLerConteudo, lê o corpo da resposta em Conteudo.
        /// Respostas HTTP de erro (4xx, 5xx) voltam com o seu StatusCode e conteúdo.
        /// Sem resposta do servidor (falha de conexão, tempo esgotado), lança a exceção quando
        /// abLancarExcecao; senão retorna StatusCode -1 e a mensagem do erro em Conteudo.
        /// </summary>
        public RequisicaoResposta ExecutaRequisicao(bool abLerConteudo, bool abLancarExcecao)
        {
            RequisicaoResposta loResposta = new RequisicaoResposta();
            HttpWebResponse loHttpResposta = null;

            try
            {
                HttpWebRequest loHttpRequisicao = (HttpWebRequest)WebRequest.Create(montaURL());
                loHttpRequisicao.Method = (ieMethod == EMethod.POST) ? "POST" : "GET";

                if (DadosProxy.ibUtilizaProxy)
                {
                    WebProxy loProxy = new WebProxy(DadosProxy.isEndereco, DadosProxy.iiPorta);
                    loProxy.Credentials = new NetworkCredential(DadosProxy.isUsuario, DadosProxy.isSenha);
                    loHttpRequisicao.Proxy = loProxy;
                }

                if (ieMethod == EMethod.POST)
                {
                    Encoding loEncoding = String.IsNullOrEmpty(isEncodingPost) ? Encoding.UTF8 : Encoding.GetEncoding(isEncodingPost);
                    byte[] laDados = loEncoding.GetBytes(isPostData ?? "");

                    if (!String.IsNullOrEmpty(isContentType))
                        loHttpRequisicao.ContentType = isContentType;

                    loHttpRequisicao.ContentLength = laDados.Length;

                    using (Stream loStream = loHttpRequisicao.GetRequestStream())
                    {
                        loStream.Write(laDados, 0, laDados.Length);
                    }
                }

                loHttpResposta = (HttpWebResponse)loHttpRequisicao.GetResponse();
            }
            catch (WebException ex)
            {
                loHttpResposta = ex.Response as HttpWebResponse;

                if (loHttpResposta == null)
                {
                    if (abLancarExcecao)
                        throw;

                    loResposta.StatusCode = -1;
                    loResposta.Conteudo = ex.Message;
                    return loResposta;
                }
            }

            using (loHttpResposta)
            {
                loResposta.StatusCode = (int)loHttpResposta.StatusCode;

                if (abLerConteudo)
                    loResposta.Conteudo = lerConteudo(loHttpResposta);
            }

            return loResposta;
        }

        /// <summary>
        /// Endereço completo: protocolo (http:// quando ausente) e parâmetros.
        /// </summary>
        private string montaURL()
        {
            string lsURL = isEndereco;

            if (!lsURL.Contains("://"))
                lsURL = "http://" + lsURL;

            if (!String.IsNullOrEmpty(isParametros))
                lsURL += (lsURL.Contains("?") ? "&" : "?") + isParametros;

            return lsURL;
        }

        /// <summary>
        /// Lê o corpo da resposta no charset do Content-Type (UTF-8 quando não informado).
        /// </summary>
        private string lerConteudo(HttpWebResponse aHttpResposta)
        {
            Encoding loEncoding = Encoding.UTF8;
            string lsContentType = aHttpResposta.ContentType ?? "";
            int liCharset = lsContentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);

            if (liCharset >= 0)
            {
                string lsCharset = lsContentType.Substring(liCharset + 8).Split(';')[0].Trim().Trim('"');

                try
                {
                    loEncoding = Encoding.GetEncoding(lsCharset);
                }
                catch (ArgumentException)
                {
                    loEncoding = Encoding.UTF8;
                }
            }

            using (StreamReader loLeitor = new StreamReader(aHttpResposta.GetResponseStream(), loEncoding))
            {
                return loLeitor.ReadToEnd();
            }
        }

        #endregion
    }
}
