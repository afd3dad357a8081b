/*
 * Wraps HTTP requests made through Requisicao: one POST method, and two GET methods that return
 * either the status code or the whole response. Before each request, AplicaProxy copies the proxy
 * settings stored by DefineProxy into the shared DadosProxy fields, so DefineProxy has to be
 * called first for a proxy to take effect. Only the POST path runs the address through
 * MontaEndereco, which adds a prefix or splits the address according to the tipoEndereco code.
 * Exceptions are caught and passed with their message to 썝.썫, and the caller gets status -1 or an
 * empty response.
 */
using Internet;
using System;

namespace 쎦
{
    public class ClienteHttp
    {
        #region Atributos
        /*Proxy*/
        private string iDominioProxy;
        private string iEnderecoProxy;
        private int iPortaProxy;
        private string iUsuarioProxy;
        private string iSenhaProxy;
        /// <summary>
        /// True only after DefineProxy is called with utilizaProxy set while global::쎦.쎦.썝()
        /// returns false; it gates AplicaProxy.
        /// </summary>
        private Boolean iUtilizaProxy;
        #endregion
        #region Constantes
        /// <summary>
        /// These are the values the tipoEndereco parameters take: 1 and 2 select the prefixing
        /// branches in MontaEndereco, and any other value, including 0, takes the splitting default
        /// branch.
        /// </summary>
        public const int TipoEnderecoPadrao = 0;
        public const int TipoEnderecoHttp = 1;
        public const int TipoEnderecoHttps = 2;
        #endregion
        #region Construtor
        public ClienteHttp()
        {
        }
        #endregion
        #region Metodos
        /// <summary>
        /// Executa um POST no endereço informado
        /// </summary>
        /// <param name="endereco">Endereço para POST - Caso não esteja no formato URI, o sistema assumirá entrada Http (http://enderecodosistema).</param>
        /// <param name="dadosPost">Parâmetros que serão enviados pelo POST</param>
        /// <param name="conteudo">Caso ocorra sucesso, será retornado o conteúdo do POST</param>
        /// <returns>Status de resposta da Requisição Http</returns>
        public int ExecutaPost(string endereco, string dadosPost, ref string conteudo, int tipoEndereco = 0)
        {
            int status;
            string url = a.j.쎕();
            string parametros = a.j.쎕();
            try
            {
                // In the default branch parametros keeps its initial value when the address has no
                // separator.
                MontaEndereco(endereco, ref url, ref parametros, tipoEndereco);
                // Runs before the request is built so that the shared DadosProxy values are in
                // place for this call.
                AplicaProxy();
                Requisicao requisicao = new Requisicao(url);
                requisicao.Method = Requisicao.EMethod.Post;
                requisicao.PostData = dadosPost;
                requisicao.Parametros = parametros;
                requisicao.EncodingPost = a.j.썛쎝();
                // A marker found in the final url takes precedence; only without it does
                // tipoEndereco 2 pick the other content type, and in every other case ContentType
                // is left unset.
                if (url.Contains(a.j.썛썺()))
                {
                    requisicao.ContentType = a.j.썛쎈();
                }
                else if (tipoEndereco == 2)
                {
                    requisicao.ContentType = a.j.썛써();
                }
                RequisicaoResposta resposta = requisicao.ExecutaRequisicao(true, false);
                conteudo = resposta.Conteudo;
                status = resposta.StatusCode;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛쌪() + ex.Message);
                // -1 sets a caught exception apart from any status code the server returned.
                status = -1;
            }
            return status;
        }
        /// <summary>
        /// Executa um GET no endereço informado
        /// </summary>
        /// <param name="endereco">Endereço para GET - Caso não esteja no formato URI, o sistema assumirá entrada Http (http://enderecodosistema).</param>
        /// <returns>Status de resposta da Requisição Http</returns>
        public int ExecutaGet(string endereco, int tipoEndereco = 0)
        {
            try
            {
                AplicaProxy();
                // Unlike ExecutaPost, the address goes to Requisicao as given, with no
                // MontaEndereco step.
                Requisicao requisicao = new Requisicao(endereco);
                requisicao.Method = Requisicao.EMethod.Get;
                requisicao.EncodingPost = a.j.썛쎝();
                return requisicao.ExecutaRequisicao(true, false).StatusCode;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛썧() + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Executa um GET no endereço informado
        /// </summary>
        /// <param name="endereco">Endereço para GET - Caso não esteja no formato URI, o sistema assumirá entrada Http (http://enderecodosistema).</param>
        /// <returns>Resposta da Requisição Http</returns>
        public RequisicaoResposta ExecutaGetResposta(string endereco, int tipoEndereco = 0)
        {
            RequisicaoResposta resposta;
            try
            {
                AplicaProxy();
                Requisicao requisicao = new Requisicao(endereco);
                requisicao.Method = Requisicao.EMethod.Get;
                requisicao.EncodingPost = a.j.썛쎝();
                resposta = requisicao.ExecutaRequisicao(true, false);
                return resposta;
            }
            catch (Exception ex)
            {
                썝.썫(a.j.썛썧() + ex.Message);
                // Callers get a newly constructed RequisicaoResposta rather than null, so they
                // must inspect its contents to detect the failure.
                resposta = new RequisicaoResposta();
            }
            return resposta;
        }

        private void MontaEndereco(string endereco, ref string url, ref string parametros, int tipoEndereco)
        {
            switch (tipoEndereco)
            {
                case 1:
                    // The prefix is added only when the marker is missing, so an address that
                    // already carries it passes through unchanged.
                    if (!endereco.Contains(a.j.썛쌺()))
                        url = a.j.썛쎤() + endereco;
                    else
                        url = endereco;
                    break;
                case 2:
                    if (!endereco.Contains(a.j.썛썔()))
                        url = a.j.썛쌼() + endereco;
                    else
                        url = endereco;
                    break;
                default:
                    // url starts two characters past where the marker begins; for example, a
                    // marker found at index 4 gives a url from index 6 onward.
                    int inicio = endereco.IndexOf(a.j.썛썹());
                    if (inicio >= 0)
                        url = endereco.Substring(inicio + 2);
                    else
                        url = endereco;
                    // With the separator at index n, parametros gets everything after n, and url
                    // is recomputed from the whole endereco and n, replacing the value set above.
                    int separador = endereco.IndexOf(a.j.썛썖());
                    if (separador >= 0)
                    {
                        parametros = endereco.Substring(separador + 1);
                        url = 쎂.썫(endereco, separador);
                    }
                    break;
            }
        }
        /// <summary>
        /// Grava os dados do Proxy informado
        /// </summary>
        public void DefineProxy(Boolean utilizaProxy, String endereco, int porta, String usuario, String senha, String dominio)
        {
            // In every other case both the instance flag and the shared DadosProxy flag are
            // switched off, and the stored address and credentials are kept.
            if (utilizaProxy && !global::쎦.쎦.썝())
            {
                iUtilizaProxy = utilizaProxy;
                iEnderecoProxy = endereco;
                iPortaProxy = porta;
                iUsuarioProxy = usuario;
                iSenhaProxy = senha;
                iDominioProxy = dominio;
            }
            else
            {
                iUtilizaProxy = false;
                DadosProxy.ibUtilizaProxy = false;
            }
        }

        private void AplicaProxy()
        {
            // With the flag off, DadosProxy is left as it is; only DefineProxy clears its flag.
            if (iUtilizaProxy)
            {
                DadosProxy.ibUtilizaProxy = iUtilizaProxy;
                DadosProxy.iiPorta = iPortaProxy;
                DadosProxy.isEndereco = iEnderecoProxy;
                DadosProxy.isSenha = iSenhaProxy;
                DadosProxy.isUsuario = iUsuarioProxy;
            }
        }

        #endregion
    }
}
