namespace ServicoComunicadorWeb.Utilitarios
{
    /// <summary>
    /// Origem do XML gravado no catalogo de atendimento (EFATENDIMENTO_NFE_CATALOGO.ORIGEM_XML)
    /// </summary>
    public enum OriginXML
    {
        SefazNacional = 4
    }
}
