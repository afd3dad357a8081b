/*
 * Wraps Windows X.509 certificate store work: installing from bytes or from a file with its
 * password, removing, finding by subject or by display name, loading, checking expiry and checking
 * the CNPJ root read from an extension. Every public method catches exceptions and returns a
 * RetornoCertificado holding a success flag, a message from b.af, exception text and, for known
 * failures, one of the negative codes declared below. CryptographicExceptions go through
 * TratarErroCriptografia, which turns the low 16 bits of the HRESULT into the password or
 * invalid-file code. The byte-array InstalarCertificado writes a temporary file with
 * GravarArquivoTemporario, installs from that path and then deletes the file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


namespace 랫 {

    public class CertificadoDigital	{

        /// <summary>
        /// These values end up in RetornoCertificado's code. Several call sites write the literals
        /// (-1, -2, -3, -4, -5, -6) instead of these names, so a changed value must also be changed
        /// there.
        /// </summary>
        public const int NAO_ENCONTRADO = -1;
        public const int OPCAO_1 = 1;
        public const int OPCAO_2 = 2;
        public const int OPCAO_3 = 3;
        public const int ARQUIVO_NAO_ENCONTRADO = -2;
        public const int SENHA_INVALIDA = -3;
        public const int CERTIFICADO_VENCIDO = -4;
        public const int ARQUIVO_INVALIDO = -5;
        public const int CNPJ_DIVERGENTE = -6;

        public static RetornoCertificado InstalarCertificado(byte[] conteudo, string extensao, string senha, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser) {

            string arquivoTemporario;
            RetornoCertificado retorno = new RetornoCertificado();

            arquivoTemporario = null;

            try
            {

                // The temp file gets a random GUID name plus the caller's extension. If writing
                // fails, retorno keeps that failure and nothing is installed.
                retorno = GravarArquivoTemporario(conteudo, extensao);

                if (retorno.IsSucesso()) {

                    // The temp path comes back as the result object. It is kept here so the
                    // finally block can delete it even when installation throws.
                    arquivoTemporario = (string) retorno.GetObjeto();

                    retorno = InstalarCertificado(arquivoTemporario, senha, StoreName.My, StoreLocation.CurrentUser);
                }

            } 
            catch (CryptographicException erroCriptografia) {

                retorno = TratarErroCriptografia(erroCriptografia);

            } 
            catch (Exception erro) {

                // Exceptions that are not cryptographic carry no code, so the code stays 0.
                retorno = new RetornoCertificado(false, b.af.렉럸(), erro);

            } 
            finally {

                // The file is deleted after both success and failure. Errors while deleting are
                // swallowed so they cannot replace the installation result.
                if (!string.IsNullOrEmpty(arquivoTemporario))
                {
                    try {

                        File.Delete(arquivoTemporario);

                    } 
                    catch {
                    }
                }
            }

            return retorno;
        }

        public static RetornoCertificado InstalarCertificado(string caminho, string senha, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser) {

            X509Store repositorio = null;
            RetornoCertificado retorno;

            try 
            {

                // PersistKeySet keeps the imported private key stored after this object is
                // released, so the certificate added to the store stays usable with its key. A
                // wrong password or an unreadable file throws CryptographicException here.
                X509Certificate2 x509Certificate2 = new X509Certificate2(caminho, senha, X509KeyStorageFlags.PersistKeySet);
                repositorio = new X509Store(nomeRepositorio, localRepositorio);
                // ReadWrite is needed for Add. repositorio is assigned before Open, so the finally
                // block closes the store even if Open or Add throws.
                repositorio.Open(OpenFlags.ReadWrite);
                repositorio.Add(x509Certificate2);
                
                retorno = new RetornoCertificado(true);
                // The installed certificate is returned to the caller as the result object, inside
                // a new 랪.
                retorno.SetObjeto(new 랪(x509Certificate2));


            } 
            catch (CryptographicException erroCriptografia) {

                retorno = TratarErroCriptografia(erroCriptografia);

            } 
            catch (Exception erro) {

                retorno = new RetornoCertificado(false, b.af.렉럂(), erro);
            
            } 
            finally {

                if (repositorio != null)
                    repositorio.Close();
            }

            return retorno;
        }


        public static RetornoCertificado RemoverCertificado(string nomeAssunto, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser) {

            X509Store repositorio = new X509Store(nomeRepositorio, localRepositorio);
            RetornoCertificado retorno;

            try 
            {
            
                repositorio.Open(OpenFlags.ReadWrite);
                // FindBySubjectName matches any subject that contains nomeAssunto, and validOnly
                // false includes expired certificates. Every match is removed together, not only
                // an exact match.
                X509Certificate2Collection certificados = repositorio.Certificates.Find(X509FindType.FindBySubjectName, nomeAssunto, false);

                if ((certificados != null) && (certificados.Count > 0)){

                    repositorio.RemoveRange(certificados);
                    retorno = new RetornoCertificado(true);
                
                }
                else {

                    // Finding nothing still counts as success, with code -1 (NAO_ENCONTRADO), so
                    // callers can tell that nothing was removed.
                    retorno = new RetornoCertificado(true, b.af.렉럪(), -1);
                }

            } 
            catch (Exception erro) {

                retorno = new RetornoCertificado(false, b.af.렉럲(), erro);
                
            } 
            finally {

                // The store is closed on every path, including after an exception.
                repositorio.Close();
            
            }

            return retorno;
        }

        public static RetornoCertificado BuscarCertificado(string nomeAssunto, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser) {

            X509Store repositorio = new X509Store(nomeRepositorio, localRepositorio);
            RetornoCertificado retorno;

            try {
            
                repositorio.Open(OpenFlags.ReadWrite);

                X509Certificate2Collection certificados = repositorio.Certificates.Find(X509FindType.FindBySubjectName, nomeAssunto, false);

                if ((certificados != null) && (certificados.Count > 0)){

                    retorno = new RetornoCertificado(true);
                    // When several subjects contain the name, only the first match is returned.
                    retorno.SetObjeto((object) new 랪(certificados[0]));
                
                }
                else {

                    // Unlike RemoverCertificado, a miss here is a failure with code -1.
                    retorno = new RetornoCertificado(false, b.af.렉럪(), -1);
                
                }

                // Returning from inside try still runs the finally block, so the store is closed.
                return retorno;
            } 
            catch (CryptographicException erroCriptografia) {

                retorno = TratarErroCriptografia(erroCriptografia);
                
            } 
            catch (Exception erro) {

                retorno = new RetornoCertificado(false, b.af.렉럿(), erro);
                
            } 
            finally {

                repositorio.Close();
            
            }

            return retorno;
        }

        public static RetornoCertificado BuscarCertificadoPorNome(string nome, StoreName nomeRepositorio = StoreName.My, StoreLocation localRepositorio = StoreLocation.CurrentUser) {

            X509Store repositorio = new X509Store(nomeRepositorio, localRepositorio);
            // The store is opened before the try block, so an error while opening reaches the
            // caller as an exception and not as a RetornoCertificado.
            repositorio.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection certificados = repositorio.Certificates;

            RetornoCertificado retorno;

            try 
            {
                // The result starts as not found (-1). Each match overwrites it, so with several
                // matches the last one enumerated wins.
                retorno = new RetornoCertificado(false, b.af.렉럪(), -1);
                X509Certificate2Enumerator enumerador = certificados.GetEnumerator();

                while (enumerador.MoveNext()) {

                    X509Certificate2 certificado = enumerador.Current;
                    
                    // The display name takes precedence. The subject's simple name is compared
                    // only when FriendlyName is empty. For example, a certificate with friendly
                    // name "A" and simple name "B" matches nome "A" but not "B". The comparison is
                    // exact and case-sensitive.
                    if (certificado.FriendlyName.Length == 0) {

                        if (certificado.GetNameInfo(X509NameType.SimpleName, false) == nome) {

                            retorno = new RetornoCertificado(true);
                            retorno.SetObjeto((object)new 랪(certificado));

                        }

                    }
                    else if (certificado.FriendlyName == nome) {

                        retorno = new RetornoCertificado(true);
                        retorno.SetObjeto((object)new 랪(certificado));

                    }
                                        
                }

            }
            catch (CryptographicException erroCriptografia) {

                retorno = TratarErroCriptografia(erroCriptografia);
                
            }
            catch (Exception erro) {

                retorno = new RetornoCertificado(false, b.af.렉럿(), erro);
                
            }
            finally {

                repositorio.Close();
            
            }

            return retorno;
        }

        
        public static RetornoCertificado VerificarValidade(랪 certificado) {

            RetornoCertificado retorno;

            try{

                // The certificate counts as valid only while the DateTime from 렉() is strictly
                // later than the local current time. An equal or earlier value gives code -4. A
                // null certificado ends in the catch block with no code.
                if (certificado.렉().CompareTo(System.DateTime.Now) > 0) {

                    retorno = new RetornoCertificado(true);
                    
                }
                else {

                    retorno = new RetornoCertificado(false, b.af.렉럞(), -4);

                }

            }
            catch (Exception erro) {

                retorno = new RetornoCertificado(false, b.af.렉럄(), erro);

            }

            return retorno;
        }
        

        public static RetornoCertificado ValidarCnpj(랪 certificado, string raizCnpj) {

            RetornoCertificado retorno;
            
            string cnpj = b.af.랿();

            try
            {
                retorno = new RetornoCertificado(true);

                X509ExtensionEnumerator extensoes = certificado.럾().Extensions.GetEnumerator();

                while (extensoes.MoveNext()) {
                
                    // Format(true) renders an extension as several lines of text. Splitting on
                    // both CR and LF with RemoveEmptyEntries gives one entry per line, whatever
                    // the line-ending style.
                    string[] linhas = extensoes.Current.Format(true).Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int indice = 0; indice < linhas.Length; ++indice)
                    {

                        // Only a trimmed line that starts with the marker from b.af.렉랛() is
                        // parsed. The text after its first '=' is split on spaces into hex tokens.
                        if (linhas[indice].Trim().StartsWith(b.af.렉랛())){

                            string[] valores = linhas[indice].Substring(linhas[indice].IndexOf('=') + 1).Split(new char[] { ' ' });

                            byte[] bytesCnpj = new byte[14];

                            // Tokens 0 and 1 are skipped and the next 14 tokens are read as hex
                            // bytes. For example, if tokens 2 and 3 are "31" and "32", the result
                            // starts with "12". With fewer than 16 tokens an index error is thrown
                            // and reported by the catch block.
                            for (int posicao = 0; posicao < bytesCnpj.Length; ++posicao){

                                bytesCnpj[posicao] = Convert.ToByte(valores[posicao + 2], 16);
                            
                            }

                            // The 14 bytes are decoded as UTF-8, so 14 ASCII digits become a
                            // 14-character string.
                            cnpj = Encoding.UTF8.GetString(bytesCnpj);
                            
                            break;
                        }
                    }

                    // Scanning of further extensions stops once cnpj holds text.
                    if (!string.IsNullOrEmpty(cnpj))
                    {
                        break;
                    }
                }

                // Only the first 8 characters are compared with raizCnpj, exactly and
                // case-sensitively. A mismatch gives code -6. A cnpj shorter than 8 characters
                // makes Substring throw, which is caught below as a failure.
                if (!cnpj.Substring(0, 8).Equals(raizCnpj))
                {
                    retorno = new RetornoCertificado(false, b.af.렉럝(), -6);
                }
            }
            catch (Exception erro)
            {
                retorno = new RetornoCertificado(false, b.af.렉렆(), erro);
            }


            return retorno;
        }

        public static RetornoCertificado CarregarCertificado(string caminho, string senha)
        {

            RetornoCertificado retorno;
            
            try
            {

                // Loads from the file with the default key storage flags and does not touch any
                // store.
                X509Certificate2 certificado = new X509Certificate2(caminho, senha);
                retorno = new RetornoCertificado(true);
                retorno.SetObjeto((object)new 랪(certificado));
            
            }
            catch (CryptographicException erroCriptografia)
            {

                retorno = TratarErroCriptografia(erroCriptografia);

            }
            catch (Exception erro)
            {

                retorno = new RetornoCertificado(false, b.af.렉럂(), erro);
            
            }

            return retorno;
        }

        public static RetornoCertificado LerArquivo(string caminho)
        {

            RetornoCertificado retorno = new RetornoCertificado();
            
            try
            {

                if (File.Exists(caminho))
                {

                    retorno.SetSucesso(true);
                    // On success the file's whole contents are the result object, as a byte array.
                    retorno.SetObjeto((object)File.ReadAllBytes(caminho));

                }
                else
                {
                    // A missing file raises no exception: success stays false, the code is -2 and
                    // no message is set.
                    retorno.SetCodigo(-2);
                }

            }
            catch (Exception erro)
            {

                retorno = new RetornoCertificado(false, b.af.렉랬(), erro);
            
            }

            return retorno;
        }

        private static RetornoCertificado GravarArquivoTemporario(byte[] conteudo, string extensao)
        {

            string caminho;
            RetornoCertificado retorno = new RetornoCertificado();
            
            try
            {
                // GetTempPath ends with a directory separator, so plain concatenation gives a full
                // path. The GUID keeps names from clashing between installs.
                caminho = Path.GetTempPath() + Guid.NewGuid().ToString() + extensao;
                File.WriteAllBytes(caminho, conteudo);
                retorno.SetSucesso(true);
                retorno.SetObjeto((object)caminho);
            
            }
            catch (Exception erro)
            {

                retorno = new RetornoCertificado(false, b.af.렉럨(), erro);
            
            }

            return retorno;
        }

        public static RetornoCertificado ListarCertificadosValidos()
        {

            List<string> nomes = new List<string>();
            // The constructor that takes only a location opens the current user's My store.
            X509Store repositorio = new X509Store(StoreLocation.CurrentUser);
            
            try
            {
                repositorio.Open(OpenFlags.ReadOnly);
                // FindByTimeValid with DateTime.Now keeps certificates whose validity period
                // covers this moment. validOnly false means chain trust is not checked.
                X509Certificate2Enumerator enumerador = repositorio.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false).GetEnumerator();

                while (enumerador.MoveNext())
                {

                    X509Certificate2 certificado = enumerador.Current;
                    
                    // Names follow the same rule as BuscarCertificadoPorNome: FriendlyName, or
                    // else the simple name. A listed name can therefore be passed back to that
                    // method.
                    if (certificado.FriendlyName.Length == 0)
                    {

                        nomes.Add(certificado.GetNameInfo(X509NameType.SimpleName, false));

                    }
                    else
                    {

                        nomes.Add(certificado.FriendlyName);
                    
                    }

                }

                // The names are joined with the separator from b.af.렉럆() into the message, not the
                // result object. An empty match set still succeeds, with an empty string.
                return new RetornoCertificado(true, string.Join(b.af.렉럆(), nomes.ToArray()));

            }
            catch (Exception erro)
            {

                return new RetornoCertificado(false, b.af.렉럌(), erro);

            }
            finally
            {

                repositorio.Close();

            }

        }
        

        private static RetornoCertificado TratarErroCriptografia(CryptographicException erro)
        {

            RetornoCertificado retorno;

            // GetHRForException returns the HRESULT, and masking with 65535 keeps its low 16 bits.
            // For example, 0x80070056 & 0xFFFF = 86, which maps to SENHA_INVALIDA (-3).
            switch (System.Runtime.InteropServices.Marshal.GetHRForException(erro) & 65535)
            {

                case 86:

                    retorno = new RetornoCertificado(false, b.af.렉략(), erro, -3);
                
                    break;

                case 8201:

                    // 8201 maps to ARQUIVO_INVALIDO (-5).
                    retorno = new RetornoCertificado(false, b.af.렉랐(), erro, -5);
                
                    break;

                default:

                    // Any other cryptographic error carries no code, so the code stays 0.
                    retorno = new RetornoCertificado(false, b.af.렉럷(), erro);

                    break;

            }

            return retorno;
        }
    }
}
