namespace Internet
{
    /// <summary>
    /// Resposta de uma requisição HTTP: código de status e conteúdo retornado
    /// (a mesma resposta do navegador do Comunicador, ServicoComunicadorWeb.Browser.RequisicaoResposta).
    /// </summary>
    public class RequisicaoResposta : ServicoComunicadorWeb.Browser.RequisicaoResposta
    {
    }
}
