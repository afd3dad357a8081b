/*
 * Copies the descriptive fields of an X509Certificate2 into fields once, in the constructor, and
 * exposes them through get/set pairs and a labelled ToString. The setters change only these
 * copies: the wrapped certificate stays as passed, and ToString shows the changed values.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using Uteis;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Criptografia;
using Uteis.Comum;

namespace ASC
{
    /// <summary>
    /// Dados de um certificado digital X509 utilizados na validação.
    /// </summary>
    public class CertificadosValidacao
    {
        /// <summary>
        /// Certificate version as read in the constructor; 0 if reading failed.
        /// </summary>
        private int iVersao;

        /// <summary>
        /// Texto que comtém o nome do fornecedor que foi emitido o certificado.
        /// </summary>
        protected string textoSubject;

        /// <summary>
        /// Texto que comtém o thumbprint que é a identificação do certificado validada pela empresa que utilizará o certificado.
        /// </summary>
        private string textoThumbprint;

        private string textoSerialNumber;
        protected string textoFriendlyName;
        protected string textoSimpleName;
        private string textoSignatureAlgorithm;
        protected DateTime dtNotAfter;
        protected DateTime dtNotBefore;
        /// <summary>
        /// The certificate is kept as given; getX509Cer returns this same reference.
        /// </summary>
        protected X509Certificate2 x509CA;

        public CertificadosValidacao(X509Certificate2 pX509Certificate2)
        {
            // Assigned before the try, so getX509Cer still returns the certificate when reading
            // its fields fails.
            this.x509CA = pX509Certificate2;
            // Any exception, including a null certificate, is swallowed. Fields not read by then
            // keep their defaults: 0, null strings, DateTime.MinValue.
            try
            {
                this.iVersao = x509CA.Version;
                // Subject's simple name (forIssuer false).
                this.textoSimpleName = x509CA.GetNameInfo(X509NameType.SimpleName, false);
                this.textoThumbprint = x509CA.Thumbprint;
                this.textoSerialNumber = x509CA.SerialNumber;
                this.textoFriendlyName = x509CA.FriendlyName;
                // Despite its name, textoSubject receives the issuer's simple name, because the
                // second argument is true.
                this.textoSubject = x509CA.GetNameInfo(X509NameType.SimpleName, true);
                // Stores the friendly name of the signature algorithm OID, which can be null when
                // the OID has no known name.
                this.textoSignatureAlgorithm = x509CA.SignatureAlgorithm.FriendlyName;
                this.dtNotAfter = x509CA.NotAfter;
                this.dtNotBefore = x509CA.NotBefore;
            }
            catch { }
        }

        public int getVersao()
        {
            return this.iVersao;
        }

        /// <summary>
        /// Like the other setters, this changes only the stored copy and does not touch x509CA.
        /// </summary>
        public void setVersao(int value)
        {
            this.iVersao = value;
            return;
        }

        public string getTextoSimpleName()
        {
            return textoSimpleName;
        }

        public void setTextoSimpleName(string value)
        {
            this.textoSimpleName = value;
        }

        public string getTextoThumbprint()
        {
            return textoThumbprint;
        }

        public void setTextoThumbprint(string pThumbprint)
        {
            this.textoThumbprint = pThumbprint;
        }

        public string getTextoSerialNumber()
        {
            return textoSerialNumber;
        }

        public void setTextoSerialNumber(string value)
        {
            textoSerialNumber = value;
        }

        public string getTextoFriendlyName()
        {
            return textoFriendlyName;
        }

        public void setTextoFriendlyName(string value)
        {
            textoFriendlyName = value;
        }

        public string getTextoSubject()
        {
            return textoSubject;
        }

        public void setTextoSubject(string value)
        {
            textoSubject = value;
        }

        public string getTextoSignatureAlgorithm()
        {
            return textoSignatureAlgorithm;
        }

        public void setTextoSignatureAlgorithm(string value)
        {
            textoSignatureAlgorithm = value;
        }

        public DateTime getDtNotAfter()
        {
            return this.dtNotAfter;
        }

        public void setDtNotAfter(DateTime value)
        {
            this.dtNotAfter = value;
        }

        public DateTime getDtNotBefore()
        {
            return this.dtNotBefore;
        }

        public void setDtNotBefore(DateTime value)
        {
            this.dtNotBefore = value;
        }

        public X509Certificate2 getX509Cer()
        {
            return x509CA;
        }
        /// <summary>
        /// Labels come from resources and each is followed by its field. The dates use
        /// DateTime.ToString() and so the current culture's format, and null fields appear as empty
        /// text.
        /// </summary>
        public override string ToString()
        {
            return IdiomaUtils.AppResources.strCertificadoValidacaoVersao + iVersao.ToString() +
                   IdiomaUtils.AppResources.strCertificadoValidacaoNome + textoSimpleName +
                   IdiomaUtils.AppResources.strCertificadoValidacaoEmpres + textoThumbprint +
                   IdiomaUtils.AppResources.strCertificadoValidacaoNumeroSerie + textoSerialNumber +
                   IdiomaUtils.AppResources.strCertificadoValidacaoFriendlyName + textoFriendlyName +
                   IdiomaUtils.AppResources.strCertificadoValidacaoEmissor + textoSubject +
                   IdiomaUtils.AppResources.strCertificadoValidacaoAlgoritimo + textoSignatureAlgorithm +
                   IdiomaUtils.AppResources.strCertificadoValidacaoValidadeDe + dtNotBefore.ToString() +
                   IdiomaUtils.AppResources.strCertificadoValidacaoValidadeAte + dtNotAfter.ToString() +
                   IdiomaUtils.AppResources.strCertificadoValidacaoFim;
        }

    }
}
