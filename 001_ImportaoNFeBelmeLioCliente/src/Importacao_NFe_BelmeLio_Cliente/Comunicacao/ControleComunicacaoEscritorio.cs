/*
 * Office-side client of the connection manager and the server, built on ControleComunicacao. It
 * keeps the office's company list and turns each operation into a typed request. Manager requests
 * go through requisitarGerenciador or obterServidorGerenciador, and server requests go through
 * requisitarServidor or enviarServidor. Removal and keep-alive reach the server only after the
 * manager answers RETORNO_SUCESSO. baixarNota and marcarNotaBaixada recover from
 * RETORNO_ERRO_REQUISICAO by re-identifying and from RETORNO_CONFIGURACAO_NAO_ENCONTRADA by
 * resending the company list, then retry once. ListaEmpresas must be assigned before
 * identificarServidor or carregarEmpresas run.
 */
namespace Importacao_NFe_BelmeLio_Cliente.Comunicacao {
    using System;
    using System.Collections.Generic;
    using DadosEmpresa = ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosEmpresa;
    using DadosRetorno = ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno;

    public class ControleComunicacaoEscritorio : ControleComunicacao
    {
        #region Atributos

        /// <summary>
        /// Companies reported to the manager as a count and to the server as a full list.
        /// ThreadEnviaEscritorio.montarListaEmpresas replaces it with a fresh list on every cycle.
        /// </summary>
        private List<DadosEmpresa> ilListaEmpresas;

        #endregion Atributos

        #region Encapsulamento

        public List<DadosEmpresa> ListaEmpresas
        {
            get { return this.ilListaEmpresas; }
            set { this.ilListaEmpresas = value; }
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Método que identifica o servidor do escritório no gerenciador de conexão, enviando a quantidade de empresas.
        /// </summary>
        /// <returns></returns>
        public DadosRetorno identificarServidor()
        {
            // The request carries CodigoIdentificador, NumeroSerie and Versao as they are
            // currently set on the base class, so these must be configured first, as
            // ThreadEnviaEscritorio.depoisConexao does.
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador lDadosRequisicaoGerenciador = this.criarRequisicaoGerenciador(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador.ESCRITORIO_IDENTIFICAR_SERVIDOR);

            // Only the count goes to the manager; a null ListaEmpresas makes this line throw
            // NullReferenceException.
            lDadosRequisicaoGerenciador.quantidade_empresas = this.ListaEmpresas.Count;

            // On RETORNO_SUCESSO, obterServidorGerenciador adds the protocol to the returned ip
            // when it is missing and passes the ip to 랫.랫.럏. The parameterless overload of 랫.랫.럏
            // is the URI that enviarServidor uses, so the retry paths below call this method
            // before going back to the server.
            return this.obterServidorGerenciador(lDadosRequisicaoGerenciador);
           
        }

        /// <summary>
        /// Método que remove o escritório do gerenciador de conexão e do servidor.
        /// </summary>
        /// <returns></returns>
        public DadosRetorno removerEscritorio()
        {
            // Two stages in order: the manager is told first. If it answers anything but
            // RETORNO_SUCESSO, that answer is returned and the server is never contacted.
            DadosRetorno lDadosRetorno = this.requisitarGerenciador(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador.REMOVER_ESCRITORIO);

            if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
            {
                // On success the manager's answer is replaced, so the caller only sees the
                // server's result.
                lDadosRetorno = this.requisitarServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor.REMOVER_ESCRITORIO);
            }
            return lDadosRetorno;
        }

        /// <summary>
        /// Método que atualiza o keep alive do escritório no gerenciador de conexão e no servidor.
        /// </summary>
        /// <returns></returns>
        public DadosRetorno atualizarKeepAlive()
        {
            // Same manager-then-server order as removerEscritorio.
            DadosRetorno lDadosRetorno = this.requisitarGerenciador(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador.ATUALIZAR_KEEP_ALIVE_ESCRITORIO);

            if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
            {
                lDadosRetorno = this.requisitarServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor.ATUALIZAR_KEEP_ALIVE_ESCRITORIO);

                // RETORNO_ERRO_REQUISICAO (-3) is also what enviarRequisicao produces for a null
                // URI or a non-200 HTTP status, so transport failures land here as well as errors
                // reported by the server.
                if ((lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO_REQUISICAO) || (lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO))
                {
                    // Calls 랫.랫.랧(true), the same call that the base constructor and the failure
                    // path of enviarRequisicao make.
                    global::랫.랫.랧(true);
                }
            }
            else if (lDadosRetorno.codigo == DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE)
            {
                // A manager answer of RETORNO_ESCRITORIO_INEXISTENTE (-8) triggers the same call,
                // and the server is not contacted.
                global::랫.랫.랧(true);
            }
            return lDadosRetorno;
        }

        /// <summary>
        /// Método que solicita ao servidor o download de uma nota, tratando as falhas de configuração e de requisição.
        /// </summary>
        /// <returns></returns>
        public DadosRetorno baixarNota()
        {
            #region Novas validações

            // First attempt. Its code and message are kept in lsMensagem so that a failed recovery
            // can report both attempts.
            DadosRetorno lDadosRetorno = this.requisitarServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor.BAIXAR_NOTA);

            String lsMensagem = b.af.럹럘();
            lsMensagem += lDadosRetorno.codigo.ToString() + b.af.럶() + lDadosRetorno.mensagem;

            switch (lDadosRetorno.codigo)
            {
                // Re-identify with the manager, which refreshes the server address, then retry
                // BAIXAR_NOTA once. Example: the first call returns -3, identify returns 1 and the
                // retry returns 4 (RETORNO_SEM_NOTAS); the caller gets code 4 and lsMensagem is
                // dropped. If identify returns -3 instead, the caller gets that -3 with lsMensagem
                // appended to its message.
                case DadosRetorno.RETORNO_ERRO_REQUISICAO:
                    {
                        global::랫.랫.랧(true);

                        lDadosRetorno = this.identificarServidor();

                        lsMensagem += String.Format(b.af.럹럳(), lDadosRetorno.codigo, lDadosRetorno.mensagem);

                        if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                        {
                            lDadosRetorno = this.requisitarServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor.BAIXAR_NOTA);
                        }
                        else
                        {
                            lDadosRetorno.mensagem += (b.af.럶() + lsMensagem);
                        }
                    }
                    break;

                // Resend the company list with carregarEmpresas, then retry once if that succeeds.
                case DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA:
                    {
                        lDadosRetorno = this.carregarEmpresas();

                        lsMensagem += String.Format(b.af.럹럧(), lDadosRetorno.codigo, lDadosRetorno.mensagem);

                        if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                        {
                            lDadosRetorno = this.requisitarServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor.BAIXAR_NOTA);
                        }
                        else
                        {
                            lDadosRetorno.mensagem += (b.af.럶() + lsMensagem);
                        }
                        
                    }
                    break;

                // Every other code, success included, is returned unchanged. A failure in a retry
                // is not retried again.
                default:
                    break;
            }
            #endregion
            return lDadosRetorno;
        }

        /// <summary>
        /// Método que marca a nota informada como baixada no servidor.
        /// </summary>
        /// <param name="asChaveNota"></param>
        /// <returns></returns>
        public DadosRetorno marcarNotaBaixada(string asChaveNota)
        {
            #region Novas validações

            DadosRetorno lDadosRetorno;

            // The request is built once and reused for the retries below, so the same chaveNota is
            // sent each time.
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor lDadosRequisicaoServidor = this.criarRequisicaoServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor.MARCAR_NOTA_BAIXADA);
            lDadosRequisicaoServidor.chaveNota = asChaveNota;
            lDadosRetorno = base.enviarServidor(lDadosRequisicaoServidor);

            String lsMensagem = b.af.럹럓();
            // The diagnostic text also records the note key, which then shows in the message
            // returned when recovery fails.
            lsMensagem += lDadosRetorno.codigo.ToString() + b.af.럶() + lDadosRetorno.mensagem + b.af.럶() + asChaveNota;

            switch (lDadosRetorno.codigo)
            {
                case DadosRetorno.RETORNO_ERRO_REQUISICAO:
                    {
                        global::랫.랫.랧(true);

                        lDadosRetorno = this.identificarServidor();

                        lsMensagem += String.Format(b.af.럹렀(), lDadosRetorno.codigo, lDadosRetorno.mensagem);

                        if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                        {
                            lDadosRetorno = base.enviarServidor(lDadosRequisicaoServidor);
                        }
                        else
                        {
                            lDadosRetorno.mensagem += (b.af.럶() + lsMensagem);
                        }
                    }
                    break;

                // Unlike baixarNota, this branch does not add the carregarEmpresas result to
                // lsMensagem, so a failure message carries only the first attempt's details.
                case DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA:
                    {
                        lDadosRetorno = this.carregarEmpresas();

                        if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                        {
                            lDadosRetorno = base.enviarServidor(lDadosRequisicaoServidor);
                        }
                        else
                        {
                            lDadosRetorno.mensagem += (b.af.럶() + lsMensagem);
                        }

                    }
                    break;

                default:
                    break;
            }
            #endregion

            return lDadosRetorno;
        }

        /// <summary>
        /// Método que descompacta e decodifica o conteúdo do XML das notas vindas dos downloads para utilização em gerador de NF-e.
        /// </summary>
        /// <param name="aDadosRetorno"></param>
        public ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor converterNota(DadosRetorno aDadosRetorno)
        {
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor lRequisicaoRetorno;

            // The returned mensagem is wrapped between fixed strings before it is parsed as a
            // DadosRequisicaoServidor. Malformed XML makes fromXML throw
            // InvalidOperationException.
            lRequisicaoRetorno = ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosXML.fromXML<ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor>(b.af.럹럒() + b.af.럹럭() + aDadosRetorno.mensagem + b.af.럹레());

            // conteudo is Base64 text: a null value throws ArgumentNullException and invalid
            // Base64 throws FormatException.
            Byte[] lBytes = Convert.FromBase64String(lRequisicaoRetorno.conteudo);

            // The decoded bytes are decompressed with CriptografiaAES.descompactarBytes and turned
            // back into text. The result replaces conteudo on the same object, so the returned
            // request holds the readable content.
            lBytes = Criptografia.CriptografiaAES.descompactarBytes(lBytes);

            lRequisicaoRetorno.conteudo = Criptografia.CriptografiaAES.bytesToString(lBytes);

            return lRequisicaoRetorno;
        }

        /// <summary>
        /// Método que desserializa o conteúdo da requisição para obter as notas do lote.
        /// </summary>
        /// <param name="aDadosRequisicaoServidor"></param>
        public List<ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor> getNotasLote(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor aDadosRequisicaoServidor)
        {
            // conteudo must already be decoded text, as converterNota leaves it, holding a
            // dadosLote document. When that document has no notas element, the empty list created
            // by the DadosLote constructor is returned instead of null.
            return ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosXML.fromXML<ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosLote>(aDadosRequisicaoServidor.conteudo).notas;
        }

        /// <summary>
        /// Método que verifica no gerenciador de conexão a liberação do escritório.
        /// </summary>
        /// <returns></returns>
        public DadosRetorno verificarLiberacao()
        {
            // Single manager request with no server step; the answer is returned as is.
            return this.requisitarGerenciador(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador.VERIFICAR_LIBERACAO_ESCRITORIO);
        }

        /// <summary>
        /// Método que verifica no gerenciador de conexão o BoxE do escritório.
        /// </summary>
        /// <returns></returns>
        public DadosRetorno verificarBoxE()
        {
            // Same single-request pattern as verificarLiberacao, with its own request type.
            return this.requisitarGerenciador(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoGerenciador.VERIFICAR_BOXE_ESCRITORIO);
        }

        /// <summary>
        /// Carrega as empresas para enviar ao servidor.
        /// </summary>
        public DadosRetorno carregarEmpresas()
        {
            ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor lDadosRequisicaoServidor = this.criarRequisicaoServidor(ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRequisicaoServidor.CARREGAR_EMPRESAS);
            // The whole company list goes to the server, unlike identificarServidor, which sends
            // only the count. baixarNota and marcarNotaBaixada call this method to recover from
            // RETORNO_CONFIGURACAO_NAO_ENCONTRADA.
            lDadosRequisicaoServidor.listaEmpresas = this.ListaEmpresas;
            return base.enviarServidor(lDadosRequisicaoServidor);
        }

        #endregion
    }
}
