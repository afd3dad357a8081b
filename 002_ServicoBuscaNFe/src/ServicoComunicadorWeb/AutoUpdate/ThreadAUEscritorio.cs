/*
 * Office variant of the auto-update lookup. It reads the Contabil and Folha versions and update
 * numbers from GEPROP, keeps the pair that Utils.compararString ranks higher, strips dots and
 * dashes, and sends the result as the version parameter with the tipo=1 query string.
 * VersaoDownload is cleared first and is set to the server's version only when the reply succeeds.
 */
using ConexoesDBODBC;
using System.Data;
using System;
using Uteis.Comum;
using Uteis;

namespace ServicoComunicadorWeb.AutoUpdate
{
    public class ThreadAUEscritorio : ThreadAutoUpdate
    {
        private const string PARAMETROS_SGD = "/linkAtualizacao.jsp?tipo=1&sistemaVersao=1&versao=";

        protected override string getParametroSGD()
        {
            return PARAMETROS_SGD;
        }

        protected override Retorno existeVersaoBaixar(DadosArquivoDownload aDadosArquivoDownload)
        {
            string lcVersaoContabil, lcVersaoFolha, lcVersaoSistema, lcAtualizacaoContabil, lcAtualizacaoFolha;
            Retorno lRetorno;
            // Cleared so that a failed lookup leaves it empty, which verificacaoAutoUpdate reads
            // as no version to warn about.
            VersaoDownload = "";
            try
            {
                using (DataTable ldtbPropriedadesSistema = iConexao.getDadosSelect("SELECT VSIS_CONTABIL, VSIS_FOLHA, ASIS_CONTABIL, ASIS_FOLHA FROM BETHADBA.GEPROP", "GEPROP"))
                {
                    // Only the first row is read; an empty result throws here and ends in the
                    // catch as an error Retorno.
                    lcVersaoContabil = ldtbPropriedadesSistema.Rows[0]["VSIS_CONTABIL"].ToString();
                    lcVersaoFolha = ldtbPropriedadesSistema.Rows[0]["VSIS_FOLHA"].ToString();
                    // Update numbers are padded to at least two digits: 3 gives "03", and 12 stays
                    // "12".
                    lcAtualizacaoContabil = Convert.ToInt32(ldtbPropriedadesSistema.Rows[0]["ASIS_CONTABIL"].ToString()).ToString("00");
                    lcAtualizacaoFolha = Convert.ToInt32(ldtbPropriedadesSistema.Rows[0]["ASIS_FOLHA"].ToString()).ToString("00");
                }

                // When the two versions differ, they decide alone; update numbers only break a
                // tie, and Folha wins when those tie as well.
                if (Utils.compararString(lcVersaoContabil, lcVersaoFolha) > 0)
                {
                    lcVersaoSistema = lcVersaoContabil + lcAtualizacaoContabil;
                }
                else if (Utils.compararString(lcVersaoContabil, lcVersaoFolha) < 0)
                {
                    lcVersaoSistema = lcVersaoFolha + lcAtualizacaoFolha;
                }
                else
                {
                    if (Utils.compararString(lcAtualizacaoContabil, lcAtualizacaoFolha) > 0)
                    {
                        lcVersaoSistema = lcVersaoContabil + lcAtualizacaoContabil;
                    }
                    else
                    {
                        lcVersaoSistema = lcVersaoFolha + lcAtualizacaoFolha;
                    }
                }

                // Example: version "5.10" with update "03" gives "5.1003", then "51003".
                lcVersaoSistema = lcVersaoSistema.Replace(".", "").Replace("-", "");

                lRetorno = enviarRequisicaoDownloadArquivoInstalador(lcVersaoSistema, aDadosArquivoDownload);
                if (lRetorno.ibSucesso)
                {
                    VersaoDownload = aDadosArquivoDownload.Versao;
                }
            }
            catch (Exception ex)
            {
                lRetorno = ControleLog.novoRetornoErroComLog("Erro ao buscar link de atualização do SGD", ex);
                ControleLog.inserirLogException("Erro durante execução do método existeVersaoBaixar(): " + ex.Message);
            }

            return lRetorno;
        }
    }
}
