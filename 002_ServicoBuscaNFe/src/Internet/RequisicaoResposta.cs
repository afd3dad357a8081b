namespace Internet
{
    /// <summary>
    /// Resposta de uma requisição HTTP: código de status e conteúdo retornado.
    /// </summary>
    public class RequisicaoResposta
    {
        #region Atributos

        private int iiStatusCode;
        public int StatusCode
        {
            get { return iiStatusCode; }
            set { iiStatusCode = value; }
        }

        private string isConteudo;
        public string Conteudo
        {
            get { return isConteudo; }
            set { isConteudo = value; }
        }

        #endregion

        #region Construtores

        public RequisicaoResposta()
        {
        }

        #endregion
    }
}
