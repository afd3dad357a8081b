/*
 * Loads every certificate that has a private key from a Windows personal certificate store into
 * in-memory lists, one list per key. Each certificate is tagged with a tax identifier, taken from
 * its subject name or, failing that, from its extensions. Lookups by that identifier then scan the
 * list. carregarListaCertificados must run first for a key, because the lookup methods only search
 * the list that getListaCertificados returns for it. The two certificadoValidoFarx509 overloads
 * check a chosen certificate's expiry and key protection, then write or clear error rows through
 * ErrosCW and ComunicacaoCW on the given connection.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ConexoesDBODBC;
using ServicoComunicadorWeb.ComunicadorWeb;
using Uteis452;

using Importacao_NFe_BelmeLio_Cliente.Properties;

namespace Importacao_NFe_BelmeLio_Cliente
{
    public class CertificadoCollection : AbstractObject
    {
        /// <summary>
        /// getListaCertificados selects these three lists with keys 1, 2 and 3.
        /// carregarListaCertificados appends to them without clearing, so loading the same key
        /// twice adds duplicates.
        /// </summary>
        private List<Certificado> iLstCertificadosGlobal = new List<Certificado>();
        private List<Certificado> iLstCertificadosLocal = new List<Certificado>();
        private List<Certificado> iLstCertificadosTemporario = new List<Certificado>();

        /*Adiciona os certificados na lista*/
        public bool carregarListaCertificados(int pTipoMaquina)
        {
            X509Store lCertificado;
            var cnpj = "";
            var cpf = "";
            var cnpjCertificado = "";
            var isA3 = false;
            var DataInicial = new DateTime();
            var DataFinal = new DateTime();
            string sd = "", eme = "";
            var datanova = "";

            // Key 2 opens the LocalMachine personal store. Key 1 and any other value open the
            // CurrentUser personal store.
            switch (pTipoMaquina)
            {
                case 1:
                    lCertificado = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    break;
                case 2:
                    lCertificado = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                    break;
                default:
                    lCertificado = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    break;
            }

            try
            {
                lCertificado.Open(OpenFlags.ReadOnly);

                foreach (var certsel in lCertificado.Certificates)
                {
                    // These are reset for each certificate so that an identifier found in an
                    // earlier certificate does not carry over to the next one.
                    cnpj = DMN_Constantes.CONST_STRING_VAZIA;
                    cpf = DMN_Constantes.CONST_STRING_VAZIA;
                    datanova = DMN_Constantes.CONST_STRING_VAZIA;

                    // Only certificates with a private key are listed; all others are skipped.
                    if (certsel.HasPrivateKey)
                    {
                        eme = certsel.FriendlyName;

                        // The display name falls back to the subject simple name when FriendlyName
                        // is empty.
                        if (string.IsNullOrEmpty(eme))
                        {
                            eme = certsel.GetNameInfo(X509NameType.SimpleName, false);
                        }

                        // Each digit run in the subject simple name is tested. An 11-digit run
                        // that validates as a CPF sets cpf, and a 14-digit run that validates as a
                        // CNPJ sets cnpj. Runs of other lengths are ignored. When several runs
                        // qualify, the last one wins.
                        foreach (var dado in iclUtilsTratamento.getSomenteDigitosTodas(certsel.GetNameInfo(X509NameType.SimpleName, false)))
                        {
                            switch (dado.Length)
                            {
                                case 11:
                                    if (iclUtilsTratamento.isCPFValido(dado))
                                    {
                                        cpf = dado;
                                    }

                                    break;

                                case 14:
                                    if (iclUtilsTratamento.isCNPJValido(dado))
                                    {
                                        cnpj = dado;
                                    }

                                    break;

                                default:
                                    continue;
                            }
                        }

                        // A CNPJ takes priority over a CPF. If neither was found, cnpjCertificado
                        // ends up empty.
                        if (!cnpj.Equals(DMN_Constantes.CONST_STRING_VAZIA))
                        {
                            cnpjCertificado = cnpj;
                        }
                        else
                        {
                            cnpjCertificado = cpf;
                        }

                        // The extensions are searched only when the subject name yields no
                        // identifier.
                        if (cnpjCertificado.Equals(DMN_Constantes.CONST_STRING_VAZIA))
                        {
                            for (var i = 0; i < certsel.Extensions.Count; i++)
                            {
                                sd = certsel.Extensions[i].Format(true);
                                // Format(true) gives the extension's text form, and non-breaking
                                // spaces are removed from it before the markers are searched.
                                sd = sd.Trim().Replace(t.String.Nonbreakingspace(), t.String.Empty());

                                var tamanhoICPBras = sd.IndexOf("ICP-Brasil");
                                var tamanhoIcpbr = sd.IndexOf("ICPBr=");

                                // "ICPBr=" is checked before "ICP-Brasil", and the first extension
                                // containing either marker ends the loop. A fixed-length slice at
                                // a fixed offset past the marker is read two characters at a time.
                                // Each pair is parsed as an integer, reduced by 30 and appended as
                                // text, so a pair "35" adds "5" and the 28-character slice gives
                                // 14 pieces.
                                if (tamanhoIcpbr >= 0)
                                {
                                    sd = sd.Substring(tamanhoIcpbr + 18, 28);
                                    datanova = t.String.Empty();
                                    for (var i2 = 0; i2 < sd.Length; i2++, i2++)
                                    {
                                        datanova = datanova + Convert.ToString(Convert.ToInt32(sd.Substring(i2, 2)) - 30);
                                    }

                                    break;
                                }

                                if (tamanhoICPBras >= 0)
                                {
                                    // This uses the same pair-by-pair reading with a different
                                    // offset and a 22-character slice, which gives 11 pieces.
                                    sd = sd.Substring(tamanhoICPBras + 34, 22);
                                    datanova = t.String.Empty();
                                    for (var i2 = 0; i2 < sd.Length; i2++, i2++)
                                    {
                                        datanova = datanova + Convert.ToString(Convert.ToInt32(sd.Substring(i2, 2)) - 30);
                                    }

                                    break;
                                }
                            }

                            // If no extension contained a marker, datanova is still empty here, so
                            // the certificate is stored with an empty identifier.
                            cnpjCertificado = datanova;
                        }

                        var Subject = certsel.Subject;

                        DataInicial = certsel.NotBefore;
                        DataFinal = certsel.NotAfter;
                        // The A3 flag depends only on the subject and the validity period, as
                        // judged by isCertificadoA3.
                        isA3 = iclUtilsTratamento.isCertificadoA3(Subject, DataInicial, DataFinal);
                        var cert = new Certificado(certsel, cnpjCertificado, isA3, eme);
                        // The certificate is added to the list for the same key that chose the
                        // store.
                        getListaCertificados(pTipoMaquina).Add(cert);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the load and returns false, including one from a slice
                // running past the end of the extension text. Certificates added before the
                // failure stay in the list.
                DMNGerenciadorErros.GravarExcecao(Resources.CertificadoCollection_carregarListaCertificados_Erro + ex.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Any key other than 1, 2 or 3 returns null, so callers that iterate the result need a
        /// valid key.
        /// </summary>
        public List<Certificado> getListaCertificados(int pidMaquina)
        {
            switch (pidMaquina)
            {
                case 1:
                    return iLstCertificadosGlobal;

                case 2:
                    return iLstCertificadosLocal;

                case 3:
                    return iLstCertificadosTemporario;
            }

            return null;
        }


        /// <summary>
        /// Returns the first certificate, in list order, whose identifier matches pCNPJ, whose
        /// getDataFinal equals melhorData and whose expiration is after today. Returns null if none
        /// matches.
        /// </summary>
        public Certificado getCertificadoValido(int pidMaquina, string pCNPJ, string melhorData)
        {
            foreach (var cert in getListaCertificados(pidMaquina))
            {
                if (cert.getCNPJ().Equals(pCNPJ) && cert.getDataFinal().Equals(melhorData) && cert.getDataExpiracao() > DateTime.Today)
                {
                    return cert;
                }
            }


            return null;
        }

        /// <summary>
        /// Dates and expiry are not checked here: the first certificate with the identifier is
        /// returned, even an expired one.
        /// </summary>
        public Certificado getCertificadoValidoSemDataBanco(int pidMaquina, string pCNPJ)
        {
            foreach (var cert in getListaCertificados(pidMaquina))
            {
                if (cert.getCNPJ().Equals(pCNPJ))
                {
                    return cert;
                }
            }

            return null;
        }

        /// <summary>
        /// A certificate counts as valid when it is non-null, its NotAfter is after today and its
        /// subject is non-empty. A valid certificate first has its certificate error cleared for
        /// the inscription. A non-A3 certificate whose private key is marked protected then gets a
        /// key-protection error, a communication message and a log line, and the method returns
        /// false. Otherwise the not-informed error is also cleared and the method returns true.
        /// </summary>
        public bool certificadoValidoFarx509(X509Certificate2 Certificado, string inscrICPBrasil, ConexaoBanco iConexao, string pidEmpresaErro, int pidMaquina)
        {
            var isGravaCert = false;
            var icCwErrorsCW = new ErrosCW(iConexao);
            var icCwComunicacaoCW = new ComunicacaoCW(iConexao);

            if (Certificado != null && Certificado.NotAfter > DateTime.Today && Certificado.Subject.Length > 0)
            {
                icCwErrorsCW.removeErrosComunicacao(DMN_BuscaNFe.CONST_COMUNICACAO_ERRO_CERTIFICADO, inscrICPBrasil);

                var isCertA3 = iclUtilsTratamento.isCertificadoA3(Certificado.Subject, Certificado.NotBefore, Certificado.NotAfter);

                if (!isCertA3)
                {
                    isGravaCert = isMarcadoProtegerChave(Certificado);
                }

                // The & operator evaluates both sides. Because isGravaCert can only become true
                // when the certificate is not A3, the test amounts to isGravaCert alone.
                if (!isCertA3 & isGravaCert)
                {
                    icCwErrorsCW.insereErrosComunicacao(inscrICPBrasil, DMN_BuscaNFe.CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_INFORMADO, DMN_BuscaNFe.CONST_MENSAGEM_PROTECAO_CHAVES_PRIVADAS);
                    icCwComunicacaoCW.adicionaComunicacao(Resources.const_Erro +
                                                          iclUtilsTratamento.getInscricaoComMascara(inscrICPBrasil, 0) +
                                                          Resources.__);

                    DMNGerenciadorErros.GravarLog(pidEmpresaErro + Resources.A_chave_do_certificado_digital_A1 + iclUtilsTratamento.getInscricaoComMascara(inscrICPBrasil, 0));
                    return false;
                }

                icCwErrorsCW.removeErrosComunicacao(DMN_BuscaNFe.CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_INFORMADO, inscrICPBrasil);
                return true;
            }

            // On the failure path, the Resources.__ placeholder in the message from
            // getRetornoCertificadoObrigatorio is replaced with the masked inscription before the
            // message is stored.
            icCwErrorsCW.insereErrosComunicacao(inscrICPBrasil, DMN_BuscaNFe.CONST_COMUNICACAO_ERRO_CERTIFICADO, getRetornoCertificadoObrigatorio(pidMaquina).Replace(Resources.__, iclUtilsTratamento.getInscricaoComMascara(inscrICPBrasil, 0)));
            icCwComunicacaoCW.adicionaComunicacao(Resources.const_Erro + iclUtilsTratamento.getInscricaoComMascara(inscrICPBrasil, 0) + Resources.__);
            DMNGerenciadorErros.GravarLog(pidEmpresaErro + Resources.Erro_ao_validar_certificado_digital_A3_ + iclUtilsTratamento.getInscricaoComMascara(inscrICPBrasil, 0));
            return false;
        }

        /// <summary>
        /// This overload follows the same steps, but its error rows cover every inscription in the
        /// list. Its messages name the certificate by its simple name instead of an inscription,
        /// and the stored message is not substituted.
        /// </summary>
        public bool certificadoValidoFarx509(X509Certificate2 Certificado, List<string> inscrICPBrasils, ConexaoBanco iConexao, string pidEmpresaErro, int pidMaquina)
        {
            var isGravaCert = false;
            var icCwErrorsCW = new ErrosCW(iConexao);
            var icCwComunicacaoCW = new ComunicacaoCW(iConexao);

            if (Certificado != null && Certificado.NotAfter > DateTime.Today && Certificado.Subject.Length > 0)
            {
                icCwErrorsCW.removeErrosComunicacao(DMN_BuscaNFe.CONST_COMUNICACAO_ERRO_CERTIFICADO, inscrICPBrasils);

                var isCertA3 = iclUtilsTratamento.isCertificadoA3(Certificado.Subject, Certificado.NotBefore, Certificado.NotAfter);

                if (!isCertA3)
                {
                    isGravaCert = isMarcadoProtegerChave(Certificado);
                }

                if (!isCertA3 & isGravaCert)
                {
                    icCwErrorsCW.insereErrosComunicacao(inscrICPBrasils, DMN_BuscaNFe.CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_INFORMADO, DMN_BuscaNFe.CONST_MENSAGEM_PROTECAO_CHAVES_PRIVADAS);
                    icCwComunicacaoCW.adicionaComunicacao(Resources._falha_ao_validar_certificado_digital +
                                                          Certificado.GetNameInfo(X509NameType.SimpleName, false) + Resources.__);

                    DMNGerenciadorErros.GravarLog(pidEmpresaErro + Resources.A_chave_do_certificado_digital_A1_ + Certificado.GetNameInfo(X509NameType.SimpleName, false) + Resources.__);
                    return false;
                }

                icCwErrorsCW.removeErrosComunicacao(DMN_BuscaNFe.CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_INFORMADO, inscrICPBrasils);
                return true;
            }

            // Certificado may be null on this path, so the name falls back to an empty string.
            var nomeCertificado = Certificado != null ? Certificado.GetNameInfo(X509NameType.SimpleName, false) : string.Empty;

            icCwErrorsCW.insereErrosComunicacao(inscrICPBrasils, DMN_BuscaNFe.CONST_COMUNICACAO_ERRO_CERTIFICADO, getRetornoCertificadoObrigatorio(pidMaquina));
            icCwComunicacaoCW.adicionaComunicacao(Resources._falha_ao_validar_certificado_digital + nomeCertificado + Resources.__);

            DMNGerenciadorErros.GravarLog(pidEmpresaErro + Resources.Erro_ao_validar_certificado_digital + nomeCertificado + Resources.__);
            return false;
        }

        /// <summary>
        /// Keys 2, 3 and 4 pick specific resource messages. Any other value, including 1, gets the
        /// default message.
        /// </summary>
        private string getRetornoCertificadoObrigatorio(int pidMaquina)
        {
            switch (pidMaquina)
            {
                case 2:
                    return Resources.Para_realizar_download_de_C_te;

                case 3:
                    return Resources.Para_realizar_download_de_NFSe;

                case 4:
                    return Resources.Para_realizar_download_de_NFC_e;

                default:
                    return Resources.Para_realizar_download_de_NF_e;
            }
        }

        /// <summary>
        /// Reports whether the RSA private key requires user interaction. For a CSP key this is
        /// CspKeyContainerInfo.Protected, and for a CNG key it is a UI protection level other than
        /// None. Any other key type, or no RSA key at all, gives false.
        /// </summary>
        private bool isMarcadoProtegerChave(X509Certificate2 pCertificado)
        {
            try
            {
                var rsa = pCertificado.GetRSAPrivateKey();
                if (rsa is RSACryptoServiceProvider ? ((RSACryptoServiceProvider)rsa).CspKeyContainerInfo.Protected
                    : rsa is RSACng && ((RSACng)rsa).Key.UIPolicy.ProtectionLevel != CngUIProtectionLevels.None)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // On error the key is treated as protected, which makes certificadoValidoFarx509
                // reject a non-A3 certificate.
                DMNGerenciadorErros.GravarExcecao(Resources.CertificadoCollection_isMarcadoProtegerChave + ex.Message);
                return true;
            }
        }

        #region [ Construtores ]

        /// <summary>
        /// This helper does the digit extraction, the CPF and CNPJ checks, A3 detection and
        /// inscription masking for the whole class.
        /// </summary>
        protected UtilsThreadCW iclUtilsTratamento = new UtilsThreadCW();

        #endregion
    }
}
