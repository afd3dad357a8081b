/*
 * Classifies web-service failures and turns them into per-CNPJ error rows and user messages.
 * verificaErros maps a WebException to a numeric code (the HTTP status, 35 for timeouts, or the
 * raw status value). An INI entry can override both code and text, and then the message is scanned
 * for known phrases to set a general flag and a specific flag. gerenciaErrosControlados reads
 * those flags, the code and the 403 subtype from fields, so it must run after verificaErros.
 * setQtdTentativasErroControlado supplies the attempt count it uses. All of this state lives in
 * fields, so one instance carries the last classification between calls.
 */
namespace ServicoComunicadorWeb.WebServiceFederal
{
    using ConexoesDBODBC;
    using ServicoComunicadorWeb.ComunicadorWeb;
    using System;
    using System.Net;

    public class GerenciadorErrosCW
    {
        /// <summary>
        /// RETORNO_ENVIA_CONTEUDO_HTTP_ERRO and RETORNO_ENVIA_CONTEUDO_HTTP_OK are the results of
        /// verificaErros. RETORNO_SEND_HTTP_OK is the code given to a Success status.
        /// </summary>
        protected const int RETORNO_SEND_HTTP_OK = 200;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_ERRO = -1;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_OK = 0;
        protected const int RETORNO_ENVIA_CONTEUDO_HTTP_CANCELAR = 1;

        /// <summary>
        /// These fields hold the last classification, shared by verificaErros and
        /// gerenciaErrosControlados. Each verificaErros call overwrites the code and both flags.
        /// isErroComunicacaoUltConsulta is assigned only in the catch path and is then searched
        /// again by every later phrase check.
        /// </summary>
        private int iiErroControladoUltConsulta;
        private int iiTipoErroControladoUltConsulta;
        private int iiQtdTentativasErroControlado;
        private string isErroComunicacaoUltConsulta;
        private bool ibOcorreuErroControlado;
        private bool ibOcorreuErroControladoEspecifico;
        private bool ibCertificadoA3;

        protected ComunicacaoCW icComunicacao;
        protected ErrosCW icErros;
        protected UtilsThreadCW icUtils;

        public GerenciadorErrosCW(ConexaoBanco iConexao)
        {
            icComunicacao = new ComunicacaoCW(iConexao);
            icErros = new ErrosCW(iConexao);
            icUtils = new UtilsThreadCW();
        }

        /// <summary>
        /// Returns -1 whenever the final code is not 200 and 0 only when it is. Example: a Timeout
        /// gives code 35, and the message "The operation timed out" sets the general flag, so the
        /// result is -1. The specific flag is copied to the caller through
        /// abOcorreuErroControladoEspecifico.
        /// </summary>
        public int verificaErros(WebException aweErro, ref bool abOcorreuErroControladoEspecifico)
        {
            int liCodigoErro = 0;
            string lsDescricaoErro = "";

            // Verifica quais erro do WebException devem ser tratados.
            switch (aweErro.Status)
            {
                case WebExceptionStatus.ProtocolError:
                    // A ProtocolError's response is cast to HttpWebResponse, and its status code,
                    // such as 403 or 503, becomes the error code.
                    iiErroControladoUltConsulta = Convert.ToInt32(((HttpWebResponse)aweErro.Response).StatusCode);
                    break;
                case WebExceptionStatus.Timeout:
                    iiErroControladoUltConsulta = 35;
                    break;
                case WebExceptionStatus.Success:
                    iiErroControladoUltConsulta = RETORNO_SEND_HTTP_OK;
                    break;
                default:
                    // Any other status uses its enum value as the code.
                    iiErroControladoUltConsulta = Convert.ToInt32(aweErro.Status);
                    break;
            }

            string lsErroComunicacao = aweErro.Message;

            try
            {
                // A forced error from the INI replaces both the code and the text before the
                // phrase checks run.
                if (ControleINI.getRegistroErroForcado(ref liCodigoErro, ref lsDescricaoErro))
                {
                    iiErroControladoUltConsulta = liCodigoErro;
                    lsErroComunicacao = lsDescricaoErro;
                }

                verificaErrosGerais(lsErroComunicacao, ref ibOcorreuErroControlado);
                verificaErrosEspecificos(lsErroComunicacao, ref ibOcorreuErroControladoEspecifico);
                abOcorreuErroControladoEspecifico = ibOcorreuErroControladoEspecifico;

                if (iiErroControladoUltConsulta != RETORNO_SEND_HTTP_OK)
                    return RETORNO_ENVIA_CONTEUDO_HTTP_ERRO;
            }
            catch (Exception excpConverteErro)
            {
                // If anything in the try block throws, the digits of that exception's message
                // become the code when they parse as an int. The message is stored for later
                // phrase checks, and the result is always -1.
                int liDigitos;
                if (int.TryParse(icUtils.getSomenteDigitos(excpConverteErro.Message), out liDigitos))
                    iiErroControladoUltConsulta = liDigitos;
                isErroComunicacaoUltConsulta = excpConverteErro.Message;

                if (ControleINI.getRegistroErroForcado(ref liCodigoErro, ref lsDescricaoErro))
                {
                    iiErroControladoUltConsulta = liCodigoErro;
                    lsErroComunicacao = lsDescricaoErro;
                }

                verificaErrosGerais(lsErroComunicacao, ref ibOcorreuErroControlado);
                verificaErrosEspecificos(lsErroComunicacao, ref ibOcorreuErroControladoEspecifico);
                abOcorreuErroControladoEspecifico = ibOcorreuErroControladoEspecifico;

                return RETORNO_ENVIA_CONTEUDO_HTTP_ERRO;
            }

            return RETORNO_ENVIA_CONTEUDO_HTTP_OK;
        }

         

        /// <summary>
        /// Only codes 35 and 503 can set the general flag. The phrases are searched in the given
        /// text and also in the stored catch message when there is one.
        /// </summary>
        protected void verificaErrosGerais(string asDescricaoErro, ref bool abOcorreuErro)
        {
            bool lbOcorreuErro = false;

            switch (iiErroControladoUltConsulta)
            {
                case 35:
                    verificaOcorrenciaErro35(asDescricaoErro, ref lbOcorreuErro);

                    if ((isErroComunicacaoUltConsulta != null) && (isErroComunicacaoUltConsulta.Length > 0))
                        verificaOcorrenciaErro35(isErroComunicacaoUltConsulta, ref lbOcorreuErro);
                    break;                    
                case 503:
                    verificaOcorrenciaErro503(asDescricaoErro, ref lbOcorreuErro);

                    if ((isErroComunicacaoUltConsulta != null) && (isErroComunicacaoUltConsulta.Length > 0))
                        verificaOcorrenciaErro503(isErroComunicacaoUltConsulta, ref lbOcorreuErro);
                    break;
            }

            abOcorreuErro = lbOcorreuErro;
        }

        protected void verificaOcorrenciaErro35(string asDescricaoErro, ref bool abOcorreuErro)
        {
            verificaOcorrenciaErro("O tempo limite da operação foi atingido", asDescricaoErro, ref abOcorreuErro);
            verificaOcorrenciaErro("A conexão com o servidor foi interrompida de modo anormal", asDescricaoErro, ref abOcorreuErro);
            verificaOcorrenciaErro("The connection with the server was terminated abnormally", asDescricaoErro, ref abOcorreuErro);
            verificaOcorrenciaErro("The operation timed out", asDescricaoErro, ref abOcorreuErro);
            verificaOcorrenciaErro("Uma conexão com o servidor não pôde ser estabelecida", asDescricaoErro, ref abOcorreuErro);
        }

        protected void verificaOcorrenciaErro503(string asDescricaoErro, ref bool abOcorreuErro)
        {
            verificaOcorrenciaErro("The service is unavailable", asDescricaoErro, ref abOcorreuErro);
        }

        /// <summary>
        /// Once the flag is true, later checks are skipped, so a series of calls acts as a logical
        /// OR. IndexOf with a string argument compares using the current culture.
        /// </summary>
        protected void verificaOcorrenciaErro(string asDescricaoErroCod, string asDescricaoErro, ref bool abOcorreuErro)
        {
            if (!abOcorreuErro)
                abOcorreuErro = (asDescricaoErro.IndexOf(asDescricaoErroCod) >= 0);
        }

        /// <summary>
        /// Only codes 35 and 403 can set the specific flag, and the text is checked the same way as
        /// in verificaErrosGerais.
        /// </summary>
        protected void verificaErrosEspecificos(string asDescricaoErro, ref bool abOcorreuErro)
        {
            bool lbOcorreuErro = false;

            switch (iiErroControladoUltConsulta)
            {
                case 35:
                    verificaOcorrenciaErro35Especifico(asDescricaoErro, ref lbOcorreuErro);

                    if ((isErroComunicacaoUltConsulta != null) && (isErroComunicacaoUltConsulta.Length > 0))
                        verificaOcorrenciaErro35Especifico(isErroComunicacaoUltConsulta, ref lbOcorreuErro);
                    break;
                case 403:
                    verificaOcorrenciaErro403Especifico(asDescricaoErro, ref lbOcorreuErro);

                    if ((isErroComunicacaoUltConsulta != null) && (isErroComunicacaoUltConsulta.Length > 0))
                        verificaOcorrenciaErro403Especifico(isErroComunicacaoUltConsulta, ref lbOcorreuErro);
                    break;
            }

            abOcorreuErro = lbOcorreuErro;
        }

        protected void verificaOcorrenciaErro35Especifico(string asDescricaoErro, ref bool abOcorreuErro)
        {
            verificaOcorrenciaErro("As credenciais de certificado de cliente não foram reconhecidas", asDescricaoErro, ref abOcorreuErro);
            verificaOcorrenciaErro("The client certificate credentials were not recognized", asDescricaoErro, ref abOcorreuErro);
        }

        /// <summary>
        /// lbOcorreuErro holds the flag as it was before each phrase, so the subtype is set only by
        /// the phrase that first turns the flag on. The "Access is denied" text gives COM_LIMITACAO
        /// and the "Falha na solicitação" text gives SEM_LIMITACAO. If the flag is already true on
        /// entry, as on the second call from verificaErrosEspecificos, the subtype does not change.
        /// </summary>
        protected void verificaOcorrenciaErro403Especifico(string asDescricaoErro, ref bool abOcorreuErro)
        {
            bool lbOcorreuErro = abOcorreuErro;
            verificaOcorrenciaErro("403 - Forbidden: Access is denied.", asDescricaoErro, ref abOcorreuErro);

            if (!lbOcorreuErro)
            {
                lbOcorreuErro = abOcorreuErro;

                if (lbOcorreuErro)
                    iiTipoErroControladoUltConsulta = EInformacoesErroControlado403.CERTIFICADO_NAO_ACEITO_COM_LIMITACAO_IMPOSTO_DE_RENDA;
            }

            verificaOcorrenciaErro("Falha na solicitação com status HTTP 403: Forbidden.", asDescricaoErro, ref abOcorreuErro);

            if (!lbOcorreuErro)
            {
                lbOcorreuErro = abOcorreuErro;

                if (lbOcorreuErro)
                    iiTipoErroControladoUltConsulta = EInformacoesErroControlado403.CERTIFICADO_NAO_ACEITO_SEM_LIMITACAO_IMPOSTO_DE_RENDA;
            }
        }

        /// <summary>
        /// Writes error rows from the last classification. The general and specific branches can
        /// both write, and a -1 row is written only when neither flag is set.
        /// </summary>
        public void gerenciaErrosControlados(string asCNPJ, string asCertificado)
        {
            bool lbIsErroControladoSite;
            string lsMensagemErroControladoEspecifico;
            int liErroControladoEspecifico;

            if (ibOcorreuErroControlado)
            {
                if (iiErroControladoUltConsulta == 503)
                {
                    // With 2 or more attempts the notice announces a retry in one hour, otherwise
                    // in three minutes.
                    if (iiQtdTentativasErroControlado >= 2)
                        icComunicacao.adicionaComunicacao("O site da Receita Federal\u00A0está indisponível, ocorrerá uma nova tentativa em 1\u00A0hora.");
                    else
                        icComunicacao.adicionaComunicacao("O site da Receita Federal está indisponível, ocorrerá uma nova tentativa em 3 minutos.");
                }

                // Rows for codes 35 and 503 are written only from the second attempt on, or when
                // ibCertificadoA3 is true, which also switches to the "try again later" wording.
                lbIsErroControladoSite = (iiQtdTentativasErroControlado >= 2) || (ibCertificadoA3);
                if (lbIsErroControladoSite)
                {
                    switch (iiErroControladoUltConsulta)
                    {
                        case 35:
                            if (ibCertificadoA3)
                                icErros.insereErrosComunicacao(asCNPJ, -6, "Não foi possível conectar-se com o servidor da Receita Federal. Tente novamente mais tarde.");
                            else
                                icErros.insereErrosComunicacao(asCNPJ, -6, "Não foi possível conectar-se com o servidor da Receita Federal. Uma nova consulta ocorrerá após 1 hora.");
                            break;
                        case 503:
                            if (ibCertificadoA3)
                                icErros.insereErrosComunicacao(asCNPJ, -7, "Servidor da Receita Federal está fora do ar. Tente novamente mais tarde.");
                            else
                                icErros.insereErrosComunicacao(asCNPJ, -7, "Servidor da Receita Federal está fora do ar. Uma nova consulta ocorrerá após 1 hora.");
                            break;
                    }
                }
            }

            if (ibOcorreuErroControladoEspecifico)
            {
                lsMensagemErroControladoEspecifico = "";
                liErroControladoEspecifico = iiErroControladoUltConsulta;
                switch (liErroControladoEspecifico)
                {
                    case 35:
                        icErros.insereErrosComunicacao(asCNPJ, -6, "Não foi possível reconhecer as credenciais do certificado digital, o mesmo deverá ser reinstalado.");
                        break;
                    case 403:
                        switch (iiTipoErroControladoUltConsulta)
                        {
                            case EInformacoesErroControlado403.CERTIFICADO_NAO_ACEITO_SEM_LIMITACAO_IMPOSTO_DE_RENDA:
                                lsMensagemErroControladoEspecifico = "O Certificado Digital utilizado não foi aceito pelo Web Service da RFB. As notas não serão consultadas.";
                                icErros.insereErrosComunicacao(asCNPJ, -13, lsMensagemErroControladoEspecifico);
                                break;
                            // Any subtype other than SEM_LIMITACAO, including 0, gets the -9
                            // message.
                            case EInformacoesErroControlado403.CERTIFICADO_NAO_ACEITO_COM_LIMITACAO_IMPOSTO_DE_RENDA:
                            default:
                                lsMensagemErroControladoEspecifico = "O certificado atual está expirado ou existe certificado(s) antigo(s) " +
                                                                    "expirado(s) para esta mesma empresa. Instale um certificado válido " +
                                                                    "ou, se já possuir um certificado válido instalado, exclua o(s) certificado(s) expirado(s) desta empresa.";
                                lsMensagemErroControladoEspecifico = lsMensagemErroControladoEspecifico.Replace("%s", asCertificado);
                                icErros.insereErrosComunicacao(asCNPJ, -9, lsMensagemErroControladoEspecifico);
                                break;
                        }

                        // The subtype is reset after a 403 is handled, so it does not carry into
                        // the next classification.
                        iiTipoErroControladoUltConsulta = 0;
                        break;
                }
            }

            // When no known case matched, a general connectivity error with code -1 is recorded
            // for the CNPJ.
            if (!(ibOcorreuErroControlado || ibOcorreuErroControladoEspecifico))
                icErros.insereErrosComunicacao(asCNPJ, -1, "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.");
        }

        /// <summary>
        /// Sets the attempt count that gerenciaErrosControlados compares against 2.
        /// </summary>
        public void setQtdTentativasErroControlado(int aiQtdTentativasErroControlado)
        {
            iiQtdTentativasErroControlado = aiQtdTentativasErroControlado;
        }
    }
}
