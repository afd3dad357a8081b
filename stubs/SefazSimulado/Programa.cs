// Stand-in para os web services da SEFAZ (NFeDistribuicaoDFe, CTeDistribuicaoDFe e
// NFeRecepcaoEvento4), para execuções locais e testes. Não é código do fabricante nem da SEFAZ.
// Servidor SOAP 1.2 em http://127.0.0.1:<porta>/ que atende, pelo nome do arquivo no fim do
// caminho, tanto os endereços de produção quanto os de homologação.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace SefazSimulado
{
    /// <summary>
    /// Erro de requisição que vira um SOAP Fault (HTTP 500), como faria o servidor real.
    /// </summary>
    public class FalhaSoap : Exception
    {
        public FalhaSoap(string asMensagem) : base(asMensagem) { }
    }

    public static class Programa
    {
        public const string VERSAO_APLICACAO = "SefazSimulado_1.0";
        const string NS_SOAP12 = "http://www.w3.org/2003/05/soap-envelope";

        public static int Main(string[] asArgumentos)
        {
            int liPorta = 8480;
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
            }

            if (lsPastaDados == null || !Directory.Exists(lsPastaDados))
            {
                Console.Error.WriteLine("Uso: mono SefazSimulado.exe --dados PASTA [--porta 8480]");
                return 1;
            }

            BaseDocumentos loBase = new BaseDocumentos(Path.GetFullPath(lsPastaDados));
            ServicoDistribuicao loDistribuicaoNFe = ServicoDistribuicao.criarNFe(loBase);
            ServicoDistribuicao loDistribuicaoCTe = ServicoDistribuicao.criarCTe(loBase);
            ServicoRecepcaoEvento loRecepcaoEvento = new ServicoRecepcaoEvento(loBase);

            HttpListener loOuvinte = new HttpListener();
            // Only plain HTTP on the loopback address is served, and no client certificate is
            // asked for, whereas the SEFAZ endpoints require HTTPS with mutual TLS using the
            // caller's ICP-Brasil certificate.
            loOuvinte.Prefixes.Add("http://127.0.0.1:" + liPorta + "/");
            loOuvinte.Start();
            Console.CancelKeyPress += (o, e) => loOuvinte.Stop();
            Console.WriteLine("SefazSimulado ouvindo em http://127.0.0.1:" + liPorta + "/ com os dados de " + loBase.pasta);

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

                atenderRequisicao(loContexto, loDistribuicaoNFe, loDistribuicaoCTe, loRecepcaoEvento);
            }

            return 0;
        }

        /// <summary>
        /// Atende uma requisição por vez (os eventos gravados em disco não precisam de trava).
        /// </summary>
        private static void atenderRequisicao(HttpListenerContext aoContexto, ServicoDistribuicao aoDistribuicaoNFe,
                                              ServicoDistribuicao aoDistribuicaoCTe, ServicoRecepcaoEvento aoRecepcaoEvento)
        {
            string lsCaminho = aoContexto.Request.Url.AbsolutePath;
            string lsArquivo = lsCaminho.Substring(lsCaminho.LastIndexOf('/') + 1).ToLowerInvariant();
            int liStatus = 200;
            string lsCorpo;

            try
            {
                // Any method other than POST gets a 405 fault here, including a GET with ?wsdl,
                // which on the SEFAZ .asmx endpoints returns the service WSDL.
                if (aoContexto.Request.HttpMethod != "POST")
                {
                    liStatus = 405;
                    throw new FalhaSoap("Use POST com um envelope SOAP 1.2");
                }

                XmlDocument loRequisicao = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };

                try
                {
                    loRequisicao.Load(aoContexto.Request.InputStream);
                }
                catch (XmlException e)
                {
                    throw new FalhaSoap("XML mal formado: " + e.Message);
                }

                switch (lsArquivo)
                {
                    case "nfedistribuicaodfe.asmx":
                        lsCorpo = aoDistribuicaoNFe.processar(loRequisicao);
                        break;
                    case "ctedistribuicaodfe.asmx":
                        lsCorpo = aoDistribuicaoCTe.processar(loRequisicao);
                        break;
                    case "nferecepcaoevento4.asmx":
                        lsCorpo = aoRecepcaoEvento.processar(loRequisicao);
                        break;
                    default:
                        liStatus = 404;
                        throw new FalhaSoap("Serviço desconhecido: " + lsCaminho);
                }
            }
            catch (FalhaSoap e)
            {
                liStatus = liStatus == 200 ? 500 : liStatus;
                lsCorpo = montaFalha(e.Message);
                Console.WriteLine(lsCaminho + " -> falha SOAP: " + e.Message);
            }
            catch (Exception e)
            {
                liStatus = 500;
                lsCorpo = montaFalha("Erro interno: " + e.Message);
                Console.WriteLine(lsCaminho + " -> erro interno: " + e);
            }

            byte[] lbyResposta = new UTF8Encoding(false).GetBytes(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"" + NS_SOAP12 + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                "xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + lsCorpo + "</soap:Body></soap:Envelope>");

            try
            {
                aoContexto.Response.StatusCode = liStatus;
                aoContexto.Response.ContentType = "application/soap+xml; charset=utf-8";
                aoContexto.Response.ContentLength64 = lbyResposta.Length;
                aoContexto.Response.OutputStream.Write(lbyResposta, 0, lbyResposta.Length);
                aoContexto.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(lsCaminho + " -> não respondeu: " + e.Message);
            }
        }

        private static string montaFalha(string asMensagem)
        {
            return "<soap:Fault><soap:Code><soap:Value>soap:Sender</soap:Value></soap:Code>" +
                   "<soap:Reason><soap:Text xml:lang=\"pt-BR\">" + System.Security.SecurityElement.Escape(asMensagem) + "</soap:Text></soap:Reason></soap:Fault>";
        }

        /// <summary>
        /// Cria o escritor do corpo da resposta: sem declaração e sem espaços entre os elementos
        /// (o programa percorre loteDistDFeInt convertendo cada filho em XmlElement).
        /// </summary>
        public static XmlWriter criaEscritor(StringBuilder asbDestino)
        {
            return XmlWriter.Create(asbDestino, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment });
        }

        public static string dataHoraAtual()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
        }

        /// <summary>
        /// Primeiro elemento com o nome e o namespace dados, em qualquer nível abaixo de aoNo.
        /// </summary>
        public static XmlElement localiza(XmlNode aoNo, string asNome, string asNamespace)
        {
            XmlNodeList loLista = aoNo is XmlDocument loDoc ? loDoc.GetElementsByTagName(asNome, asNamespace)
                                                            : ((XmlElement)aoNo).GetElementsByTagName(asNome, asNamespace);
            return loLista.Count > 0 ? (XmlElement)loLista[0] : null;
        }

        /// <summary>
        /// Texto do filho direto com o nome dado (no namespace do pai), ou null.
        /// </summary>
        public static string texto(XmlElement aoPai, string asNome)
        {
            if (aoPai == null)
            {
                return null;
            }

            foreach (XmlNode loFilho in aoPai.ChildNodes)
            {
                if (loFilho is XmlElement && loFilho.LocalName == asNome && loFilho.NamespaceURI == aoPai.NamespaceURI)
                {
                    return loFilho.InnerText.Trim();
                }
            }

            return null;
        }
    }
}
