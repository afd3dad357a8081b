/*
 * Adapts 썃 to a document stored in XMLArquivosCTe rows with idtipodocumento 2, keyed by idnotacapa
 * from 썻(). The flag 쎦.쎦.l picks between the ValorServicos and nf_vlrServicos columns for both
 * reading and writing.
 */
using ConexoesDBODBC;
using System;
using System.Data;
using System.Globalization;
using System.Xml.XPath;

namespace 쎦
{
    public class 썅 : 썃
    {
        public 썅(bool opcao, String parametro) : base("Nota Fiscal Servico I.S.S.Q.N.", 2, opcao, parametro)
        {
        }

        protected override Decimal 쎏()
        {
            Decimal celem;

            celem = 0;
            String filtro;
            if (global::쎦.쎦.l)
            {
                filtro = "ValorServicos";
            }
            else
            {
                filtro = "nf_vlrServicos";
            }

            // Only the first row's first column is read. With no table or no rows the result stays
            // 0, and a DBNull value makes Convert.ToDecimal throw.
            String sql = "select " + filtro + " from XMLArquivosCTe where idnotacapa = " + this.썻() + " and idtipodocumento = 2";

            using (DataTable dtbResultado = bj.썛(sql, "Resultado"))
            {
                if (dtbResultado != null)
                {
                    if (dtbResultado.Rows.Count > 0)
                    {
                        celem = Convert.ToDecimal(dtbResultado.Rows[0][0]);
                    }
                }
            }

            return celem;
        }

        protected override void 쎦(Decimal celem)
        {
            String w_nf_vlrDocumento;
            if (global::쎦.쎦.l)
            {
                w_nf_vlrDocumento = "ValorServicos";
            }
            else
            {
                w_nf_vlrDocumento = "nf_vlrServicos";
            }

            // Updates every row with that idnotacapa and type 2, and InvariantCulture keeps the
            // decimal point as '.' in the SQL text.
            bj.쎦().executaSQL("update XMLArquivosCTe set " + w_nf_vlrDocumento + " = " + Convert.ToString(celem, CultureInfo.InvariantCulture) + " where idnotacapa = " + this.썻() + " and idtipodocumento = 2");
        }

        /// <summary>
        /// Checks the element at the index passed in, not at aw, comparing bt's or bu's value with
        /// the text '0'.
        /// </summary>
        protected override Boolean 썫(Int32 indice)
        {
            Boolean resultado;
            if (global::쎦.쎦.l)
            {
                resultado = bt[indice].썘() == "0";
            }
            else
            {
                resultado = bu[indice].썱() == "0";
            }

            return resultado;
        }

        protected override String 쎗()
        {
            return "CTeOS";
        }

        protected override Int32 썄()
        {
            return 썌.썫썓;
        }
    }
}
