// Stand-in para os servidores do fabricante do Busca NF-e (gerenciador de conexões e servidor de
// notas), para execuções locais e testes. Não é código do fabricante.
// Um só processo HTTPS em https://127.0.0.1:<porta>/ atende os papéis pelo fim do caminho:
//   .../buscanfe-manager/request  -> gerenciador (url_gerenciador_busca_nfe do INI do programa)
//   .../buscanfe-server/request   -> servidor de notas (o gerenciador o indica como 127.0.0.1:<porta>)
//   GET .../linkAtualizacao.jsp e .../atualizacao/<arquivo> -> servidor de atualização (Atualizacao.cs)
// O programa sempre usa https://: o certificado do HttpListener do Mono para a porta é feito por
// preparar-certificado.sh, que também o põe entre os confiáveis do Mono.
// Uso: mono ServidorBuscaNFe.exe --dados PASTA [--porta 8481]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

namespace ServidorBuscaNFe
{
    public static class Programa
    {
        public const int PORTA_PADRAO = 8481;
        public const string CAMINHO_GERENCIADOR = "/buscanfe-manager/request";
        public const string CAMINHO_SERVIDOR_NOTAS = "/buscanfe-server/request";

        public static int Main(string[] asArgumentos)
        {
            int liPorta = PORTA_PADRAO;
            string lsPastaDados = null;

            for (int i = 0; i < asArgumentos.Length; i++)
            {
                if (asArgumentos[i] == "--porta" && i + 1 < asArgumentos.Length)
                {
                    liPorta = Convert.ToInt32(asArgumentos[++i]);
                }
                else if (asArgumentos[i] == "--dados" && i + 1 < asArgumentos.Length)
                {
                    lsPastaDados = asArgumentos[++i];
                }
                else
                {
                    lsPastaDados = null;
                    break;
                }
            }

            if (lsPastaDados == null)
            {
                Console.Error.WriteLine("Uso: mono ServidorBuscaNFe.exe --dados PASTA [--porta " + PORTA_PADRAO + "]");
                return 1;
            }

            lsPastaDados = Path.GetFullPath(lsPastaDados);
            Directory.CreateDirectory(lsPastaDados);

            string lsCertificado = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                ".mono", "httplistener", liPorta + ".cer");
            if (!File.Exists(lsCertificado))
            {
                Console.Error.WriteLine("Certificado do HttpListener não encontrado: " + lsCertificado);
                Console.Error.WriteLine("Rode antes: preparar-certificado.sh " + liPorta);
                return 1;
            }

            EstadoServidor loEstado = EstadoServidor.carregar(lsPastaDados);
            Gerenciador loGerenciador = new Gerenciador(loEstado, "127.0.0.1:" + liPorta, liPorta);
            ServidorNotas loServidorNotas = new ServidorNotas(loEstado);
            Atualizacao loAtualizacao = new Atualizacao(lsPastaDados);

            HttpListener loOuvinte = new HttpListener();
            loOuvinte.Prefixes.Add("https://127.0.0.1:" + liPorta + "/");
            loOuvinte.Start();
            Console.CancelKeyPress += (o, e) => loOuvinte.Stop();
            Console.WriteLine("ServidorBuscaNFe ouvindo em https://127.0.0.1:" + liPorta + "/ (" +
                              CAMINHO_GERENCIADOR + ", " + CAMINHO_SERVIDOR_NOTAS + ") com os dados de " + lsPastaDados);

            while (loOuvinte.IsListening)
            {
                HttpListenerContext loContexto;

                try
                {
                    loContexto = loOuvinte.GetContext();
                }
                catch (Exception)
                {
                    break;
                }

                atenderRequisicao(loContexto, loGerenciador, loServidorNotas, loAtualizacao);
            }

            return 0;
        }

        /// <summary>
        /// Atende uma requisição por vez: o estado não precisa de trava.
        /// Toda resposta tratada vai com HTTP 200 e um dadosRetorno (o programa trata qualquer outro
        /// status como erro de comunicação); só o que não é requisição do programa recebe 4xx.
        /// </summary>
        private static void atenderRequisicao(HttpListenerContext aoContexto, Gerenciador aoGerenciador, ServidorNotas aoServidorNotas, Atualizacao aoAtualizacao)
        {
            string lsCaminho = aoContexto.Request.Url.AbsolutePath.TrimEnd('/');
            int liStatus = 200;
            string lsResumo;
            DadosRetorno loRetorno;

            try
            {
                if (aoContexto.Request.HttpMethod == "GET" && aoAtualizacao.atender(aoContexto, lsCaminho))
                {
                    return;
                }

                string lsCorpo;
                using (StreamReader loLeitor = new StreamReader(aoContexto.Request.InputStream, new UTF8Encoding(false)))
                {
                    lsCorpo = loLeitor.ReadToEnd().Trim();
                }

                if (aoContexto.Request.HttpMethod != "POST")
                {
                    liStatus = 405;
                    loRetorno = Gerenciador.retorno(DadosRetorno.RETORNO_ERRO_REQUISICAO, "Use POST com o XML da requisição");
                    lsResumo = "método " + aoContexto.Request.HttpMethod;
                }
                else if (lsCaminho.EndsWith(CAMINHO_GERENCIADOR, StringComparison.OrdinalIgnoreCase))
                {
                    DadosRequisicaoGerenciador loRequisicao = DadosXML.fromXML<DadosRequisicaoGerenciador>(lsCorpo);
                    loRetorno = aoAtualizacao.verificarVersao(loRequisicao) ?? aoGerenciador.processar(loRequisicao);
                    lsResumo = "gerenciador tipo " + loRequisicao.tipo + " código " + loRequisicao.codigoIdentificador;
                }
                else if (lsCaminho.EndsWith(CAMINHO_SERVIDOR_NOTAS, StringComparison.OrdinalIgnoreCase))
                {
                    DadosRequisicaoServidor loRequisicao = DadosXML.fromXML<DadosRequisicaoServidor>(lsCorpo);
                    loRetorno = aoServidorNotas.processar(loRequisicao);
                    lsResumo = "servidor de notas tipo " + loRequisicao.tipo + " código " + loRequisicao.codigoIdentificador;
                }
                else
                {
                    liStatus = 404;
                    loRetorno = Gerenciador.retorno(DadosRetorno.RETORNO_ERRO_REQUISICAO, "Caminho desconhecido: " + lsCaminho);
                    lsResumo = "caminho desconhecido";
                }
            }
            catch (InvalidOperationException e)
            {
                // XmlSerializer: corpo que não é o XML da requisição
                liStatus = 400;
                loRetorno = Gerenciador.retorno(DadosRetorno.RETORNO_ERRO_REQUISICAO, "Requisição inválida: " + (e.InnerException ?? e).Message);
                lsResumo = "requisição inválida";
            }
            catch (Exception e)
            {
                liStatus = 500;
                loRetorno = Gerenciador.retorno(DadosRetorno.RETORNO_ERRO, "Erro interno: " + e.Message);
                lsResumo = "erro interno: " + e;
            }

            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + lsCaminho + " " + lsResumo + " -> " + loRetorno.codigo +
                              (loRetorno.mensagem != null && loRetorno.mensagem.Length <= 120 ? " " + loRetorno.mensagem : ""));

            try
            {
                byte[] laResposta = new UTF8Encoding(false).GetBytes(paraXML(loRetorno, new XmlSerializer(typeof(DadosRetorno))));
                aoContexto.Response.StatusCode = liStatus;
                aoContexto.Response.ContentType = "application/xml; charset=utf-8";
                aoContexto.Response.ContentLength64 = laResposta.Length;
                aoContexto.Response.OutputStream.Write(laResposta, 0, laResposta.Length);
                aoContexto.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(lsCaminho + " -> não respondeu: " + e.Message);
            }
        }

        /// <summary>
        /// O XML na forma que o programa lê: sem declarações de namespace nem declaração XML (o dadosRetorno com o
        /// código como primeiro atributo: ControleTelaBusca.getCodigoDadosRetorno lê o código no primeiro atributo).
        /// </summary>
        internal static string paraXML(object aoObjeto, XmlSerializer aoSerializador)
        {
            XmlSerializerNamespaces loNamespaces = new XmlSerializerNamespaces();
            loNamespaces.Add("", "");
            StringBuilder lsbXML = new StringBuilder();
            using (XmlWriter loEscritor = XmlWriter.Create(lsbXML, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                aoSerializador.Serialize(loEscritor, aoObjeto, loNamespaces);
            }

            return lsbXML.ToString();
        }
    }
}
