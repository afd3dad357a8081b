/*
 * Works with two NFC-e services that share one certificate and one set of proxy settings.
 * consultarChaves asks the listing service for keys within a time window, and baixarXML requests
 * the XML for a single key. Each method reads the environment code from Propriedades, builds its
 * request string with that code in tpAmb, parses it and calls a new client. A WebException is
 * logged through LogMensagem and returned in aweErro with false; other exceptions are logged and
 * rethrown, and success returns true. Neither method sets a TLS protocol or SOAP version.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.ServiceModel;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Utils.Logs;
using ServicoComunicadorWeb.WSNFCeListagemChaves;
using ServicoComunicadorWeb.WSNFCeDownloadXML;

namespace ServicoComunicadorWeb.ComunicadorWeb
{
    public class NFCeDownloadXML
    {
        int iiPorta;
        /// <summary>
        /// This code only feeds tpAmb; nothing here branches on it, so both methods use the same
        /// client whatever its value.
        /// </summary>
        int iiTipoAmbiente;
        string isProxy;
        string isUsuario;
        string isSenha;
        /// <summary>
        /// The proxy fields are set only by setDadosProxy; while ibUtilizaProxy is false, the
        /// clients get no proxy.
        /// </summary>
        bool ibUtilizaProxy;
        UtilsThreadCW icUtils;

        public NFCeDownloadXML()
        {
            icUtils = new UtilsThreadCW();
        }

        /// <summary>
        /// Método responsável por consultar notas fiscais em produção.
        /// </summary>
        public bool consultarChaves(DateTime? aDataHoraInicial, DateTime? aDataHoraFinal, X509Certificate2 aCertificado, ref XmlNode aXMLRetorno, ref WebException aweErro, string asTipoNota = "")
        {

            try
            {
                // This is set first because montaXMLConsultarChaves reads the field.
                iiTipoAmbiente = Propriedades.tipoAmbiente();
                XmlNode lXMLConsultaLocal = icUtils.ConvertStringToXMLNode(montaXMLConsultarChaves(aDataHoraInicial, aDataHoraFinal));

                // The client is a local created on each call, so the certificate added to it does
                // not outlive the method.
                ServicoComunicadorWeb.WSNFCeListagemChaves.NFCeListagemChaves lmNFCeListagemChaves = new ServicoComunicadorWeb.WSNFCeListagemChaves.NFCeListagemChaves();

                lmNFCeListagemChaves.ClientCertificates.Add(aCertificado);
                if (ibUtilizaProxy == true)
                {
                    lmNFCeListagemChaves.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
                }

                // aXMLRetorno changes only when the call returns; after a WebException it keeps
                // its previous value.
                aXMLRetorno = lmNFCeListagemChaves.nfceListagemChaves(lXMLConsultaLocal);
            }
            catch (WebException e)
            {
                // The network failure is logged and handed back through aweErro with false instead
                // of being thrown.
                LogMensagem.EscreveLog("NFCeDownloadXML.cs - Erro(1) durante execução do método consultarChaves(): " + e.Message);
                aweErro = e;
                return false;
            }
            catch (Exception e)
            {
                LogMensagem.EscreveLog("NFCeDownloadXML.cs - Erro(2) durante execução do método consultarChaves(): " + e.Message);
                throw e;
            }

            return true;
        }

        public Boolean baixarXML(int aiTipoNota, string asChaveNFCe, X509Certificate2 aCertificado, ref XmlNode aXMLRetorno, ref WebException aweErro, string asTipoNota = "")
        {

            try
            {
                // As in consultarChaves, the field must be refreshed before montaXMLBaixarXML
                // reads it.
                iiTipoAmbiente = Propriedades.tipoAmbiente();
                XmlNode lXMLConsultaLocal = icUtils.ConvertStringToXMLNode(montaXMLBaixarXML(asChaveNFCe));

                ServicoComunicadorWeb.WSNFCeDownloadXML.NFCeDownloadXML lmNFCeDownloadXML = new ServicoComunicadorWeb.WSNFCeDownloadXML.NFCeDownloadXML();

                lmNFCeDownloadXML.ClientCertificates.Add(aCertificado);
                if (ibUtilizaProxy == true)
                {
                    lmNFCeDownloadXML.Proxy = icUtils.criaWebProxy(isProxy, iiPorta, isUsuario, isSenha);
                }

                // Success reaches return true below; a failure here goes to one of the two
                // catches.
                aXMLRetorno = lmNFCeDownloadXML.nfceDownloadXML(lXMLConsultaLocal);
            }
            catch (WebException e)
            {
                LogMensagem.EscreveLog("NFCeDownloadXML.cs - Erro(1) durante execução do método baixarXML(): " + e.Message);
                aweErro = e;
                return false;
            }
            catch (Exception e)
            {
                LogMensagem.EscreveLog("NFCeDownloadXML.cs - Erro(2) durante execução do método baixarXML(): " + e.Message);
                throw e;
            }

            return true;
        }


        /// <summary>
        /// Método responsável por configurar os dados de proxy
        /// </summary>
        public void setDadosProxy(Boolean abUtilizaProxy,
                                    string asProxy,
                                    int aiPorta,
                                    string asUsuario,
                                    string asSenha)
        {
            // An expired license returns without storing any of the values.
            if (Aplicacao.licencaExpirada() == true) return;

            ibUtilizaProxy = abUtilizaProxy;
            isProxy = asProxy;
            iiPorta = aiPorta;
            isUsuario = asUsuario;
            isSenha = asSenha;
        }

        /// <summary>
        /// Times use the pattern yyyy-MM-ddTHH:mm, so seconds are dropped. A null final time omits
        /// the dataHoraFinal element. A null initial time still emits dataHoraInicial, but empty,
        /// because ?. yields null and concatenation treats it as an empty string.
        /// </summary>
        private string montaXMLConsultarChaves(DateTime? aDataHoraInicial, DateTime? aDataHoraFinal)
        {
            string lsDataHoraFinal = aDataHoraFinal.HasValue ? "\r\n                                        <dataHoraFinal>" + aDataHoraFinal.Value.ToString("yyyy-MM-ddTHH:mm") + "</dataHoraFinal>" : "";

           return "<nfceListagemChaves versao=\"" + Constantes.VersaoLayout + "\" xmlns=\"http://www.portalfiscal.inf.br/nfe\">\r\n" +
                                        "                                        <tpAmb>" + Convert.ToString(iiTipoAmbiente) + "</tpAmb>\r\n" +
                                        "                                        <dataHoraInicial>" + aDataHoraInicial?.ToString("yyyy-MM-ddTHH:mm") + "</dataHoraInicial>" + lsDataHoraFinal + "\r\n" +
                                        "                                     </nfceListagemChaves>";

        }

        /// <summary>
        /// The key is inserted exactly as passed, next to tpAmb taken from iiTipoAmbiente.
        /// </summary>
        private string montaXMLBaixarXML(string asChaveNFCe)
        {
           return "<nfceDownloadXML versao=\"" + Constantes.VersaoLayout + "\" xmlns=\"http://www.portalfiscal.inf.br/nfe\">\r\n" +
                                        "                                        <tpAmb>" + Convert.ToString(iiTipoAmbiente) + "</tpAmb>\r\n" +
                                        "                                        <chNFCe>" + asChaveNFCe + "</chNFCe>\r\n" +
                                        "                                     </nfceDownloadXML>";
        }

    }
}
