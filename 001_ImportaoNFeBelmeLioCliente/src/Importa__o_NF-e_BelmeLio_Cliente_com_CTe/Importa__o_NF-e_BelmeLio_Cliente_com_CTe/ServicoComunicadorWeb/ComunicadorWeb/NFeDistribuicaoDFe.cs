/*
 * Queries the NF-e distribution service, under the nfe namespace, for documents addressed to a
 * taxpayer after the last NSU. consultarNotas gets the distDFeInt request from
 * defineDadosConsulta, which also loads the environment code from ControleINI. It parses the
 * request, chooses TLS 1.1 or 1.2 from the certificate and dispatches on that code to the
 * production or homologation client. Each is a SOAP 1.2 client carrying the certificate and, when
 * enabled, the proxy from setDadosProxy. A WebException gives false with the exception in aweErro;
 * any other exception is logged and rethrown.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.ServiceModel;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.WSNFeDistribuicaoDFeHom;
using ServicoComunicadorWeb.WSNFeDistribuicaoDFe;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class NFeDistribuicaoDFe
    {
        int iiPorta;
        /// <summary>
        /// Holds 1 for production or 2 for homologation. It is written into tpAmb and also used for
        /// routing, so the two always match.
        /// </summary>
        int iiTipoAmbiente;
        string isProxy;
        string isUsuario;
        string isSenha;
        /// <summary>
        /// These are filled by setDadosProxy; with ibUtilizaProxy at its default false, the clients
        /// are created without a proxy.
        /// </summary>
        bool ibUtilizaProxy;
        UtilsThreadCW icUtils;

        public NFeDistribuicaoDFe()
        {
            icUtils = new UtilsThreadCW();
        }


        /// <summary>
        /// Loads the environment code before building the request, because montaXMLConsulta reads
        /// iiTipoAmbiente.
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

                // This runs before the switch because it is what sets iiTipoAmbiente for this
                // call.
                XmlNode lXMLConsultaLocal = icUtils.ConvertStringToXMLNode(defineDadosConsulta(aiTipoNota, asCNPJ, adNSU));

                // The protocol goes into the process-wide ServicePointManager. It is TLS 1.1 when
                // isCertificadoA3 reports true for the certificate's subject and validity dates,
                // and TLS 1.2 otherwise.
                if (icUtils.isCertificadoA3(aCertificado.Subject, aCertificado.NotBefore, aCertificado.NotAfter) == true)
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11;
                }
                else
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                // Values other than 1 or 2 fall through to return false, leaving aXMLRetorno and
                // aweErro as the caller passed them.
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
                // The WebException is logged and returned through aweErro rather than thrown.
                ControleLog.inserirLogException("NFeDistribuicaoDFe.cs - Erro(1) durante execução do método consultarNotas(): " + e.Message);
                aweErro = e;
                return false;
            }
            catch (Exception e)
            {
                // Non-network failures, such as a request string that fails to parse, are logged
                // and rethrown.
                ControleLog.inserirLogException("NFeDistribuicaoDFe.cs - Erro(2) durante execução do método consultarNotas(): " + e.Message);
                throw e;
            }

            return false;
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em homologação.
        /// </summary>
        private XmlNode consultaAmbienteHomologacao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
        	// A fresh homologation client is built on each call, with SOAP 1.2 and the caller's
        	// certificate.
        	ServicoComunicadorWeb.WSNFeDistribuicaoDFeHom.NFeDistribuicaoDFe lmNFeDistribuicaoDFeHom = new ServicoComunicadorWeb.WSNFeDistribuicaoDFeHom.NFeDistribuicaoDFe();

            lmNFeDistribuicaoDFeHom.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            lmNFeDistribuicaoDFeHom.ClientCertificates.Add(aCertificado);
            if (ibUtilizaProxy == true)
            {
                lmNFeDistribuicaoDFeHom.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
            }

            // nfeDistDFeInteresse blocks until the service replies or throws; the certificate is
            // cleared only on the success path.
            XmlNode lXMLRetorno = lmNFeDistribuicaoDFeHom.nfeDistDFeInteresse(aXmlConsulta);
            lmNFeDistribuicaoDFeHom.ClientCertificates.Clear();
            return lXMLRetorno;
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em produção.
        /// </summary>
        private XmlNode consultaAmbienteProducao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
        	ServicoComunicadorWeb.WSNFeDistribuicaoDFe.NFeDistribuicaoDFe lmNFeDistribuicaoDFe = new ServicoComunicadorWeb.WSNFeDistribuicaoDFe.NFeDistribuicaoDFe();

            lmNFeDistribuicaoDFe.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            lmNFeDistribuicaoDFe.ClientCertificates.Add(aCertificado);
            if (ibUtilizaProxy == true)
            {
                lmNFeDistribuicaoDFe.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
            }

            // The reply node is returned unchanged to consultarNotas, which places it in
            // aXMLRetorno.
            XmlNode lXMLRetorno = lmNFeDistribuicaoDFe.nfeDistDFeInteresse(aXmlConsulta);
            lmNFeDistribuicaoDFe.ClientCertificates.Clear();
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
            // An expired license makes this a no-op, so the earlier proxy values, or the defaults,
            // stay in effect.
            if (Aplicacao.licencaExpirada() == true) return;

            ibUtilizaProxy = abUtilizaProxy;
            isProxy = asProxy;
            iiPorta = aiPorta;
            isUsuario = asUsuario;
            isSenha = asSenha;
        }

        /// <summary>
        /// A value of 14 characters after getInscricaoSemMascara and Trim is tagged CNPJ; anything
        /// else, such as 11 digits, is tagged CPF. The NSU is zero-padded to 15 characters, so 57
        /// becomes 000000000000057. The version comes from VERSAO_101, and cUFAutor is fixed.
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

            // The indentation and CRLFs in the literal are sent as part of the request.
            return "<distDFeInt versao=\"" + WebServiceFederal.ConstantesBelmeLio.VERSAO_101 + "\" xmlns=\"http://www.portalfiscal.inf.br/nfe\">\r\n" +
                                        "	                                    <tpAmb>" + Convert.ToString(iiTipoAmbiente) + "</tpAmb>\r\n" +
                                        "	                                    <cUFAutor>29</cUFAutor>\r\n" +
                                        "	                                    <" + lsTipo + ">" + lsCNPJLocal + "</" + lsTipo + ">" +
                                        "<distNSU><ultNSU>" + Convert.ToString(adNSU).PadLeft(15,'0') + "</ultNSU>\r\n" +
                                        "	                                    </distNSU>\r\n" +
                                        "                                     </distDFeInt>";
        }

    }
}
