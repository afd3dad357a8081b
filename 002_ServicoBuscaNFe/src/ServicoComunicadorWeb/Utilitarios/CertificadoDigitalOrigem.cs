namespace ServicoComunicadorWeb.Utilitarios
{
    /// <summary>
    /// Origem do certificado digital do contador (GECERTIFICADOS_DIGITAIS.ORIGEM)
    /// </summary>
    public enum CertificadoDigitalOrigem
    {
        Local = 1,
        PatrimonioPublico = 2
    }
}
