namespace ServicoComunicadorWeb.WebServiceFederal
{
    /// <summary>
    /// Tipos do erro 403 (certificado recusado) devolvido pelo web service da RFB
    /// </summary>
    public static class EInformacoesErroControlado403
    {
        public const int CERTIFICADO_NAO_ACEITO_COM_LIMITACAO_IMPOSTO_DE_RENDA = 1;
        public const int CERTIFICADO_NAO_ACEITO_SEM_LIMITACAO_IMPOSTO_DE_RENDA = 2;
    }
}
