/*
 * Same NFe distribution client, aimed at the homologation endpoint; the base constructor first
 * applies SOAP 1.2, the production URL and the credentials.
 */
namespace ServicoComunicadorWeb.WSNFeDistribuicaoDFeHom
{
    /// <remarks>
    /// O mesmo serviço de ServicoComunicadorWeb.WSNFeDistribuicaoDFe.NFeDistribuicaoDFe, no endereço de homologação.
    /// </remarks>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="NFeDistribuicaoDFeSoap12", Namespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeDistribuicaoDFe")]
    public partial class NFeDistribuicaoDFe : global::ServicoComunicadorWeb.WSNFeDistribuicaoDFe.NFeDistribuicaoDFe {
        
        /// <remarks/>
        public NFeDistribuicaoDFe() {
            // The base Url setter runs here and disables automatic credentials if production was
            // local and homologation is not.
            this.Url = global::ServicoComunicadorWeb.Properties.Settings.Default.ServicoBuscaNFe_WSNFeDistribuicaoDFeHom_NFeDistribuicaoDFe;
        }
    }
}
