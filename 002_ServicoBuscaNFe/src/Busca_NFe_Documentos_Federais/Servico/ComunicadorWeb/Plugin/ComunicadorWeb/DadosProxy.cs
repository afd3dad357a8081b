/*
 * Proxy settings kept as shared static fields; every reader sees whatever was last assigned.
 */
namespace ServicoComunicadorWeb
{
    public static class DadosProxy
    {
        public static int iiPorta = 0;
        public static string isEnderecoProxy = "";
        public static string isUsuario = "";
        public static string isSenha = "";
        public static bool ibUtilizaProxy;
    }
}
