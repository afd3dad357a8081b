/*
 * Downloads NFC-e documents from a distribution service using the certificate passed as
 * aCertificadoContador, always in production. consultarNotas builds a distNFCeSC request from the
 * registration number and the last NSU, parses it, forces TLS 1.2 and sends it through a
 * NfceDistribuicaoContabil SOAP 1.2 client. That client takes the proxy settings stored by
 * setDadosProxy. A WebException yields false with the exception in aweErro; other exceptions are
 * logged and rethrown.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.ServiceModel;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.WSNFCeDownloadContab;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class NFCeDownloadContab
    {
        int iiPorta;
        string isProxy;
        string isUsuario;
        string isSenha;
        /// <summary>
        /// The proxy fields are set only by setDadosProxy; while ibUtilizaProxy is false, no proxy
        /// is assigned to the client.
        /// </summary>
        bool ibUtilizaProxy;
        UtilsThreadCW icUtils;

        public NFCeDownloadContab()
        {
            icUtils = new UtilsThreadCW();
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais que o contribuinte tenha realizado operação de compra, para efetuar a completa importção das notas fiscais.
        /// </summary>
        public Boolean consultarNotas(string asCNPJouCPF, decimal adUltNuNSU, X509Certificate2 aCertificadoContador, ref XmlNode aXMLRetorno, ref WebException aweErro, string asTipoNota = "")
        {
            try
            {

                XmlNode lXMLConsultaLocal = icUtils.ConvertStringToXMLNode(montaXMLConsulta(asCNPJouCPF, adUltNuNSU));
                // Here TLS 1.2 is chosen without looking at the certificate. The setting is
                // process-wide through ServicePointManager.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                // The log always says production because this class only has the production
                // client.
                ControleLog.inserirLogTXT(asTipoNota + " - PRODUÇÃO");
                // aXMLRetorno is assigned only when the service returns; on a WebException it
                // keeps whatever the caller passed in.
                aXMLRetorno = consultaAmbienteProducao(lXMLConsultaLocal, aCertificadoContador);
                return true;

            }
            catch (WebException e)
            {
                ControleLog.inserirLogException("NFCeDownloadContab.cs - Erro(1) durante execução do método consultarNotas(): " + e.Message);
                aweErro = e;
                return false;
            }
            catch (Exception e)
            {
                ControleLog.inserirLogException("NFCeDownloadContab.cs - Erro(2) durante execução do método consultarNotas(): " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em produção.
        /// </summary>
        private XmlNode consultaAmbienteProducao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
            // A new client is built per call. Its certificate collection is cleared only after a
            // successful response.
            NfceDistribuicaoContabil lmNfceDownloadContab = new NfceDistribuicaoContabil();

            lmNfceDownloadContab.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            lmNfceDownloadContab.ClientCertificates.Add(aCertificado);
            if (ibUtilizaProxy == true)
            {
                lmNfceDownloadContab.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
            }

            XmlNode lXMLRetorno = lmNfceDownloadContab.NfceDownloadContab(aXmlConsulta);
            lmNfceDownloadContab.ClientCertificates.Clear();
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
            // An expired license leaves the proxy fields unchanged.
            if (Aplicacao.licencaExpirada() == true) return;

            ibUtilizaProxy = abUtilizaProxy;
            isProxy = asProxy;
            iiPorta = aiPorta;
            isUsuario = asUsuario;
            isSenha = asSenha;
        }

        /// <summary>
        /// The registration is tagged CNPJ when it has 14 characters after getInscricaoSemMascara
        /// and Trim, and CPF otherwise. tpAmb, cUF, indXML and indAtor are fixed, so every request
        /// has the same header values.
        /// </summary>
        private string montaXMLConsulta(string asCNPJouCPF, decimal adUltNuNSU)
        {
            string lsCNPJouCPF = icUtils.getInscricaoSemMascara(asCNPJouCPF).Trim();
            string lsTipo = lsCNPJouCPF.Length == 14 ? "CNPJ" : "CPF";

            // ultNuNSU goes through Convert.ToString with no padding, so 1234 is sent as 1234,
            // unlike the 15-digit ultNSU in the distDFeInt builders.
            return "<distNFCeSC versao=\"1.00\" xmlns=\"http://www.satnfce.sef.sc.gov.br/ws/distribuicao-v1\">" +
                                        "<tpAmb>" + Convert.ToString(1) + "</tpAmb>" +
                                        "<verAplic>1.00</verAplic>" +
                                        "<cUF>" + Convert.ToString(42) + "</cUF>" +
                                        "<" + lsTipo + ">" + lsCNPJouCPF + "</" + lsTipo + ">" +
                                        "<solRel>" +
                                        "<indXML>" + Convert.ToString(1) + "</indXML>" +
                                        "<indAtor>" + Convert.ToString(1) +"</indAtor>" +
                                        "<ultNuNSU>" + Convert.ToString(adUltNuNSU) + "</ultNuNSU>" +
                                        "</solRel></distNFCeSC>";
        }
    }
}
