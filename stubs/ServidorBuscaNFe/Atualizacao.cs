// Stand-in para o servidor de atualização do fabricante (o SGD), para execuções locais e testes.
// PASTA/atualizacao/linkAtualizacao.txt publica as versões, uma por linha: tipo;sistemaVersao;versao;resposta
// (por exemplo 3;0;7.12;7.12|https://127.0.0.1:8481/atualizacao/BuscaNFeSetup_7.12.exe).
//   GET .../linkAtualizacao.jsp?tipo=&sistemaVersao=&versao= -> a resposta da linha desses parâmetros (vazia se não há)
//   GET .../atualizacao/<arquivo>                            -> o arquivo PASTA/atualizacao/<arquivo> (o instalador)
// O gerenciador responde aos pedidos do cliente (tipos 1, 13 e 14) com -9, versão não suportada, e a versão
// quando há uma versão do cliente (tipo 3) publicada mais nova que a do pedido.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

namespace ServidorBuscaNFe
{
    public class Atualizacao
    {
        public const string CAMINHO_LINK = "/linkAtualizacao.jsp";
        public const string CAMINHO_ARQUIVOS = "/atualizacao/";

        private string isPasta;

        public Atualizacao(string asPastaDados)
        {
            isPasta = Path.Combine(asPastaDados, "atualizacao");
        }

        private string[][] getPublicadas()
        {
            string lsArquivo = Path.Combine(isPasta, "linkAtualizacao.txt");
            if (!File.Exists(lsArquivo))
            {
                return new string[0][];
            }

            return File.ReadAllLines(lsArquivo).Select(l => l.Trim().Split(new[] { ';' }, 4)).Where(c => c.Length == 4).ToArray();
        }

        /// <summary>
        /// -9 com a versão do cliente publicada mais nova que a do pedido; null para os outros pedidos.
        /// </summary>
        public DadosRetorno verificarVersao(DadosRequisicaoGerenciador aoRequisicao)
        {
            Version loVersaoPedido, loVersao;
            string lsVersaoNova = null;

            if (!new[] { DadosRequisicaoGerenciador.CLIENTE_IDENTIFICAR_SERVIDOR, DadosRequisicaoGerenciador.VERIFICAR_LIBERACAO_CLIENTE,
                         DadosRequisicaoGerenciador.VERIFICAR_BOXE_CLIENTE }.Contains(aoRequisicao.tipo)
                || !Version.TryParse(aoRequisicao.versao ?? "", out loVersaoPedido))
            {
                return null;
            }

            foreach (string[] laCampos in getPublicadas().Where(c => c[0] == "3"))
            {
                string lsVersao = laCampos[3].Split('|')[0];
                if (Version.TryParse(lsVersao, out loVersao) && loVersao > loVersaoPedido && (lsVersaoNova == null || loVersao > Version.Parse(lsVersaoNova)))
                {
                    lsVersaoNova = lsVersao;
                }
            }

            return lsVersaoNova == null ? null : Gerenciador.retorno(DadosRetorno.RETORNO_VERSAO_NAO_SUPORTADA, lsVersaoNova);
        }

        /// <summary>
        /// Atende os GET do link de atualização e dos arquivos; false se o caminho não é deles.
        /// </summary>
        public bool atender(HttpListenerContext aoContexto, string asCaminho)
        {
            byte[] laResposta = new byte[0];
            string lsArquivo;

            if (asCaminho.EndsWith(CAMINHO_LINK, StringComparison.OrdinalIgnoreCase))
            {
                var loParametros = aoContexto.Request.QueryString;
                string[] laLinha = getPublicadas().FirstOrDefault(c => c[0] == (loParametros["tipo"] ?? "") && c[1] == (loParametros["sistemaVersao"] ?? "") && c[2] == (loParametros["versao"] ?? ""));
                laResposta = Encoding.UTF8.GetBytes(laLinha == null ? "" : laLinha[3]);
            }
            else if (asCaminho.StartsWith(CAMINHO_ARQUIVOS, StringComparison.OrdinalIgnoreCase))
            {
                lsArquivo = Path.Combine(isPasta, Path.GetFileName(asCaminho));
                if (File.Exists(lsArquivo))
                {
                    laResposta = File.ReadAllBytes(lsArquivo);
                }
                else
                {
                    aoContexto.Response.StatusCode = 404;
                }
            }
            else
            {
                return false;
            }

            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " GET " + aoContexto.Request.Url.PathAndQuery + " -> " + aoContexto.Response.StatusCode + ", " + laResposta.Length + " bytes");
            aoContexto.Response.ContentLength64 = laResposta.Length;
            aoContexto.Response.OutputStream.Write(laResposta, 0, laResposta.Length);
            aoContexto.Response.Close();

            return true;
        }
    }
}
