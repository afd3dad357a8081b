namespace ComunicadorWeb.WebServiceFederal.Cliente.Configuracao
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Acesso aos certificados digitais instalados (repositório pessoal do usuário ou da máquina)
    /// </summary>
    public class AComunicacao
    {
        public const int LOJA_USUARIO = 1;
        public const int LOJA_MAQUINA = 2;

        /// <summary> certificado digital que pode ser escolhido para uma empresa </summary>
        public interface ICertificado
        {
            X509Certificate2 getCertificado();
            DateTime getDataVencimento();
            bool aprIsA3();
            string aprGetEmitidoPara();
            string aprGetNomeAmigavel();
        }

        private StoreLocation ioLoja = StoreLocation.CurrentUser;

        public void setLojaCertificados(int aiLoja)
        {
            this.ioLoja = aiLoja == LOJA_MAQUINA ? StoreLocation.LocalMachine : StoreLocation.CurrentUser;
        }

        /// <summary> certificados com chave privada do repositório pessoal da loja aiLoja </summary>
        public List<ICertificado> getCertificados(int aiLoja)
        {
            setLojaCertificados(aiLoja);
            List<ICertificado> loCertificados = new List<ICertificado>();
            X509Store loRepositorio = new X509Store(StoreName.My, this.ioLoja);
            loRepositorio.Open(OpenFlags.ReadOnly);
            try
            {
                foreach (X509Certificate2 loCertificado in loRepositorio.Certificates)
                {
                    if (loCertificado.HasPrivateKey)
                        loCertificados.Add(new Certificado(loCertificado));
                }
            }
            finally
            {
                loRepositorio.Close();
            }
            return loCertificados;
        }

        private class Certificado : ICertificado
        {
            private X509Certificate2 ioCertificado;

            public Certificado(X509Certificate2 aoCertificado)
            {
                this.ioCertificado = aoCertificado;
            }

            public X509Certificate2 getCertificado() { return this.ioCertificado; }

            public DateTime getDataVencimento() { return this.ioCertificado.NotAfter; }

            /// <summary> A3: a chave privada fica num dispositivo (cartão ou token) </summary>
            public bool aprIsA3()
            {
                try
                {
                    RSACryptoServiceProvider loChave = this.ioCertificado.PrivateKey as RSACryptoServiceProvider;
                    return loChave != null && loChave.CspKeyContainerInfo.HardwareDevice;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary> CNPJ/CPF do titular: no padrão ICP-Brasil o nome é "RAZÃO SOCIAL:CNPJ" </summary>
            public string aprGetEmitidoPara()
            {
                string lsNome = this.ioCertificado.GetNameInfo(X509NameType.SimpleName, false) ?? "";
                int liSeparador = lsNome.LastIndexOf(':');
                return Regex.Replace(liSeparador >= 0 ? lsNome.Substring(liSeparador + 1) : lsNome, @"\D", "");
            }

            /// <summary> nome pelo qual o motor procura o certificado (ControleCertificadoWebServiceFederal): o amigável, ou o do titular </summary>
            public string aprGetNomeAmigavel()
            {
                return string.IsNullOrEmpty(this.ioCertificado.FriendlyName) ? this.ioCertificado.GetNameInfo(X509NameType.SimpleName, false) : this.ioCertificado.FriendlyName;
            }

            public override string ToString()
            {
                return this.ioCertificado.GetNameInfo(X509NameType.SimpleName, false) + " (válido até " + this.ioCertificado.NotAfter.ToString("dd/MM/yyyy") + ")";
            }
        }
    }
}
