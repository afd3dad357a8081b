/*
 * Client for the NFe distribution service over SOAP 1.2, with its endpoint taken from application
 * settings; nfeDistDFeInteresse sends an XML message and returns the XML reply. The hiding Url and
 * UseDefaultCredentials properties share useDefaultCredentialsSetExplicitly. Default credentials
 * are enabled only on their own, for a localhost endpoint on port 1024 or above. They are disabled
 * when Url moves to a non-local address and no caller has set them.
 */
namespace ServicoComunicadorWeb.WSNFeDistribuicaoDFe
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36373")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="NFeDistribuicaoDFeSoap12", Namespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeDistribuicaoDFe")]
    public partial class NFeDistribuicaoDFe : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// False only when the credentials were enabled automatically by the constructor; any call
        /// to the UseDefaultCredentials setter makes it true.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public NFeDistribuicaoDFe() {
            this.SoapVersion = global::System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            this.Url = global::ServicoComunicadorWeb.Properties.Settings.Default.ServicoBuscaNFe_WSNFeDistribuicaoDFe_NFeDistribuicaoDFe;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                // Must come after the assignment above, whose setter marks the choice as explicit.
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
                    // The base setter leaves the flag untouched.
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
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.portalfiscal.inf.br/nfe/wsdl/NFeDistribuicaoDFe/nfeDistDFeInteresse", RequestElementName="nfeDistDFeInteresse", RequestNamespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeDistribuicaoDFe", ResponseElementName="nfeDistDFeInteresseResponse", ResponseNamespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeDistribuicaoDFe", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("nfeDistDFeInteresseResult")]
        public System.Xml.XmlNode nfeDistDFeInteresse(System.Xml.XmlNode nfeDadosMsg) {
            // The message goes inside the nfeDistDFeInteresse wrapper, and the call blocks until
            // nfeDistDFeInteresseResult comes back as the only result.
            object[] results = this.Invoke("nfeDistDFeInteresse", new object[] {
                        nfeDadosMsg});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Throws UriFormatException for a relative or malformed URL.
            System.Uri wsUri = new System.Uri(url);
            // Port 1024 or higher plus host localhost in any case; a loopback IP address or a port
            // below 1024 returns false.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
