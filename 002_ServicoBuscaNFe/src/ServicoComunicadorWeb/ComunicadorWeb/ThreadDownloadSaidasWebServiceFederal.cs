/*
 * Specialises the saídas download base for outgoing notes (log origin 2). It keeps one NSU cursor
 * shared by every company in getListaCodiEmpEmpresaString instead of one per company. getUltNSU
 * reads the lowest ULTIMO_NSU_ENVIADO_SAIDA over that list, and atualizaUltNSU writes the same
 * value to all listed rows. The key column is CODI_EMP in escritorio mode and SEQUENCIAL
 * otherwise.
 */
using System;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using System.Data;
using ServicoComunicadorWeb.ComunicadorWeb;
using System.Xml.Serialization;
using Uteis.ORM;
using Uteis;
using Uteis.Comum;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadDownloadSaidasWebServiceFederal : ThreadDownloadSaidasBaseWebServiceFederal
    {
        public ThreadDownloadSaidasWebServiceFederal(bool abCertificadoA3, string asCNPJ) : base("Thread Download Saídas Web Service Federal", 2, abCertificadoA3, asCNPJ) { }

        protected override decimal getUltNSU()
        {
            decimal ldRetorno = 0;

            string lsCampoChave;

            if (global::Servico.DadosAplicacao.ibEscritorio)
                lsCampoChave = "CODI_EMP";
            else
                lsCampoChave = "SEQUENCIAL";

            // MIN starts from the lowest stored cursor: rows holding 120 and 95 give 95.
            string lsSQL = "SELECT MIN(ULTIMO_NSU_ENVIADO_SAIDA) FROM BETHADBA.EFIMPORTADOR_XML_BELMELIO WHERE " + lsCampoChave + " IN (" + getListaCodiEmpEmpresaString() + ")";

            using (DataTable ldtbNSU = icControleBanco.executeQuery(lsSQL, "BETHADBA.EFIMPORTADOR_XML_BELMELIO"))
            {
                if(ldtbNSU != null)
                {
                    // A null table, no rows, or a NULL aggregate (no matching rows, or only NULL
                    // values) leave the result at 0.
                    if (ldtbNSU.Rows.Count > 0 && ldtbNSU.Rows[0][0] != DBNull.Value)
                    {
                        ldRetorno = Convert.ToDecimal(ldtbNSU.Rows[0][0]);
                    }
                }
            }

            return ldRetorno;
        }

        protected override void atualizaUltNSU(decimal adUltimoNSU)
        {
            string lsCampoChave;

            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                lsCampoChave = "CODI_EMP";
            }
            else
            {
                lsCampoChave = "SEQUENCIAL";
            }

            // Every listed row receives the same value, so after this call the MIN in getUltNSU
            // equals adUltimoNSU.
            icControleBanco.iConexao.executaSQL("UPDATE BETHADBA.EFIMPORTADOR_XML_BELMELIO SET ULTIMO_NSU_ENVIADO_SAIDA = " + Convert.ToString(adUltimoNSU) + " WHERE " + lsCampoChave + " IN (" + getListaCodiEmpEmpresaString() + ")");
        }

        /// <summary>
        /// Takes an index instead of using iiIndexEmpresa, and checks
        /// importarNotasViaWebServiceSaida on the entry at aiIndex in the list for the current
        /// mode.
        /// </summary>
        protected override bool isDeveConsultarNotas(int aiIndex)
        {
            bool lbRetorno;

            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                lbRetorno = ilListaEmpresas[aiIndex].importarNotasViaWebServiceSaida == "S";
            }
            else
            {
                lbRetorno = ilListaEmpresasCliente[aiIndex].importarNotasViaWebServiceSaida == "S";
            }

            return lbRetorno;
        }

        protected override string getMensagemTipoProcesso()
        {
            return "Download de notas fiscais de saída";
        }
    }
}
