/*
 * Groups the clients for the three remote services, NF-e document distribution, CT-e document
 * distribution and event reception. It creates one of each in its constructor and exposes them as
 * public fields for callers to use directly.
 */
using System.Windows.Forms;


using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Uteis.Comum;
using Uteis;

using ConexoesDBODBC;
using Criptografia;

using ServicoComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class ConsumoWebServices
    {
        public NFeDistribuicaoDFe nfeDistribuicaoDFe;
        public CTeDistribuicaoDFe cteDistribuicaoDFe;
        public RecepcaoEvento recepcaoEvento;

        public ConsumoWebServices()
        {
            this.nfeDistribuicaoDFe = new NFeDistribuicaoDFe();
            this.cteDistribuicaoDFe = new CTeDistribuicaoDFe();
            this.recepcaoEvento = new RecepcaoEvento();
        }

    }
}
