// Stand-in para os servidores do fabricante, para execuções locais e testes: o gerenciador de
// conexões (".../buscanfe-manager/request", corpo <dadosRequisicao>). Indica o servidor de notas,
// registra o escritório ativo (identificação, keep-alive, remoção) e responde às verificações de
// licença e de Box-e sempre com recusa: este stand-in não concede licença nem contrato de Box-e.
using System;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

namespace ServidorBuscaNFe
{
    public class Gerenciador
    {
        public const string MENSAGEM_RESTRICAO_CONTRATO = "Escritório com restrição no contrato";
        public const string MENSAGEM_BOXE_NAO_CONTRATADO = "Box-e não contratado para o escritório";

        private EstadoServidor ioEstado;
        private string isEnderecoServidorNotas;
        private int iiPortaServidorNotas;

        /// <summary>
        /// asEnderecoServidorNotas vai no campo ip da identificação: sem "https://", o programa monta
        /// "https://" + ip + "/buscanfe-server/request".
        /// </summary>
        public Gerenciador(EstadoServidor aoEstado, string asEnderecoServidorNotas, int aiPortaServidorNotas)
        {
            ioEstado = aoEstado;
            isEnderecoServidorNotas = asEnderecoServidorNotas;
            iiPortaServidorNotas = aiPortaServidorNotas;
        }

        public DadosRetorno processar(DadosRequisicaoGerenciador aoRequisicao)
        {
            EscritorioServidor loEscritorio;

            switch (aoRequisicao.tipo)
            {
                case DadosRequisicaoGerenciador.CLIENTE_IDENTIFICAR_SERVIDOR:
                    if (aoRequisicao.codigoIdentificador <= 0)
                    {
                        return retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, "Código de identificação do escritório não informado");
                    }

                    return retornoIdentificacao();

                case DadosRequisicaoGerenciador.ESCRITORIO_IDENTIFICAR_SERVIDOR:
                    if (aoRequisicao.codigoIdentificador <= 0)
                    {
                        return retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, "Código de identificação do escritório não informado");
                    }

                    loEscritorio = registrarContato(aoRequisicao);
                    loEscritorio.quantidadeEmpresas = aoRequisicao.quantidade_empresas;
                    ioEstado.gravar();
                    return retornoIdentificacao();

                case DadosRequisicaoGerenciador.ATUALIZAR_KEEP_ALIVE_ESCRITORIO:
                    if (aoRequisicao.codigoIdentificador <= 0)
                    {
                        return retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, "Código de identificação do escritório não informado");
                    }

                    registrarContato(aoRequisicao);
                    ioEstado.gravar();
                    return retorno(DadosRetorno.RETORNO_SUCESSO, "Keep-alive do escritório atualizado");

                case DadosRequisicaoGerenciador.REMOVER_ESCRITORIO:
                    loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, false);
                    if (loEscritorio != null)
                    {
                        loEscritorio.ativoGerenciador = false;
                        loEscritorio.ultimoContato = DateTime.Now;
                        ioEstado.gravar();
                    }

                    return retorno(DadosRetorno.RETORNO_SUCESSO, "Escritório removido do gerenciador");

                case DadosRequisicaoGerenciador.VERIFICAR_LIBERACAO_ESCRITORIO:
                    // Licença: recusada sempre, sem exceção nem configuração que mude isso.
                    return retorno(DadosRetorno.RETORNO_CLIENTE_RESTRITO, MENSAGEM_RESTRICAO_CONTRATO);

                case DadosRequisicaoGerenciador.VERIFICAR_LIBERACAO_CLIENTE:
                    // Também recusada sempre, com um código que a tela do cliente (Iniciar) e o motor mostram: a tela não conhece o -7.
                    return retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, MENSAGEM_RESTRICAO_CONTRATO);

                case DadosRequisicaoGerenciador.VERIFICAR_BOXE_ESCRITORIO:
                case DadosRequisicaoGerenciador.VERIFICAR_BOXE_CLIENTE:
                    // Box-e é um serviço contratado: aqui nunca está habilitado (o programa só envia ao
                    // Box-e com código 1, que traria na mensagem o e-mail da caixa de entrada).
                    return retorno(DadosRetorno.RETORNO_CLIENTE_RESTRITO, MENSAGEM_BOXE_NAO_CONTRATADO);

                default:
                    return retorno(DadosRetorno.RETORNO_ERRO_REQUISICAO, "Tipo de requisição desconhecido pelo gerenciador: " + aoRequisicao.tipo);
            }
        }

        private EscritorioServidor registrarContato(DadosRequisicaoGerenciador aoRequisicao)
        {
            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, true);
            loEscritorio.numeroSerie = aoRequisicao.numeroSerie;
            loEscritorio.versao = aoRequisicao.versao;
            loEscritorio.ativoGerenciador = true;
            loEscritorio.ultimoContato = DateTime.Now;

            return loEscritorio;
        }

        private DadosRetorno retornoIdentificacao()
        {
            DadosRetorno loRetorno = retorno(DadosRetorno.RETORNO_SUCESSO, "Servidor de notas identificado");
            loRetorno.ip = isEnderecoServidorNotas;
            loRetorno.porta = iiPortaServidorNotas;

            return loRetorno;
        }

        public static DadosRetorno retorno(int aiCodigo, string asMensagem)
        {
            return new DadosRetorno(aiCodigo) { mensagem = asMensagem };
        }
    }
}
