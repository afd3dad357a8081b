/*
 * Keeps the service's error tables in step with web-service results: it deletes rows for a note or
 * for one or many companies, and writes new communication and note error records. Deletes are raw
 * SQL sent through the ControleBancoCW connection, with each CNPJ or key null-coalesced and its
 * single quotes doubled. Inserts fill record objects and hand them to ControleBancoCW save
 * methods. Communication error text is chosen by status code before saving, the same way in the
 * single and list overloads.
 */
using System;
using ConexoesDBODBC;
using Uteis;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System.Collections.Generic;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class ErrosCW
    {
        private ControleBancoCW icControleBanco;
        /// <summary>
        /// Used only to put the mask on a CNPJ when a certificate error message is rewritten.
        /// </summary>
        private UtilsThreadCW icUtils;

        public ErrosCW(ConexaoBanco aConexao)
        {
            this.icControleBanco = new ControleBancoCW(aConexao);
            this.icUtils = new UtilsThreadCW();
        }

        public void removeTodosErrosNotaEspecifica(int aiSituacaoManifestacao, string asChave, string asCNPJ)
        {
            // Rows are deleted only when the manifestation status is one of these four codes; any
            // other value leaves the note's errors in place.
            List<int> llListaSituacoes = new List<int>() { 135, 573, 655, 596 };
            if (llListaSituacoes.Contains(aiSituacaoManifestacao))
            {
                this.icControleBanco.iConexao.executaSQL("DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS "
                                                       + "WHERE CNPJ_DESTINATARIO = '" + (asCNPJ ?? "").Replace("'", "''") + "' "
                                                       + "AND CHAVE = '" + (asChave ?? "").Replace("'", "''") + "'");
            }
        }

        public void removeTodosErrosComunicacaoEmp(string asCNPJ)
        {
            // Rows whose status code is -11, -22 or -99 survive this cleanup; every other
            // communication error for the CNPJ is removed.
            this.icControleBanco.iConexao.executaSQL("DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO WHERE CNPJ_DESTINATARIO = '" + (asCNPJ ?? "").Replace("'", "''") + "' "
                                                   + "AND CODIGO_SITUACAO NOT IN(-11, -22, -99)");
        }

        public void removeTodosErrosComunicacaoEmp(List<string> asListaCNPJ)
        {
            // Builds the inside of an IN list: for example "1" and "2" give 1','2, which is
            // wrapped below into ('1','2'). An empty list yields (''), matching only blank CNPJs;
            // a null list throws before any SQL runs.
            string lsListaCNPJ = String.Join("','", asListaCNPJ.ConvertAll(s => (s ?? "").Replace("'", "''")).ToArray());
            string lsSQL = "DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO WHERE CNPJ_DESTINATARIO IN ('" + lsListaCNPJ + "') "
                         + "AND CODIGO_SITUACAO NOT IN(-11, -22, -99)";
            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }

        public void removeErrosComunicacao(int aiCodigoSituacao, string asCNPJ)
        {
            this.icControleBanco.iConexao.executaSQL("DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO WHERE CNPJ_DESTINATARIO = '" + (asCNPJ ?? "").Replace("'", "''") + "' "
                                                   + "AND CODIGO_SITUACAO = " + Convert.ToString(aiCodigoSituacao));
        }

        public void removeErrosComunicacao(int aiCodigoSituacao, List<string> asListaCNPJ)
        {
            // Same IN-list construction as the overload above, but the delete targets one exact
            // status code instead of excluding the kept ones.
            string lsListaCNPJ = String.Join("','", asListaCNPJ.ConvertAll(s => (s ?? "").Replace("'", "''")).ToArray());
            string lsSQL = "DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO WHERE CNPJ_DESTINATARIO IN ('" + lsListaCNPJ + "') "
                         + "AND CODIGO_SITUACAO = " + Convert.ToString(aiCodigoSituacao);
            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }

        public void insereErrosComunicacao(string asCNPJ, int aiCstat, string asMotivo)
        {           
            string lsMensagemErro = "";
            // For an invalid certificate the CNPJ inside the reason text is replaced by its masked
            // form; a null reason, or a null or empty CNPJ, makes Replace throw.
            if (aiCstat == (int)Globais.Sistema.EnumCstatRetRecep.const_Cstat_CertificadoInvalido)
            {
                lsMensagemErro = asMotivo.Replace(asCNPJ, this.icUtils.getInscricaoComMascara(asCNPJ, (int)Globais.Sistema.EnumTipoInscricao.tinsNenhum));
            }
            else if (aiCstat == (int)Globais.Sistema.EnumCstatRetRecep.const_Cstat_LimiteConsultaSEFAZ)
            {
                // An overload status gets a fixed message saying the next query waits one hour,
                // and the reason that was passed in is discarded.
                lsMensagemErro = "Sobrecarga no consumo do webservice para o certificado utilizado. Será aguardado uma hora até a nova consulta.";
            }
            else
            {
                lsMensagemErro = asMotivo;
            }

            DadosGEConsultaWebServiceBelmeLioErrosComunicacao ldDadosErro = new DadosGEConsultaWebServiceBelmeLioErrosComunicacao();
            ldDadosErro.cnpjDestinatario = asCNPJ;
            // dataErro keeps only the date, while dataHora below keeps the full timestamp.
            ldDadosErro.dataErro = DateTime.Today;
            ldDadosErro.codigoSituacao = aiCstat;
            ldDadosErro.situacao = lsMensagemErro;
            ldDadosErro.dataHora = DateTime.Now;

            this.icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(ldDadosErro);
        }

        public void insereErrosComunicacao(List<string> asListaCNPJ, int aiCstat, string asMotivo)
        {
            // Each CNPJ gets its own record and its own masking, so with an invalid certificate
            // only that CNPJ is masked in its message.
            foreach (string lsCNPJ in asListaCNPJ)
            {
                string lsMensagemErro = "";
                if (aiCstat == (int)Globais.Sistema.EnumCstatRetRecep.const_Cstat_CertificadoInvalido)
                {
                    lsMensagemErro = asMotivo.Replace(lsCNPJ, this.icUtils.getInscricaoComMascara(lsCNPJ, (int)Globais.Sistema.EnumTipoInscricao.tinsNenhum));
                }
                else if (aiCstat == (int)Globais.Sistema.EnumCstatRetRecep.const_Cstat_LimiteConsultaSEFAZ)
                {
                    lsMensagemErro = "Sobrecarga no consumo do webservice para o certificado utilizado. Será aguardado uma hora até a nova consulta.";
                }
                else
                {
                    lsMensagemErro = asMotivo;
                }

                DadosGEConsultaWebServiceBelmeLioErrosComunicacao ldDadosErro = new DadosGEConsultaWebServiceBelmeLioErrosComunicacao();
                ldDadosErro.cnpjDestinatario = lsCNPJ;
                ldDadosErro.dataErro = DateTime.Today;
                ldDadosErro.codigoSituacao = aiCstat;
                ldDadosErro.situacao = lsMensagemErro;
                ldDadosErro.dataHora = DateTime.Now;

                this.icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(ldDadosErro);
            }
        }

        /// <summary>
        /// Note errors are saved as given, with no message rewriting and no check of the code.
        /// </summary>
        public void insereErrosNotas(string asCNPJDestinatario, string asChaveNota, int aiCodigoErro, string asDescricaoErro)
        {
            DadosGEConsultaWebServiceBelmeLioErrosNotas lDadosErroNota = new DadosGEConsultaWebServiceBelmeLioErrosNotas();
            lDadosErroNota.cnpjDestinatario = asCNPJDestinatario;
            lDadosErroNota.chave = asChaveNota;
            lDadosErroNota.codigoErro = aiCodigoErro;
            lDadosErroNota.descricaoErro = asDescricaoErro;
            lDadosErroNota.dataHora = DateTime.Now;

            this.icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosNotas(lDadosErroNota);
        }
    }
}
