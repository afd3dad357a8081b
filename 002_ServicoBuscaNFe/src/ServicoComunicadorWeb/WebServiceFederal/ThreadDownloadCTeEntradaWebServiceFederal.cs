/*
 * Specialises the web service download thread for incoming CT-e. It sets note type 1 and model 2,
 * takes the queried CNPJ from the company record, and stores the last processed NSU both in the
 * company list and in the database. In office mode (DadosAplicacao.ibEscritorio) companies are
 * addressed by their company code; otherwise they are addressed by the client list entry's
 * sequential number.
 */
using System;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Servico;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadDownloadCTeEntradaWebServiceFederal : ThreadDownloadWebServiceFederal
    {
        #region MÉTODOS

        public ThreadDownloadCTeEntradaWebServiceFederal(bool abCertificadoA3, string asCNPJ)
            : base("Thread Download CT-e Entrada Web Service Federal", 2, abCertificadoA3, asCNPJ)
        { 
        }

        #endregion

        /// <summary>
        /// Both the queried CNPJ and the company CNPJ get the same value here: in office mode it is
        /// read from the company table by code, otherwise it comes from the client list entry at
        /// the current index.
        /// </summary>
        protected override void defineCNPJ()
        {
            if (DadosAplicacao.ibEscritorio)
            {
                DadosGEEmpre empresa = icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + getCodiEmp());
                isCNPJConsulta = empresa.cgceEmp;
                isCNPJEmpresa = empresa.cgceEmp;
            }
            else
            {
                isCNPJConsulta = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
                isCNPJEmpresa = ilListaEmpresasCliente[iiIndexEmpresa].cnpj;
            }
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
        /// The in-memory value is updated before the SQL runs, so later getUltNSU reads in this
        /// cycle see the new NSU even before the database is touched. The office branch keys on
        /// CODI_EMP and the client branch on SEQUENCIAL.
        /// </summary>
        protected override void atualizaUltNSU(decimal adUltimoNSU)
        {
            if (DadosAplicacao.ibEscritorio)
            {
                ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada = adUltimoNSU;                
                icControleBanco.iConexao.executaSQL("UPDATE BETHADBA.EFIMPORTADOR_XML_BELMELIO SET ULTIMO_NSU_ENVIADO_CTE_ENTRADA = " + Convert.ToString(adUltimoNSU) + " WHERE CODI_EMP = " + Convert.ToString(ilListaEmpresas[iiIndexEmpresa].codiEmp));
            }
            else{
                ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviadoCTeEntrada = adUltimoNSU;
                icControleBanco.iConexao.executaSQL("UPDATE EFIMPORTADOR_XML_BELMELIO SET ULTIMO_NSU_ENVIADO_CTE_ENTRADA = " + Convert.ToString(adUltimoNSU) + " WHERE SEQUENCIAL = " + Convert.ToString(ilListaEmpresasCliente[iiIndexEmpresa].sequencial)); 
            }
        }        
        protected override bool isDeveConsultarNotas()
        {           
            // Only the exact value "S" enables the download; any other value, including lowercase,
            // makes the loop in processoThread skip the company.
            bool lbRetorno = (getImportarCTeViaWebServiceEntrada() == "S");
            return lbRetorno;
        }
        protected override String getMensagemTipoProcesso()
        {
            return "Download de CT-es de entrada";
        }        
        /// <summary>
        /// Model 2 sends enviaConsulta to the CT-e distribution service and makes setDadosProxy
        /// configure the CT-e client.
        /// </summary>
        protected override int getModeloNota()
        {
            return 2;
        }
    }
}
