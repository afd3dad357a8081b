/*
 * Wraps an X509Certificate2 and copies its main details into fields when it is built: version,
 * subject and issuer simple names, thumbprint, serial number, friendly name, signature algorithm
 * and validity dates. The getters return these copies. The setters change only the copies and
 * never the wrapped certificate, which getX509Certificado returns unchanged. ToString joins the
 * copied values into one tab-separated line.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace ServicoComunicadorWeb.Certificados
{
    public class CertificadoX509
    {

        #region Attributos Internos

        private int iiVersao;
        /// <summary>
        /// Subject simple name, read with forIssuer false.
        /// </summary>
        protected String isNome;
        /// <summary>
        /// Holds the certificate's Thumbprint, not a signature value.
        /// </summary>
        private String isAssinatura;
        private String isNumeroSerial;
        protected String isNomeAmigavel;
        /// <summary>
        /// Issuer simple name, read with forIssuer true.
        /// </summary>
        protected String isNomeFornecedor;
        private String isNomeAlgoritmoAssinatura;
        protected DateTime idtValidadeFinal;
        protected DateTime idtValidadeInicial;
        /// <summary>
        /// The wrapped certificate. ControleCertificados reads its Extensions through
        /// getX509Certificado for the CNPJ check.
        /// </summary>
        protected X509Certificate2 x509Certificado;

        #endregion

        #region Construtor

        public CertificadoX509(X509Certificate2 x509Certificado)
        {
            this.x509Certificado = x509Certificado;
            // Any exception stops the copying, and the catch swallows it. Fields read before the
            // failure keep their values, and the rest stay at their defaults (0, null,
            // DateTime.MinValue). With a null certificate, reading Version throws at once, so
            // every field stays at its default.
            try
            {
                iiVersao = this.x509Certificado.Version;
                isNome = this.x509Certificado.GetNameInfo(X509NameType.SimpleName, false);
                isAssinatura = this.x509Certificado.Thumbprint;
                isNumeroSerial = this.x509Certificado.SerialNumber;
                isNomeAmigavel = this.x509Certificado.FriendlyName;
                isNomeFornecedor = this.x509Certificado.GetNameInfo(X509NameType.SimpleName, true);
                isNomeAlgoritmoAssinatura = this.x509Certificado.SignatureAlgorithm.FriendlyName;
                // NotAfter and NotBefore come back in local time, which
                // verificaCertificadoExpirado compares with DateTime.Now.
                idtValidadeFinal = this.x509Certificado.NotAfter;
                idtValidadeInicial = this.x509Certificado.NotBefore;
            }
            catch
            {
            }
        }
        #endregion

        #region Getters and setters:

        public int getVersao()
        {
            return this.iiVersao;
        }
        public void setVersao(int aiVersao)
        {
            this.iiVersao = aiVersao;
        }

        public String getNome()
        {
            return this.isNome;
        }
        public void setNome(string asNome)
        {
            this.isNome = asNome;
        }
        public String getAssinatura()
        {
            return this.isAssinatura;
        }
        public void setAssinatura(string asAssinatura)
        {
            this.isAssinatura = asAssinatura;
        }
        public String getNumeroSerial()
        {
            return this.isNumeroSerial;
        }
        public void setNumeroSerial(string asNumeroSerial)
        {
            this.isNumeroSerial = asNumeroSerial;
        }
        public String getNomeAmigavel()
        {
            return this.isNomeAmigavel;
        }
        public void setNomeAmigavel(string asNomeAmigavel)
        {
            this.isNomeAmigavel = asNomeAmigavel;
        }
        public String getNomeFornecedor()
        {
            return this.isNomeFornecedor;
        }
        public void setNomeFornecedor(string asNomeFornecedor)
        {
            this.isNomeFornecedor = asNomeFornecedor;
        }
        public String getNomeAlgoritmoAssinatura()
        {
            return this.isNomeAlgoritmoAssinatura;
        }
        public void setNomeAlgoritmoAssinatura(String asNomeAlgoritmoAssinatura)
        {
            this.isNomeAlgoritmoAssinatura = asNomeAlgoritmoAssinatura;
        }
        public DateTime getValidadeFinal()
        {
            return this.idtValidadeFinal;
        }
        public void settValidadeFinal(DateTime adtValidadeFinal)
        {
            this.idtValidadeFinal = adtValidadeFinal;
        }
        public DateTime getValidadeInicial()
        {
            return this.idtValidadeInicial;
        }
        public void setValidadeInicial(DateTime adtValidadeInicial)
        {
            this.idtValidadeInicial = adtValidadeInicial;
        }
        public X509Certificate2 getX509Certificado()
        {
            return this.x509Certificado;
        }

        #endregion

        #region Representação em string do objeto:

        public override string ToString()
        {
            String retorno = "";
            // Each pair ends with a tab, including the last. The dates use the current culture's
            // format, so the text varies between machines.
            retorno = "versao: " + this.iiVersao.ToString() + "\t"
                + "nome: " + this.isNome + "\t"
                + "assinatura: " + this.isAssinatura + "\t"
                + "numeroSerial: " + this.isNumeroSerial + "\t"
                + "nomeAmigavel: " + this.isNomeAmigavel + "\t"
                + "nomeFornecedor: " + this.isNomeFornecedor + "\t"
                + "nomeAlgoritmoAssinatura: " + this.isNomeAlgoritmoAssinatura + "\t"
                + "validadeFinal: " + this.idtValidadeFinal.ToString() + "\t"
                + "validadeInicial: " + this.idtValidadeInicial.ToString() + "\t";

            return retorno;
        }

        #endregion
    }
}
