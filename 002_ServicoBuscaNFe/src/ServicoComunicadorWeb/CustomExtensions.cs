using System;
using System.Collections.Generic;

namespace ServicoComunicadorWeb
{
    public static class CustomExtensions
    {
        /// <summary>
        /// Verifica se o objeto existe em uma lista de objetos.
        /// Baseado no StackOverflow -> http://stackoverflow.com/questions/3072453/how-check-if-object-already-exists-in-a-list
        /// </summary>
        /// <typeparam name="T">Tipo do objeto</typeparam>
        /// <param name="obj">Objeto atualmente comparado</param>
        /// <param name="args">Objetos que serão comparados</param>
        public static bool In<T>(this T obj, params T[] args)
        {
            // Uses default equality through IndexOf. Calling it with no arguments returns false.
            return new List<T>(args).IndexOf(obj) >= 0;
        }

        /// <summary>
        /// Retorna os Caracteres mais a esquerda. maxLenth define quantos serão trazidos.
        /// </summary>
        /// <param name="value">Texto de origem</param>
        /// <param name="maxLength">Número máximo de caracteres</param>
        /// <returns>Caracteres do texto de origem</returns>
        public static string Left(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            // A negative length counts as its absolute value: "abcdef".Left(-2) gives "ab". Null
            // or empty input is returned unchanged.
            maxLength = Math.Abs(maxLength);

            return (value.Length <= maxLength ? value : value.Substring(0, maxLength));
        }

        /// <summary>
        /// Retorna os Caracteres mais a direita. maxLenth define quantos serão trazidos.
        /// </summary>
        /// <param name="value">Texto de origem</param>
        /// <param name="maxLength">Número máximo de caracteres</param>
        /// <returns>Caracteres do texto de origem</returns>
        public static string Right(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            maxLength = Math.Abs(maxLength);

            // Example: "abcdef".Right(2) gives "ef". A length at or above the text length returns
            // the whole text.
            return (value.Length <= maxLength ? value : value.Substring(value.Length - maxLength));
        }

        /// <summary>
        /// Retorna o objeto ou um valor padrão caso o mesmo seja nulo.
        /// </summary>
        /// <typeparam name="T">Tipo do objeto a ser comparado</typeparam>
        /// <param name="obj">Objeto a ser comparado</param>
        /// <param name="valor">Valor que será retornado caso o objeto seja nulo</param>
        /// <returns>Objeto atual ou novo valor</returns>
        public static T ValorSeNulo<T>(this T obj, T valor)
        {
            // For value types obj is never null, so valor is never returned.
            return (obj != null ? obj : valor);
        }

        public static string ToStringNulo<T>(this T obj, string valor)
        {
            return (obj != null ? obj.ToString() : valor);
        }

        public static int ParseToInt(this string s)
        {
            // Null or empty gives 0. Other non-numeric text throws from int.Parse.
            return string.IsNullOrEmpty(s) ? 0 : int.Parse(s);
        }
    }
}
