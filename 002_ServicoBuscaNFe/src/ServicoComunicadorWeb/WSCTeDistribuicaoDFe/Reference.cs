/*
 * Client for the CTe distribution service over SOAP 1.2: the constructor takes the endpoint from
 * application settings, and cteDistDFeInteresse sends one XML message and returns the XML reply.
 * Url and UseDefaultCredentials hide the base properties so that both can read and write
 * useDefaultCredentialsSetExplicitly. Default Windows credentials are switched on by themselves
 * only for a localhost endpoint on port 1024 or higher. They are switched off again when Url later
 * leaves such an endpoint, unless a caller chose them.
 */
namespace ServicoComunicadorWeb.WSCTeDistribuicaoDFe
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36415")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="CTeDistribuicaoDFeSoap12", Namespace="http://www.portalfiscal.inf.br/cte/wsdl/CTeDistribuicaoDFe")]
    public partial class CTeDistribuicaoDFe : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// While false, the credentials were turned on automatically, and the Url setter may still
        /// turn them off.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public CTeDistribuicaoDFe() {
            this.SoapVersion = global::System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            this.Url = global::ServicoComunicadorWeb.Properties.Settings.Default.ServicoBuscaNFe_WSCTeDistribuicaoDFe_CTeDistribuicaoDFe;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                // Reset after the line above, because that setter always sets the flag to true.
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
                    // Writes the base property directly so that this change does not count as a
                    // caller's choice.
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
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.portalfiscal.inf.br/cte/wsdl/CTeDistribuicaoDFe/cteDistDFeInteresse", RequestElementName="cteDistDFeInteresse", RequestNamespace="http://www.portalfiscal.inf.br/cte/wsdl/CTeDistribuicaoDFe", ResponseElementName="cteDistDFeInteresseResponse", ResponseNamespace="http://www.portalfiscal.inf.br/cte/wsdl/CTeDistribuicaoDFe", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cteDistDFeInteresseResult")]
        public System.Xml.XmlNode cteDistDFeInteresse(System.Xml.XmlNode cteDadosMsg) {
            // Invoke wraps the node in cteDistDFeInteresse, sends it synchronously and returns the
            // cteDistDFeInteresseResult content as the only result.
            object[] results = this.Invoke("cteDistDFeInteresse", new object[] {
                        cteDadosMsg});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // A relative or malformed URL makes the Uri constructor throw UriFormatException.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
