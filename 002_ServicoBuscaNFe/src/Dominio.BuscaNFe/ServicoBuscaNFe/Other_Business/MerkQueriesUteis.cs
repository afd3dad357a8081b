/*
 * Builds and checks short numeric codes that end in one check digit. GerarMensagem joins a random
 * identification with a slice of a decoded message and appends the digit. ValidarMensagem splits a
 * code into its body and last character, then recomputes the digit over the body. CalcularDigito
 * holds the whole check rule and has branches only for 12- or 14-character bodies, so the accepted
 * code lengths are 13 and 15.
 */
using System;

namespace 쎦
{
    public static class CodigoPinPad
        {
            public static String GerarMensagem(string decoderMessage)
            {
                // The digit is computed over the full concatenation, so the length of that string
                // selects the CalcularDigito branch.
                String pinPadMessage = PinPadIdentificacao() + ExtrairMensagem(decoderMessage);
                return pinPadMessage + CalcularDigito(pinPadMessage);
            }

            public static Boolean ValidarMensagem(string pinPadMessage)
            {
                string pinPadIdenfitication = "";
                Boolean isPinPadMessageValided = false;

                // Any other length of at least 12 still takes the first 12 characters; the rebuilt
                // 13-character string can then never equal the input, so the result is false.
                switch (pinPadMessage.Length)
                {
                    case 13:
                        pinPadIdenfitication = pinPadMessage.Substring(0, 12);
                        break;
                    case 15:
                        pinPadIdenfitication = pinPadMessage.Substring(0, 14);
                        break;
                    default:
                        pinPadIdenfitication = pinPadMessage.Substring(0, 12);
                        break;
                }
                if ((pinPadIdenfitication + CalcularDigito(pinPadIdenfitication)).Equals(pinPadMessage))
                {
                    isPinPadMessageValided = true;
                }
                return isPinPadMessageValided;
            }

            private static String ExtrairMensagem(string decodedMessage)
            {
                string pinPadMessage = "";
                // Characters are taken from index 7: 5 of them for a 13-character message, 7 for
                // 15, and 5 for anything else, which needs at least 12 characters.
                switch (decodedMessage.Length)
                {
                    case 13:
                        pinPadMessage = decodedMessage.Substring(7, 5);
                        break;
                    case 15:
                        pinPadMessage = decodedMessage.Substring(7, 7);
                        break;
                    default:
                        pinPadMessage = decodedMessage.Substring(7, 5);
                        break;
                }
                return pinPadMessage;
            }

            private static String CalcularDigito(string setIdentificacao)
            {
                int posicao, acumulador;
                int combinedLength = setIdentificacao.Length;
                String keySum;
                String combinedMessage;
                posicao = 0;
                acumulador = 0;

                switch (combinedLength)
                {
                    case 12:
                        keySum = a.j.쎖쎉();
                        // The body is rotated so its first four characters move to the end, e.g.
                        // "AAAABBBBCCCC" becomes "BBBBCCCCAAAA".
                        combinedMessage = setIdentificacao.Substring(4, 4) + setIdentificacao.Substring(8, 4) + setIdentificacao.Substring(0, 4);
                        break;
                    case 14:
                        keySum = a.j.쎖썎();
                        combinedMessage = setIdentificacao.Substring(4, 4) + setIdentificacao.Substring(8, 6) + setIdentificacao.Substring(0, 4);
                        break;
                    default:
                        keySum = a.j.쎖쎉();
                        combinedMessage = setIdentificacao.Substring(4, 4) + setIdentificacao.Substring(8, 4) + setIdentificacao.Substring(0, 4);
                        break;
                }
                // Only positions 0 to length-2 of the rotated string are summed, so its final
                // character does not affect the digit.
                while (posicao < (combinedLength - 1))
                {
                    Int32 varMessage = combinedMessage.Substring(posicao, 1)[0];
                    Int32 varKeyMessage = keySum.Substring(posicao, 1)[0];
                    // Integer division halves the key character's code; e.g. a body character '5'
                    // (53) against a key character 'A' (65) adds 53 + 32 + 12 = 97 to the sum.
                    varKeyMessage = varKeyMessage / 2;

                    acumulador = acumulador + varMessage + varKeyMessage + 12;
                    posicao = posicao + 1;
                }
                // Only the last decimal digit of the sum is kept, so the result is always one
                // character from "0" to "9".
                return "" + (acumulador % 10);
            }



            private static String PinPadIdentificacao()
            {
                // Next(9999999) yields 0 to 9999998, and the number is formatted with the pattern
                // returned by a.j.쎖쎋().
                return new Random().Next(9999999).ToString(a.j.쎖쎋());
            }
        }
}
