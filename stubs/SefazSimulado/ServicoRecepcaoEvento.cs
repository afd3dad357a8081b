// Stand-in para os web services da SEFAZ, para execuções locais e testes: NFeRecepcaoEvento4
// (nfeRecepcaoEvento), só para os eventos de manifestação do destinatário. Confere cada evento
// (assinatura XMLDSig contra o certificado embutido, chave, tipo, existência da NF-e, duplicidade)
// e grava os aceitos como procEventoNFe em PASTA/eventos/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace SefazSimulado
{
    public class ServicoRecepcaoEvento
    {
        const string NS_WSDL = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4";
        const string NS_NFE = "http://www.portalfiscal.inf.br/nfe";
        const string ORGAO_AMBIENTE_NACIONAL = "91";

        static readonly Dictionary<string, string> ilDescricaoEvento = new Dictionary<string, string>
        {
            { "210200", "Confirmação da Operação" },
            { "210210", "Ciência da Operação" },
            { "210220", "Desconhecimento da Operação" },
            { "210240", "Operação não Realizada" }
        };

        BaseDocumentos ioBase;

        public ServicoRecepcaoEvento(BaseDocumentos aoBase)
        {
            ioBase = aoBase;
        }

        /// <summary>
        /// Trata o envEvento do corpo SOAP e devolve o conteúdo do soap:Body da resposta (nfeResultMsg).
        /// </summary>
        public string processar(XmlDocument aoRequisicao)
        {
            XmlElement loEnvio = Programa.localiza(aoRequisicao, "envEvento", NS_NFE);
            if (loEnvio == null)
            {
                throw new FalhaSoap("envEvento (" + NS_NFE + ") não encontrado no corpo da requisição");
            }

            // A assinatura é conferida num documento só do lote, fora do envelope SOAP, como foi assinada
            // (a canonicalização inclusiva levaria junto os namespaces do envelope).
            XmlDocument loLote = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            loLote.AppendChild(loLote.ImportNode(loEnvio, true));

            List<XmlElement> llEventos = new List<XmlElement>();
            foreach (XmlNode loNo in loLote.DocumentElement.ChildNodes)
            {
                if (loNo is XmlElement && loNo.LocalName == "evento" && loNo.NamespaceURI == NS_NFE)
                {
                    llEventos.Add((XmlElement)loNo);
                }
            }

            string lsTipoAmbiente = llEventos.Count > 0 ? Programa.texto(Programa.localiza(llEventos[0], "infEvento", NS_NFE), "tpAmb") : null;

            StringBuilder lsbCorpo = new StringBuilder();
            using (XmlWriter loEscritor = Programa.criaEscritor(lsbCorpo))
            {
                loEscritor.WriteStartElement("nfeResultMsg", NS_WSDL);
                loEscritor.WriteStartElement("retEnvEvento", NS_NFE);
                loEscritor.WriteAttributeString("versao", "1.00");
                loEscritor.WriteElementString("idLote", NS_NFE, Programa.texto(loLote.DocumentElement, "idLote") ?? "0");
                loEscritor.WriteElementString("tpAmb", NS_NFE, lsTipoAmbiente == "2" ? "2" : "1");
                loEscritor.WriteElementString("verAplic", NS_NFE, Programa.VERSAO_APLICACAO);
                loEscritor.WriteElementString("cOrgao", NS_NFE, ORGAO_AMBIENTE_NACIONAL);

                if (llEventos.Count == 0)
                {
                    loEscritor.WriteElementString("cStat", NS_NFE, "215");
                    loEscritor.WriteElementString("xMotivo", NS_NFE, "Rejeição: Falha no schema XML");
                }
                else
                {
                    loEscritor.WriteElementString("cStat", NS_NFE, "128");
                    loEscritor.WriteElementString("xMotivo", NS_NFE, "Lote de evento processado");

                    foreach (XmlElement loEvento in llEventos)
                    {
                        processaEvento(loLote, loEvento, loEscritor);
                    }
                }

                loEscritor.WriteEndElement();
                loEscritor.WriteEndElement();
            }

            return lsbCorpo.ToString();
        }

        private void processaEvento(XmlDocument aoLote, XmlElement aoEvento, XmlWriter aoEscritor)
        {
            XmlElement loInformacoes = Programa.localiza(aoEvento, "infEvento", NS_NFE);
            string lsChave = Programa.texto(loInformacoes, "chNFe") ?? "";
            string lsTipoEvento = Programa.texto(loInformacoes, "tpEvento") ?? "";
            string lsSequencia = Programa.texto(loInformacoes, "nSeqEvento") ?? "1";
            string lsArquivoEvento = Path.Combine(ioBase.pastaEventos, lsChave + "_" + lsTipoEvento + ".xml");
            string lsProtocolo = null;
            int liCStat;
            string lsMotivo;

            // Only the key, sequence format and signature are checked before the type. detEvento
            // is never read, so an Operação não Realizada (210240) without xJust is accepted here,
            // while the SEFAZ schema requires that justification.
            if (loInformacoes == null || !Regex.IsMatch(lsChave, @"^\d{44}$") || !Regex.IsMatch(lsSequencia, @"^\d{1,2}$"))
            {
                liCStat = 215;
                lsMotivo = "Rejeição: Falha no schema XML";
            }
            else if (!conferirAssinatura(aoLote, aoEvento, loInformacoes.GetAttribute("Id"), out liCStat, out lsMotivo))
            {
                // cStat e xMotivo vêm da conferência da assinatura
            }
            else if (!ilDescricaoEvento.ContainsKey(lsTipoEvento))
            {
                liCStat = 491;
                lsMotivo = "Rejeição: O tpEvento informado inválido";
            }
            else if (!ioBase.isChaveConhecida(lsChave))
            {
                liCStat = 217;
                lsMotivo = "Rejeição: NF-e não consta na base de dados da SEFAZ";
            }
            else if (File.Exists(lsArquivoEvento))
            {
                liCStat = 573;
                lsMotivo = "Rejeição: Duplicidade de evento";
            }
            else
            {
                liCStat = 135;
                lsMotivo = "Evento registrado e vinculado a NF-e";
                Directory.CreateDirectory(ioBase.pastaEventos);
                lsProtocolo = ORGAO_AMBIENTE_NACIONAL + "1" + DateTime.Now.ToString("yy") +
                              Convert.ToString(Directory.GetFiles(ioBase.pastaEventos, "*.xml").Length + 1).PadLeft(10, '0');
            }

            string lsDataRegistro = Programa.dataHoraAtual();
            Console.WriteLine("nfeRecepcaoEvento " + lsChave + " " + lsTipoEvento + " -> " + liCStat + " " + lsMotivo);

            escreveRetorno(aoEscritor, loInformacoes, liCStat, lsMotivo, lsDataRegistro, lsProtocolo);

            if (liCStat == 135)
            {
                // Guarda o evento assinado, como recebido, com o retorno: um procEventoNFe
                using (XmlWriter loArquivo = XmlWriter.Create(lsArquivoEvento, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    loArquivo.WriteStartElement("procEventoNFe", NS_NFE);
                    loArquivo.WriteAttributeString("versao", "1.00");
                    aoEvento.WriteTo(loArquivo);
                    escreveRetorno(loArquivo, loInformacoes, liCStat, lsMotivo, lsDataRegistro, lsProtocolo);
                    loArquivo.WriteEndElement();
                }
            }
        }

        private static void escreveRetorno(XmlWriter aoEscritor, XmlElement aoInformacoes, int aiCStat, string asMotivo,
                                           string asDataRegistro, string asProtocolo)
        {
            string lsTipoEvento = Programa.texto(aoInformacoes, "tpEvento");

            aoEscritor.WriteStartElement("retEvento", NS_NFE);
            aoEscritor.WriteAttributeString("versao", "1.00");
            aoEscritor.WriteStartElement("infEvento", NS_NFE);
            aoEscritor.WriteElementString("tpAmb", NS_NFE, Programa.texto(aoInformacoes, "tpAmb") == "2" ? "2" : "1");
            aoEscritor.WriteElementString("verAplic", NS_NFE, Programa.VERSAO_APLICACAO);
            aoEscritor.WriteElementString("cOrgao", NS_NFE, ORGAO_AMBIENTE_NACIONAL);
            aoEscritor.WriteElementString("cStat", NS_NFE, Convert.ToString(aiCStat));
            aoEscritor.WriteElementString("xMotivo", NS_NFE, asMotivo);

            if (Programa.texto(aoInformacoes, "chNFe") != null)
            {
                aoEscritor.WriteElementString("chNFe", NS_NFE, Programa.texto(aoInformacoes, "chNFe"));
            }
            if (lsTipoEvento != null)
            {
                aoEscritor.WriteElementString("tpEvento", NS_NFE, lsTipoEvento);
                if (ilDescricaoEvento.TryGetValue(lsTipoEvento, out string lsDescricao))
                {
                    aoEscritor.WriteElementString("xEvento", NS_NFE, lsDescricao);
                }
            }
            if (Programa.texto(aoInformacoes, "nSeqEvento") != null)
            {
                aoEscritor.WriteElementString("nSeqEvento", NS_NFE, Programa.texto(aoInformacoes, "nSeqEvento"));
            }

            aoEscritor.WriteElementString("dhRegEvento", NS_NFE, asDataRegistro);
            if (asProtocolo != null)
            {
                aoEscritor.WriteElementString("nProt", NS_NFE, asProtocolo);
            }

            aoEscritor.WriteEndElement();
            aoEscritor.WriteEndElement();
        }

        /// <summary>
        /// O evento deve trazer uma Signature, com SignatureValue, cuja referência é o infEvento e que
        /// confere com a chave pública do certificado em KeyInfo/X509Data (a cadeia não é validada).
        /// </summary>
        private static bool conferirAssinatura(XmlDocument aoLote, XmlElement aoEvento, string asId, out int aiCStat, out string asMotivo)
        {
            aiCStat = 0;
            asMotivo = null;

            XmlElement loAssinatura = null;
            foreach (XmlNode loNo in aoEvento.ChildNodes)
            {
                if (loNo is XmlElement && loNo.LocalName == "Signature" && loNo.NamespaceURI == SignedXml.XmlDsigNamespaceUrl)
                {
                    loAssinatura = (XmlElement)loNo;
                }
            }

            XmlElement loValor = loAssinatura == null ? null : Programa.localiza(loAssinatura, "SignatureValue", SignedXml.XmlDsigNamespaceUrl);
            if (loValor == null || loValor.InnerText.Trim() == "")
            {
                aiCStat = 298;
                asMotivo = "Rejeição: Assinatura difere do padrão do Sistema";
                return false;
            }

            XmlElement loCertificado = Programa.localiza(loAssinatura, "X509Certificate", SignedXml.XmlDsigNamespaceUrl);
            X509Certificate2 loX509;

            try
            {
                loX509 = new X509Certificate2(Convert.FromBase64String(loCertificado.InnerText.Trim()));
            }
            catch (Exception)
            {
                aiCStat = 290;
                asMotivo = "Rejeição: Certificado Assinatura inválido";
                return false;
            }

            bool lbConfere;

            try
            {
                SignedXml loVerificador = new SignedXml(aoLote);
                loVerificador.LoadXml(loAssinatura);

                lbConfere = loVerificador.SignedInfo.References.Count == 1 &&
                            ((Reference)loVerificador.SignedInfo.References[0]).Uri == "#" + asId &&
                            loVerificador.CheckSignature(loX509, true);
            }
            catch (CryptographicException)
            {
                lbConfere = false;
            }

            if (!lbConfere)
            {
                aiCStat = 297;
                asMotivo = "Rejeição: Assinatura difere do calculado";
            }

            return lbConfere;
        }
    }
}
