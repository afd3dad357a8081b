/*
 * Abstract base for download threads that fetch notes by NSU. Subclasses send the query, process
 * the reply and handle each note through the three abstract members. This class keeps two NSU
 * values that they share: the highest NSU on record for the certificate and the last NSU returned
 * by a request. It also provides SQL for deciding whether to reset the NSU and a helper that
 * records NSUs that failed.
 */
namespace ServicoComunicadorWeb.ComunicadorWeb {
    using System;
    using System.Xml;
    using System.Windows.Forms;
    using System.Data.Odbc;
    using System.Net;
    using Uteis.Comum;

    public abstract class ThreadBaseDownloadCW : ThreadBaseConexaoCW
    {

        /// <summary>
        /// Status code compared against HTTP responses. 200 means success.
        /// </summary>
        protected const int RETORNO_SEND_HTTP_OK = 200;

        /// <summary>
        /// Result codes for sending content: -1 means error, 0 means success and 1 means cancel.
        /// </summary>
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_ERRO = -1;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_OK = 0;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_CANCELAR = 1;

        /// <summary>
        /// Last NSU returned by the most recent request. It changes only through setUltNSUControle.
        /// </summary>
        protected decimal idUltNSUControle;
        /// <summary>
        /// Highest NSU recorded for the certificate. It changes only through setMaxNSU.
        /// </summary>
        protected decimal idMaxNSU;

        /// <summary>
        /// Subclasses send the request here. The return value and ref parameters follow the same
        /// success, reply and error pattern as the consultarNotas methods.
        /// </summary>
        protected abstract bool enviaConsulta(ref XmlNode aXMLRetorno, ref WebException asErro);
        protected abstract void recebeRetorno(XmlNode aXMLNode, ref int aiQuantidadeNotasEmpresa, ref int aiQuantidadeNotasCanceladas);
        protected abstract void trataNota(string asNota, decimal adNSUNota, ref int aiNotaCancelada);

        public ThreadBaseDownloadCW(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ)
            : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ)
        {
        }

        #region Métodos da classe da ROTINA
        //Uma vez baixado a notas, o menor e o maior NSU faz refernência aos números das notas.
        protected virtual void atualizaUltNSU(decimal adUltNSU)
        {
        }

        /// <summary>
        /// The default returns 0, so a subclass that does not override this starts reading from the
        /// first NSU.
        /// </summary>
        protected virtual decimal getUltNSU()
        {
            return 0;
        }

        protected override void inicializaVariaveis()
        {
            base.inicializaVariaveis();
        }

        /// <summary>
        /// The default never asks for a reset. Subclasses may override it, for example by using
        /// montaSQLZerarNSU.
        /// </summary>
        protected virtual bool isZerarUltimoNSU(string asCNPJEmpresa)
        {
            return false;
        }

        /// <summary>
        /// abLog set to false stores the value without writing the log line.
        /// </summary>
        protected void setMaxNSU(decimal adNSU, bool abLog=true)
        {
            if (abLog)
                log("Último NSU registrado para o certificado: " + Convert.ToString(adNSU), 1);
            idMaxNSU = adNSU;
        }

        protected decimal getMaxNSU()
        {
            return idMaxNSU;
        }

        protected void setUltNSUControle(decimal adNSU, bool abLog=true)
        {
            if (abLog) 
                log("Último NSU retornado na requisição: " + Convert.ToString(adNSU), 1);
            idUltNSUControle = adNSU;
        }

        protected decimal getUltNSUControle()
        {
            return idUltNSUControle;
        }

        protected string montaSQLZerarNSU()
        {
            string ldDataFixaZerarNSU = Convert.ToDateTime("2017-12-26").ToString("yyyy-MM-dd");

            // Counts catalog rows of this note type and company that were downloaded before the
            // fixed cutoff. Single quotes in the CNPJ are doubled, and "" + turns a null CNPJ into
            // an empty string.
            string lsSQL = "SELECT COUNT(I_CATALOGO) FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO " +
                                                              "WHERE TIPO_NOTA = " + getTipoNota() +
                                                              " AND CNPJ_DESTINATARIO = '" + ("" + getCNPJEmpresa()).Replace("'", "''") +
                                                              "' AND DATA_DOWNLOAD < DATE('" + ldDataFixaZerarNSU + "')";

            return lsSQL;
        }

        protected void insereErroNSU(string asCertificado, int aiModeloNota, Decimal adNSU)
        {
            // Records the certificate, model, NSU and current time of a failed NSU through
            // icControleBanco.
            BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioErrosNSU loDadosNSU = new BancoComunicadorWeb.DadosGEConsultaWebServiceBelmeLioErrosNSU();

            loDadosNSU.certificadoDigital = asCertificado;
            loDadosNSU.nsuNota = adNSU;
            loDadosNSU.modeloNota = aiModeloNota;
            loDadosNSU.dataErro = DateTime.Now;

            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosNSU(loDadosNSU);
        }

        /// <summary>
        /// Left empty on purpose. Download threads get their notes from the enviaConsulta and
        /// recebeRetorno cycle instead.
        /// </summary>
        protected override void carregaNotas()
        {
        }

        #endregion

    }
}
