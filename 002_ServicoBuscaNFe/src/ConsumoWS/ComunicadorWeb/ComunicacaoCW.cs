/*
 * Records communication-status messages by inserting a row with the current date, the date and
 * time, and the message text into a status table. The SQL is built as a string with single quotes
 * doubled.
 */
using System;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class ComunicacaoCW
    {
        private ControleBancoCW icControleBanco;

        public ComunicacaoCW(ConexaoBanco aConexao)
        {
            icControleBanco = new ControleBancoCW(aConexao);
        }

        public void adicionaComunicacao(string asMensagem)
        {
            // Both values are formatted as literal strings, for example '2024-03-05' and
            // '2024-03-05 14:07:09', that the database parses.
            string lsData = DateTime.Today.ToString("yyyy-MM-dd");
            string lsDataTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string lsSQL = "INSERT INTO BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO(" +
                "DATA_SITUACAO," +
                "DATA_HORA_SITUACAO," +
                "SITUACAO)" +
                "VALUES(" +
                "'" + lsData + "'," +
                "'" + lsDataTime + "'," +
                "'" + escapaSQL(asMensagem) + "'" +
                ")";

            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside its literal, for example O'Neil
        /// becomes O''Neil. A null input gives null, which the concatenation turns into an empty
        /// literal ''.
        /// </summary>
        private static string escapaSQL(string asValor)
        {
            return asValor == null ? null : asValor.Replace("'", "''");
        }
    }
}
