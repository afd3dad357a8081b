/*
 * Adapts 쌱's base 쌾 to CT-e documents. 썘 reads a type code into ax and chooses ay's source by that
 * type, while ba always comes from 쎍() or 쎥(). 쎦 writes the freight value back to XMLArquivosCTe.
 * The flag 쎦.쎦.l switches between a record loaded as 'cteProc' plus 썯() and the entry bu[aw], with
 * matching column names.
 */
using System;
using System.Globalization;
using ConexoesDBODBC;

namespace 쎦
{
    public class 쌱 : 쌾
    {
        public 쌱(Boolean opcao, String parametro) : base("Conhecimento de Transporte Eletrônico", 2, opcao, parametro)
        {
        }

        protected override void 썘()
        {
            if (global::쎦.쎦.l)
            {
                쌺 cteProc = bj.썼("cteProc" + this.썯().ToString());

                ax = cteProc.쎥();
                switch (ax)
                {
                    case 1:
                    case 2:
                        ay = cteProc.쎍();
                        break;
                    case 3:
                    case 6:
                        // For types 3 and 6, ay comes from 썼() only when 쌮() is 4120 and 쎂.쌳
                        // returns non-empty text; otherwise it comes from 썛(). For example, type 6
                        // with 쌮() 4120 and 쎂.쌳 returning '' gives ay = 썛().
                        if (cteProc.쌮() == 4120)
                        {
                            if (global::쎦.쎂.쌳(cteProc.썼()) != "")
                            {
                                ay = cteProc.썼();
                            }
                            else
                            {
                                ay = cteProc.썛();
                            }
                        }
                        else
                        {
                            ay = cteProc.썛();
                        }
                        break;
                    default:
                        ay = cteProc.쎍();
                        break;
                }
                ba = cteProc.쎍();
            }
            else
            {
                ax = bu[aw].쎊();
                switch (ax)
                {
                    case 1:
                    case 2:
                        ay = bu[aw].쎥();
                        break;
                    case 3:
                    case 6:
                        ay = bu[aw].썻();
                        break;
                    // Here an unknown type leaves ay at whatever it held before, whereas the
                    // flagged branch assigns 쎍().
                    default:
                        break;
                }
                ba = bu[aw].쎥();
            }
        }

        protected override int 쎥()
        {
            return 썌.썫썩;
        }

        protected override Decimal 쎏()
        {
            return this.썻();
        }

        protected override void 쎦(decimal belem)
        {
            if (global::쎦.쎦.l)
            {
                bt[aw].쎦(belem);
                // Invariant culture keeps '.' as the decimal point in the SQL text.
                bj.쎦().executaSQL("update XMLArquivosCTe set ValorFrete = " + Convert.ToString(belem, CultureInfo.InvariantCulture) + " where IdentificadorTransacao = " + Convert.ToString(bt[aw].썫()));
            }
            else
            {
                bu[aw].쎦(belem);
                bj.쎦().executaSQL("update XMLArquivosCTe set nf_vlrFrete = " + Convert.ToString(belem, CultureInfo.InvariantCulture) + " where nf_idtransacao = " + Convert.ToString(bu[aw].썫()));
            }
        }

        protected override Boolean 쎛()
        {
            return this.쎩() == "0";
        }

        protected override String 쎗()
        {
            return "CTe";
        }
    }
}
