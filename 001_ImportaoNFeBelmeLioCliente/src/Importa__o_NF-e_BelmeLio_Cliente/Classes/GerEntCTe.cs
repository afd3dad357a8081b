/*
 * Sets up the automatic manager for incoming CT-e: it passes the CT-e table and CT-e type code to
 * the base class and supplies the company CNPJ, the NSU counter, the configuration test and the
 * status message. Each override checks Program.isLicencaTransparente first. It then works on
 * ilListaEmpresas and icControleBanco keyed by CODI_EMP, or on ilListaEmpresasCliente keyed by
 * SEQ_EMPRESA, both at iiIndexEmpresa.
 */
using System;
using ConexoesDBODBC;



namespace Importacao_NFe_BelmeLio_Cliente
{
    public class GerEntCTe : GerenciadorEntidadeAutomatica
    {
        public GerEntCTe(bool pisSilencioso, string strToken) : base(DSC_Constantes.const_tabela_CTE_GERAL,
            DMN_BuscaNFe.CONST_TIPO_DOCUMENTO_CTE,
            pisSilencioso, strToken)
        {
        }

        protected override void defineCNPJ()
        {
            // Under the transparent licence, both CNPJs come from the GEEmpre row for the current
            // company code; otherwise they come from the client list entry. In either case the
            // query CNPJ and the company CNPJ are the same value.
            if ((Program.isLicencaTransparente))
            {
                var dados = icControleBanco.getDadosGEEmpre("CODI_EMP = " + getCodiEmp());

                isCNPJConsulta = dados.cgceEmp;
                isCNPJEmpresa = dados.cgceEmp;
                return;
            }

            isCNPJConsulta = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
            isCNPJEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
        }

        protected override int getTipoNota()
        {
            return 1;
        }


        protected override decimal getUltNSU()
        {
            return getUltimoNSUEnviadoCTeEntrada();
        }


        /// <summary>
        /// Keeps the in-memory entry and MRL_CTE_PARAMEMPRESA.COUNT_CTE_UENV_PME in step. The
        /// transparent path selects the row by CODI_EMP, the other path by SEQ_EMPRESA.
        /// </summary>
        protected override void atualizaUltNSU(decimal ultimoNSU)
        {
            if ((Program.isLicencaTransparente))
            {
                ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada = ultimoNSU;
                icControleBanco.iConexao.executaSQL("UPDATE MRL_CTE_PARAMEMPRESA SET COUNT_CTE_UENV_PME = " +
                                                    Convert.ToString(ultimoNSU) + " WHERE CODI_EMP = " +
                                                    Convert.ToString(ilListaEmpresas[iiIndexEmpresa].codiEmp));
                return;
            }

            ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada = ultimoNSU;
            icControleBanco.iConexao.executaSQL("UPDATE MRL_CTE_PARAMEMPRESA SET COUNT_CTE_UENV_PME = " +
                                                Convert.ToString(ultimoNSU) + " WHERE SEQ_EMPRESA = " +
                                                Convert.ToString(ilListaEmpresasCliente[iiIndexEmpresa].sequencial));
        }


        protected override bool isEmpresaConfiguradaCliente()
        {
            return getImportarCTeViaWebServiceEntrada() == DMN_Constantes.CONST_EMPRESA_WEBSERVICE_NOVO;
        }


        protected override string getMensagemTipoProcesso()
        {
            return "CONSULTANDO CT-E ENTRADA";
        }

        protected override int getModeloNota()
        {
            return DMN_BuscaNFe.CONST_TIPO_DOCUMENTO_CTE;
        }
    }
}
