/*
 * Same CTe client, sent to the homologation endpoint; the base constructor runs first and sets
 * SOAP 1.2, the production URL and the credentials.
 */
namespace ServicoComunicadorWeb.WSCTeDistribuicaoDFeHom
{
    /// <remarks>
    /// O mesmo serviço de ServicoComunicadorWeb.WSCTeDistribuicaoDFe.CTeDistribuicaoDFe, no endereço de homologação.
    /// </remarks>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="CTeDistribuicaoDFeSoap12", Namespace="http://www.portalfiscal.inf.br/cte/wsdl/CTeDistribuicaoDFe")]
    public partial class CTeDistribuicaoDFe : global::ServicoComunicadorWeb.WSCTeDistribuicaoDFe.CTeDistribuicaoDFe {
        
        /// <remarks/>
        public CTeDistribuicaoDFe() {
            // Goes through the base Url setter, so automatic credentials set for a local
            // production URL are dropped if this URL is not local.
            this.Url = global::ServicoComunicadorWeb.Properties.Settings.Default.ServicoBuscaNFe_WSCTeDistribuicaoDFeHom_CTeDistribuicaoDFe;
        }
    }
}
