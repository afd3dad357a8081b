/*
 * Specialises the federal web service download thread for incoming notes (note type 1, log origin
 * 2). Every decision branches on Servico.DadosAplicacao.ibEscritorio. In escritorio mode, company
 * data comes from the GE company row keyed by CODI_EMP. Otherwise it comes from
 * ilListaEmpresasCliente at iiIndexEmpresa. defineCNPJ picks the inscription to query,
 * atualizaUltNSU persists the NSU cursor in EFIMPORTADOR_XML_BELMELIO and in memory, and
 * isDeveConsultarNotas gates the run on the entrada import setting.
 */
using System;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using Uteis;

namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ThreadDownloadEntradasWebServiceFederal : ThreadDownloadWebServiceFederal
    {
        public ThreadDownloadEntradasWebServiceFederal(bool abCertificadoA3, string asCNPJ) : base("Thread Download Entradas Web Service Federal", 2, abCertificadoA3, asCNPJ) { }

        /// <summary>
        /// Sets two separate values: isCNPJConsulta is the inscription used for the query, while
        /// isCNPJEmpresa is always the company's cgceEmp/cnpj field. Example: with tinsEmp 3,
        /// njudEmp 4120 and an empty cnpjProdutorRuralEmp, the query uses cpfLegEmp while
        /// isCNPJEmpresa stays cgceEmp.
        /// </summary>
        protected override void defineCNPJ()
        {
            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                // Reads the company row on every call, using iiTipoInscricaoEmpresa from tinsEmp
                // to choose the field.
                DadosGEEmpre llDados = icControleBanco.getDadosGEEmpre("WHERE CODI_EMP = " + getCodiEmp());
                iiTipoInscricaoEmpresa = llDados.tinsEmp;

                switch (iiTipoInscricaoEmpresa)
                {
                    case 1:
                    case 2:
                        isCNPJConsulta = llDados.cgceEmp;
                        break;
                    case 3:
                    case 6:
                        // For types 3 and 6 with njudEmp 4120, cnpjProdutorRuralEmp is used when
                        // gf_null of it is not empty. Otherwise, and for any other njudEmp,
                        // cpfLegEmp is used.
                        if (llDados.njudEmp == 4120)
                        {   
                            if (UtilsCW.gf_null(llDados.cnpjProdutorRuralEmp) != "")
                                isCNPJConsulta = llDados.cnpjProdutorRuralEmp;
                            else
                                isCNPJConsulta = llDados.cpfLegEmp;
                        }
                        else
                        {
                            isCNPJConsulta = llDados.cpfLegEmp;
                        }
                        break;
                    default:
                        isCNPJConsulta = llDados.cgceEmp;
                        break;
                }

                isCNPJEmpresa = llDados.cgceEmp;
            }
            else
            {
                iiTipoInscricaoEmpresa = (int)ilListaEmpresasCliente[iiIndexEmpresa].tinsEmp;

                // In client mode, types 3 and 6 use cnpjCertificado. A type outside 1, 2, 3 and 6
                // leaves isCNPJConsulta unchanged by this call.
                switch (ilListaEmpresasCliente[iiIndexEmpresa].tinsEmp)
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
        /// Writes the new cursor both to the list entry and to the table row, keeping memory and
        /// storage in step. Escritorio rows are keyed by CODI_EMP through ilListaEmpresas; client
        /// rows are keyed by SEQUENCIAL through ilListaEmpresasCliente.
        /// </summary>
        protected override void atualizaUltNSU(decimal adUltimoNSU)
        {
            if (global::Servico.DadosAplicacao.ibEscritorio)
            {
                ilListaEmpresas[iiIndexEmpresa].ultimoNSUEnviado = adUltimoNSU;
                icControleBanco.iConexao.executaSQL("UPDATE BETHADBA.EFIMPORTADOR_XML_BELMELIO SET ULTIMO_NSU_ENVIADO = " + Convert.ToString(adUltimoNSU) + " WHERE CODI_EMP = " + Convert.ToString(ilListaEmpresas[iiIndexEmpresa].codiEmp));
            }
            else
            {
                ilListaEmpresasCliente[iiIndexEmpresa].ultimoNSUEnviado = adUltimoNSU;
                icControleBanco.iConexao.executaSQL("UPDATE EFIMPORTADOR_XML_BELMELIO SET ULTIMO_NSU_ENVIADO = " + Convert.ToString(adUltimoNSU) + " WHERE SEQUENCIAL = " + Convert.ToString(ilListaEmpresasCliente[iiIndexEmpresa].sequencial));
            }
        }

        protected override bool isDeveConsultarNotas()
        {
            // Only the exact value "S" enables the download; any other value, including null,
            // skips it.
            bool lbRetorno = getImportarNotasViaWebServiceEntrada() == "S";
            return lbRetorno;
        }

        protected override string getMensagemTipoProcesso()
        {
            return "Download de notas fiscais de entrada";
        }
    }
}
