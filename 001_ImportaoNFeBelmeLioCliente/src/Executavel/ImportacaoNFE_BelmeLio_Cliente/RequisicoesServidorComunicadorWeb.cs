using System;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Criptografia;

namespace ASC
{
    /// <summary>
    /// Classe responsável pela comunicacação com o gerenciados de threads.
    /// </summary>
    public class RequisicoesGerenciadorComunicadorWeb : RequisicoesServidorComunicadorWeb
    {
        private ControleBancoCW iBanco;

        /// <summary>
        /// Construtor que recebe o a bnco de dados que esta em uso.
        /// </summary>
        /// <param name="pBanco">Componente responsável pela conexão com o banco de dados.</param>
        public RequisicoesGerenciadorComunicadorWeb(ControleBancoCW pBanco)
		{
            this.iBanco = pBanco;
		}

        #region Métodos públicos para serem utilizados pelas threads.

        /// <summary>
        /// Método que retorna para a thread as configurações necessáras para execução.
        /// </summary>
        /// <returns>Resultado obtido do servidor .Codigo == 1 para sucesso e as configurações serão passadas pelas variáveis.</returns>
        public DadosRetorno getConfiguracoes()
        {
            DadosRetorno retornoComunicadorWeb;

            DadosRequisicaoGerenciador dados = GetDadosRequisicaoGerenciador(1);
            retornoComunicadorWeb = ExecutarPost(dados);

            retornoComunicadorWeb = tratarRetorno(retornoComunicadorWeb);

            return retornoComunicadorWeb;
        }


        public DadosRetorno getDadosCertificadoEmpresa(string cnpj, ref DadosEmpresa dados)
        {
            string resultadoPost;
            DadosRetorno resultado;

            // Request type 8. dados is replaced only on code 1 and is left unchanged otherwise.
            DadosRequisicaoServidor dadosPesquisa = GetDadosRequisicaoServidor(8);
            dadosPesquisa.cnpj = cnpj;

            resultado = ExecutarPost(dadosPesquisa);
            if (resultado.codigo == 1)
            {
                // The marker in the reply is replaced with the CT-e note type before
                // deserializing.
                resultadoPost = resultado.mensagem.Replace(ConstComunicadorWeb.DADOS_REQUISICOE_EX_NAO_EH_MEU_XML, ConstWS.tpNotaCTe);
                dados = DadosXML.fromXML<DadosEmpresa>(resultadoPost);
            }
            else
            {
                // Codes -3 and -1 mark the certificate as expired. That flag later suppresses the
                // -9 handling in tratarRetorno.
                if ((resultado.codigo == -3) ||
                    (resultado.codigo == -1))
                    UtilsComunicadorWeb.setCertificadoVencido(true);
            }

            return resultado;
        }


        /// <summary>
        /// Método que consulta se o servidor possui o XML para a chave solicitada.
        /// </summary>
        /// <param name="pRequisicao">Requisição com o CNPJ e a chave do DF-e.</param>
        /// <returns>Resultado obtido do servidor .Codigo == 1 para sucesso e XML retornado está no campo mensagem.</returns>
        public DadosRetorno buscaDFe(DadosRequisicaoServidor pRequisicao)
        {
            DadosRetorno retornoComunicadorWeb;

            // Only the CNPJ and the key are sent. Other fields of pRequisicao are ignored.
            DadosRequisicaoServidor dadosPesquisa = GetDadosRequisicaoServidor(3);
            dadosPesquisa.cnpj = pRequisicao.cnpj;
            dadosPesquisa.chaveNota = pRequisicao.chaveNota;

            retornoComunicadorWeb = ExecutarPost(dadosPesquisa);

            if (retornoComunicadorWeb.codigo == -3 || retornoComunicadorWeb.codigo == -1)
                UtilsComunicadorWeb.setCertificadoVencido(true);

            return retornoComunicadorWeb;
        }

        /// <summary>
        /// Método para enviar para o servidor XML de processamento distribuido para tratamento.
        /// </summary>
        /// <param name="pRequisicao">Requisição que representa o XML que está sendo enviado para o servidor.</param>
        /// <returns>Resultado da consulta do DF-e enviado em caso de sucesso, ou o resultado do envio caso contrário.</returns>
        public DadosRetorno enviarDFe(DadosRequisicaoServidor pRequisicao)
        {
            DadosRetorno retornoComunicadorWeb = null;

            DadosRequisicaoServidor dadosServidor = GetDadosRequisicaoServidor(1);

            dadosServidor.cnpj = pRequisicao.cnpj;
            dadosServidor.chaveNota = pRequisicao.chaveNota;
            dadosServidor.tipoNota = pRequisicao.tipoNota;
            dadosServidor.situacaoNota = pRequisicao.situacaoNota;
            dadosServidor.modeloNota = pRequisicao.modeloNota;
            // The content is converted to bytes, compressed and then Base64-encoded so it travels
            // as text. The server side must reverse these steps in the opposite order.
            byte[] bytesRetornoWebService = CriptografiaAES.stringToBytes(pRequisicao.conteudo);
            bytesRetornoWebService = CriptografiaAES.compactarBytes(bytesRetornoWebService);

            dadosServidor.conteudo = Convert.ToBase64String(bytesRetornoWebService);

            retornoComunicadorWeb = ExecutarPost(dadosServidor);
            // On success, the caller receives the lookup result for the same key, not the upload
            // result.
            if (retornoComunicadorWeb.codigo == 1)
            {
                retornoComunicadorWeb = buscaDFe(pRequisicao);
            }
            else
            {
                if ((retornoComunicadorWeb.codigo == -3) ||
                    (retornoComunicadorWeb.codigo == -1))
                    UtilsComunicadorWeb.setCertificadoVencido(true);
            }

            return retornoComunicadorWeb;
        }
        /// <summary>
        /// Sends the whole lot as one compressed XML under the parent key, with ehLote set. Type,
        /// situation and model are not filled.
        /// </summary>
        public DadosRetorno enviarLoteDFe(DadosLote pLote, string cnpj, string chaveNota)
        {
            byte[] bytesRetornoWebService;

            DadosRequisicaoServidor dadosServidor = GetDadosRequisicaoServidor(1);

            dadosServidor.cnpj = cnpj;
            dadosServidor.chaveNota = chaveNota;
            dadosServidor.ehLote = true;
            bytesRetornoWebService = CriptografiaAES.stringToBytes(pLote.toXML());
            bytesRetornoWebService = CriptografiaAES.compactarBytes(bytesRetornoWebService);

            dadosServidor.conteudo = Convert.ToBase64String(bytesRetornoWebService);
            DadosRetorno retornoComunicadorWeb = ExecutarPost(dadosServidor);
            if (retornoComunicadorWeb.codigo == 1)
            {
                retornoComunicadorWeb = buscaDFe(new DadosRequisicaoServidor() { cnpj = cnpj, chaveNota = chaveNota });
            }
            else
            {
                if ((retornoComunicadorWeb.codigo == -3) ||
                    (retornoComunicadorWeb.codigo == -1))
                    UtilsComunicadorWeb.setCertificadoVencido(true);
            }

            return retornoComunicadorWeb;
        }

        /// <summary>
        /// Método para consultar qual o último NSU informado para SEFAZ.
        /// </summary>
        /// <returns>Resultado.codigo indica o sucesso caso ==1, os dados retornados na requisição estão no campo .mensagem</returns>
        public DadosRetorno cnsUltNSU()
        {
            // Query 13 goes through tratarRetorno. cnsUltNSUCatalogo uses query 14 and does not.
            DadosRetorno retornoComunicadorWeb = buscaQtdeProcessamentoDistribuido(13);

            retornoComunicadorWeb = tratarRetorno(retornoComunicadorWeb);

            return retornoComunicadorWeb;
        }

        public DadosRetorno cnsUltNSUCatalogo()
        {
            return buscaQtdeProcessamentoDistribuido(14);
        }

        #endregion

        #region Métodos privados.

        private DadosRetorno tratarRetorno(DadosRetorno pRetorno)
        {
            DadosRetorno retornoRetorno = null;
            // The -9 handling runs only while no certificate failure is flagged.
            if ((pRetorno.codigo == -9) && !UtilsComunicadorWeb.getCertificadoVencido())
            {
                retornoRetorno = fazTratamento(pRetorno.mensagem);
            }

            // fazTratamento always returns null, so the original result is returned once the
            // thread has finished.
            if (retornoRetorno == null)
                retornoRetorno = pRetorno;

            return retornoRetorno;
        }

        /// <summary>
        /// Blocks until the single-run thread finishes, so the caller continues only after the
        /// returned XML has been handled.
        /// </summary>
        private DadosRetorno fazTratamento(string pXmlRetorno)
        {
            ThreadPatternProcessTipoFinalizacao threadRetConsulta;
            threadRetConsulta = new ThreadPatternProcessTipoFinalizacao();
            threadRetConsulta.ibExecucaoUnica = true;
            threadRetConsulta.setXmlRetorno(pXmlRetorno);
            threadRetConsulta.iniciarThread();
            threadRetConsulta.aguardarThreadFinalizada();
            return null;
        }

        #endregion
    }
}
