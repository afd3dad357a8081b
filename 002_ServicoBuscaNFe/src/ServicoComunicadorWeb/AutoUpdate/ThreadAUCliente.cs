/*
 * Client variant of the auto-update lookup: it supplies the tipo=3 query string and asks the
 * server for an installer.
 */
using Uteis.Comum;
using Uteis;

namespace ServicoComunicadorWeb.AutoUpdate
{
    public class ThreadAUCliente : ThreadAutoUpdate
    {
        private const string PARAMETROS_SGD = "/linkAtualizacao.jsp?tipo=3&sistemaVersao=0&versao=";

        protected override string getParametroSGD()
        {
            return PARAMETROS_SGD;
        }

        protected override Retorno existeVersaoBaixar(DadosArquivoDownload aDadosArquivoDownload)
        {
            Retorno lRetorno = new Retorno();
            // Sends the current VersaoDownload as the version parameter.
            lRetorno = enviarRequisicaoDownloadArquivoInstalador(VersaoDownload, aDadosArquivoDownload);
            return lRetorno;
        }
    }
}
