/*
 * Sends a signed manifestation event for a single catalogued NF-e to the event reception service.
 * manifestarNotas reads the environment code, then montaEventoConsulta builds an envEvento string
 * for either confirmation of the operation or acknowledgement of issue. assinaXMLLoteEvento signs
 * the infEvento element with the certificate's private key and attaches the Signature under
 * evento. The signed text is parsed again and sent over SOAP 1.2 to the production or homologation
 * endpoint, using the proxy data that setDadosProxy stored beforehand.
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
    using Constantes.Enumerados;
    

    public class RecepcaoEvento
    {

        #region Atributos básicos
        /// <summary>
        /// Proxy data is set only through setDadosProxy. Its defaults leave the proxy switched off.
        /// </summary>
        private int iiPorta;
        /// <summary>
        /// Set at the start of every manifestarNotas call. It is written into tpAmb and also
        /// chooses the endpoint.
        /// </summary>
        private int iiTipoAmbiente;
        private string isProxy;
        private string isUsuario;
        private string isSenha;
        private string isEmailRetorno;
        private bool ibUtilizaProxy;
        private UtilsThreadCW icUtils;
        #endregion

        public RecepcaoEvento()
        {
            icUtils = new UtilsThreadCW();
        }


        /// <summary>
        /// Efetua a manifestação de um lista de NF-es
        /// </summary>
        /// <param name="alNotaCatalogo">Lista de notas que foram previamente selecionadas para fazer a manifestação</param>
        /// <param name="aCertificado">CertificadoSelecionado</param>
        /// <param name="aXMLRetorno">Retorno da comunicação</param>
        /// <param name="aweErro">Erro encontrado durante a comunicação do webservice</param>
        public bool manifestarNotas(BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo alNotaCatalogo, X509Certificate2 aCertificado, ref XmlNode aXMLRetorno, ref WebException aweErro, string asInscricaoConsulta)
        {
            XmlDocument lXmlConsulta;
            try
            {
                // Must come before montaEventoConsulta, which writes this value into tpAmb.
                iiTipoAmbiente = ControleINI.getTipoAmbiente();

                // The built string is parsed into a document so that it can be signed in place.
                lXmlConsulta = icUtils.ConvertStringToXMLDocument(montaEventoConsulta(alNotaCatalogo,asInscricaoConsulta));
                // The result here is the signed event XML as a string, not a web service reply.
                string lsWebServiceRetorno = assinaXMLLoteEvento(lXmlConsulta, aCertificado);

                // The signed text is parsed into a fresh document, which is what the SOAP client
                // receives.
                XmlDocument lXmlRetorno = icUtils.ConvertStringToXMLDocument(lsWebServiceRetorno);

                // An environment code outside both cases skips the call and ends with false.
                switch (iiTipoAmbiente)
                {
                    case (int)TipoAmbiente.PRODUCAO:
                        aXMLRetorno = consultaAmbienteProducao(lXmlRetorno, aCertificado);
                        return true;
                    case (int)TipoAmbiente.HOMOLOGACAO:
                        aXMLRetorno = consultaAmbienteHomologacao(lXmlRetorno, aCertificado);
                        return true;
                }
            }
            catch (WebException lweErro)
            {
                // Only a WebException is caught here. Signing or parsing errors propagate to the
                // caller.
                ControleLog.inserirLogException("Erro durante execução do método manifestarNotas(): " + lweErro.Message);
                aweErro = lweErro;
                return false;
            }

            // Reached when the environment code matches neither case.
            return false;
        }

        private string montaEventoConsulta(BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioCatalogo alNotaCatalogo, string asInscricaoConsulta)
        {
            Int32 liFusoHorario, liEvento;
            string lsDescricaoEvento, lsCPFCNPJ;

            // Picks the UTC offset written into dhEvento. Inside the fixed date window it is 2,
            // giving -02:00; at all other times it is 3, giving -03:00.
            bool lbVigenciaHorarioVerao = DateTime.Now > Convert.ToDateTime("2018-11-04") && DateTime.Now < Convert.ToDateTime("2019-02-18");

            if (lbVigenciaHorarioVerao)
            {
                liFusoHorario = 2;
            }
            else
            {
                liFusoHorario = 3;
            }

            // Only an exact length of 11 is tagged CPF, and anything else is tagged CNPJ. Unlike
            // the distribution queries, the value is used as given, without removing non-digits.
            if (asInscricaoConsulta.Length == 11)
                lsCPFCNPJ = "CPF";
            else
                lsCPFCNPJ = "CNPJ";
            

            //Definição de qual evento será utilizado. Ciência de emissão ou confirmação de operação
            //Há diferença nos códigos xEvento e tpEvento
            // Por isso possui duas variáveis liEvento e lsDescricaoEvento que serão apropriadas mais abaixo de acordo com os dados da nota
            if (alNotaCatalogo.cstatManifesto == Convert.ToInt32(Certificacao.ValoresValidosV.cstat596) && alNotaCatalogo.situacaoManifestacao == -2 || alNotaCatalogo.situacaoManifestacao == -9)
            {
                // Because && binds tighter than ||, confirmation is chosen when cstatManifesto
                // equals the cstat596 value and situacaoManifestacao is -2, or whenever
                // situacaoManifestacao is -9. Every other note gets acknowledgement of issue.
                liEvento = Convert.ToInt32(TipoEvento.Confirmacao_da_Operacao_210200);
                lsDescricaoEvento = ConstantesBelmeLio.EVENTO_DESC_CONFIRMACAO_DA_OPERACAO;
            }
            else
            {
                liEvento = Convert.ToInt32(TipoEvento.Ciencia_de_Emissao_210210);
                lsDescricaoEvento = ConstantesBelmeLio.EVENTO_DESC_CIENCIA_DA_EMISSAO;
            }

            // The Id is "ID" + event code + note key + "01". With event 210210 and key K it reads
            // ID210210K01. idLote and nSeqEvento are both fixed at 1. dhEvento joins the local
            // date and time with the chosen offset, for example -03:00.
            string XML = "<envEvento versao= \"" + ConstantesBelmeLio.VERSAO_100 + "\" xmlns=\"http://www.portalfiscal.inf.br/nfe\">\r\n " +
                                    "\t\t                            <idLote>1</idLote>\r\n" +
                                    "                                    <evento versao= \"" + ConstantesBelmeLio.VERSAO_100 + "\">\r\n" +
                                    "                                        <infEvento Id= \"ID" + Convert.ToString(liEvento) + alNotaCatalogo.chaveNota + "01\">\r\n" + 
                                    "                                            <cOrgao>91</cOrgao>\r\n" +
                                    "                                            <tpAmb>" + Convert.ToString(iiTipoAmbiente) + "</tpAmb>\r\n" +
                                    "                                            <" + lsCPFCNPJ + ">" + asInscricaoConsulta + "</"+ lsCPFCNPJ + ">\r\n" +
                                    "                                            <chNFe>" + alNotaCatalogo.chaveNota + "</chNFe>\r\n" +
                                    "                                            <dhEvento>" + DateTime.Now.ToString("yyyy-MM-dd") + "T" + DateTime.Now.ToString("HH:mm:ss") + "-0" + Convert.ToString(liFusoHorario) + ":00</dhEvento>\r\n" +
                                    "                                            <tpEvento>" + Convert.ToString(liEvento) + "</tpEvento>\r\n" +
                                    "                                            <nSeqEvento>1</nSeqEvento>\r\n" +
                                    "                                            <verEvento>" + ConstantesBelmeLio.VERSAO_100 + "</verEvento>\r\n" +
                                    "                                            <detEvento versao=\"" + ConstantesBelmeLio.VERSAO_100 + "\">\r\n" +
                                    "                                               <descEvento>" + lsDescricaoEvento + "</descEvento> \r\n" +
                                    "                                            </detEvento>\r\n" +
                                    "                                        </infEvento>\r\n" +
                                    "                                    </evento>\r\n" +
                                    "                                </envEvento>";
                                    
            return XML;
        }

        private string assinaXMLLoteEvento(XmlDocument asXML, X509Certificate2 aCertificado)
        {
            XmlDocument lXmlEventoEnvio;
            lXmlEventoEnvio = asXML;

            XmlElement lXmlElementEventoEnvio;
            lXmlElementEventoEnvio = lXmlEventoEnvio.DocumentElement;

            // Takes the Id attribute of the first element with the information tag. If no such
            // element exists, this line fails before any signing starts.
            String lsIdEventoEnvio = lXmlElementEventoEnvio.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_ENVIO_EVENTO_INFORMACOES)[0].Attributes.GetNamedItem("Id").InnerText;

            // The signature covers the whole document root. The Reference below narrows it to the
            // element whose Id matches.
            SignedXml lSignedXmlEventoEnvio = new SignedXml(lXmlElementEventoEnvio);
            lSignedXmlEventoEnvio.SigningKey = aCertificado.PrivateKey;

            // The leading "#" makes this a same-document reference to the infEvento Id read above.
            Reference lReferencieEventoEnvio = new Reference("#" + lsIdEventoEnvio);

            // The enveloped transform keeps the Signature element out of its own digest, and C14N
            // canonicalizes the referenced content before hashing.
            lReferencieEventoEnvio.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            lReferencieEventoEnvio.AddTransform(new XmlDsigC14NTransform());

            lSignedXmlEventoEnvio.AddReference(lReferencieEventoEnvio);

            /* adicionando a chave e certificdo que serao utilizados para assinar esse xml */
            KeyInfo lKeyInfo = new KeyInfo();
            // Embeds the certificate in KeyInfo so the receiver can check the signature without
            // any other key source.
            lKeyInfo.AddClause(new KeyInfoX509Data(aCertificado));

            lSignedXmlEventoEnvio.KeyInfo = lKeyInfo;

            // Computes the digest and the signature value. The Signature element is then built by
            // hand from its parts.
            lSignedXmlEventoEnvio.ComputeSignature();

            // Children are added as SignedInfo, SignatureValue and KeyInfo, the order required by
            // the XML-DSig schema.
            XmlElement lXmlAssinaturaDigitalEstadoEnvio = lXmlEventoEnvio.CreateElement("Signature", SignedXml.XmlDsigNamespaceUrl);
            XmlElement lXmlSignedXmlEventoEnvio = lSignedXmlEventoEnvio.SignedInfo.GetXml();
            XmlElement lXmlKeyInfoEventoEnvio = lSignedXmlEventoEnvio.KeyInfo.GetXml();

            XmlElement SignatureValue = lXmlEventoEnvio.CreateElement("SignatureValue", lXmlAssinaturaDigitalEstadoEnvio.NamespaceURI);
            // The raw signature bytes are stored as Base64 text.
            string lsB64SignatureValue = Convert.ToBase64String(lSignedXmlEventoEnvio.Signature.SignatureValue);
            XmlText lxmlSignatureValue = lXmlEventoEnvio.CreateTextNode(lsB64SignatureValue);
            SignatureValue.AppendChild((XmlNode)lxmlSignatureValue);

            // SignedInfo and KeyInfo come from another owner document, so they are imported before
            // being appended.
            lXmlAssinaturaDigitalEstadoEnvio.AppendChild(lXmlEventoEnvio.ImportNode(lXmlSignedXmlEventoEnvio, true));
            lXmlAssinaturaDigitalEstadoEnvio.AppendChild((XmlNode)SignatureValue);
            lXmlAssinaturaDigitalEstadoEnvio.AppendChild(lXmlEventoEnvio.ImportNode(lXmlKeyInfoEventoEnvio, true));

            XmlNodeList elementoEvento = lXmlEventoEnvio.GetElementsByTagName("evento");
            // The Signature goes inside the first evento element, next to infEvento, and not at
            // the document root.
            elementoEvento[0].AppendChild(lXmlAssinaturaDigitalEstadoEnvio);

            // The document passed in has been changed in place. Its serialized form is returned
            // for the caller to parse again.
            return lXmlEventoEnvio.InnerXml;
        }

        private XmlNode consultaAmbienteHomologacao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
            WSRecepcaoEventoHom.NFeRecepcaoEvento4 lRecepcaoEvento = new WSRecepcaoEventoHom.NFeRecepcaoEvento4();
            lRecepcaoEvento.SoapVersion = SoapProtocolVersion.Soap12;
            // The certificate authenticates the HTTPS connection as well as signing the event, and
            // it is cleared from the client once the call returns.
            lRecepcaoEvento.ClientCertificates.Add(aCertificado);

            if (ibUtilizaProxy)
                lRecepcaoEvento.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);

            XmlNode lXmlRetorno = lRecepcaoEvento.nfeRecepcaoEventoNF(aXmlConsulta);

            lRecepcaoEvento.ClientCertificates.Clear();

            return lXmlRetorno;
        }

        private XmlNode consultaAmbienteProducao(XmlNode aXmlConsulta, X509Certificate2 aCertificado)
        {
            WSRecepcaoEvento.NFeRecepcaoEvento4 lRecepcaoEvento = new WSRecepcaoEvento.NFeRecepcaoEvento4();
            lRecepcaoEvento.SoapVersion = SoapProtocolVersion.Soap12;
            lRecepcaoEvento.ClientCertificates.Add(aCertificado);

            if (ibUtilizaProxy)
                lRecepcaoEvento.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);

            XmlNode lXmlRetorno = lRecepcaoEvento.nfeRecepcaoEventoNF(aXmlConsulta);

            lRecepcaoEvento.ClientCertificates.Clear();

            return lXmlRetorno;
        }

        public void setDadosProxy(bool abUtilizaProxy, string asProxy, int aiPorta, string asUsuario, string asSenha, string asEmailRetorno)
        {
            // If DadosAplicacao.ibIxteBex is true, none of the values, including the return
            // e-mail, are stored.
            if(!DadosAplicacao.ibIxteBex)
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

}
