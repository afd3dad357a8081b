using System;
using System.Collections.Generic;
using ConexoesDBODBC;
using Servico;
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.IxteBex;
using Uteis;
using Uteis.Comum;
using Uteis.ORM;

namespace ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio
{
    /// <summary>
    /// Classe responsável por controlar comunicação com o servidor.
    /// </summary>
    public class ControleComunicacaoEscritorio : ControleComunicacaoServidores
    {
        private List<DadosEmpresa> fiLitaEmpresas;

        #region Propriedades

        /// <summary>
        /// Filled by carregaEmpresasRoteador and null until then. identificarServidor reads Count
        /// on it, so it must be filled first.
        /// </summary>
        public List<DadosEmpresa> iListaEmpresas
        {
            get => fiLitaEmpresas;
            set => fiLitaEmpresas = value;
        }

        #endregion

        /// <summary>
        /// Método responsável por registrar o agente no servidor.
        /// </summary>
        /// <returns>Retorna o resultado da comunicação.</returns>
        public DadosRetorno identificarServidor()
        {
            DadosRetorno loRetorno;
            DadosRequisicaoGerenciador loDadosRequisicao;

            loDadosRequisicao = getDadosRequisicaoGerenciadorPadrao(DadosRequisicaoGerenciador.ESCRITORIO_IDENTIFICAR_SERVIDOR);
            loDadosRequisicao.quantidade_empresas = iListaEmpresas.Count;
            loRetorno = identificarServidor(loDadosRequisicao);

            return loRetorno;
        }

        /// <summary>
        /// Método responsável por remover o escritório do Servidor
        /// </summary>
        /// <returns></returns>
        public DadosRetorno removerEscritorio()
        {
            DadosRetorno loRetorno;

            // The management side is told first; the communication server is contacted only when
            // that succeeds. The last response is the one returned.
            loRetorno = enviarRequisicaoSimplesGerenciador(DadosRequisicaoGerenciador.REMOVER_ESCRITORIO);

            if (loRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                loRetorno = enviarRequisicaoSimplesServidor(DadosRequisicaoServidor.REMOVER_ESCRITORIO);

            return loRetorno;
        }

        /// <summary>
        /// Método que atualiza o tempo em que o escritório esteve ativo no servidor de comunicação
        /// </summary>
        /// <returns></returns>
        public DadosRetorno atualizarAliveEscritorio()
        {
            DadosRetorno loRetorno;

            loRetorno = enviarRequisicaoSimplesGerenciador(DadosRequisicaoGerenciador.ATUALIZAR_KEEP_ALIVE_ESCRITORIO);

            if (loRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
            {
                loRetorno = enviarRequisicaoSimplesServidor(DadosRequisicaoServidor.ATUALIZAR_KEEP_ALIVE_ESCRITORIO);
                // A failure in the second step, or an office unknown to the management side, sets
                // ibIdentificarServidorNotas. The next thread pass then identifies the office
                // again.
                if (loRetorno.codigo == DadosRetorno.RETORNO_ERRO_REQUISICAO || loRetorno.codigo == DadosRetorno.RETORNO_ERRO)
                {
                    DadosAplicacao.ibIdentificarServidorNotas = true;
                }
            }
            else
            {
                if (loRetorno.codigo == DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE)
                {
                    DadosAplicacao.ibIdentificarServidorNotas = true;
                }
            }


            return loRetorno;
        }


        /// <summary>
        /// Método que solicita ao servidor que se faça o download da NFE.
        /// </summary>
        /// <returns>Retorna o resultado da solicitação.</returns>
        public DadosRetorno baixarNota()
        {
            // Each handled error gets exactly one retry. If identification or the configuration
            // upload fails, that failure is returned instead. Codes other than -3 and -6 go
            // straight back to the caller.
            DadosRetorno loRetorno;

            // Solicita dados de identificação do próximo arquivo que o cliente deve enviar
            loRetorno = enviarRequisicaoSimplesServidor(DadosRequisicaoServidor.BAIXAR_NOTA);
            switch (loRetorno.codigo)
            {
                case DadosRetorno.RETORNO_ERRO_REQUISICAO:
                    // Identifica o servidor para saber se há uma nova versão do código e reenvia a requisição
                    // caso não, mostra erro fatal e encerra a aplicação
                    DadosAplicacao.ibIdentificarServidorNotas = true;
                    loRetorno = identificarServidor();
                    if (loRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                    {
                        loRetorno = enviarRequisicaoSimplesServidor(DadosRequisicaoServidor.BAIXAR_NOTA);
                    }
                    break;
                case DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA:
                    // Envia as configurações feitas no escritório para o servidor e reenvia a requisição
                    loRetorno = enviarConfiguracaoEmpresas();
                    if (loRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                    {
                        loRetorno = enviarRequisicaoSimplesServidor(DadosRequisicaoServidor.BAIXAR_NOTA);
                    }
                    break;
            }

            return loRetorno;
        }

        /// <summary>
        /// Método que solicita ao servidor que a nota seja marcada como baixada.
        /// </summary>
        /// <returns>Retorna o resultado da solicitação.</returns>
        public DadosRetorno marcarNotaBaixada(String asChaveNota)
        {
            DadosRetorno loRetorno;

            // The same request object, with its chaveNota, is resent on retry.
            DadosRequisicaoServidor loDadosRequisicao = getDadosRequisicaoServidorPadrao(DadosRequisicaoServidor.MARCAR_NOTA_BAIXADA);
            loDadosRequisicao.chaveNota = asChaveNota;
            loRetorno = enviarRequisicaoServidor(loDadosRequisicao);
            switch (loRetorno.codigo)
            {
                case DadosRetorno.RETORNO_ERRO_REQUISICAO:
                    // Identifica o servidor para saber se há uma nova versão do código e reenvia a requisição
                    // caso não, mostra erro fatal e encerra a aplicação
                    DadosAplicacao.ibIdentificarServidorNotas = true;
                    loRetorno = identificarServidor();
                    if (loRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                    {
                        loRetorno = enviarRequisicaoServidor(loDadosRequisicao);
                    }
                    break;
                case DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA:
                    // Envia as configurações feitas no escritório para o servidor e reenvia a requisição
                    loRetorno = enviarConfiguracaoEmpresas();
                    if (loRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
                    {
                        loRetorno = enviarRequisicaoServidor(loDadosRequisicao);
                    }
                    break;
            }

            return loRetorno;
        }

        public DadosRequisicaoServidor getDadosNotaBaixada(DadosRetorno aDadosRetorno)
        {
            // mensagem is placed between these tags, so it must hold the request's elements
            // without a root.
            String lsXML = "<?xml version=\"1.0\" encoding=\"windows-1252\" standalone=\"yes\"?>";
            lsXML += "<dadosRequisicaoCliente>";
            lsXML += aDadosRetorno.mensagem;
            lsXML += "</dadosRequisicaoCliente>";
            DadosRequisicaoServidor loNota = DadosXML.fromXML<DadosRequisicaoServidor>(lsXML);
            // conteudo arrives Base64-encoded and compressed, so it is decoded before
            // decompressing. FromBase64String throws when conteudo is null or not Base64.
            byte[] laBytesNota = Convert.FromBase64String(loNota.conteudo);
            laBytesNota = Criptografia.CriptografiaAES.descompactarBytes(laBytesNota);
            loNota.conteudo = Criptografia.CriptografiaAES.bytesToString(laBytesNota);

            return loNota;
        }

        /// <summary>
        /// Método que solicita ao servidor se o escritório está liberado para enviar XML
        /// </summary>
        /// <returns>Retorna o resultado da solicitação.</returns>
        public DadosRetorno verificarSituacaoEscritorio()
        {
            DadosRetorno loRetorno;


            loRetorno = enviarRequisicaoSimplesGerenciador(DadosRequisicaoGerenciador.VERIFICAR_LIBERACAO_ESCRITORIO);
            return loRetorno;
        }

        /// <summary>
        /// Método que solicita ao servidor que verifique se uma das configurações do escritório foi alterada:
        /// - Utilizar/Não utilizar o BoxE para envio das notas de entrada
        /// </summary>
        /// <returns>Retorna o resultado da solicitação.</returns>
        public DadosRetorno verificarSituacaoBoxE()
        {
            DadosRetorno loRetorno;


            loRetorno = enviarRequisicaoSimplesGerenciador(DadosRequisicaoGerenciador.VERIFICAR_BOXE_ESCRITORIO);
            return loRetorno;
        }

        /// <summary>
        /// Método responsável por enviar as configurações do escritório ao servidor.
        /// </summary>
        /// <returns>Retorna o resultado do método.</returns>
        public DadosRetorno enviarConfiguracaoEmpresas()
        {
            DadosRetorno loRetorno;

            DadosRequisicaoServidor loDadosRequisicao = getDadosRequisicaoServidorPadrao(DadosRequisicaoServidor.CARREGAR_EMPRESAS);
            // Shares the current list instance without copying it. carregaEmpresasRoteador
            // replaces iListaEmpresas rather than clearing it, and companies with
            // permiteBaixarNotas false are included.
            loDadosRequisicao.listaEmpresas = iListaEmpresas;
            loRetorno = enviarRequisicaoServidor(loDadosRequisicao);

            return loRetorno;
        }
    }
}
