using System;

namespace Uteis.Comum
{
    /// <summary>
    /// Retorno de uma operação: diz se ela teve sucesso e traz a mensagem de retorno
    /// (o texto do erro, ou o conteúdo devolvido quando a operação deu certo).
    /// </summary>
    public class Retorno
    {
        #region Atributos

        /// <summary>
        /// Indica se a operação teve sucesso. Um retorno novo começa sem sucesso.
        /// </summary>
        public bool ibSucesso;

        /// <summary>
        /// Mensagem de retorno da operação.
        /// </summary>
        public string isMensagemRetorno;

        public bool sucesso { get { return ibSucesso; } set { ibSucesso = value; } }

        #endregion

        #region Construtores

        public Retorno()
        {
        }

        public Retorno(bool abSucesso)
        {
            this.ibSucesso = abSucesso;
        }

        public Retorno(bool abSucesso, string asMensagemRetorno)
        {
            this.ibSucesso = abSucesso;
            this.isMensagemRetorno = asMensagemRetorno;
        }

        #endregion
    }
}
