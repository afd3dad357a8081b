/*
 * Incoming-document manager that picks the number to query from the company's inscription type,
 * while keeping the company's own CNPJ separately. Unlike GerEntCTe, it keeps its NSU in
 * MRL_PARAMEMPRESA.COUNT_UENV_PME, and its configuration test reads
 * getImportarNotasViaWebServiceEntrada.
 */
using System;
using ConexoesDBODBC;

using ServicoComunicadorWeb.ComunicadorWeb;


namespace Importacao_NFe_BelmeLio_Cliente
{
    public class GerEntCTeReceitaFederal : GerenciadorEntidadeAutomatica
    {

        public GerEntCTeReceitaFederal(bool pisSilencioso, string strToken)
                                        : base(DSC_Constantes.const_tabela_CTE_GERAL, DMN_BuscaNFe.CONST_TIPO_DOCUMENTO_CTE,
                                            pisSilencioso, strToken)
        {
        }

        protected override void defineCNPJ()
        {
            if ((Program.isLicencaTransparente))
            {
                var dados = icControleBanco.getDadosGEEmpre("CODI_EMP = " + getCodiEmp());
                iiTipoInscricaoEmpresa = dados.tinsEmp;

                // Types 1 and 2 query by the company CNPJ. Types 3 and 6 query by the legal CPF,
                // unless njudEmp is 4120 and a rural producer CNPJ is filled in (non-empty after
                // UtilsCW.gf_null), in which case that CNPJ is used. Any other type uses the
                // company CNPJ.
                switch (iiTipoInscricaoEmpresa)
                {
                    case 1:
                    case 2:
                        isCNPJConsulta = dados.cgceEmp;
                        break;

                    case 3:
                    case 6:
                        if (dados.njudEmp == 4120)
                        {
                            if (UtilsCW.gf_null(dados.cnpjProdutorRuralEmp) != "")
                            {
                                isCNPJConsulta = dados.cnpjProdutorRuralEmp;
                            }
                            else
                            {
                                isCNPJConsulta = dados.cpfLegEmp;
                            }
                        }
                        else
                        {
                            isCNPJConsulta = dados.cpfLegEmp;
                        }
                        break;

                    default:
                        isCNPJConsulta = dados.cgceEmp;

                        break;
                }

                // The company CNPJ is stored here whatever number was chosen for the query.
                isCNPJEmpresa = dados.cgceEmp;
                return;
            }

            iiTipoInscricaoEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].tinsEmp;
            // On the client path, types 3 and 6 use the entry's cnpjCertificado. Types other than
            // 1, 2, 3 and 6 have no case and are not assigned by this method.
            switch (iiTipoInscricaoEmpresa)
            {
                case 1:
                case 2:
                    isCNPJConsulta = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
                    break;

                case 3:
                case 6:
                    isCNPJConsulta = ilListaEmpresasCliente[iiIndexEmpresa].cnpjCertificado;
                    
                    break;
            }

            isCNPJEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
        }

        protected override int getTipoNota()
        {
            return 1;
        }


        protected override decimal getUltNSU()
        {
            return getUltimoNSUEnviadoEntrada();
        }


        /// <summary>
        /// Updates the in-memory entry and then the database, as GerEntCTe does, but on
        /// MRL_PARAMEMPRESA.COUNT_UENV_PME. Transparent rows are keyed by CODI_EMP and client rows
        /// by SEQ_EMPRESA.
        /// </summary>
        protected override void atualizaUltNSU(decimal ultimoNSU)
        {
            if ((Program.isLicencaTransparente))
            {
                ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviado = ultimoNSU;
                icControleBanco.iConexao.executaSQL("UPDATE MRL_PARAMEMPRESA SET COUNT_UENV_PME = " +
            Convert.ToString(ultimoNSU) + " WHERE CODI_EMP = " + Convert.ToString(ilListaEmpresas[iiIndexEmpresa].codiEmp));
                return;
            }

            ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviado = ultimoNSU;
            icControleBanco.iConexao.executaSQL("UPDATE MRL_PARAMEMPRESA SET COUNT_UENV_PME = " +
             Convert.ToString(ultimoNSU) + " WHERE SEQ_EMPRESA = " + Convert.ToString(ilListaEmpresasCliente[iiIndexEmpresa].sequencial));
        }

        protected override bool isEmpresaConfiguradaCliente()
        {
            return getImportarNotasViaWebServiceEntrada() == DMN_Constantes.CONST_EMPRESA_WEBSERVICE_NOVO;
        }


        protected override string getMensagemTipoProcesso()
        {
            return "MANIFESTANDO E CONSULTANDO NF-E ENTRADA";
        }
    }

}
