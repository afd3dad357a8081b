namespace ServicoComunicadorWeb.ComunicadorWeb
{
    /// <summary>
    /// Licenca de uso da aplicacao, concedida pelo gerenciador na verificacao de liberacao
    /// (VERIFICAR_LIBERACAO_ESCRITORIO / VERIFICAR_LIBERACAO_CLIENTE)
    /// </summary>
    public static class Aplicacao
    {
        /// <summary>
        /// Verdadeiro so depois que o gerenciador respondeu que o escritorio esta liberado
        /// </summary>
        public static bool ibLicencaConcedida { get; set; }

        public static bool licencaExpirada()
        {
            return !ibLicencaConcedida;
        }
    }
}
