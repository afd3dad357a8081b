namespace Internet
{
    /// <summary>
    /// Dados do servidor proxy usados pelas requisições da classe Requisicao.
    /// </summary>
    public static class DadosProxy
    {
        public static bool ibUtilizaProxy;
        public static string isEndereco = "";
        public static int iiPorta = 0;
        public static string isUsuario = "";
        public static string isSenha = "";
    }
}
