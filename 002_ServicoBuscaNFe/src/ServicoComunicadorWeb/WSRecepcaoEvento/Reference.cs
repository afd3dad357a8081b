/*
 * Client for the NFe event reception service over SOAP 1.2, with its endpoint read from
 * application settings. nfeRecepcaoEventoNF sends an XML message directly as the SOAP body and
 * returns the XML reply. Url and UseDefaultCredentials hide the base properties to keep
 * useDefaultCredentialsSetExplicitly current. Default credentials are switched on only on their
 * own, for a localhost endpoint on port 1024 or higher. They are switched off on a later move to a
 * non-local URL, unless a caller set them.
 */
namespace ServicoComunicadorWeb.WSRecepcaoEvento
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36415")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="NFeRecepcaoEvento4Soap12", Namespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4")]
    public partial class NFeRecepcaoEvento4 : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Tells the Url setter whether the credentials may be undone automatically; it is false
        /// only after the local case in the constructor.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public NFeRecepcaoEvento4() {
            this.SoapVersion = global::System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            this.Url = global::ServicoComunicadorWeb.Properties.Settings.Default.ServicoBuscaNFe_WSRecepcaoEvento_NFeRecepcaoEvento4;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                // Set after the line above, because that setter marks the choice as explicit.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writing the base property keeps the flag false.
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4/nfeRecepcaoEvento", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("nfeResultMsg", Namespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4")]
        public System.Xml.XmlNode nfeRecepcaoEventoNF([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4")] System.Xml.XmlNode nfeDadosMsg) {
            // Bare style: the node itself is the body element nfeDadosMsg in the
            // NFeRecepcaoEvento4 namespace, with no wrapper, and the reply is read from
            // nfeResultMsg.
            object[] results = this.Invoke("nfeRecepcaoEventoNF", new object[] {
                        nfeDadosMsg});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // A relative or malformed URL throws UriFormatException here.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
