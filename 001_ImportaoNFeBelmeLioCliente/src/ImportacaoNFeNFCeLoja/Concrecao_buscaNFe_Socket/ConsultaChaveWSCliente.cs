/*
 * Fixes process type 2 for the NSU consultation and keeps its cursor in AC_CONSULTA.ULTIMO_NSU, on
 * the rows whose key is in the current certificate's list of company sequentials. Reads and writes
 * pick the key column the same way, CODI_EMP or SEQ_EMP by Programa.gbIsWebService, so they always
 * hit the same rows.
 */
using System;

namespace Importacao_NF_e_BelmeLio_Cliente
{
    /// <summary>
    /// Classe para buscar consultar a distNSU no serviço de busca de XML
    /// </summary>
    public class ConsultaChaveWSCliente : ConsultaChaveWS
    {

        /// <summary>
        /// Construtor padrão (vazio)
        /// </summary>
        public ConsultaChaveWSCliente(bool lbAguardarExecução, String anMensagemTipoProcesso)
            : base(TAGS_COMMON_WS.CONSULTA_NOTAS_PROPRIO_CNPJ, 2, lbAguardarExecução, anMensagemTipoProcesso)
        {
        }

        /// <summary>
        /// Returns 0 when the query yields no table or no rows, so consultation then restarts from
        /// NSU 0.
        /// </summary>
        protected override decimal getUltNSU()
        {
            decimal retorno = 0;
            string Campo;

            if (Programa.gbIsWebService)
            {
                Campo = "CODI_EMP";
            }
            else
            {
                Campo = "SEQ_EMP";
            }

            String sql = "select ULTIMO_NSU from AC_CONSULTA where " + Campo +
                        " in (" + getSeqEmpresasString() + ")";

            using (System.Data.DataTable dt = icControleBanco.executeQuery(sql, "bID_BUSCA_ULT_DISTNSU"))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // When several companies match, only the first row's value is used, whatever
                    // the order the database returns.
                    retorno = Convert.ToDecimal(dt.Rows[0][0]);
                }
            }

            return retorno;
        }

        protected override void atualizaUltNSU(Decimal aiDistNSU)
        {
            string Campo;

            if (Programa.gbIsWebService)
            {
                Campo = "CODI_EMP";
            }
            else
            {
                Campo = "SEQ_EMP";
            }

            // One statement writes the same NSU to every matched row; sequentials 3 and 7 give "in
            // (3,7)", so these companies share one cursor.
            icControleBanco.iConexao.executaSQL("update AC_CONSULTA set ULTIMO_NSU = " + Convert.ToString(aiDistNSU) +
                " where " + Campo +
                " in (" + getSeqEmpresasString() + ")");
        }

        protected override bool isCorresponde(int indice)
        {
            bool lbItemEncontrado;

            if (Programa.gbIsWebService)
            {
                // Only an exact "S" in the outbound import flag selects a company; any other value
                // excludes it.
                lbItemEncontrado = (ilListaEmpresas[indice].importarNotasViaWebServiceSaida == "S");
            }
            else
            {
                lbItemEncontrado = (ilListaEmpresasCliente[indice].importarNotasViaWebServiceSaida == "S");
            }

            return lbItemEncontrado;
        }

        /// <summary>
        /// Retorna a mensagem a ser exibida como usuário (interface gráfica).
        /// </summary>
        /// <returns></returns>
        protected override String getMensagemTipoProcesso()
        {
            return "notas próprio CNPJ";
        }
    }
}
