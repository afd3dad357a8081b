/*
 * Wraps an X509Certificate2 together with the company registration number it serves and a flag for
 * whether it is an A3 certificate, exposing get/set pairs for both. The friendly name is stored in
 * a field inherited from CertificadoX509.
 */
namespace ServicoComunicadorWeb.WebServiceFederal
{
    using System.Security.Cryptography.X509Certificates;
    using ServicoComunicadorWeb.Certificados;

    public class CertificadoWebServiceFederal : CertificadoX509
    {
        private string isInscricaoEmpresa;
        private bool ibCertificadoA3;

        public CertificadoWebServiceFederal(X509Certificate2 ax509Certificado, string asInscricaoEmpresa, bool abCertificadoA3, string asNomeAmigavel)
            : base(ax509Certificado)
        {
            this.isInscricaoEmpresa = asInscricaoEmpresa;
            this.ibCertificadoA3 = abCertificadoA3;
            // isNomeAmigavel is not declared in this class; it is the base class's field, assigned
            // after the base constructor has already run.
            this.isNomeAmigavel = asNomeAmigavel;
        }

        public string getInscricaoEmpresa()
        {
            return this.isInscricaoEmpresa;
        }

        public void setInscricaoEmpresa(string asInscricaoEmpresa)
        {
            this.isInscricaoEmpresa = asInscricaoEmpresa;
        }

        public bool isCertificadoA3()
        {
            return this.ibCertificadoA3;
        }

        public void setIsCertificadoA3(bool abCertificadoA3)
        {
            this.ibCertificadoA3 = abCertificadoA3;
        }
    }
}
