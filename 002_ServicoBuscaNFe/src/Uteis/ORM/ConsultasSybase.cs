using System;
using System.Data;
using ConexoesDBODBC;
using Uteis.Comum;

namespace Uteis.ORM
{
    /// <summary>
    /// Consultas ao banco Sybase do sistema contabil do escritorio
    /// </summary>
    public class ConsultasSybase
    {
        private MultiConexaoSybase iConexao;

        public ConsultasSybase(MultiConexaoSybase aConexao)
        {
            iConexao = aConexao;
        }

        /// <summary>
        /// Numero de serie da base do escritorio (GEPROP.NUMERO_SERIE), devolvido em isMensagemRetorno
        /// </summary>
        public Retorno getNumeroSerie()
        {
            try
            {
                using (DataTable loDataTable = iConexao.getDadosSelect("SELECT NUMERO_SERIE FROM BETHADBA.GEPROP", "GEPROP"))
                {
                    if (loDataTable.Rows.Count == 0 || loDataTable.Rows[0][0] == DBNull.Value)
                        return new Retorno(false, "Número de série da base não encontrado.");
                    return new Retorno(true, Convert.ToString(loDataTable.Rows[0][0]));
                }
            }
            catch (Exception lEx)
            {
                return new Retorno(false, "Erro ao consultar o número de série da base: " + lEx.Message);
            }
        }
    }
}
