/*
 * Sends a signed manifestation event for one received NF-e to the event reception service.
 * manifestarNotas loads the environment code and builds an envEvento request from the catalog
 * record and the registration. It parses and signs the evento with the certificate, re-parses the
 * signed text, selects TLS from the certificate and posts it to the production or homologation
 * NFeRecepcaoEvento4 client. The record's status fields decide which event type is sent. Only
 * WebException is caught, giving false with the exception in aweErro; other exceptions propagate
 * without being logged here. setDadosProxy must run before the call for a proxy to be used.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using s = System.Security.Cryptography.Xml;
using System.Xml;
using System.ServiceModel;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.WSRecepcaoEvento;
using ServicoComunicadorWeb.WSRecepcaoEventoHom;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class RecepcaoEvento
    {
        int iiPorta;
        /// <summary>
        /// Holds 1 for production or 2 for homologation; it is written into tpAmb and also selects
        /// the client.
        /// </summary>
        int iiTipoAmbiente;
        string isProxy;
        string isUsuario;
        string isSenha;
        string isEmailRetorno;
        /// <summary>
        /// Only setDadosProxy assigns the proxy fields; while ibUtilizaProxy is false, neither
        /// client gets a proxy.
        /// </summary>
        bool ibUtilizaProxy;
        UtilsThreadCW icUtils;

        public RecepcaoEvento()
        {
            icUtils = new UtilsThreadCW();
        }

        public bool manifestarNotas(DadosGEConsultaWebServiceBelmeLioCatalogo alNotaCatalogo, X509Certificate2 aCertificado, ref XmlNode aXMLRetorno, ref WebException aweErro, string asInscricaoConsulta)
        {

            try
            {

                // This is loaded first because montaEventoConsulta writes it into tpAmb and the
                // switch below routes on it.
                iiTipoAmbiente = ControleINI.getTipoAmbiente();

                // The unsigned text is parsed into an XmlDocument because signing works on the
                // DOM.
                XmlDocument lXMLdoc = icUtils.ConvertStringToXMLDocument(montaEventoConsulta(alNotaCatalogo, asInscricaoConsulta), false);

                // Signing inserts a Signature element into the document and returns the whole
                // document as a string.
                string lsXML = assinaXMLLoteEvento(lXMLdoc, aCertificado);

                // The signed text is parsed again; since an XmlDocument is an XmlNode, it can go
                // straight to the SOAP client.
                XmlNode lXMLConsultaLocal = icUtils.ConvertStringToXMLDocument(lsXML, false);

                // TLS 1.1 is used when isCertificadoA3 reports true, otherwise TLS 1.2. The value
                // is process-wide through ServicePointManager.
                if (icUtils.isCertificadoA3(aCertificado.Subject, aCertificado.NotBefore, aCertificado.NotAfter) == true)
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11;
                }
                else
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                // Any code other than 1 or 2 ends in return false without calling a service or
                // setting aweErro.
                switch (iiTipoAmbiente)
                {
                    case 1:
                        aXMLRetorno = consultaAmbienteProducao(lXMLConsultaLocal, aCertificado);
                        return true;
                    case 2:
                        aXMLRetorno = consultaAmbienteHomologacao(lXMLConsultaLocal, aCertificado);
                        return true;
                }
            }
            catch (WebException e)
            {
                // Only network failures are logged and reported; parsing or signing errors leave
                // the method as exceptions.
                ControleLog.inserirLogException("Erro durante execução do método manifestarNotas(): " + e.Message);
                aweErro = e;
                return false;
            }

            return false;
        }

        /// <summary>
        /// Chooses the offset digit, the registration tag and the event code, then concatenates
        /// envEvento. The registration is used as passed, with no mask removal or trimming.
        /// </summary>
        private string montaEventoConsulta(DadosGEConsultaWebServiceBelmeLioCatalogo alNotaCatalogo, string asInscricaoConsulta)
        {
            int liUF;

            // Between two fixed dates in the code the digit is 2, and at any other time 3. It
            // later forms the dhEvento suffix, so 3 gives -03:00. The test uses the local clock.
            if ((DateTime.Now > Convert.ToDateTime("2018-11-04")) && (DateTime.Now < Convert.ToDateTime("2019-02-18")))
            {
                liUF = 2;
            }
            else
            {
                liUF = 3;
            }

            int liCodigoEvento;
            string lsDescEvento;
            string lsTipoInscrição;


            // Exactly 11 characters means CPF, and any other length means CNPJ. This is the
            // reverse of the distribution builders, which test for 14.
            if (asInscricaoConsulta.Length == 11)
            {
                lsTipoInscrição = "CPF";
            }
            else
            {
                lsTipoInscrição = "CNPJ";
            }

            // Event 210200 is chosen when cstatManifesto is 596 and situacaoManifestacao is -2, or
            // whenever situacaoManifestacao is -9 whatever the status. Every other record gets
            // 210210.
            if ((alNotaCatalogo.cstatManifesto == 596 && alNotaCatalogo.situacaoManifestacao == -2) || (alNotaCatalogo.situacaoManifestacao == -9))//Manifestação
            {
                liCodigoEvento = 210200;
                lsDescEvento = WebServiceFederal.ConstantesBelmeLio.EVENTO_DESC_CONFIRMACAO_DA_OPERACAO;
            }
            else
            {
                liCodigoEvento = 210210; //Ciência da operação
                lsDescEvento = WebServiceFederal.ConstantesBelmeLio.EVENTO_DESC_CIENCIA_DA_EMISSAO;
            }

            // The Id is ID, then the event code, then the key, then 01; for event 210210 it begins
            // ID210210. idLote and nSeqEvento are fixed at 1. The time in dhEvento gets a suffix
            // of -0 plus the offset digit plus :00, so 14:05:09 with digit 3 becomes
            // 14:05:09-03:00.
            return "<envEvento versao= \"" + WebServiceFederal.ConstantesBelmeLio.VERSAO_100 + "\" xmlns=\"http://www.portalfiscal.inf.br/nfe\">\r\n" +
                        " 		                            <idLote>1</idLote>\r\n" +
                                        "                                    <evento versao= \"" + WebServiceFederal.ConstantesBelmeLio.VERSAO_100 + "\">\r\n" +
                                        "                                        <infEvento Id= \"ID" + Convert.ToString(liCodigoEvento) + alNotaCatalogo.chaveNota + "01\">\r\n" +
                                        "                                            <cOrgao>91</cOrgao>\r\n" +
                                        "                                            <tpAmb>" + Convert.ToString(iiTipoAmbiente) + "</tpAmb>\r\n" +
                                        "                                            <" + lsTipoInscrição + ">" + asInscricaoConsulta + "</" + lsTipoInscrição + ">\r\n" +
                                        "                                            <chNFe>" + alNotaCatalogo.chaveNota + "</chNFe>\r\n" +
                                        "                                            <dhEvento>" + System.DateTime.Now.ToString("yyyy-MM-dd") + "T" + System.DateTime.Now.ToString("HH:mm:ss") + "-0" + Convert.ToString(liUF) + ":00</dhEvento>\r\n" +
                                        "                                            <tpEvento>" + Convert.ToString(liCodigoEvento) + "</tpEvento>\r\n" +
                                        "                                            <nSeqEvento>1</nSeqEvento>\r\n" +
                                        "                                            <verEvento>" + WebServiceFederal.ConstantesBelmeLio.VERSAO_100 + "</verEvento>\r\n" +
                                        "                                            <detEvento versao=\"" + WebServiceFederal.ConstantesBelmeLio.VERSAO_100 + "\">\r\n" +
                                        "                                               <descEvento>" + lsDescEvento + "</descEvento> \r\n" +
                                        "                                            </detEvento>\r\n" +
                                        "                                        </infEvento>\r\n" +
                                        "                                    </evento>\r\n" +
                                        "                                </envEvento>";

        }

        /// <summary>
        /// The reference URI is the Id of the first element whose tag name equals
        /// TAG_RETORNO_ENVIO_EVENTO_INFORMACOES. If no such element exists, the indexer returns
        /// null and the attribute lookup throws. The signature covers that element through
        /// enveloped and C14N transforms and carries the certificate in X509Data.
        /// </summary>
        private string assinaXMLLoteEvento(XmlDocument asXML, X509Certificate2 aCertificado)
        {
            XmlElement el = asXML.DocumentElement;

            String URI = el.GetElementsByTagName(WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_ENVIO_EVENTO_INFORMACOES)[0].Attributes.GetNamedItem("Id").InnerText;

            // The signing key is the certificate's private key, so the certificate passed in must
            // carry one.
            s.SignedXml signedXml = new s.SignedXml(el) { SigningKey = aCertificado.PrivateKey };

            s.Reference reference = new s.Reference("#" + URI);
            reference.AddTransform(new s.XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new s.XmlDsigC14NTransform());
            signedXml.AddReference(reference);

            s.KeyInfo keyInfo = new s.KeyInfo();
            keyInfo.AddClause(new s.KeyInfoX509Data(aCertificado));
            signedXml.KeyInfo = keyInfo;

            // The signature is computed before any Signature element exists in the document.
            signedXml.ComputeSignature();

            // The Signature element is assembled by hand from the parts of signedXml: SignedInfo,
            // then the base64 SignatureValue, then KeyInfo, with each part imported into this
            // document.
            XmlElement xmlDigitalSignature = asXML.CreateElement("Signature", "http://www.w3.org/2000/09/xmldsig#");
            XmlElement lxmlSignedInfo = signedXml.SignedInfo.GetXml();
            XmlElement lxmlKeyInfo = signedXml.KeyInfo.GetXml();
            XmlElement xmlSigValue = asXML.CreateElement("SignatureValue", xmlDigitalSignature.NamespaceURI);
            string sigValue = Convert.ToBase64String(signedXml.Signature.SignatureValue);
            XmlText xt = asXML.CreateTextNode(sigValue);
            xmlSigValue.AppendChild(xt);

            xmlDigitalSignature.AppendChild(asXML.ImportNode(lxmlSignedInfo, true));
            xmlDigitalSignature.AppendChild(xmlSigValue);
            xmlDigitalSignature.AppendChild(asXML.ImportNode(lxmlKeyInfo, true));

            // The element is appended to the first evento element, and the returned InnerXml
            // includes it.
            asXML.GetElementsByTagName("evento")[0].AppendChild(xmlDigitalSignature);
            return asXML.InnerXml;
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em homologação.
        /// </summary>
        private XmlNode consultaAmbienteHomologacao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
        	// A new homologation client is built per call with SOAP 1.2 and the caller's
        	// certificate.
        	ServicoComunicadorWeb.WSRecepcaoEventoHom.NFeRecepcaoEvento4 lmNFeRecepcaoEventoHom = new ServicoComunicadorWeb.WSRecepcaoEventoHom.NFeRecepcaoEvento4();

            lmNFeRecepcaoEventoHom.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            lmNFeRecepcaoEventoHom.ClientCertificates.Add(aCertificado);
            if (ibUtilizaProxy == true)
            {
                lmNFeRecepcaoEventoHom.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
            }

            // The service call is synchronous; the certificate is cleared only if it returns
            // normally.
            XmlNode lXMLRetorno = lmNFeRecepcaoEventoHom.nfeRecepcaoEventoNF(aXmlConsulta);
            lmNFeRecepcaoEventoHom.ClientCertificates.Clear();
            return lXMLRetorno;
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em produção.
        /// </summary>
        private XmlNode consultaAmbienteProducao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
        	ServicoComunicadorWeb.WSRecepcaoEvento.NFeRecepcaoEvento4 lmNFeRecepcaoEvento = new ServicoComunicadorWeb.WSRecepcaoEvento.NFeRecepcaoEvento4();

            lmNFeRecepcaoEvento.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            lmNFeRecepcaoEvento.ClientCertificates.Add(aCertificado);
            if (ibUtilizaProxy == true)
            {
                lmNFeRecepcaoEvento.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
            }

            // A WebException thrown here is caught in manifestarNotas and reported through
            // aweErro.
            XmlNode lXMLRetorno = lmNFeRecepcaoEvento.nfeRecepcaoEventoNF(aXmlConsulta);
            lmNFeRecepcaoEvento.ClientCertificates.Clear();
            return lXMLRetorno;
        }


        /// <summary>
        /// Método responsável por configurar os dados de proxy
        /// </summary>
        public void setDadosProxy(Boolean abUtilizaProxy,
                                    string asProxy,
                                    int aiPorta,
                                    string asUsuario,
                                    string asSenha,
                                    string asEmailRetorno)
        {
            // With an expired license all six fields, including isEmailRetorno, keep their
            // previous values.
            if (Aplicacao.licencaExpirada() == true) return;

            ibUtilizaProxy = abUtilizaProxy;
            isProxy = asProxy;
            iiPorta = aiPorta;
            isUsuario = asUsuario;
            isSenha = asSenha;
            isEmailRetorno = asEmailRetorno;
        }

    }
}
