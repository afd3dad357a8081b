/*
 * Subclass of 썑 that supplies its own 썓 value and, in 쎦, forwards to the base 쎦 overload with 썐(),
 * the given 썔 and true.
 */
using 쎦;

namespace 쎦
{
    public class 썆 : 썑
    {
        #region Definição das const

        private const string caminhoLinkAtualizacao = "/linkAtualizacao.jsp?tipo=3&sistemaVersao=0&versao=";

        #endregion

        protected override string 썓()
        {
            return a.j.썝썖();
        }

        protected override Uteis.Comum.Retorno 쎦(썔 informacoes)
        {
            Uteis.Comum.Retorno retorno = new Uteis.Comum.Retorno();

            return 쎦(썐(), informacoes, true);
        }
    }
}
