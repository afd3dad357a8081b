/*
 * Reads the personal ("My") certificate store of the current user or the local machine and keeps
 * each certificate that has a private key, wrapped as a 썹 together with a document number, a
 * signing flag and a display name. The number comes from words in the subject's simple name or,
 * failing that, from digits read out of extension text. The wrapped entries go into one of three
 * lists chosen by a numeric code, which the lookup methods then search. Two validation overloads
 * check a certificate's expiry, signing ability and private-key protection, and report the outcome
 * through 썪, 썍 and 썝.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ConexoesDBODBC;

namespace 쎦
{
    public class 썖 : 쎒
    {
        /// <summary>
        /// Lists handed out by 썫: code 1 gives the user list, 2 the machine list and 3 this one.
        /// 쎦(int) only appends to them.
        /// </summary>
        private List<썹> certificadosUsuario = new List<썹>();
        private List<썹> certificadosOutros = new List<썹>();
        private List<썹> certificadosMaquina = new List<썹>();

        /// <summary>
        /// Shared helper used for splitting names, checking number formats, the signing check and
        /// formatting numbers in messages.
        /// </summary>
        protected 썡 쌮쌳 = new 썡();

        public bool 쎦(int tipo)
        {
            X509Store cert;
            String uf = "";
            String cnpj = "";
            String cnpjcertificado = "";
            bool podeassinar;
            DateTime DataValidade;
            DateTime DataEmissao;
            String resultado = "";
            String textoformatado = "";

            // Unmatched codes still open the current-user store, but the result list is chosen
            // separately by 썫(tipo), which yields null for codes other than 1 to 3.
            switch (tipo)
            {
                case 썌.썫쌳: cert = new X509Store(StoreName.My, StoreLocation.CurrentUser); break;
                case 썌.썫썓: cert = new X509Store(StoreName.My, StoreLocation.LocalMachine); break;
                default:
                    cert = new X509Store(StoreName.My, StoreLocation.CurrentUser); break;
            }

            try
            {
                cert.Open(OpenFlags.ReadOnly);

                int posicaoCNPJ;
                int posicaoCPF;

                foreach (X509Certificate2 cert2 in cert.Certificates)
                {
                    // Reset for each certificate so values found in an earlier certificate are not
                    // attached to this one.
                    uf = "";
                    cnpj = "";
                    if (cert2.HasPrivateKey)
                    {
                        // Display name: the friendly name, or the subject's simple name when the
                        // friendly name is empty.
                        String keyName = cert2.FriendlyName;
                        if (string.IsNullOrEmpty(keyName))
                        {
                            keyName = cert2.GetNameInfo(X509NameType.SimpleName, false);
                        }

                        // Length decides the kind of word: an 11-character word accepted by 쌮쌳.쎥
                        // goes to cnpj, a 14-character word accepted by 쌮쌳.쌭 goes to uf. When
                        // several words match, the last one wins.
                        String[] teste = 쌮쌳.썼(cert2.GetNameInfo(X509NameType.SimpleName, false));

                        foreach (String palavra in teste)
                        {
                            int tamanho = palavra.Length;

                            switch (tamanho)
                            {
                                case 11:
                                    {
                                        if (쌮쌳.쎥(palavra))
                                        {
                                            cnpj = palavra;
                                        }
                                        break;
                                    }
                                case 14:
                                    {
                                        if (쌮쌳.쌭(palavra))
                                        {
                                            uf = palavra;
                                        }
                                        break;
                                    }
                            }
                        }

                        // A matching 14-character word takes precedence over an 11-character one.
                        if (uf != "")
                        {
                            cnpjcertificado = uf;
                        }
                        else
                        {
                            cnpjcertificado = cnpj;
                        }

                        // Fallback when no subject word qualified: scan the extensions for the two
                        // markers. If neither marker appears in any extension, textoformatado
                        // stays empty and the certificate is stored with an empty number.
                        if (cnpjcertificado == "")
                        {
                            textoformatado = "";
                            for (int i = 0; i < cert2.Extensions.Count; i++)
                            {
                                String texto = "";

                                texto = cert2.Extensions[i].Format(true);
                                // Newlines are removed so the fixed offsets from the marker count
                                // characters on a single line.
                                texto = texto.Trim().Replace("\n", "");
                                posicaoCNPJ = texto.IndexOf("2.16.76.1.3.3");
                                posicaoCPF = texto.IndexOf("2.16.76.1.3.1");

                                if (posicaoCNPJ >= 0)
                                {
                                    // The 28 characters after the offset form 14 two-digit chunks,
                                    // and each chunk minus 30 is appended as text. For example,
                                    // "3132" becomes "1" then "2", giving "12". A non-numeric
                                    // chunk or a string that is too short throws, and the
                                    // exception ends the whole scan at the catch below.
                                    texto = texto.Substring(posicaoCNPJ + 18, 28);
                                    textoformatado = "";

                                    for (int j = 0; j < texto.Length; j = j + 2)
                                    {
                                        textoformatado = textoformatado + Convert.ToString(Convert.ToInt32(texto.Substring(j, 2)) - 30);
                                    }
                                    // The first extension that contains a marker wins. Within one
                                    // extension, the marker read into posicaoCNPJ is checked
                                    // first.
                                    break;
                                }
                                else if (posicaoCPF >= 0)
                                {
                                    // The same decoding over 22 characters, which gives 11 chunks
                                    // read from a different offset.
                                    texto = texto.Substring(posicaoCPF + 34, 22);
                                    textoformatado = "";

                                    for (int j = 0; j < texto.Length; j = j + 2)
                                    {
                                        textoformatado = textoformatado + Convert.ToString(Convert.ToInt32(texto.Substring(j, 2)) - 30);
                                    }
                                    break;
                                }
                            }
                            cnpjcertificado = textoformatado;
                        }
                        resultado = cert2.Subject;
                        DataEmissao = cert2.NotBefore;
                        DataValidade = cert2.NotAfter;
                        // The signing flag is decided by the helper from the subject and the
                        // validity dates, and is stored with the entry.
                        podeassinar = 쌮쌳.쎦(resultado, DataEmissao, DataValidade);

                        썹 certificadoEncontrado = new 썹(cert2, cnpjcertificado, podeassinar, keyName);

                        this.썫(tipo).Add(certificadoEncontrado);
                    }
                }
            }
            catch (Exception erro)
            {
                // Any failure logs the message and returns false. Entries added before the failure
                // stay in the list.
                썝.썫("Erro no método obterCertificados(). Descrição " + erro.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns the stored list object itself, so adding to it from outside changes what the
        /// lookups see. Unknown codes give null.
        /// </summary>
        public List<썹> 썫(int tipocert)
        {
            switch (tipocert)
            {
                case 1:
                    {
                        return certificadosUsuario;
                    }
                case 2:
                    {
                        return certificadosMaquina;
                    }
                case 3:
                    {
                        return certificadosOutros;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Returns the first entry, in list order, whose two numbers match and whose date from 쌮()
        /// is later than today. Returns null when none matches.
        /// </summary>
        public 썹 쎦(int tipocert, String cnpj, String cpf)
        {
            foreach (썹 cert in this.썫(tipocert))
            {
                if (cert.쎖().Equals(cnpj) && cert.쎦().Equals(cpf) && cert.쌮() > DateTime.Today)
                {
                    return cert;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on the number alone, with no date check, and returns the first hit or null.
        /// </summary>
        public 썹 쎦(int tipocert, String emp_cnpj)
        {
            foreach (썹 cert in this.썫(tipocert))
            {
                if (cert.쎖().Equals(emp_cnpj))
                {
                    return cert;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true when the certificate is usable for the company number. Both outcomes are
        /// recorded through 썪, and a failure also sends a notice through 썍 and logs through 썝.
        /// </summary>
        public Boolean 쎦(X509Certificate2 cert, String int_cnpj, ConexaoBanco con, String mensagem, int tipoNota)
        {
            썪 ba = new 썪(con);
            썍 enot = new 썍(con);

            Boolean protegido = false;

            // The certificate must exist, have a NotAfter after midnight today and have a
            // non-empty subject. For example, a NotAfter of today at 15:00 still passes. Anything
            // else falls through to the -2 failure path.
            if (cert != null && cert.NotAfter > DateTime.Today && cert.Subject.Length > 0)
            {
                // Runs for every certificate that reaches this branch, before the outcome is
                // known.
                ba.쎦(-2, int_cnpj);
                bool podeassinar = 쌮쌳.쎦(cert.Subject, cert.NotBefore, cert.NotAfter);

                if (!podeassinar)
                {
                    // The protection check only runs when signing is not possible.
                    protegido = chaveProtegida(cert);
                }

                // This fails only when both conditions hold. A certificate that fails the signing
                // check but whose key is not protected still returns true.
                if (!podeassinar & protegido)
                {
                    ba.쎦(int_cnpj, -8, "Certificado com problemas. Reinstale ou gere um novo certificado. Verifique as permissões do certificado quanto à proteção de chave privada (ativar proteção forte, deve estar desmarcada).");
                    enot.쎦(":tbody: Foi detectado pela ferramenta de atualização de notas (Busca NF-e) um problema com o seu certificado digital da certificadora (listado abaixo), o mesmo deverá ser reinstalado, caso o problema persista, a próxima etapa é gerar um novo certificado digital na sua certificadora. Verifique as permissões de proteção de chave privada (ativar proteção forte, deve estar desmarcada).  Certificado: " + 쌮쌳.쎦(int_cnpj, 0) + ":hbr:");
                    썝.쎦(mensagem + "Empresa: " + 쌮쌳.쎦(int_cnpj, 0));
                    return false;
                }
                else
                {
                    ba.쎦(-8, int_cnpj);
                    return true;
                }
            }

            // The status text comes from 썛 with the col_emp_cnpj placeholder replaced by the
            // formatted company number.
            ba.쎦(int_cnpj, -2, 썛(tipoNota).Replace("col_emp_cnpj", 쌮쌳.쎦(int_cnpj, 0)));
            enot.쎦(":tbody: Foi detectado pela ferramenta de atualização de notas (Busca NF-e) um problema com o seu certificado digital da certificadora (listado abaixo), o mesmo deverá ser reinstalado, caso o problema persista, a próxima etapa é gerar um novo certificado digital na sua certificadora. Verifique as permissões de proteção de chave privada (ativar proteção forte, deve estar desmarcada).  Certificado: " + 쌮쌳.쎦(int_cnpj, 0) + ":hbr:");
            썝.쎦(mensagem + "Empresa: " + 쌮쌳.쎦(int_cnpj, 0));
            return false;
        }

        /// <summary>
        /// The same flow keyed by a list of registration values. Its messages name the
        /// certificate's simple name instead of a company number.
        /// </summary>
        public Boolean 쎦(X509Certificate2 cert, List<String> inscricoes, ConexaoBanco con, String mensagem, int idCertificado)
        {
            썪 ba = new 썪(con);
            썍 enot = new 썍(con);

            Boolean protegido = false;

            if (cert != null && cert.NotAfter > DateTime.Today && cert.Subject.Length > 0)
            {
                ba.쎦(-2, inscricoes);
                bool podeassinar = 쌮쌳.쎦(cert.Subject, cert.NotBefore, cert.NotAfter);

                if (!podeassinar)
                {
                    protegido = chaveProtegida(cert);
                }

                if (!podeassinar & protegido)
                {
                    ba.쎦(inscricoes, -8, "Certificado com problemas. Reinstale ou gere um novo certificado. Verifique as permissões do certificado quanto à proteção de chave privada (ativar proteção forte, deve estar desmarcada).");
                    enot.쎦(":tbody: Foi detectado pela ferramenta de atualização de notas (Busca NF-e), que o certificado digital da certificadora (listado abaixo) não está instalado na máquina, favor instalar o certificado para que a atualização de notas seja realizada corretamente." + " Certificado: " + cert.GetNameInfo(X509NameType.SimpleName, false) + ":hbr:");
                    썝.쎦(mensagem + "Certificado: " + cert.GetNameInfo(X509NameType.SimpleName, false) + ":hbr:");
                    return false;
                }
                else
                {
                    ba.쎦(-8, inscricoes);
                    return true;
                }
            }

            // The certificate may be null on this path, so an empty name is used instead.
            String nomeCertificado = cert != null ? cert.GetNameInfo(X509NameType.SimpleName, false) : "";

            ba.쎦(inscricoes, -2, 썛(idCertificado));
            enot.쎦(":tbody: Foi detectado pela ferramenta de atualização de notas (Busca NF-e), que o certificado digital da certificadora (listado abaixo) não está instalado na máquina, favor instalar o certificado para que a atualização de notas seja realizada corretamente." + " Certificado: " + nomeCertificado + ":hbr:");
            썝.쎦(mensagem + "Certificado: " + nomeCertificado + ":hbr:");
            return false;
        } 

        /// <summary>
        /// Maps a code to a status message. Any code not listed gets the general advice text.
        /// </summary>
        private String 썛(int codigo)
        {
            switch (codigo)
            {
                case 썌.썫쎓: return "Certificado com problemas. Verifique se o certificado está instalado corretamente.";
                case 썌.썫썞: return "Certificado com problemas. Verifique se o Cadeia de Certificados está instalado corretamente.";
                case 썌.썫쎣: return "Certificado com problemas. Verifique se o Cadeia de Certificados e a Senha de instalação estão corretamente.";
                default: return "Certificado com problemas. Confira se o certificado digital está instalado, se a cadeia de certificados está instalada, e caso exista mais de um certificado válido para a empresa exclua os antigos.";
            }
        }

        /// <summary>
        /// A key from the CryptoAPI provider reports its container's Protected flag. A CNG key
        /// counts as protected when its UI protection level is not None. Any other key type gives
        /// false.
        /// </summary>
        private Boolean chaveProtegida(X509Certificate2 cert)
        {
            try
            {
                RSA Key = cert.GetRSAPrivateKey();
                return Key is RSACryptoServiceProvider ? ((RSACryptoServiceProvider)Key).CspKeyContainerInfo.Protected
                    : Key is RSACng && ((RSACng)Key).Key.UIPolicy.ProtectionLevel != CngUIProtectionLevels.None;
            }
            catch (Exception Ex)
            {
                // An error reading the key is treated as protected, so a certificate that also
                // cannot sign fails in the callers.
                썝.썫("Erro ao acessar a propriedade Key. " + Ex.Message);
                return true;
            }
        }
    }
}
