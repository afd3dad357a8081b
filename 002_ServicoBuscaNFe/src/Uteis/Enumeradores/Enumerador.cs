namespace Uteis.Enumeradores
{
    /// <summary>
    /// Enumeradores comuns da biblioteca Uteis (as classes de dados so importam o nome)
    /// </summary>
    public static class Enumerador
    {
    }
}
