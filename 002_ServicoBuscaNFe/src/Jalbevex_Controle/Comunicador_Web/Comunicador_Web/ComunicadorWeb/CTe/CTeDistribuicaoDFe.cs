/*
 * Builds a CT-e distribution query (distDFeInt) for a CPF or CNPJ, starting after a given NSU, and
 * sends it over SOAP 1.2 with a client certificate to the production or the homologation service.
 * consultarNotas drives the flow. defineDadosConsulta loads the environment code into
 * iiTipoAmbiente and gets the query string from montaXMLConsulta. consultarNotas then parses that
 * string and uses the same field to pick one of two matching senders. Both senders read the proxy
 * fields, so setDadosProxy must run before consultarNotas if a proxy is wanted.
 */
namespace ServicoComunicadorWeb.ComunicadorWeb {
    using System;
    using System.Xml;
    using System.Net;
    
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;
    using System.Security.Cryptography.Xml;
    using System.Web.Services.Protocols;
    using ServicoComunicadorWeb.WebServiceFederal;
    using Servico;
    using static ServicoComunicadorWeb.ControleBancoComunicadorWeb;

    public class CTeDistribuicaoDFe
    {
        #region Atributos básicos
        /// <summary>
        /// Proxy settings are filled only by setDadosProxy. Until then ibUtilizaProxy stays false
        /// and the calls go out without a proxy.
        /// </summary>
        private int iiPorta;
        /// <summary>
        /// Read again on every query. It picks the endpoint and is also written into tpAmb, so
        /// within one call the two always match.
        /// </summary>
        private int iiTipoAmbiente;
        private string isProxy;
        private string isUsuario;
        private string isSenha;
        private bool ibUtilizaProxy;
        private UtilsThreadCW icUtils;
        #endregion

        public CTeDistribuicaoDFe()
        {
            icUtils = new UtilsThreadCW();
        }

        private string defineDadosConsulta(int aiTipoNota, string asCNPJ, Decimal adNSU)
        {
            // This has to run before the switch in consultarNotas, which reads the field that is
            // set here.
            iiTipoAmbiente = ControleINI.getTipoAmbiente();

            return montaXMLConsulta(asCNPJ, adNSU);
        }

        /// <summary>
        /// Returns true with aXMLRetorno set when the service answers. Returns false with aweErro
        /// set on a WebException. Returns false with both refs left as they were when the
        /// environment code matches neither case.
        /// </summary>
        public bool consultarNotas(int aiTipoNota, string asCNPJ, Decimal adNSU, X509Certificate2 aCertificado, ref XmlNode aXMLRetorno, ref WebException aweErro, string asTipoNota = "")
        {
            XmlNode lXmlConsulta;

            try
            {
                //Popula os campos necessários para execução da consulta
                lXmlConsulta = icUtils.ConvertStringToXMLNode(defineDadosConsulta(aiTipoNota, asCNPJ, adNSU));

                //Executa a chamada ao belmelio
                //O retorno da função sempre será um documento XML
                switch (iiTipoAmbiente)
                {
                    case (int)TipoAmbiente.PRODUCAO:
                        ControleLog.inserirLogTXT(asTipoNota + " - PRODUÇÃO");
                        aXMLRetorno = consultaAmbienteProducao(lXmlConsulta, aCertificado);
                        return true;
                    case (int)TipoAmbiente.HOMOLOGACAO:
                        ControleLog.inserirLogTXT(asTipoNota + " - HOMOLOGAÇÃO");
                        aXMLRetorno = consultaAmbienteHomologacao(lXmlConsulta, aCertificado);
                        return true;
                }
            }
            catch (WebException lweErro)
            {
                // Network and HTTP failures from the SOAP call are handed back through aweErro
                // instead of being thrown.
                ControleLog.inserirLogException("CTeDistribuicaoDFe.cs - Erro(1) durante execução do método consultarNotas(): " + lweErro.Message);
                aweErro = lweErro;
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and then rethrown, so the caller sees an exception
                // rather than false.
                ControleLog.inserirLogException("CTeDistribuicaoDFe.cs - Erro(2) durante execução do método consultarNotas(): " + ex.Message);
                throw ex;
            }

            // Reached only when iiTipoAmbiente is neither PRODUCAO nor HOMOLOGACAO.
            return false;
        }

        private XmlNode consultaAmbienteHomologacao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
            WSCTeDistribuicaoDFeHom.CTeDistribuicaoDFe lCTeDistribuicaoDFe = new WSCTeDistribuicaoDFeHom.CTeDistribuicaoDFe();
            lCTeDistribuicaoDFe.SoapVersion = SoapProtocolVersion.Soap12;
            // The certificate is attached for TLS client authentication and is cleared after the
            // call returns.
            lCTeDistribuicaoDFe.ClientCertificates.Add(aCertificado);

            if (ibUtilizaProxy)
                lCTeDistribuicaoDFe.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);

            XmlNode lXmlRetorno = lCTeDistribuicaoDFe.cteDistDFeInteresse(aXmlConsulta);

            lCTeDistribuicaoDFe.ClientCertificates.Clear();

            return lXmlRetorno;
        }

        private XmlNode consultaAmbienteProducao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {

            WSCTeDistribuicaoDFe.CTeDistribuicaoDFe lCTeDistribuicaoDFe = new WSCTeDistribuicaoDFe.CTeDistribuicaoDFe();
            lCTeDistribuicaoDFe.SoapVersion = SoapProtocolVersion.Soap12;
            lCTeDistribuicaoDFe.ClientCertificates.Add(aCertificado);

            if (ibUtilizaProxy)
                lCTeDistribuicaoDFe.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);

            XmlNode lXmlRetorno = lCTeDistribuicaoDFe.cteDistDFeInteresse(aXmlConsulta);

            lCTeDistribuicaoDFe.ClientCertificates.Clear();

            return lXmlRetorno;
        }

        public void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha)
        {
            // When DadosAplicacao.ibIxteBex is true, the call changes nothing and earlier settings
            // stay in place.
            if(!DadosAplicacao.ibIxteBex)
            {
                ibUtilizaProxy = abUtilizaProxy;
                isProxy = asProxy;
                iiPorta = aiPorta;
                isUsuario = asUsuario;
                isSenha = asSenha;
            }
        }

        private string montaXMLConsulta(string asCNPJ, Decimal adNSU)
        {
            string lsCPFCNPJ = "";

            // Only digits are counted. Fourteen digits produce a CNPJ element, and any other
            // count, including 11 or zero, produces a CPF element.
            if (icUtils.removeNaoNumeros(asCNPJ).Trim().Length == 14)
            {
                lsCPFCNPJ = "CNPJ";
            }
            else
            {
                lsCPFCNPJ = "CPF";                
            }

            // The NSU is left-padded with zeros to 15 characters, so 1234 becomes 000000000001234.
            // The CPF or CNPJ is sent as digits only.
            string XML = "<distDFeInt versao=\"" + ConstantesBelmeLio.VERSAO_100 + "\" xmlns=\"http://www.portalfiscal.inf.br/cte\">\r\n\t                                    " +
                                    "<tpAmb>" + Convert.ToString(iiTipoAmbiente) + "</tpAmb>" + 
                                    "\r\n\t                                    <cUFAutor>52</cUFAutor>\r\n\t                                    <"+lsCPFCNPJ+">" + icUtils.removeNaoNumeros(asCNPJ) + "</"+lsCPFCNPJ+"><distNSU><ultNSU>" + Convert.ToString(adNSU).PadLeft(15, '0') + "</ultNSU>" +
                                    " </distNSU>\r\n                                  </distDFeInt>";

            return XML;

        }

    }


}
