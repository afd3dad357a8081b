/*
 * Wraps HTTP POST and GET calls made with Internet.Requisicao, sending bodies as ISO-8859-1 and
 * turning any exception into a logged error plus a -1 status or an empty response. Proxy settings
 * are stored per instance by setDadosProxy and copied into Internet.DadosProxy before every
 * request, so setDadosProxy must run first for a proxy to take effect. For POST, parserURL first
 * normalises the address according to the SEM_HTTP, COM_HTTP or COM_HTTPS mode.
 */
using System;
using Uteis;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class InternetCW
    {
        public const int SEM_HTTP = 0;
        public const int COM_HTTP = 1;
        public const int COM_HTTPS = 2;

        private string isEmailEnvio;
        private string isEmailRetorno;
        private string isProxy;
        private int iiPorta;
        private string isUsuario;
        private string isSenha;
        private bool ibUtilizaProxy;

        public InternetCW()
        {
        }

        #region [Metodos]

        /// <summary>
        /// Returns the HTTP status code and puts the body in asRetorno; on an exception it returns
        /// -1 and leaves asRetorno as it was.
        /// </summary>
        public int getConteudoHttpPost(string asURL, string asConteudoPost, ref string asRetorno, int aiTipo = SEM_HTTP)
        {
            int liStatusCode;
            string lsURL = "";
            string lsParametros = "";
            
            try
            {
                parserURL(asURL, ref lsURL, ref lsParametros, aiTipo);

                this.setDadosProxyWinapi();
                Internet.Requisicao req = new Internet.Requisicao(lsURL);
                req.Method = Internet.Requisicao.EMethod.POST;
                req.PostData = asConteudoPost;
                req.Parametros = lsParametros;
                req.EncodingPost = "iso-8859-1";
                // A URL containing this marker gets form encoding even in HTTPS mode; otherwise
                // only HTTPS mode sets an XML content type, and other modes keep the request's
                // default.
                if (lsURL.Contains("boxe"))
                {
                    req.ContentType = "application/x-www-form-urlencoded";
                }
                else if(aiTipo == COM_HTTPS)
                {
                    req.ContentType = "application/xml";
                }

                Internet.RequisicaoResposta ret = req.ExecutaRequisicao(true, false);
                asRetorno = ret.Conteudo;
                liStatusCode = ret.StatusCode;
            }
            catch (Exception ex)
            {
                Globais.Log.gravaErro("Erro durante execução do método getConteudoHttpPost(): " + ex.Message);
                liStatusCode = -1;
            }

            return liStatusCode;
        }

        public int getConteudoHttpGet(string asURL, int aiTipo = 0)
        {
            try
            {
                this.setDadosProxyWinapi();
                Internet.Requisicao req = new Internet.Requisicao(asURL);
                req.Method = Internet.Requisicao.EMethod.GET;
                req.EncodingPost = "iso-8859-1";

                Internet.RequisicaoResposta ret = req.ExecutaRequisicao(true, false);
                return ret.StatusCode;
            }
            catch (Exception ex)
            {
                Globais.Log.gravaErro("Erro durante execução do método getConteudoHttpGet(): " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Returns the whole response rather than only the status; on failure it gives a new, empty
        /// RequisicaoResposta instead of null.
        /// </summary>
        public Internet.RequisicaoResposta getConteudoHttpGetResposta(string asURL, int aiTipo = 0)
        {
            
            Internet.RequisicaoResposta resposta;
            try
            {
                this.setDadosProxyWinapi();
                Internet.Requisicao req = new Internet.Requisicao(asURL);
                req.Method = Internet.Requisicao.EMethod.GET;
                req.EncodingPost = "iso-8859-1";

                resposta = req.ExecutaRequisicao(true, false);

                return resposta;

            }
            catch (Exception ex)
            {
                Globais.Log.gravaErro("Erro durante execução do método getConteudoHttpGet(): " + ex.Message);
                resposta = new Internet.RequisicaoResposta();
            }
            return resposta;
        }


      

        /// <summary>
        /// Fills asEndereco in every mode and asParametros only in the default mode; otherwise the
        /// ref values are left untouched.
        /// </summary>
        private void parserURL(string asURL, ref string asEndereco, ref string asParametros, int aiTipo)
        {
            switch (aiTipo)
            {
                case COM_HTTP:
                    // The check is a substring match anywhere in the URL, so an address already
                    // starting with https passes unchanged in COM_HTTP mode.
                    if (!asURL.Contains("http"))
                    {
                        asEndereco = "http://" + asURL;
                    }
                    else
                    {
                        asEndereco = asURL;
                    }
                    break;
                case COM_HTTPS:
                    if (!asURL.Contains("https"))
                    {
                        asEndereco = "https://" + asURL;
                    }
                    else
                    {
                        asEndereco = asURL;
                    }
                    break;
                default:
                    int liIndexURL = asURL.IndexOf("//");
                    if(liIndexURL >= 0)
                    {
                        asEndereco = asURL.Substring(liIndexURL + 2);
                    }
                    else
                    {
                        asEndereco = asURL;
                    }
                    
                    int liIndexParametros = asURL.IndexOf("?");
                    if (liIndexParametros >= 0)
                    {
                        asParametros = asURL.Substring(liIndexParametros + 1);
                        // When a '?' is present the parameters become the text after it, and
                        // asEndereco is recomputed by UtilsCW.Left from the original URL, not from
                        // the stripped address above.
                        asEndereco = UtilsCW.Left(asURL, liIndexParametros);
                    }
                    break;
            }
        }

        #endregion

        #region [Sets]

        public void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha, string asEmailRetorno)
        {
            // Settings are stored only when proxy use is requested and the system-level proxy is
            // not active; a call with false does not clear earlier values.
            if (abUtilizaProxy)
            {
                if(!Globais.Sistema.isUtilizaProxySistema())
                {
                    ibUtilizaProxy = abUtilizaProxy;
                    isProxy = asProxy;
                    iiPorta = aiPorta;
                    isUsuario = asUsuario;
                    isSenha = asSenha;
                    isEmailRetorno = asEmailRetorno;
                }   
            }
        }

        private void setDadosProxyWinapi()
        {
            // Internet.DadosProxy is reached through its type, so the values written here apply
            // beyond this instance; with proxy use off nothing is written and earlier values
            // remain.
            if (ibUtilizaProxy)
            {
                Internet.DadosProxy.ibUtilizaProxy = ibUtilizaProxy;
                Internet.DadosProxy.iiPorta = iiPorta;
                Internet.DadosProxy.isEndereco = isProxy;
                Internet.DadosProxy.isSenha = isSenha;
                Internet.DadosProxy.isUsuario = isUsuario;
            }
        }

        #endregion
    }
}
