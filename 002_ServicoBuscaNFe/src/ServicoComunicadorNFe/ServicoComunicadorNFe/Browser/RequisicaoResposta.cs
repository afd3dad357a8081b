/*
 * Holds the result of a web request as a numeric status code, a content string and a message. The
 * enum constructor converts the status to its number, so HttpStatusCode.NotFound becomes 404.
 */
using System;
using System.Net;

namespace ServicoComunicadorWeb.Browser
{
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

        private string isMensagem;
        public string Mensagem
        {
            get { return isMensagem; }
            set { isMensagem = value; }
        }

        #endregion

        #region Construtores

        public RequisicaoResposta()
        {

        }

        public RequisicaoResposta(HttpStatusCode StatusCode, string Conteudo, string Mensagem)
        {
            // The enum's underlying value is the HTTP code itself, so the conversion keeps the
            // number as it is.
            this.StatusCode = Convert.ToInt16(StatusCode);
            this.Conteudo = Conteudo;
            this.Mensagem = Mensagem;
        }

        public RequisicaoResposta(int StatusCode, string Conteudo, string Mensagem)
        {
            this.StatusCode = StatusCode;
            this.Conteudo = Conteudo;
            this.Mensagem = Mensagem;
        }

        #endregion
    }
}
