/*
 * Builds and checks server serial numbers that end in one check digit computed by calcularDigito.
 * gerarNumeroSerie joins a random part, a slice of the given serial and the digit.
 * validarNumeroSerie drops the last character, recomputes the digit and compares the result with
 * the input. Serials of 13 or 15 characters map to bodies of 12 or 14 characters; other lengths
 * are handled like 13.
 */
namespace Importacao_NFe_BelmeLio_Cliente.Comunicacao
{
    using System;

    public static class NumeroSerieServidor
    {
        /// <summary>
        /// Método responsável por gerar o numero de série do servidor.
        /// </summary>
        /// <returns></returns>
        public static string gerarNumeroSerie(string asNumeroSerie)
        {
            // calcularDigito picks its layout from the length of r, so the width of the random
            // part decides which serial form the result takes.
            string r = (gerarNumeroAleatorio() + extrairNumero(asNumeroSerie));

            return r + calcularDigito(r);
        }

        /// <summary>
        /// Método responsável por validar o número de série do servidor.
        /// </summary>
        /// <returns></returns>
        public static bool validarNumeroSerie(string asNumeroSerie)
        {
            string lsValidaSerial = b.af.랿();
            Boolean ret = false;

            // A 14-character input takes the default branch: its 12-character body plus one digit
            // makes 13 characters, so Equals fails and the result is false. Inputs shorter than 12
            // characters throw ArgumentOutOfRangeException.
            switch (asNumeroSerie.Length)
            {
                case 13:
                    lsValidaSerial = asNumeroSerie.Substring(0, 12);
                    break;

                case 15:
                    lsValidaSerial = asNumeroSerie.Substring(0, 14);
                    break;

                default:
                    lsValidaSerial = asNumeroSerie.Substring(0, 12);
                    break;
            }

            if ((lsValidaSerial + calcularDigito(lsValidaSerial)).Equals(asNumeroSerie))
            {
                ret = true;
            }                

            return ret;
        }

        /// <summary>
        /// Método responsável por retornar o numero de série do servidor a ser utilizado na geração de serial.
        /// </summary>
        /// <returns></returns>
        private static string extrairNumero(string asNumeroSerie)
        {
            string lsNum = b.af.랿();

            // Takes characters 7 to 11 of a 13-character serial or characters 7 to 13 of a
            // 15-character one, which are the characters just before the check digit.
            switch (asNumeroSerie.Length)
            {
                case 13:
                    lsNum = asNumeroSerie.Substring(7, 5);
                    break;

                case 15:
                    lsNum = asNumeroSerie.Substring(7, 7);
                    break;

                default:
                    lsNum = asNumeroSerie.Substring(7, 5);
                    break;
            }

            return lsNum;
        }

        /// <summary>
        /// Rotates the serial left by four characters. It then sums, over the first length-1
        /// positions, each character code plus half the key word's character code (integer
        /// division) plus 12, and returns that sum modulo 10, which is always one digit from 0 to
        /// 9. Example: "123456789012" becomes "567890121234", and only "56789012123" is summed.
        /// </summary>
        private static string calcularDigito(string asSerial)
        {
            int _i, _serial;

            int stringSize = asSerial.Length;

            _i = 0;
            _serial = 0;

            string strNumeroSerie, strWord;

            switch (stringSize)
            {
                case 12:
                    {
                        strWord = b.af.렉럟();

                        strNumeroSerie = asSerial.Substring(4, 4) + asSerial.Substring(8, 4) + asSerial.Substring(0, 4);
                    }
                    break;

                case 14:
                    {
                        strWord = b.af.렉럑();

                        strNumeroSerie = asSerial.Substring(4, 4) + asSerial.Substring(8, 6) + asSerial.Substring(0, 4);
                    }
                    break;

                default:
                    {
                        strWord = b.af.렉럟();

                        strNumeroSerie = asSerial.Substring(4, 4) + asSerial.Substring(8, 4) + asSerial.Substring(0, 4);
                    }
                    break;
            }

            while (_i < stringSize - 1)
            {
                int value1 = strNumeroSerie.Substring(_i, 1)[0];
                int value2 = strWord.Substring(_i, 1)[0] / 2;

                _serial += value1 + value2 + 12;

                _i++;
            }

            return (_serial % 10).ToString();
        }

        /// <summary>
        /// Método responsável por gerar a parte aleatória do número de série do servidor.
        /// </summary>
        /// <returns></returns>
        private static string gerarNumeroAleatorio()
        {
            // Next(9999999) yields 0 to 9999998, which is then formatted by the ToString argument.
            System.Random _Random = new System.Random();

            return _Random.Next(9999999).ToString(b.af.렉럽());
        }
         
    }
}
