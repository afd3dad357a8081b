/*
 * HTTP helper that turns a URL into an address and query parameters, copies proxy settings into
 * the shared Internet.DadosProxy, and sends the request through Requisicao. Call setDadosProxy
 * before the requests if a proxy is needed. Each request copies the stored values to the static
 * proxy settings just before it runs. The request methods return the HTTP status code, or -1 after
 * logging an exception.
 */
using System;

using Internet;

using ServicoComunicadorWeb;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class InternetCW
    {
        public const int SEM_HTTP = 0;
        public const int COM_HTTP = 1;
        public const int COM_HTTPS = 2;
        string isEmailEnvio;
        string isEmailRetorno;
        string isProxy;
        int iiPorta;
        string isUsuario;
        string isSenha;
        bool ibUtilizaProxy;

        public InternetCW()
        {
        }

        /// <summary>
        /// aiTipo takes one of the SEM_HTTP, COM_HTTP or COM_HTTPS values and decides how the URL
        /// is parsed and which content type is set. On success asRetorno receives the response
        /// body. After an exception asRetorno keeps its incoming value and the result is -1.
        /// </summary>
        public int getConteudoHttpPost(String asURL, string asConteudoPost, ref string asRetorno, int aiTipo = 0)
        {
            int liRetorno;
            String lsEndereco = "";
            string lsParametros = "";
            try
            {
                this.parserURL(asURL, ref lsEndereco, ref lsParametros, aiTipo);

                // Runs on every request, so changes made with setDadosProxy take effect on the
                // next call.
                this.setDadosProxyWinapi();

                Requisicao loHttp = new Requisicao(lsEndereco);
                loHttp.Method = Requisicao.EMethod.Post;
                loHttp.PostData = asConteudoPost;
                loHttp.Parametros = lsParametros;
                loHttp.EncodingPost = "iso-8859-1";

                // An address containing "boxe" takes priority and is sent as form data. Otherwise
                // COM_HTTPS requests are sent as XML, and other types keep Requisicao's default
                // content type.
                if (lsEndereco.Contains("boxe"))
                    loHttp.ContentType = "application/x-www-form-urlencoded";
                else if (aiTipo==2)
                    loHttp.ContentType = "application/xml";


                RequisicaoResposta loRetorno = loHttp.ExecutaRequisicao(true, false);
                asRetorno = loRetorno.Conteudo;

                liRetorno = loRetorno.StatusCode;
            }
            catch (Exception ex)
            {
                ControleLog.inserirLogException("Erro durante execução do método getConteudoHttpPost(): " + ex.Message);
                liRetorno = -1;
            }

            return liRetorno;
        }

        /// <summary>
        /// Only the status code is returned. The response body is not passed back.
        /// </summary>
        public int getConteudoHttpGet(string asURL, int aiTipo = 0)
        {
            int liRetorno;
            try
            {
                this.setDadosProxyWinapi();

                Requisicao loHttp = new Requisicao(asURL);
                loHttp.Method = Requisicao.EMethod.Get;
                loHttp.EncodingPost = "iso-8859-1";

                RequisicaoResposta loRetorno = loHttp.ExecutaRequisicao(true, false);

                liRetorno = loRetorno.StatusCode;
            }
            catch (Exception ex)
            {
                ControleLog.inserirLogException("Erro durante execução do método getConteudoHttpGet(): " + ex.Message);
                liRetorno = -1;
            }

            return liRetorno;
        }

        /// <summary>
        /// Only the default branch fills asParametros. For COM_HTTP and COM_HTTPS, any query string
        /// stays inside asEndereco.
        /// </summary>
        private void parserURL(string asURL, ref string asEndereco, ref string asParametros, int aiTipo)
        {

            switch (aiTipo)
            {
                case InternetCW.COM_HTTP:
                    if (!asURL.Contains("http"))
                        asEndereco = "http://" + asURL;
                    else
                        asEndereco = asURL;

                    break;
                case InternetCW.COM_HTTPS:
                    if (!asURL.Contains("https"))
                        asEndereco = "https://" + asURL;
                    else
                        asEndereco = asURL;

                    break;
                default:
                    int liPosEnd = asURL.IndexOf("//");

                    if (liPosEnd >= 0)
                        asEndereco = asURL.Substring(liPosEnd + 2);
                    else
                        asEndereco = asURL;

                    int liPosParam = asEndereco.IndexOf("?");

                    if (liPosParam >= 0)
                    {
                        asParametros = asEndereco.Substring(liPosParam + 1);
                        asEndereco = asEndereco.Left(liPosParam);
                    }

                    break;
            }

        }

        /// <summary>
        /// Stores the settings only when a proxy is requested and the service is not in IxteBex
        /// mode. In any other case the earlier values, false by default, stay as they were.
        /// </summary>
        public void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha, string asEmailRetorno)
        {
            if (abUtilizaProxy && !global::Servico.DadosAplicacao.ibIxteBex)
            {
                this.ibUtilizaProxy = abUtilizaProxy;
                this.isProxy = asProxy;
                this.iiPorta = aiPorta;
                this.isUsuario = asUsuario;
                this.isSenha = asSenha;
                this.isEmailRetorno = asEmailRetorno;
            }
        }

        /// <summary>
        /// Writes to static, process-wide settings that every Requisicao shares. When no proxy is
        /// enabled, the existing static values are left as they are rather than cleared.
        /// </summary>
        private void setDadosProxyWinapi()
        {
            if (this.ibUtilizaProxy)
            {
                Internet.DadosProxy.ibUtilizaProxy = this.ibUtilizaProxy;
                Internet.DadosProxy.iiPorta = this.iiPorta;
                Internet.DadosProxy.isEndereco = this.isProxy;
                Internet.DadosProxy.isSenha = this.isSenha;
                Internet.DadosProxy.isUsuario =  this.isUsuario;
            }
        }
    }
}
