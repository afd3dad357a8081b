// Stand-in para os web services da SEFAZ, para execuções locais e testes: a "base" de documentos.
// PASTA/<CNPJ ou CPF>/<NSU>_<qualquer coisa>.xml são os documentos distribuídos ao interessado;
// PASTA/rejeitados.txt lista os interessados recusados; PASTA/eventos/ guarda os eventos aceitos.
// A pasta é relida a cada requisição: arquivos novos valem na consulta seguinte.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace SefazSimulado
{
    public class Documento
    {
        public long NSU;
        public string caminho;
        public string modelo;       // "NFe" ou "CTe": qual serviço de distribuição o entrega
        public string esquema;      // atributo schema do docZip
        public string raiz;
        public string chave;        // chave de acesso (44 dígitos) a que o documento se refere
    }

    public class BaseDocumentos
    {
        // Raiz do documento -> modelo, prefixo do schema e versão quando o documento não a traz
        static readonly Dictionary<string, string[]> ilTiposDocumento = new Dictionary<string, string[]>
        {
            { "nfeProc", new[] { "NFe", "procNFe", "4.00" } },
            { "resNFe", new[] { "NFe", "resNFe", "1.01" } },
            { "procEventoNFe", new[] { "NFe", "procEventoNFe", "1.00" } },
            { "resEvento", new[] { "NFe", "resEvento", "1.01" } },
            { "cteProc", new[] { "CTe", "procCTe", "3.00" } },
            { "cteOSProc", new[] { "CTe", "procCTeOS", "3.00" } },
            { "procEventoCTe", new[] { "CTe", "procEventoCTe", "3.00" } }
        };

        static readonly Regex ioNomeArquivo = new Regex(@"^(\d{1,15})(_.*)?\.xml$", RegexOptions.IgnoreCase);

        public string pasta { get; }

        public string pastaEventos => Path.Combine(pasta, "eventos");

        public BaseDocumentos(string asPasta)
        {
            pasta = asPasta;
        }

        /// <summary>
        /// Documentos de um interessado que o serviço do modelo dado distribui, em ordem de NSU.
        /// </summary>
        public List<Documento> documentos(string asInscricao, string asModelo)
        {
            List<Documento> llDocumentos = new List<Documento>();
            string lsPasta = Path.Combine(pasta, asInscricao);

            if (!Regex.IsMatch(asInscricao, @"^\d+$") || !Directory.Exists(lsPasta))
            {
                return llDocumentos;
            }

            foreach (string lsArquivo in Directory.GetFiles(lsPasta, "*"))
            {
                Match loNome = ioNomeArquivo.Match(Path.GetFileName(lsArquivo));
                if (!loNome.Success)
                {
                    continue;
                }

                Documento loDocumento = leDocumento(lsArquivo, Convert.ToInt64(loNome.Groups[1].Value));
                if (loDocumento != null && loDocumento.modelo == asModelo)
                {
                    llDocumentos.Add(loDocumento);
                }
            }

            llDocumentos.Sort((a, b) => a.NSU != b.NSU ? a.NSU.CompareTo(b.NSU) : string.CompareOrdinal(a.caminho, b.caminho));

            for (int i = llDocumentos.Count - 1; i > 0; i--)
            {
                if (llDocumentos[i].NSU == llDocumentos[i - 1].NSU)
                {
                    Console.WriteLine("Aviso: NSU repetido, ignorado: " + llDocumentos[i].caminho);
                    llDocumentos.RemoveAt(i);
                }
            }

            return llDocumentos;
        }

        /// <summary>
        /// Se a chave de NF-e aparece em algum documento de NF-e de qualquer interessado.
        /// </summary>
        public bool isChaveConhecida(string asChave)
        {
            foreach (string lsPasta in Directory.GetDirectories(pasta))
            {
                foreach (Documento loDocumento in documentos(Path.GetFileName(lsPasta), "NFe"))
                {
                    if (loDocumento.chave == asChave)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Procura o interessado em rejeitados.txt; cada linha: CNPJ[;cStat[;xMotivo]] (# comenta).
        /// </summary>
        public bool isRejeitado(string asInscricao, out int aiCStat, out string asMotivo)
        {
            aiCStat = 656;
            asMotivo = "Rejeição: Consumo Indevido";
            string lsArquivo = Path.Combine(pasta, "rejeitados.txt");

            if (!File.Exists(lsArquivo))
            {
                return false;
            }

            foreach (string lsLinha in File.ReadAllLines(lsArquivo))
            {
                string[] lsCampos = lsLinha.Split(new[] { ';' }, 3);
                if (lsLinha.TrimStart().StartsWith("#") || Regex.Replace(lsCampos[0], @"\D", "") != asInscricao)
                {
                    continue;
                }

                if (lsCampos.Length > 1 && int.TryParse(lsCampos[1].Trim(), out int liCStat))
                {
                    aiCStat = liCStat;
                    asMotivo = lsCampos.Length > 2 ? lsCampos[2].Trim() : "Rejeição: Interessado recusado pela SEFAZ";
                }

                return true;
            }

            return false;
        }

        private static Documento leDocumento(string asArquivo, long adNSU)
        {
            XmlDocument loXml = new XmlDocument { XmlResolver = null };

            try
            {
                loXml.Load(asArquivo);
            }
            catch (Exception e)
            {
                Console.WriteLine("Aviso: documento ilegível, ignorado: " + asArquivo + " (" + e.Message + ")");
                return null;
            }

            XmlElement loRaiz = loXml.DocumentElement;
            if (!ilTiposDocumento.TryGetValue(loRaiz.LocalName, out string[] lsTipo))
            {
                Console.WriteLine("Aviso: raiz " + loRaiz.LocalName + " não distribuída, ignorado: " + asArquivo);
                return null;
            }

            string lsVersao = loRaiz.GetAttribute("versao");

            return new Documento
            {
                NSU = adNSU,
                caminho = asArquivo,
                modelo = lsTipo[0],
                raiz = loRaiz.LocalName,
                esquema = lsTipo[1] + "_v" + (lsVersao != "" ? lsVersao : lsTipo[2]) + ".xsd",
                chave = leChave(loXml)
            };
        }

        /// <summary>
        /// A chave vem do elemento chNFe/chCTe ou do atributo Id de infNFe/infCte ("NFe" + 44 dígitos).
        /// </summary>
        private static string leChave(XmlDocument aoXml)
        {
            foreach (string lsElemento in new[] { "chNFe", "chCTe" })
            {
                foreach (XmlNode loNo in aoXml.GetElementsByTagName(lsElemento, "*"))
                {
                    return loNo.InnerText.Trim();
                }
            }

            foreach (string lsElemento in new[] { "infNFe", "infCte" })
            {
                foreach (XmlElement loNo in aoXml.GetElementsByTagName(lsElemento, "*"))
                {
                    return Regex.Replace(loNo.GetAttribute("Id"), @"\D", "");
                }
            }

            return null;
        }
    }
}
