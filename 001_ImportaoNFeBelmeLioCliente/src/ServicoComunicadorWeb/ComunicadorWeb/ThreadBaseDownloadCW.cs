/*
 * Abstract base for download threads that query a service by NSU and process each returned note.
 * Subclasses supply the request (enviaConsulta, in XML or raw-response form), the handling of a
 * response (recebeRetorno) and of each note (trataNota), and may override the NSU hooks, which by
 * default store nothing and report 0. Two counters are kept: idMaxNSU, the last NSU registered for
 * the certificate, and idUltNSUControle, the last NSU a request returned, each set with an
 * optional level-1 log line.
 */
using System;
using System.Net;
using System.Xml;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Internet;
using Uteis;
using Uteis.Comum;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public abstract class ThreadBaseDownloadCW : ThreadBaseConexaoCW
    {
        protected decimal idUltNSUControle;
        protected decimal idMaxNSU;

        /// <summary>
        /// Standard HTTP 200 OK status code.
        /// </summary>
        protected const int RETORNO_SEND_HTTP_OK = 200;

        /// <summary>
        /// Result codes for sending content: error, success and cancel.
        /// </summary>
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_ERRO = -1;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_OK = 0;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_CANCELAR = 1;

        public ThreadBaseDownloadCW(string asNomeThread, int aiOrigemLog, bool abCertificadoA3, string asCNPJ) 
            : base(asNomeThread, aiOrigemLog, abCertificadoA3, asCNPJ)
        {
        }

        #region [Métodos abstratos]

        protected abstract bool enviaConsulta(ref XmlNode aXMLRetorno, ref WebException asErro);
        protected abstract bool enviaConsulta(ref RequisicaoResposta aResposta, ref WebException asErro);
        protected abstract void recebeRetorno(XmlNode aXMLNode, ref int aiQuantidadeNotasEmpresa, ref int aiQuantidadeNotasCanceladas);
        protected abstract void trataNota(string asNota, decimal adNSUNota, ref int aiNotaCancelada, string asChaveNota = "");

        #endregion

        #region [Métodos virtuais]

        protected virtual void atualizaUltNSU(decimal adUltNSU)
        {
            //metodo que deve ser sobrescrito no downloads que gravam o ultimo nsu no banco de dados
        }

        protected virtual decimal getUltNSU()
        {
            return 0;
        }

        #endregion

        #region [Protected]

        protected override void inicializaVariaveis()
        {
            base.inicializaVariaveis();
        }

        /// <summary>
        /// Defaults to false, so the NSU is never reset unless a subclass overrides this.
        /// </summary>
        protected virtual bool isZerarUltimoNSU(string asCNPJEmpresa)
        {
            return false;
        }

        protected void setMaxNSU(decimal adNSU, bool abLog = true)
        {
            if (abLog)
                this.log("Último NSU registrado para o certificado: " + Convert.ToString(adNSU), 1);

            idMaxNSU = adNSU;
        }

        protected decimal getMaxNSU()
        {
            return idMaxNSU;
        }

        protected void setUltNSUControle(decimal adNSU, bool abLog = true)
        {
            if (abLog)
                this.log("Último NSU retornado na requisição: " + Convert.ToString(adNSU), 1);

            idUltNSUControle = adNSU;
        }

        protected decimal getUltNSUControle()
        {
            return idUltNSUControle;
        }

        /// <summary>
        /// Builds a query counting catalogue rows for this thread's note type and company that were
        /// downloaded before a fixed cut-off date; the CNPJ is null-coalesced and its quotes
        /// doubled. The query is only returned here, not run.
        /// </summary>
        protected string montaSQLZerarNSU()
        {
            string lsData = Convert.ToDateTime("2017-12-26").ToString("yyyy-MM-dd");
            string lsSQL = "SELECT COUNT(I_CATALOGO) " +
                           "FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO " +
                           "WHERE TIPO_NOTA = " + getTipoNota().ToString() + " " + 
                           "AND CNPJ_DESTINATARIO = '" + (getCNPJEmpresa() ?? "").Replace("'", "''") + "' " + 
                           "AND DATA_DOWNLOAD < DATE('" + lsData + "')";
           
            return lsSQL;
        }

        /// <summary>
        /// Stores the certificate, note model and NSU given, with the current timestamp, through
        /// ControleBancoCW.
        /// </summary>
        protected void insereErroNSU(string asCertificado, int aiModeloNota, decimal adNSU)
        {
            DadosGEConsultaWebServiceBelmeLioErrosNSU lDadosErroNSU = new DadosGEConsultaWebServiceBelmeLioErrosNSU();
            lDadosErroNSU.certificadoDigital = asCertificado;
            lDadosErroNSU.nsuNota = adNSU;
            lDadosErroNSU.modeloNota = aiModeloNota;
            lDadosErroNSU.dataErro = DateTime.Now;

            this.icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosNSU(lDadosErroNSU);
        }
          
        /// <summary>
        /// Left empty, so download threads load no notes through this base step.
        /// </summary>
        protected override void carregaNotas()
        {
        }

        #endregion
    }
}
