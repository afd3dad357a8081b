/*
 * Reads one row of version data, chooses between the executable's version pair and the database's
 * version pair, and builds an address string from the chosen pair. It then hands that address to
 * the base 쎦 overload. If that call succeeds, it calls 썫 with the 썔's 썛() value. Any exception is
 * turned into the returned Retorno instead of propagating.
 */
using Uteis.Comum;
using 쎦;
using System;
using System.Data;

namespace 쎦
{
    public class 쌻 : 썑
    {
        #region Definição das const

        private const string caminhoLinkAtualizacao = "/linkAtualizacao.jsp?tipo=1&sistemaVersao=1&versao=";

        #endregion

        #region Procedures e Funções privadas

        protected override string 썓()
        {
            return a.j.썝쌽();
        }

        protected override Retorno 쎦(썔 informacoes)
        {
            string endereco;
            string versaoBanco;
            string versaoBancoCodigo;
            string versaoExe;
            string versaoExeCodigo;

            Retorno retorno;

            try
            {
                // Only row 0 is read. An empty table makes Rows[0] throw, and the catch below
                // turns that into the return value.
                using (DataTable dtAux = base.iConexao.getDadosSelect(a.j.썝쎚(), a.j.썝썬()))
                {
                    versaoExe = dtAux.Rows[0][a.j.썝썳()].ToString();
                    versaoBanco = dtAux.Rows[0][a.j.썝쌿()].ToString();

                    // The codes are parsed as Int32 and then re-formatted, so a code that is not
                    // numeric throws FormatException into the catch.
                    versaoExeCodigo = Convert.ToInt32(dtAux.Rows[0][a.j.썝썀()].ToString()).ToString(a.j.썝쎄());
                    versaoBancoCodigo = Convert.ToInt32(dtAux.Rows[0][a.j.썝쎐()].ToString()).ToString(a.j.썝쎄());
                }

                // The greater version wins. On equal versions the greater code wins, and on a full
                // tie the database pair is used. For example, when versaoExe compares greater than
                // versaoBanco, the executable pair is chosen whatever the codes are.
                if (Utils.compararString(versaoExe, versaoBanco) > 0)
                {
                    endereco = versaoExe + versaoExeCodigo;
                }
                else if (Utils.compararString(versaoExe, versaoBanco) < 0)
                {
                    endereco = versaoBanco + versaoBancoCodigo;
                }
                else if (Utils.compararString(versaoExeCodigo, versaoBancoCodigo) > 0)
                {
                    endereco = versaoExe + versaoExeCodigo;
                }
                else
                {
                    endereco = versaoBanco + versaoBancoCodigo;
                }

                // Both substrings are replaced by the same value.
                endereco = endereco.Replace(a.j.썌(), a.j.쎕()).Replace(a.j.썫썞(), a.j.쎕());

                 retorno = 쎦(endereco, informacoes, true);

                 // 썫 runs only when the base call reports success.
                 if (retorno.ibSucesso)
                 {
                     썫(informacoes.썛());
                 }
            }
            catch (Exception ex)
            {
                // The exception is passed to 썝.썛 to build the return, and its message, with a
                // prefix, is passed to 썝.썫. Nothing is rethrown.
                retorno = global::쎦.썝.썛(a.j.썝썥(), ex);
                 global::쎦.썝.썫(a.j.썝쎁() + ex.Message);
            }

            return retorno;
        }

        #endregion
    }
}
