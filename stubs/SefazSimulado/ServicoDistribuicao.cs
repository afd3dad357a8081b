// Stand-in para os web services da SEFAZ, para execuções locais e testes: NFeDistribuicaoDFe
// (nfeDistDFeInteresse) e CTeDistribuicaoDFe (cteDistDFeInteresse). Entrega, por NSU, os
// documentos da pasta do interessado, até 50 por resposta, compactados (gzip) em base64.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace SefazSimulado
{
    public class ServicoDistribuicao
    {
        const int MAXIMO_DOCUMENTOS_LOTE = 50;

        string isModelo;            // "NFe" ou "CTe"
        string isMetodo;            // nfeDistDFeInteresse ou cteDistDFeInteresse
        string isNamespaceWsdl;
        string isNamespaceDados;
        string isVersaoPadrao;
        BaseDocumentos ioBase;

        private ServicoDistribuicao(BaseDocumentos aoBase, string asModelo, string asMetodo, string asNamespaceWsdl,
                                    string asNamespaceDados, string asVersaoPadrao)
        {
            ioBase = aoBase;
            isModelo = asModelo;
            isMetodo = asMetodo;
            isNamespaceWsdl = asNamespaceWsdl;
            isNamespaceDados = asNamespaceDados;
            isVersaoPadrao = asVersaoPadrao;
        }

        public static ServicoDistribuicao criarNFe(BaseDocumentos aoBase)
        {
            return new ServicoDistribuicao(aoBase, "NFe", "nfeDistDFeInteresse", "http://www.portalfiscal.inf.br/nfe/wsdl/NFeDistribuicaoDFe",
                                           "http://www.portalfiscal.inf.br/nfe", "1.01");
        }

        public static ServicoDistribuicao criarCTe(BaseDocumentos aoBase)
        {
            return new ServicoDistribuicao(aoBase, "CTe", "cteDistDFeInteresse", "http://www.portalfiscal.inf.br/cte/wsdl/CTeDistribuicaoDFe",
                                           "http://www.portalfiscal.inf.br/cte", "1.00");
        }

        /// <summary>
        /// Trata o distDFeInt do corpo SOAP e devolve o conteúdo do soap:Body da resposta.
        /// </summary>
        public string processar(XmlDocument aoRequisicao)
        {
            // distDFeInt is found at any depth of the request, so a body outside the
            // soap:Envelope/nfeDadosMsg structure is still served, and no XSD validation is done:
            // only tpAmb, CNPJ/CPF and the query element are checked, unlike the SEFAZ service,
            // which validates the whole message against the schema.
            XmlElement loPedido = Programa.localiza(aoRequisicao, "distDFeInt", isNamespaceDados);
            if (loPedido == null)
            {
                throw new FalhaSoap("distDFeInt (" + isNamespaceDados + ") não encontrado no corpo da requisição");
            }

            string lsVersao = loPedido.GetAttribute("versao") != "" ? loPedido.GetAttribute("versao") : isVersaoPadrao;
            string lsTipoAmbiente = Programa.texto(loPedido, "tpAmb");
            string lsInscricao = Programa.texto(loPedido, "CNPJ") ?? Programa.texto(loPedido, "CPF") ?? "";
            XmlElement loDistNSU = Programa.localiza(loPedido, "distNSU", isNamespaceDados);
            XmlElement loConsNSU = Programa.localiza(loPedido, "consNSU", isNamespaceDados);
            XmlElement loConsChave = Programa.localiza(loPedido, "consCh" + isModelo, isNamespaceDados);

            int liCStat;
            string lsMotivo;
            long ldUltNSU = 0;
            long ldMaxNSU = 0;
            List<Documento> llLote = new List<Documento>();

            // No usage limit is applied here: repeated queries are always answered, whereas the
            // SEFAZ service rejects excessive querying with cStat 656 (consumo indevido).
            if ((lsTipoAmbiente != "1" && lsTipoAmbiente != "2") || !Regex.IsMatch(lsInscricao, @"^(\d{11}|\d{14})$"))
            {
                liCStat = 215;
                lsMotivo = "Rejeição: Falha no schema XML";
            }
            else if (ioBase.isRejeitado(lsInscricao, out liCStat, out lsMotivo))
            {
                // cStat e xMotivo vêm de rejeitados.txt
            }
            else
            {
                List<Documento> llDocumentos = ioBase.documentos(lsInscricao, isModelo);
                ldMaxNSU = llDocumentos.Count > 0 ? llDocumentos[llDocumentos.Count - 1].NSU : 0;
                ldUltNSU = ldMaxNSU;
                liCStat = 0;
                lsMotivo = null;

                if (loDistNSU != null && long.TryParse(Programa.texto(loDistNSU, "ultNSU"), out long ldPedidoNSU))
                {
                    if (ldPedidoNSU > ldMaxNSU)
                    {
                        liCStat = 589;
                        lsMotivo = "Rejeição: Número do NSU informado superior ao maior NSU da base de dados do Ambiente Nacional";
                    }
                    else
                    {
                        llLote = llDocumentos.FindAll(d => d.NSU > ldPedidoNSU);
                        if (llLote.Count > MAXIMO_DOCUMENTOS_LOTE)
                        {
                            llLote.RemoveRange(MAXIMO_DOCUMENTOS_LOTE, llLote.Count - MAXIMO_DOCUMENTOS_LOTE);
                        }
                        if (llLote.Count > 0)
                        {
                            ldUltNSU = llLote[llLote.Count - 1].NSU;
                        }
                    }
                }
                else if (loConsNSU != null && long.TryParse(Programa.texto(loConsNSU, "NSU"), out ldPedidoNSU))
                {
                    llLote = llDocumentos.FindAll(d => d.NSU == ldPedidoNSU);
                }
                else if (loConsChave != null && Programa.texto(loConsChave, "ch" + isModelo) != null)
                {
                    string lsChave = Programa.texto(loConsChave, "ch" + isModelo);
                    llLote = llDocumentos.FindAll(d => d.chave == lsChave && (d.raiz == "nfeProc" || d.raiz == "cteProc"));
                }
                else
                {
                    liCStat = 215;
                    lsMotivo = "Rejeição: Falha no schema XML";
                }

                if (liCStat == 0)
                {
                    liCStat = llLote.Count > 0 ? 138 : 137;
                    lsMotivo = llLote.Count > 0 ? "Documento(s) localizado(s)" : "Nenhum documento localizado";
                }
            }

            Console.WriteLine(isMetodo + " " + lsInscricao + " -> " + liCStat + " (" + llLote.Count + " documento(s), ultNSU " + ldUltNSU + ", maxNSU " + ldMaxNSU + ")");

            StringBuilder lsbCorpo = new StringBuilder();
            using (XmlWriter loEscritor = Programa.criaEscritor(lsbCorpo))
            {
                loEscritor.WriteStartElement(isMetodo + "Response", isNamespaceWsdl);
                loEscritor.WriteStartElement(isMetodo + "Result", isNamespaceWsdl);
                loEscritor.WriteStartElement("retDistDFeInt", isNamespaceDados);
                loEscritor.WriteAttributeString("versao", lsVersao);
                loEscritor.WriteElementString("tpAmb", isNamespaceDados, lsTipoAmbiente == "2" ? "2" : "1");
                loEscritor.WriteElementString("verAplic", isNamespaceDados, Programa.VERSAO_APLICACAO);
                loEscritor.WriteElementString("cStat", isNamespaceDados, Convert.ToString(liCStat));
                loEscritor.WriteElementString("xMotivo", isNamespaceDados, lsMotivo);
                loEscritor.WriteElementString("dhResp", isNamespaceDados, Programa.dataHoraAtual());
                loEscritor.WriteElementString("ultNSU", isNamespaceDados, Convert.ToString(ldUltNSU).PadLeft(15, '0'));
                loEscritor.WriteElementString("maxNSU", isNamespaceDados, Convert.ToString(ldMaxNSU).PadLeft(15, '0'));

                if (llLote.Count > 0)
                {
                    loEscritor.WriteStartElement("loteDistDFeInt", isNamespaceDados);
                    foreach (Documento loDocumento in llLote)
                    {
                        loEscritor.WriteStartElement("docZip", isNamespaceDados);
                        loEscritor.WriteAttributeString("NSU", Convert.ToString(loDocumento.NSU).PadLeft(15, '0'));
                        loEscritor.WriteAttributeString("schema", loDocumento.esquema);
                        loEscritor.WriteString(compactaBase64(loDocumento.caminho));
                        loEscritor.WriteEndElement();
                    }
                    loEscritor.WriteEndElement();
                }

                loEscritor.WriteEndElement();
                loEscritor.WriteEndElement();
                loEscritor.WriteEndElement();
            }

            return lsbCorpo.ToString();
        }

        /// <summary>
        /// Conteúdo do arquivo, como está em disco, compactado com gzip e codificado em base64.
        /// </summary>
        private static string compactaBase64(string asArquivo)
        {
            byte[] lbyConteudo = File.ReadAllBytes(asArquivo);

            using (MemoryStream loSaida = new MemoryStream())
            {
                using (GZipStream loCompactador = new GZipStream(loSaida, CompressionMode.Compress))
                {
                    loCompactador.Write(lbyConteudo, 0, lbyConteudo.Length);
                }

                return Convert.ToBase64String(loSaida.ToArray());
            }
        }
    }
}
