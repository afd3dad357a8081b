// Stand-in para os servidores do fabricante, para execuções locais e testes: o servidor de notas
// (".../buscanfe-server/request", corpo <dadosRequisicaoCliente>) entre o Busca NF-e escritório e os
// seus clientes. Guarda, por código de identificação do escritório, a lista de empresas que o
// escritório envia e as notas que os clientes enviam, e entrega essas notas ao escritório, uma a uma,
// até que ele as marque como baixadas.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

namespace ServidorBuscaNFe
{
    public class ServidorNotas
    {
        private EstadoServidor ioEstado;

        public ServidorNotas(EstadoServidor aoEstado)
        {
            ioEstado = aoEstado;
        }

        public DadosRetorno processar(DadosRequisicaoServidor aoRequisicao)
        {
            switch (aoRequisicao.tipo)
            {
                case DadosRequisicaoServidor.CARREGAR_EMPRESAS:
                    return carregarEmpresas(aoRequisicao);
                case DadosRequisicaoServidor.CONSULTAR_EMPRESA:
                    return consultarEmpresa(aoRequisicao);
                case DadosRequisicaoServidor.INSERIR_NOTA:
                    return inserirNota(aoRequisicao);
                case DadosRequisicaoServidor.CONSULTAR_NOTA:
                    return consultarNota(aoRequisicao);
                case DadosRequisicaoServidor.BAIXAR_NOTA:
                    return baixarNota(aoRequisicao);
                case DadosRequisicaoServidor.MARCAR_NOTA_BAIXADA:
                    return marcarNotaBaixada(aoRequisicao);
                case DadosRequisicaoServidor.ATUALIZAR_KEEP_ALIVE_ESCRITORIO:
                    return atualizarKeepAlive(aoRequisicao);
                case DadosRequisicaoServidor.REMOVER_ESCRITORIO:
                    return removerEscritorio(aoRequisicao);
                default:
                    return Gerenciador.retorno(DadosRetorno.RETORNO_ERRO_REQUISICAO, "Tipo de requisição desconhecido pelo servidor de notas: " + aoRequisicao.tipo);
            }
        }

        #region Requisições do escritório

        /// <summary>
        /// CARREGAR_EMPRESAS: a lista de empresas do escritório (ListaEmpresas) substitui a anterior.
        /// </summary>
        private DadosRetorno carregarEmpresas(DadosRequisicaoServidor aoRequisicao)
        {
            if (aoRequisicao.codigoIdentificador <= 0)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, "Código de identificação do escritório não informado");
            }

            EscritorioServidor loEscritorio = registrarContato(aoRequisicao);
            loEscritorio.empresas = aoRequisicao.listaEmpresas ?? new List<DadosEmpresa>();
            loEscritorio.empresas.RemoveAll(loEmpresa => String.IsNullOrEmpty(loEmpresa.cnpj));
            loEscritorio.empresasRecebidas = true;
            loEscritorio.quantidadeEmpresas = loEscritorio.empresas.Count;
            ioEstado.gravar();

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, Convert.ToString(loEscritorio.empresas.Count) + " empresa(s) carregada(s)");
        }

        /// <summary>
        /// BAIXAR_NOTA: entrega uma nota pendente do escritório: primeiro as ainda não entregues, na ordem
        /// de chegada, depois as entregues há mais tempo. A nota continua pendente até MARCAR_NOTA_BAIXADA;
        /// uma que o escritório não consegue gravar volta para o fim da fila e não trava as outras.
        /// A mensagem leva os elementos de um dadosRequisicaoCliente, que o escritório envolve com essa
        /// raiz para desserializar.
        /// </summary>
        private DadosRetorno baixarNota(DadosRequisicaoServidor aoRequisicao)
        {
            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, false);
            if (loEscritorio == null || !loEscritorio.empresasRecebidas)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA, "Configuração de empresas do escritório não encontrada");
            }

            registrarContato(aoRequisicao);
            NotaGuardada loNota = null;
            foreach (NotaGuardada loItem in loEscritorio.notas)
            {
                if (!loItem.baixada && (loNota == null || loItem.ordemEntrega < loNota.ordemEntrega))
                {
                    loNota = loItem;
                }
            }

            if (loNota == null)
            {
                ioEstado.gravar();
                return Gerenciador.retorno(DadosRetorno.RETORNO_SEM_NOTAS, "Nenhuma nota pendente");
            }

            loNota.ordemEntrega = ioEstado.ilProximaEntrega++;
            ioEstado.gravar();

            DadosRequisicaoServidor loDadosNota = new DadosRequisicaoServidor
            {
                codigoIdentificador = loEscritorio.codigoIdentificador,
                tipo = DadosRequisicaoServidor.INSERIR_NOTA,
                cnpj = loNota.cnpj,
                chaveNota = loNota.chaveNota,
                tipoNota = loNota.tipoNota,
                situacaoNota = loNota.situacaoNota,
                modeloNota = loNota.modeloNota,
                conteudo = loNota.conteudo
            };

            XmlDocument loDocumento = new XmlDocument { XmlResolver = null };
            loDocumento.LoadXml(loDadosNota.toXML());

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, loDocumento.DocumentElement.InnerXml);
        }

        /// <summary>
        /// MARCAR_NOTA_BAIXADA: só a chave vem na requisição; marca a nota pendente com ela entregue por
        /// último (a que BAIXAR_NOTA acabou de entregar).
        /// </summary>
        private DadosRetorno marcarNotaBaixada(DadosRequisicaoServidor aoRequisicao)
        {
            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, false);
            if (loEscritorio == null || !loEscritorio.empresasRecebidas)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA, "Configuração de empresas do escritório não encontrada");
            }

            registrarContato(aoRequisicao);
            NotaGuardada loNota = null;
            foreach (NotaGuardada loItem in loEscritorio.notas)
            {
                if (!loItem.baixada && loItem.chaveNota == aoRequisicao.chaveNota && (loNota == null || loItem.ordemEntrega > loNota.ordemEntrega))
                {
                    loNota = loItem;
                }
            }

            if (loNota == null)
            {
                ioEstado.gravar();

                if (loEscritorio.notas.Exists(loItem => loItem.chaveNota == aoRequisicao.chaveNota))
                {
                    return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, "Nota já estava marcada como baixada");
                }

                return Gerenciador.retorno(DadosRetorno.RETORNO_ERRO, "Nota não encontrada no servidor: " + aoRequisicao.chaveNota);
            }

            loNota.baixada = true;
            loNota.baixadaEm = DateTime.Now;
            ioEstado.gravar();

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, "Nota marcada como baixada");
        }

        private DadosRetorno atualizarKeepAlive(DadosRequisicaoServidor aoRequisicao)
        {
            if (aoRequisicao.codigoIdentificador <= 0)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, "Código de identificação do escritório não informado");
            }

            registrarContato(aoRequisicao);
            ioEstado.gravar();

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, "Keep-alive do escritório atualizado");
        }

        /// <summary>
        /// REMOVER_ESCRITORIO: o escritório saiu (fim das suas threads). As empresas e as notas pendentes
        /// ficam: os clientes já deram essas notas por enviadas.
        /// </summary>
        private DadosRetorno removerEscritorio(DadosRequisicaoServidor aoRequisicao)
        {
            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, false);
            if (loEscritorio != null)
            {
                loEscritorio.ativoServidor = false;
                loEscritorio.ultimoContato = DateTime.Now;
                ioEstado.gravar();
            }

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, "Escritório removido do servidor de notas");
        }

        private EscritorioServidor registrarContato(DadosRequisicaoServidor aoRequisicao)
        {
            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, true);
            if (aoRequisicao.numeroSerie != 0)
            {
                loEscritorio.numeroSerie = aoRequisicao.numeroSerie;
            }

            loEscritorio.ativoServidor = true;
            loEscritorio.ultimoContato = DateTime.Now;

            return loEscritorio;
        }

        #endregion

        #region Requisições do cliente

        /// <summary>
        /// CONSULTAR_EMPRESA: a configuração que o escritório deu à empresa. A mensagem leva o XML da
        /// empresa com a raiz "empresas", que o cliente troca por "empresa" antes de desserializar.
        /// </summary>
        private DadosRetorno consultarEmpresa(DadosRequisicaoServidor aoRequisicao)
        {
            DadosEmpresa loEmpresa;
            DadosRetorno loRetorno = getEmpresaCliente(aoRequisicao, out loEmpresa);
            if (loRetorno != null)
            {
                return loRetorno;
            }

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, Programa.paraXML(loEmpresa, new XmlSerializer(typeof(DadosEmpresa), new XmlRootAttribute("empresas"))));
        }

        /// <summary>
        /// INSERIR_NOTA: guarda a nota para o escritório do cliente; a mesma nota (CNPJ, chave, tipo e
        /// situação) de novo é duplicidade.
        /// </summary>
        private DadosRetorno inserirNota(DadosRequisicaoServidor aoRequisicao)
        {
            DadosEmpresa loEmpresa;
            DadosRetorno loRetorno = getEmpresaCliente(aoRequisicao, out loEmpresa);
            if (loRetorno != null)
            {
                return loRetorno;
            }

            if (!loEmpresa.permiteBaixarNotas)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ERRO, "Empresa não está configurada no escritório para receber notas do cliente");
            }

            if (String.IsNullOrEmpty(aoRequisicao.chaveNota))
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ERRO, "Chave da nota não informada");
            }

            if (!isConteudoValido(aoRequisicao.conteudo))
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ERRO, "Conteúdo da nota inválido (esperado XML compactado com gzip em base64)");
            }

            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, false);
            if (loEscritorio.notas.Exists(loItem => loItem.isMesmaNota(aoRequisicao.cnpj, aoRequisicao.chaveNota, aoRequisicao.tipoNota, aoRequisicao.situacaoNota)))
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_DUPLICIDADE, "Nota já enviada: " + aoRequisicao.chaveNota);
            }

            loEscritorio.notas.Add(new NotaGuardada
            {
                sequencia = ioEstado.ilProximaSequencia++,
                cnpj = aoRequisicao.cnpj,
                chaveNota = aoRequisicao.chaveNota,
                tipoNota = aoRequisicao.tipoNota,
                situacaoNota = aoRequisicao.situacaoNota,
                modeloNota = aoRequisicao.modeloNota,
                conteudo = aoRequisicao.conteudo,
                recebidaEm = DateTime.Now
            });
            ioEstado.gravar();

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, "Nota recebida");
        }

        /// <summary>
        /// CONSULTAR_NOTA: se a nota (CNPJ e chave) está guardada no servidor, pendente ou já baixada.
        /// </summary>
        private DadosRetorno consultarNota(DadosRequisicaoServidor aoRequisicao)
        {
            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, false);
            if (loEscritorio == null)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, "Escritório não encontrado para o código de identificação " + aoRequisicao.codigoIdentificador);
            }

            NotaGuardada loNota = loEscritorio.notas.FindLast(loItem => loItem.cnpj == aoRequisicao.cnpj && loItem.chaveNota == aoRequisicao.chaveNota);
            if (loNota == null)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ERRO, "Nota não encontrada no servidor: " + aoRequisicao.chaveNota);
            }

            if (loNota.baixada)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, "Nota baixada pelo escritório em " + loNota.baixadaEm.ToString("dd/MM/yyyy HH:mm:ss"));
            }

            return Gerenciador.retorno(DadosRetorno.RETORNO_SUCESSO, "Nota recebida, aguardando o escritório");
        }

        /// <summary>
        /// Confere o escritório e a empresa do cliente; devolve null com a empresa encontrada, ou o erro.
        /// </summary>
        private DadosRetorno getEmpresaCliente(DadosRequisicaoServidor aoRequisicao, out DadosEmpresa aoEmpresa)
        {
            aoEmpresa = null;
            EscritorioServidor loEscritorio = ioEstado.getEscritorio(aoRequisicao.codigoIdentificador, false);
            if (loEscritorio == null)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_ESCRITORIO_INEXISTENTE, "Escritório não encontrado para o código de identificação " + aoRequisicao.codigoIdentificador);
            }

            if (!loEscritorio.empresasRecebidas)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA, "O escritório ainda não enviou a configuração das empresas");
            }

            aoEmpresa = loEscritorio.getEmpresa(aoRequisicao.cnpj);
            if (aoEmpresa == null)
            {
                return Gerenciador.retorno(DadosRetorno.RETORNO_CONFIGURACAO_NAO_ENCONTRADA, "Empresa " + aoRequisicao.cnpj + " não configurada no escritório");
            }

            return null;
        }

        /// <summary>
        /// O conteúdo precisa ser base64 de um gzip (como CriptografiaAES.compactarBytes produz).
        /// </summary>
        private static bool isConteudoValido(string asConteudo)
        {
            if (String.IsNullOrEmpty(asConteudo))
            {
                return false;
            }

            try
            {
                byte[] laBytes = Convert.FromBase64String(asConteudo);
                using (GZipStream loGzip = new GZipStream(new MemoryStream(laBytes), CompressionMode.Decompress))
                {
                    loGzip.CopyTo(Stream.Null);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
