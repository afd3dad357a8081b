/*
 * Maintains the two error tables: per-company communication errors and per-invoice-key note
 * errors. It deletes errors with hand-built SQL, with quotes doubled in the values. It inserts new
 * errors through the ControleBancoCW save methods. Single-CNPJ and list overloads mirror each
 * other. In the list forms the CNPJs are joined into one IN clause, or looped over one insert
 * each.
 */
using System;
using System.Collections.Generic;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class ErrosCW
    {
        // Erros de comunicacao gravados quando a empresa nao pode consultar: sem acesso ao servidor / nao liberada pelo escritorio
        public const int ERRO_PERMITE_CONSULTA = -1;
        /// <summary>
        /// Also the status code that insereErrosComunicacao treats specially, by masking the CNPJ
        /// in the message.
        /// </summary>
        public const int ERRO_PERMITE_CONSULTA_ESCRITORIO = -2;
        private ControleBancoCW icControleBanco;
        private UtilsThreadCW icUtils;

        public ErrosCW(ConexaoBanco aConexao)
        {
            this.icControleBanco = new ControleBancoCW(aConexao);
            this.icUtils = new UtilsThreadCW();
        }

        /// <summary>
        /// Clears every stored error for one key and recipient, but only when the status is one of
        /// the four listed codes. Any other status leaves the rows untouched.
        /// </summary>
        public void removeTodosErrosNotaEspecifica(int aiSituacaoManifestacao, string asChave, string asCNPJ)
        {
            List<int> loLista = new List<int>()
            {
                135,
                573,
                655,
                596
            };

            if (loLista.Contains(aiSituacaoManifestacao))
            {
                string lsSQL = "DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS " +
                    "WHERE " +
                    "CNPJ_DESTINATARIO = " + "'" + escapaSQL(asCNPJ) + "'" +
                    " AND " +
                    "CHAVE = " + "'" + escapaSQL(asChave) + "'";

                this.icControleBanco.iConexao.executaSQL(lsSQL);
            }
        }

        public void removeTodosErrosComunicacaoEmp(string asCNPJ)
        {
            string lsSQL;

            // Rows with codes -11, -22 and -99 are kept. Every other communication error for the
            // CNPJ is deleted.
            lsSQL = "DELETE FROM " +
                "BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO " +
                "WHERE " +
                "CNPJ_DESTINATARIO = " + "'" + escapaSQL(asCNPJ) + "'" +
                " AND " +
                "CODIGO_SITUACAO NOT IN(-11, -22, -99)";

            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }

        public void removeTodosErrosComunicacaoEmp(List<string> asListaCNPJ)
        {
            string lsSQL;

            // Each CNPJ is escaped, then joined with ',' so the outer quotes complete the list.
            // For example ["1","2"] gives IN ('1','2'). An empty list gives IN (''), which matches
            // only an empty CNPJ.
            string lsCnpjs = String.Join("','", asListaCNPJ.ConvertAll(escapaSQL).ToArray());

            lsSQL = "DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO " +
                "WHERE " +
                "CNPJ_DESTINATARIO " +
                "IN " +
                "('" + lsCnpjs + "')" +
                " AND " +
                "CODIGO_SITUACAO NOT IN(-11, -22, -99)";

            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }

        /// <summary>
        /// Deletes only the rows with this exact status code for the CNPJ. The code is an int, so
        /// it is appended without quotes.
        /// </summary>
        public void removeErrosComunicacao(int aiCodigoSituacao, string asCNPJ)
        {
            string lsSQL;

            lsSQL = "DELETE FROM " +
                "BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO " +
                "WHERE " +
                "CNPJ_DESTINATARIO = " + "'" + escapaSQL(asCNPJ) + "'" +
                " AND " +
                "CODIGO_SITUACAO = " + Convert.ToString(aiCodigoSituacao);

            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }

        public void removeErrosComunicacao(int aiCodigoSituacao, List<string> asListaCNPJ)
        {
            string lsSQL;

            string lsCnpjs = String.Join("','", asListaCNPJ.ConvertAll(escapaSQL).ToArray());

            lsSQL = "DELETE FROM " +
                "BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO " +
                "WHERE " +
                "CNPJ_DESTINATARIO" +
                " IN " +
                " ('" + lsCnpjs + "')" +
                " AND " +
                "CODIGO_SITUACAO = " + Convert.ToString(aiCodigoSituacao);

            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }

        /// <summary>
        /// The stored text depends on the status. For -2, each occurrence of the raw CNPJ in the
        /// reason is replaced by its masked form. For 656, a fixed overload message is stored. For
        /// any other status, the reason is stored as given.
        /// </summary>
        public void insereErrosComunicacao(string asCNPJ, int aiCstat, string asMotivo)
        {
            string lsInscricao;

            switch (aiCstat)
            {
                case -2:
                    // A null asMotivo throws here. In the other branches it is stored as is.
                    lsInscricao = asMotivo.Replace(asCNPJ, icUtils.getInscricaoComMascara(asCNPJ, 0));
                    break;
                case 656:
                    lsInscricao = "Sobrecarga no consumo do webservice para o certificado utilizado. Será aguardado uma hora até a nova consulta.";
                    break;
                default:
                    lsInscricao = asMotivo;
                    break;
            }

            // dataErro holds only today's date, while dataHora holds the full current time.
            DadosGEConsultaWebServiceBelmeLioErrosComunicacao loErro = new DadosGEConsultaWebServiceBelmeLioErrosComunicacao();

            loErro.cnpjDestinatario = asCNPJ;
            loErro.dataErro         = DateTime.Today;
            loErro.codigoSituacao   = aiCstat;
            loErro.situacao         = lsInscricao;
            loErro.dataHora         = DateTime.Now;

            this.icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(loErro);
        }

        /// <summary>
        /// Builds and saves one error row per CNPJ. The -2 masking uses each CNPJ in turn, so every
        /// row shows its own masked number.
        /// </summary>
        public void insereErrosComunicacao(List<string> asListaCNPJ, int aiCstat, string asMotivo)
        {

            foreach (string asCNPJ in asListaCNPJ)
            {
                string lsInscricao;

                switch (aiCstat)
                {
                    case -2:
                        lsInscricao = asMotivo.Replace(asCNPJ, icUtils.getInscricaoComMascara(asCNPJ, 0));
                        break;
                    case 656:
                        lsInscricao = "Sobrecarga no consumo do webservice para o certificado utilizado. Será aguardado uma hora até a nova consulta.";
                        break;
                    default:
                        lsInscricao = asMotivo;
                        break;
                }

                DadosGEConsultaWebServiceBelmeLioErrosComunicacao loErro = new DadosGEConsultaWebServiceBelmeLioErrosComunicacao();

                loErro.cnpjDestinatario = asCNPJ;
                loErro.dataErro         = DateTime.Today;
                loErro.codigoSituacao   = aiCstat;
                loErro.situacao         = lsInscricao;
                loErro.dataHora         = DateTime.Now;

                this.icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(loErro);

            }
        }

        /// <summary>
        /// Stores the values exactly as given, with the current time. No code-based rewriting is
        /// done here.
        /// </summary>
        public void insereErrosNotas(string asCNPJDestinatario, string asChaveNota, int aiCodigoErro, string asDescricaoErro)
        {
            DadosGEConsultaWebServiceBelmeLioErrosNotas loErro = new DadosGEConsultaWebServiceBelmeLioErrosNotas();

            loErro.cnpjDestinatario    = asCNPJDestinatario;
            loErro.chave               = asChaveNota;
            loErro.codigoErro          = aiCodigoErro;
            loErro.descricaoErro       = asDescricaoErro;
            loErro.dataHora            = DateTime.Now;

            this.icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosNotas(loErro);

        }

        /// <summary>
        /// Same quote doubling as elsewhere: O'B becomes O''B. A null input returns null.
        /// </summary>
        private static string escapaSQL(string asValor)
        {
            return asValor == null ? null : asValor.Replace("'", "''");
        }

    }
}
