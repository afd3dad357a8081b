/*
 * Groups one instance of each of six web-service client types in public fields, all created in the
 * constructor, so a caller reaches every client through one object.
 */
using Uteis;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class ConsumoWebServices
    {
        public NFeDistribuicaoDFe nfeDistribuicaoDFe;
        public CTeDistribuicaoDFe cteDistribuicaoDFe;
        public RecepcaoEvento recepcaoEvento;
        public Globais.NFSeContribuintes nfseContribuintes;
        public NFCeDownloadXML nfceDownloadXML;
        public NFCeDownloadContab nfceDownloadContab;

        /// <summary>
        /// Each field is filled once here and not reassigned anywhere in this class.
        /// </summary>
        public ConsumoWebServices()
        {
            this.nfeDistribuicaoDFe = new NFeDistribuicaoDFe();
            this.cteDistribuicaoDFe = new CTeDistribuicaoDFe();
            this.recepcaoEvento = new RecepcaoEvento();
            this.nfseContribuintes = new Globais.NFSeContribuintes();
            this.nfceDownloadXML = new NFCeDownloadXML();
            this.nfceDownloadContab = new NFCeDownloadContab();
        }
    }
}
