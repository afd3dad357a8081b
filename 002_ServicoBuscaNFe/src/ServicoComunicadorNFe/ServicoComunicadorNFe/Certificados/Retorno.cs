/*
 * Carries the outcome of an operation: a success flag, a message, the exception's message and full
 * detail text, an integer code and an untyped payload object. The constructor chosen decides which
 * of these are filled. Fields that are not set keep their defaults, so the parameterless
 * constructor gives sucesso false and codigoAdicional 0.
 */
using System;


namespace ServicoComunicadorWeb.Certificados
{
    public class Retorno
    {
        #region Atributos
        private bool ibSucesso;
        public bool sucesso { get { return ibSucesso; } set { ibSucesso = value; } }

        private string isMensagemRetorno;
        public string mensagemRetorno { get { return isMensagemRetorno; } set { isMensagemRetorno = value; } }


        private string isMensagemExcecao;
        public string mensagemExcecao { get { return isMensagemExcecao; } set { isMensagemExcecao = value; } }

        private string isDetalhesExcecao;
        public string detalhesExcecao { get { return isDetalhesExcecao; } set { isDetalhesExcecao = value; } }

        private int iiCodigoAdicional;
        public int codigoAdicional { get { return iiCodigoAdicional; } set { iiCodigoAdicional = value; } }

        private object ioObjetoAdicional;
        /// <summary>
        /// Untyped payload that callers cast back to the type they expect, such as string, byte[]
        /// or CertificadoX509.
        /// </summary>
        public object objetoAdicional { get { return ioObjetoAdicional; } set { ioObjetoAdicional = value; } }

        #endregion

        #region Construtores
        public Retorno()
        { }

        public Retorno(bool abSucesso)
        {
            this.sucesso = abSucesso;
        }

        public Retorno(bool abSucesso, string asMensagem)
        {
            this.sucesso = abSucesso;
            this.mensagemRetorno = asMensagem;
        }

        public Retorno(bool abSucesso, string asMensagem, int aiCodigoAdicional)
        {
            this.sucesso = abSucesso;
            this.mensagemRetorno = asMensagem;
            this.codigoAdicional = aiCodigoAdicional;
        }

        public Retorno(bool abSucesso, string asMensagem, Exception ex)
        {
            this.sucesso = abSucesso;
            this.mensagemRetorno = asMensagem;
            // ex must not be null, because Message is read before detalharExcecao could handle a
            // null.
            this.mensagemExcecao = ex.Message;
            this.detalhesExcecao = detalharExcecao(ex);
        }

        public Retorno(bool abSucesso, string asMensagem, Exception ex, int aiCodigoAdicional)
        {
            this.sucesso = abSucesso;
            this.mensagemRetorno = asMensagem;
            this.mensagemExcecao = ex.Message;
            this.detalhesExcecao = detalharExcecao(ex);
            this.codigoAdicional = aiCodigoAdicional;
        }

        #endregion

        #region Metodos publicos
        /// <summary>
        /// Returns the exception's ToString and then appends each nested inner exception in turn.
        /// For example, an outer exception A wrapping B gives A's text, then " - InnerException: ",
        /// then B's text. A null argument gives "Exceção nula".
        /// </summary>
        public static string detalharExcecao(Exception aException)
        {
            String retorno;
            Exception innerException = null;

            if (aException != null)
            {
                retorno = aException.ToString();

                for (innerException = aException.InnerException; innerException != null; innerException = innerException.InnerException)
                {
                    retorno += " - InnerException: " + innerException.ToString();
                }
            }
            else
            {
                retorno = "Exceção nula";
            }

            return retorno;
        }
        #endregion
    }
}
