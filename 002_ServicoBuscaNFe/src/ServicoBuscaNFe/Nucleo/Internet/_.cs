/*
 * Sends XML requests by HTTPS POST and turns the replies into DadosRetorno objects.
 * DadosRequisicao requests go to the address read through 쎦.쎦.쌮(), which the constructor sets.
 * DadosRequisicaoCliente requests go to the address read through 쎦.쎦.쎥(), which
 * RequisitarEnderecoServidor sets from a successful reply. Every path ends in the string overload
 * of Enviar, which reports a null address or a non-200 status as StatusErroComunicacao. Agent,
 * service id and product are copied into each new request, so they must be set before any request
 * is built.
 */
using Newtonsoft.Json;
using a;
using System;
using Internet;
using System.Net;
using System.Xml.Serialization;

namespace 쎦
{
    public abstract class ComunicacaoBuscaNFe
    {
        private const string CaminhoRequest = "https://buscanfe-manager.servicos.example/buscanfe-manager/request";
        /// <summary>
        /// Prefix added to any address that lacks it, both in Enviar and in
        /// RequisitarEnderecoServidor.
        /// </summary>
        private const string ProtocoloHttps = "https://";

        private long agente;//agente
        private long idServico;//id servico
        private string produto; //produto

        #region Propriedades getter e setter
        public long getAgente()
        {
            return agente;
        }
        public void setAgente(long agente)
        {
            this.agente = agente;
        }
        public long getIDServico()
        {
            return idServico;
        }
        public void setIDServico(long iIDServico)
        {
            this.idServico = iIDServico;
        }
        public string getProduto()
        {
            return produto;
        }
        public void setProduto(string isProduto)
        {
            this.produto = isProduto;
        }
        #endregion

        #region Construtores
        public ComunicacaoBuscaNFe()
        {
            global::쎦.쎦.썙(true);
            this.DefinirCaminhoRequest();
        }

        private void DefinirCaminhoRequest()
        {
            String Resultado;
            // A null or empty result falls back to the value from a.j.썧(), so some value always
            // reaches 쎦.쎦.쌮.
            Resultado = 쌭.쎦(true);
            if (string.IsNullOrEmpty(Resultado))
            {
                Resultado = a.j.썧();
            }
            global::쎦.쎦.쌮(Resultado);//caminho definitivo
        }
        #endregion

        #region Métodos de Retorno
        protected DadosRequisicao CriarRequisicao(int servico)
        {
            DadosRequisicao requisicao = new DadosRequisicao();
            requisicao.썼썌 = getAgente();
            requisicao.썼쎞 = getIDServico();
            requisicao.썼쎆 = getProduto();
            requisicao.썼쎀 = servico;
            return requisicao;
        }

        protected DadosRequisicaoCliente CriarRequisicaoCliente(int servico)
        {
            // Client requests carry no product, because DadosRequisicaoCliente has no field for
            // it.
            DadosRequisicaoCliente bean = new DadosRequisicaoCliente();
            bean.썼썌 = getAgente();
            bean.썼쎞 = getIDServico();
            bean.썼쎀 = servico;
            return bean;
        }

        protected DadosRetorno RequisitarBuscaNFe(int servico)
        {
            DadosRequisicao requisicao = this.CriarRequisicao(servico);
            return this.Requisitar(requisicao);
        }

        protected DadosRetorno Requisitar(DadosRequisicao bean)
        {
            return this.Enviar(bean, global::쎦.쎦.쌮());
        }
        /// <summary>
        /// Faz a requisição no buscaNFE
        /// </summary>
        /// <param name="requisicao">conteúdo da requisição</param>
        /// <returns></returns>
        public DadosRetorno Requisitar(String requisicao)
        {
            String endereco = global::쎦.쎦.쌮();
            return this.Enviar(requisicao, endereco);
        }

        public DadosRetorno Requisitar(String requisicao, String endereco)
        {
            return this.Enviar(requisicao, endereco);
        }

        protected DadosRetorno RequisitarLocal(int servico)
        {
            DadosRequisicaoCliente bean = CriarRequisicaoCliente(servico);
            return this.Requisitar(bean);
        }

        protected DadosRetorno Requisitar(DadosRequisicaoCliente bean)
        {
            return this.Enviar(bean, global::쎦.쎦.쎥());
        }

        public DadosRetorno RequisitarLocal(String requisicao)
        {
            return this.Enviar(requisicao, global::쎦.쎦.쎥());
        }

        private DadosRetorno Enviar(SerializavelXml bean, String endereco)
        {
            // Serializar works from the runtime type, so the XML root comes from the concrete
            // request class.
            return this.Enviar(bean.Serializar(), endereco);
        }

        private DadosRetorno Enviar(String requisicao, String endereco)
        {
            DadosRetorno retorno = null;
            // A null address produces an error result without any network call.
            if (endereco == null)
            {
                retorno = new DadosRetorno();
                retorno.썼쎨 = DadosRetorno.StatusErroComunicacao;
                retorno.썼썁 = "Endereco do request é null";
            }
            else
            {
                if (!endereco.StartsWith(ProtocoloHttps))
                {
                    endereco = ProtocoloHttps + endereco;
                }
                Requisicao req = new Requisicao(endereco);
                // Line breaks inside the payload are replaced first, and then exactly one line
                // break is appended as a terminator.
                requisicao = requisicao.Replace(Environment.NewLine, a.j.쎕());

                requisicao += Environment.NewLine;
                req.Method = Requisicao.EMethod.POST;
                req.ContentType = a.j.썛써();

                req.PostData = requisicao;
                RequisicaoResposta result = req.ExecutaRequisicao(true, false);
                // Convert.ToInt16(HttpStatusCode.OK) is 200; any other status, including other 2xx
                // codes, is treated as a communication error.
                if (result.StatusCode == Convert.ToInt16(HttpStatusCode.OK))
                {
                    // A 200 body that is not valid DadosRetorno XML makes the deserializer throw
                    // instead of returning an error result.
                    retorno = SerializavelXml.Deserializar<DadosRetorno>(result.Conteudo);
                }
                else
                {
                    retorno = new DadosRetorno();
                    retorno.썼쎨 = DadosRetorno.StatusErroComunicacao;
                    retorno.썼썁 = "StatusCode:" + result.StatusCode.ToString() + ":Conteudo: " + result.Conteudo;
                    global::쎦.쎦.썙(true);
                }
            }
            return retorno;
        }

        public DadosRetorno RequisitarEnderecoServidor(DadosRequisicao bean)
        {
            DadosRetorno retorno = this.Requisitar(bean);
            if (retorno.썼쎨 == DadosRetorno.StatusSucesso)
            {
                if (!retorno.썼썍.StartsWith(ProtocoloHttps))
                {
                    retorno.썼썍 = ProtocoloHttps + retorno.썼썍 + a.j.쎖썦();
                }
                // Passed to 쎦.쎦.쎥, the same member that every local request later reads its
                // address from.
                global::쎦.쎦.쎥(retorno.썼썍);
                global::쎦.쎦.썙(false);
            }
            return retorno;
        }

        public void ConfigurarProxy(String isServidorProxyEndereco, int iiServidorPorta, String isServidorProxyUser, String isServidorProxySenha)
        {
            // DadosProxy fields are static, so these settings apply to the whole process and
            // outlive this instance; nothing changes when 쎦.쎦.썝() returns true.
            if (!global::쎦.쎦.썝())
            {
                Internet.DadosProxy.ibUtilizaProxy = true;
                Internet.DadosProxy.iiPorta = iiServidorPorta;
                Internet.DadosProxy.isEndereco = isServidorProxyEndereco;
                Internet.DadosProxy.isUsuario = isServidorProxyUser;
                Internet.DadosProxy.isSenha = isServidorProxySenha;
            }
        }
        #endregion

    }
}
