/*
 * Static helpers shared by the program, holding no state of their own: they validate and mask
 * Brazilian tax IDs, convert text, Base64, GZip and XML, do date and time arithmetic, and build
 * paths, a web proxy and grid styles. The regime checks read the global flags in
 * Servico.DadosAplicacao, and failures are logged through ControleLog. The path builders all start
 * from getCaminhoExe, and getInscricaoComMascara calls isCNPJValido to choose between two masks.
 * The XML readers take a model number: 1 walks nfeProc/NF-e trees and 2 walks cteProc/CT-e trees;
 * for any other model they return an empty or zero result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Web;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    /// <summary>
    /// Métodos auxiliares utilizados pelo programa
    /// </summary>
    public static class UtilsCW
    {
        #region Autilitários Diversos

        /// <summary>
        /// Obtem o nome da maquina de execução do programa
        /// </summary>
        /// <returns></returns>
        public static string getComputerName()
        {
            // Returns the local machine's name as the runtime reports it, with no domain suffix.
            return Environment.MachineName;
        }

        /// <summary>
        /// Obtém o caminho de execução do programa
        /// </summary>
        /// <returns></returns>
        public static string getCaminhoExe()
        {
            // The trailing separator is trimmed so getCaminhoINI and getCaminhoExeRegedit can each
            // append exactly one separator without doubling it.
            string lstrDirBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            return lstrDirBase;
        }

        /// <summary>
        /// Opções da linha de comando da aplicação visual: 0 conexão do escritório, 1 condição SQL,
        /// 2 iniciar o processo ao abrir, 3 caminho do banco, 7 pasta dos XML, 8 situação do vínculo, 9 fim de opção
        /// </summary>
        public static string[] comandosLinhaExecucao()
        {
            // Callers pick options by array position, so reordering or inserting entries would
            // shift every index the summary lists. Entries ending in "=" expect the value to
            // follow directly, and the others are plain flags.
            return new string[] { "/conexao", "/sql=", "/iniciar", "/caminho=", "/usuario=", "/senha=", "/log", "/diretorio=", "/vincula=", " /" };
        }

        /// <summary>
        /// Função que converte caracteres especiais para o envio em XML
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static string converteCaracteresEspeciais(string texto)
        {
            // Percent-encodes a fixed set of punctuation and leaves letters, digits and spaces
            // untouched. For example, "a=b&c" becomes "a%3Db%26c".
            string retorno = texto;

            // "%" must be replaced first: if it ran later, the "%" written by the other
            // replacements would be encoded again, turning "&" into "%2526" instead of "%26".
            retorno = retorno.Replace("%", "%25");
            retorno = retorno.Replace("&", "%26");
            retorno = retorno.Replace("$", "%24");
            retorno = retorno.Replace("+", "%2B");
            retorno = retorno.Replace(",", "%2C");
            retorno = retorno.Replace("/", "%2F");
            retorno = retorno.Replace(":", "%3A");
            retorno = retorno.Replace(";", "%3B");
            retorno = retorno.Replace("=", "%3D");
            retorno = retorno.Replace("?", "%3F");
            retorno = retorno.Replace("@", "%40");
            retorno = retorno.Replace("<", "%3C");
            retorno = retorno.Replace(">", "%3E");
            retorno = retorno.Replace("#", "%23");
            retorno = retorno.Replace("{", "%7B");
            retorno = retorno.Replace("}", "%7D");
            retorno = retorno.Replace("|", "%7C");
            retorno = retorno.Replace("\\\"", "%5C");
            retorno = retorno.Replace("^", "%5E");
            retorno = retorno.Replace("~~", "%7E");
            retorno = retorno.Replace("[", "%5B");
            retorno = retorno.Replace("]", "%5D");
            retorno = retorno.Replace("`", "%60");

            return retorno;
        }

        /// <summary>
        /// Função que descompacta um array de bytes GZIP.
        /// </summary>
        /// <param name="conteudo"></param>
        /// <returns></returns>
        public static string descompactarZIP(byte[] conteudo)
        {
            // Expects raw GZip data, not a zip archive. The using blocks dispose the reader, then
            // the GZip stream, then the memory stream, and data that is not valid GZip throws
            // InvalidDataException here.
            using (MemoryStream msi = new MemoryStream(conteudo))
            {
                using (GZipStream gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    using (StreamReader citReader = new StreamReader(gs, Encoding.UTF8))
                    {
                        // ReadToEnd runs inside all three using blocks, so the whole text is
                        // decoded before any stream is disposed. UTF-8 is assumed unless the
                        // reader detects a byte order mark.
                        return citReader.ReadToEnd();
                    }
                }
            }
        }

        public static string removeNaoNumeros(string str)
        {
            // Keeps digits only, so "12.345/6-7" becomes "1234567". Every validator and masker in
            // this class strips its input through here first.
            Regex rgx = new Regex("[^\\d]");
            return rgx.Replace(str, "");
        }

        public static string removeLetras(string str)
        {
            // Removes ASCII letters only; accented letters and punctuation stay, so "Ab1ç-2"
            // becomes "1ç-2".
            return Regex.Replace(str, "[A-Za-z]", "");
        }

        public static int ParseToInt(string asValor)
        {
            return CustomExtensions.ParseToInt(asValor);
        }

        /// <summary> registra o erro no log de erros </summary>
        public static void EscreveErro(string asMensagem)
        {
            // Thin wrapper, so callers in this layer log through ControleLog without referencing
            // it directly.
            ControleLog.inserirLogException(asMensagem);
        }

        public static Uteis.Comum.Retorno montaRetornoFalha(string asMensagem)
        {
            // Builds a failed Retorno carrying the message as given.
            return new Uteis.Comum.Retorno(false, asMensagem);
        }

        public static Uteis.Comum.Retorno montaRetornoFalha(Exception aErro)
        {
            // Keeps only the exception's Message; the stack trace and inner exceptions are
            // dropped, and a null exception throws here.
            return new Uteis.Comum.Retorno(false, aErro.Message);
        }

        /// <summary> a aplicação roda com o banco local do cliente (SQLite), sem o banco do escritório </summary>
        public static bool isRegimeExecutaLocal()
        {
            // The three regime checks are driven by two flags, and for any combination exactly one
            // of them is true. ibIxteBex is ignored when ibEscritorio is false.
            return !global::Servico.DadosAplicacao.ibEscritorio;
        }

        /// <summary> escritório chamado pelo sistema contábil (linha de comando da conexão) </summary>
        public static bool isRegimeEscritorioContabil()
        {
            // Office regime where ibIxteBex is false; see isRegimeExecutaLocal for how the three
            // regimes split.
            return global::Servico.DadosAplicacao.ibEscritorio && !global::Servico.DadosAplicacao.ibIxteBex;
        }

        /// <summary> escritório chamado pelo painel web </summary>
        public static bool isRegimeEscritorioInternet()
        {
            // Office regime where ibIxteBex is true.
            return global::Servico.DadosAplicacao.ibEscritorio && global::Servico.DadosAplicacao.ibIxteBex;
        }

        public static XmlNode ConvertStringToXMLNode(string as_texto)
        {
            XmlDocument myxml = new XmlDocument();
            // LoadXml throws XmlException on malformed text, and nothing here catches it.
            myxml.LoadXml(as_texto);

            // The returned root element still belongs to the new XmlDocument, so it must be
            // imported before it can be added to another document.
            XmlNode myXmlNode = myxml.DocumentElement;

            return myXmlNode;
        }

        public static XmlDocument ConvertStringToXMLDocument(string as_texto)
        {
            XmlDocument myxml = new XmlDocument();
            // Same parsing as ConvertStringToXMLNode, but returns the whole document so callers
            // can search it with GetElementsByTagName.
            myxml.LoadXml(as_texto);
            return myxml;
        }

        public static Boolean isInscricaoValida(string asInscricao)
        {
            // The non-short-circuit "|" runs both checks. Since one needs 14 digits and the other
            // 11, at most one of them can succeed.
            return isCNPJValido(asInscricao) | isCPFValido(asInscricao);
        }

        public static Boolean isCNPJValido(string asInscricao)
        {
            long digitox;
            long digitoy;
            // Stripping first means masked input such as "11.222.333/0001-81" is checked as its 14
            // digits, and int.Parse below only ever sees digit characters.
            asInscricao = removeNaoNumeros(asInscricao);
            // Shared weight table: the first check digit uses entries 1 to 12
            // (5,4,3,2,9,8,7,6,5,4,3,2) over digits 1 to 12, and the second uses all 13 entries
            // over digits 1 to 13.
            int[] multiplicador = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            bool bResult = false;

            if (asInscricao.Length == 14)
            {
                //Calculo do primeiro digito verificador
                digitox = 0;
                // Worked example with 11222333000181: the weighted sum of the first 12 digits is
                // 102, 102 mod 11 = 3, and 11 - 3 = 8, which matches the 13th digit.
                for (int i = 0; i < multiplicador.Length - 1; i++)
                {
                    digitox += int.Parse(asInscricao[i].ToString())*int.Parse(multiplicador[i + 1].ToString());
                }

                digitox = digitox % 11;
                // A remainder of 0 or 1 maps to check digit 0. Any other remainder r gives 11 - r,
                // which is always a single digit from 2 to 9.
                digitox = digitox < 2 ? 0 : 11 - digitox;

                if (digitox.ToString() == asInscricao.Substring(12, 1))
                {
                    digitoy = 0;
                    // The second pass includes the first check digit just confirmed. Continuing
                    // the example, the weighted sum is 120, 120 mod 11 = 10, and 11 - 10 = 1,
                    // which matches the last digit, so the result is true.
                    for (int i = 0; i < multiplicador.Length; i++)
                    {
                        digitoy += int.Parse(asInscricao[i].ToString())*int.Parse(multiplicador[i].ToString());
                    }

                    digitoy = digitoy % 11;
                    digitoy = digitoy < 2 ? 0 : 11 - digitoy;

                    // The second digit is only computed when the first one matched; any other
                    // length or mismatch leaves the result false.
                    bResult = digitoy.ToString() == asInscricao.Substring(13, 1);
                }
                else
                {
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        public static Boolean isCAEPFValido(string asInscricao)
        {
            // Only the length is checked: any 14 digits left after stripping are accepted, and no
            // check digit is computed.
            asInscricao = removeNaoNumeros(asInscricao);
            int qtd_digitos = asInscricao.Replace(" ", "").Length;

            if (qtd_digitos != 14)
            {
                return false;
            }

            return true;
        }

        public static Boolean isCPFValido(string asInscricao)
        {
            long digitox; //primeiro digito
            long digitoy; //segundo digito
            // Same scheme as isCNPJValido, using 11 digits and a descending weight table.
            asInscricao = removeNaoNumeros(asInscricao);
            // The first check digit uses weights 10 down to 2 over digits 1 to 9, and the second
            // uses 11 down to 2 over digits 1 to 10.
            int[] multiplicador = new int[10] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            bool bResult = false;

            if (asInscricao.Length == 11)
            {
                //Calculo do primeiro digito verificador
                digitox = 0;
                // Worked example with 52998224725: the first sum is 295, 295 mod 11 = 9, and 11 -
                // 9 = 2, which matches the 10th digit.
                for (int i = 0; i < multiplicador.Length - 1; i++)
                {
                    digitox += int.Parse(asInscricao[i].ToString())*int.Parse(multiplicador[i + 1].ToString());
                }

                digitox = digitox % 11;
                digitox = digitox < 2 ? 0 : 11 - digitox;

                if (digitox.ToString() == asInscricao.Substring(9, 1))
                {
                    digitoy = 0;
                    for (int i = 0; i < multiplicador.Length; i++)
                    {
                        // The second sum is 347, 347 mod 11 = 6, and 11 - 6 = 5, which matches the
                        // 11th digit, so the result is true.
                        digitoy += int.Parse(asInscricao[i].ToString())*int.Parse(multiplicador[i].ToString());
                    }

                    digitoy = digitoy % 11;
                    digitoy = digitoy < 2 ? 0 : 11 - digitoy;

                    // Equality is checked on single-character strings, so the 0-to-9 result of the
                    // mod rule compares directly with the digit text.
                    bResult = digitoy.ToString() == asInscricao.Substring(10, 1);
                }
                else
                {
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        public static bool isCEIValido(string asInscricao)
        {
            try
            {
                // The digits of this fixed string serve as weights, paired position by position
                // with the first 11 characters of the input.
                string lstrInscAutor = "74185216374";

                int lintTotalSoma = 0;
                // The input is not stripped of non-digits here: a mask character, or input shorter
                // than 12 characters, throws inside the try and ends as false.
                for (int i = 1; i < 12; i++)
                {
                    int lintMultipl1 = Convert.ToInt32(lstrInscAutor.Substring(i - 1, 1));
                    int lintMultipl2 = Convert.ToInt32(asInscricao.Substring(i - 1, 1));

                    lintTotalSoma += lintMultipl1 * lintMultipl2;
                }

                int lintCountNumDigito = Convert.ToString(lintTotalSoma).Length;
                // Adds the units digit and the tens digit of the weighted sum; for a sum of 157
                // that gives 7 + 5 = 12. A sum below 10 has no tens digit, so Substring throws and
                // the catch returns false.
                int lintSomaAux = Convert.ToInt32(Convert.ToString(lintTotalSoma).Substring(lintCountNumDigito - 1, 1)) + Convert.ToInt32(Convert.ToString(lintTotalSoma).Substring(lintCountNumDigito - 2, 1));
                int lintDigitoVerif;

                // Maps the digit sum to a check digit: 11 to 18 gives 20 - sum (12 gives 8), 10
                // gives 1, and 0 to 9 gives 10 - sum (3 gives 7).
                if (lintSomaAux >= 11 & lintSomaAux <= 18)
                    lintDigitoVerif = 20 - lintSomaAux;
                else
                {
                    if (lintSomaAux == 10)
                        lintDigitoVerif = 1;
                    else
                        lintDigitoVerif = 10 - lintSomaAux;
                }

                // A sum of 0 yields 10 on the branch above, and that is folded to 1 here, so the
                // computed digit is always a single digit.
                if (lintDigitoVerif == 10) lintDigitoVerif = 1;

                // When the 12th digit given is 0 or 1, a computed 0 or 1 is accepted. Otherwise
                // the check falls through to the exact comparison below.
                if (Convert.ToInt32(asInscricao.Substring(11, 1)) < 2)
                {
                    if (lintDigitoVerif == 0 || lintDigitoVerif == 1) return true;
                }

                if (Convert.ToInt32(asInscricao.Substring(11, 1)) != lintDigitoVerif) return false;

                return true;
            }
            catch (Exception)
            {
                // Any parse or range failure, null input included, counts as an invalid CEI rather
                // than propagating the exception.
                return false;
            }
        }

        public static string getSomenteDigitos(string asExpressao)
        {
            // Returns only the first run of digits, or "" when there is none; "NF 123 série 4"
            // gives "123".
            string str = Regex.Match(asExpressao, @"\d+").Value;
            return str;
        }

        public static string[] getSomenteDigitosTodas(string asExpressao)
        {
            List<string> str = new List<string>();

            // Collects every run of digits in order, so "NF 123 série 4" gives ["123", "4"]. Text
            // without digits gives an empty array.
            foreach (Match m in Regex.Matches(asExpressao, @"\d+"))
            {
                str.Add(m.Value);
            }

            return str.ToArray();
        }

        public static bool isCertificadoA3(string asConteudoCertificado, DateTime adtDataInicio, DateTime adtDataFim)
        {
            // The year difference compares calendar years only, not the exact span: a certificate
            // starting in December and ending in January two years later counts as 2.
            int lintAnoInicio = int.Parse(adtDataInicio.ToString("yyyy"));
            int lintAnoFim = int.Parse(adtDataFim.ToString("yyyy"));
            int lintAnoDif = lintAnoFim - lintAnoInicio;

            string[] lstrFrasesChaveA3 = new string[]{
                                                            "RFB E-CNPJ A3",
                                                            "RFB E-CPF A3",
                                                            "RFB E-SERVIDOR A3",
                                                            "RFB E-CÓDIGO A3",
                                                            "RFB E-APLICACAO A3",
                                                            "RFB E-CODIGO A3",
                                                            "PESSOA JURÍDICA A3",
                                                            "PESSOA JURIDICA A3",
                                                            "CERTIFICADO PJ A3",
                                                            "AC CAIXA PJ V2",
                                                            "ASSINATURA TIPO A3"
                                                     };
            string[] lstrFrasesChaveA3Com1Ano = new string[]{"EM BRANCO"};

            for (int i = 0; i < lstrFrasesChaveA3.Length; i++)
            {
                // The certificate text and each phrase are both upper-cased, so the search ignores
                // case. The first phrase found returns true.
                if (asConteudoCertificado.ToUpper().Contains(lstrFrasesChaveA3[i].ToUpper()))
                {
                    return true;
                }
            }

            // Phrases in this second list only mark the certificate as A3 when its validity spans
            // more than one calendar year.
            for (int i = 0; i < lstrFrasesChaveA3Com1Ano.Length; i++)
            {
                if (asConteudoCertificado.ToUpper().Contains(lstrFrasesChaveA3Com1Ano[i].ToUpper()))
                {
                    if (lintAnoDif > 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool isCertificadoAtivaProtecaoChavesFortes(string asPrivateKey)
        {
            string lstrPK = asPrivateKey.ToLower();
            // Convert.ToBoolean accepts only "true" or "false", ignoring case and surrounding
            // whitespace; any other text throws FormatException.
            return Convert.ToBoolean(lstrPK);
        }

        public static bool isPossuiCaracteresEspeciais(string asTexto, ref string asConteudo)
        {
            // Returns true when the text holds only ASCII letters, digits and spaces, and false as
            // soon as any other character appears. Empty text also returns true.
            if (Regex.IsMatch(asTexto, @"^[a-zA-Z0-9 ]*$"))
            {
                // Because the pattern is anchored at both ends, the match is the whole input, so
                // asConteudo receives the text unchanged. It is left untouched when the method
                // returns false.
                asConteudo = Regex.Match(asTexto, @"^[a-zA-Z0-9 ]*$").Value;
                return true;
            }

            return false;
        }

        public static string getInscricaoComMascara(string asInscricao, int aiTipoInscricao = 0)
        {
            // Input is reduced to digits first, so already-masked text is re-masked cleanly, and
            // the recursive calls below can pass their result straight back in.
            asInscricao = removeNaoNumeros(asInscricao);

            // Explicit types follow eTipoInscricao (1 CNPJ, 2 CPF, 3 CEI, 6 CAEPF). An explicit
            // type with too few digits throws ArgumentOutOfRangeException from Substring.
            switch (aiTipoInscricao)
            {
                case 2: //cpf;
                    asInscricao = asInscricao.Substring(0, 3) + "." +
                                    asInscricao.Substring(3, 3) + "." +
                                    asInscricao.Substring(6, 3) + "-" +
                                    asInscricao.Substring(9, 2);
                    break;
                case 1: //cnpj;
                    // Example: "11222333000181" becomes "11.222.333/0001-81". The CAEPF mask below
                    // splits the same 14 digits as 3.3.3/3-2.
                    asInscricao = asInscricao.Substring(0, 2) + "." +
                                    asInscricao.Substring(2, 3) + "." +
                                    asInscricao.Substring(5, 3) + "/" +
                                    asInscricao.Substring(8, 4) + "-" +
                                    asInscricao.Substring(12, 2);
                    break;
                case 6: //caepf;
                    asInscricao = asInscricao.Substring(0, 3) + "." +
                                    asInscricao.Substring(3, 3) + "." +
                                    asInscricao.Substring(6, 3) + "/" +
                                    asInscricao.Substring(9, 3) + "-" +
                                    asInscricao.Substring(12, 2);
                    break;
                case 3: //cei;
                    // CEI gets no mask: its digits are returned exactly as stripped.
                    break;
                default:
                    // With no type given, the digit count decides the mask; lengths other than 11,
                    // 12 or 14 come back as bare digits.
                    switch (asInscricao.Length)
                    {
                        case 11: //Cpf
                            asInscricao = getInscricaoComMascara(asInscricao, 2);
                            break;
                        case 14:
                            // Fourteen digits fit both CNPJ and CAEPF, so a passing CNPJ check
                            // picks the CNPJ mask and anything else gets the CAEPF mask.
                            if (isCNPJValido(asInscricao))
                                asInscricao = getInscricaoComMascara(asInscricao, 1);
                            else
                                asInscricao = getInscricaoComMascara(asInscricao, 6);
                            break;
                        case 12: //Cei
                            asInscricao = getInscricaoComMascara(asInscricao, 3);
                            break;
                    }
                    break;
            }
            return asInscricao;
        }

        public static string getIdentificadorEscritorioComMascara(string asCodigoIdentificador)
        {
            // Requires at least 13 characters and splits them 3.4.5-1: "1234567890123" becomes
            // "123.4567.89012-3". Shorter input throws.
            return asCodigoIdentificador.Substring(0, 3) + "." + asCodigoIdentificador.Substring(3, 4) + "." + asCodigoIdentificador.Substring(7, 5) + "-" + asCodigoIdentificador.Substring(12, 1);
        }

        public static string getInscricaoSemMascara(string asInscricao)
        {
            // Removes only ".", "/" and "-"; spaces and other characters stay, unlike
            // removeNaoNumeros, which keeps nothing but digits.
            return asInscricao.Replace(".", "").Replace("/", "").Replace("-", "");
        }

        public static DateTime criarDataPrimeiroDia(int aiMes, int aiAno)
        {
            // A month outside 1 to 12, or an invalid year, throws ArgumentOutOfRangeException.
            return new DateTime(aiAno, aiMes, 1);
        }

        public static int Mod(int a, int n)
        {
            // Floored modulo, whose result takes the sign of n: Mod(-7, 3) computes floor(-2.33) =
            // -3, then -7 - (-9) = 2, whereas C#'s % operator would give -1.
            return a - ((int)Math.Floor((double)a / (double)n) * n);
        }

        public static string formatarChaveNFe(string asChaveOriginal)
        {
            // Needs at least 44 characters and groups them 2-2/2-2.3.3/4-2-2-3-3.3.3-3.3.3-1,
            // adding 16 separators for a 60-character result. Shorter input throws
            // ArgumentOutOfRangeException.
            string lstrChaveFormatada =  asChaveOriginal.Substring(0, 2)
                                                + "-"+
                                                asChaveOriginal.Substring(2, 2)
                                                + "/"+
                                                asChaveOriginal.Substring(4, 2)
                                                + "-"+
                                                asChaveOriginal.Substring(6, 2)
                                                + "."+
                                                asChaveOriginal.Substring(8, 3)
                                                + "."+
                                                asChaveOriginal.Substring(11, 3)
                                                + "/"+
                                                asChaveOriginal.Substring(14, 4)
                                                + "-"+
                                                asChaveOriginal.Substring(18, 2)
                                                + "-"+
                                                asChaveOriginal.Substring(20, 2)
                                                + "-" +
                                                asChaveOriginal.Substring(22, 3)
                                                + "-" +
                                                asChaveOriginal.Substring(25, 3)
                                                + "." +
                                                asChaveOriginal.Substring(28, 3)
                                                + "." +
                                                asChaveOriginal.Substring(31, 3)
                                                + "-" +
                                                asChaveOriginal.Substring(34, 3)
                                                + "." +
                                                asChaveOriginal.Substring(37, 3)
                                                + "." +
                                                asChaveOriginal.Substring(40, 3)
                                                + "-" +
                                                asChaveOriginal.Substring(43, 1);
            return lstrChaveFormatada;
        }

        public static DateTime converteTimeSpanParaDateTime(TimeSpan atsValor)
        {
            // Adds the span to today's midnight, so a span over 24 hours lands on a later day and
            // a negative span lands on an earlier one.
            return DateTime.Now.Date + atsValor;
        }

        public static TimeSpan converteDateTimeParaTimeSpan(DateTime adtValor)
        {
            return adtValor.TimeOfDay;
        }

        /// <summary>
        /// Converte uma string que pode assumir os valores S ou N em boleano true ou false respectivamente.
        /// </summary>
        /// <param name="asValor"></param>
        /// <returns></returns>
        public static bool converteStringParaBoolean(string asValor)
        {
            // Only "S" in either case gives true. The value is not trimmed, so " S " is false, and
            // null, empty or whitespace are false too.
            if (!String.IsNullOrWhiteSpace(asValor))
            {
                if (asValor.ToUpper().Equals("S"))
                {
                    return true;
                }
            }
            return false;
        }

        public static int secondsAfter(DateTime adtStart, DateTime adtEnd)
        {
            // Returns the signed number of seconds from adtStart to adtEnd, computed in three
            // branches depending on how the calendar dates compare.
            int lintTotalDays = 0;
            int lintTotalSeconds = 0;

            DateTime ldtStartDate = adtStart.Date;
            DateTime ldtEndDate = adtEnd.Date;

            TimeSpan ltsStartTime = adtStart.TimeOfDay;
            TimeSpan ltsEndTime = adtEnd.TimeOfDay;

            // Same date: only the times of day differ, and the result is negative when the end
            // time comes first.
            if (ldtStartDate == ldtEndDate)
            {
                TimeSpan tmMinus = (ltsEndTime).Subtract(ltsStartTime);
                lintTotalSeconds = Convert.ToInt32(tmMinus.TotalSeconds);
            }
            else if (ldtStartDate < ldtEndDate)
            {
                // Later end date: counts from the start time to 23:59:59, adds 86400 for each
                // whole day strictly between the dates, then adds the end's time of day plus 1 for
                // the second that 23:59:59 leaves out.
                TimeSpan lFinalTime = TimeSpan.Parse("23:59:59");
                lFinalTime = lFinalTime.Subtract(ltsStartTime);

                lintTotalSeconds = Convert.ToInt32(lFinalTime.TotalSeconds);
                
                TimeSpan tmdiff = (ldtEndDate).Subtract(ldtStartDate);
                // One is subtracted so only the days strictly between the two dates count as full
                // days; for consecutive dates this gives 0.
                lintTotalDays = Convert.ToInt32(tmdiff.TotalDays) - 1; //diferença de dias;

                if (lintTotalDays > 0)
                    lintTotalSeconds += 86400 * lintTotalDays;

                int liTotSegAux = lintTotalSeconds;

                TimeSpan lInitTime = ltsEndTime.Subtract(TimeSpan.Parse("00:00:00"));
                // Example: 23:00:00 on one day to 01:00:00 the next gives 3599 + 0 + 3600 + 1 =
                // 7200 seconds.
                lintTotalSeconds = liTotSegAux + Convert.ToInt32(lInitTime.TotalSeconds) + 1;
            }
            else
            {
                // Earlier end date: mirrors the forward branch with negative values, starting from
                // minus the start's time of day.
                TimeSpan lFinalTime = TimeSpan.Parse("00:00:00");
                lFinalTime = lFinalTime.Subtract(ltsStartTime);
                lintTotalSeconds = Convert.ToInt32(lFinalTime.TotalSeconds);

                TimeSpan tmdiff = (ldtEndDate).Subtract(ldtStartDate);
                // Adding one (the day count is negative) leaves only the whole days strictly
                // between the dates. Example: 01:00:00 on day D back to 23:00:00 on day D-2 gives
                // -1 day, so -3600 - 86400 - 3599 - 1 = -93600.
                lintTotalDays = Convert.ToInt32(tmdiff.TotalDays) + 1; //diferença de dias

                if (lintTotalDays < 0)
                {
                    lintTotalSeconds += 86400 * lintTotalDays;

                    int liTotSegAux = lintTotalSeconds;

                    TimeSpan lInitTime = ltsEndTime.Subtract(TimeSpan.Parse("23:59:59"));
                    lintTotalSeconds = liTotSegAux + Convert.ToInt32(lInitTime.TotalSeconds) - 1;
                }
            }

            return lintTotalSeconds;
        }

        public static System.Net.WebProxy criaWebProxy(string asProxy, int aiPorta, string asUsuario, string asSenha)
        {
            if (!asProxy.Contains("http")) asProxy = "http://" + asProxy;
            // Turns backslashes typed after the scheme into the forward slashes Uri needs.
            if (asProxy.Contains(@"http:\\")) asProxy = asProxy.Replace(@"http:\\", @"http://");

            // The port is always appended, so asProxy must not already carry one. Malformed text
            // throws UriFormatException.
            Uri lUriProxy = new Uri(String.Format("{0}:{1}", asProxy, aiPorta));
            ICredentials icredentials_proxy = new NetworkCredential(asUsuario, asSenha);
            // The true argument bypasses the proxy for local addresses, null means no bypass list,
            // and the credentials are sent to the proxy.
            WebProxy lwpWebProxy = new WebProxy(lUriProxy, true, null, icredentials_proxy);
            return lwpWebProxy;
        }

        public static string decodeDocZip(XmlNode axmlNode, string docZipInnerText)
        {
            try
            {
                // The document's text is Base64 of GZip data, decoded first here and then
                // decompressed by descompactarZIP.
                byte[] base64Bytes = Convert.FromBase64String(docZipInnerText);
                return descompactarZIP(base64Bytes);
            }
            catch (Exception e)
            {
                ControleLog.inserirLogException("Erro durante execução do método decodeDocZip(): " + e.Message);
                // Failures are logged and reported as "", so callers cannot tell a bad payload
                // apart from an empty document.
                return "";
            }
        }

        /// <summary>
        /// Verifica se o email é válido
        /// </summary>
        /// <param name="as_email"></param>
        /// <returns></returns>
        public static Boolean isEmailValido(String as_email)
        {
            Regex rgxEmail = new Regex(@"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$");

            if (rgxEmail.IsMatch(as_email))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string encodeStringToBase64String(string asToEncode)
        {
            // Pairs with decodeStringFromBase64String: both use UTF-8, so text round-trips
            // unchanged, accented characters included.
            byte[] bytes_tipoConsulta = System.Text.Encoding.UTF8.GetBytes(asToEncode);
            return Convert.ToBase64String(bytes_tipoConsulta);
        }

        public static string decodeStringFromBase64String(string asEncoded)
        {
            // Text that is not valid Base64 throws FormatException.
            byte[] bytes_tipoConsulta = Convert.FromBase64String(asEncoded);
            return System.Text.Encoding.UTF8.GetString(bytes_tipoConsulta);
        }

        public static string gf_null(string asVar)
        {
            // Only null is replaced; an empty string is returned as is.
            if (asVar == null) asVar = "";

            return asVar;
        }

        public static string gf_null(string asVar, string asPadrao)
        {
            // Same rule with a caller-chosen default, which is used only when the value is null.
            if (asVar == null) asVar = asPadrao;

            return asVar;
        }

        /// <summary>
        /// Data como texto; sem data, a data de hoje
        /// </summary>
        public static string gf_null_date(DateTime? adtVar)
        {
            // Formatting follows the current culture's default, which includes a time part; a null
            // value yields today at midnight.
            return (adtVar ?? DateTime.Today).ToString();
        }

        /// <summary>
        /// Tipos de inscrição das empresas (TINS_EMP)
        /// </summary>
        public enum eTipoInscricao { CNPJ = 1, CPF = 2, CEI = 3, CAEPF = 6 }

        public static int gf_null_int(string asVar)
        {
            int resultado = 0;

            // Null gives 0, but "" or non-numeric text throws FormatException from
            // Convert.ToInt32.
            if (asVar != null) resultado = Convert.ToInt32(asVar);

            return resultado;
        }

        public static bool possuiCaracteresInvalidos(string s, ref string caracteres_invalidos)
        {
            // Reset on every call, so a stale list from an earlier call never survives.
            caracteres_invalidos = "";

            // Each listed character is reported once, in this fixed order rather than the order it
            // appears in the text: "a b/c#" yields "'#', '/', ' '".
            if (s.IndexOf("#") >= 0) caracteres_invalidos += "'#'";
            if (s.IndexOf("~") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'~'";
            if (s.IndexOf("%") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'%'";
            if (s.IndexOf("&") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'&'";
            if (s.IndexOf("*") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'*'";
            if (s.IndexOf("{") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'{'";
            if (s.IndexOf("}") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'}'";
            if (s.IndexOf("\\") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'\\'";
            if (s.IndexOf(":") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "':'";
            if (s.IndexOf("<") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'<'";
            if (s.IndexOf(">") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'>'";
            if (s.IndexOf("?") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'?'";
            if (s.IndexOf("/") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'/'";
            if (s.IndexOf("+") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'+'";
            if (s.IndexOf("|") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "'|'";
            if (s.IndexOf(" ") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", " : "") + "' '";

            // True when at least one listed character, the space included, was found.
            return caracteres_invalidos != "";
        }

        public static DataGridViewCellStyle getStyleHabilitado()
        {
            // A new style object on each call, so callers may change it without affecting other
            // cells. Empty colors leave those properties unset, so the grid's inherited styles
            // apply.
            return new DataGridViewCellStyle
            {
                BackColor = System.Drawing.SystemColors.Window,
                ForeColor = System.Drawing.Color.Empty,
                SelectionBackColor = System.Drawing.Color.Empty,
                SelectionForeColor = System.Drawing.Color.Empty,
            };
        }

        public static DataGridViewCellStyle getStyleDesabilitado()
        {
            // Same as getStyleHabilitado, except that the ButtonFace background marks the cell as
            // disabled.
            return new DataGridViewCellStyle
            {
                BackColor = System.Drawing.SystemColors.ButtonFace,
                ForeColor = System.Drawing.Color.Empty,
                SelectionBackColor = System.Drawing.Color.Empty,
                SelectionForeColor = System.Drawing.Color.Empty,
            };
        }

        public static string getParametrosExeRegedit(bool abInicializacaoTipoAutomatica)
        {
            // The result is always the fixed name followed by "|"; the program folder is appended
            // only for automatic start, so otherwise the string ends with the pipe.
            string lstrParam = "WebServiceBelmeLio" + "|";

            if (abInicializacaoTipoAutomatica)
                lstrParam += getCaminhoExe();

            return lstrParam;
        }

        public static string getCaminhoExeRegedit()
        {
            // Relies on getCaminhoExe having trimmed its trailing separator, so the literal
            // backslash is the only separator.
            return UtilsCW.getCaminhoExe() + "\\ImportacaoRegedit.exe";
        }

        public static string getCaminhoINI()
        {
            // Like getCaminhoExeRegedit, but uses the platform separator character instead of a
            // literal backslash.
            return UtilsCW.getCaminhoExe() + Path.DirectorySeparatorChar + "BuscaNFe.ini";
        }

        public static void matarProcesso(string astrNomeProcesso)
        {
            Process lprocObj;
            // GetProcessesByName expects the name without ".exe" and matches every local process
            // with that name, so all of them are killed.
            Process[] arrProcess = Process.GetProcessesByName(astrNomeProcesso);
            for (int i = 0; i < arrProcess.Length; i++)
            {
                lprocObj = arrProcess[i];
                // Kill throws if a process cannot be terminated or has already exited, and that
                // stops the loop for the remaining processes.
                lprocObj.Kill();
            }
        }

        public static bool isEmitente(int aiTpNota, string asCNPJEmitente, string asCNPJEmpresa)
        {
            // Inscriptions are compared as exact strings, so a masked value never equals an
            // unmasked one. The check also requires tpNF 1.
            return (asCNPJEmitente == asCNPJEmpresa && aiTpNota == 1);
        }

        public static int getTipoNotaXML(XmlDocument aXmlNota, int aiModeloNota)
        {
            // Stays 0 for any model other than 1 or 2.
            int liTipoNota = 0;
            switch (aiModeloNota)
            {
                case 1:
                    // Reads the first element named by the constant; if it is missing, the null
                    // node throws, and non-numeric text throws FormatException.
                    liTipoNota = Convert.ToInt32(
                                                    aXmlNota.GetElementsByTagName(
                                                                                        ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_TPNF)[0].InnerText
                                                 );
                    break;
                case 2:
                    liTipoNota = 1; //NO CTE NAO CONSULTAMOS NOTAS DE ENTRADA, MAS SO NOTAS DE SAIDA AUTORIZADAS NA DOWNLOAD
                    break;
            }

            return liTipoNota;
        }

        /// <summary>
        /// Utilizado apenas para as notas de saída onde é declarados vários XMLs autorizados para download em "NFeDownloadNFResult".
        /// Em regra a tag "autXML" contem apenas uma inscrição;
        /// </summary>
        /// <param name="aXMLNota"></param>
        /// <param name="asCNPJConsulta"></param>
        /// <returns></returns>
        public static bool isAutorizadoNotaSaida(XmlDocument aXMLNota, string asCNPJConsulta)
        {
            string lstrAutCNPJ;
            bool isAutorizado = false;

            // Searches every authorization element in the whole document, not only the first one.
            XmlNodeList lreturn = aXMLNota.DocumentElement.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_DOWNLOAD_NFE_AUTXML);

            foreach (XmlNode xmlNode in lreturn)
            {
                lstrAutCNPJ = xmlNode.InnerText;

                // Exact string match: the first matching inscription returns true, and a document
                // without these tags returns false.
                isAutorizado = (lstrAutCNPJ == asCNPJConsulta);
                if (isAutorizado) return isAutorizado;
            }

            return isAutorizado;
        }

        public static bool isDestinatario(int aiTpNota, string asCNPJDestinatario, string asCNPJEmpresa)
        {
            bool isDest = false;
            // Same condition as isEmitente: tpNF 1 and an exact string match of the inscriptions.
            if (asCNPJDestinatario == asCNPJEmpresa && aiTpNota == 1)
            {
                isDest = true;
            }

            return isDest;
        }

        public static string getInscricaoEmitente(XmlDocument aXMLNota, int aiModelo, int aiTipoNota = 0)
        {
            string lstrRetorno = "";

            // Type 3 reads the cancellation tags, searching the whole document and preferring CNPJ
            // over CPF. Indexing an XmlNodeList past its end yields null, which is what lets these
            // null checks work.
            if (aiTipoNota == 3)
            {
                if (aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CNPJ_EMITENTE)[0] != null)
                {
                    lstrRetorno = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CNPJ_EMITENTE)[0].InnerText;
                }
                else if (aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CPF_EMITENTE)[0] != null)
                {
                    lstrRetorno = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CPF_EMITENTE)[0].InnerText;
                }
            }
            else
            {
                switch (aiModelo)
                {
                    case 1:
                        // For a full nfeProc document, only the direct children of the first
                        // "emit" element are read, so a CNPJ belonging to another party is never
                        // picked up.
                        if (aXMLNota.DocumentElement.Name == "nfeProc")
                        {
                            if (aXMLNota.GetElementsByTagName("emit")[0][ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE] != null)
                            {
                                lstrRetorno = aXMLNota.GetElementsByTagName("emit")[0][ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE].InnerText;
                            }
                            else if (aXMLNota.GetElementsByTagName("emit")[0][ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE] != null)
                            {
                                lstrRetorno = aXMLNota.GetElementsByTagName("emit")[0][ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE].InnerText;
                            }
                        }
                        else
                        {
                            // For any other root, the first matching tag anywhere in the document
                            // is used, CNPJ before CPF.
                            if (aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE)[0] != null)
                            {
                                lstrRetorno = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE)[0].InnerText;
                            }
                            else if (aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE)[0] != null)
                            {
                                lstrRetorno = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE)[0].InnerText;
                            }
                        }
                        break;
                    case 2:
                        // Walks cteProc/CTe/infCte/emit by child name; a missing level throws
                        // NullReferenceException. Returns "" when neither CNPJ nor CPF is present,
                        // or for any other model.
                        if (aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CNPJ")[0] != null)
                        {
                            lstrRetorno = aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CNPJ")[0].InnerText;
                        }
                        else if (aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CPF")[0] != null)
                        {
                            lstrRetorno = aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CPF")[0].InnerText;
                        }
                        break;
                }
            }

            return lstrRetorno;
        }

        public static string getInscricaoDestinatario(XmlDocument aXmlNota, int aiModelo)
        {
            string lstrRetorno = "";
            string lstrInscricaoDestinatario = "";
            int liIdTagAdicional4 = 0;

            switch (aiModelo)
            {
                case 1:
                    // Model 1 reads nfeProc/NFe/infNFe/dest, preferring CNPJ over CPF, and yields
                    // "" when neither is present. A missing dest throws.
                    if (aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_DESTINATARIO)[0] != null)
                    {
                        lstrInscricaoDestinatario = aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_DESTINATARIO)[0].InnerText;
                    }
                    else if (aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_DESTINATARIO)[0] != null)
                    {
                        lstrInscricaoDestinatario = aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_DESTINATARIO)[0].InnerText;
                    }
                    else
                    {
                        lstrInscricaoDestinatario = "";
                    }
                    break;

                case 2:
                    liIdTagAdicional4 = 0;

                    //se nao existir o infCte\ide\toma4, segnifica que a informação do Tomador está em infCte\ide\toma3\toma
                    if (aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma3"] != null)
                    {
                        // The toma code decides which party is the taker. When neither toma3 nor
                        // toma4 is present, it stays 0 and the sender ("rem") is used.
                        liIdTagAdicional4 = Convert.ToInt32(aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma3"].GetElementsByTagName("toma")[0].InnerText);
                    }
                    else if (aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma4"] != null)
                    {
                        liIdTagAdicional4 = Convert.ToInt32(aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma4"].GetElementsByTagName("toma")[0].InnerText);
                    }

                    // Maps the code to the infCte child that holds the party: 0 rem, 1 exped, 2
                    // receb, 3 dest, 4 toma4. For example, toma 3 reads infCte/dest/CNPJ.
                    switch (liIdTagAdicional4)
                    {
                        case 0:
                            lstrRetorno = "rem";
                            break;
                        case 1:
                            lstrRetorno = "exped";
                            break;
                        case 2:
                            lstrRetorno = "receb";
                            break;
                        case 3:
                            lstrRetorno = "dest";
                            break;
                        case 4:
                            lstrRetorno = "toma4";
                            break;
                    }

                    // Codes 0 to 3 name a direct child of infCte, and either a CNPJ or a CPF is
                    // taken from it.
                    if (liIdTagAdicional4 != 4)
                    {
                        if (aXmlNota["cteProc"]["CTe"]["infCte"][lstrRetorno].GetElementsByTagName("CNPJ")[0] != null)
                        {
                            lstrInscricaoDestinatario = aXmlNota["cteProc"]["CTe"]["infCte"][lstrRetorno].GetElementsByTagName("CNPJ")[0].InnerText;
                        }
                        else if (aXmlNota["cteProc"]["CTe"]["infCte"][lstrRetorno].GetElementsByTagName("CPF")[0] != null)
                        {
                            lstrInscricaoDestinatario = aXmlNota["cteProc"]["CTe"]["infCte"][lstrRetorno].GetElementsByTagName("CPF")[0].InnerText;
                        }
                    }
                    else //Neste caso, a tag adicional4 é a CNPJ/CPF que será o destintario;
                    {
                        // Code 4 keeps the party inside ide/toma4, and only a CNPJ there is read;
                        // without one, the result stays "".
                        if (aXmlNota["cteProc"]["CTe"]["infCte"]["ide"][lstrRetorno].GetElementsByTagName("CNPJ")[0] != null)
                        {
                            //Tomador não possui a tag infCte\ide\toma4\UF
                            lstrInscricaoDestinatario = aXmlNota["cteProc"]["CTe"]["infCte"]["ide"][lstrRetorno].GetElementsByTagName("CNPJ")[0].InnerText;
                        }
                    }
                    break;
            }

            return lstrInscricaoDestinatario;
        }

        public static string getChaveDocumento(XmlDocument aXMLNota, int aiModelo)
        {
            string lstrChave = "";
            switch (aiModelo)
            {
                case 1:
                    // Reads the first element named by the cancellation key constant; a missing
                    // element throws.
                    lstrChave = aXMLNota.GetElementsByTagName(ServicoComunicadorWeb.WebServiceFederal.ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CHAVE)[0].InnerText;
                    break;
                case 2:
                    // CT-e keys come from the first chCTe element anywhere in the document.
                    lstrChave = aXMLNota.GetElementsByTagName("chCTe")[0].InnerText;
                    break;
            }
            return lstrChave;
        }

        public static bool isSaidaEmissaoTerceiro(int aiTpNota, string asCNPJEmit, string asCNPJDest, string asCNPJEmpresa)
        {
            // True only for tpNF 0 when the company is the recipient and a different party issued
            // the document.
            bool liEmissaoTerceiro = false;
            //Saida
            if (aiTpNota == 0)
            {
                //Emissao do Terceiro
                if (asCNPJDest == asCNPJEmpresa && asCNPJDest != asCNPJEmit)
                {
                    liEmissaoTerceiro = true;
                }
            }

            return liEmissaoTerceiro;
        }

        public static int getCufAutor(string asUF)
        {
            int liCufAutor = 0;

            // Matching is exact and case-sensitive, so "sp", an unknown code or null gives 0.
            switch (asUF)
            {
                case "RO":
                    liCufAutor = 11;
                    break;
                case "AC":
                    liCufAutor = 12;
                    break;
                case "AM":
                    liCufAutor = 13;
                    break;
                case "RR":
                    liCufAutor = 14;
                    break;
                case "PA":
                    liCufAutor = 15;
                    break;
                case "AP":
                    liCufAutor = 16;
                    break;
                case "TO":
                    liCufAutor = 17;
                    break;
                case "MA":
                    liCufAutor = 21;
                    break;
                case "PI":
                    liCufAutor = 22;
                    break;
                case "CE":
                    liCufAutor = 23;
                    break;
                case "RN":
                    liCufAutor = 24;
                    break;
                case "PB":
                    liCufAutor = 25;
                    break;
                case "PE":
                    liCufAutor = 26;
                    break;
                case "AL":
                    liCufAutor = 27;
                    break;
                case "SE":
                    liCufAutor = 28;
                    break;
                case "BA":
                    liCufAutor = 29;
                    break;
                case "MG":
                    liCufAutor = 31;
                    break;
                case "ES":
                    liCufAutor = 32;
                    break;
                case "RJ":
                    liCufAutor = 33;
                    break;
                case "SP":
                    liCufAutor = 35;
                    break;
                case "PR":
                    liCufAutor = 41;
                    break;
                case "SC":
                    liCufAutor = 42;
                    break;
                case "RS":
                    liCufAutor = 43;
                    break;
                case "MS":
                    liCufAutor = 50;
                    break;
                case "MT":
                    liCufAutor = 51;
                    break;
                case "GO":
                    liCufAutor = 52;
                    break;
                case "DF":
                    liCufAutor = 53;
                    break;
            }
            return liCufAutor;
        }

        public static int getIndexFromTipoInscricao(int aiTipoInscricao)
        {
            int liTipoInscricao = 0;

            // Maps eTipoInscricao values 1, 2, 3 and 6 to list positions 0 to 3; any other value
            // maps to 0, the CNPJ position.
            switch (aiTipoInscricao)
            {
                case 1: //CNPJ
                    liTipoInscricao = 0;
                    break;
                case 2: //CPF
                    liTipoInscricao = 1;
                    break;
                case 3: //CEI
                    liTipoInscricao = 2;
                    break;
                case 6: //CAEPF
                    liTipoInscricao = 3;
                    break;
            }

            return liTipoInscricao;
        }

        public static int getTipoInscricaoFromIndex(int aiIndex)
        {
            // Inverse of getIndexFromTipoInscricao, so 6 gives 3 and 3 gives 6 again. An unknown
            // position falls back to 1, which is CNPJ.
            int liTipoInscricao = 1;
            switch (aiIndex)
            {
                case 0:     //CNPJ
                    liTipoInscricao = 1;
                    break;
                case 1:     //CPF
                    liTipoInscricao = 2;
                    break;
                case 2:     //CEI
                    liTipoInscricao = 3;
                    break;
                case 3:     //CAEPF
                    liTipoInscricao = 6;
                    break;
            }
            return liTipoInscricao;
        }
        #endregion
    }
}
