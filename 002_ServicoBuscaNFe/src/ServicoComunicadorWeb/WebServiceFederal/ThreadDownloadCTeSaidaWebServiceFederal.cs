/*
 * Supplies the CT-e (model 2) specifics to the shared outgoing-document download loop. It reads
 * and writes the last sent NSU for outgoing CT-e in BETHADBA.EFIMPORTADOR_XML_BELMELIO. It decides
 * which companies are queried from their importarCTeViaWebServiceSaida flag. It also provides the
 * text used in progress messages. The base class calls these overrides once per certificate, after
 * it has filled the list of company codes that the SQL here filters on.
 */
using System;
using System.Data;

using Servico;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadDownloadCTeSaidaWebServiceFederal : ThreadDownloadSaidasBaseWebServiceFederal
    {
        public ThreadDownloadCTeSaidaWebServiceFederal(Boolean abCertificadoA3, string asCNPJ) : base("Thread Download CT-e Saída Web Service Federal", 2, abCertificadoA3, asCNPJ)
        {
        }

        /// <summary>
        /// Returns the smallest stored NSU among the companies grouped under the current
        /// certificate, so the query resumes from the least advanced one. For example, stored
        /// values 40 and 55 give 40. It returns 0 when the query gives no table, no row or a NULL
        /// minimum.
        /// </summary>
        protected override Decimal getUltNSU()
        {
            String lsAmbiente;
            String lsSQL;
            Decimal ldUltNSU = 0;

            // The companies are keyed by CODI_EMP in the office environment and by SEQUENCIAL
            // otherwise, matching what the base class put into the code list for each environment.
            if (DadosAplicacao.ibEscritorio)
                lsAmbiente = "CODI_EMP";
            else
                lsAmbiente = "SEQUENCIAL";

            lsSQL =  "SELECT " +
                        "MIN(ULTIMO_NSU_ENVIADO_CTE_SAIDA) " +
                     "FROM " +
                        "BETHADBA.EFIMPORTADOR_XML_BELMELIO " +
                     "WHERE " +
                         lsAmbiente + " IN (" + getListaCodiEmpEmpresaString()+ ")";

            DataTable ltDataTable = icControleBanco.executeQuery(lsSQL, "BETHADBA.EFIMPORTADOR_XML_BELMELIO");

            using (ltDataTable)
            {
                if (ltDataTable != null)
                {
                    if (ltDataTable.Rows.Count > 0 && ltDataTable.Rows[0][0] != DBNull.Value)
                    {
                        ldUltNSU = Convert.ToDecimal(ltDataTable.Rows[0][0]);
                    }
                }
            }

            return ldUltNSU;
        }

        /// <summary>
        /// Writes the same NSU to every company of the current certificate, so after each document
        /// they all share one position.
        /// </summary>
        protected override void atualizaUltNSU(decimal adUltimoNSU)
        {
            string lsAmbiente;

            if (DadosAplicacao.ibEscritorio)
            {
                lsAmbiente = "CODI_EMP";
            }
            else
            {
                lsAmbiente = "SEQUENCIAL";
            }

            icControleBanco.iConexao.executaSQL("UPDATE BETHADBA.EFIMPORTADOR_XML_BELMELIO SET ULTIMO_NSU_ENVIADO_CTE_SAIDA = " + Convert.ToString(adUltimoNSU)  + " WHERE "+lsAmbiente+" IN (" + getListaCodiEmpEmpresaString() + ")");
        }

        /// <summary>
        /// aiIndex indexes the full company list of the active environment, not the per-certificate
        /// list.
        /// </summary>
        protected override Boolean isDeveConsultarNotas(int aiIndex)
        {
            Boolean lbDeveConsultarNotas;

            if (DadosAplicacao.ibEscritorio)
            {
                lbDeveConsultarNotas = (ilListaEmpresas[aiIndex].importarCTeViaWebServiceSaida == "S");
            }
            else
            {
                lbDeveConsultarNotas = (ilListaEmpresasCliente[aiIndex].importarCTeViaWebServiceSaida == "S");
            }

            return lbDeveConsultarNotas;
        }
       
        /// <summary>
        /// The base class strips "Download " or "Download de" from this text to build its messages,
        /// so it must keep that prefix.
        /// </summary>
        protected override String getMensagemTipoProcesso()
        {
            return ("Download de CT-es de saída");
        }

        protected override Int32 getModeloNota()
        {
            return 2;
        }
    }
}
