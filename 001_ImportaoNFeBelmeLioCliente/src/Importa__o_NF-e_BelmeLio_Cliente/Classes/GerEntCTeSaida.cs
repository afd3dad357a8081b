/*
 * Outgoing CT-e manager. It reads and writes the last NSU in the MRL_CTE_PARAMEMPRESA row whose
 * CODI_EMP is getCodiEmpSaida(), using COUNT_CTES_UENV_PME under the transparent licence and
 * COUNT_CTE_UENV_PME otherwise. A company qualifies through the importarCTeViaWebServiceSaida flag
 * of the entry at the given index.
 */
using System;
using ConexoesDBODBC;

using System.Data;


namespace Importacao_NFe_BelmeLio_Cliente
{
    public class GerEntCTeSaida : GerEntCTeSaidaAbstract
    {
        public GerEntCTeSaida(bool pisSilencioso, string strToken) : base(DSC_Constantes.const_tabela_CTE_GERAL, DMN_BuscaNFe.CONST_TIPO_DOCUMENTO_CTE,
            pisSilencioso, strToken)
        {
        }

        protected override decimal getUltNSU()
        {
            decimal result;
            DataTable dadosEmpresa;
            string campo, sql;

            result = decimal.Zero;

            // Must pick the same column as atualizaUltNSU. Outside the transparent licence, this
            // is the same column that GerEntCTe.atualizaUltNSU writes for incoming CT-e.
            if ((Program.isLicencaTransparente))
            {
                campo = "COUNT_CTES_UENV_PME";
            }

            else
            {
                campo = "COUNT_CTE_UENV_PME";
            }

            sql = " SELECT " +
                  campo +
                  " FROM " +
                  " MRL_CTE_PARAMEMPRESA " +
                  " WHERE " +
                  "CODI_EMP = " + getCodiEmpSaida() + " ";

            // A null table or zero rows leaves the result at zero; otherwise the first column of
            // the first row is taken, and a database NULL there makes Convert.ToDecimal throw. The
            // using block disposes the DataTable.
            using (dadosEmpresa = icControleBanco.executeQuery(sql, "SEQ_EMPRESA"))
            {
                if (dadosEmpresa != null && dadosEmpresa.Rows.Count > 0)
                {
                    result = Convert.ToDecimal(dadosEmpresa.Rows[0][0]);
                }
            }

            return result;
        }

        protected override void atualizaUltNSU(decimal ultimoNSU)
        {
            string campo;

            if ((Program.isLicencaTransparente))
            {
                campo = "COUNT_CTES_UENV_PME";
            }

            else
            {
                campo = "COUNT_CTE_UENV_PME";
            }

            // Only the database row changes; no in-memory company entry is updated here, unlike in
            // the incoming managers.
            icControleBanco.iConexao.executaSQL("UPDATE MRL_CTE_PARAMEMPRESA SET " + campo + " = " +
                                                Convert.ToString(ultimoNSU) + " WHERE CODI_EMP = " + getCodiEmpSaida() + " ");
        }

        /// <summary>
        /// Uses the list that matches the licence mode, at pindexEmpresa.
        /// </summary>
        protected override bool isEmpresaConfigurada(int pindexEmpresa)
        {
            if ((Program.isLicencaTransparente))
            {
                return ilListaEmpresas[pindexEmpresa].importarCTeViaWebServiceSaida == DMN_Constantes.CONST_EMPRESA_WEBSERVICE_NOVO;
            }

            return ilListaEmpresasCliente[pindexEmpresa].importarCTeViaWebServiceSaida == DMN_Constantes.CONST_EMPRESA_WEBSERVICE_NOVO;
        }
       
        protected override string getMensagemTipoProcesso()
        {
            return "CONSULTANDO CT-E SAIDA (EMITIDOS)";
        }

        protected override int getModeloNota()
        {
            return DMN_BuscaNFe.CONST_TIPO_DOCUMENTO_CTE;
        }
    }
}
