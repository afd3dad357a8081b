namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    /// <summary>
    /// Static, so the value is shared by every screen in the process until it is set again.
    /// </summary>
    public static class ClasseArgumentosTelas
    {
        private static string v;
        /// <summary>
        /// Armazena o cnpj da empresa A3 a ser considerada na cosulta dos erros
        /// </summary>
        public static string lsCNPJEmpresaA3
        {
            get => v;
            set => v = value;
        }
    }

}
