/*
 * Records a free-text status message as a new row in the communication table, stamped with today's
 * date and the current date and time, through the connection held by ControleBancoCW.
 */
using System;
using Uteis;
using ConexoesDBODBC;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class ComunicacaoCW
    {
        private ControleBancoCW icControleBanco;

        public ComunicacaoCW(ConexaoBanco aConexao)
        {
            this.icControleBanco = new ControleBancoCW(aConexao);
        }

        public void adicionaComunicacao(string asMensagem)
        {
            string ldDataAtual = DateTime.Today.ToString("yyyy-MM-dd");
            string ldDataHoraAtual = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // A null message becomes an empty string and single quotes are doubled so the text
            // stays one SQL literal.
            string lsSQL = "INSERT INTO BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO(DATA_SITUACAO, DATA_HORA_SITUACAO, SITUACAO) " +
                           "VALUES('" + ldDataAtual + "', '" + ldDataHoraAtual + "', '" + (asMensagem ?? "").Replace("'", "''") + "')";
            this.icControleBanco.iConexao.executaSQL(lsSQL);
        }
    }
}
