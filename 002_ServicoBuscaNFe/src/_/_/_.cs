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
using j = a.j;

namespace 쎦
{
    /// <summary>
    /// Classe que contém vários métodos para facilitar o uso das funções
    /// </summary>
    public static class Funcoes
    {
        public static string ObterNomeMaquina()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// BaseDirectory normally ends with a separator, so GetDirectoryName only trims that
        /// separator and returns the application directory itself, not its parent.
        /// </summary>
        public static string ObterDiretorioAplicacao() => Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.ToString());
        /// <summary>
        /// Each Replace works on the output of the one before it, so the order matters whenever a
        /// replacement text contains a search text used later in the chain. A null texto throws
        /// NullReferenceException.
        /// </summary>
        public static string SubstituirCaracteres(string texto) => texto.Replace(j.썛쌽(), j.썛쎚()).Replace(j.썛썬(), j.썛썳()).Replace(j.썛쌿(), j.썛썀()).Replace(j.썛쎄(), j.썛쎐()).Replace(j.썛썥(), j.썛쎁()).Replace(j.썛썿(), j.썛썑()).Replace(j.썛썵(), j.썛쌾()).Replace(j.쎥(), j.썛쎌()).Replace(j.썛썦(), j.썛쎉()).Replace(j.썛썖(), j.썛썎()).Replace(j.썛쎋(), j.썛썸()).Replace(j.썛썢(), j.썛썆()).Replace(j.썛쌻(), j.썛썾()).Replace(j.썛썏(), j.썛쌱()).Replace(j.썛썜(), j.썛썃()).Replace(j.썛썟(), j.썛쎢()).Replace(j.썛썗(), j.썛쌲()).Replace(j.썛썈(), j.썛썅()).Replace(j.썛쎑(), j.썛쎜()).Replace(j.썛썶(), j.썛썂()).Replace(j.썛쎡(), j.쎍쎦()).Replace(j.쎍썫(), j.쎍썛()).Replace(j.쎍쎍(), j.쎍쎖());

        /// <summary>
        /// dados must be a complete GZip stream, and the whole content is read into one UTF-8
        /// string. Null dados throws ArgumentNullException, and non-GZip data throws
        /// InvalidDataException.
        /// </summary>
        public static string Descompactar(byte[] dados)
        {
            using (var fsIn = new MemoryStream(dados))
            using (var gzip = new GZipStream(fsIn, CompressionMode.Decompress))
            using (var sr = new StreamReader(gzip, Encoding.UTF8))
                return sr.ReadToEnd();
        }
        /// <summary>
        /// Função que retira todos os caracteres não-numéricos de uma string
        /// </summary>
        /// <param name="texto">string a ser retirada</param>
        /// <returns>retorna a string com os caracteres removidos</returns>
        public static string SomenteNumeros(string texto)
        {
            Regex rgx = new Regex(j.쎍쌭());
            return rgx.Replace(texto, j.쎕());
        }
        /// <summary>
        /// Função que retira os caracteres inválidos de uma string e a converte para maiúsculas
        /// </summary>
        /// <param name="texto">string a ser retirada</param>
        /// <returns>retorna a string com os caracteres removidos</returns>
        public static string SomenteAlfanumericos(string texto)
        {
            Regex rgx = new Regex(j.쎖썑());
            return rgx.Replace(texto, j.쎕()).ToUpper();
        }
        /// <summary>
        /// Função que converte um caracter em um inteiro
        /// </summary>
        /// <param name="caracter">Caracter a converter</param>
        /// <returns>Número inteiro do caracter passado</returns>
        public static int ValorCaracter(char caracter)
        {
            // For example, '7' gives 7, and both 'a' and 'A' give 17 (65 - 48). Other characters
            // give values outside these ranges without any error.
            return Char.ToUpper(caracter) - 48;
        }
        /// <summary>
        /// Função para validar o formato do CNPJ alfanumérico
        /// </summary>
        /// <param name="cnpj">CNPJ a validar</param>
        /// <returns>true = válido; false = inválido</returns>
        public static bool FormatoCnpjValido(string cnpj)
        {
            // Expects input without separators: 12 letters or digits followed by two digit check
            // characters. A null cnpj throws NullReferenceException.
            if (cnpj.Length != 14)
                return false;

            for (int i = 0; i < 12; i++)
                if (!Char.IsLetterOrDigit(cnpj[i]))
                    return false;

            if (!Char.IsDigit(cnpj[12]) || !Char.IsDigit(cnpj[13]))
                return false;

            return true;
        }

        /// <summary>
        /// Função que valida o caracter digitado no campo com a máscara CNPJ e CPF
        /// </summary>
        /// <param name="e">Evento atual do campo masked</param>
        /// <param name="cField">String contendo o valor atual do campo</param>
        /// <param name="iTipo">Tipo: 1 = CNPJ, 2 = CPF, 3 = tamanho 12</param>
        public static void ValidarTeclaCnpjCpf(KeyPressEventArgs e, string cField, int iTipo)
        {
            // iTipo 1 allows letters and digits, with letters forced to upper case. Every other
            // iTipo allows digits only. The length limit is 11 for iTipo 2, 12 for iTipo 3 and 14
            // for anything else.
            bool bIsCNPJ = (iTipo == 1);
            int iLength = 14;

            if (iTipo == 2)
                iLength = 11;
            else if (iTipo == 3)
                iLength = 12;

            // Control keys such as Backspace always pass, so the user can still delete characters
            // after the limit is reached.
            if (Char.IsControl(e.KeyChar))
                return;

            if (bIsCNPJ)
            {
                if (!Char.IsLetterOrDigit(e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                if (Char.IsLetter(e.KeyChar))
                    e.KeyChar = Char.ToUpper(e.KeyChar);
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            // The limit counts the current text without separators, so mask characters don't use
            // up positions. A key is refused once the limit has already been reached.
            if (Funcoes.RemoverFormatacao(cField).Length >= iLength)
                e.Handled = true;
        }
        /// <summary>
        /// Função que converte uma string em XmlNode
        /// </summary>
        /// <param name="xml">String de entrada</param>
        /// <returns>XmlNode contendo o conteúdo da string passada</returns>
        public static XmlNode StringParaXmlNode(string xml)
        {
            XmlDocument XMLNode = new XmlDocument();
            // Malformed XML throws XmlException. The root still belongs to this document and is
            // reachable through OwnerDocument.
            XMLNode.LoadXml(xml);
            return XMLNode.DocumentElement;
        }
        /// <summary>
        /// Função que converte uma string em XmlDocument
        /// </summary>
        /// <param name="xml">String de entrada</param>
        /// <returns>XmlDocument contendo o conteúdo da string passada</returns>
        public static XmlDocument StringParaXmlDocument(string xml)
        {
            XmlDocument XMLDoc = new XmlDocument();
            XMLDoc.LoadXml(xml);
            return XMLDoc;
        }
        /// <summary>
        /// Função que valida o número do CNPJ e do CPF
        /// </summary>
        /// <param name="documento">String CNPJ e CPF</param>
        /// <returns>true válido; false inválido</returns>
        public static bool ValidarCnpjCpf(string documento) => Funcoes.ValidarCNPJ(documento) | Funcoes.ValidarCPF(documento);
        /// <summary>
        /// Função que valida o número do CNPJ
        /// </summary>
        /// <param name="cnpj">String CNPJ</param>
        /// <returns>true válido; false inválido</returns>
        public static bool ValidarCNPJ(string cnpj)
        {
            long result = 0;
            long rest = 0;
            string digitos;
            // The first check digit uses the last 12 weights (5,4,3,2,9,8,7,6,5,4,3,2) over
            // positions 0-11. The second uses all 13 weights over positions 0-12, so it also
            // covers the first check digit.
            int[] multiplicaCnpj = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            bool blnRetorno = false;

            // Removes the separators that FormatarDocumento inserts and uppercases letters before
            // the format check, so formatted and lowercase input validate the same way.
            digitos = Funcoes.RemoverFormatacao(cnpj).ToUpper();

            if (FormatoCnpjValido(digitos))
            {
                for (int i = 0; i < multiplicaCnpj.Length - 1; i++)
                {
                    // ValorCaracter gives '0'-'9' their digit value and gives letters their
                    // character code minus 48 ('A' is 17). This is how letters in the first 12
                    // positions enter the sum.
                    result = result + (ValorCaracter(digitos[i]) * multiplicaCnpj[i + 1]);
                }

                result = result % 11;

                // A remainder of 0 or 1 gives check digit 0, any other remainder r gives 11 - r,
                // so the digit is always 0-9. For example, with 11222333000181 the first sum is
                // 102, and 102 % 11 = 3 gives 8. The second sum is 120, and 120 % 11 = 10 gives 1.
                if (result < 2)
                    result = 0;
                else
                    result = 11 - result;

                // The second digit is only computed when the first one matches. Otherwise the
                // result stays false.
                if (Convert.ToString(result) == digitos.Substring(12, 1))
                {
                    for (int i = 0; i < multiplicaCnpj.Length; i++)
                    {
                        rest = rest + (ValorCaracter(digitos[i]) * multiplicaCnpj[i]);
                    }

                    rest = rest % 11;
                    if (rest < 2)
                        rest = 0;
                    else
                        rest = 11 - rest;

                    blnRetorno = Convert.ToString(rest) == digitos.Substring(13, 1);

                }

            }

            return blnRetorno;
        }
        /// <summary>
        /// Função que verifica se o número possui 14 dígitos
        /// </summary>
        /// <param name="numero">String a verificar</param>
        /// <returns>true válido; false inválido</returns>
        public static bool ValidarTamanhoCNPJ(string numero)
        {
            numero = SomenteNumeros(numero); // Retira qualquer caracter que seja diferente de número.

            // Only exactly 14 characters remaining after SomenteNumeros and the removal of j.썫쌫()
            // pass.
            if (numero.Replace(j.썫쌫(), j.쎕()).Length != 14)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Função que valida o número do CPF
        /// </summary>
        /// <param name="cpf">String CPF</param>
        /// <returns>true válido; false inválido</returns>
        public static bool ValidarCPF(string cpf)
        {
            long result = 0;
            long rest = 0;
            string digitos;
            // Weights 10 down to 2 over the first 9 digits give the first check digit. Weights 11
            // down to 2 over the first 10 digits give the second.
            int[] multiplicaCPF = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            string cValidador;
            bool blnRetorno = false;

            cValidador = cpf;

            digitos = Funcoes.SomenteNumeros(cValidador);

            if (digitos.Length == 11) // somente se tiver 11 números.
            {
                for (int i = 0; i < multiplicaCPF.Length - 1; i++)
                {
                    result = result + (int.Parse(digitos[i].ToString()) * int.Parse(multiplicaCPF[i + 1].ToString()));

                }

                result = result % 11;

                // For example, with 11144477735 the first sum is 162, and 162 % 11 = 8 gives 3.
                // The second sum is 204, and 204 % 11 = 6 gives 5.
                if (result < 2)
                    result = 0;
                else
                    result = 11 - result;

                if (Convert.ToString(result) == digitos.Substring(9, 1))
                {
                    for (int i = 0; i < multiplicaCPF.Length; i++)
                    {
                        rest = rest + (int.Parse(digitos[i].ToString()) * int.Parse(multiplicaCPF[i].ToString()));
                    }

                    rest = rest % 11;
                    if (rest < 2)
                        rest = 0;
                    else
                        rest = 11 - rest;

                    blnRetorno = Convert.ToString(rest) == digitos.Substring(10, 1);

                }
            }

            return blnRetorno;
        }
        /// <summary>
        /// Método de validação do CFOP
        /// </summary>
        /// <param name="cfop">String contendo o CFOP</param>
        /// <returns>true = válido e false = inválido</returns>
        public static bool ValidarCFOP(string cfop)
        {
            // Any exception, such as a short string, a non-digit character or a two-digit slice of
            // a one-digit sum, is caught and reported as false, so this method never throws.
            try
            {
                string vCod = j.쎖썵();
                var cVerca = 0;

                // Multiplies each of the first 11 characters of cfop by the digit at the same
                // position of j.쎖썵(). Both strings need at least 11 digit characters here.
                for (var i = 1; i < 12; i++)
                {
                    var iResult1 = Convert.ToInt32(vCod.Substring(i - 1, 1));
                    var iResult2 = Convert.ToInt32(cfop.Substring(i - 1, 1));
                    cVerca = cVerca + iResult1 * iResult2;
                }

                // num2 is the sum of the last two decimal digits of cVerca. For example, 148 gives
                // 8 + 4 = 12. A cVerca below 10 has only one digit, so Substring(num - 2) throws
                // and the result is false.
                var num = Convert.ToString(cVerca).Length;
                var num2 = Convert.ToInt32(Convert.ToString(cVerca).Substring(num - 1, 1)) +
                            Convert.ToInt32(Convert.ToString(cVerca).Substring(num - 2, 1));
                int calc;
                // Maps num2 (0 to 18) to a check value. For example, 12 gives 8, 10 gives 1 and 7
                // gives 3.
                if (num2 >= 11 & num2 <= 18)
                    calc = 20 - num2;
                else if (num2 == 10)
                    calc = 1;
                else
                    calc = 10 - num2;

                // Reached only when num2 is 0. After this step calc is always between 1 and 9.
                if (calc == 10)
                    calc = 1;

                // The 12th character is the check digit, so cfop needs at least 12 characters. A
                // check digit of 0 or 1 is accepted whenever calc is 1.
                if (Convert.ToInt32(cfop.Substring(11, 1)) < 2)
                    if (calc == 0 || calc == 1)
                        return true;
                if (Convert.ToInt32(cfop.Substring(11, 1)) != calc)
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Retorna o XML encontrado no texto enviado do webservice
        /// </summary>
        /// <param name="texto">String que contém o XML enviado ao webservice</param>
        /// <returns></returns>
        public static string ExtrairXml(string texto)
        {
            // Only the first match is returned. No match gives String.Empty, not null.
            return Regex.Match(texto, j.쎍쎥()).Value;
        }
        /// <summary>
        /// Uses the same pattern as ExtrairXml. Matches come back in order without overlap, and no
        /// match gives an empty array.
        /// </summary>
        public static string[] ExtrairXmls(string texto)
        {
            var xmls = new List<string>();
            var rr = Regex.Matches(texto, j.쎍쎥());
            foreach (Match match in rr)
                xmls.Add(match.Value);
            return xmls.ToArray();
        }
        /// <summary>
        /// Função que verifica se o texto passado indica que a inutilização foi homologada pela SEFAZ
        /// </summary>
        /// <param name="retorno">Retorno da inutilização do protocolo</param>
        /// <param name="dataInicial">Data inicial</param>
        /// <param name="dataFinal">Data final</param>
        /// <returns>Se contém ou não o texto de retono de inutilização</returns>
        public static bool VerificarRetornoInutilizacao(string retorno, DateTime dataInicial, DateTime dataFinal)
        {
            // Textos considerados como retorno de inutilização
            string[] aTxtErroInut = { j.쎍쌮(),
                j.쎍썼(),
                j.쎍썝(),
                j.쎍썤(),
                j.쎍썙(),
                j.쎍쎙(),
                j.쎍썴(),
                j.쎍쌵(),
                j.쎍썒(),
                j.쎍쎗(),
                j.쎍쎕(),
                j.쎍썄(),
                j.쎍썘(),
                j.쎍쎟()
            };

            //Texto que só é considerado quando a diferença entre as datas for maior que 1
            string[] aTxtAguardeRetorno = { j.쎍쎏() };
            int dia;
            int dia2;
            // Both dates are formatted with the same pattern and parsed as integers, and dia2 is
            // their difference. This parse runs before the text checks, so a non-numeric result
            // throws even when the text would match.
            dia = int.Parse(dataInicial.ToString(j.쎍쌳()));
            dia2 = int.Parse(dataFinal.ToString(j.쎍쌳())) - dia;

            // Both sides are uppercased, so matching ignores case. Any entry found anywhere in
            // retorno is enough.
            for (int i = 0; i < aTxtErroInut.Length; i++)
                if (retorno.ToUpper().Contains(aTxtErroInut[i].ToUpper()))
                    return true;

            // These texts count only when dia2 is greater than 1.
            for (int i = 0; i < aTxtAguardeRetorno.Length; i++)
                if (retorno.ToUpper().Contains(aTxtAguardeRetorno[i].ToUpper()) && dia2 > 1)
                    return true;

            return false;
        }
        /// <summary>
        /// Converte uma string em um valor booleano
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        public static bool StringParaBoolean(string valor)
        {
            // Accepts only true or false in any letter case. Other text throws FormatException,
            // and null throws NullReferenceException at ToLower.
            return Convert.ToBoolean(valor.ToLower());
        }
        /// <summary>
        /// Função que verifica se a nota enviada foi autorizada
        /// </summary>
        /// <param name="retorno">Retorno da NFe que foi enviada</param>
        /// <param name="valor">Valor encontrado no retorno</param>
        /// <returns>Se foi enviada ou não</returns>
        public static bool VerificarAutorizacao(string retorno, ref string valor)
        {
            // valor is left unchanged when there is no match.
            if (Regex.IsMatch(retorno, j.쎍썓()))
            {
                valor = Regex.Match(retorno, j.쎍썓()).Value;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Função que formata o CNPJ ou CPF
        /// </summary>
        /// <param name="valor">Valor a ser formatado</param>
        /// <param name="tipo">Tipo do valor: 0 = identificar pelo tamanho, 1 = CNPJ, 2 = CPF, 3 = sem formatação, 6 = somente números</param>
        /// <returns>Retorna o valor formatado</returns>
        public static string FormatarDocumento(string valor, int tipo = 0)
        {
            switch (tipo)
            {
                // Cases 2 and 6 keep only digits, and case 1 keeps letters and digits. The value
                // is then sliced at fixed positions, so fewer than 11 characters (case 2) or 14
                // characters (cases 1 and 6) throws ArgumentOutOfRangeException, and extra
                // characters are dropped.
                case 2: //CPF
                    valor = SomenteNumeros(valor);
                    valor = valor.Substring(0, 3) + j.썌() + valor.Substring(3, 3) + j.썌() + valor.Substring(6, 3) + j.썫썞() + valor.Substring(9, 2);
                    break;
                case 1:
                    valor = SomenteAlfanumericos(valor);
                    // Groups the 14 characters as 2-3-3-4-2.
                    valor = valor.Substring(0, 2) + j.썌() + valor.Substring(2, 3) + j.썌() + valor.Substring(5, 3) + j.썛썿() + valor.Substring(8, 4) + j.썫썞() + valor.Substring(12, 2);
                    break;
                case 6:
                    valor = SomenteNumeros(valor);
                    // Groups 14 digits as 3-3-3-3-2. Used for 14-character values whose CNPJ check
                    // digits fail.
                    valor = valor.Substring(0, 3) + j.썌() + valor.Substring(3, 3) + j.썌() + valor.Substring(6, 3) + j.썛썿() + valor.Substring(9, 3) + j.썫썞() + valor.Substring(12, 2);
                    break;
                // Returned as received, separators included.
                case 3:
                    break;
                default: //Identifica pelo tamanho
                    // Any tipo other than 1, 2, 3 or 6 lands here. Lengths other than 11, 12 and
                    // 14 come back with only the separators removed.
                    valor = RemoverFormatacao(valor);

                    switch (valor.Length)
                    {
                        case 11: //CPF
                            valor = FormatarDocumento(valor, 2);
                            break;
                        case 14:
                            // Only a 14-character value with valid check digits gets the CNPJ
                            // layout.
                            if (ValidarCNPJ(valor))
                                valor = FormatarDocumento(valor, 1);
                            else
                                valor = FormatarDocumento(valor, 6);
                            break;
                        case 12:
                            valor = FormatarDocumento(valor, 3);
                            break;
                    }
                    break;
            }
            return valor;
        }
        /// <summary>
        /// Função que formata o CNPJ
        /// </summary>
        /// <param name="valor">Valor a ser formatado</param>
        /// <returns>Retorna o valor formatado</returns>
        public static string FormatarCNPJ(string valor) => valor.Substring(0, 3) + j.썌() + valor.Substring(3, 4) + j.썌() + valor.Substring(7, 5) + j.썫썞() + valor.Substring(12, 1);

       /// <summary>
       /// Função que retira a formatação do CNPJ ou CPF
       /// </summary>
       /// <param name="valor">Valor formatado</param>
       /// <returns>Retorna o valor sem formatação</returns>
        public static string RemoverFormatacao(string valor) => valor.Replace(j.썌(), j.쎕()).Replace(j.썛썿(), j.쎕()).Replace(j.썫썞(), j.쎕());
        /// <summary>
        /// mes must be 1-12 or the DateTime constructor throws ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime PrimeiroDiaMes(int mes, int ano) => new DateTime(ano, mes, 1);
        /// <summary>
        /// Função que calcula o resto da divisão
        /// </summary>
        /// <param name="valor">Valor 1</param>
        /// <param name="divisor">Valor 2</param>
        /// <returns>MOD do valor 1 pelo valor 2</returns>
        public static int Modulo(int valor, int divisor) => valor - Convert.ToInt32(Math.Floor((double)((double)valor / (double)divisor))) * divisor;
        /// <summary>
        /// Formata a chave de acesso para o padrão utilizado.
        /// </summary>
        /// <param name="chave">Chave de acesso da NF-e</param>
        /// <returns></returns>
        public static string FormatarChaveAcesso(string chave)
        {
            // A 50-character key is returned untouched. Any other length is cut from its first 44
            // characters into 17 groups, so a shorter key throws ArgumentOutOfRangeException and
            // characters after the 44th are dropped.
            if (chave.Length == 50)
                return chave;
            else
                return chave.Substring(0, 2) + j.썫썞() + chave.Substring(2, 2) + j.썛썿() + chave.Substring(4, 2) + j.썫썞() + chave.Substring(6, 2) + j.썌() +
                    chave.Substring(8, 3) + j.썌() + chave.Substring(11, 3) + j.썛썿() + chave.Substring(14, 4) + j.썫썞() + chave.Substring(18, 2) + j.썫썞() +
                    chave.Substring(20, 2) + j.썫썞() + chave.Substring(22, 3) + j.썫썞() + chave.Substring(25, 3) + j.썌() + chave.Substring(28, 3) + j.썌() +
                    chave.Substring(31, 3) + j.썫썞() + chave.Substring(34, 3) + j.썌() + chave.Substring(37, 3) + j.썌() + chave.Substring(40, 3) + j.썫썞() +
                    chave.Substring(43, 1);
        }
        /// <summary>
        /// Função que retorna um TimeSpan em DateTime
        /// </summary>
        /// <param name="tempo">Variável TimeSpan a converter</param>
        /// <returns>Retorna a variável DateTime convertida</returns>
        public static DateTime TimeSpanParaDateTime(TimeSpan tempo)
        {
            // Adds the span to today's local date at midnight. Spans of 24 hours or more, or
            // negative spans, land on another day.
            DateTime DataTempo = DateTime.Now.Date + tempo;
            return DataTempo;
        }
        /// <summary>
        /// Função que retorna um DateTime em TimeSpan
        /// </summary>
        /// <param name="data">Variável DateTime a converter</param>
        /// <returns>Retorna a variável TimeSpan convertida</returns>
        public static TimeSpan DateTimeParaTimeSpan(DateTime data)
        {
            TimeSpan Tempo;
            // The date part is dropped.
            Tempo = data.TimeOfDay;

            return Tempo;
        }
        /// <summary>
        /// Função que verifica se o valor passado é para desconsiderar a validação XSD
        /// </summary>
        /// <param name="valor">String para verificação</param>
        /// <returns>Retorna se é válido ou não</returns>
        public static bool DesconsiderarValidacaoXSD(string valor)
        {
            // Null, empty or whitespace gives false. Otherwise the uppercased text must equal
            // j.쎨() exactly.
            if (!String.IsNullOrWhiteSpace(valor))
                if (valor.ToUpper().Equals(j.쎨()))
                    return true;
            return false;
        }
        /// <summary>
        /// Função que calcula a diferença em segundos de duas datas
        /// </summary>
        /// <param name="dataInicial">Primeira data a comparar</param>
        /// <param name="dataFinal">Segunda data a comparar</param>
        /// <returns>Retorna a diferença, em segundos, de duas DateTime</returns>
        public static int DiferencaSegundos(DateTime dataInicial, DateTime dataFinal)
        {
            int segundos = 0;
            int dias = 0;
            DateTime data_ini = dataInicial.Date;
            DateTime data_fim = dataFinal.Date;
            TimeSpan hora_ini = dataInicial.TimeOfDay;
            TimeSpan hora_fim = dataFinal.TimeOfDay;
            TimeSpan valor;
            // Each date is split into its date and time of day, and the branch depends on the
            // dates alone. With equal dates the result is the plain difference of the times,
            // negative when dataFinal is earlier, rounded to whole seconds by Convert.ToInt32.
            if (data_ini == data_fim)
            {
                valor = hora_fim.Subtract(hora_ini);
                segundos = Convert.ToInt32(valor.TotalSeconds);
            }
            else if (data_ini < data_fim)
            {
                // Later end date: seconds from the start time to the time parsed from j.쎍쎛(), plus
                // 86400 for each whole day strictly between the dates, plus the seconds from the
                // time parsed from j.쎍썐() to the end time, plus 1. For example, dates three days
                // apart add 2 × 86400 = 172800.
                valor = TimeSpan.Parse(j.쎍쎛());
                valor = valor.Subtract(hora_ini);
                segundos = Convert.ToInt32(valor.TotalSeconds);
                valor = data_fim.Subtract(data_ini);
                dias = Convert.ToInt32(valor.TotalDays) - 1;
                if (dias > 0)
                    segundos += 86400 * dias;
                int tmp = segundos;
                valor = hora_fim.Subtract(TimeSpan.Parse(j.쎍썐()));
                segundos = tmp + Convert.ToInt32(valor.TotalSeconds) + 1;
            }
            else
            {
                // Earlier end date: the day and end-time terms are only added when dataFinal's
                // date is at least two days before dataInicial's, which is when dias is negative.
                valor = TimeSpan.Parse(j.쎍썐());
                valor = valor.Subtract(hora_ini);
                segundos = Convert.ToInt32(valor.TotalSeconds);
                valor = data_fim.Subtract(data_ini);
                dias = Convert.ToInt32(valor.TotalDays) + 1;
                if (dias < 0)
                {
                    segundos += 86400 * dias;
                    int tmp = segundos;
                    valor = hora_fim.Subtract(TimeSpan.Parse(j.쎍쎛()));
                    segundos = tmp + Convert.ToInt32(valor.TotalSeconds) - 1;
                }
            }
            return segundos;
        }
        #region Proxy

        /// <summary>
        /// Retorna um objeto WebProxy com o proxy ajustado
        /// </summary>
        /// <param name="endereco">Endereço do servidor proxy</param>
        /// <param name="porta">Porta do servidor proxy</param>
        /// <param name="usuario">Usuário autenticação no servidor proxy</param>
        /// <param name="senha">Senha de autenticação no servidor proxy</param>
        /// <returns></returns>
        public static WebProxy ObterProxy(string endereco, int porta, string usuario, string senha)
        {
            // The prefix is added before any j.쎍썱() is replaced by j.썛쎤().
            if (!endereco.Contains(j.썛쌺()))
                endereco = j.썛쎤() + endereco;

            if (endereco.Contains(j.쎍썱()))
                endereco = endereco.Replace(j.쎍썱(), j.썛쎤());

            // An address that doesn't form a valid URI throws UriFormatException here.
            var myUri = new Uri(string.Format(j.쎍쌷(), endereco, porta));
            ICredentials credentials = new NetworkCredential(usuario, senha);
            // true sends local addresses directly, without the proxy.
            return new WebProxy(myUri, true, null, credentials);
        }
        #endregion

        /// <summary>
        /// Converte uma string de Base64 para UTF8 (ex: Arquivo WSDL)
        /// </summary>
        /// <param name="base64">String Base64</param>
        /// <returns>Texto convertido</returns>
        public static string Base64ParaTexto(string base64)
        {
            byte[] bytes = Convert.FromBase64String(base64);
            return Encoding.UTF8.GetString(bytes);
        }
        /// <summary>
        /// Verifica se a string passada é um GUID válido
        /// </summary>
        /// <param name="guid">Seu GUID</param>
        /// <returns>False - Não é um GUID ou True - É um GUID válido</returns>
        public static bool ValidarGuid(string guid)
        {
            Regex isGuid = new Regex(j.쎍썞());

            // A null guid throws ArgumentNullException.
            if (isGuid.IsMatch(guid))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Converte uma string em UTF8 para Base64
        /// </summary>
        /// <param name="texto">string</param>
        /// <returns></returns>
        public static string TextoParaBase64(string texto)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(texto));
        }
        /// <summary>
        /// Converte uma string Base64 compactada (GZip) em texto UTF8
        /// </summary>
        /// <param name="base64">string a ser convertida</param>
        /// <returns>Texto descompactado</returns>
        public static string Base64CompactadoParaTexto(string base64)
        {
            // Invalid Base64 or non-GZip data is caught and passed to 썝.썫 with the message
            // prefixed by j.쎍쎓(), and j.쎕() is returned instead of throwing.
            try
            {
                var b = Convert.FromBase64String(base64);
                return Descompactar(b);
            }
            catch (Exception ex)
            {
                global::쎦.썝.썫(j.쎍쎓() + ex.Message);
                return j.쎕();
            }
        }


        /// <summary>
        /// Only null is replaced. Empty and whitespace values are returned as they are.
        /// </summary>
        public static string NuloParaVazio(string valor)
        {
            if (valor == null)
                valor = j.쎕();
            return valor;
        }
        /// <summary>
        /// padrao is used only for null, not for empty text.
        /// </summary>
        public static string ValorPadrao(string valor, string padrao)
        {
            if (valor == null)
                return padrao;
            else
                return valor;
        }
        /// <summary>
        /// Only null gives 0. An empty string still throws FormatException.
        /// </summary>
        public static int StringParaInteiro(string valor)
        {
            int retorno = 0;
            if (valor != null)
                retorno = Convert.ToInt32(valor);
            return retorno;
        }

        /// <summary>
        /// Função que retorna a data informada ou, quando nula, o primeiro dia do mês atual
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>Retorna uma data</returns>
        public static DateTime DataOuPrimeiroDiaMes(DateTime? data)
        {
            // A null date becomes the first day of the current month by the local clock, at
            // midnight.
            if (!data.HasValue)
                data = PrimeiroDiaMes(DateTime.Now.Month, DateTime.Now.Year);
            return data.Value;
        }
        /// <summary>
        /// Função que verifica se na string possui caracteres especiais e retorna quais são
        /// </summary>
        /// <param name="texto">String a ser verificada</param>
        /// <param name="encontrados">Descrição dos caracteres encontrados</param>
        /// <returns>true = encontrou caracteres especiais, false = não encontrou</returns>
        public static bool VerificarCaracteresEspeciais(string texto, ref string encontrados)
        {
            // Each check appends one of two texts: the second when nothing has been found yet, the
            // first when an entry is already present. The checks run in this fixed order, which is
            // the order of the output.
            encontrados = j.쎕();

            // Several of these search strings are the same ones SubstituirCaracteres replaces. A
            // null texto throws.
            if (texto.IndexOf(j.썛썏()) >= 0)
                encontrados += j.쎍쎣();

            if (texto.IndexOf(j.쎍썯()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍썻() : j.쎍썠());

            if (texto.IndexOf(j.썛쌽()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍썌() : j.쎍쎊());

            if (texto.IndexOf(j.썛썬()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쎀() : j.쎍쎞());

            if (texto.IndexOf(j.쎍쎨()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍썍() : j.쎍썁());

            if (texto.IndexOf(j.썛썜()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍썪() : j.쎍썩());

            if (texto.IndexOf(j.썛썟()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍썡() : j.쎍쎆());

            if (texto.IndexOf(j.썫썪()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쎩() : j.쎍쌯());

            if (texto.IndexOf(j.썛썵()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쌴() : j.쎍쎠());

            if (texto.IndexOf(j.썛썢()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쎘() : j.쎍쎃());

            if (texto.IndexOf(j.썛쌻()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쎔() : j.쎍쎂());

            if (texto.IndexOf(j.썛썖()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쎅() : j.쎍썮());

            if (texto.IndexOf(j.썛썿()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쎒() : j.쎍썰());

            if (texto.IndexOf(j.썛쎄()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍썊() : j.쎍쌫());

            if (texto.IndexOf(j.썛썗()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쌶() : j.쎍썷());

            if (texto.IndexOf(j.썫쌫()) >= 0)
                encontrados = encontrados + (encontrados.Length > 0 ? j.쎍쌹() : j.쎍썽());

            // True when encontrados has changed from its starting value.
            return encontrados != j.쎕();
        }

        /// <summary>
        /// Empty colours are inherited from the grid's other styles. Only BackColor differs from
        /// EstiloCelulaDesabilitada.
        /// </summary>
        public static DataGridViewCellStyle EstiloCelulaHabilitada()
        {
            return new DataGridViewCellStyle
            {
                BackColor = System.Drawing.SystemColors.Window,
                ForeColor = System.Drawing.Color.Empty,
                SelectionBackColor = System.Drawing.Color.Empty,
                SelectionForeColor = System.Drawing.Color.Empty
            };
        }
        public static DataGridViewCellStyle EstiloCelulaDesabilitada()
        {
            return new DataGridViewCellStyle
            {
                BackColor = System.Drawing.SystemColors.ButtonFace,
                ForeColor = System.Drawing.Color.Empty,
                SelectionBackColor = System.Drawing.Color.Empty,
                SelectionForeColor = System.Drawing.Color.Empty
            };
        }

        /// <summary>
        /// Retorna o caminho da aplicação
        /// </summary>
        /// <param name="incluirDiretorio">Se acrescenta o diretório da aplicação</param>
        /// <returns>
        /// Retorna o caminho
        /// </returns>
        public static string ObterCaminhoAplicacao(bool incluirDiretorio)
        {
            // j.쎍썇() always comes first. The directory is appended only when incluirDiretorio is
            // true.
            string aux = j.쎍썇();
            if (incluirDiretorio)
                aux += ObterDiretorioAplicacao();
            return (aux);
        }

        /// <summary>
        /// No separator is inserted, so the appended text is joined directly to the directory name.
        /// </summary>
        public static string ObterCaminhoPrimario() => ObterDiretorioAplicacao() + j.쎍썉();
        public static string ObterCaminhoSecundario() => ObterDiretorioAplicacao() + j.쎍쌸();
        /// <summary>
        /// Every process with this name is killed, including the current one if it shares the name.
        /// An exception from Kill stops the loop, and later matches keep running.
        /// </summary>
        public static void FinalizarProcesso(string nomeProcesso)
        {
            Process[] id = Process.GetProcessesByName(nomeProcesso);
            foreach (Process pr in id)
                pr.Kill();
        }
        /// <summary>
        /// Função que buscar se a atualização do arquivo de ativa consulta tem que ser feita
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="valorInicial"></param>
        /// <param name="valorAtual"></param>
        /// <returns></returns>
        public static bool VerificarAtualizacaoAtivaConsulta(int tipo, string valorInicial, string valorAtual) => valorInicial == valorAtual && tipo == 1;
        /// <summary>
        /// Retorna o valor numérico da primeira tag de status do XML
        /// </summary>
        /// <param name="xml">XmlDocument com a nota completa</param>
        /// <param name="tipo">Inteiro que indica de onde será pego o status</param>
        /// <returns>Retorna o status que está dentro do XML</returns>
        public static int ObterStatus(XmlDocument xml, int tipo)
        {
            int integer = 0;
            // tipo 1 throws NullReferenceException when there is no 썌.썫썎 element, and
            // FormatException when its text isn't an integer. tipo 2 returns 1 without reading
            // xml, and any other tipo returns 0.
            switch (tipo)
            {
                case 1:
                    integer = Convert.ToInt32(xml.GetElementsByTagName(썌.썫썎)[0].InnerText);
                    break;
                case 2:
                    integer = 1;
                    break;
            }
            return integer;
        }
        /// <summary>
        /// Verifica se alguma tag de status do XML possui o valor informado
        /// </summary>
        /// <param name="xml">XmlDocument que será verificado</param>
        /// <param name="status">String com o status que será localizado</param>
        /// <returns></returns>
        public static bool ContemStatus(XmlDocument xml, string status)
        {
            bool boolean = false;
            // Only descendants of the root are searched. The comparison is exact and
            // case-sensitive, and the first match returns true. No matching tags gives false.
            foreach (XmlNode SubNode in xml.DocumentElement.GetElementsByTagName(썌.썫썏))
            {
                boolean = SubNode.InnerText == status;
                if (boolean)
                    return boolean;
            }
            return boolean;
        }
        /// <summary>
        /// Função que busca se a atualização ficou como novo
        /// </summary>
        /// <param name="tipo">qual webservice foi chamado</param>
        /// <param name="valorInicial">qual está na variável inicial</param>
        /// <param name="valorAtual">qual a variável que foi atualizada após o processo de atualização programada</param>
        /// <returns></returns>
        public static bool VerificarAtualizacaoNovo(int tipo, string valorInicial, string valorAtual)
        {
            bool boolean = false;
            // True only for tipo 1 with equal values. Two nulls count as equal.
            if (valorInicial == valorAtual && tipo == 1)
                boolean = true;
            return boolean;
        }
        /// <summary>
        /// Busca dentro do XML a chave do documento
        /// </summary>
        /// <param name="xml">XmlDocument que será verificado</param>
        /// <param name="tipo">1 para NFe 2 para CTe</param>
        /// <param name="busca">Quando 3 a busca é feita diretamente nas tags do documento</param>
        /// <returns></returns>
        public static string ObterChave(XmlDocument xml, int tipo, int busca = 0)
        {
            string retorn = j.쎕();
            // busca 3 ignores tipo and searches the whole document, first for 썌.썫쌲 and then for
            // 썌.썫썅.
            if (busca == 3)
            {
                if (xml.GetElementsByTagName(썌.썫쌲)[0] != null)
                    retorn = xml.GetElementsByTagName(썌.썫쌲)[0].InnerText;
                else if (xml.GetElementsByTagName(썌.썫썅)[0] != null)
                    retorn = xml.GetElementsByTagName(썌.썫썅)[0].InnerText;
            }
            else
            {
                switch (tipo)
                {
                    case 1:
                        // For this root, only the direct children of the first j.쎍썋() element are
                        // checked. The name indexer returns the first such child or null, and a
                        // missing j.쎍썋() element throws.
                        if (xml.DocumentElement.Name == j.쎍썣())
                        {
                            if (xml.GetElementsByTagName(j.쎍썋())[0][썌.썫쌾] != null)
                                retorn = xml.GetElementsByTagName(j.쎍썋())[0][썌.썫쌾].InnerText;
                            else if (xml.GetElementsByTagName(j.쎍썋())[0][썌.썫쎌] != null)
                                retorn = xml.GetElementsByTagName(j.쎍썋())[0][썌.썫쎌].InnerText;
                        }
                        else
                        {
                            // For other roots, the first matching element anywhere in the document
                            // is used, in document order.
                            if (xml.GetElementsByTagName(썌.썫쌾)[0] != null)
                                retorn = xml.GetElementsByTagName(썌.썫쌾)[0].InnerText;
                            else if (xml.GetElementsByTagName(썌.썫쎌)[0] != null)
                                retorn = xml.GetElementsByTagName(썌.썫쎌)[0].InnerText;
                        }
                        break;
                    case 2:
                        // Fixed path from the root. A missing step throws NullReferenceException.
                        if (xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍썋()].GetElementsByTagName(j.썫썆())[0] != null)
                            retorn = xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍썋()].GetElementsByTagName(j.썫썆())[0].InnerText;
                        else if (xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍썋()].GetElementsByTagName(j.썫쌻())[0] != null)
                            retorn = xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍썋()].GetElementsByTagName(j.썫쌻())[0].InnerText;
                        break;
                }
            }

            return retorn;
        }
        /// <summary>
        /// Retorna o CNPJ de daquele arquivo passado
        /// </summary>
        /// <param name="xml">Objeto onde foi carregado a NFe ou CTe XmlDocument</param>
        /// <param name="tipo">1 para NFe 2 para CTe</param>
        /// <returns>Retorna o número do CNPJ</returns>
        public static string ObterCNPJ(XmlDocument xml, int tipo)
        {
            string retorno = j.쎕();
            string cAux = j.쎕();
            switch (tipo)
            {
                case 1:
                    // Walks a fixed path of child element names from the root. If any step is
                    // missing, the indexer returns null and this line throws
                    // NullReferenceException.
                    if (xml[j.쎍썣()][j.쎍썕()][j.쎍썚()][j.쎍쌰()].GetElementsByTagName(썌.썫썦)[0] != null)
                        retorno = xml[j.쎍썣()][j.쎍썕()][j.쎍썚()][j.쎍쌰()].GetElementsByTagName(썌.썫썦)[0].InnerText;
                    else if (xml[j.쎍썣()][j.쎍썕()][j.쎍썚()][j.쎍쌰()].GetElementsByTagName(썌.썫쎉)[0] != null)
                        retorno = xml[j.쎍썣()][j.쎍썕()][j.쎍썚()][j.쎍쌰()].GetElementsByTagName(썌.썫쎉)[0].InnerText;
                    else
                        retorno = j.쎕();
                    break;
                case 2:
                    int indCanalCTe = 0; // 0 - não encontrado
                    // The value comes from the first j.쎍쎝() element under either of two
                    // alternative children. If the child exists but lacks that element, or its
                    // text isn't an integer, this throws.
                    if (xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍쎎()][j.쎍썭()] != null)
                        indCanalCTe = Convert.ToInt32(xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍쎎()][j.쎍썭()].GetElementsByTagName(j.쎍쎝())[0].InnerText);
                    else if (xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍쎎()][j.쎍썺()] != null)
                        indCanalCTe = Convert.ToInt32(xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍쎎()][j.쎍썺()].GetElementsByTagName(j.쎍쎝())[0].InnerText);

                    // Values 0 to 4 choose the element to search. Any other value leaves cAux at
                    // its initial value.
                    switch (indCanalCTe)
                    {
                        case 0: // Não Encontrado
                            cAux = j.쎍쎈();
                            break;
                        case 1:
                            cAux = j.쎍써();
                            break;
                        case 2:
                            cAux = j.쎍쌪();
                            break;
                        case 3:
                            cAux = j.쎍쌰();
                            break;
                        case 4:
                            cAux = j.쎍썺();
                            break;
                    }

                    // Values 0 to 3 name a sibling of j.쎍쎎(). Value 4 names the element nested
                    // inside j.쎍쎎() that the value was read from.
                    if (indCanalCTe != 4)
                    {
                        if (xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][cAux].GetElementsByTagName(j.썫썆())[0] != null)
                            retorno = xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][cAux].GetElementsByTagName(j.썫썆())[0].InnerText;
                        else if (xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][cAux].GetElementsByTagName(j.썫쌻())[0] != null)
                            retorno = xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][cAux].GetElementsByTagName(j.썫쌻())[0].InnerText;
                    }
                    else
                    {
                        // This branch only tries j.썫썆() and has no j.썫쌻() fallback.
                        if (xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍쎎()][cAux].GetElementsByTagName(j.썫썆())[0] != null)
                            retorno = xml[j.썛썒()][j.쎍썲()][j.쎍쎧()][j.쎍쎎()][cAux].GetElementsByTagName(j.썫썆())[0].InnerText;
                    }
                    break;
            }
            return retorno;
        }
        /// <summary>
        /// Função que retorna o tipo da nota
        /// </summary>
        /// <param name="xml">Variável com o XML</param>
        /// <param name="tipo">Tipo da Nota 1 - NFe, 2 - CTe</param>
        /// <returns>Retorna o número do tipo</returns>
        public static string ObterTipoNota(XmlDocument xml, int tipo)
        {
            string retorno = j.쎕();
            // The first matching element must exist or this throws NullReferenceException. A tipo
            // other than 1 or 2 returns the initial value.
            switch (tipo)
            {
                case 1:
                    retorno = xml.GetElementsByTagName(썌.썫썗)[0].InnerText;
                    break;
                case 2:
                    retorno = xml.GetElementsByTagName(j.썛썄())[0].InnerText;
                    break;
            }
            return retorno;
        }
        /// <summary>
        /// Função que busca se a versão está como Novo
        /// </summary>
        /// <param name="tipo">qual webservice foi chamado</param>
        /// <param name="valorInicial">qual está na variável inicial</param>
        /// <param name="valorAtualizado">qual a variável que foi atualizada após o processo de atualização programada</param>
        /// <param name="versaoAtual">versao atual</param>
        /// <returns></returns>
        public static bool VerificarVersaoNovo(int tipo, string valorInicial, string valorAtualizado, string versaoAtual)
        {
            bool boolean = false;
            // Only tipo 0 can give true, and only when the updated value equals versaoAtual and
            // differs from valorInicial.
            if (tipo == 0) 
            {
                if (valorAtualizado == versaoAtual && valorAtualizado != valorInicial)
                    boolean = true;
            }
            return boolean;
        }
        /// <summary>
        /// Função que retorna o código numérico correspondente à sigla informada
        /// </summary>
        /// <param name="sigla">Sigla com 2 caracteres</param>
        /// <returns>Número inteiro correspondente</returns>
        public static int ObterCodigoSigla(string sigla)
        {
            int nRetorno = 0;
            if (sigla != null)
            {
                int iTamanhoMod = sigla.Length;

                // A null sigla, or one whose length isn't 2, returns 0.
                if (iTamanhoMod == 2)
                    switch (sigla[1])
                    {
                        case 'O':
                            if (sigla == j.쎍쎤())
                                nRetorno = 11;
                            else if (sigla == j.쎍썔())
                                nRetorno = 17;
                            else if (sigla == j.쎍쌼())
                                nRetorno = 52;
                            break;
                        case 'C':
                            if (sigla == j.쎍썹())
                                nRetorno = 12;
                            else if (sigla == j.쎍썖())
                                nRetorno = 42;
                            break;
                        case 'M':
                            if (sigla == j.쎍쌽())
                                nRetorno = 13;
                            break;
                        case 'R':
                            if (sigla == j.쎍쎚())
                                nRetorno = 14;
                            else if (sigla == j.쎍썬())
                                nRetorno = 41;
                            break;
                        case 'A':
                            if (sigla == j.쎍썳())
                                nRetorno = 15;
                            else if (sigla == j.쎍쌿())
                                nRetorno = 21;
                            else if (sigla == j.쎍썀())
                                nRetorno = 29;
                            break;
                        case 'P':
                            if (sigla == j.쎍쎄())
                                nRetorno = 16;
                            else if (sigla == j.쎍쎐())
                                nRetorno = 35;
                            break;
                        case 'I':
                            if (sigla == j.쎍썥())
                                nRetorno = 22;
                            break;
                        case 'E':
                            if (sigla == j.쎍쎁())
                                nRetorno = 23;
                            else if (sigla == j.쎍썿())
                                nRetorno = 26;
                            else if (sigla == j.쎍썑())
                                nRetorno = 28;
                            break;
                        case 'N':
                            if (sigla == j.쎍썵())
                                nRetorno = 24;
                            break;
                        case 'B':
                            if (sigla == j.쎍쌾())
                                nRetorno = 25;
                            break;
                        case 'L':
                            if (sigla == j.쎍쎌())
                                nRetorno = 27;
                            break;
                        case 'G':
                            if (sigla == j.쎍썦())
                                nRetorno = 31;
                            break;
                        case 'S':
                            if (sigla == j.쎍쎉())
                                nRetorno = 32;
                            else if (sigla == j.쎍썎())
                                nRetorno = 43;
                            else if (sigla == j.쎍쎋())
                                nRetorno = 50;
                            break;
                        case 'J':
                            if (sigla == j.쎍썸())
                                nRetorno = 33;
                            break;
                        case 'T':
                            if (sigla == j.쎍썢())
                                nRetorno = 51;
                            break;
                        case 'F':
                            if (sigla == j.쎍썆())
                                nRetorno = 53;
                            break;
                    }
            }
            return nRetorno;
        }
        /// <summary>
        /// Função que converte o tipo de formatação no índice correspondente
        /// </summary>
        /// <param name="tipo">Tipo de formatação</param>
        /// <returns></returns>
        public static int ConverterTipoParaIndice(int tipo)
        {
            int retorno = 0;
            // Inverse of ConverterIndiceParaTipo for tipos 1, 2, 3 and 6 (indices 0-3). Any other
            // tipo, including 0, maps to index 0, so tipo 0 round-trips to tipo 1.
            switch (tipo)
            {
                case 1:
                    retorno = 0;
                    break;
                case 2:                  
                    retorno = 1;
                    break;
                case 3:
                    retorno = 2;
                    break;
                case 6:
                    retorno = 3;
                    break;
            }            
            return retorno;
        }
        /// <summary>
        /// Função que converte o índice no tipo de formatação correspondente
        /// </summary>
        /// <param name="indice">Índice</param>
        /// <returns></returns>
        public static int ConverterIndiceParaTipo(int indice)
        {
            // Unknown indices map to tipo 1.
            int retorno = 1;
            switch (indice)
            {
                case 0:
                    retorno = 1;
                    break;
                case 1:
                    retorno = 2;
                    break;
                case 2:
                    retorno = 3;
                    break;
                case 3: 
                    retorno = 6;
                    break;
            }
            return retorno;
        }
        public static string Truncar(string texto, int tamanho)
        {
            if (string.IsNullOrEmpty(texto))
                return texto;
            // A negative length is treated as positive. int.MinValue makes Math.Abs throw
            // OverflowException.
            tamanho = Math.Abs(tamanho);
            return texto.Length > tamanho ? texto.Substring(0, tamanho) : texto;
        }

        /// <summary>
        /// Null and empty give 0. Whitespace or non-numeric text throws FormatException, and values
        /// outside the int range throw OverflowException.
        /// </summary>
        public static int StringParaInteiroOuZero(string valor) => string.IsNullOrEmpty(valor) ? 0 : int.Parse(valor);
    }
}
