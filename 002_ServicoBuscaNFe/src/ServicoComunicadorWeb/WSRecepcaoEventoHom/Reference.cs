/*
 * Same event reception client, pointed at the homologation endpoint after the base constructor has
 * set SOAP 1.2, the production URL and the credentials.
 */
namespace ServicoComunicadorWeb.WSRecepcaoEventoHom
{
    /// <remarks>
    /// O mesmo serviço de ServicoComunicadorWeb.WSRecepcaoEvento.NFeRecepcaoEvento4, no endereço de homologação.
    /// </remarks>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="NFeRecepcaoEvento4Soap12", Namespace="http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4")]
    public partial class NFeRecepcaoEvento4 : global::ServicoComunicadorWeb.WSRecepcaoEvento.NFeRecepcaoEvento4 {
        
        /// <remarks/>
        public NFeRecepcaoEvento4() {
            // Through the base Url setter, automatic credentials from a local production URL are
            // dropped if this URL is remote.
            this.Url = global::ServicoComunicadorWeb.Properties.Settings.Default.ServicoBuscaNFe_WSRecepcaoEventoHom_NFeRecepcaoEvento4;
        }
    }
}
