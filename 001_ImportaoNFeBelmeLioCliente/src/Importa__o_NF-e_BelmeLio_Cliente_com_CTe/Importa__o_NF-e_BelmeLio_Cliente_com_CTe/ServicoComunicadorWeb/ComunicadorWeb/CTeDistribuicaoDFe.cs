/*
 * Queries a CT-e distribution service for the documents a taxpayer may receive after a given NSU.
 * consultarNotas asks defineDadosConsulta for the request text, which also loads the environment
 * code from ControleINI. It parses that text, picks the TLS version from the certificate, and
 * sends the request through the production or homologation SOAP client chosen by that code. Both
 * client methods read the proxy fields, so setDadosProxy must run before consultarNotas for its
 * values to apply. A WebException comes back as false with the exception in aweErro; any other
 * exception is logged and rethrown.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.ServiceModel;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.WSCTeDistribuicaoDFe;
using ServicoComunicadorWeb.WSCTeDistribuicaoDFeHom;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class CTeDistribuicaoDFe
    {

        int iiPorta;
        /// <summary>
        /// Environment code: 1 routes to production and 2 to homologation. The same number is
        /// written into tpAmb, so the request and the endpoint agree.
        /// </summary>
        int iiTipoAmbiente;
        string isProxy;
        string isUsuario;
        string isSenha;
        /// <summary>
        /// Only setDadosProxy fills the proxy fields. While ibUtilizaProxy keeps its default false,
        /// neither client gets a proxy.
        /// </summary>
        bool ibUtilizaProxy;
        UtilsThreadCW icUtils;

        public CTeDistribuicaoDFe()
        {
            icUtils = new UtilsThreadCW();
        }


        /// <summary>
        /// Reloads iiTipoAmbiente before building the XML. The order matters because
        /// montaXMLConsulta writes that field into tpAmb and consultarNotas later switches on it.
        /// </summary>
        private string defineDadosConsulta(int aiTipoNota, string asCNPJ, decimal adNSU)
        {
            iiTipoAmbiente = ControleINI.getTipoAmbiente();
            return montaXMLConsulta(asCNPJ, adNSU);
        }


        /// <summary>
        /// Método responsável por consultar notas fiscais que o contribuinte tenha realizado operação de compra, para efetuar a completa importção das notas fiscais.
        /// </summary>
        public Boolean consultarNotas(int aiTipoNota, string asCNPJ, decimal adNSU, X509Certificate2 aCertificado, ref XmlNode aXMLRetorno, ref WebException aweErro, string asTipoNota = "")
        {
            try
            {
                // Building the request is also what sets iiTipoAmbiente for this call, so this
                // must stay ahead of the switch.
                XmlNode lXMLConsultaLocal = icUtils.ConvertStringToXMLNode(defineDadosConsulta(aiTipoNota, asCNPJ, adNSU));

                // ServicePointManager.SecurityProtocol is process-wide, so the choice also covers
                // later HTTPS connections in the process. TLS 1.1 is used when isCertificadoA3
                // reports true for the subject and validity dates, TLS 1.2 otherwise.
                if (icUtils.isCertificadoA3(aCertificado.Subject, aCertificado.NotBefore, aCertificado.NotAfter) == true)
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11;
                }
                else
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                // Any code other than 1 or 2 skips both services and reaches the final return
                // false, with aXMLRetorno and aweErro left untouched.
                switch (iiTipoAmbiente)
                {
                    case 1:
                        ControleLog.inserirLogTXT(asTipoNota + " - PRODUÇÃO");
                        aXMLRetorno = consultaAmbienteProducao(lXMLConsultaLocal, aCertificado);
                        return true;
                    case 2:
                        ControleLog.inserirLogTXT(asTipoNota + " - HOMOLOGAÇÃO");
                        aXMLRetorno = consultaAmbienteHomologacao(lXMLConsultaLocal, aCertificado);
                        return true;
                }

            }
            catch (WebException e)
            {
                // Network failures do not propagate. They are logged and handed back through
                // aweErro with a false result.
                ControleLog.inserirLogException("CTeDistribuicaoDFe.cs - Erro(1) durante execução do método consultarNotas(): " + e.Message);
                aweErro = e;
                return false;
            }
            catch (Exception e)
            {
                // Every non-network exception, including a failure to build or parse the request,
                // is logged and then rethrown.
                ControleLog.inserirLogException("CTeDistribuicaoDFe.cs - Erro(2) durante execução do método consultarNotas(): " + e.Message);
                throw e;
            }

            return false;
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em homologação.
        /// </summary>
        private XmlNode consultaAmbienteHomologacao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
        	// A new client is created on each call, so certificates and proxy settings do not
        	// carry over between queries.
        	ServicoComunicadorWeb.WSCTeDistribuicaoDFeHom.CTeDistribuicaoDFe lmCTeDistribuicaoDFeHom = new ServicoComunicadorWeb.WSCTeDistribuicaoDFeHom.CTeDistribuicaoDFe();

            lmCTeDistribuicaoDFeHom.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            lmCTeDistribuicaoDFeHom.ClientCertificates.Add(aCertificado);
            if (ibUtilizaProxy == true)
            {
                lmCTeDistribuicaoDFeHom.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
            }

            // The call blocks until the service answers; a WebException thrown here lands in
            // consultarNotas' first catch.
            XmlNode lXMLRetorno = lmCTeDistribuicaoDFeHom.cteDistDFeInteresse(aXmlConsulta);
            lmCTeDistribuicaoDFeHom.ClientCertificates.Clear();
            return lXMLRetorno;
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em produção.
        /// </summary>
        private XmlNode consultaAmbienteProducao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
        	ServicoComunicadorWeb.WSCTeDistribuicaoDFe.CTeDistribuicaoDFe lmCTeDistribuicaoDFe = new ServicoComunicadorWeb.WSCTeDistribuicaoDFe.CTeDistribuicaoDFe();

            lmCTeDistribuicaoDFe.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            lmCTeDistribuicaoDFe.ClientCertificates.Add(aCertificado);
            if (ibUtilizaProxy == true)
            {
                lmCTeDistribuicaoDFe.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
            }

            XmlNode lXMLRetorno = lmCTeDistribuicaoDFe.cteDistDFeInteresse(aXmlConsulta);
            lmCTeDistribuicaoDFe.ClientCertificates.Clear();
            return lXMLRetorno;
        }


        /// <summary>
        /// Método responsável por configurar os dados de proxy
        /// </summary>
        public void setDadosProxy(Boolean abUtilizaProxy,
                                    string asProxy,
                                    int aiPorta,
                                    string asUsuario,
                                    string asSenha)
        {
            // With an expired license the method returns before assigning anything, so the earlier
            // proxy values, or the defaults, stay in effect.
            if (Aplicacao.licencaExpirada() == true) return;

            ibUtilizaProxy = abUtilizaProxy;
            isProxy = asProxy;
            iiPorta = aiPorta;
            isUsuario = asUsuario;
            isSenha = asSenha;
        }

        /// <summary>
        /// Builds the request by string concatenation. After getInscricaoSemMascara and Trim, a
        /// 14-character value is tagged CNPJ and any other length CPF. The NSU is left-padded with
        /// zeros to 15 characters, so 1234 becomes 000000000001234. cUFAutor is a fixed value.
        /// </summary>
        private string montaXMLConsulta(string asCNPJ, decimal adNSU)
        {
            string lsTipo = "";
            string lsCNPJLocal = icUtils.getInscricaoSemMascara(asCNPJ).Trim();

            if (lsCNPJLocal.Length == 14)
            {
                lsTipo = "CNPJ";
            }
            else
            {
                lsTipo = "CPF";
            }

            // The tabs and line breaks inside the literal become part of the request text.
            return "<distDFeInt versao=\"" + WebServiceFederal.ConstantesBelmeLio.VERSAO_100 + "\" xmlns=\"http://www.portalfiscal.inf.br/cte\">\r\n" +
                                        "	                                    <tpAmb>" + Convert.ToString(iiTipoAmbiente) + "</tpAmb>\r\n" +
                                        "	                                    <cUFAutor>52</cUFAutor>\r\n" +
                                        "	                                    <" + lsTipo + ">" + lsCNPJLocal + "</" + lsTipo + ">" +
                                        "<distNSU><ultNSU>" + Convert.ToString(adNSU).PadLeft(15, '0') + "</ultNSU> </distNSU>\r\n" +
                                        "                                  </distDFeInt>";

        }
    }
}
