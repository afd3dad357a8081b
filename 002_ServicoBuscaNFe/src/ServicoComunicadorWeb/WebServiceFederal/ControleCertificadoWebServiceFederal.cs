/*
 * Loads the certificates that have private keys from the Windows personal certificate store into
 * per-repository lists, working out a CNPJ or CPF inscription for each one. It then lets callers
 * look certificates up by friendly name and inscription, and check whether a certificate can be
 * used without user interaction. carregaListaCertificados fills the same list fields that
 * getListaCertificados and both getCertificadoLista overloads read, so it must run for a
 * repository before lookups can find anything there. verificaCertificado adds or removes error
 * entries through ErrosCW and ComunicacaoCW on the caller's database connection, and writes text
 * logs.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.Certificados;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ControleCertificadoWebServiceFederal : ControleCertificados
    {
        #region VARIÁVEIS        

        /// <summary>
        /// Repository 1 list. carregaListaCertificados appends to it and never clears it, so each
        /// new load adds to what earlier loads put here, including duplicates.
        /// </summary>
        private List<CertificadoWebServiceFederal> ilListaCertificadosUsuario = new List<CertificadoWebServiceFederal>();
        /// <summary>
        /// Repository 3 list. carregaListaCertificados opens the CurrentUser store for any
        /// repository other than 2, so loading repository 3 fills this list from the same store as
        /// repository 1.
        /// </summary>
        private List<CertificadoWebServiceFederal> ilListaCertificadosCartao = new List<CertificadoWebServiceFederal>();
        /// <summary>
        /// Repository 2 list, filled from the LocalMachine personal store.
        /// </summary>
        private List<CertificadoWebServiceFederal> ilListaCertificadosMaquina = new List<CertificadoWebServiceFederal>();
                
        /// <summary>
        /// Shared helper for digit extraction, CPF/CNPJ validation, A3 detection and inscription
        /// masking. Every method here that needs those checks goes through this one instance.
        /// </summary>
        protected UtilsThreadCW icUtils = new UtilsThreadCW();

        #endregion

        #region MÉTODOS

        /// <summary>
        /// Carrega a lista de certificados do repositorio indicado.
        /// </summary>
        /// <returns>
        /// 'TRUE' - Lista carregada com sucesso
        /// 'FALSE' - Erro ao carregar a lista 
        /// </returns>
        public bool carregaListaCertificados(int aiRepositorio)
        {
            X509Store x509Store;
            X509Certificate2Collection coll;
            X509Certificate2Enumerator enumerator;
            X509Certificate2 cert;
            string[] cnpjCpf;
            String cnpj = "";
            String cpf = "";
            String insc = "";
            String digit = "";
            String extensoes = "";
            String identificador = "";
            bool isCertificadoA3 = false;
            DateTime dataIni;
            DateTime dataFim;
            string assunto;
            string nomeAmigavel;

            // Values 1 and 2 choose the user or machine store, and every other value falls back to
            // CurrentUser. A value other than 1, 2 or 3 still opens the store, but
            // getListaCertificados then returns null. The resulting NullReferenceException is
            // caught below, and the method returns false.
            switch (aiRepositorio)
            {
                case 1:
                    x509Store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    break;
                case 2:
                    x509Store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                    break;
                default:
                    x509Store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    break;
            }

            try
            {                
                // Any exception after this point, from this certificate or a later one, ends the
                // whole load with false. Certificates already added stay in the list.
                x509Store.Open(OpenFlags.ReadOnly);

                coll = x509Store.Certificates;
                enumerator = coll.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    cert = enumerator.Current;

                    // These values are reset for each certificate so a match from the previous
                    // certificate is not carried over. insc is always reassigned below, so it
                    // needs no reset here.
                    cnpj = "";
                    cpf = "";
                    identificador = "";


                    // Certificates without a private key are skipped, because they cannot sign or
                    // authenticate.
                    if (cert.HasPrivateKey)
                    {
                        //Obter nome amigável
                        nomeAmigavel = cert.FriendlyName;

                        //Se não tiver noem amigavel utilizar o Subject
                        if (String.IsNullOrEmpty(nomeAmigavel))
                        {
                            nomeAmigavel = cert.GetNameInfo(X509NameType.SimpleName, false);
                        }

                        //Separar CNPJ e CPF do certificado
                        cnpjCpf = icUtils.getSomenteDigitosTodas(cert.GetNameInfo(X509NameType.SimpleName, false));

                        // The subject name may contain several digit runs. A 14-digit run is kept
                        // only if it passes the CNPJ check, and an 11-digit run only if it passes
                        // the CPF check. Runs of any other length are ignored, and a later valid
                        // run overwrites an earlier one.
                        foreach (String temp1 in cnpjCpf)
                        {
                            switch (temp1.Length)
                            {
                                case 14:
                                    if (icUtils.isCNPJValido(temp1))
                                        cnpj = temp1;
                                    break;
                                case 11:
                                    if (icUtils.isCPFValido(temp1))
                                        cpf = temp1;
                                    break;
                            }
                        }

                        // A CNPJ found in the subject takes precedence over a CPF. If neither was
                        // found, insc is empty and the extension search below runs.
                        if (cnpj != "")
                        {
                            insc = cnpj;
                        }
                        else
                        {
                            insc = cpf;
                        }

                        //Extensão
                        if (insc == "")
                        {
                            extensoes = "";
                            // Extensions are scanned in order, and only the first one that
                            // contains either marker is used. Within that extension the CNPJ
                            // marker is checked before the CPF marker. If no extension matches,
                            // identificador stays empty and so does the inscription.
                            for (int i = 0; i < cert.Extensions.Count; i++)
                            {
                                extensoes = cert.Extensions[i].Format(true);
                                extensoes = extensoes.Trim().Replace(" ", "");

                                int posId = extensoes.IndexOf("2.16.76.1.3.1=");    //CPF+DATA DA RA
                                int posIdR = extensoes.IndexOf("2.16.76.1.3.3=");   //CNPJ+DATA DA RA

                                if (posIdR >= 0)
                                {
                                    // The character offset and length are applied to the
                                    // formatted, space-stripped extension text. A Substring past
                                    // the end throws, which aborts the whole load through the
                                    // outer catch.
                                    extensoes = extensoes.Substring(posIdR + 18, 28);

                                    identificador = "";
                                    for (int j = 0; j < extensoes.Length; j += 2)
                                    {
                                        // Each two-character pair is parsed as a decimal number
                                        // and reduced by 30. For example, "35" becomes 5 and "30"
                                        // becomes 0, so 28 characters give 14 digits. A pair that
                                        // is not decimal, such as "3A", throws a FormatException
                                        // and aborts the load.
                                        digit = System.Convert.ToString((System.Convert.ToInt32(extensoes.Substring(j, 2)) - 30));
                                        identificador = identificador + digit;
                                    }
                                    break;
                                }
                                else if (posId >= 0)
                                {
                                    // This is the CPF branch. It uses a different offset, and its
                                    // 22 characters produce 11 digits through the same pair
                                    // conversion.
                                    extensoes = extensoes.Substring(posId + 34, 22);

                                    identificador = "";
                                    for (int j = 0; j < extensoes.Length; j += 2)
                                    {
                                        digit = System.Convert.ToString((System.Convert.ToInt32(extensoes.Substring(j, 2)) - 30));
                                        identificador = identificador + digit;
                                    }
                                    break;
                                }
                            }
                        }

                        //Caso não exista CNPJ/CPF no subject, adota-se o número contido na extenção do Certificado!
                        if (insc == "")
                        {
                            insc = identificador;
                        }
                                                
                        assunto = cert.Subject;
                        dataIni = cert.NotBefore;
                        dataFim = cert.NotAfter;
                        
                        // The A3 flag is worked out by the helper from the subject and the
                        // validity dates, and is stored on the wrapper object.
                        isCertificadoA3 = icUtils.isCertificadoA3(assunto, dataIni, dataFim);                        

                        CertificadoWebServiceFederal c = new CertificadoWebServiceFederal(cert, insc, isCertificadoA3, nomeAmigavel);

                        // The wrapper is added to the list for the requested repository. For an
                        // unknown repository this is null, and the call throws.
                        getListaCertificados(aiRepositorio).Add(c);
                    }
                }
            }
            catch (Exception e1)
            {
                ControleLog.inserirLogException("Erro durante execução do método carregaListaCertificados(): " + e1.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recupera a lista de certificados para a origem ordenada
        /// </summary>
        /// <param name="aiRepositorio">
        /// 1 - USUARIO
        /// 2 - MAQUINA
        /// 3 - CATÃO
        /// </param>
        /// <returns></returns>
        public List<CertificadoWebServiceFederal> getListaCertificados(int aiRepositorio)
        {
            // Numbers outside 1 to 3 return null rather than an empty list, so callers that
            // iterate the result throw for them.
            switch (aiRepositorio)
            {
                case 1:
                    return ilListaCertificadosUsuario;
                case 2:
                    return ilListaCertificadosMaquina;
                case 3:
                    return ilListaCertificadosCartao;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Retorna o certificado digital com a inscrição 'asCNPJ' e com o nome amigável informado em 'asNomeAmigavel'
        /// da lista de certificados carregados na máquina.
        /// </summary>
        /// <param name="aiRepositorio">Indica se o certificado é do tipo Usuário ou Máquina</param>
        /// <param name="asNomeAmigavel">Nome Amigável do Certificado</param>
        /// <param name="asCNPJ">CNPJ da empresa</param>
        /// <returns>Certificado Digital</returns>
        public CertificadoWebServiceFederal getCertificadoLista(int aiRepositorio, String asNomeAmigavel, String asCNPJ)
        {
            List<CertificadoWebServiceFederal> lstCertificados = new List<CertificadoWebServiceFederal>();

            lstCertificados = getListaCertificados(aiRepositorio);

            // The first certificate whose friendly name and inscription both match exactly, with
            // case-sensitive Equals, and whose end date is after today's midnight is returned.
            // Expired matches are skipped, so a valid duplicate listed later can still be found.
            foreach (CertificadoWebServiceFederal c in lstCertificados)
            {
                if ((c.getNomeAmigavel().Equals(asNomeAmigavel)) && (c.getInscricaoEmpresa().Equals(asCNPJ)))
                {
                    if (c.getValidadeFinal() > DateTime.Today)
                    {
                        return c;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Retorna o certificado digital com o nome amigável informado em 'asNomeAmigavel' 
        /// da lista de certificados carregados na máquina.
        /// </summary>
        /// <param name="aiRepositorio">Indica se o certificado é do tipo Usuário ou Máquina</param>
        /// <param name="asNomeAmigavel">Nome Amigável do Certificado</param>
        /// <returns>Certificado Digital</returns>
        public CertificadoWebServiceFederal getCertificadoLista(int aiRepositorio, String asNomeAmigavel)
        {
            List<CertificadoWebServiceFederal> lstCertificados = new List<CertificadoWebServiceFederal>();

            lstCertificados = getListaCertificados(aiRepositorio);

            // This overload skips the validity check and returns the first friendly-name match,
            // even if it has expired.
            foreach (CertificadoWebServiceFederal c in lstCertificados)
            {
                if (c.getNomeAmigavel().Equals(asNomeAmigavel))
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks one certificate for a single company and keeps that company's error entries in
        /// step. If the certificate is present, not expired and has a subject, entry -2 is removed.
        /// If the certificate is also A3, or its private key is not strongly protected, entry -8 is
        /// removed and the method returns true. A protected key records entry -8 and returns false.
        /// A missing or expired certificate records entry -2 and returns false.
        /// </summary>
        public bool verificaCertificado(X509Certificate2 aCertificado, String asCNPJ, ConexoesDBODBC.ConexaoBanco aConexao, String asTipoNota)
        {
            bool lbCertificadoA3 = false;
            bool lbhasProtectedPrivateKeys = false;
            ErrosCW licControleErros1 = new ErrosCW(aConexao);
            ComunicacaoCW licControleComunicacaoCW1 = new ComunicacaoCW(aConexao);
            
            if (aCertificado != null )
            {
                // This compares against today's midnight. A certificate that ends at 15:00 today
                // therefore still counts as valid.
                if (aCertificado.NotAfter > DateTime.Today)
                {
                    if (aCertificado.Subject.Length > 0)
                    {
                        licControleErros1.removeErrosComunicacao(-2, asCNPJ);
                        lbCertificadoA3 = icUtils.isCertificadoA3(aCertificado.Subject, aCertificado.NotBefore, aCertificado.NotAfter);
                        // Key protection is only checked for certificates that are not A3, so an
                        // A3 certificate passes whatever its key settings are.
                        if (!lbCertificadoA3)
                            lbhasProtectedPrivateKeys = isProtectedPrivateKeys(aCertificado);
                        if (lbCertificadoA3 || (!lbhasProtectedPrivateKeys))
                        {
                            licControleErros1.removeErrosComunicacao(-8, asCNPJ);
                            return true;
                        }
                        else
                        {
                            licControleErros1.insereErrosComunicacao(asCNPJ, -8, "O certificado digital foi instalado com a opção 'Ativar proteção de chaves privadas fortes. Se ativar esta opção, você será avisado todas as vezes que uma chave privada for usada por um aplicativo.' selecionada, dessa forma para realizar a baixa de NF-e de forma automática o certificado deve ser reinstalado com essa opção desmarcada.");
                            licControleComunicacaoCW1.adicionaComunicacao("Erro no certificado digital para a empresa " + icUtils.getInscricaoComMascara(asCNPJ, 0) + ".");
                            ControleLog.inserirLogTXT(asTipoNota + "Erro chave forte certificado digital. Empresa: " + icUtils.getInscricaoComMascara(asCNPJ, 0));
                            return false;
                        }                      
                    }
                }
            }

            // This is reached for a null certificate, an expired one, or one with an empty
            // subject. All three are reported with the same not-installed-or-expired message, with
            // the company's masked inscription inserted in place of %s.
            licControleErros1.insereErrosComunicacao(asCNPJ, -2, "Não foi possível acessar o BelmeLio para efetuar a manifestação e o download da NF-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.".Replace("%s", icUtils.getInscricaoComMascara(asCNPJ, 0)));
            licControleComunicacaoCW1.adicionaComunicacao("Erro no certificado digital para a empresa " + icUtils.getInscricaoComMascara(asCNPJ, 0) + ".");
            ControleLog.inserirLogTXT(asTipoNota + "Erro certificado digital inexistente. Empresa: " + icUtils.getInscricaoComMascara(asCNPJ, 0));

            return false;
        }

        /// <summary>
        /// Applies the same checks to a certificate shared by several companies. Error entries are
        /// added or removed for every inscription in the list, and messages name the certificate
        /// instead of a company.
        /// </summary>
        public bool verificaCertificado(X509Certificate2 aCertificado, List<String> asListaCNPJEmpresa, ConexoesDBODBC.ConexaoBanco aConexao, String asTipoNota)
        {
            bool lbCertificadoA3 = false;
            bool lbhasProtectedPrivateKeys = false;
            ErrosCW licControleErros1 = new ErrosCW(aConexao);
            ComunicacaoCW licControleComunicacaoCW1 = new ComunicacaoCW(aConexao);

            if (aCertificado != null)
            {
                if (aCertificado.NotAfter > DateTime.Today)
                {
                    if (aCertificado.Subject.Length > 0)
                    {
                        licControleErros1.removeErrosComunicacao(-2, asListaCNPJEmpresa);
                        lbCertificadoA3 = icUtils.isCertificadoA3(aCertificado.Subject, aCertificado.NotBefore, aCertificado.NotAfter);
                        if (!lbCertificadoA3)
                            lbhasProtectedPrivateKeys = isProtectedPrivateKeys(aCertificado);
                        if (lbCertificadoA3 || (!lbhasProtectedPrivateKeys))
                        {
                            licControleErros1.removeErrosComunicacao(-8, asListaCNPJEmpresa);
                            return true;
                        }
                        else
                        {
                            licControleErros1.insereErrosComunicacao(asListaCNPJEmpresa, -8, "O certificado digital foi instalado com a opção 'Ativar proteção de chaves privadas fortes. Se ativar esta opção, você será avisado todas as vezes que uma chave privada for usada por um aplicativo.' selecionada, dessa forma para realizar a baixa de NF-e de forma automática o certificado deve ser reinstalado com essa opção desmarcada.");
                            licControleComunicacaoCW1.adicionaComunicacao("Erro no certificado digital " + aCertificado.GetNameInfo(X509NameType.SimpleName, false) + ".");
                            ControleLog.inserirLogTXT(asTipoNota + "Erro chave forte certificado digital. Certificado: " + aCertificado.GetNameInfo(X509NameType.SimpleName, false) + ".");
                            return false;
                        }
                    }
                }
            }

            // A null certificate also reaches this point, so its name falls back to an empty
            // string before it is used in the messages.
            String lsNomeCertificado = aCertificado != null ? aCertificado.GetNameInfo(X509NameType.SimpleName, false) : "";

            licControleErros1.insereErrosComunicacao(asListaCNPJEmpresa, -2, "Não foi possível acessar o BelmeLio para efetuar a manifestação e o download da NF-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.");
            licControleComunicacaoCW1.adicionaComunicacao("Erro no certificado digital " + lsNomeCertificado + ".");
            ControleLog.inserirLogTXT(asTipoNota + "Erro certificado digital inexistente. Certificado: " + lsNomeCertificado + ".");

            return false;
        }

        /// <summary>
        /// Indica se a chave privada do certificado está protegida (proteção de chave privada forte).
        /// Em caso de erro considera a chave como protegida.
        /// </summary>
        private bool isProtectedPrivateKeys(X509Certificate2 aCertificado)
        {
            bool lbProtegida;

            // A key held by a legacy CSP reports its container's Protected flag. A CNG key counts
            // as protected when its UI protection level is anything other than None. Any other RSA
            // implementation, or a missing RSA key, gives false.
            try
            {
                RSA loChave = aCertificado.GetRSAPrivateKey();
                lbProtegida = loChave is RSACryptoServiceProvider ? ((RSACryptoServiceProvider)loChave).CspKeyContainerInfo.Protected
                    : loChave is RSACng && ((RSACng)loChave).Key.UIPolicy.ProtectionLevel != CngUIProtectionLevels.None;
            }
            catch (Exception e1)
            {
                ControleLog.inserirLogException("Erro durante execução do método isProtectedPrivateKeys(): " + e1.Message);
                // A failure while reading the key counts as protected. verificaCertificado then
                // rejects a non-A3 certificate instead of accepting it.
                lbProtegida = true;
            }

            return lbProtegida;
        }
        
        #endregion
    }
}
