/*
 * Specializes 쌾 for product invoices. 썘 fills ay and ba with the same value, taken either from a
 * record loaded by 'procNFe' plus 썯() or from bu[aw]. 쎦 writes a changed document value back to
 * XMLArquivosNfe. The flag 쎦.쎦.l chooses the source and the column names.
 */
using ConexoesDBODBC;
using System;
using System.Globalization;

namespace 쎦
{
    public class 썏 : 쌾
    {
        public 썏(bool opcao, String parametro) : base("Nota Fiscal Produto", 2, opcao, parametro)
        {
        }

        protected override void 썘()
        {
            if (global::쎦.쎦.l)
            {
                쌺 nfeProc = bj.썼("procNFe" + this.썯().ToString());
                ay = nfeProc.쎍();
                ba = nfeProc.쎍();
            }
            else
            {
                ay = bu[aw].쎥();
                ba = bu[aw].쎥();
            }
        }

        protected override int 쎥()
        {
            return 썌.썫썩;
        }

        protected override decimal 쎏()
        {
            return this.쎊();
        }

        protected override void 쎦(decimal belem)
        {
            if (global::쎦.쎦.l)
            {
                bt[aw].썛(belem);
                // InvariantCulture keeps '.' as the decimal separator, so 1234.5 goes into the SQL
                // as 1234.5 rather than 1234,5 under a pt-BR culture.
                bj.쎦().executaSQL("update XMLArquivosNfe set  ValorDocumento = " + Convert.ToString(belem, CultureInfo.InvariantCulture) + " where IdentificadorTransacao = " + Convert.ToString(bt[aw].썫()));
            }
            else
            {
                bu[aw].썛(belem);
                bj.쎦().executaSQL("update XMLArquivosNfe set  nf_vlrDocumento = " + Convert.ToString(belem, CultureInfo.InvariantCulture) + " where nf_idtransacao = " + Convert.ToString(bu[aw].썫()));
            }
        }

        protected override bool 쎛()
        {
            return this.쎠() == "0";
        }

        protected override String 쎗()
        {
            return "NFe";
        }

        protected override int 썄()
        {
            return 썌.썫썓;
        }
    }
}
