/*
 * Declares the program class with a private static Executar that takes command-line arguments.
 */
namespace ComunicadorWeb
{
    internal class Programa
    {
        private static void Executar(string[] argumentos)
        {
        }
    }
}
