/*
 * Builds and checks numeric identifiers derived from a database serial number. gerarIdentificador
 * joins seven random digits, a slice of the serial taken by buscarCodigoCliente and one check
 * digit from buscarDigitoVerificador. ValidarIdentificador recomputes that digit over all but the
 * last character and compares the result with the input. A 13-character serial yields a
 * 13-character identifier (7+5+1), and a 15-character serial yields a 15-character one (7+7+1).
 */
using System;

namespace ServicoComunicadorWeb.ComunicacaoServidor
{
    public static class ControleNumeroSerie
    {
        public static string gerarIdentificador(string asNumeroSerieBanco)
        {
            string lsRetorno = "";

            lsRetorno = gerarNovosCodigos();
            lsRetorno += buscarCodigoCliente(asNumeroSerieBanco);
            lsRetorno += buscarDigitoVerificador(lsRetorno);
            return lsRetorno;
        }

        /// <summary>
        /// Valida se o número único passado bate com o digito verificador do número único
        /// </summary>
        /// <param name="asNumeroUnico"></param>
        /// <returns></returns>
        public static Boolean ValidarIdentificador(string asNumeroUnico)
        {
            Boolean lbRetorno = false;
            string lNumeroUnico = "";
            string lNumeroUnico2 = "";

            switch (asNumeroUnico.Length)
            {
                case 13:
                    lNumeroUnico2 = asNumeroUnico.Substring(0, 12);
                    break;
                case 15:
                    lNumeroUnico2 = asNumeroUnico.Substring(0, 14);
                    break;
                // A 14-character or other-length input keeps only its first 12 characters plus a
                // check digit, so a 14-character value never matches and returns false; inputs
                // shorter than 12 make Substring throw.
                case 14:
                default:
                    lNumeroUnico2 = asNumeroUnico.Substring(0, 12);
                    break;
            }

            lNumeroUnico = lNumeroUnico2 + buscarDigitoVerificador(lNumeroUnico2);

            if (lNumeroUnico.Equals(asNumeroUnico))
            {
                lbRetorno = true;
            }

            return lbRetorno;
        }

        private static string buscarCodigoCliente(string asNumeroSerieBanco)
        {
            string lsRetorno = "";
            switch (asNumeroSerieBanco.Length)
            {
                case 13:
                    // Example: serial "1234567890123" gives Substring(7, 5) = "89012".
                    lsRetorno = asNumeroSerieBanco.Substring(7, 5);
                    break;
                case 15:
                    lsRetorno = asNumeroSerieBanco.Substring(7, 7);
                    break;
                case 14:
                // Any other length falls back to five characters from index 7, which needs a
                // serial of at least 12 characters.
                default:
                    lsRetorno = asNumeroSerieBanco.Substring(7, 5);
                    break;
            }
            return lsRetorno;
        }

        private static string buscarDigitoVerificador(string asSerie)
        {
            int liIndex;
            int liValorSerie;
            int liSoma;
            int liTamanho;
            string lsChaveCalculo;
            string lsIterador;
            string lsRetorno = "";

            liTamanho = asSerie.Length;
            liIndex = 0;
            liSoma = 0;

            switch (liTamanho)
            {
                case 12:
                    lsChaveCalculo = "mepvmnfnflkc";
                    // The input is rotated to characters 4–7, then 8–11, then 0–3; for example
                    // "ABCDEFGHIJKL" becomes "EFGHIJKLABCD".
                    lsIterador = asSerie.Substring(4, 4) + asSerie.Substring(8, 4) + asSerie.Substring(0, 4);
                    break;
                case 14:
                    lsChaveCalculo = "mepvmnfnflkcme";
                    lsIterador = asSerie.Substring(4, 4) + asSerie.Substring(8, 6) + asSerie.Substring(0, 4);
                    break;
                case 13:
                default:
                    lsChaveCalculo = "mepvmnfnflkc";
                    lsIterador = asSerie.Substring(4, 4) + asSerie.Substring(8, 4) + asSerie.Substring(0, 4);
                    break;
            }

            // Runs liTamanho - 1 times, so a 12-character input reads 11 rotated characters; each
            // step adds the iterator character's code, half the key character's code (integer
            // division) and 12, and only the last decimal digit of the sum is returned.
            while (liIndex < liTamanho - 1)
            {
                liValorSerie = lsIterador.Substring(liIndex, 1)[0];
                int liValorChaveCalculo = lsChaveCalculo.Substring(liIndex, 1)[0] / 2;

                liSoma = liSoma + liValorSerie + liValorChaveCalculo + 12;
                liIndex++;
            }


            lsRetorno = (liSoma % 10).ToString();
            return lsRetorno;
        }

        private static string gerarNovosCodigos()
        {
            string lsRetorno = "";
            int liRandomico;
         
            Random loRandom = new Random();
         
            // Next(9999999) returns 0 to 9999998, and the "0000000" format pads it to exactly
            // seven digits, e.g. 42 becomes "0000042".
            liRandomico = loRandom.Next(9999999);
            string lsAleatorio = liRandomico.ToString("0000000");

            lsRetorno = lsAleatorio;
            return lsRetorno;
        }
    }
}
