/*
 * SOAP client for the NfceDownloadContab operation, built on the .NET SoapHttpClientProtocol. Its
 * URL comes from the application settings. A flag records whether UseDefaultCredentials was set by
 * the caller, so a later Url change can switch default credentials off only when they were turned
 * on automatically for a local address. NfceDownloadContab sends one XML node and returns the
 * response node; the Async form makes the same call and reports through the
 * NfceDownloadContabCompleted event and its event-args class.
 */
namespace ServicoComunicadorWeb.WSNFCeDownloadContab
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36373")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="NfceDistribuicaoContabilSoap", Namespace="http://www.satnfce.sef.sc.gov.br/ws/distribuicao-v1")]
    public partial class NfceDistribuicaoContabil : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Callback handed to InvokeAsync; it is created on the first asynchronous call and reused
        /// afterwards.
        /// </summary>
        private System.Threading.SendOrPostCallback NfceDownloadContabOperationCompleted;
        
        /// <summary>
        /// True once a caller has set UseDefaultCredentials, or when the initial URL was not local.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public NfceDistribuicaoContabil() {
            this.Url = global::ServicoComunicadorWeb.Properties.Settings.Default.ServicoBuscaNFe_WSNFCeDownloadContab_NfceDistribuicaoContabil;
            // For a local address, default credentials are turned on automatically and marked as
            // not chosen by the caller.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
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
                // Default credentials are dropped only when moving from a local to a non-local URL
                // and nobody set them explicitly; in every other case they stay as they are.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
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
                // Records that the caller chose the value, which stops the Url setter from
                // changing it later.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event NfceDownloadContabCompletedEventHandler NfceDownloadContabCompleted;
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.satnfce.sef.sc.gov.br/ws/distribuicao-v1/nfceDownloadContab", RequestElementName="nfceDownloadContab", RequestNamespace="http://www.satnfce.sef.sc.gov.br/ws/distribuicao-v1", ResponseElementName="nfceDownloadContabResponse", ResponseNamespace="http://www.satnfce.sef.sc.gov.br/ws/distribuicao-v1", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("nfceDownloadContabResult")]
        public System.Xml.XmlNode NfceDownloadContab([System.Xml.Serialization.XmlAnyElementAttribute()] System.Xml.XmlNode nfceDownloadContab) {
            // Invoke serializes the node as the wrapped request element, blocks until the response
            // arrives and throws on SOAP faults; the result array holds the single returned node.
            object[] results = this.Invoke("NfceDownloadContab", new object[] {
                        nfceDownloadContab});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void NfceDownloadContabAsync(System.Xml.XmlNode nfceDownloadContab) {
            this.NfceDownloadContabAsync(nfceDownloadContab, null);
        }
        
        /// <remarks/>
        public void NfceDownloadContabAsync(System.Xml.XmlNode nfceDownloadContab, object userState) {
            if ((this.NfceDownloadContabOperationCompleted == null)) {
                this.NfceDownloadContabOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNfceDownloadContabOperationCompleted);
            }
            // Returns at once; the reply or error arrives through the callback, with userState
            // identifying the call.
            this.InvokeAsync("NfceDownloadContab", new object[] {
                        nfceDownloadContab}, this.NfceDownloadContabOperationCompleted, userState);
        }
        
        private void OnNfceDownloadContabOperationCompleted(object arg) {
            // With no subscriber, the completion is silently dropped; otherwise the generic invoke
            // arguments are rewrapped in the typed event args.
            if ((this.NfceDownloadContabCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NfceDownloadContabCompleted(this, new NfceDownloadContabCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            // A null or empty URL is never treated as local.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // A relative or malformed URL makes the Uri constructor throw.
            System.Uri wsUri = new System.Uri(url);
            // Local means a host named localhost, compared case-insensitively, on a port of 1024
            // or more: localhost on port 8080 qualifies, while port 80 does not.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36373")]
    public delegate void NfceDownloadContabCompletedEventHandler(object sender, NfceDownloadContabCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36373")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NfceDownloadContabCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Raw results from the invoke; index 0 holds the response node.
        /// </summary>
        private object[] results;
        
        internal NfceDownloadContabCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Xml.XmlNode Result {
            get {
                // Throws when the call failed or was cancelled, so a value is returned only for a
                // successful call.
                this.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlNode)(this.results[0]));
            }
        }
    }
}
