using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using System.Net.NetworkInformation;
using Servico;
using ServicoComunicadorWeb.WebServiceFederal;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    /// <summary>
    /// Stateless helpers with no fields, so any instance behaves the same. GetMacAddress is the
    /// only member that reads or writes shared state, through DadosAplicacao.
    /// </summary>
    public class UtilsThreadCW
    {
        /// <summary>
        ///     Construtor da classe
        /// </summary>
        public UtilsThreadCW()
        { }


        #region Strings

        /// <summary>
        ///     Metodo que retorna o nome da máquina (ComputerName)
        /// </summary>
        /// <returns>Nome da máquina</returns>
        public string getComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        ///     Metodo que retorna o caminho do executavel do BNFe.exe 
        /// </summary>
        /// <returns>Caminho do BNFe.exe</returns>
        public string getCaminhoExe()
        {
            // BaseDirectory ends with a separator, so GetDirectoryName returns the directory
            // itself without a trailing backslash. That is why the path builders below add @"\".
            string caminhoExe = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.ToString());
            return caminhoExe;
        }
            

        /// <summary>
        ///     Metodo que converte os caracteres especiais de uma string para uma URL
        /// </summary>
        /// <param name="texto">Texto a ser convertido</param>
        /// <returns>String convertida</returns>
        public string converteCaracteresEspeciais (string texto)
        {
            // "%" must be escaped first. Otherwise the "%" inside every escape added below would
            // be escaped again, for example "&" would become "%2526".
            texto = texto.Replace("%", "%25");         
            texto = texto.Replace("&", "%26");
            texto = texto.Replace("$", "%24");
            texto = texto.Replace("+", "%2B");
            texto = texto.Replace(",", "%2C");
            texto = texto.Replace("/", "%2F");
            texto = texto.Replace(":", "%3A");
            texto = texto.Replace(";", "%3B");
            texto = texto.Replace("=", "%3D");
            texto = texto.Replace("?", "%3F");
            texto = texto.Replace("@", "%40");
            texto = texto.Replace("<", "%3C");
            texto = texto.Replace(">", "%3E");
            texto = texto.Replace("#", "%23");
            texto = texto.Replace("{", "%7B");
            texto = texto.Replace("}", "%7D");
            texto = texto.Replace("|", "%7C");
            texto = texto.Replace("\\\"", "%5C");
            texto = texto.Replace("^", "%5E");
            texto = texto.Replace("~~", "%7E");
            texto = texto.Replace("[", "%5B");
            texto = texto.Replace("]", "%5D");
            texto = texto.Replace("`", "%60");
            return texto;
        }      

        /// <summary>
        ///     Metodo que descompacta um conteúdo em ZIP
        /// </summary>
        /// <param name="conteudo">Conteúdo a ser descompactado</param>
        /// <returns>Conteúdo descompactado</returns>
        public string descompactarZIP(byte[] conteudo)
        {
            // Only a gzip stream is accepted. Other data throws InvalidDataException. The output
            // is decoded as UTF-8, and disposing the reader also disposes the inner streams.
            using (MemoryStream ms = new MemoryStream(conteudo))
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    using (StreamReader sr = new StreamReader(zip, Encoding.UTF8))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        ///     Metodo tira os pontos, barras e traços
        /// </summary>
        /// <param name="str">Valor a ser validado </param>
        /// <returns>Valor sem pontuação</returns>
        public string removeNaoNumeros(string str)
        {
            // In .NET, \d also matches non-ASCII Unicode decimal digits, so those survive this
            // filter. A null input throws ArgumentNullException.
            var regex = new Regex(@"[^\d]");

            return regex.Replace(str, "");
        }


        /// <summary>
        ///     Metodo que converte um xml em formato string para node 
        /// </summary>
        /// <param name="as_texto">xml em formato string</param>
        /// <returns>xmlNode</returns>
        public XmlNode ConvertStringToXMLNode(string as_texto)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Malformed text throws XmlException. The root element is returned, and whitespace is
            // not preserved.
            xmlDocument.LoadXml(as_texto);
            XmlNode xmlnode = xmlDocument.DocumentElement;
            return xmlnode;
        }


        /// <summary>
        ///     Metodo que converte um xml em formato string para XmlDocument 
        /// </summary>
        /// <param name="as_texto">xml em formato string</param>
        /// <returns>XmlDocument</returns>
        public XmlDocument ConvertStringToXMLDocument(string as_texto, bool ab_preservarEspacos = false)
        {
            // Keep whitespace when the exact text of the document matters.
            XmlDocument xDoc = new XmlDocument { PreserveWhitespace = ab_preservarEspacos };
            xDoc.LoadXml(as_texto);
            return xDoc;
        }
        #endregion


        #region Validações

        /// <summary>
        ///     Metodo que valida CNPJ e CPF
        /// </summary>
        /// <param name="asInscricao">CNPJ ou CPF a ser validado</param>
        /// <returns>true caso seja um CNPJ ou CPF válido, senão false</returns>
        public bool isInscricaoValida(string asInscricao)
        {
            return isCNPJValido(asInscricao) || isCPFValido(asInscricao);
        }



        /// <summary>
        ///     Metodo que valida cnpj
        /// </summary>
        /// <param name="asInscricao">Valor a ser validado</param>
        /// <returns>true caso for um cnpj valido e false caso for invalido</returns>
        public bool isCNPJValido(string asInscricao)
        {
            long iCampoVerificador1 = 0;
            long iCampoVerificador2 = 0;

            string valor = removeNaoNumeros(asInscricao);
            bool bRetorno = false;

            int[] vetDefault = new int[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            // Masked input such as 00.000.000/0000-00 is accepted because non-digits were stripped
            // above. Any other length after stripping returns false without throwing.
            if (valor.Length == 14)
            {
                // The first check digit uses weights 5,4,3,2,9,8,7,6,5,4,3,2 over the first 12
                // digits (the array read from index 1). The second uses all 13 weights, 6 first,
                // over the first 13 digits, so it includes the first check digit. The second is
                // only computed when the first matches.
                for (int i = 0; i < vetDefault.Length - 1; i++)
                {
                    iCampoVerificador1 += (int.Parse(valor[i].ToString()) * int.Parse(vetDefault[i + 1].ToString()));
                }

                iCampoVerificador1 %= 11;
                // A remainder of 0 or 1 gives check digit 0; otherwise the digit is 11 minus the
                // remainder. For example, a sum of 23 gives 23 % 11 = 1, so the digit is 0. A sum
                // of 30 gives 30 % 11 = 8, so the digit is 11 - 8 = 3.
                iCampoVerificador1 = iCampoVerificador1 < 2 ? 0 : (11 - iCampoVerificador1);

                if (iCampoVerificador1.ToString() == valor.Substring(12, 1))
                {
                    for (int i = 0; i < vetDefault.Length; i++)
                    {
                        iCampoVerificador2 += (int.Parse(valor[i].ToString()) * int.Parse(vetDefault[i].ToString()));
                    }

                    iCampoVerificador2 %= 11;
                    iCampoVerificador2 = iCampoVerificador2 < 2 ? 0 : (11 - iCampoVerificador2);
                    bRetorno = iCampoVerificador2.ToString() == valor.Substring(13, 1);
                }
            }

            return bRetorno;
        }


        /// <summary>
        ///     Metodo que valida cpf
        /// </summary>
        /// <param name="asInscricao">Valor a ser validado</param>
        /// <returns>true caso for um cpf valido e false caso for invalido</returns>
        public bool isCPFValido(string asInscricao)
        {
            long iCampoVerificador1 = 0;
            long iCampoVerificador2 = 0;
            string valor = removeNaoNumeros(asInscricao);
          
            bool bRetorno = false;

            int[] vetDefault = new int[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

            if (valor.Length == 11)
            {
                // The first check digit uses weights 10 down to 2 over the first 9 digits. The
                // second uses 11 down to 2 over the first 10 digits, which includes the first
                // check digit. The rounding rule is the same as in isCNPJValido.
                for (int i = 0; i < vetDefault.Length - 1; i++)
                {
                    iCampoVerificador1 += (int.Parse(valor[i].ToString()) * int.Parse(vetDefault[i + 1].ToString()));
                }

                iCampoVerificador1 %= 11;
                iCampoVerificador1 = iCampoVerificador1 < 2 ? 0 : (11 - iCampoVerificador1);

                if (iCampoVerificador1.ToString() == valor.Substring(9, 1))
                {
                    for (int i = 0; i < vetDefault.Length; i++)
                    {
                        iCampoVerificador2 += (int.Parse(valor[i].ToString()) * int.Parse(vetDefault[i].ToString()));
                    }

                    iCampoVerificador2 %= 11;
                    iCampoVerificador2 = iCampoVerificador2 < 2 ? 0 : (11 - iCampoVerificador2);
                    bRetorno = iCampoVerificador2.ToString() == valor.Substring(10, 1);
                }
            }

            return bRetorno;
        }

        /// <summary>
        ///     Metodo que retorna a primeira sequência de digitos de uma string
        /// </summary>
        /// <param name="asExpressao">Valores para serem validados</param>
        /// <returns>Primeira sequência de digitos</returns>
        public string getSomenteDigitos(string asExpressao)
        {
            // Only the first run of digits is returned. When there are no digits, the result is
            // "".
            string valor = Regex.Match(asExpressao, @"\d+").Value;
            return valor;
        }

        /// <summary>
        ///     Metodo que retorna todas as sequências de digitos de uma string
        /// </summary>
        /// <param name="asExpressao">Valores para serem validados</param>
        /// <returns>Sequências de digitos</returns>
        public string[] getSomenteDigitosTodas(string asExpressao)
        {
            List<string> valores = new List<string>();
            foreach (Match valor in Regex.Matches(asExpressao, @"\d+"))
            {
                valores.Add(valor.Value);
            }

            return valores.ToArray();

        }

        /// <summary>
        ///     Metodo que valida se o certificado é A3 
        /// </summary>
        /// <param name="asConteudoCertificado">Conteudo do certificado, os parametros devem conter a resposta da pagina</param>
        /// <param name="adtDataInicio">DtaInicio do certificado</param>
        /// <param name="adtDataFim">DtaFim do certificado</param>
        /// <returns>true caso for valido, false caso não for valido</returns>
        public bool isCertificadoA3(string asConteudoCertificado, DateTime adtDataInicio, DateTime adtDataFim)
        {
            string[] codigosA3 = new string[] { "RFB E-CNPJ A3", "RFB E-CPF A3", "RFB E-SERVIDOR A3", "RFB E-CÓDIGO A3", "RFB E-APLICACAO A3", "RFB E-CODIGO A3",
                                                "PESSOA JURÍDICA A3", "PESSOA JURIDICA A3", "CERTIFICADO PJ A3", "AC CAIXA PJ V2", "ASSINATURA TIPO A3"};
            string[] codigosEmBranco = new string[] { "EM BRANCO" };

            // This compares calendar years, not elapsed time. A start in December and an end in
            // January two years later is just over one year apart, yet gives a difference of 2.
            int anoInicio = int.Parse(adtDataInicio.ToString("yyyy"));
            int anoFim = int.Parse(adtDataFim.ToString("yyyy"));
            int anoDiferenca = anoFim - anoInicio;

            for (int count = 0; count < codigosA3.Length; count++)
            {
                // The comparison is case-insensitive through ToUpper. Accented and unaccented
                // spellings are both listed because ToUpper keeps accents.
                if (asConteudoCertificado.ToUpper().Contains(codigosA3[count].ToUpper()))
                {
                    return true;
                }
            }

            for (int count = 0; count < codigosEmBranco.Length; count++)
            {
                if (asConteudoCertificado.ToUpper().Contains(codigosEmBranco[count].ToUpper()))
                {
                    // A "EM BRANCO" certificate counts as A3 only when its validity spans more
                    // than one calendar year.
                    if (anoDiferenca > 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        ///     Metodo que valida se o certificado A3 está configurado para exigir a senha do certificado ao baixar
        /// </summary>
        /// <param name="asPrivateKey">PrivateKey do certificado, os parametros devem conter a resposta da pagina</param>
        /// <returns>true caso for valido, false caso não for valido</returns>
        public bool isCertificadoAtivaProtecaoChavesFortes(string asPrivateKey)
        {
            string as_PrivateKey = asPrivateKey.ToLower();
            // Convert.ToBoolean accepts only "true" or "false". Any other text throws
            // FormatException, and a null argument throws before that in ToLower.
            return Convert.ToBoolean(as_PrivateKey);
        }

        /// <summary>
        ///     Metodo que valida caracteres especiais presentes na String
        /// </summary> 
        /// <param name="asTexto">Texto a ser verificado</param>
        /// <returns>True => se for tudo valido. False => Se o texto tiver caracteres inválidos</returns>
        public bool isPossuiCaracteresEspeciais(string asTexto, ref string asConteudo)
        {
            // This returns true only when every character is an ASCII letter, digit or space. An
            // empty string matches and sets asConteudo to "". Because "$" also matches before a
            // final "\n", "abc\n" returns true and asConteudo becomes "abc". On false, asConteudo
            // is left unchanged.
            if (Regex.IsMatch(asTexto, "^[a-zA-Z0-9 ]*$"))
            {
                asConteudo = Regex.Match(asTexto, @"^[a-zA-Z0-9 ]*$").Value;
                return true;
            }

            return false;
        }


        #endregion


        #region outros

        /// <summary>
        ///     Metodo que formata uma inscrição (CPF ou Cnpj) com a mesma máscara
        /// </summary>
        /// <param name="asInscricao">Inscrição a ser Formatada</param>
        /// <param name="aiTipoInscricao">0 - Nenhum | 1 - Cnpj | 2 - Cpf | 3 - Chave</param>
        /// <returns>Inscrição formatada</returns>
        public string getInscricaoComMascara(string asInscricao, int aiTipoInscricao = 0)
        {
            asInscricao = this.removeNaoNumeros(asInscricao);

            switch (aiTipoInscricao)
            {
                // Each mask needs at least as many digits as it reads (11 for CPF, 14 for the
                // others). Shorter input throws ArgumentOutOfRangeException, and extra digits are
                // dropped.
                case 2:
                    asInscricao = asInscricao.Substring(0, 3) + "." + asInscricao.Substring(3, 3) + "." + asInscricao.Substring(6, 3) + "-" + asInscricao.Substring(9, 2);
                    break;
                case 1:
                    asInscricao = asInscricao.Substring(0, 2) + "." + asInscricao.Substring(2, 3) + "." + asInscricao.Substring(5, 3) + "/" + asInscricao.Substring(8, 4) + "-" + asInscricao.Substring(12, 2);
                    break;
                case 6:
                    asInscricao = asInscricao.Substring(0, 3) + "." + asInscricao.Substring(3, 3) + "." + asInscricao.Substring(6, 3) + "/" + asInscricao.Substring(9, 3) + "-" + asInscricao.Substring(12, 2);
                    break;
                // Type 3, like a 12-digit value, comes back with digits only and no mask.
                case 3:
                    break;
                default:
                    // The default case receives the already stripped digits. A 14-digit value that
                    // fails the CNPJ check digits gets the 3.3.3/3-2 layout of case 6 instead of
                    // the CNPJ mask. Lengths other than 11, 12 and 14 come back as digits only.
                    switch (asInscricao.Length)
                    {
                        case 11:
                            asInscricao = this.getInscricaoComMascara(asInscricao, 2);
                            break;
                        case 14:
                            if (this.isCNPJValido(asInscricao))
                                asInscricao = this.getInscricaoComMascara(asInscricao, 1);
                            else
                                asInscricao = this.getInscricaoComMascara(asInscricao, 6);
                            break;
                        case 12:
                            asInscricao = this.getInscricaoComMascara(asInscricao, 3);
                            break;
                    }
                    break;
            }

            return asInscricao;
        }

        /// <summary>
        ///     Metodo que formata o codigo do EDocs do escritorio
        /// </summary>
        /// <param name="asCodigoIdentificador">Código a ser Formatado</param>
        /// <returns>Código formatado</returns>
        public string getIdentificadorEscritorioComMascara(string asCodigoIdentificador)
        {
            // This needs at least 13 characters. For example, "1234567890123" becomes
            // "123.4567.89012-3".
            return asCodigoIdentificador.Substring(0, 3) + "." + asCodigoIdentificador.Substring(3, 4) + "." + asCodigoIdentificador.Substring(7, 5) + "-" + asCodigoIdentificador.Substring(12, 1);
        }


        /// <summary>
        ///     Metodo que formata uma inscricao sem caracteres especiais
        /// </summary>
        /// <param name="asInscricao">Inscrição a ser Formatada</param>
        /// <returns>Inscrição formatada</returns>
        public string getInscricaoSemMascara(string asInscricao)
        {
            // Unlike removeNaoNumeros, only ".", "/" and "-" are removed. Spaces and any other
            // characters stay.
            return asInscricao.Replace(".", "").Replace("/", "").Replace("-", "");
        }


        /// <summary>
        ///     Metodo que cria a data do primeiro dia de um mês e ano específicos
        /// </summary>
        /// <param name="aiMes">Mês que o primeiro dia do mês será criado</param>
        /// <param name="aiAno">Ano que o primeiro dia do mês será criado</param>
        /// <returns>Dia 1 do mês <paramref name="aiMes"/> do ano <paramref name="aiAno"/></returns>
        public DateTime criarDataPrimeiroDia(int aiMes, int aiAno)
        {
            // The arguments come month first, while the DateTime constructor takes the year first.
            // A month outside 1 to 12 throws ArgumentOutOfRangeException.
            return new DateTime(aiAno, aiMes, 1);
        }


        /// <summary>
        /// Resto da divisão entre a e n
        /// </summary>
        public int Mod(int a, int n)
        {
            // This is a floored modulo, so the result takes the sign of n, unlike the % operator.
            // For example, Mod(-7, 3) = -7 - (-3 * 3) = 2, while -7 % 3 = -1. n must not be zero.
            return a - (int)Math.Floor((double)a / n) * n;
        }


        /// <summary>
        ///     Metodo que formata a chave de uma nota
        /// </summary>
        /// <param name="asChaveOriginal">chave não formatada</param> 
        /// <returns>Chave formatada da nota</returns>
        public string formatarChaveNFe(string asChaveOriginal)
        {

            // This needs at least 44 characters, and anything after the 44th is dropped. A
            // 44-digit key becomes 60 characters: 17 groups joined by 16 separators.
            string as_Chave = asChaveOriginal.Substring(0, 2) + "-"
                          + asChaveOriginal.Substring(2, 2) + "/"
                          + asChaveOriginal.Substring(4, 2) + "-"
                          + asChaveOriginal.Substring(6, 2) + "."
                          + asChaveOriginal.Substring(8, 3) + "."
                          + asChaveOriginal.Substring(11, 3) + "/"
                          + asChaveOriginal.Substring(14, 4) + "-"
                          + asChaveOriginal.Substring(18, 2) + "-"
                          + asChaveOriginal.Substring(20, 2) + "-"
                          + asChaveOriginal.Substring(22, 3) + "-"
                          + asChaveOriginal.Substring(25, 3) + "."
                          + asChaveOriginal.Substring(28, 3) + "."
                          + asChaveOriginal.Substring(31, 3) + "-"
                          + asChaveOriginal.Substring(34, 3) + "."
                          + asChaveOriginal.Substring(37, 3) + "."
                          + asChaveOriginal.Substring(40, 3) + "-"
                          + asChaveOriginal.Substring(43, 1);

            return as_Chave;
        }


        /// <summary>
        ///     Metodo que converte de TimeSpan para DateTime
        /// </summary>
        /// <param name="atsValor">TimeSpan a ser convertido</param>
        /// <returns>DateTime com o valor do <paramref name="atsValor"/></returns>
        public DateTime converteTimeSpanParaDateTime(TimeSpan atsValor)
        {
            // This uses today's local date. A TimeSpan of 24 hours or more moves into later days,
            // and a negative one moves into earlier days.
            return DateTime.Now.Date + atsValor;
        }


        /// <summary>
        ///     Metodo que converte de DateTime para TimeSpan
        /// </summary>
        /// <param name="adtValor">DateTime a ser convertido</param>
        /// <returns>TimeSpan com o horário do <paramref name="adtValor"/></returns>
        public TimeSpan converteDateTimeParaTimeSpan(DateTime adtValor)
        {
            return adtValor.TimeOfDay;
        }


        /// <summary>
        ///     Metodo que retorna o Boolean correspondente de uma string
        /// </summary>
        /// <param name="asValor">Valor a ser analisado</param>
        /// <returns>true caso o valor seja "S", senão false</returns>
        public Boolean converteStringParaBoolean(string asValor)
        {
            // Only "S" or "s" exactly gives true. Spaces are not trimmed, so " S" returns false.
            if (!string.IsNullOrWhiteSpace(asValor))
            {
                if (asValor.ToUpper().Equals("S"))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        ///     Método que retorna a quantidade de segundos entre duas datas
        /// </summary> 
        /// <param name="adtStart">Data de inicio</param>
        /// <param name="adtEnd">Data Final</param>
        /// <returns>Quantidade de segundos entre as datas</returns>
        public int secondsAfter(DateTime adtStart, DateTime adtEnd)
        {
            int iResult = 0;
            int iValorAdicional = 0;
            DateTime as_DiaInicio = adtStart.Date, as_DiaFim = adtEnd.Date;
            TimeSpan as_HoraInicio = adtStart.TimeOfDay, as_Res;
            TimeSpan as_HoraFim = adtEnd.TimeOfDay;

            if (as_DiaInicio == as_DiaFim)
            {
                // No mesmo dia
                as_Res = as_HoraFim.Subtract(as_HoraInicio);
                iResult = Convert.ToInt32(as_Res.TotalSeconds);
            }
            else if (as_DiaInicio < as_DiaFim)
            {
                // A data inicial é anterior a data final
                as_Res = TimeSpan.Parse("23:59:59");
                // Across days, the count runs up to 23:59:59 on the start day, adds 86400 for each
                // full day between, then adds the end time plus 1 for the missing last second. For
                // example, 23:00:00 on one day to 01:00:00 on the next gives 3599 + 0 + 3600 + 1 =
                // 7200.
                as_Res = as_Res.Subtract(as_HoraInicio);
                iResult = Convert.ToInt32(as_Res.TotalSeconds);

                as_Res = as_DiaFim.Subtract(as_DiaInicio);
                iValorAdicional = Convert.ToInt32(as_Res.TotalDays) - 1;
                if (iValorAdicional > 0)
                    iResult += 86400 * iValorAdicional;

                as_Res = as_HoraFim.Subtract(TimeSpan.Parse("00:00:00"));
                iResult += Convert.ToInt32(as_Res.TotalSeconds) + 1;
            }
            else
            {
                // A data inicial é posterior a data final
                as_Res = TimeSpan.Parse("00:00:00");
                as_Res = as_Res.Subtract(as_HoraInicio);
                iResult = Convert.ToInt32(as_Res.TotalSeconds);

                as_Res = as_DiaFim.Subtract(as_DiaInicio);
                iValorAdicional = Convert.ToInt32(as_Res.TotalDays) + 1;
                if (iValorAdicional < 0)
                {
                    iResult += 86400 * iValorAdicional;
                    as_Res = as_HoraFim.Subtract(TimeSpan.Parse("23:59:59"));
                    iResult += Convert.ToInt32(as_Res.TotalSeconds) - 1;
                }
            }

            return iResult;
        }


        /// <summary>
        ///     Metodo que cria os parametros de WebProxy
        /// </summary>
        /// <param name="asProxy">Endereço do webProxy (http)</param>
        /// <param name="aiPorta">Porta do proxy</param>
        /// <param name="asUsuario">Usuario para autenticar no proxy</param>
        /// <param name="asSenha">Senha para autenticar no proxy</param>
        /// <returns>Parametros configurados do proxy</returns>
        public WebProxy criaWebProxy(string asProxy, int aiPorta, string asUsuario, string asSenha)
        {
            if (!asProxy.Contains("http"))
                asProxy = "http://" + asProxy;

            if (asProxy.Contains(@"http:\\")){
                asProxy = asProxy.Replace(@"http:\\", "http://");
            }

            Uri uri = new Uri(String.Format(@"{0}:{1}", asProxy, aiPorta));
            ICredentials credentials = new NetworkCredential(asUsuario, asSenha);
            // The true argument makes local addresses bypass the proxy.
            return new WebProxy(uri, true, null, credentials);
        }


        /// <summary>
        /// Metodo que converte o conteudo atualXML[docZipInnerText] 
        /// de Base64 para Utf8 e descompacta a string que esse conteudo retorna
        /// </summary>
        /// <param name="axmlNode">XmlNode da nota a ser lido</param>
        /// <param name="docZipInnerText">Innertext a ser convertido em XML</param>
        /// <returns>String descompactada referente a nota <paramref name="axmlNode"/></returns>
        public string decodeDocZip(XmlNode axmlNode, string docZipInnerText)
        {
            string strXMLnota = "";

            try
            {
                // Converte Base64 para Utf8
                byte[] convertbyte = Convert.FromBase64String(docZipInnerText);

                // Obtem a string descompactada do Utf8
                strXMLnota = this.descompactarZIP(convertbyte);
            }
            catch (Exception ex)
            {
                ControleLog.inserirLogException("Erro durante execução do método decodeDocZip(): " + ex.Message);              
            }
            return strXMLnota;
        }


        /// <summary>
        ///     Metodo que valida um email, usando Regex e o padrão do .NET para emails
        ///     https://msdn.microsoft.com/pt-br/library/01escwtf(v=vs.110).aspx
        /// </summary>
        /// <param name="as_email">email a ser validado</param>
        /// <returns>true (valido) false (inválido)</returns>
        public bool isEmailValido(string as_email)
        {
            // The address must start with a letter or digit. Separators cannot repeat or sit next
            // to "@", and the final label needs at least two letters. A null input throws
            // ArgumentNullException.
            Regex regex = new Regex(@"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$");
            if (regex.IsMatch(as_email))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        ///     Metodo que transforma uma string em uma string encoding para Base64String
        /// </summary>
        /// <param name="asToEncode">String a ser encodada</param>
        /// <returns>String encodada</returns>
        public string encodeStringToBase64String(string asToEncode)
        {
            byte[] bytesEncode = System.Text.Encoding.UTF8.GetBytes(asToEncode);
            string encodedString = Convert.ToBase64String(bytesEncode);
            return encodedString;
        }


        /// <summary>
        ///     Metodo que transforma uma string em uma string encoding Base64String para string
        /// </summary>
        /// <param name="asEncoded">String a ser decodada</param>
        /// <returns>String decodada</returns>
        public string decodeStringFromBase64String(string asEncoded)
        {
            byte[] bytesToDecode = Convert.FromBase64String(asEncoded);
            string decodedString = System.Text.Encoding.UTF8.GetString(bytesToDecode);
            return decodedString;
        }


        /// <summary>
        ///     Metodo que avalia se uma string esta com o valor nulo.
        ///     Caso valor esteja nullo retorna string vazia
        /// </summary>
        /// <param name="asVar">String a ser avaliada</param>
        /// <returns>String vazia - se o valor passado for null</returns>
        public string gf_null(string asVar)
        {
            if (asVar == null)
                asVar = "";

            return asVar;
        }


        /// <summary>
        ///     Metodo que converte uma string para inteiro.
        ///     Caso valor esteja nullo retorna 0
        /// </summary>
        /// <param name="asVar">String a ser avaliada</param>
        /// <returns>Valor inteiro - 0 se o valor passado for null</returns>
        public int gf_null_int(string asVar)
        {
            int iValue = 0;

            // Only null gives 0. An empty or non-numeric string throws FormatException.
            if (asVar != null)
                iValue = Convert.ToInt32(asVar);

            return iValue;
        }


        /// <summary>
        ///     Metodo que retorna se a string contem os caracteres # ~ % &amp; * { } \ : &lt; &gt; ? / + | ''
        /// </summary>
        /// <param name="s">String a ser avaliada</param>
        /// <returns>
        ///     Retorna <see langword="true"/> caso a string 
        ///     <paramref name="s"/> contem qualquer um dos caracteres, 
        ///     caso contrário retorna <see langword="false"/>
        /// </returns>
        public bool possuiCaracteresInvalidos(string s, ref string caracteres_invalidos)
        {

            caracteres_invalidos = "";

            // Found characters are listed once each, quoted and comma-separated, in this fixed
            // order regardless of where they appear in s. For example, "a/b c" gives "'/', ' '".
            if (s.IndexOf("#") >= 0) caracteres_invalidos += "'#'";
            if (s.IndexOf("~") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '~'" : "'~'");
            if (s.IndexOf("%") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '%'" : "'%'");
            if (s.IndexOf("&") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '&'" : "'&'");
            if (s.IndexOf("*") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '*'" : "'*'");
            if (s.IndexOf("{") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '{'" : "'{'");
            if (s.IndexOf("}") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '}'" : "'}'");
            if (s.IndexOf(@"\") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '\\'" : "'\\'");
            if (s.IndexOf(":") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", ':'" : "':'");
            if (s.IndexOf("<") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '<'" : "'<'");
            if (s.IndexOf(">") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '>'" : "'>'");
            if (s.IndexOf("?") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '?'" : "'?'");
            if (s.IndexOf("/") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '/'" : "'/'");
            if (s.IndexOf("+") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '+'" : "'+'");
            if (s.IndexOf("|") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", '|'" : "'|'");
            if (s.IndexOf(" ") >= 0) caracteres_invalidos += (caracteres_invalidos.Length > 0 ? ", ' '" : "' '");

            // true exactly when at least one listed character was found.
            return caracteres_invalidos != "";
        }

        /// <summary>
        ///     Metodo que retorna o estilo da celula do datagridview caso esteja Habilitado
        /// </summary>
        /// <returns>Estilo da célula habilitado</returns>
        public DataGridViewCellStyle getStyleHabilitado()
        {
            // A new instance is returned on every call, so callers can change it without affecting
            // other cells. Color.Empty leaves those colours to the inherited style.
            return new DataGridViewCellStyle { BackColor = System.Drawing.SystemColors.Window, ForeColor = System.Drawing.Color.Empty, SelectionBackColor = System.Drawing.Color.Empty, SelectionForeColor = System.Drawing.Color.Empty };
        }


        /// <summary>
        ///     Metodo que retorna o estilo da celula do datagridview caso esteja Desabilitado
        /// </summary>
        /// <returns>Estilo da célula desabilitado</returns>
        public DataGridViewCellStyle getStyleDesabilitado()
        {
            return new DataGridViewCellStyle { BackColor = System.Drawing.SystemColors.ButtonFace, ForeColor = System.Drawing.Color.Empty, SelectionBackColor = System.Drawing.Color.Empty, SelectionForeColor = System.Drawing.Color.Empty };
        }


        /// <summary>
        ///     Metodo que retorna os parametros do exe a serem inseridos no regedit do ImportacaoRegedit.exe
        /// </summary>
        /// <param name="abInicializacaoTipoAutomatica">Parametro referente ao tipo de inicialização do exe</param>
        /// <returns>Parametros a inserir no regedit</returns>
        public string getParametrosExeRegedit(bool abInicializacaoTipoAutomatica)
        {
            string strParametrosExe = "WebServiceBelmeLio|";

            // For a manual start, the result is just the prefix with its trailing pipe.
            if (abInicializacaoTipoAutomatica)
                strParametrosExe += getCaminhoExe();

            return strParametrosExe;
        }


        /// <summary>
        ///     Metodo que retorna o caminho do exe ImportacaoRegedit.exe
        /// </summary>
        /// <returns>Caminho do IimportacaoRegedit.exe</returns>
        public string getCaminhoExeRegedit()
        {
            return getCaminhoExe() + @"\ImportacaoRegedit.exe";
        }


        /// <summary>
        ///     Método que retorna o caminho do arquivo BuscaNFe
        /// </summary>
        /// <returns>Caminho do arquivo BuscaNFe</returns>
        public string getCaminhoINI()
            {
            return getCaminhoExe() + @"\BuscaNFe.ini";
        }


        /// <summary>
        ///     Metodo que mata um processo
        /// </summary>
        /// <param name="astrNomeProcesso">Nome do processo que deseje matar</param>
        public void matarProcesso(string astrNomeProcesso)
        {
            // The name is given without ".exe". Every process with that name is killed, including
            // this one if the names match.
            Process[] objArrProcesso = Process.GetProcessesByName(astrNomeProcesso);
            foreach (Process objProcesso in objArrProcesso)
            {
                objProcesso.Kill();
            }
        }


        /// <summary>
        ///     Metodo que verifica se a nota é de emissão
        /// </summary>
        /// <param name="aiTpNota">Tipo de nota</param>
        /// <param name="asCNPJEmitente">CNPJ do emitente na nota</param>
        /// <param name="asCNPJEmpresa">CNPJ do cliente</param>
        /// <returns>false => não é emissão, true => é emissão</returns>
        public bool isEmitente(int aiTpNota, string asCNPJEmitente, string asCNPJEmpresa)
        {
            // Plain string equality is used, so both CNPJs must be in the same format, for example
            // both digits only.
            return ((asCNPJEmitente == asCNPJEmpresa) && (aiTpNota == 1));
        }


        /// <summary>
        ///     Metodo que retorna o tipo da nota XML
        /// </summary>
        /// <param name="aXmlNota">Nota Xml</param>
        /// <param name="aiModeloNota">Tipo de modelo da nota 1 = NFe, 2 = CTe</param>
        /// <returns>0 => Entrada, 1 => Saída</returns>
        public int getTipoNotaXML(XmlDocument aXmlNota, int aiModeloNota)
        {
            int ret = 0;
            switch (aiModeloNota)
            {
                case (int)ConstantesBelmeLio.MODELO_NOTA.Nfe:
                    // The tag must exist, or indexing [0] returns null and reading InnerText
                    // throws. Models other than NF-e and CT-e return 0.
                    ret = Convert.ToInt32(aXmlNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_TPNF)[0].InnerText);
                    break;
                case (int)ConstantesBelmeLio.MODELO_NOTA.Cte:
                    ret = 1; // como o tpNF da NF-e: 1 = saída (do emitente)
                    break;
            }
            return ret;
        }


        /// <summary>
        ///     Metodo que verifica se o documento e autorizado para um cnpj especifco
        /// </summary>
        /// <param name="aXMLNota">Nota Xml</param>
        /// <param name="asCNPJConsulta">String de cnpj da empresa</param>
        /// <returns>true => é autorizado, false => não é autorizado</returns>
        public bool isAutorizadoNotaSaida(XmlDocument aXMLNota, string asCNPJConsulta)
        {
            string cnpjAuth;
            bool ret = false;

            // The InnerText of each autXML element includes its child text. The first exact match
            // returns true, and no elements means false.
            XmlNodeList xmlNodeListRet = aXMLNota.DocumentElement.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_DOWNLOAD_NFE_AUTXML);
            foreach (XmlNode vxmlNodeListRet in xmlNodeListRet)
            {
                cnpjAuth = vxmlNodeListRet.InnerText;
                ret = (cnpjAuth == asCNPJConsulta);
                if (ret) return ret;
            }
            return ret;
        }


        /// <summary>
        ///     Metodo que verifica se o cliente é destinatário da nota
        /// </summary>
        /// <param name="aiTpNota">Tipo de nota, devendo ser um numero inteiro</param>
        /// <param name="asCNPJDestinatario">CNPJ do Destinatario na nota</param>
        /// <param name="asCNPJEmpresa">CNPJ do cliente</param>
        /// <returns>false => não é destinatário, true => é destinatário</returns>
        public bool isDestinatario(int aiTpNota, string asCNPJDestinatario, string asCNPJEmpresa)
        {
            bool bRetorno = false;

            // This is the same test as isEmitente. Both CNPJs must be formatted alike for the
            // equality to hold.
            if ((asCNPJDestinatario == asCNPJEmpresa) && (aiTpNota == 1))
            {
                bRetorno = true;
            }

            return bRetorno;
        }


        /// <summary>
        ///     Metodo que busca a inscrição(CNPJ) do emitente da nota
        /// </summary>
        /// <param name="aXMLNota">Xml da nota</param>
        /// <param name="aiModelo">Tipo de modelo da nota 1 = NFe, 2 = CTe</param>
        /// <returns>String com CNPJ do emitente da nota</returns>
        public string getInscricaoEmitente(XmlDocument aXMLNota, int aiModelo, int aiTipoNota = 0)
        {

            string strCNPJemitente = "";
            // The CNPJ is preferred over the CPF. If neither tag exists, the result is "".
            if (aiTipoNota == ConstantesBelmeLio.TIPO_NOTA_CANCELADA)
            {
                if (aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CNPJ_EMITENTE)[0] != null)
                {
                    strCNPJemitente = aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CNPJ_EMITENTE)[0].InnerText;
                } 
                else if(aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CPF_EMITENTE)[0] != null)
                {
                    strCNPJemitente = aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CPF_EMITENTE)[0].InnerText;
                }               
            }
            else
            { 
                switch (aiModelo)
                {
                    case (int)ConstantesBelmeLio.MODELO_NOTA.Nfe:

                        // For an nfeProc root, only the direct children of the first emit element
                        // are searched. For any other root, the first matching tag anywhere in the
                        // document is used.
                        if (aXMLNota.DocumentElement.Name == "nfeProc")
                        {
                            if (aXMLNota.GetElementsByTagName("emit")[0][ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE] != null)
                            {
                                strCNPJemitente = aXMLNota.GetElementsByTagName("emit")[0][ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE].InnerText;
                            }
                            else if (aXMLNota.GetElementsByTagName("emit")[0][ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE] != null)
                            {
                                strCNPJemitente = aXMLNota.GetElementsByTagName("emit")[0][ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE].InnerText;
                            }
                        }
                        else
                        {
                            if (aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE)[0] != null)
                            {
                                strCNPJemitente = aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE)[0].InnerText;
                            }
                            else if (aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE)[0] != null)
                            {
                                strCNPJemitente = aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE)[0].InnerText;
                            }
                        }
                        break;
                    case (int)ConstantesBelmeLio.MODELO_NOTA.Cte:
                        // This path assumes cteProc/CTe/infCte/emit exists. A missing level makes
                        // the indexer return null and the next access throw.
                        if (aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CNPJ")[0] != null)
                        {
                            strCNPJemitente = aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CNPJ")[0].InnerText;
                        }
                        else if (aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CPF")[0] != null)
                        {
                            strCNPJemitente = aXMLNota["cteProc"]["CTe"]["infCte"]["emit"].GetElementsByTagName("CPF")[0].InnerText;
                        }
                        break;
                }
            }            

            return strCNPJemitente;
        }


        /// <summary>
        ///     Metodo que retorna a inscrição do destinatario da nota
        /// </summary>
        /// <param name="aXmlNota">Xml da nota</param>
        /// <param name="aiModelo">Tipo de modelo da nota 1 = NFe, 2 = CTe</param>
        /// <returns>String com campo cnpj/cpf do destinatario</returns>
        public string getInscricaoDestinatario(XmlDocument aXmlNota, int aiModelo)
        {
            string ret = "";
            string tagToma = "";
            int ind_Toma;
            int opcao = aiModelo;

            switch (opcao)
            {
                case (int)ConstantesBelmeLio.MODELO_NOTA.Nfe:
                    if (aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_DESTINATARIO)[0] != null)
                    {
                        ret = aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_DESTINATARIO)[0].InnerText;
                    }
                    else if (aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_DESTINATARIO)[0] != null)
                    {
                        ret = aXmlNota["nfeProc"]["NFe"]["infNFe"]["dest"].GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_DESTINATARIO)[0].InnerText;
                    }
                    else
                    {
                        ret = "";
                    }
                    break;
                case (int)ConstantesBelmeLio.MODELO_NOTA.Cte:
                    ind_Toma = 0;
                    // The payer indicator comes from toma3 or toma4. When neither exists, it stays
                    // 0.
                    if (aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma3"] != null)
                    {
                        ind_Toma = Convert.ToInt32(aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma3"].GetElementsByTagName("toma")[0].InnerText);
                    }
                    else if (aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma4"] != null)
                    {
                        ind_Toma = Convert.ToInt32(aXmlNota["cteProc"]["CTe"]["infCte"]["ide"]["toma4"].GetElementsByTagName("toma")[0].InnerText);
                    }

                    opcao = ind_Toma;
                    switch (opcao)
                    {
                        case (int)ConstantesBelmeLio.TAG_TIPO_TOMADOR.Remetente:
                            tagToma = "rem";
                            break;
                        case (int)ConstantesBelmeLio.TAG_TIPO_TOMADOR.Expedidor:
                            tagToma = "exped";
                            break;
                        case (int)ConstantesBelmeLio.TAG_TIPO_TOMADOR.Recebedor:
                            tagToma = "receb";
                            break;
                        case (int)ConstantesBelmeLio.TAG_TIPO_TOMADOR.Destinatario:
                            tagToma = "dest";
                            break;
                        case (int)ConstantesBelmeLio.TAG_TIPO_TOMADOR.Outro:
                            tagToma = "toma4";
                            break;
                        default:
                            break;
                    }


                    // For "Outro", the payer's CNPJ or CPF is read from ide/toma4 itself. Every
                    // other payer is read from the matching party element under infCte.
                    if (ind_Toma != (int)ConstantesBelmeLio.TAG_TIPO_TOMADOR.Outro)
                    {
                        if (aXmlNota["cteProc"]["CTe"]["infCte"][tagToma].GetElementsByTagName("CNPJ")[0] != null)
                        {
                            ret = aXmlNota["cteProc"]["CTe"]["infCte"][tagToma].GetElementsByTagName("CNPJ")[0].InnerText;
                        } 
                        else if(aXmlNota["cteProc"]["CTe"]["infCte"][tagToma].GetElementsByTagName("CPF")[0] != null)
                        {
                            ret = aXmlNota["cteProc"]["CTe"]["infCte"][tagToma].GetElementsByTagName("CPF")[0].InnerText;
                        }
                    }
                    else
                    {
                        if (aXmlNota["cteProc"]["CTe"]["infCte"]["ide"][tagToma].GetElementsByTagName("CNPJ")[0] != null)
                        {
                            ret = aXmlNota["cteProc"]["CTe"]["infCte"]["ide"][tagToma].GetElementsByTagName("CNPJ")[0].InnerText;
                        } 
                        else if(aXmlNota["cteProc"]["CTe"]["infCte"]["ide"][tagToma].GetElementsByTagName("CPF")[0] != null)
                        {
                            ret = aXmlNota["cteProc"]["CTe"]["infCte"]["ide"][tagToma].GetElementsByTagName("CPF")[0].InnerText;
                        }
                    }
                    break;
            }

            return ret;
        }


        /// <summary>
        ///     Metodo que retorna a chave do documento
        /// </summary>
        /// <param name="aXMLNota">Xml da nota</param>
        /// <param name="aiModelo">Tipo de modelo da nota 1 = NFe, 2 = CTe</param>
        /// <returns>String de chave do documento</returns>
        public string getChaveDocumento(XmlDocument aXMLNota, int aiModelo)
        {
            string ret = "";
            switch (aiModelo)
            {
                case (int)ConstantesBelmeLio.MODELO_NOTA.Nfe:
                    // This takes the first matching element and throws if there is none.
                    ret = aXMLNota.GetElementsByTagName(ConstantesBelmeLio.TAG_RETORNO_CANCELAMENTO_CHAVE)[0].InnerText;
                    break;

                case (int)ConstantesBelmeLio.MODELO_NOTA.Cte:
                    ret = aXMLNota.GetElementsByTagName("chCTe")[0].InnerText;
                    break;
            }
            return ret;
        }


        /// <summary>
        ///     Metodo que retorna se a nota é de saida com emissao de terceiros
        /// </summary>
        /// <param name="aiTpNota">Tipo da nota</param>
        /// <param name="asCNPJEmit">CNPJ do emitente</param>
        /// <param name="asCNPJDest">CNPJ do destinatario</param>
        /// <param name="asCNPJEmpresa">CNPJ da empresa</param>
        /// <returns>true => é emissão com terceiro or false => emissão sem terceiro</returns>
        public bool isSaidaEmissaoTerceiro(int aiTpNota, string asCNPJEmit, string asCNPJDest, string asCNPJEmpresa)
        {
            bool bRetorno = false;

            // This is true for tpNF 0 when the company is the destination and someone else issued
            // the note.
            if ((aiTpNota == 0) && (asCNPJDest == asCNPJEmpresa) && (asCNPJDest != asCNPJEmit))
            {
                bRetorno = true;
            }

            return bRetorno;
        }


        /// <summary>
        ///     Metodo busca o cuf (codigo da uf do emitente de acordo com a 'tabela UF do brasil' do site do IBGE)
        /// </summary>
        /// <param name="asUF">Sigla da uf (Ex: SP, ES, RJ...) </param>
        /// <returns>numero inteiro que representa o cuf do autorizador</returns>
        public int getCufAutor(string asUF)
        {
            int ret = 0;
            // The match is case-sensitive, so "sp" or an unknown code returns 0.
            switch (asUF)
            {
                case "RO":
                    ret = 11;
                    break;
                case "AC":
                    ret = 12;
                    break;
                case "AM":
                    ret = 13;
                    break;
                case "RR":
                    ret = 14;
                    break;
                case "PA":
                    ret = 15;
                    break;
                case "AP":
                    ret = 16;
                    break;
                case "TO":
                    ret = 17;
                    break;
                case "MA":
                    ret = 21;
                    break;
                case "PI":
                    ret = 22;
                    break;
                case "CE":
                    ret = 23;
                    break;
                case "RN":
                    ret = 24;
                    break;
                case "PB":
                    ret = 25;
                    break;
                case "PE":
                    ret = 26;
                    break;
                case "AL":
                    ret = 27;
                    break;
                case "SE":
                    ret = 28;
                    break;
                case "BA":
                    ret = 29;
                    break;
                case "MG":
                    ret = 31;
                    break;
                case "ES":
                    ret = 32;
                    break;
                case "RJ":
                    ret = 33;
                    break;
                case "SP":
                    ret = 35;
                    break;
                case "PR":
                    ret = 41;
                    break;
                case "SC":
                    ret = 42;
                    break;
                case "RS":
                    ret = 43;
                    break;
                case "MS":
                    ret = 50;
                    break;
                case "MT":
                    ret = 51;
                    break;
                case "GO":
                    ret = 52;
                    break;
                case "DF":
                    ret = 53;
                    break;
            }
            return ret;
        }


        /// <summary>
        ///     Metodo que recupera o endereço MAC para identificação da máquina
        /// </summary>
        /// <returns>Endereço MAC da primeira interface de rede ativa</returns>
        public string GetMacAddress()
        {            
            try
            {
                // The value is cached in DadosAplicacao.isMacAddress and shared by every instance.
                // An empty cache means the adapters are enumerated again on the next call.
                if (string.IsNullOrEmpty(DadosAplicacao.isMacAddress))
                {
                    NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                    String sMacAddress = string.Empty;

                    foreach (NetworkInterface adapter in nics)
                    {
                        // The loopback adapter is Up but has an empty physical address, so
                        // sMacAddress stays empty and the loop moves on. The result is the first
                        // Up adapter, in enumeration order, that has a non-empty address. It is
                        // written as 12 hex digits with no separators.
                        if (sMacAddress == String.Empty)
                        {
                            if (adapter.OperationalStatus == OperationalStatus.Up)
                            {
                                sMacAddress = adapter.GetPhysicalAddress().ToString();
                                DadosAplicacao.isMacAddress = sMacAddress;
                            }
                        }
                    }
                }
                

            }
            catch (Exception ex)
            {
                ControleLog.inserirLogException("Erro durante execução do método GetMacAddress(): " + ex.Message);
                // The cache is cleared after a failure so the next call retries instead of keeping
                // a partial value.
                DadosAplicacao.isMacAddress = "";
            }

            return DadosAplicacao.isMacAddress;
        }

        #endregion     
    }
}
