/*
 * Installs, finds, removes and checks X.509 certificates in Windows certificate stores, and
 * reports results as Retorno objects rather than through return codes or thrown exceptions. Each
 * Retorno carries a success flag, a message, one of the negative constants as codigoAdicional, and
 * a payload in objetoAdicional such as a CertificadoX509, a temp path or file bytes. Installing
 * from bytes writes a temp file, installs it through the path overload, then deletes the file.
 * CryptographicExceptions go through verificarExecaoEspecifica, which turns known HRESULTs into
 * the password or file-format codes.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace ServicoComunicadorWeb.Certificados
{
    public class ControleCertificados
    {

        /* CONSTANTES RETORNO */
        public const int CERTIFICADO_INEXISTENTE = -1;
        /// <summary>
        /// Negative values are failure codes stored in Retorno.codigoAdicional. A Retorno built
        /// without one leaves that code at 0.
        /// </summary>
        public const int ARQUIVO_INEXISTENTE = -2;
        public const int SENHA_INVALIDA = -3;
        public const int CERTIFICADO_EXPIRADO = -4;
        public const int FORMATO_ARQUIVO_INVALIDO = -5;
        public const int CNPJ_DIFERENTE = -6;
        /// <summary>
        /// Positive values name repository kinds and stay apart from the negative failure codes.
        /// </summary>
        public const int REPOSITORIO_USUARIO = 1;
        public const int REPOSITORIO_MAQUINA = 2;
        public const int REPOSITORIO_CARTAO = 3;

        #region Metodos de Instalacao: executa.

        /// <summary>
        /// The extensao argument is appended to the temp file name as is, so it must include the
        /// dot, for example ".pfx".
        /// </summary>
        public static Retorno adicionarCertificado(byte[] conteudo, string extensao, string senha, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser)
        {
            string caminhoCertificado = null;
            Retorno retorno = new Retorno();
            try
            {
                //Cria o certificado em disco
                retorno = criarCertificadoBytes(conteudo, extensao);

                // caminhoCertificado is set only after the temp file has been written, so the
                // finally block deletes only a file that exists.
                if (retorno.sucesso)
                {
                    caminhoCertificado = (string)retorno.objetoAdicional;
                    //Adiciona o certificado ao repositorio
                    retorno = adicionarCertificado(caminhoCertificado, senha, nomeRepositorio, localRepositorio);
                }
            }
            catch (CryptographicException ex)
            {
                retorno = verificarExecaoEspecifica(ex);
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao criar o certificado à partir do conteúdo", ex);
            }
            finally
            {
                //Remove o certificado do disco
                if (!String.IsNullOrEmpty(caminhoCertificado))
                {
                    try
                    {
                        // Failures while deleting are ignored, so the install result is not
                        // replaced by a cleanup error.
                        File.Delete(caminhoCertificado);
                    }
                    catch { }
                }
            }
            return retorno;
        }
        public static Retorno adicionarCertificado(string caminhoCertificado, string senha , StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser)
        {
            Retorno retorno;
            X509Store store = null;
            try
            {
                // PersistKeySet keeps the private key stored after this object is gone, so the
                // installed certificate stays usable from the store.
                X509Certificate2 x509 = new X509Certificate2(caminhoCertificado, senha, X509KeyStorageFlags.PersistKeySet);

                store = new X509Store(nomeRepositorio, localRepositorio);
                store.Open(OpenFlags.ReadWrite);
                store.Add(x509);

                retorno = new Retorno(true);
                retorno.objetoAdicional = new CertificadoX509(x509);

            }
            catch (CryptographicException ex)
            {
                retorno = verificarExecaoEspecifica(ex);
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao criar o certificado à partir do caminho", ex);
            }
            finally
            {
                if (store != null)
                {
                    // store is still null if building the certificate failed, so Close runs only
                    // on a store that was created.
                    store.Close();
                }
            }

            return retorno;
        }
        public static Retorno removerCertificado(String nomeCertificado, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser)
        {
            Retorno retorno;
            X509Store store = new X509Store(nomeRepositorio, localRepositorio);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                // FindBySubjectName matches the text anywhere in the subject name. validOnly false
                // also returns expired certificates.
                X509Certificate2Collection certificado = store.Certificates.Find(X509FindType.FindBySubjectName, nomeCertificado, false);
                if (certificado != null & certificado.Count > 0)
                {
                    // Removes every certificate the search returned, not just the first.
                    store.RemoveRange(certificado);
                    retorno = new Retorno(true);
                }
                else
                {
                    // A missing certificate counts as success here, flagged only by
                    // CERTIFICADO_INEXISTENTE. getCertificado returns false in the same case.
                    retorno = new Retorno(true, "Certificado inexistente", CERTIFICADO_INEXISTENTE);
                }
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao remover o certificado", ex);
            }
            finally
            {
                store.Close();
            }

            return retorno;
        }
        #endregion

        #region Metodos de leitura handle: pode executar.
        public static Retorno getCertificado(String nomeCertificado, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser)
        {
            Retorno retorno;
            X509Store store = new X509Store(nomeRepositorio, localRepositorio);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                X509Certificate2Collection certificado = store.Certificates.Find(X509FindType.FindBySubjectName, nomeCertificado, false);
                if (certificado != null & certificado.Count > 0)
                {
                    retorno = new Retorno(true);
                    // When several certificates match, only the first in the collection is
                    // wrapped.
                    retorno.objetoAdicional = new CertificadoX509(certificado[0]);
                }
                else
                {
                    retorno = new Retorno(false, "Certificado inexistente", CERTIFICADO_INEXISTENTE);
                }
            }
            catch (CryptographicException ex)
            {
                retorno = verificarExecaoEspecifica(ex);
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao obter o certificado", ex);
            }
            finally
            {
                store.Close();
            }

            return retorno;
        }
        /// <summary>
        /// Matches on FriendlyName when it is non-empty, and otherwise on the subject simple name.
        /// The comparison is exact, unlike the substring search in getCertificado.
        /// </summary>
        public static Retorno getCertificadoInstalado(String nomeCertificado, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser)
        {
            X509Store repositorio = new X509Store(nomeRepositorio, localRepositorio);
            repositorio.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificadosEncontrados = repositorio.Certificates;
            Retorno retorno;
            try
            {
                retorno = new Retorno(true);
                // The loop does not stop at a match, so when several certificates match, the last
                // one enumerated is returned.
                foreach (X509Certificate2 x509Certificado in certificadosEncontrados)
                {
                    if (x509Certificado.FriendlyName.Length == 0)
                    {
                        if (x509Certificado.GetNameInfo(X509NameType.SimpleName, false) == nomeCertificado)
                        {
                            retorno.objetoAdicional = new CertificadoX509(x509Certificado);
                        }
                    }
                    else
                    {
                        if (x509Certificado.FriendlyName == nomeCertificado)
                        {
                            retorno.objetoAdicional = new CertificadoX509(x509Certificado);
                        }
                    }

                }
                // objetoAdicional is still null only when nothing matched, and then the success
                // result is replaced by the not-found result.
                if (retorno.objetoAdicional == null)
                {
                    retorno = new Retorno(false, "Certificado inexistente", CERTIFICADO_INEXISTENTE);
                }
            }
            catch (CryptographicException ex)
            {
                retorno = verificarExecaoEspecifica(ex);
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao obter o certificado", ex);
            }
            finally
            {
                repositorio.Close();
            }


            return retorno;
        }

        #endregion

        #region Metodos de validacao
        public static Retorno verificaCertificadoExpirado(CertificadoX509 certificado)
        {
            Retorno retorno;
            try
            {
                // The certificate is valid only if NotAfter is strictly later than now. An end
                // date equal to now counts as expired. A null certificate throws here and ends in
                // the "Erro ao validar certificado" result.
                if (certificado.getValidadeFinal().CompareTo(DateTime.Now) > 0)
                {
                    retorno = new Retorno(true);
                }
                else
                {
                    retorno = new Retorno(false, "Certificado expirado", CERTIFICADO_EXPIRADO);
                }
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao validar certificado", ex);
            }
            return retorno;
        }

        public static Retorno verificaCNPJCertificado(CertificadoX509 certificado, String CNPJEmpresa)
        {
            Retorno retorno;
            String CNPJCertificado = "";
            try
            {
                retorno = new Retorno(true);

                // Verificando pelo atributo 2.16.76.1.3.3 da extensão retorna o CNPJ
                foreach (X509Extension ext in certificado.getX509Certificado().Extensions)
                {
                    // Format(true) puts each field of the extension on its own line. Splitting on
                    // both CR and LF with RemoveEmptyEntries gives one entry per line, whatever
                    // the line endings.
                    string[] cert = ext.Format(true).Split(new char[] { '\n', '\r' },
                            StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < cert.Length; i++)
                    {
                        if (cert[i].Trim().StartsWith("2.16.76.1.3.3"))
                        {
                            string informacao = cert[i].Substring(cert[i].IndexOf('=') + 1);
                            // Takes the text after the first '=' and splits it on spaces into hex
                            // tokens. The first two tokens are skipped, and the next 14 are parsed
                            // as bytes and decoded as UTF-8 text.
                            string[] informacaoChar = informacao.Split(' ');

                            //Converte o hexadecimal para caracter
                            byte[] vetor1 = new byte[14];
                            for (int j = 0; j < vetor1.Length; j++)
                            {
                                vetor1[j] = System.Convert.ToByte(informacaoChar[j + 2], 16);
                            }
                            CNPJCertificado = System.Text.Encoding.UTF8.GetString(vetor1);
                            break;
                        }
                    }

                    // Stops at the first extension that yields a CNPJ.
                    if (!String.IsNullOrEmpty(CNPJCertificado))
                    {
                        break;
                    }
                }

                // Only the first 8 characters are compared, so CNPJEmpresa must be that
                // 8-character prefix, not the full 14-character number. If no extension yielded a
                // value, CNPJCertificado is still empty and Substring throws, which ends in the
                // "Erro ao validar CNPJ" result.
                if (!CNPJCertificado.Substring(0, 8).Equals(CNPJEmpresa))
                {
                    retorno = new Retorno(false, "Certificado digital não pertence a esta empresa", CNPJ_DIFERENTE);
                }
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao validar CNPJ", ex);
            }
            return retorno;
        }
        #endregion

        #region Metodos de leitura: certificados sem repositorio

        #region Criacao de certificados
        public static Retorno criarCertificado(string caminhoCertificado, string senha)
        {
            Retorno retorno;
            try
            {
                //Cria o certificado
                X509Certificate2 x509 = new X509Certificate2(caminhoCertificado, senha);
                retorno = new Retorno(true);
                retorno.objetoAdicional = new CertificadoX509(x509);

            }
            catch (CryptographicException ex)
            {
                retorno = verificarExecaoEspecifica(ex);
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao criar o certificado à partir do caminho", ex);
            }
            return retorno;
        }

        /// <summary>
        /// Retorna o arquivo (.pfx/.p12) em formato (bytes[])
        /// </summary>
        public static Retorno getBytesArquivoCertificado(string caminhoCertificado)
        {
            Retorno retorno = new Retorno();
            try
            {
                // For a missing file, sucesso stays false from the default constructor and only
                // the ARQUIVO_INEXISTENTE code is set. No message is given.
                if (File.Exists(caminhoCertificado))
                {
                    retorno.sucesso = true;
                    retorno.objetoAdicional = File.ReadAllBytes(caminhoCertificado);
                }
                else
                {
                    retorno.codigoAdicional = ARQUIVO_INEXISTENTE;
                }

            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao pegar conteúdo do certificado", ex);
            }
            return retorno;
        }

        private static Retorno criarCertificadoBytes(Byte[] conteudo, string extensao)
        {
            String caminho;
            Retorno retorno = new Retorno();
            try
            {
                //Cria um arquivo no disco
                caminho = System.IO.Path.GetTempPath() + Guid.NewGuid() + extensao;
                System.IO.File.WriteAllBytes(caminho, conteudo);

                retorno.sucesso = true;
                retorno.objetoAdicional = caminho;
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao criar certificado por conteúdo", ex);
            }

            return retorno;
        }

        #endregion

        #endregion

        public static Retorno getCertificados()
        {
            Retorno retorno;
            List<String> certificadosEncontrados = new List<String>();
            X509Store store = new X509Store(StoreLocation.CurrentUser);

            try
            {
                store.Open(OpenFlags.ReadOnly);

                X509Certificate2Collection coll = store.Certificates;
                // Keeps only certificates whose validity period includes the current time.
                X509Certificate2Collection collTemp = coll.Find(X509FindType.FindByTimeValid, DateTime.Now, false);

                foreach (X509Certificate2 x509Cert in collTemp)
                {
                    if (x509Cert.FriendlyName.Length == 0)
                    {
                        certificadosEncontrados.Add(x509Cert.GetNameInfo(X509NameType.SimpleName, false));
                    }
                    else
                    {
                        certificadosEncontrados.Add(x509Cert.FriendlyName);
                    }
                }
                // The names go into mensagemRetorno, separated by tabs. For example, one
                // certificate with friendly name "A" and one without a friendly name give "A" +
                // tab + that certificate's subject simple name.
                retorno = new Retorno(true, string.Join("\t", certificadosEncontrados.ToArray()));
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, "Erro ao obter lista de certificados", ex);
            }
            finally
            {
                store.Close();
            }

            return retorno;
        }

        #region Metodos privados
        private static Retorno verificarExecaoEspecifica(CryptographicException ex)
        {
            Retorno retorno;

            // Only the low 16 bits of the HRESULT are compared, so for example 0x80070056 masks to
            // 0x56. Any other value gives the generic error with no code.
            switch (Marshal.GetHRForException(ex) & 0xFFFF)
            {
                case 0x56:
                    retorno = new Retorno(false, "Senha inválida", ex, SENHA_INVALIDA);
                    break;
                case 0x2009:
                    retorno = new Retorno(false, "Formato do arquivo inválido", ex, FORMATO_ARQUIVO_INVALIDO);
                    break;
                default:
                    retorno = new Retorno(false, "Erro na construção do certificado", ex);
                    break;
            }

            return retorno;
        }
        #endregion
    }
}
